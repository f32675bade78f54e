/*
 * Wraps the SC_TranslationTable table as a TableProxy with string fields for a name, a long
 * description and a table physical name. WrappedTable looks up the Table only when first needed
 * and caches the handle. It chooses the dictionary or a named form by whether formName is null.
 * The static _Instance serves callers that want the dictionary table, and Clone yields separate
 * proxies over cloned tables.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  public class ScTranslationTableTable : TableProxy {
    private string formName;
    private static ScTranslationTableTable instance = null;
    private Table wrappedTable = null;
    public ScTranslationTableTable Clone() {
      ScTranslationTableTable copy = new ScTranslationTableTable();
      copy.wrappedTable = this.WrappedTable.Clone();
      return copy;
    }
    /// <summary>
    /// Passes arg through to Table.Clone. The returned proxy has no form name and relies entirely
    /// on the cloned table.
    /// </summary>
    public ScTranslationTableTable Clone(TableReferenceValue arg) {
      ScTranslationTableTable copy = new ScTranslationTableTable();
      copy.wrappedTable = this.WrappedTable.Clone(arg);
      return copy;
    }
    internal ScTranslationTableTable(string formName) {
      this.formName = formName;
    }
    ScTranslationTableTable() {}
    /// <summary>
    /// Each proxy keeps its own cached handle; the static _Instance does not share it with
    /// form-bound proxies.
    /// </summary>
    protected override Table WrappedTable {
      get {
        if (this.wrappedTable == null) {
          if (this.formName == null)
            this.wrappedTable = root.Dictionary.Tables["SC_TranslationTable"];
          else
            this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_TranslationTable"];
        }
        return this.wrappedTable;
      }
    }
    /// <summary>
    /// Gets the shared instance of <see cref="ScTranslationTableTable">ScTranslationTableTable</see>.
    /// </summary>
    [CLSCompliant(false)]
    public static ScTranslationTableTable _Instance {
      get {
        if (instance == null)
          instance = new ScTranslationTableTable();
        return instance;
      }
    }
    /// <summary>
    /// Accesses the Name field.
    /// </summary>
    [OriginalName("Name")]
    public FieldReadWrite<string> Name {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Name"];
      }
    }
    /// <summary>
    /// Accesses the Long Description field.
    /// </summary>
    [OriginalName("Long Description")]
    public FieldReadWrite<string> LongDescription {
      get {
        // The name passed to the indexer must match the dictionary's field name exactly, as given
        // in OriginalName.
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Long Description"];
      }
    }
    /// <summary>
    /// Accesses the Table Physical Name field.
    /// </summary>
    [OriginalName("Table Physical Name")]
    public FieldReadWrite<string> TablePhysicalName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Table Physical Name"];
      }
    }
  }
}
