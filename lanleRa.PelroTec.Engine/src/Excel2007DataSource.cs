/*
 * Reads and writes an Excel workbook data source whose settings live in table SC8012, one row per
 * parent map's MapID. Load, EntityExists and HandleDelete build SQL that doubles single quotes in
 * MapID. SaveRecord passes values to a stored procedure with apostrophes replaced by "»", and Load
 * turns them back. BuildData, BuildSchema and BuildDataPreview query the workbook through an ODBC
 * connection string from RoutineHelper, selecting from the sheet or range that QueryString names,
 * bracketed by BracketSource.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using lanleRa.Common;


namespace lanleRa.PelroTec.Engine
{
    [Entity("Microsoft Excel 2007", true)]
    public class Excel2007DataSource : BulkDataSource
    {
        #region Members
        /// <summary>
        /// Starts null; HandleDerivedSetup resets it to empty and Load fills it from the SC8012
        /// row.
        /// </summary>
        private string _workbook;
        #endregion

        #region Properies

        public string Workbook
        {
            get { return _workbook; }
            set { _workbook = value; }
        }
        #endregion

        #region Methods

        public Excel2007DataSource()
        {}

        public Excel2007DataSource(DataHelper dataHelper, int languageId)
            : base(dataHelper, languageId)
        { }

        /// <summary>
        /// Parent is set before DisplayExistingRecord runs, and the SQL-building methods read
        /// Parent.MapID.
        /// </summary>
        public Excel2007DataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            Parent = map;
            DisplayExistingRecord();
        }


        /// <summary>
        /// QueryString holds a sheet or range name, not a full query: a QueryString of "Sheet1$"
        /// yields "select * from [Sheet1$]".
        /// </summary>
        public override bool BuildData(out DataTable table)
        {

            string sql = "select * from " + BracketSource(QueryString);
            string connectstr = RoutineHelper.ReturnExcelString(GetType(), _workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(connectstr, sql);
            return true;
        }



        public override void HandleDerivedSetup()
        {

            // Cleared before the base setup runs.
            _workbook = string.Empty;

            base.HandleDerivedSetup();
        }



        public override string Serialise()
        {
            // XmlSerializer writes public read/write properties, so the workbook is carried
            // through the Workbook property and not through the private field.
            XmlSerializer serializer = new XmlSerializer(typeof(Excel2007DataSource));
            System.IO.StringWriter writter = new System.IO.StringWriter();
            serializer.Serialize(writter, this);

            return writter.ToString();

        }


        public override void HandleDelete()
        {
            // Removes this map's settings row; a MapID of "A'B" becomes 'A''B' in the statement.
            Connection.Execute = "DELETE FROM SC8012 WHERE MapId = '"
                                + Parent.MapID.Trim().Replace("'", "''")
                                + "'";
            Connection.ExecuteNonQuery();
        }

        
        public override void Load()
        {
            DataSet resultSet = new DataSet();
            Connection.Execute = " SELECT  MapId\r\n"
                                + "\t\t\t                                , Workbook\r\n"
                                + "\t\t\t                                , QueryString FROM SC8012 WHERE MapId = '"
                                + Parent.MapID.Trim().Replace("'", "''") + "'";
            resultSet = Connection.FillDataSet();

            // When no row exists, Workbook and QueryString keep their current values.
            if (resultSet.Tables[0].Rows.Count > 0)
            {
                DataRow row = resultSet.Tables[0].Rows[0];
                // Reverses the "»" substitution made by SaveRecord, so a saved apostrophe reads
                // back as one; any "»" typed into the value also comes back as an apostrophe.
                _workbook = row["Workbook"].ToString().Trim().Replace("»", "'");
                QueryString = row["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }


        public override void EntityExists()
        {
            DataSet resultSet = new DataSet();
            // Reset first so a result from an earlier check cannot carry over when no row is
            // found.
            DisplayingExistingRecord = false;
            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8012 WHERE MapId = '"
                                + Parent.MapID.Trim().Replace("'", "''") + "'";
            resultSet = Connection.FillDataSet();

            if (resultSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }


        /// <summary>
        /// Values are not trimmed here, so a workbook of only spaces passes this check.
        /// </summary>
        public override bool CheckRequired()
        {
            //workbook is required
            if (_workbook == string.Empty || _workbook == null || QueryString == string.Empty)
            {
                return false;
            }
            return true;
        }

        public override void SaveRecord()
        {
            // MapID is escaped by doubling quotes, but Workbook and QueryString are stored with
            // apostrophes swapped to "»".
            Connection.Execute = "EXECUTE [dbo].[E1_SC_UpdateSaveExcel2007DataSource] \r\n"
                                            + "                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''")
                                            + "',@Workbook = '" + _workbook.Trim().Replace("'", "»")
                                            + "',@QueryString = '" + QueryString.Trim().Replace("'", "»")
                                            + "'";
            Connection.ExecuteNonQuery();
        }


        #region Query Builder

        public override void QueryStringCustomLogic()
        {
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        #endregion

        #region Build Schema / Preview

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // "top 0" returns the column layout with no rows.
            string sql = "select top 0 * from " + BracketSource(QueryString);
            string connectstr = RoutineHelper.ReturnExcelString(typeof(Excel2007DataSource), _workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(connectstr, sql);
            return true;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // A zero or negative count falls back to the full, unlimited data set.
            if (previewCount <= 0)
            {
                BuildData(out table);
                return true;
            }
            string sql = "select * from " + BracketSource(QueryString);
            string connectstr = RoutineHelper.ReturnExcelString(GetType(), _workbook.Trim());
            table = RoutineHelper.FillTableFromODBC(connectstr, sql, previewCount);
            return true;
        }

        /// <summary>
        /// Trims the name and wraps it in square brackets, so " Sheet1$ " becomes "[Sheet1$]". A
        /// name containing either bracket is rejected with ArgumentException, because a closing
        /// bracket would end the identifier early and change the SQL.
        /// </summary>
        private static string BracketSource(string source)
        {
            string name = source.Trim();
            // Excel sheet and range names never contain square brackets.
            if (name.IndexOf(']') >= 0 || name.IndexOf('[') >= 0)
            {
                throw new ArgumentException("The sheet or range name is not valid.");
            }
            return "[" + name + "]";
        }

        #endregion

        #endregion
    }
}
