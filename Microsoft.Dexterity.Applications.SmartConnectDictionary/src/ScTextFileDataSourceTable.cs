/*
 * Typed proxy for the SC_TextFileDataSource table, exposing MapId, Path and QueryString as string
 * fields. The underlying Table is found once, on first access to WrappedTable, and then reused. It
 * comes from the dictionary or from the form whose name was passed to the internal constructor.
 * _Instance gives one shared dictionary-level proxy, and both Clone overloads return new proxies
 * holding a cloned Table.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  public class ScTextFileDataSourceTable : TableProxy {
    private string formName;
    private static ScTextFileDataSourceTable instance = null;
    private Table wrappedTable = null;
    /// <summary>
    /// The new proxy gets the clone in its wrappedTable field. Its WrappedTable getter then returns
    /// that clone without consulting formName.
    /// </summary>
    public ScTextFileDataSourceTable Clone() {
      ScTextFileDataSourceTable copy = new ScTextFileDataSourceTable();
      copy.wrappedTable = this.WrappedTable.Clone();
      return copy;
    }
    public ScTextFileDataSourceTable Clone(TableReferenceValue arg) {
      ScTextFileDataSourceTable copy = new ScTextFileDataSourceTable();
      copy.wrappedTable = this.WrappedTable.Clone(arg);
      return copy;
    }
    internal ScTextFileDataSourceTable(string formName) {
      this.formName = formName;
    }
    ScTextFileDataSourceTable() {}
    protected override Table WrappedTable {
      get {
        if (this.wrappedTable == null) {
          if (this.formName == null)
            this.wrappedTable = root.Dictionary.Tables["SC_TextFileDataSource"];
          else
            this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_TextFileDataSource"];
        }
        return this.wrappedTable;
      }
    }
    /// <summary>
    /// Gets the shared instance of <see cref="ScTextFileDataSourceTable">ScTextFileDataSourceTable</see>.
    /// </summary>
    [CLSCompliant(false)]
    public static ScTextFileDataSourceTable _Instance {
      // Once created, the same object is returned on every later call.
      get {
        if (instance == null)
          instance = new ScTextFileDataSourceTable();
        return instance;
      }
    }
    /// <summary>
    /// Accesses the MapId field.
    /// </summary>
    [OriginalName("MapId")]
    public FieldReadWrite<string> MapId {
      get {
        // Each read fetches the field from WrappedTable.Fields by its dictionary name.
        return (FieldReadWrite<string>)this.WrappedTable.Fields["MapId"];
      }
    }
    /// <summary>
    /// Accesses the Path field.
    /// </summary>
    [OriginalName("Path")]
    public FieldReadWrite<string> Path {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Path"];
      }
    }
    /// <summary>
    /// Accesses the QueryString field.
    /// </summary>
    [OriginalName("QueryString")]
    public FieldReadWrite<string> QueryString {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["QueryString"];
      }
    }
  }
}
