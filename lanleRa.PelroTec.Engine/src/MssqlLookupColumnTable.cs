/*
 * Keeps one lookup query result in memory, tagged with the lookup column name and database.
 * ProcessLookup therefore queries SQL Server once per map and filters the stored DataTable for
 * every row.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public class MssqlLookupColumnTable
    {
        #region Private Members

        private string _tenant;
        private string _lookupName;
        private DataTable _dataTable;

        #endregion

        #region Public Properties

        public String Tenant
        {
            get { return _tenant; }
            set { _tenant = value; }
        }

        public String LookupName
        {
            get { return _lookupName; }
            set { _lookupName = value; }
        }

        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; }
        }

        #endregion

        #region Constructor

        public MssqlLookupColumnTable() { }

        #endregion

    }
}
