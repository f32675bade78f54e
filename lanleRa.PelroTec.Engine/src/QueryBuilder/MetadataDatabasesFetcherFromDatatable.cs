/*
 * Reads database names from the rows of a DataTable, one row for each call of NextRecord, and
 * appends the name found in the chosen column of the current row to a qualified name. Init must
 * run before the other members, because it turns NameFieldName into the column index NameField. A
 * NameField of -1 makes CalcDatabaseName do only the base work. Init puts the row cursor before
 * the first row, so each load walks the table from the start.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// MetadataDatabasesFetcher implementation that takes data from DataTable.
    /// </summary>
    public class MetadataDatabasesFetcherFromDatatable : BaseMetadataDatabasesFetcher
    {
        /// <summary>
        /// Open source DataSet and fetch data.
        /// </summary>
        public MetadataDatabasesFetcherFromDatatable(BaseSQLContext sqlContext): base(sqlContext) {
        }
        
        DataTable _dataTable;
        /// <summary>
        /// Column index set by Init; -1 means no name column is used.
        /// </summary>
        int _nameField;
        string _nameFieldName;

        /// <summary>
        /// Column name for Database name.
        /// </summary>
        public string NameFieldName {
            get { return _nameFieldName; }
            set { _nameFieldName = value; }
        }
        
        /// <summary>
        /// Column index for Database name.
        /// </summary>
        public int NameField {
            get { return _nameField; }
            set { _nameField = value; }
        }

        /// <summary>
        /// Source DataTable.
        /// </summary>
        public DataTable Datatable {
            get { return _dataTable; }
            set { _dataTable = value; }
        }
        
        /// <summary>
        /// Starts at -1 so the first NextRecord moves to row 0; Init sets it back to -1.
        /// </summary>
        int _row = -1;

        /// <summary>
        /// Prepare before fetch data. Implementation must define NameField.
        /// </summary>
        public override void Init() {
            _row = -1;
            if (!string.IsNullOrEmpty(NameFieldName)) {
                // DataColumnCollection.IndexOf returns -1 for a missing column, so a misspelled
                // column name behaves like an empty one.
                NameField = Datatable.Columns.IndexOf(NameFieldName);
            } else {
                NameField = -1;
            }
        }

        /// <summary>
        /// Update databases name.
        /// </summary>
        protected override void CalcDatabaseName(SQLQualifiedName name) {
            base.CalcDatabaseName(name);
            // The cell is cast directly to string, so the column must hold string values and not
            // DBNull. The case-sensitivity flag comes from the syntax provider.
            if(NameField != -1)
                name.AddName(TrimName((string)Datatable.Rows[_row][NameField]), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
        }
        
        /// <summary>
        /// Move to next record.
        /// </summary>
        protected override bool NextRecord() {
            // With 3 rows, _row goes -1→0→1→2 and returns true three times; the fourth call
            // returns false and leaves _row at 2.
            if(_row < (Datatable.Rows.Count - 1)) {
                _row++;
                return true;
            } else
                return false;
        }
    }
}
