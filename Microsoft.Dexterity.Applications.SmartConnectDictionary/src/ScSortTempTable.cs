/*
 * Typed wrapper over the SC_Sort_TEMP table with two string sort fields. WrappedTable resolves the
 * Table once and caches it, taking it from the dictionary when no form name was given or from that
 * form otherwise. _Instance shares one dictionary-level proxy, and Clone makes an independent
 * proxy around a cloned Table.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  public class ScSortTempTable : TableProxy {
    private string formName;
    private static ScSortTempTable instance = null;
    private Table wrappedTable = null;
    public ScSortTempTable Clone() {
      // The copy is built with the private constructor, so its formName stays null. Because
      // wrappedTable is set directly, the copy never runs its own lookup.
      ScSortTempTable copy = new ScSortTempTable();
      copy.wrappedTable = this.WrappedTable.Clone();
      return copy;
    }
    public ScSortTempTable Clone(TableReferenceValue arg) {
      ScSortTempTable copy = new ScSortTempTable();
      copy.wrappedTable = this.WrappedTable.Clone(arg);
      return copy;
    }
    internal ScSortTempTable(string formName) {
      this.formName = formName;
    }
    ScSortTempTable() {}
    protected override Table WrappedTable {
      get {
        // The lookup happens only on first access; later calls return the cached handle.
        if (this.wrappedTable == null) {
          if (this.formName == null)
            this.wrappedTable = root.Dictionary.Tables["SC_Sort_TEMP"];
          else
            this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Sort_TEMP"];
        }
        return this.wrappedTable;
      }
    }
    /// <summary>
    /// Gets the shared instance of <see cref="ScSortTempTable">ScSortTempTable</see>.
    /// </summary>
    [CLSCompliant(false)]
    public static ScSortTempTable _Instance {
      get {
        if (instance == null)
          instance = new ScSortTempTable();
        return instance;
      }
    }
    /// <summary>
    /// Accesses the Sort String 1 field.
    /// </summary>
    [OriginalName("Sort String 1")]
    public FieldReadWrite<string> SortString1 {
      get {
        // The field is looked up by name on each read and cast to a string field.
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Sort String 1"];
      }
    }
    /// <summary>
    /// Accesses the Sort String 2 field.
    /// </summary>
    [OriginalName("Sort String 2")]
    public FieldReadWrite<string> SortString2 {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Sort String 2"];
      }
    }
  }
}
