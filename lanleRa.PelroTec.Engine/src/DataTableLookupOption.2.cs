/*
 * Supplies lookup rows from a DataTable given up front. The window title, list title, column
 * widths and return-to options pass to LookupOption, and GetData hands back that same table.
 */
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public class DataTableLookupOption : LookupOption
    {
        #region Private Variables
        private DataTable _dataTable;
        #endregion

        #region Constructors
        public DataTableLookupOption(DataTable dataTable, DataHelper dataHelper, string windowTitle, string listTitle, int column1Width, int column2Width, List<ReturnToTextBoxOption> returnToOptions)
            : base(dataHelper, windowTitle, listTitle, column1Width, column2Width, returnToOptions)
        {
            _dataTable = dataTable;
        }
        #endregion
        #region Abstract Methods
        /// <summary>
        /// Returns the stored reference, so each call and the DataTable getter give the same
        /// object.
        /// </summary>
        public override DataTable GetData()
        {
            return _dataTable; //We already have a datatable in this case so that is easy
        }
        #endregion
        #region Getters
        public DataTable DataTable
        {
            get { return _dataTable; }
        }
        #endregion
    }
}
