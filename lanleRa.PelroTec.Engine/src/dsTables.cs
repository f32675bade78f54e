/*
 * Written for the build: the columns data set the map setup screens fill through
 * Map.FillColumnsTable; only its tblColumns table is named by the engine, and its columns by the GP add-in.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    public class dsTables : DataSet
    {
        private readonly tblColumnsDataTable _tblColumns;

        public dsTables()
        {
            _tblColumns = new tblColumnsDataTable();
            Tables.Add(_tblColumns);
        }

        public tblColumnsDataTable tblColumns
        {
            get { return _tblColumns; }
        }

        [Serializable]
        public class tblColumnsDataTable : DataTable
        {
            public tblColumnsDataTable()
                : base("tblColumns")
            {
                // the columns the GP add-in fills for each SmartList column it is sent
                Columns.Add("Column");
                Columns.Add("Type", typeof(int));
                Columns.Add("Function", typeof(int));
                Columns.Add("Grouped", typeof(int));
            }
        }
    }
}
