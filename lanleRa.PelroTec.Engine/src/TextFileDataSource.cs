/*
 * Reads a delimited text file through the ODBC text driver and keeps its settings in table SC8013,
 * one row per parent map. Path holds the folder plus the file name, and QueryString holds the file
 * name alone. The file name is removed from the path to get the driver's directory, and it is
 * quoted to serve as the table name. Load, EntityExists, SaveRecord and HandleDelete all filter on
 * Parent.MapID, so Parent must be set before they run.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Security.Permissions;
using lanleRa.PelroTec.QueryBuilder;
using System.IO;

namespace lanleRa.PelroTec.Engine
{
    [Entity("Text File", true)]
    public class TextFileDataSource : BulkDataSource
    {
        private string _path;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        public TextFileDataSource()
        {
        }
        public TextFileDataSource(DataHelper dataHelper, int languageId)
            : base(dataHelper, languageId)
        {
        }
        public TextFileDataSource(Map map, DataHelper dataHelper, int languageID) : base(dataHelper, languageID)
        {
            // Parent is assigned before DisplayExistingRecord runs because the record lookups here
            // build their SQL from Parent.MapID and would fail on a null Parent.
            Parent = map;
            DisplayExistingRecord();
        }
        /// <summary>
        /// Doubles any closing bracket so the whole file name stays one identifier, e.g. a]b.csv
        /// becomes [a]]b.csv].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
        public override bool BuildData(out DataTable table)
        {
            string strSQL = "select * from " + QuoteIdentifier(QueryString.Trim());
            // The directory comes from removing every occurrence of the file name from the path,
            // e.g. C:\in\sales.csv with QueryString sales.csv gives C:\in\ for both DBQ and
            // DefaultDir.
            string connectionString = "DBQ=" + _path.Replace(QueryString.Trim(), String.Empty) + ";DefaultDir="
                + _path.Replace(QueryString.Trim(), String.Empty) + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
            // Reads every row of the file and returns true whenever the fill call returns.
            table = RoutineHelper.FillTableFromODBC(connectionString, strSQL);
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Clears the path before the base setup runs, so a fresh entity starts with no file.
            _path = string.Empty;

            base.HandleDerivedSetup();
        }
        public override string Serialise()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TextFileDataSource));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, this);
            return writer.ToString();
        }
        public override void HandleDelete()
        {
            // Apostrophes in the map id are doubled so the id stays inside the SQL string literal.
            Connection.Execute = "DELETE FROM SC8013 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet dsTableData = new DataSet();
            Connection.Execute = " SELECT  MapId" +
        	                               ", Path" +
        	                               ", QueryString FROM SC8013 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            dsTableData = Connection.FillDataSet();
            // When no row exists for the map, Path and QueryString keep their current values.
            if (dsTableData.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsTableData.Tables[0].Rows[0];

                // Turns » back into apostrophes, reversing the substitution SaveRecord makes.
                _path = dr["Path"].ToString().Trim().Replace("»", "'");
                QueryString = dr["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        public override void EntityExists()
        {
            DataSet dsTableData = new DataSet();
            // The flag is cleared first so that a map with no stored row leaves it false.
            DisplayingExistingRecord = false;
            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8013 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            dsTableData = Connection.FillDataSet();
            if (dsTableData.Tables[0].Rows.Count > 0)
            {
       	        DisplayingExistingRecord = true;
            }
        }
        public override bool CheckRequired()
        {
            // Both the path and the file name must be non-empty; a null path also fails.
            if (_path == string.Empty || _path == null || QueryString == string.Empty)
            {
                return false;
            }
            return true;
        }
        public override void SaveRecord()
        {

            // Apostrophes in Path and QueryString are stored as » instead of being doubled, which
            // Load reverses; only the map id is doubled.
            Connection.Execute = @"EXECUTE [dbo].[E1_SC_UpdateSaveTextFileDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") +
                                          "',@Path = '" + _path.Trim().Replace("'", "»") +
                                          "',@QueryString = '" + QueryString.Trim().Replace("'","»") + "'";
            Connection.ExecuteNonQuery();
        }
        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
        }

        public override void QueryStringCustomLogic()
        {

        }
        public override bool ValidateQueryString()
        {            
            // Accepts any query string, so emptiness is caught only by CheckRequired.
            return true;
        }
        public override string HandleDefaultQueryString()
        {
            return String.Empty;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // Selecting top 0 yields the file's columns with no rows, which gives the schema
            // without reading the data.
            string strSQL = "select top 0 * from " + QuoteIdentifier(QueryString.Trim());
            string connectionString = "DBQ=" + _path.Replace(QueryString.Trim(), String.Empty) + ";DefaultDir="
                + _path.Replace(QueryString.Trim(), String.Empty) + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
            table = RoutineHelper.FillTableFromODBC(connectionString, strSQL);
            return true;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            string strSQL = "select * from " + QuoteIdentifier(QueryString.Trim());
            string connectionString = "DBQ=" + _path.Replace(QueryString.Trim(), String.Empty) + ";DefaultDir="
                + _path.Replace(QueryString.Trim(), String.Empty) + ";Driver={Microsoft Text Driver (*.txt; *.csv)};DriverId=27;Extensions=asc,csv,tab,txt;FIL=text;MaxBufferSize=2048;MaxScanRows=8;PageTimeout=5;SafeTransactions=0;Threads=3;UID=admin;UserCommitSync=Yes;";
            // Builds the same query as BuildData but passes previewCount on to the fill helper.
            table = RoutineHelper.FillTableFromODBC(connectionString, strSQL, previewCount);
            return true;
        }
    }
}
