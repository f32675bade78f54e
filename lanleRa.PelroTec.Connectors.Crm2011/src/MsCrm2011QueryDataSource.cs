/*
 * Runs a user-written query against a CRM organization and returns the rows as a DataTable. The
 * map's runtime variables are substituted into the query before it runs, and the stored text is
 * put back afterwards. Data, preview and schema come either from CrmHelper or from the instance's
 * local server, which receives GetDataSourceJson as its payload. There is no default query, and
 * validation always passes. The tenant methods check and rename OrganizationName on import, and
 * GetUsedDataSourceGlobalVariables reports which global variables the query text uses.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    [DataContract]
    [DataSource("Microsoft Dynamics CRM Query", true, true, false, "crm_source.png")]
    public class MsCrm2011QueryDataSource : BulkDataSourceBase
	{
        /// <summary>
        /// Organization technical name that every CrmHelper call is scoped to; CheckRequired and
        /// RequiredForModify both need it to be non-empty.
        /// </summary>
        private string _organizationName;
        private bool _returnOptionSetsAsStrings;

        [DataMember]
        public string OrganizationName
        {
            get { return _organizationName; }
            set { _organizationName = value; }
        }
        /// <summary>
        /// This has no DataMember, so data-contract serialization leaves it out; HandleDerivedSetup
        /// sets it to true.
        /// </summary>
        public bool ReturnOptionSetsAsStrings
        {
            get { return _returnOptionSetsAsStrings; }
            set { _returnOptionSetsAsStrings = value; }
        }

		/// <summary>
		/// A direct cast, so a connector of another type throws InvalidCastException here rather
		/// than returning null.
		/// </summary>
		public MsCrm2011Instance Instance
		{
			get { return (MsCrm2011Instance)ConnectorInstance; }
		}

		public MsCrm2011QueryDataSource() : base() 
		{
		}

		public MsCrm2011QueryDataSource(Map map) : base() 
		{
            Map = map;
		}

		/// <summary>
		/// A query source needs both an organization and query text, because no default query is
		/// ever built.
		/// </summary>
		public override bool CheckRequired()
		{
            return !string.IsNullOrEmpty(_organizationName) && !string.IsNullOrEmpty(QueryText);
		}

        public override void HandleDerivedSetup()
        {
            _returnOptionSetsAsStrings = true;
            base.HandleDerivedSetup();
        }

        public override bool AllowModify
        {
            get {
                return true;
            }
        }

        public override bool AllowConnectionClose
        {
            get {
                return true;
            }
        }

        public override bool AllowLocal
        {
            get {
                return true;
            }
        }

		public override bool BuildData(out DataTable table)
		{
            string orginalText = QueryText;
            try
            {
            foreach (GlobalVariable variable in Map.RuntimeVariables)
            {
                if (QueryText.Contains(variable.Name))
                {
                    QueryText = QueryText.Replace(variable.Name, variable.Value);
                }
            }
            table = Instance.CrmHelper.GetResultsFromQueryExpression(_organizationName, QueryText, ReturnOptionSetsAsStrings);
            }
            finally
            {
            // Puts back the text with its placeholders, so the saved query still holds the
            // variable names rather than one run's values.
            QueryText = orginalText;
            }
			return true;
		}

        /// <summary>
        /// The payload is the serialized model from GetDataSourceJson, and a non-empty error is
        /// rethrown as an exception.
        /// </summary>
        public override bool BuildDataLocal(out DataTable table, out string error)
        {
            var local = (ConnectorInstance as MsCrm2011Instance).LocalServer;
            
            var url = local.ServerUrl + "/MsCrm/GetData?step={0}&take={1}";
            var json = GetDataSourceJson();
            
            LocalHelper.GetDataFromLocal(url, json, local.Username, local.Password, local.Domain, 
                0, local.MaximumRequestedRecords, out error, out table, false);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }
            return true;
        }

        /// <summary>
        /// Preview runs the full query through BuildData, variables included; PreviewCount is not
        /// applied on this path.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            BuildData(out table);
            return true;
        }

        /// <summary>
        /// Asks for PreviewCount rows, or 10 when it is 0.
        /// </summary>
        public override bool BuildDataPreviewLocal(out DataTable table, out string error)
        {
            var local = (ConnectorInstance as MsCrm2011Instance).LocalServer;

            var url = local.ServerUrl + "/MsCrm/GetData?step={0}&take={1}";
            var json = GetDataSourceJson();

            LocalHelper.GetPreviewFromLocal(url, json, local.Username, local.Password,
                local.Domain, 0, local.MaximumRequestedRecords, PreviewCount == 0 ? 10 : PreviewCount, out error, out table, true);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }
            return true;
        }

		/// <summary>
		/// A null or empty queryString falls back to the stored QueryText, and column names are
		/// cleaned with ReplaceInvalidColumnName.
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
        /// Unlike the local preview, this passes a row count of 0 and ignores queryString.
        /// </summary>
        public override bool BuildSchemaLocal(out DataTable table, string queryString, out string error)
        {
            var local = (ConnectorInstance as MsCrm2011Instance).LocalServer;

            var url = local.ServerUrl + "/MsCrm/GetData?step={0}&take={1}";
            var json = GetDataSourceJson();

            LocalHelper.GetPreviewFromLocal(url, json, local.Username, local.Password,
                local.Domain, 0, local.MaximumRequestedRecords, 0, out error, out table, true);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }
            return true;
        }
  
        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            
        }

        /// <summary>
        /// A failure while building MapDetails, such as a null Map, is swallowed, so the builder
        /// still gets its metadata provider.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            Instance.CrmHelper.SetQueryBuilder(_organizationName, queryBuilder);
            try
            {
                queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
            }
            catch { }

            EventMetadataProvider eventMetadataProvider = new EventMetadataProvider();
            eventMetadataProvider.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = eventMetadataProvider;
        }

        /// <summary>
        /// Any query text passes, and the default query is always empty, because the user writes
        /// the query in full.
        /// </summary>
        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override bool RequiredForModify()
        {
            return !string.IsNullOrEmpty(_organizationName);
        }

        public override void ValidateImportDataSource(bool isImport)
        {

        }

        public override void ValidateExportDataSource()
        {

        }

        /// <summary>
        /// Throws when the connector has no organization. Otherwise it returns an empty list when
        /// an "Organization" cell equals OrganizationName exactly, and one InvalidTenant when none
        /// does or the table is null.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            MsCrm2011Instance instance = ConnectorInstance as MsCrm2011Instance;
            if (string.IsNullOrEmpty(instance.Organization))
            {
                throw new Exception("The Microsoft Dynamics CRM instance has not been set up");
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
                Server = instance.ServerAndPort
            });
            return invalidTenants;
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            List<TenantBase> tenants = new List<TenantBase>();

            tenants.Add(new MsCrm2011Tenant()
                            {
                                Name = OrganizationName, 
                                TechnicalName = OrganizationName, 
                                ServerName=((MsCrm2011Instance) ConnectorInstance).ServerAndPort,
                            });
            return tenants;
        }

        /// <summary>
        /// Queries shorter than 100 characters are shown in full. A 150-character query becomes its
        /// first 99 characters plus "...". A null QueryText throws.
        /// </summary>
        public override string GetDataSourceDetails()
        {
            return string.Format("Organization: {0}{2}Query: {1}",
                OrganizationName, (QueryText.Length < 100 ? QueryText : QueryText.Substring(0, 99) + "..."), Environment.NewLine);
        }

        /// <summary>
        /// The last tenant in the list sets the final name.
        /// </summary>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            foreach (InvalidTenant tenant in tenants)
            {
                OrganizationName = tenant.NewTechnicalName;
            }
        }

        /// <summary>
        /// Applied in order against the current value, so chained mappings carry through.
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
        /// Exceptions from a single entry are swallowed.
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

        public override string GetDataSourceJson()
       {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(new MsCrm2011QueryDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsCrm/MsCrm2011QueryDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        /// <summary>
        /// Checks every global variable from the session setup against QueryText with
        /// IsValueInScript. Each one found becomes a MapVariable tied to this map and carrying the
        /// variable's current value.
        /// </summary>
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> mapVariables = new List<MapVariable>();
            foreach (GlobalVariable variable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(variable.Name, QueryText))
                {
                    mapVariables.Add(new MapVariable(variable, Map) { Value = variable.Value });
                }
            }
            return mapVariables;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Fills the builder's field list from CrmHelper's attribute table for the object's
        /// qualified name.
        /// </summary>
        private void QueryBuilderGetFields(BaseMetadataProvider metadataprovider, MetadataObject metadataobject)
        {
            DataTable dataTable = Instance.CrmHelper.GetAttributesDataTable(_organizationName, metadataobject.FullName.QualifiedName);

            CrmQueryBuilderHelper.FillMetaDataTable(metadataobject, dataTable);
        }


    }
}
