/*
 * Runs a CRM query for one map and stores that map's organisation and query string in table
 * SC8008. BuildData asks CrmHelper for the schema table first. It then loads the query results
 * into that schema table through a data reader and returns the schema table. Load, EntityExists,
 * SaveRecord and HandleDelete all build their SQL from Parent.MapID, so Parent must be set before
 * any of them runs. Single quotes in the saved organisation and query string are stored as » and
 * turned back into quotes by Load.
 */
using System.Data;
using System.IO;
using System.Xml.Serialization;
using lanleRa.PelroTec.Crm;

namespace lanleRa.PelroTec.Engine
{
    [Entity("Microsoft Dynamics CRM Query", true)]
    public class MsCrmQueryDataSource : BulkDataSource, IMsCrmDataSource
    {
        /// <summary>
        /// CRM organisation passed to every CrmHelper call. HandleDerivedSetup empties it, and
        /// CheckRequired rejects the source while it is empty or null.
        /// </summary>
        private string _organizationName;
        /// <summary>
        /// Assigned only in SetQueryBuilder. BuildData and BuildSchema each create their own
        /// CrmHelper from Setup instead.
        /// </summary>
        private CrmHelper _crmHelper;

        /// <summary>
        /// Public read/write access to the organisation, so XmlSerializer includes it when
        /// Serialise runs.
        /// </summary>
        public string OrganisationName
        {
            get { return _organizationName; }
            set { _organizationName = value; }
        }

        public MsCrmQueryDataSource() { }


        public MsCrmQueryDataSource(DataHelper dataHelper, int languageId)
            : base(dataHelper, languageId)
        {

        }

        /// <summary>
        /// Parent is assigned before DisplayExistingRecord because the data-access methods in this
        /// class read Parent.MapID.
        /// </summary>
        public MsCrmQueryDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            Parent = map;
            DisplayExistingRecord();
        }

        public override bool BuildData(out DataTable table)
        {
            // A new helper is built from Setup on every call, so changes to Setup take effect on
            // the next build.
            var crmConnection = new CrmHelper(Setup);
            var ds = new DataSet();

            // The schema table is placed in a DataSet first so that it becomes the target the
            // result rows are loaded into.
            ds.Tables.Add(crmConnection.GetCrmSchema(_organizationName, QueryString));

            table = crmConnection.GetCrmResults(_organizationName, QueryString);

            // Reading the raw results through a DataReader copies their rows into the schema
            // table's columns.
            ds.Tables[0].Load(table.CreateDataReader());

            // The out parameter is swapped for the filled schema table, which is what callers
            // receive.
            table = ds.Tables[0];

            return true;
        }

        public override void HandleDerivedSetup()
        {
            _organizationName = string.Empty;
            base.HandleDerivedSetup();
        }

        public override string Serialise()
        {
            var serialiser = new XmlSerializer(typeof(MsCrmQueryDataSource));

            var writer = new StringWriter();

            serialiser.Serialize(writer, this);

            return writer.ToString();
        }

        public override void HandleDelete()
        {
            // Removes only the SC8008 row keyed by the parent map. Quotes in the map ID are
            // doubled so it stays a single SQL literal.
            Connection.Execute = "DELETE FROM SC8008 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            Connection.ExecuteNonQuery();
        }

        //Populates all the properties of this instance with that from the database
        public override void Load()
        {
            var ds = new DataSet();

            Connection.Execute = @" SELECT  MapId
			                                , Organisation
			                                , QueryString FROM SC8008 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            // When no row exists, the organisation and query string keep their current values.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];

                // Each » is turned back into a single quote, which reverses the substitution made
                // in SaveRecord.
                _organizationName = row["Organisation"].ToString().Trim().Replace("»", "'");
                QueryString = row["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        //Checks if a row exists for the map
        public override void EntityExists()
        {
            var ds = new DataSet();

            // The flag is cleared first so that a map with no stored row ends up with false.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8008 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";

            ds = Connection.FillDataSet();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        //All the values are sent to the database through this method
        public override void SaveRecord()
        {
            // The map ID has its quotes doubled, but the organisation and query string have quotes
            // replaced by ». For example, an organisation O'Neil is stored as O»Neil and read back
            // as O'Neil by Load.
            Connection.Execute = @"EXECUTE [dbo].[E1_SC_UpdateSaveMsCrmQueryDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") +
                                       "',@Organisation	= '" + _organizationName.Trim().Replace("'", "»") +
                                       "',@QueryString	= '" + QueryString.Trim().Replace("'", "»") + "'";

            Connection.ExecuteNonQuery();
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            // A fresh helper configures the query builder for the current organisation.
            _crmHelper = new CrmHelper(this.Setup);
            _crmHelper.SetQueryBuilder(queryBuilder, _organizationName);
        }

        public override void QueryStringCustomLogic() { }

        public override bool ValidateQueryString()
        {
            // Every query string is accepted.
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        //Also provides schema
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            CrmHelper dx = new CrmHelper(this.Setup);

            // Returns the schema CrmHelper derives for the organisation and QueryString, and
            // always reports success.
            table = dx.GetCrmSchema(_organizationName, QueryString);

            return true;
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // Delegates to BuildData, so the preview holds the same rows as a full build.
            BuildData(out table);
            return true;
        }

        public override bool CheckRequired()
        {
            // Requires a non-empty organisation and a non-empty query string.
            if (_organizationName == string.Empty || _organizationName == null || QueryString == string.Empty)
            {
                return false;
            }
            return true;
        }
    }
}
