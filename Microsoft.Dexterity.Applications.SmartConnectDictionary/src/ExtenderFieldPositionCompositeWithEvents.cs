using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary
{
	/// <summary>
	/// A class that represents a Composite Field named 'Extender Field Position'.
	/// </summary>
	[OriginalName("Extender Field Position")]
	public class ExtenderFieldPositionCompositeWithEvents : ExtenderFieldPositionComposite
	{

public ExtenderFieldPositionCompositeWithEvents(ExtenderFieldPositionCompositeData compositeStruct, ValueSynchronizer<ExtenderFieldPositionCompositeData> s) : base(compositeStruct, s)
{
}

public static implicit operator ExtenderFieldPositionCompositeData(ExtenderFieldPositionCompositeWithEvents composite)
		{
    // Like the base conversion, a null wrapper throws instead of yielding a default value.
    if (composite == null)
        throw new ArgumentNullException("composite");
    return composite.Value;
}
public static implicit operator ExtenderFieldPositionCompositeWithEvents(ExtenderFieldPositionCompositeData composite)
		{
    return new ExtenderFieldPositionCompositeWithEvents(composite);
}
		/// <summary>
		/// Moves the focus to the Composite Field.
		/// </summary>
		public void Focus() { _CompositeField.Focus(); }
		/// <summary>
		/// Runs validation for the Composite Field.
		/// </summary>
		public void RunValidate() { _CompositeField.RunValidate(); }
		/// <summary>
		/// Forces the Composite Field to undergo validation, even if it has not been changed.
		/// </summary>
		/// <param name="force"><b>True</b> to force validation</param>
		public void ForceValidate(bool force) { _CompositeField.ForceValidate(force); }

		/// <summary>
		/// Triggered before the original Entry event.
		/// </summary>
		public event CancelEventHandler EnterBeforeOriginal { add { _CompositeField.EnterBeforeOriginal += value; } remove { _CompositeField.EnterBeforeOriginal -= value; }  }
		/// <summary>
		/// Triggered after the original Entry event.
		/// </summary>
		public event EventHandler EnterAfterOriginal { add { _CompositeField.EnterAfterOriginal += value; } remove { _CompositeField.EnterAfterOriginal -= value; }  }
		/// <summary>
		/// Triggered before the original Exit event.
		/// </summary>
		public event CancelEventHandler LeaveBeforeOriginal { add { _CompositeField.LeaveBeforeOriginal += value; } remove { _CompositeField.LeaveBeforeOriginal -= value; }  }
		/// <summary>
		/// Triggered after the original Exit event.
		/// </summary>
		public event EventHandler LeaveAfterOriginal { add { _CompositeField.LeaveAfterOriginal += value; } remove { _CompositeField.LeaveAfterOriginal -= value; }  }
		/// <summary>
		/// Triggered before the original Validation event.
		/// </summary>
		public event CancelEventHandler ValidateBeforeOriginal { add { _CompositeField.ValidateBeforeOriginal += value; } remove { _CompositeField.ValidateBeforeOriginal -= value; }  }
		/// <summary>
		/// Triggered after the original Validation event.
		/// </summary>
		public event EventHandler ValidateAfterOriginal { add { _CompositeField.ValidateAfterOriginal += value; } remove { _CompositeField.ValidateAfterOriginal -= value; }  }
		/// <summary>
		/// Triggered by a change event.
		/// </summary>
		public event EventHandler Change { add { _CompositeField.Change += value; } remove { _CompositeField.Change -= value; }  }
	/// <summary>
	/// Same layout as the base ArrayToArgument: an anchored array goes by handle, otherwise one
	/// component collection per element.
	/// </summary>
	public static Argument ArrayToArgument(CompositeFieldArray<ExtenderFieldPositionCompositeWithEvents, ExtenderFieldPositionCompositeData> array)
		{
    Argument arg = new Argument();
    if (array.IsAnchored)
    {
        arg.Handle = array.FullName;
        arg.ProductId = array.Dictionary.ProductId;
    }
    else
    {
        Argument[] args = new Argument[array.Length];
        for (int i = 0; i < array.Length; i++)
        {   
            args[i] = new Argument();
            // Element ToArgument is virtual, so each element is serialized by its own class.
            args[i].Value = array[i].ToArgument().Value as ComponentValueCollection;
        }
        arg.Value = args;
    }
    return arg;
}

		/// <summary>
		/// Construct an instance of a composite from a field that is known (passed by ref only).
		/// </summary>
		public ExtenderFieldPositionCompositeWithEvents(CompositeField compositeField) : base(compositeField)
		{
		}

		/// <summary>
		/// Construct an instance of a composite.
		/// </summary>
		public ExtenderFieldPositionCompositeWithEvents(ExtenderFieldPositionCompositeData compositeStruct) : base(compositeStruct)
		{
		}
	}
}
