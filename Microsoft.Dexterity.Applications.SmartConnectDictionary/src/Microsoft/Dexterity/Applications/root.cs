/*
 * Builds one shared DictionaryRoot once in a static constructor, checks it against this assembly's
 * version, and exposes it under both the namespaced and the global root.
 */
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
  internal class root {
    public static DictionaryRoot Dictionary;

    private root() {
    }

    public static Argument PrimitiveToArgument<T>(FieldReadOnly<T> field) {
      return DictionaryRoot.PrimitiveToArgument<T>(field);
    }

    static root() {
      Dictionary = new DictionaryRoot(3835, false);
      Dictionary.ValidateVersion(System.Reflection.Assembly.GetExecutingAssembly());
    }
  }
}

/// <summary>
/// Some wrappers name the root as global::root; it is the same dictionary.
/// </summary>
internal class root {
  /// <summary>
  /// Each read forwards to the namespaced field, which runs its static constructor first, so both
  /// names give the same instance.
  /// </summary>
  public static Microsoft.Dexterity.Bridge.DictionaryRoot Dictionary => Microsoft.Dexterity.Applications.root.Dictionary;
}
