/*
 * ODBC-backed bulk data source. It stores a connection string and query per map in table SC8005,
 * keyed by the parent map's ID. Data, previews and schemas are all fetched through
 * RoutineHelper.FillTableFromODBC using the stored connection string and QueryString. Parent must
 * be set before any of the record methods run, because each one builds its SQL from Parent.MapID.
 * Apostrophes in the connection string and query are stored as "»" on save and turned back on
 * load.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Represents an ODBC data source used by a bulk connector as its
    /// data acqusition mechanism.
    /// </summary>
    [Entity("ODBC Connection", true)]
    public class ODBCDataSource : BulkDataSource
    {

        private String _connectionString;

        public String ConnectionString
        {
            get { return this._connectionString; }
            set { this._connectionString = value; }
        }

        public ODBCDataSource() : base()
        { }

        public ODBCDataSource(DataHelper dataHelper, Int32 languageId)
            : base(dataHelper, languageId)
        {

        }

        /// <summary>
        /// The reflective constructor called by DataSource.CreateMapDataSource. Parent is assigned
        /// before DisplayExistingRecord because the record methods all read Parent.MapID.
        /// </summary>
        public ODBCDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {

            this.Parent = map;
            this.DisplayExistingRecord();

        }

        #region Overrides
        public override string Serialise()
        {
            // Serializes the public read/write properties. Parent is skipped because of its
            // XmlIgnore attribute.
            XmlSerializer returnXml = new XmlSerializer(typeof(ODBCDataSource));
            //Take the XML and dump it into our string
            StringWriter memoryStream = new StringWriter();
            returnXml.Serialize(memoryStream, this);

            //Return out dirty work
            return memoryStream.ToString();
        }



        public override void HandleDerivedSetup()
        {
            this._connectionString = String.Empty;
            base.HandleDerivedSetup();
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;

            // Returns true whenever no exception is thrown; the result is the whole query output.
            table = RoutineHelper.FillTableFromODBC(this._connectionString, this.QueryString);

            return true;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            table = null;

            // Same query as BuildData, with previewCount passed to RoutineHelper as the row limit.
            table = RoutineHelper.FillTableFromODBC(this._connectionString, this.QueryString, previewCount);

            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // Uses the stored QueryString rather than the queryString argument. Replace is
            // case-sensitive and hits every occurrence, e.g. "select a from t" becomes "select top
            // 0 a from t" to get columns with no rows, while "SELECT a from t" is left unchanged.
            table = RoutineHelper.FillTableFromODBC(this._connectionString, this.QueryString.Replace("select", "select top 0"));

            return true;
        }

        public override void QueryStringCustomLogic()
        {
        }

        public override Boolean ValidateQueryString()
        {
            return true;
        }

        public override String HandleDefaultQueryString()
        {
            return String.Empty;
        }

        public override void SetQueryBuilder(lanleRa.PelroTec.QueryBuilder.QueryBuilder queryBuilder)
        {
            lanleRa.PelroTec.QueryBuilder.ODBCMetadataProvider cMetaData = new lanleRa.PelroTec.QueryBuilder.ODBCMetadataProvider();
            cMetaData.Connection = new System.Data.Odbc.OdbcConnection(this._connectionString);
            lanleRa.PelroTec.QueryBuilder.UniversalSyntaxProvider cSyntax = new lanleRa.PelroTec.QueryBuilder.UniversalSyntaxProvider();

            queryBuilder.MetadataProvider = cMetaData;
            queryBuilder.SyntaxProvider = cSyntax;
            queryBuilder.QuoteAllIdentifiers = true;

            queryBuilder.RefreshMetadata();
        }

        /// <summary>
        /// Load self using our connection object
        /// </summary>
        public override void Load()
        {
            //Load only a specific connector record
            DataSet tempDataSet = new DataSet();

            // The map ID has its apostrophes doubled so it stays inside the SQL string literal;
            // only the first returned row is used.
            this.Connection.Execute = @" SELECT  MapId
			                                , PreviewCount
			                                , Connection_String
			                                , QueryString FROM SC8005 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + @"'";


            tempDataSet = this.Connection.FillDataSet();

            //There will be one record returned
            //Populate our properties from that record
            if (tempDataSet.Tables[0].Rows.Count > 0)
            {
                DataRow tempDataRow = tempDataSet.Tables[0].Rows[0];

                this.PreviewCount = Convert.ToInt32(tempDataRow["PreviewCount"]);
                // Reverses SaveRecord's encoding: each "»" becomes an apostrophe again.
                this._connectionString = tempDataRow["Connection_String"].ToString().Trim().Replace("»", "'");
                // Goes through the property setter, so QueryStringCustomLogic runs if the value
                // changed.
                this.QueryString = tempDataRow["QueryString"].ToString().Trim().Replace("»", "'");
            }

        }

        public override void SaveRecord()
        {
            // Apostrophes in the connection string and query become "»" so the literals stay
            // closed, e.g. "where n = 'x'" is stored as "where n = »x»". The map ID is escaped by
            // doubling instead.
            this.Connection.Execute = @"EXECUTE [dbo].[E1_SC_UpdateSaveODBCDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'" +
                                            ",@PreviewCount = " + this.PreviewCount.ToString() +
                                            ",@Connection_String = '" + this._connectionString.Trim().Replace("'", "»") + "'" +
                                            ",@QueryString = '" + this.QueryString.Trim().Replace("'", "»") + "'";

            this.Connection.ExecuteNonQuery();
        }

        public override void HandleDelete()
        {
            this.Connection.Execute = @"DELETE FROM SC8005 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            this.Connection.ExecuteNonQuery();
        }

        public override void EntityExists()
        {
            DataSet tempDataSet = new DataSet();

            // Cleared first so the flag reflects only the current lookup, then set again if a row
            // with this map ID exists.
            this.DisplayingExistingRecord = false;

            this.Connection.Execute = @"SELECT DEX_ROW_ID FROM SC8005 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            tempDataSet = this.Connection.FillDataSet();

            if (tempDataSet.Tables[0].Rows.Count > 0)
            {
                this.DisplayingExistingRecord = true;
            }
        }

        public override bool CheckRequired()
        {
            // Fails when the connection string is null or empty, or the query is empty;
            // whitespace-only values pass.
            if (this._connectionString == String.Empty || this._connectionString == null || this.QueryString == String.Empty)
            {
                return false;
            }
            return true;
        }
        #endregion


    }
}
