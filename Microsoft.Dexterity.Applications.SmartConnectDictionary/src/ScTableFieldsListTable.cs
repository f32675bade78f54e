/*
 * Exposes the SC_Table_Fields_List table through typed properties for product ID, table technical
 * name, and a field name and description. Every property goes through WrappedTable, which finds
 * the Table on first use and keeps it for the proxy's lifetime. It looks in the dictionary, or in
 * the form named at construction. Callers either use the shared _Instance or build form-bound
 * proxies through the internal constructor. Clone gives a separate proxy over a copy of the table.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications.SmartConnectDictionary {
  public class ScTableFieldsListTable : TableProxy {
    private string formName;
    private static ScTableFieldsListTable instance = null;
    private Table wrappedTable = null;
    public ScTableFieldsListTable Clone() {
      ScTableFieldsListTable copy = new ScTableFieldsListTable();
      copy.wrappedTable = this.WrappedTable.Clone();
      return copy;
    }
    /// <summary>
    /// Same as Clone(), except the wrapped table is cloned with the given TableReferenceValue.
    /// </summary>
    public ScTableFieldsListTable Clone(TableReferenceValue arg) {
      ScTableFieldsListTable copy = new ScTableFieldsListTable();
      copy.wrappedTable = this.WrappedTable.Clone(arg);
      return copy;
    }
    /// <summary>
    /// Only reachable within the assembly. A non-null formName makes WrappedTable look the table up
    /// under that form instead of the dictionary.
    /// </summary>
    internal ScTableFieldsListTable(string formName) {
      this.formName = formName;
    }
    ScTableFieldsListTable() {}
    protected override Table WrappedTable {
      get {
        if (this.wrappedTable == null) {
          if (this.formName == null)
            this.wrappedTable = root.Dictionary.Tables["SC_Table_Fields_List"];
          else
            this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SC_Table_Fields_List"];
        }
        return this.wrappedTable;
      }
    }
    /// <summary>
    /// Gets the shared instance of <see cref="ScTableFieldsListTable">ScTableFieldsListTable</see>.
    /// </summary>
    [CLSCompliant(false)]
    public static ScTableFieldsListTable _Instance {
      get {
        // Created on first access with a null form name, so the shared proxy always wraps the
        // dictionary-level table.
        if (instance == null)
          instance = new ScTableFieldsListTable();
        return instance;
      }
    }
    /// <summary>
    /// Accesses the Product ID field.
    /// </summary>
    [OriginalName("Product ID")]
    public FieldReadWrite<System.Int16> ProductId {
      get {
        // Product ID is read as a 16-bit integer field. If the dictionary field had another type,
        // the cast would fail at run time.
        return (FieldReadWrite<System.Int16>)this.WrappedTable.Fields["Product ID"];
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
    /// Accesses the GP Entity Field Name field.
    /// </summary>
    [OriginalName("GP Entity Field Name")]
    public FieldReadWrite<string> GpEntityFieldName {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["GP Entity Field Name"];
      }
    }
    /// <summary>
    /// Accesses the GP Entity Field Description field.
    /// </summary>
    [OriginalName("GP Entity Field Description")]
    public FieldReadWrite<string> GpEntityFieldDescription {
      get {
        return (FieldReadWrite<string>)this.WrappedTable.Fields["GP Entity Field Description"];
      }
    }
  }
}
