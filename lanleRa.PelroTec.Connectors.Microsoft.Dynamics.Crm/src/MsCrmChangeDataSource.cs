/*
 * Presents pending change records of a CRM entity as a data source. Rows come from a tracking
 * entity named new_<entity>_tracking that is joined to the entity itself, and each row is marked
 * processed afterwards. The default query selects unprocessed tracking rows, oldest first.
 * BuildData and BuildSchema run the stored query for the organisation through the connector's
 * helper, and UpdateSource writes the processed flag back by tracking id. The organisation name is
 * the class's only state of its own; tenant and import updates rewrite it, and the maintenance
 * methods delete old tracking rows through the helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;


namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    [DataContract]
    [DataSource("Microsoft CRM 4 Change Data Source", true, false, false, "crm_ch_source.gif")]
    public class MsCrmChangeDataSource : ChangeDataSourceBase, IMsCrmDataSource
    {
        #region Fields

        private string _organisationName;

        #endregion

        #region Properties

        string IMsCrmDataSource.OrganisationName { get { return OrganizationName; } set { OrganizationName = value; } }

        /// <summary>
        /// The setter trims the value, so assigning null throws.
        /// </summary>
        [DataMember]
        public virtual string OrganizationName { get => _organisationName;
            set => _organisationName = value.Trim();
        }

        /// <summary>
        /// Fetched from the connector on every access and null when the connector returns none;
        /// every CRM call in this class goes through it.
        /// </summary>
        public virtual CrmHelper CrmHelper
        {
            get
            {
                var iconnector = MsCrmConnector.Get();
                return iconnector?.Helper;
            }
            set { }
        }

        public override bool AllowModify => true;

        public override bool AllowConnectionClose => true;

        public override bool AllowLocal => true;

        #endregion

        #region Constructors

        public MsCrmChangeDataSource()
        {
        }

        public MsCrmChangeDataSource(Map map)
        {
            Map = map;
        }

        #endregion

        #region -- Methods --

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        /// <summary>
        /// The source is valid only when the organisation appears in the helper's organisation
        /// list, compared after trimming; an empty returned list means valid. An error while
        /// listing, or a listing without tables, is passed on to the caller; an organisation that
        /// is not found is reported as an invalid tenant on the connector's server.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            var connector = Connector as MsCrmConnector;
            if(string.IsNullOrEmpty(connector.Orginisation))
            {
                throw new Exception("The Microsoft Dynamics connector has not been set up");
            }

            var invalidTenants = new List<InvalidTenant>();

            try
            {
                var organisations = CrmHelper.GetOrganisations();
                if(organisations?.Tables == null || organisations.Tables.Count == 0)
                {
                    throw new Exception("The Microsoft Dynamics organisations could not be listed");
                }
                if(organisations.Tables != null)
                {
                    foreach(DataRow row in organisations.Tables[0].Rows)
                    {
                        if(row["Organization"].ToString().Trim() == OrganizationName.Trim())
                        {
                            return invalidTenants;
                        }
                    }
                }
            }
            catch(Exception)
            {
                //Listing errors are passed on to the caller
                throw;
            }

            invalidTenants.Add(new InvalidTenant
            {
                Name = OrganizationName,
                TechnicalName = OrganizationName,
                TenantType = typeof(MsCrmTenant).ToString(),
                Server = connector.ServerAndPort
            });

            return invalidTenants;
        }

        /// <summary>
        /// Always returns one tenant, built from the organisation name and the connector's server
        /// and service URL. Connector is cast directly, so a different connector type throws.
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>
            {
                new MsCrmTenant
                {
                    Name = OrganizationName,
                    TechnicalName = OrganizationName,
                    ServerName = ((MsCrmConnector)this.Connector).ServerAndPort,
                    ServiceUrl = ((MsCrmConnector)this.Connector).ServiceUrl
                }
            };
        }

        public override string GetDataSourceDetails()
        {
            return "Organization: " + OrganizationName + Environment.NewLine + "Entity: " + EntityDescription;
        }

        /// <summary>
        /// Each tenant overwrites the name, so with several tenants the last tenant's new name
        /// wins.
        /// </summary>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            foreach(var tenant in tenants)
            {
                OrganizationName = tenant.NewTechnicalName;
            }
        }

        /// <summary>
        /// Mappings apply in order, so a later mapping can rename a name set by an earlier one; for
        /// example, A to B followed by B to C leaves C.
        /// </summary>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            foreach(var tenantMap in mapping)
            {
                if(OrganizationName == tenantMap.SourceTenant)
                {
                    OrganizationName = tenantMap.TargetTenant;
                }
            }
        }

        /// <summary>
        /// Only a tenant whose technical name equals the current name renames it. Exceptions for
        /// each tenant, such as a null new name reaching Trim, are swallowed.
        /// </summary>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach(var tenant in invalidImportObject.InvalidTenants)
            {
                try
                {
                    if(OrganizationName == tenant.TechnicalName)
                    {
                        OrganizationName = tenant.NewTechnicalName;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clears the organisation through the field, which skips the trimming setter, before the
        /// base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _organisationName = string.Empty;
            base.HandleDerivedSetup();
        }

        #region -- Build Data & Schema --

        /// <summary>
        /// The schema table is created first and the results are loaded into it by column name, so
        /// the returned table has the schema's columns rather than the result table's own layout.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            var data = new DataSet();
            data.Tables.Add(CrmHelper.GetCrmSchema(_organisationName, QueryText));

            table = CrmHelper.GetCrmResults(_organisationName, QueryText);

            data.Tables[0].Load(table.CreateDataReader());
            table = data.Tables[0];

            return true;
        }

        /// <summary>
        /// A null or empty query falls back to the stored QueryText; otherwise the given text is
        /// used.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            if(queryString == null || queryString == string.Empty)
            {
                table = CrmHelper.GetCrmSchema(_organisationName, QueryText);
                return true;
            }

            table = CrmHelper.GetCrmSchema(_organisationName, queryString);
            return true;
        }

        #endregion

        private DataTable GetData(string queryString)
        {
            return null;
        }

        /// <summary>
        /// The helper prepares the builder for the organisation and the builder is labelled with
        /// the map, so Map must be set. An event provider is then installed, so an object's fields
        /// are fetched only when the builder asks for them.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            CrmHelper.SetQueryBuilder(_organisationName, queryBuilder);

            queryBuilder.MapDetails = $"Map: {Map.Id} - {Map.MapDescription}";

            var provider = new EventMetadataProvider();
            provider.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = provider;
        }

        /// <summary>
        /// Looks up the object's qualified name as entity attributes and fills its fields from the
        /// first table of the answer.
        /// </summary>
        public void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            //This is the callback
            var schema = CrmHelper.GetAttributes(_organisationName, metadataObject.FullName.QualifiedName);
            CrmQueryBuilderHelper.FillMetaDataTable(metadataObject, schema.Tables[0]);
        }

        /// <summary>
        /// Compares only against the empty string, so a null organisation, entity name or query
        /// passes this check.
        /// </summary>
        public override bool CheckRequired()
        {
            if(Map == null || _organisationName == string.Empty || EntityTechnicalName == string.Empty || QueryText == string.Empty)
            {
                return false;
            }

            return true;
        }

        public override bool RequiredForModify()
        {
            if(_organisationName == string.Empty || EntityTechnicalName == string.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For example, with entity account the query reads new_account_tracking joined on
        /// new_account_tracking.new_accounttrackingid = account.accountid. It keeps only rows with
        /// new_processed = 0, ordered by createdon ascending.
        /// </summary>
        public override String HandleDefaultQueryString()
        {
            if(string.IsNullOrEmpty(EntityTechnicalName))
            {
                return string.Empty;
            }

            return  "   select " + TrackTableName() +".*," + EntityTechnicalName + ".* from " + TrackTableName() +
                    "   left outer join " + EntityTechnicalName.Trim() + 
                    "   on " + TrackTableName() + ".new_" + EntityTechnicalName.Trim() + "trackingid = " + EntityTechnicalName.Trim() + "." + EntityTechnicalName.Trim() + "id" +
                    "   where " + TrackTableName() + ".new_processed = 0" +
                    "   order by " + TrackTableName() + ".createdon asc";
        }

        /// <summary>
        /// The query must mention the tracking table, ignoring case; otherwise message 167 is shown
        /// with the table name and the check fails.
        /// </summary>
        public override bool ValidateQueryString()
        {
            if(!QueryText.ToLower().Contains(TrackTableName().ToLower()))
            {
                MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Error, TrackTableName());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lower-cases the entity name, so Contact gives new_contact_tracking; a null entity name
        /// throws.
        /// </summary>
        public String TrackTableName()
        {
            return "new_" + EntityTechnicalName.ToLower() + "_tracking";
        }

        /// <summary>
        /// For example, new_contact_trackingid; UpdateSource uses it as the key property of the
        /// tracking record.
        /// </summary>
        public override string KeyUpdateField()
        {
            return TrackTableName() + "id";
        }

        public override bool AllowShowLog => false;

        public override bool EnableMaintenance => true;

        public override bool EnableRemoveChangeTableMaintenance => false;

        /// <summary>
        /// A failed delete returns false instead of throwing. The number of days is passed on to
        /// the helper unchanged.
        /// </summary>
        public override bool HandleProcessedChangesMaintenance(int days)
        {
            try
            {
                CrmHelper.HandleDeleteProcessedChangeTransactions(TrackTableName(), days, OrganizationName);

                return true;
            }

            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Works like the processed maintenance, but for tracking rows that are still unprocessed.
        /// </summary>
        public override bool HandleUnProcessedChangesMaintenance(int days)
        {
            try
            {
                CrmHelper.HandleDeleteUnProcessedChangeTransactions(TrackTableName(), days, OrganizationName);

                return true;
            }

            catch(Exception)
            {
                return false;
            }
        }

        public override bool HandleChangeTableMaintenance()
        {
            return false;
        }

        /// <summary>
        /// value must be the tracking record's GUID text, or the Guid constructor throws.
        /// new_processed is set to isSuccessful, so a failed row is written as false and stays in
        /// the default query's unprocessed set.
        /// </summary>
        public override void UpdateSource(bool isSuccessful, string value)
        {
            var tracking = new DynamicEntity();
            tracking.Name = TrackTableName();

            var trackId = new KeyProperty(KeyUpdateField(), new Key(new Guid(value)));
            Property processedField = new CrmBooleanProperty("new_processed", new CrmBoolean(isSuccessful));
            tracking.Properties = new Property[2] {trackId, processedField};

            var update = new TargetUpdateDynamic();
            update.Entity = tracking;

            var request = new UpdateRequest();
            request.Target = update;

            var updateResponse = (UpdateResponse)CrmHelper.ExecuteCrmRequest(_organisationName, request);
        }

        #endregion

        /// <summary>
        /// Swaps only quoted occurrences of the old id, so 'old' becomes 'new' and unquoted matches
        /// stay as they are.
        /// </summary>
        public override void ValidateCopiedDataSource(string oldId, string newId)
        {
            QueryText = QueryText.Replace("'" + oldId + "'", "'" + newId + "'");
            HandleFinalization(FinalizationEvent.MapSave);
        }

        /// <summary>
        /// The preview runs the full query in the same way as a normal run.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            BuildData(out table);

            return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
        }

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
    }
}
