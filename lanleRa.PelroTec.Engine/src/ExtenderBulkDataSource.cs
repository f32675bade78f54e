/*
 * Reads rows from an extender view through SQL and stores its own settings (extender type,
 * extender ID and query) in table SC8017, one row per parent map ID. Load, EntityExists,
 * SaveRecord and HandleDelete all build their SQL from Parent.MapID, so Parent must be set before
 * they run. Setting ExtenderID rebuilds the default query from the view name. BuildData runs the
 * stored query as is, while BuildSchema rewrites a query to return columns only. Saving replaces
 * apostrophes in the query with "»", and Load turns them back.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;

using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.Engine
{
    [Entity("Extender Bulk Data Souce", true)]
    public class ExtenderBulkDataSource : BulkDataSource
    {
        /// <summary>
        /// -1 means no type is chosen yet, and CheckRequired treats it as missing.
        /// </summary>
        private int _extenderType;
        private string _extenderID;
             
        public int ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }

        public string ExtenderID
        {
            get { return _extenderID; }
            set 
            { 
                _extenderID = value;
                // Each assignment overwrites any custom QueryString with the default built from
                // the current _extenderType, so set ExtenderType before ExtenderID.
                QueryString = HandleDefaultQueryString();
            }
        }

        public ExtenderBulkDataSource(DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID) { }

        public ExtenderBulkDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            Parent = map;
            DisplayExistingRecord();
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, so Serialise depends on this
        /// one.
        /// </summary>
        public ExtenderBulkDataSource() { }

        public override string Serialise()
        {
            XmlSerializer serialiser = new XmlSerializer(typeof(ExtenderBulkDataSource));
            StringWriter stringWriter = new StringWriter();

            serialiser.Serialize(stringWriter, this);

            return stringWriter.ToString();
        }

        public override void HandleDerivedSetup()
        {
            // An empty ID and a type of -1 make CheckRequired fail until both are chosen.
            _extenderID = string.Empty;
            _extenderType = -1;

            base.HandleDerivedSetup();
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;

            table = GetData(QueryString);

            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            // A null or empty argument falls back to the stored QueryString.
            if (queryString == null || queryString == string.Empty)
            {
                // Only the first lowercase "select" keyword gains "top 0", so the
                // schema comes back with columns but no rows.
                table = GetData(AddTopZero(QueryString));
                return true;
            }

            table = GetData(AddTopZero(queryString));

            return true;
        }

        private static string AddTopZero(string query)
        {
            // The count of 1 limits the rewrite to one match, and \b skips words such as
            // "selected"; "select * from [v] [x]" becomes "select top 0 * from [v] [x]".
            return new Regex(@"\bselect\b").Replace(query, "select top 0", 1);
        }

        private DataTable GetData(string queryString)
        {
            Connection.Execute = queryString;
            // Only the first result table is used, and its column names then pass through
            // ReplaceInvalidColumnName.
            DataTable tempTable = Connection.FillDataSet().Tables[0];
            RoutineHelper.ReplaceInvalidColumnName(tempTable);

            return tempTable;
        }

        public override void QueryStringCustomLogic()
        {
        }

        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            ODBCMetadataProvider metadataProvider = new ODBCMetadataProvider();
            metadataProvider.Connection = Connection.DexConnection;

            queryBuilder.MetadataProvider = metadataProvider;
            queryBuilder.QuoteAllIdentifiers = true;

            // Refreshing comes after the provider and quoting are set, so the metadata is read
            // through this data source's connection.
            queryBuilder.RefreshMetadata();
        }

        public override bool CheckRequired()
        {
            // All three are needed: a parent for the map ID, plus a chosen extender ID and type.
            if (Parent == null || _extenderID == string.Empty || _extenderType == -1)
            {
                return false;
            }

            return true;
        }

        public override void HandleDelete()
        {
            Connection.Execute = "DELETE FROM SC8017 WHERE MapId = '"
                + Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet dataSet = new DataSet();

            Connection.Execute = " SELECT  MapId,\r\n                                                Extender_Type,\r\n                                                Extender_ID,\r\n                                                QueryString FROM SC8017 WHERE MapId = '"
                + Parent.MapID.Trim().Replace("'", "''") + "'";

            dataSet = Connection.FillDataSet();

            // When no row matches, the fields and QueryString keep their current values.
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow row = dataSet.Tables[0].Rows[0];

                _extenderType = Convert.ToInt32(row["Extender_Type"]);
                _extenderID = row["Extender_ID"].ToString().Trim();
                // This reverses SaveRecord's substitution, so a stored »x» comes back as 'x'.
                QueryString = row["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        public override void EntityExists()
        {
            DataSet dataSet = new DataSet();
            // Resetting first means a lookup with no matching row leaves the flag false.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8017 WHERE MapId = '"
                + Parent.MapID.Trim().Replace("'", "''") + "'";
            dataSet = Connection.FillDataSet();

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override void SaveRecord()
        {
            Connection.Execute = "EXECUTE [E1_SC_UpdateSaveExtenderBulkDataSource] \r\n                                            @MapId = '"
                + Parent.MapID.Trim().Replace("'", "''")
                + "',@Extender_Type = "
                + _extenderType.ToString().Replace("'", "''")
                + ",@Extender_ID = '"
                + _extenderID.ToString().Replace("'", "''")
                + "',@QueryString = '"
                + QueryString.Trim().Replace("'", "»") + "'";

            Connection.ExecuteNonQuery();
        }

        public override string HandleDefaultQueryString()
        {
            // For extender ID ABC this yields select * from [view] [ABC], where the ID acts as the
            // table alias.
            return "select * from [" + ViewName() + "] [" + _extenderID + "]";
        }

        private string ViewName()
        {
            return ExtenderHelper.FormatViewName((short)_extenderType, _extenderID);
        }

        public override bool ValidateQueryString()
        {
            // The check is a case-insensitive substring test, so the view name may appear anywhere
            // in the query; on failure message 167 is shown with the view name.
            if (! QueryString.ToLower().Contains(ViewName().ToLower()))
            {
                MessageHelper.Show(LanguageID, 167, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, ViewName());
                return false;
            }

            return true;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            BuildData(out table);

            return true;
        }                
    }
}
