/*
 * Maps the SC_Table_List table onto typed field accessors. It lists tables by product ID, series
 * number, technical name, physical name and description. The Table behind the accessors is
 * resolved lazily by WrappedTable and cached per proxy, so every accessor on one proxy works on
 * the same table. _Instance holds a single proxy for the dictionary-level table. The internal
 * constructor binds a proxy to a form's SC_Table_List instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  public class ScTableListTable : TableProxy {
    private string formName;
    private static ScTableListTable instance = null;
    private Table wrappedTable = null;
    /// <summary>
    /// Calling this resolves this proxy's own table first if that has not happened yet, since it
    /// reads WrappedTable.
    /// </summary>
    public ScTableListTable Clone() {
      ScTableListTable copy = new ScTableListTable();
      copy.wrappedTable = this.WrappedTable.Clone();
      return copy;
    }
    public ScTableListTable Clone(TableReferenceValue arg) {
      ScTableListTable copy = new ScTableListTable();
      copy.wrappedTable = this.WrappedTable.Clone(arg);
      return copy;
    }
    internal ScTableListTable(string formName) {
      this.formName = formName;
    }
    ScTableListTable() {}
    protected override Table WrappedTable {
      get {
        if (this.wrappedTable == null) {
          // The table name is fixed; only the collection it is taken from changes with formName.
          if (this.formName == null)
            this.wrappedTable = root.Dictionary.Tables["SC_Table_List"];
          else
            this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Table_List"];
        }
        return this.wrappedTable;
      }
    }
    /// <summary>
    /// Gets the shared instance of <see cref="ScTableListTable">ScTableListTable</see>.
    /// </summary>
    [CLSCompliant(false)]
    public static ScTableListTable _Instance {
      get {
        if (instance == null)
          instance = new ScTableListTable();
        return instance;
      }
    }
    /// <summary>
    /// Accesses the Product ID field.
    /// </summary>
    [OriginalName("Product ID")]
    public FieldReadWrite<System.Int16> ProductId {
      get {
        // Each accessor reads WrappedTable, so the first field access on a fresh proxy is what
        // triggers the table lookup.
        return (FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Product ID"];
      }
    }
    /// <summary>
    /// Accesses the Series Number field.
    /// </summary>
    [OriginalName("Series Number")]
    public FieldReadWrite<System.Int16> SeriesNumber {
      get {
        // Series Number is read as a 16-bit integer, like Product ID.
        return (FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Series Number"];
      }
    }
    /// <summary>
    /// Accesses the Table Technical Name field.
    /// </summary>
    [OriginalName("Table Technical Name")]
    public FieldReadWrite<string> TableTechnicalName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Table Technical Name"];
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
    /// <summary>
    /// Accesses the Table Description field.
    /// </summary>
    [OriginalName("Table Description")]
    public FieldReadWrite<string> TableDescription {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["Table Description"];
      }
    }
  }
}
