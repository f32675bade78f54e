/*
 * Reads pending change rows for one CRM entity, hands them to the engine, and marks each row
 * through UpdateSource once it has been handled. IsManageChange chooses the table. When it is
 * false the source reads the entity's tracking table from TrackTableName. When it is true it reads
 * the table CrmHelper.ChangeTableName gives, and SetQueryBuilder, BuildDataPreview and
 * HandleFinalization ask CrmHelper to manage that table and register or deregister this source.
 * Data, preview and schema come either from CrmHelper, scoped to OrganizationName and QueryText,
 * or from the instance's local server. The tenant methods check OrganizationName and rewrite it
 * when maps are imported.
 */
using System;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// A change source whose only serialized settings are the four DataMember properties;
    /// everything else is read through the connector instance on each call.
    /// </summary>
    [DataContract]
    [DataSource("Microsoft CRM Change Data Source", true, true, false, "crm_ch_source.png")]
    public class MsCrm2011ChangeDataSource : ChangeDataSourceBase
    {
        /// <summary>
        /// Organization technical name that every CrmHelper call is scoped to; HandleDerivedSetup
        /// clears it, and CheckRequired fails while it is empty.
        /// </summary>
        private string _organizationName;
        private bool _returnOptionSetsAsStrings;
        /// <summary>
        /// Chooses the table this source reads and updates: the tracking table when false, the
        /// change table when true; the default query, validation, key field, UpdateSource and
        /// finalization all branch on it.
        /// </summary>
        private bool _isManageChange;
        /// <summary>
        /// The shown code only normalizes this on import, turning null into an empty string.
        /// </summary>
        private string _filterFields;
        private MsCrm2011Instance _instance;

        [DataMember]
        public virtual string OrganizationName
        {
            get { return _organizationName; }
            set { _organizationName = value; }
        }
        [DataMember]
        public virtual bool ReturnOptionSetsAsStrings
        {
            get { return _returnOptionSetsAsStrings; }
            set { _returnOptionSetsAsStrings = value; }
        }
        [DataMember]
        public virtual bool IsManageChange
        {
            get { return _isManageChange; }
            set { _isManageChange = value; }
        }
        [DataMember]
        public virtual string FilterFields
        {
            get { return _filterFields; }
            set { _filterFields = value; }
        }

        /// <summary>
        /// Uses an "as" cast, so it yields null when ConnectorInstance is another type, and every
        /// member that reads Instance would then throw NullReferenceException.
        /// </summary>
        [XmlIgnore]
        public MsCrm2011Instance Instance
        {
            get { return ConnectorInstance as MsCrm2011Instance; }
        }
        /// <summary>
        /// Asks CrmHelper for the name on every read; it carries no DataMember, so it is not stored
        /// with the source.
        /// </summary>
        public string OrganizatonDisplayName
        {
            get
            {
                return Instance.CrmHelper.GetOrganizationName(_organizationName);
            } 
        }

        public MsCrm2011ChangeDataSource() : base()
		{
		}

		public MsCrm2011ChangeDataSource(Map map) : base()
		{
            Map = map;
		}

        /// <summary>
        /// Succeeds once an organization is set, whatever the query holds; only an exactly empty
        /// QueryText triggers the default-query call, while a null one skips it.
        /// </summary>
        public override bool CheckRequired()
        {
            if (!string.IsNullOrEmpty(_organizationName))
            {
                if (QueryText == string.Empty)
                {
                    QueryText = HandleDefaultQueryString();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts the derived settings back to their defaults (option sets as strings) before the
        /// base class runs its own setup.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _organizationName = string.Empty;
            _isManageChange = false;
            _filterFields = string.Empty;
            _returnOptionSetsAsStrings = true;
            base.HandleDerivedSetup();
        }

        public override bool AllowModify
        {
            get
            {
                return true;
            }
        }

        public override bool AllowConnectionClose
        {
            get
            {
                return true;
            }
        }

        public override bool AllowLocal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs QueryText as stored, with no runtime-variable substitution, unlike the query
        /// source.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = Instance.CrmHelper.GetResultsFromQueryExpression(_organizationName, QueryText, ReturnOptionSetsAsStrings);
            return true;
        }

        /// <summary>
        /// The URL keeps its {0} and {1} placeholders unformatted; step 0 and the instance's
        /// MaximumRequestedRecords travel as separate arguments. The payload is the
        /// GetDataSourceDetails text, and any non-empty error is rethrown, so callers see an
        /// exception rather than the out value.
        /// </summary>
        public override bool BuildDataLocal(out DataTable table, out string error)
        {
            var local = Instance.LocalServer;

            var url = local.ServerUrl + "/MsCrm/GetData?step={0}&take={1}";
            var json = GetDataSourceDetails();

            LocalHelper.GetDataFromLocal(url, json, local.Username, local.Password, local.Domain,
                0, local.MaximumRequestedRecords, out error, out table, false);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }
            return true;
        }

        /// <summary>
        /// In manage mode makes the change-table call on every preview, and then runs the
        /// normal data query.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            if (_isManageChange)
            {
                Instance.CrmHelper.ManageChangeTable(OrganizationName, EntityTechnicalName);
            }
            BuildData(out table);
            return true;
        }

        /// <summary>
        /// Asks for PreviewCount rows, or 10 when it is 0 (PreviewCount 25 asks for 25). The final
        /// flag is true here and false in BuildSchemaLocal.
        /// </summary>
        public override bool BuildDataPreviewLocal(out DataTable table, out string error)
        {
            var local = Instance.LocalServer;

            var url = local.ServerUrl + "/MsCrm/GetData?step={0}&take={1}";
            var json = GetDataSourceDetails();

            LocalHelper.GetPreviewFromLocal(url, json, local.Username, local.Password,
                local.Domain, 0, local.MaximumRequestedRecords, PreviewCount == 0 ? 10 : PreviewCount, out error, out table, true);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }
            return true;
        }

        /// <summary>
        /// A null or empty queryString falls back to the stored QueryText; in both branches the
        /// column names are passed through ReplaceInvalidColumnName before the table is returned.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            if (queryString == null || queryString == string.Empty)
            {
                table = Instance.CrmHelper.GetSchema(_organizationName, QueryText);
                table.ReplaceInvalidColumnName();
            }
            else
            {
                table = Instance.CrmHelper.GetSchema(_organizationName, queryString);
                table.ReplaceInvalidColumnName();
            }
            return true;
        }

        /// <summary>
        /// Sends the same request as the local preview but with the final flag false; queryString
        /// is not used.
        /// </summary>
        public override bool BuildSchemaLocal(out DataTable table, string queryString, out string error)
        {
            var local = Instance.LocalServer;

            var url = local.ServerUrl + "/MsCrm/GetData?step={0}&take={1}";
            var json = GetDataSourceDetails();

            LocalHelper.GetPreviewFromLocal(url, json, local.Username, local.Password,
                local.Domain, 0, local.MaximumRequestedRecords, PreviewCount == 0 ? 10 : PreviewCount, out error, out table, false);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }
            return true;
        }

        /// <summary>
        /// Nothing to do once the run ends, because rows are marked one at a time through
        /// UpdateSource.
        /// </summary>
        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {

        }

        /// <summary>
        /// In manage mode the change table is handled before CrmHelper configures the builder. Map
        /// must be set, because MapDetails reads Map.Id without a guard. Field lists for the
        /// builder come from QueryBuilderGetFields.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            if (_isManageChange)
            {
                Instance.CrmHelper.ManageChangeTable(OrganizationName, EntityTechnicalName);
            }
           
            Instance.CrmHelper.SetQueryBuilder(_organizationName, queryBuilder);
            queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);

            EventMetadataProvider eventMetadataProvider = new EventMetadataProvider();
            eventMetadataProvider.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = eventMetadataProvider;
        }

        /// <summary>
        /// Checks, ignoring case, that the query text names the table the current mode reads. For
        /// entity "Account" in tracking mode it must contain "new_account_tracking". If it does
        /// not, message 167 is shown with that table name and the method returns false.
        /// </summary>
        public override bool ValidateQueryString()
        {
            if (!_isManageChange)
            {
                if (!QueryText.ToLower().Contains(TrackTableName().ToLower()))
                {
                    MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Hand, new List<string> { TrackTableName() });
                    return false;
                }
            }
            else if (!QueryText.ToLower().Contains(Instance.CrmHelper.ChangeTableName(EntityTechnicalName).ToLower()))
            {
                MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Hand, new List<string> { Instance.CrmHelper.ChangeTableName(EntityTechnicalName) });
                return false;
            }
                
            return true;
        }

        /// <summary>
        /// With no entity it returns empty. For entity "account" in tracking mode it builds "select
        /// new_account_tracking.*, account.* from new_account_tracking left outer join account on
        /// new_account_tracking.new_accounttrackingid = account.accountid where
        /// new_account_tracking.new_processed = 0 order by new_account_tracking.createdon asc".
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            if (string.IsNullOrEmpty(EntityTechnicalName))
            {
                return string.Empty;
            }
            StringBuilder queryString = new StringBuilder();

            if (!_isManageChange)
            {
                queryString.AppendFormat("select {0}.*, {1}.* from {0} left outer join {1} ",
                TrackTableName(), EntityTechnicalName);
                queryString.AppendFormat("on {0}.new_{1}trackingid = {1}.{1}id ",
                    TrackTableName(), EntityTechnicalName);
                queryString.AppendFormat("where {0}.new_processed = 0 order by {0}.createdon asc",
                                    TrackTableName());                
            }
            else if (!ForDelete)
            {
                queryString.AppendFormat("select {0}.*, {1}.* from {0} left outer join {1} ",
                    Instance.CrmHelper.ChangeTableName(EntityTechnicalName), EntityTechnicalName);
                queryString.AppendFormat("on {0}.eones_{1}_trackingid = {1}.{1}id ",
                    Instance.CrmHelper.ChangeTableName(EntityTechnicalName), EntityTechnicalName);
                queryString.AppendFormat("where {0}.{1} = 0 and {0}.{2} = '{3}' order by {0}.createdon asc",
                    Instance.CrmHelper.ChangeTableName(EntityTechnicalName),
                    Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_PROCESSED,
                    Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_MAP,
                    Map.Id);
            }
            else
            {
                queryString.AppendFormat("select {0}.* from {0} where {0}.{1} = 0 order by {0}.createdon asc",
                   Instance.CrmHelper.ChangeTableName(EntityTechnicalName), 
                   Instance.CrmHelper.LANLERA_CHANGE_DATASOURCE_PROCESSED);
            }

            return queryString.ToString();
        }

        /// <summary>
        /// Compares against string.Empty only, so a null organization or entity counts as filled
        /// in.
        /// </summary>
        public override bool RequiredForModify()
        {
            return _organizationName != string.Empty && EntityTechnicalName != string.Empty;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            if (FilterFields == null)
            {
                FilterFields = string.Empty;
            }
        }

        public override void ValidateExportDataSource()
        {

        }

        /// <summary>
        /// Throws when the connector has no organization set up. Otherwise it returns an empty list
        /// as soon as an "Organization" cell equals OrganizationName exactly, including case. A
        /// null table or no match yields one InvalidTenant. Lookup failures are rethrown with only
        /// their message.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            if (string.IsNullOrEmpty(Instance.Organization))
            {
                throw new Exception("The Microsoft Dynamics CRM connector has not been set up");
            }
            List<InvalidTenant> invalidTenants = new List<InvalidTenant>();
            try
            {
                DataTable organisations = Instance.CrmHelper.GetOrganizationsDataTable();
                if (organisations != null)
                {
                    foreach (DataRow organization in organisations.Rows)
                    {
                        if (organization["Organization"].ToString() == OrganizationName)
                        {
                            return invalidTenants;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            invalidTenants.Add(new InvalidTenant()
            {
                Name = OrganizationName,
                TechnicalName = OrganizationName,
                TenantType = typeof(MsCrm2011Tenant).ToString(),
                Server = Instance.ServerAndPort
            });
            return invalidTenants;
        }

        /// <summary>
        /// Always reports exactly one tenant, built from the current organization and the
        /// instance's server.
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            List<TenantBase> tenants = new List<TenantBase>();

            tenants.Add(new MsCrm2011Tenant()
            {
                Name = OrganizationName,
                TechnicalName = OrganizationName,
                ServerName = Instance.ServerAndPort,
            });
            return tenants;
        }

        /// <summary>
        /// For organization "org1" and entity "Accounts" this gives "Organization: org1", a
        /// newline, then "Entity: Accounts".
        /// </summary>
        public override string GetDataSourceDetails()
        {
            return string.Format("Organization: {0}{2}Entity: {1}",
                OrganizationName, EntityDescription, Environment.NewLine);
        }

        /// <summary>
        /// Each tenant overwrites the organization in turn, so the last one in the list wins; an
        /// empty list leaves it unchanged.
        /// </summary>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            foreach (InvalidTenant tenant in tenants)
            {
                OrganizationName = tenant.NewTechnicalName;
            }
        }

        /// <summary>
        /// Entries are applied in order against the current value, so the mappings A→B then B→C
        /// turn organization A into C.
        /// </summary>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            foreach (ImportMapping entry in mapping)
            {
                if (OrganizationName == entry.SourceTenant)
                {
                    OrganizationName = entry.TargetTenant;
                }
            }
        }

        /// <summary>
        /// Renames only when the stored name matches the tenant's TechnicalName; an exception on
        /// one entry is swallowed and the loop moves to the next.
        /// </summary>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach (InvalidTenant invalidTenant in invalidImportObject.InvalidTenants)
            {
                try
                {
                    if (OrganizationName == invalidTenant.TechnicalName)
                    {
                        OrganizationName = invalidTenant.NewTechnicalName;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Acts only in manage mode. Save makes sure the change table exists and registers this
        /// source; every other event deregisters it.
        /// </summary>
        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            if (_isManageChange)
            {
                if (finalizationEvent == FinalizationEvent.Save)
                {
                    Instance.CrmHelper.ManageChangeTable(OrganizationName, EntityTechnicalName);
                    Instance.CrmHelper.RegisterDataSource(this);
                }
                else
                {
                    Instance.CrmHelper.DeRegisterDataSource(this);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(new MsCrm2011ChangeDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsCrm/MsCrmChangeDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        /// <summary>
        /// Names the key column used to mark rows: for entity "account" in tracking mode it is
        /// "new_account_trackingid", and in manage mode it is the change table name plus "id".
        /// </summary>
        public override string KeyUpdateField()
        {
            if (IsManageChange)
            {
                return Instance.CrmHelper.ChangeTableName(EntityTechnicalName) + "id";
            }

            return TrackTableName() + "id";
        }

        public override bool AllowShowLog
        {
            get
            {
                return false;
            }
        }

        public override bool EnableMaintenance
        {
            get
            {
                return true;
            }
        }

        public override bool EnableRemoveChangeTableMaintenance
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Hands the day count, entity, organization and mode to CrmHelper, which deletes processed
        /// change rows; it always reports success.
        /// </summary>
        public override bool HandleProcessedChangesMaintenance(int days)
        {
            Instance.CrmHelper.HandleDeleteProcessedChangeTransactions(EntityTechnicalName, days, _organizationName, IsManageChange);
            return true;
        }

        public override bool HandleUnProcessedChangesMaintenance(int days)
        {
            Instance.CrmHelper.HandleDeleteUnProcessedChangeTransactions(EntityTechnicalName, days, _organizationName, IsManageChange);
            return true;
        }

        public override bool HandleChangeTableMaintenance()
        {
            return true;
        }

        /// <summary>
        /// Marks one row: the table follows the mode, KeyUpdateField gives the key column, value is
        /// that row's key, and isSuccessful is passed through.
        /// </summary>
        public override void UpdateSource(bool isSuccessful, string value)
        {
            Instance.CrmHelper.ExecuteCrmChangeUpdate(_isManageChange ? Instance.CrmHelper.ChangeTableName(EntityTechnicalName) : TrackTableName(), KeyUpdateField(), value, isSuccessful, _organizationName);
        }

        /// <summary>
        /// Swaps the quoted old map id in the query, which matches the '{3}' literal of the
        /// manage-mode default query. Save finalization then runs again so a manage-mode copy gets
        /// registered.
        /// </summary>
        public override void ValidateCopiedDataSource(string oldId, string newId)
        {
            QueryText = QueryText.Replace("'" + oldId + "'", "'" + newId + "'");
            HandleFinalization(FinalizationEvent.Save);
        }

        /// <summary>
        /// Fills the query builder's field list from CrmHelper's attribute table for the object's
        /// qualified name.
        /// </summary>
        private void QueryBuilderGetFields(BaseMetadataProvider metadataprovider, MetadataObject metadataobject)
        {
            DataTable dataTable = Instance.CrmHelper.GetAttributesDataTable(_organizationName, metadataobject.FullName.QualifiedName);

            CrmQueryBuilderHelper.FillMetaDataTable(metadataobject, dataTable);
        }

        /// <summary>
        /// Lowercases the entity name, so "Account" becomes "new_account_tracking"; it throws if
        /// EntityTechnicalName is null.
        /// </summary>
        public string TrackTableName()
        {
            return "new_" + EntityTechnicalName.ToLower() + "_tracking";
        }
 
    }
}
