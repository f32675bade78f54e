/*
 * Runs a saved query against one named organization and returns the results as a table shaped by
 * that organization's schema. Every call to the service goes through CrmHelper, which is fetched
 * again from MsCrmConnector.Get() on each access. The only state kept here is therefore the
 * organization name plus the inherited query text. Validation checks the stored name against the
 * organization list, and the import methods rewrite that name from tenant or mapping lists.
 * SetQueryBuilder wires QueryBuilderGetFields into an event-based metadata provider, so the
 * builder asks for field lists only when it needs them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    /// <summary>
    /// MSCRM Query data source
    /// </summary>
    [DataContract]
    [DataSource("Microsoft Dynamics CRM 4 Query", true, false, false, "crm_source.gif")]
    public class MsCrmQueryDataSource : BulkDataSourceBase, IMsCrmDataSource
    {
        #region MsCrm Properties

        /// <summary>
        /// Organization every query runs against; HandleDerivedSetup sets it to empty and the
        /// import remapping methods overwrite it.
        /// </summary>
        private string _organizationName;

        string IMsCrmDataSource.OrganisationName { get { return OrganizationName; } set { OrganizationName = value; } }

        /// <summary>
        /// list the name of the org
        /// </summary>
        [DataMember]
        public virtual string OrganizationName
        {
            get { return _organizationName; }
            set { _organizationName = value; }
        }

        /// <summary>
        /// Resolved on every read from the connector result, so it is null whenever
        /// MsCrmConnector.Get() returns null; the setter ignores its value.
        /// </summary>
        public virtual CrmHelper CrmHelper
        {
            get
            {
                var connectionResult = MsCrmConnector.Get();

                if (null != connectionResult)
                {
                    return connectionResult.Helper;
                }

                return null;
            }
            set { }
        }

        #endregion

        #region DataSourceBase

        public override bool AllowModify
        {
            get { return true; }
        }

        public override bool AllowConnectionClose
        {
            get { return true; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        #endregion

        #region Constructors

        public MsCrmQueryDataSource()
        {
        }

        public MsCrmQueryDataSource(Map map)
        {
            Map = map;
        }

        #endregion

        #region Methods

        #region DataSourceBase

        /// <summary>
        /// Starts from the columns and types given by GetCrmSchema and loads the rows of
        /// GetCrmResults into them, so the returned table is the schema table, not the raw result
        /// table.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            System.Data.DataSet set = new System.Data.DataSet();
            set.Tables.Add(CrmHelper.GetCrmSchema(_organizationName, QueryText));

            table = CrmHelper.GetCrmResults(_organizationName, QueryText);

            // Tables[0] is the schema table added above; Load fills it through a reader over the
            // raw results.
            set.Tables[0].Load(table.CreateDataReader());

            table = set.Tables[0];

            return true;
        }

        public override void ValidateImportDataSource(bool isImport)
        {
            
        }

        public override void ValidateExportDataSource()
        {
           
        }

        /// <summary>
        /// Validates the data source
        /// </summary>
        /// <returns>List of the invalid tenants</returns>
        public override List<InvalidTenant> ValidateDataSource()
        {
            // Validation stops with an exception before any service call when the connector has no
            // organisation set.
            var connector = Connector as MsCrmConnector;

            if (String.IsNullOrEmpty(connector.Orginisation)) 
            {
                throw new Exception("The Microsoft Dynamics connector has not been set up");
            }
            
            var invalidTenants = new List<InvalidTenant>();

            // A failure while listing organizations is passed on to the caller; an unknown name
            // is reported as one invalid tenant.
            try
            {
                var dataset = CrmHelper.GetOrganisations();

                if (dataset.Tables != null)
                {
                    foreach (DataRow row in dataset.Tables[0].Rows)
                    {
                        // Exact, case-sensitive match on the Organization column; the first match
                        // returns the empty list, meaning the organization exists.
                        if (row["Organization"].ToString() == OrganizationName)
                        {
                            return invalidTenants;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            invalidTenants.Add(new InvalidTenant { Name = OrganizationName, TechnicalName = OrganizationName, TenantType = typeof(MsCrmTenant).ToString(), Server = connector.ServerAndPort });
            
            return invalidTenants;
        }

        /// <summary>
        /// Gets the data source tenants, This is used to validate
        /// that the query has access to all tenant values
        /// </summary>
        /// <returns></returns>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            // Name and technical name are both the organization name, tagged with the connector's
            // server and port.
            return new List<TenantBase> { new MsCrmTenant { Name = OrganizationName, TechnicalName = OrganizationName, ServerName = ((MsCrmConnector)Connector).ServerAndPort } };
        }

        public override string GetDataSourceDetails()
        {
            // Query text under 100 characters is shown whole; a 250-character query shows its
            // first 99 characters followed by "...".
            return "Organization: " + OrganizationName + Environment.NewLine + "Query: " + (QueryText.Length < 100 ? QueryText : QueryText.Substring(0, 99) + "...");
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            // Every tenant overwrites the name whatever its old value, so with several tenants the
            // last NewTechnicalName wins, and an empty list leaves the name unchanged.
            foreach (var tenant in tenants)
            {
                OrganizationName = tenant.NewTechnicalName;
            }
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            // Mappings apply in order and each compares against the current name, so A to B
            // followed by B to C ends at C.
            foreach (var m in mapping)
            {
                if (OrganizationName == m.SourceTenant)
                {
                    OrganizationName = m.TargetTenant;
                }
            }
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach (InvalidTenant tenant in invalidImportObject.InvalidTenants)
            {
                try
                {
                    // Only a tenant whose technical name equals the current name renames it; later
                    // entries compare against the new name.
                    if (OrganizationName == tenant.TechnicalName)
                    {
                        OrganizationName = tenant.NewTechnicalName;
                    }
                }
                catch
                {
                }
            }
        }

        public override void HandleDerivedSetup()
        {
            _organizationName = String.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Loads the organization's metadata into the builder through CrmHelper and labels it with
        /// the map id and description. It then replaces the builder's metadata provider, so field
        /// lists come from QueryBuilderGetFields.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            CrmHelper.SetQueryBuilder(_organizationName, queryBuilder);
            queryBuilder.MapDetails = String.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);

            var provider = new EventMetadataProvider();
            provider.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = provider;
        }

        public void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            // The object's qualified name and the stored organization are passed to GetAttributes;
            // only the first table of the returned set fills the metadata.
            var schemaDataSet = CrmHelper.GetAttributes(_organizationName, metadataObject.FullName.QualifiedName);

            CrmQueryBuilderHelper.FillMetaDataTable(metadataObject, schemaDataSet.Tables[0]);
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // The schema comes from the stored QueryText and organization, without loading result
            // rows.
            table = CrmHelper.GetCrmSchema(_organizationName, QueryText);
            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview holds the same rows as a full BuildData run.
            BuildData(out table);
            return true;
        }

        public override bool CheckRequired()
        {
            // A null or empty organization fails, and so does an empty query text.
            if (_organizationName == string.Empty || _organizationName == null || QueryText == string.Empty)
            {
                return false;
            }
            return true;
        }

        public override bool RequiredForModify()
        {
            // Modifying needs only the organization, not the query text.
            if (_organizationName == null || _organizationName == string.Empty)
            {
                return false;
            }
            return true;
        }

        #region IHasAdvancedFeature

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            #region Do Nothing
            #endregion
        }

        #endregion IHasAdvancedFeature

        #region IHasDataSourceDetail Members

        public override string GetDataSourceJson()
        {
            return string.Empty;
        }

        public override string GetDataSourceDetailUrl()
        {
            return string.Empty;
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        #endregion IHasDataSourceDetail Members

        #endregion DataSourceBase

        #endregion Methods
    }
}
