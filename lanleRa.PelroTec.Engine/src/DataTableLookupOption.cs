/*
 * Lookup option whose rows come from a DataTable that is either given directly or built from an
 * IList; GetData returns that table. The window title, list title, return-to options and column
 * options go to the LookupOption base, with null as its fifth argument. When the table is built
 * from a list, the column options fix both the column names and how each list element is spread
 * across a row.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public class DataTableLookupOption : LookupOption
    {
        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
        }

        public DataTableLookupOption(DataTable dataTable,
            string windowTitle, string listTitle,
            List<ReturnToTextBoxOption> returnToOptions, List<ColumnOption> columnOptions)
            : base(windowTitle, listTitle, returnToOptions, columnOptions, null)
        {
            _dataTable = dataTable;
        }
        /// <summary>
        /// Builds one column per ColumnOption, in order. With more than one column, every list
        /// element must itself be an IList whose items fill the columns by position; an element
        /// that is not an IList makes the foreach cast throw. With one column or none, each element
        /// becomes a single-cell row.
        /// </summary>
        public DataTableLookupOption(IList dataTable,
            string windowTitle, string listTitle,
            List<ReturnToTextBoxOption> returnToOptions, List<ColumnOption> columnOptions)
            : base(windowTitle, listTitle, returnToOptions, columnOptions, null)
        {
            _dataTable = new DataTable();
            foreach (ColumnOption op in columnOptions)
            {
                _dataTable.Columns.Add(op.ColumnName);
            }

            int count = dataTable.Count;
            if (columnOptions.Count > 1)
            {
                foreach (IList table in dataTable)
                {
                    DataRow row = _dataTable.NewRow();
                    for (int c = 0; c < table.Count; c++)
                    {
                        try
                        {
                            // A value that cannot be stored, or an index past the last column, is
                            // skipped. That cell keeps its DBNull default, and the row is still
                            // added.
                            row[c] = table[c];
                        }
                        catch
                        { }
                    }
                    _dataTable.Rows.Add(row);
                }
            }
            else
            {
                if (_dataTable.Columns.Count == 0 && count > 0)
                {
                    _dataTable.Columns.Add();
                }
                foreach (object table in dataTable)
                {
                    _dataTable.Rows.Add(new object[] { table });
                }
            }
        }

        /// <summary>
        /// Always returns the same instance, so any change a caller makes to the table stays
        /// visible to later callers.
        /// </summary>
        public override DataTable GetData()
        {
            return _dataTable;
        }
    }
}
