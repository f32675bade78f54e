/*
 * Reads changed records for one CRM entity through CrmHelper, using a tracking entity named
 * new_<entity>_tracking whose new_processed flag marks handled rows. The default query joins each
 * tracking row to its entity record, keeps rows with new_processed = 0 and orders them by
 * createdon, and UpdateSource later sets new_processed on the tracking record whose id it is
 * given. Settings (organisation, entity, enabled and create/delete/update flags, query string) are
 * saved in table SC8004 under the parent map's MapId. HandleDerivedSetup creates the CrmHelper, so
 * it must run before BuildData, BuildSchema, SetQueryBuilder or UpdateSource.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using lanleRa.PelroTec.Crm.CrmSdk;
using lanleRa.PelroTec.QueryBuilder;
using System.Linq;

namespace lanleRa.PelroTec.Engine
{
    [Entity("Microsoft CRM Change Data Source", true)]
    public class MsCrmChangeDataSource : ChangeDataSource, IMsCrmDataSource 
    {
        /// <summary>
        /// Organisation passed to every CrmHelper call; the setter trims, so assigning null throws
        /// NullReferenceException.
        /// </summary>
        private string _organisationName;
        /// <summary>
        /// Only assigned in HandleDerivedSetup; null before that.
        /// </summary>
        private CrmHelper _crmHelper;

        public string OrganisationName
        {
            get { return _organisationName; }
            set { _organisationName = value.Trim(); }
        }

        public MsCrmChangeDataSource(DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
        }

        /// <summary>
        /// Parent is set before DisplayExistingRecord because the SC8004 queries key on
        /// Parent.MapID.
        /// </summary>
        public MsCrmChangeDataSource(Map map, DataHelper dataHelper, int languageID)
            : base(dataHelper, languageID)
        {
            Parent = map;
            DisplayExistingRecord();
        }

        public MsCrmChangeDataSource()
        {
        }

        public override string Serialise()
        {
            var serializer = new XmlSerializer(typeof(MsCrmChangeDataSource));
            var sw = new StringWriter();

            serializer.Serialize(sw, this);
            return sw.ToString();
        }

        public override void HandleDerivedSetup()
        {
            // Writes the field directly, so the setter's trim is skipped; empty then fails
            // CheckRequired until an organisation is given.
            _organisationName = string.Empty;
            _crmHelper = new CrmHelper(Setup);
            base.HandleDerivedSetup();
        }

        public override bool BuildData(out DataTable table)
        {
            var ds = new DataSet();
            // The schema table is added first and the results are loaded into it through a reader,
            // so the rows from GetCrmResults land in the columns GetCrmSchema defines, matched by
            // column name.
            ds.Tables.Add(_crmHelper.GetCrmSchema(_organisationName, QueryString));
            table = _crmHelper.GetCrmResults(_organisationName, QueryString);
            ds.Tables[0].Load(table.CreateDataReader());
            table = ds.Tables[0];
            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // A null or empty argument falls back to the stored QueryString; for example
            // BuildSchema(out t, "") uses QueryString.
            if (queryString == null || queryString == string.Empty)
            {
                table = _crmHelper.GetCrmSchema(_organisationName, QueryString);
                return true;
            }
            table = _crmHelper.GetCrmSchema(_organisationName, queryString);
            return true;
        }

        public override void QueryStringCustomLogic()
        {
            
        }

        public override void SetQueryBuilder(QueryBuilder.QueryBuilder queryBuilder)
        {
            // The builder is filled through CrmHelper for the current organisation.
            _crmHelper.SetQueryBuilder(queryBuilder, _organisationName);
        }

        public override bool CheckRequired()
        {
            // Fails with no parent map or with an empty organisation, entity name or query; null
            // strings do not match string.Empty, so they do not fail here.
            if (Parent == null || _organisationName == string.Empty ||
                EntityTechnicalName == string.Empty
                || QueryString == string.Empty)
            {
                return false;
            }

            return true;
        }

        public override void HandleDelete()
        {
            Connection.Execute = "DELETE FROM SC8004 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet l_DataSet = new DataSet();

            Connection.Execute = @" SELECT MapId,
                                                Organisation,
                                                EntityTechnicalName,
                                                ENABLED,
                                                ForCreate,
                                                ForDelete,
                                                ForUpdate,
                                                QueryString FROM SC8004 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            l_DataSet = Connection.FillDataSet();

            if (l_DataSet.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read; with no row the current settings stay as they are.
                DataRow row = l_DataSet.Tables[0].Rows[0];
                
                _organisationName = row["Organisation"].ToString().Trim();
                EntityTechnicalName = row["EntityTechnicalName"].ToString().Trim();
                ForCreate = Convert.ToBoolean(row["ForCreate"]);
                ForDelete = Convert.ToBoolean(row["ForDelete"]);
                ForUpdate = Convert.ToBoolean(row["ForUpdate"]);
                Enabled = Convert.ToBoolean(row["ENABLED"]);
                // » is turned back into an apostrophe to undo the encoding SaveRecord applies to
                // the query string.
                QueryString = row["QueryString"].ToString().Trim().Replace("»", "'");
            }
        }

        public override void EntityExists()
        {
            DataSet l_DataSet = new DataSet();

            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT DEX_ROW_ID FROM SC8004 WHERE MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "'";
            l_DataSet = Connection.FillDataSet();

            if (l_DataSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override void SaveRecord()
        {
            // The four flags go in as unquoted 0 or 1; text values are trimmed with doubled
            // apostrophes, except QueryString, which stores apostrophes as » to match Load.
            Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveMsCRMChangeDataSource] 
                                            @MapId = '" + Parent.MapID.Trim().Replace("'", "''") + "',@Organisation = '" + _organisationName.Trim().Replace("'", "''") + @"',@EntityTechnicalName = '" + EntityTechnicalName.Trim().Replace("'", "''") + @"',@ENABLED  = " + Convert.ToInt32(Enabled).ToString().Replace("'", "''") + @",@ForCreate = " + Convert.ToInt32(ForCreate).ToString().Replace("'", "''") + @",@ForDelete = " + Convert.ToInt32(ForDelete).ToString().Replace("'", "''") + @",@ForUpdate = " + Convert.ToInt32(ForUpdate).ToString().Replace("'", "''") + @",@QueryString = '" + QueryString.Trim().Replace("'", "»") + "'";
            Connection.ExecuteNonQuery();
        }

        public override string HandleDefaultQueryString()
        {
            // With no entity chosen there is nothing to join, so no default query is offered.
            if (string.IsNullOrEmpty(EntityTechnicalName))
            {
                return string.Empty;    
            }

            // For entity "account" this selects new_account_tracking.* and account.*, joins on
            // new_account_tracking.new_accounttrackingid = account.accountid, keeps rows with
            // new_processed = 0 and sorts oldest createdon first.
            return @"   select " + TrackTableName() + ".*," + EntityTechnicalName + ".* from " + TrackTableName() + "  " +
                @" left outer join " + EntityTechnicalName.Trim() + "  " +
                @" on " + TrackTableName() + ".new_" + EntityTechnicalName.Trim() + "trackingid = " + EntityTechnicalName.Trim() + "." + EntityTechnicalName.Trim() + "id  " +
                @" where " + TrackTableName() + ".new_processed = 0  " +
                @" order by " + TrackTableName() + ".createdon asc";
        }

        public override bool ValidateQueryString()
        {
            // Case-insensitive substring test, so a query naming NEW_ACCOUNT_TRACKING passes for
            // entity "account"; otherwise message 167 is shown with the expected table name.
            if (!QueryString.ToLower().Contains(TrackTableName().ToLower()))
            {
                MessageHelper.Show(LanguageID, 167, MessageBoxButtons.OK, MessageBoxIcon.Error, TrackTableName());
                return false;
            }
            return true;
        }

        public override string TrackTableName()
        {
            // The entity name is lowercased but not trimmed; "Account" gives new_account_tracking.
            return "new_" + EntityTechnicalName.ToLower() + "_tracking";
        }

        public override bool TrackTableExists()
        {
            // Returns true without any lookup.
            return true;
        }

        public override bool TriggerExists(string triggerName)
        {
            // triggerName is not checked; the result is always true.
            return true;
        }

        public override string KeyUpdateField()
        {
            // For entity "account" this gives new_account_trackingid, the key UpdateSource uses to
            // target a tracking record.
            return TrackTableName() + "id";
        }

        /// <summary>
        /// value must be the tracking record's id as a Guid string, or new Guid throws.
        /// new_processed is set to isSuccessful, so a failed record stays at 0 and the default
        /// query selects it again.
        /// </summary>
        public override void UpdateSource(bool isSuccessful, string value)
        {
            lanleRa.PelroTec.Crm.CrmSdk.DynamicEntity entity = new lanleRa.PelroTec.Crm.CrmSdk.DynamicEntity();
            entity.Name= TrackTableName();

            // Key property naming the tracking record that the update applies to.
            lanleRa.PelroTec.Crm.CrmSdk.Property ptyCreatedBy = new lanleRa.PelroTec.Crm.CrmSdk.KeyProperty(
                KeyUpdateField(), new lanleRa.PelroTec.Crm.CrmSdk.Key(new System.Guid(value)));

            // Boolean property carrying the processed flag.
            lanleRa.PelroTec.Crm.CrmSdk.Property ptyModifiedBy = new lanleRa.PelroTec.Crm.CrmSdk.CrmBooleanProperty(
                "new_processed", new lanleRa.PelroTec.Crm.CrmSdk.CrmBoolean(isSuccessful));

            entity.Properties = new lanleRa.PelroTec.Crm.CrmSdk.Property[] { ptyCreatedBy, ptyModifiedBy };

            lanleRa.PelroTec.Crm.CrmSdk.TargetUpdateDynamic target = new lanleRa.PelroTec.Crm.CrmSdk.TargetUpdateDynamic();
            target.Entity = entity;

            lanleRa.PelroTec.Crm.CrmSdk.UpdateRequest request = new lanleRa.PelroTec.Crm.CrmSdk.UpdateRequest();
            request.Target = target;
            // The update request is sent through CrmHelper under the current organisation.
            lanleRa.PelroTec.Crm.CrmSdk.UpdateResponse response = (lanleRa.PelroTec.Crm.CrmSdk.UpdateResponse)_crmHelper.ExecuteCRMRequest(request, _organisationName);
        }

        public override bool BuildDataPreview(out DataTable table, int previewCount)
        {
            // previewCount is ignored; the preview runs the full query.
            BuildData(out table);
            return true;
        }
    }
}
