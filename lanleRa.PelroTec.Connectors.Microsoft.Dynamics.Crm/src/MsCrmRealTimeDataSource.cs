/*
 * Defines a CRM real-time data source that is tied to one organization and one entity, and passes
 * change events from CRM to the transfer jobs linked to it. Reads, schema lookups, plugin
 * registration and organization lookups all go through the CrmHelper of the current
 * MsCrmConnector, which is fetched again on every access. Save first refreshes the stored fetch
 * XML and the serialized schema from QueryText, so both always match the saved query. RunMaps
 * takes an operation code, runs the linked jobs for that operation in sequence order, and writes
 * the combined outcome to the activity and request logs. The import members rename the
 * organization from tenant mappings, and the tree members group entities under their organization
 * node.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    /// <summary>
    /// The data contract covers the organization fields, the query artifacts and the TriggerFromApi
    /// flag; CrmHelper is not a data member and is resolved live from the connector.
    /// </summary>
    [DataContract]
    [DataSource("Microsoft CRM 4 Real-Time Data Source", true, false, false, "crm_rt_source.png")]
    public class MsCrmRealTimeDataSource : RealTimeDataSourceBase, IMsCrmDataSource
    {
        #region Class Members
                
        private string _organizationName;
        /// <summary>
        /// Only the OrganizationDisplayName setter writes this field; the getter never reads it and
        /// always asks CrmHelper instead.
        /// </summary>
        private string _organizationDisplayName;
        /// <summary>
        /// Holds the fetch XML derived from QueryText in SetSchemaFields, and is replaced on every
        /// Save.
        /// </summary>
        private string _fetchXml;
        /// <summary>
        /// Holds the XML-serialized DataSet with the schema table of the current query, written by
        /// SetSchemaFields.
        /// </summary>
        private string _schemaString;
        private bool _triggerFromApi;
        private string _webServiceUrl;

        #endregion

        #region Public Properties

        string IMsCrmDataSource.OrganisationName { get { return OrganizationName; } set { OrganizationName = value; } }

        /// <summary>
        /// Gets or Sets the Organization Technical Name
        /// </summary>
        [DataMember]
        public virtual string OrganizationName
        {
            get { return _organizationName; }
            // Leading and trailing spaces are removed, so " org1 " is stored as "org1". Passing
            // null throws, because Trim is called on it.
            set { _organizationName = value.Trim(); }
        }

        [DataMember]
        public virtual string OrganizationDisplayName
        {
            get
            {
                try
                {
                    // The name is looked up in CRM on every read, so the value can differ from
                    // whatever was last assigned.
                    return this.CrmHelper.GetOrganizationDisplayName(_organizationName);
                }
                catch
                {
                    // Any failure gives an empty string instead of an exception, including a null
                    // CrmHelper when no connector exists. Tree building and ExportFileName depend
                    // on this empty value.
                    return string.Empty;
                }
            }
            set
            {
                _organizationDisplayName = value.Trim();
            }
        }

        /// <summary>
        /// Gets or Sets the Fetch Xml
        /// </summary>
        [DataMember]
        public virtual string FetchXml
        {
            get { return _fetchXml; }
            set { _fetchXml = value; }
        }

        [DataMember]
        public virtual string SchemaString
        {
            get { return _schemaString; }
            set { _schemaString = value; }
        }

        /// <summary>
        /// Gets or Sets whether the data source is triggered from the API
        /// </summary>
        [DataMember]
        public virtual bool TriggerFromApi
        {
            get { return _triggerFromApi; }
            set { _triggerFromApi = value; }
        }

        public virtual CrmHelper CrmHelper
        {
            get
            {
                // The connector is fetched again on each access, so a helper replaced on the
                // connector is picked up straight away.
                MsCrmConnector connector = MsCrmConnector.Get();

                if (connector != null)
                {
                    return connector.Helper;
                }
                else
                {
                    // Most callers in this class call straight through the result, so with no
                    // connector they throw; only the OrganizationDisplayName getter catches that
                    // case.
                    return null;
                }
            }
            // Anything assigned here is discarded, and the getter keeps returning the connector's
            // helper.
            set
            {
                
            }
        }

        /// <summary>
        /// Gets or Sets the Web Service Url
        /// </summary>
        [DataMember]
        public virtual string WebServiceUrl
        {
            get { return _webServiceUrl; }
            set { _webServiceUrl = value; }
        }

        #endregion

        #region Base Class Overridden Properties

        /// <summary>
        /// Returns false if you wish to disable Edit
        /// </summary>
        public override bool AllowModify
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false if you wish to hide Close Connection
        /// </summary>
        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal => true;

        #endregion

        #region Constructors

        /// <summary>
        /// HandleDerivedSetup is not called here, so the string fields keep their default of null
        /// rather than empty.
        /// </summary>
        public MsCrmRealTimeDataSource(Map map)
        {

        }

        /// <summary>
        /// For Real-Time operation.  
        /// Allows you to get tenant/entity specific code result
        /// </summary>
        /// <param name="organisation"></param>
        /// <param name="entity"></param>
        public MsCrmRealTimeDataSource(string organisation, string entity)
        {
            // Assigns the field directly, so this path does not trim the value the way the
            // property setter does. The defaults from HandleDerivedSetup are not applied either.
            _organizationName = organisation;
            EntityTechnicalName = entity;
        }

        public MsCrmRealTimeDataSource()
        {
            // Sets every string field to empty, so CheckRequired and the empty checks in the tree
            // code see "" rather than null.
            HandleDerivedSetup();
        }

        #endregion

        #region Base Class Overrides

        public override bool BuildData(out DataTable table)
        {
            // Runs QueryText against the saved organization and returns the live rows. The method
            // always reports true, and any failure comes through as an exception from the helper.
            table = CrmHelper.GetCrmResults(_organizationName,QueryText);
            return true;
        }

        /// <summary>
        /// Validates Data Connection for Imports
        /// </summary>
        public override void ValidateImportDataSource(bool isImport)
        {
        
        }

        public override void ValidateExportDataSource()
        {
          
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            // Assumes the connector is an MsCrmConnector; the checks below read its Orginisation
            // and ServerAndPort.
            MsCrmConnector crmConnection = Connector as MsCrmConnector;

            // No source or target setup
            if (string.IsNullOrEmpty(crmConnection.Orginisation))
            {
                // An unconfigured connector stops the import of this source completely instead of
                // reporting an invalid tenant.
                throw new Exception("The Microsoft Dynamics CRM connector has not been set up. "
                                    + "\nThe real time data source for " + EntityDescription + "(" + EntityTechnicalName +
                                    ") will not be imported");
            }

            var invalidTenants = new List<InvalidTenant>();

            try
            {
                // The organization counts as valid only when some row's "Organization" column
                // matches OrganizationName exactly, case included; in that case an empty list is
                // returned.
                var orgs = CrmHelper.GetOrganisations();

                if (orgs.Tables != null)
                {
                    foreach (DataRow item in orgs.Tables[0].Rows)
                    {
                        if (item["Organization"].ToString() == OrganizationName)
                        {
                            return invalidTenants;
                        }
                    }
                }
            }
            catch (Exception )
            {
                throw;
            }

            // The one invalid entry is built from the display name, which may be empty if the
            // lookup fails, plus the technical name and the connector's server, so the import UI
            // can ask for a replacement.
            invalidTenants.Add(new InvalidTenant()
            {
                Name = OrganizationDisplayName,
                TechnicalName = OrganizationName,
                TenantType = typeof(MsCrmTenant).ToString(),
                Server = crmConnection.ServerAndPort
            });

            return invalidTenants;

        }
           
        /// <summary>
        /// Gets List of Tenants for Loading, during an Import on UI
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            // Only one tenant is offered, and both Name and TechnicalName are set to the technical
            // organization name.
            return new List<TenantBase>()
                {
                     new MsCrmTenant()
                    {
                        Name = OrganizationName,
                        TechnicalName = OrganizationName,
                        ServerName = ((MsCrmConnector) Connector).ServerAndPort
                    }
                };
        }

        /// <summary>
        /// Returns details for version control
        /// </summary>
        /// <returns></returns>
        public override string GetDataSourceDetails()
        {
            // The text spans two lines, for example "Organization: Sales" followed by "Entity:
            // Account".
            return "Organization: " + OrganizationDisplayName + Environment.NewLine +
                   "Entity: " + EntityDescription;
        }

        /// <summary>
        /// Update Tenants
        /// </summary>
        /// <param name="tenants"></param>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            // Each tenant overwrites the name whatever its old technical name was, so with two
            // tenants the second one's NewTechnicalName is kept.
            foreach (var tenant in tenants)
            {
                OrganizationName = tenant.NewTechnicalName;
            }
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            // Mappings are applied in list order, so the renames chain. With A→B then B→C, a
            // source on A ends on C.
            foreach (var importMapping in mapping)
            {
                if (OrganizationName == importMapping.SourceTenant)
                {
                    OrganizationName = importMapping.TargetTenant;
                }
            }
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            // Replaces the organization only when the invalid tenant's old technical name matches.
            // Errors for one entry are ignored so that the remaining entries are still checked.
            foreach (var invalidTenant in invalidImportObject.InvalidTenants)
            {
                try
                {
                    if (OrganizationName == invalidTenant.TechnicalName)
                    {
                        OrganizationName = invalidTenant.NewTechnicalName;
                    }
                }
                catch
                {
                    //ignored
                }
            }
            
        }

        /// <summary>
        /// Set Defaults
        /// </summary>
        public override void HandleDerivedSetup()
        {
            // Resets the organization and query fields to empty before the base setup runs;
            // _schemaString is left unchanged.
            _organizationName = string.Empty;
            _fetchXml = string.Empty;
            _triggerFromApi = false;
            _organizationDisplayName = string.Empty;
            _webServiceUrl = string.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Checks Whether this datasource has all required variables filled out
        /// </summary>
        /// <returns></returns>
        public override bool CheckRequired()
        {
            // Check required varibles filled in datasource
            if (_organizationName == string.Empty || base.CheckRequired() == false || (QueryText == string.Empty))
                return false;

            return true;
        }

        /// <summary>
        /// Always false, so the base class never requires these fields before a modify.
        /// </summary>
        public override bool RequiredForModify()
        {
            return false;
        }

        /// <summary>
        /// Saves the CRM data source and populates the schema fields
        /// </summary>
        /// <returns>true if saved</returns>
        public override bool Save()
        {
            // The schema has to be rebuilt before the base save so that the persisted FetchXml and
            // SchemaString match the current QueryText. This needs the helper and a reachable
            // organization.
            SetSchemaFields();
            return base.Save();
        }

        /// <summary>
        /// Registers data source to Crm Synchronization
        /// </summary>
        /// <param name="silent"></param>
        /// <returns></returns>
        public override bool HandleRegister(bool silent)
        {
            // Registration installs the plugin assembly in CRM so that CRM can call back through
            // the configured web service.
            string pathToPlugin = string.Empty;

            // Check web service has been installed and entered in application settings
            if (string.IsNullOrEmpty(Setup.Instance.WebserviceURL))
            {
                if(!silent)
                    MessageHelper.Show("Please enter a Web Service URL in PelroTec Setup before registering a real time data source.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                return false;
            }

            // Copies the current setup URL onto this source so the registration and the saved
            // record carry the same endpoint.
            WebServiceUrl = Setup.Instance.WebserviceURL;
            
            // The plugin DLL is expected directly under the setup install path.
            pathToPlugin = Setup.SetupInstallPath + "\\lanleRa.PelroTec.Crm.Plugin.dll";
            // Passes this source to the helper, which is expected to set Registered according to
            // the result.
            CrmHelper.RegisterAssembly(this, pathToPlugin, true, "lanleRa.PelroTec.Crm.Plugin", 
                                        "lanleRa.PelroTec.Crm.Plugin.GenericPlugin");

            // Force save to set registered flag
            if (Registered)
            {
                if(!silent)
                    MessageHelper.Show(119, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Only base.Save is called, so the schema and fetch XML are not rebuilt; only the
                // registration state is persisted.
                base.Save();
            }
            else
            {
                if(!silent)
                    MessageHelper.Show(120, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Returns true whenever registration was attempted, even if Registered stayed false;
            // only the missing URL case returns false.
            return true;
        }

        public override void SetQueryBuilder(Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            // Points the query builder at this organization's metadata before the display text and
            // providers are set.
            CrmHelper.SetQueryBuilder(_organizationName, queryBuilder);
            queryBuilder.MapDetails = String.Format("CRM 4 Real Time Data Source for :{0}", EntityDescription);

            EventMetadataProvider mdp = new EventMetadataProvider();
            // When the provider raises GetFields for an object, QueryBuilderGetFields loads that
            // entity's attributes from CRM. The SQL syntax provider means queries are written in
            // SQL form.
            mdp.GetFields += QueryBuilderGetFields;
            queryBuilder.MetadataProvider = mdp;
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();

        }

        public void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            // The object's qualified name is used as the CRM entity name, and only the first
            // returned table fills the field list.
            DataSet fields = CrmHelper.GetAttributes(_organizationName, metadataObject.FullName.QualifiedName);
            CrmQueryBuilderHelper.FillMetaDataTable(metadataObject, fields.Tables[0]);
        }

        #endregion

        #region Internal Methods

        private void SetSchemaFields()
        {
            // Retreive schema from crm using query
            _fetchXml = CrmHelper.GetCrmFetchXml(_organizationName, QueryText);
            DataSet ds = new DataSet();
            ds.Tables.Add(CrmHelper.GetCrmSchema(_organizationName, QueryText));

            //Serialize & Store
            XmlSerializer x = new XmlSerializer(typeof(DataSet));

            StringWriter output = new StringWriter();
            x.Serialize(output, ds);
            _schemaString = output.ToString();
        }

        public override bool HandleUnRegisterAll()
        {
            // Deregisters from the working directory's Addins folder, not the install path used by
            // HandleRegister. It reports true whatever the helper does.
            CrmHelper.DeRegisterPluginAssembly(_organizationName, "lanleRa.PelroTec.Crm.Plugin", Environment.CurrentDirectory + "\\Addins\\lanleRa.PelroTec.Crm.Plugin.dll",
                false);
            return true;
        }


        #endregion

        public override string HandleDefaultQueryString()
        {
            base.HandleDefaultQueryString();

            // With no entity set, the result is empty instead of the base default query.
            if (string.IsNullOrEmpty(EntityTechnicalName))
            {
                return string.Empty;
            }

            // The trimmed entity name plus "id" forms the key column; for entity " account " the
            // clause becomes "WHERE accountid = '…'".
            return base.HandleDefaultQueryString() + " WHERE " + EntityTechnicalName.Trim() + "id = '00000000-0000-0000-0000-000000000000'";
        }

        /// <summary>
        /// Runs the jobs linked to one CRM event against the given table and returns one response
        /// per job run. tenantName and jsonString are not used here.
        /// </summary>
        public override IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activityLog, WebServiceRequestLog requestLog)
        {
            IList<RunMapResponse> response = new List<RunMapResponse>();
            #region Run Maps
            // Starts as true and becomes false on the first failed job; all later jobs still run.
            bool succesful = true;
            StringBuilder errors = new StringBuilder();

            // Operation codes are 1 = create, 2 = update, 3 = delete. Any other value runs
            // nothing, returns an empty list and logs success with no error text.
            if (operation == 1) //Create
            {
                // Jobs run in ascending Sequence order, and each one gets the same unchanged
                // table.
                foreach (var createRealTimeDataSourceMapLink in LinkedMapsForCreate.OrderBy(o => o.Sequence))
                {
                    DestinationBase destinationBase = createRealTimeDataSourceMapLink.Map.Run(table);

                    //new validation errors
                    IList<KeyValuePair<string, string>> mapValidationErrors = new List<KeyValuePair<string, string>>();
                    // Each validation error is kept as a pair of tenant name and task name. Status
                    // is Success if the run succeeded, ValidationError if it failed with
                    // validation errors, and Error if it failed without any.
                    foreach (var taskSqlValidation in destinationBase.Map.ValidationErrors)
                    {
                        mapValidationErrors.Add(new KeyValuePair<string, string>(taskSqlValidation.TenantName, taskSqlValidation.TaskName));
                    }

                    //build response
                    response.Add(new RunMapResponse()
                    {
                        MapId = createRealTimeDataSourceMapLink.Map.Id,
                        MapDescription = createRealTimeDataSourceMapLink.Map.MapDescription,
                        RunNumber = destinationBase.Map.RunNumber,
                        Status = destinationBase.Success ? RunMapStatus.Success
                        : destinationBase.Map.ValidationErrors.Count == 0 ? RunMapStatus.Error
                        : RunMapStatus.ValidationError,
                        ValidationErrors = mapValidationErrors
                    });

                    //Success or failed
                    if (!destinationBase.Success)
                    {
                        succesful = false;
                        // Failures are joined line by line as "Map (id) : error". For example, two
                        // failed jobs 5 and 7 give "Map (5) : x" and "Map (7) : y" on separate
                        // lines.
                        errors.Append(string.Format("{0}Map ({1}) : {2}",
                                                            errors.Length > 0 ? Environment.NewLine : "",
                                                            createRealTimeDataSourceMapLink.Map.Id,
                                                            destinationBase.LastError));
                    }
                }
            }
            else if (operation == 2) //Update
            {
                // Same steps as the create branch, applied to the jobs linked for updates.
                foreach (var updateRealTimeDataSourceMapLink in LinkedMapsForUpdate.OrderBy(o => o.Sequence))
                {

                    DestinationBase destinationBase = updateRealTimeDataSourceMapLink.Map.Run(table);

                    //new validation errors
                    IList<KeyValuePair<string, string>> mapValidationErrors = new List<KeyValuePair<string, string>>();
                    foreach (var taskSqlValidation in destinationBase.Map.ValidationErrors)
                    {
                        mapValidationErrors.Add(new KeyValuePair<string, string>(taskSqlValidation.TenantName, taskSqlValidation.TaskName));
                    }

                    //build response
                    response.Add(new RunMapResponse()
                    {
                        MapId = updateRealTimeDataSourceMapLink.Map.Id,
                        MapDescription = updateRealTimeDataSourceMapLink.Map.MapDescription,
                        RunNumber = destinationBase.Map.RunNumber,
                        Status = destinationBase.Success ? RunMapStatus.Success
                        : destinationBase.Map.ValidationErrors.Count == 0 ? RunMapStatus.Error
                        : RunMapStatus.ValidationError,
                        ValidationErrors = mapValidationErrors
                    });

                    //Success or failed
                    if (!destinationBase.Success)
                    {
                        succesful = false;
                        errors.Append(string.Format("{0}Map ({1}) : {2}",
                                                            errors.Length > 0 ? Environment.NewLine : "",
                                                            updateRealTimeDataSourceMapLink.Map.Id,
                                                            destinationBase.LastError));
                    }
                }
            }
            else if (operation == 3) //Delete
            {
                // Same steps as the create branch, applied to the jobs linked for deletes.
                foreach (var deleteRealTimeDataSourceMapLink in LinkedMapsForDelete.OrderBy(o => o.Sequence))
                {

                    DestinationBase destinationBase = deleteRealTimeDataSourceMapLink.Map.Run(table);

                    //new validation errors
                    IList<KeyValuePair<string, string>> mapValidationErrors = new List<KeyValuePair<string, string>>();
                    foreach (var taskSqlValidation in destinationBase.Map.ValidationErrors)
                    {
                        mapValidationErrors.Add(new KeyValuePair<string, string>(taskSqlValidation.TenantName, taskSqlValidation.TaskName));
                    }

                    //build response
                    response.Add(new RunMapResponse()
                    {
                        MapId = deleteRealTimeDataSourceMapLink.Map.Id,
                        MapDescription = deleteRealTimeDataSourceMapLink.Map.MapDescription,
                        RunNumber = destinationBase.Map.RunNumber,
                        Status = destinationBase.Success ? RunMapStatus.Success
                        : destinationBase.Map.ValidationErrors.Count == 0 ? RunMapStatus.Error
                        : RunMapStatus.ValidationError,
                        ValidationErrors = mapValidationErrors
                    });

                    //Success or failed
                    if (!destinationBase.Success)
                    {
                        succesful = false;
                        errors.Append(string.Format("{0}Map ({1}) : {2}",
                                                            errors.Length > 0 ? Environment.NewLine : "",
                                                            deleteRealTimeDataSourceMapLink.Map.Id,
                                                            destinationBase.LastError));
                    }
                }
            }
            #endregion

            // Each log is optional and is saved only when provided; both get the same success flag
            // and error text.
            if (activityLog != null)
            {
                activityLog.Successful = succesful;
                activityLog.ErrorMessage = errors.ToString();
                activityLog.Save();
            }

            if (requestLog != null)
            {
                requestLog.Successful = succesful;
                requestLog.ErrorMessage = errors.ToString();
                requestLog.Save();
            }


            return response;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            // With no query passed in, the saved QueryText is used, so the schema reflects the
            // stored query.
            if (string.IsNullOrEmpty(queryString))
            {
                table = CrmHelper.GetCrmSchema(_organizationName, QueryText);
                return true;
            }
            table = CrmHelper.GetCrmSchema(_organizationName, queryString);
            return true;
        }

        public override bool ValidateQueryString()
        {
            if (!base.ValidateQueryString())
            {
                return false;
            }
            // The check is a lowercase substring test, so "SELECT * FROM Account" passes for
            // entity "account", but the word from must be followed by exactly one space.
            if (!QueryText.ToLower().Contains("from " + EntityTechnicalName.ToLower()))
            {
                // Message 167 is shown with the entity technical name, and the query is rejected.
                MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Error, EntityTechnicalName);
                return false;
            }
            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            // The preview shows only the schema of the current query, not the data rows.
            return BuildSchema(out table, QueryText);
        }
        public override IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            // Loads the association records whose RealTimeDataSourceId equals this source's Id.
            return EntityBase.GetByQuery<RealTimeDataSourceAssociationBase>("from MsCrmRealTimeDataSourceAssociation where RealTimeDataSourceId = '" + this.Id + "'");
        }

        public override void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings)
        {
            // Like UpdateDataSource, this also refreshes the display name. If that lookup throws,
            // the new OrganizationName is kept and the error is ignored.
            foreach (var importMapping in mappings)
            {
                try
                {
                    if (OrganizationName == importMapping.SourceTenant)
                    {
                        OrganizationName = importMapping.TargetTenant;
                        OrganizationDisplayName = CrmHelper.GetOrganizationDisplayName(OrganizationName);
                    }
                }
                catch
                {
                    //ignore
                }
            }
        }

        public override void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject)
        {
            // Renames the organization for a matching invalid tenant and refreshes the display
            // name; a failure in one entry does not stop the others.
            foreach (var invalidTenant in invalidImportObject.InvalidTenants)
            {
                try
                {
                    if (OrganizationName == invalidTenant.TechnicalName)
                    {
                        OrganizationName = invalidTenant.NewTechnicalName;
                        OrganizationDisplayName = CrmHelper.GetOrganizationDisplayName(OrganizationName);
                    }
                }
                catch
                {
                    //ignored
                }
            }

        }

        public override void ValidateRealTimeDataSourceIdentifiers()
        {
            //search for existing datasource
            var found = EntityBase.GetList<MsCrmRealTimeDataSource>()
                .Where(o => 
                   o.OrganizationName == OrganizationName
                   && o.EntityDescription == EntityDescription
                   && o.EntityTechnicalName == EntityTechnicalName).ToList();

            MsCrmRealTimeDataSource crmDataSource;

            if (found.Count == 0)
            {
                // With no match, a fresh instance with setup defaults receives the copied values.
                crmDataSource = new MsCrmRealTimeDataSource();
            }
            else
            {
                crmDataSource = found[0];
            }

            MsCrmConnector con = Connector as MsCrmConnector;

            //update properties
            crmDataSource.EntityDescription = EntityDescription;
            crmDataSource.EntityTechnicalName = EntityTechnicalName;
            crmDataSource.FetchXml = FetchXml;
            crmDataSource.OrganizationName = OrganizationName;
            // The display name is looked up again through the connector's helper, not copied from
            // this instance.
            crmDataSource.OrganizationDisplayName = con.Helper.GetOrganizationDisplayName(OrganizationName);
            crmDataSource.SchemaString = SchemaString;
            crmDataSource.TriggerFromApi = TriggerFromApi;
            crmDataSource.QueryText = QueryText;

            //save
            crmDataSource.Save();
        }

        public override List<GridColumn> GetRealTimeListDisplayColumns()
        {

            // Builds five read-only columns in a fixed order. Each FieldName has to match a
            // property name on the listed sources for the grid to bind it.
            var result = new List<GridColumn>();

            var organizationName = new GridColumn()
            {
                FieldName = "OrganizationName",
                Name = "OrganizationName",
                Caption = "Organization Name",
                VisibleIndex = 0,
                Width = 200
            };
            organizationName.OptionsColumn.AllowEdit = false;

            result.Add(organizationName);

            var entityName = new GridColumn()
            {
                FieldName = "EntityTechnicalName",
                Name = "EntityTechnicalName",
                Caption = "Entity Technical Name",
                VisibleIndex = 1,
                Width = 200
            };
            entityName.OptionsColumn.AllowEdit = false;

            result.Add(entityName);

            var entityDescription = new GridColumn()
            {
                FieldName = "EntityDescription",
                Name = "EntityDescription",
                Caption = "Entity Description",
                VisibleIndex = 2,
                Width = 200
            };
            entityDescription.OptionsColumn.AllowEdit = false;

            result.Add(entityDescription);

            var links = new GridColumn()
            {
                FieldName = "Links",
                Name = "Links",
                Caption = "Links",
                VisibleIndex = 3,
                Width = 200
            };
            links.OptionsColumn.AllowEdit = false;
            // Right-aligns the Links header.
            links.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            links.AppearanceHeader.Options.UseTextOptions = true;

            result.Add(links);

            var registered = new GridColumn()
            {
                FieldName = "Registered",
                Name = "Registered",
                Caption = "Registered",
                VisibleIndex = 4,
                Width = 200
            };
            registered.OptionsColumn.AllowEdit = false;
            // Shows Registered as a check box; AllowEdit is false, so it cannot be changed from
            // the grid.
            registered.ColumnEdit = new RepositoryItemCheckEdit();
            registered.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            registered.AppearanceHeader.Options.UseTextOptions = true;

            result.Add(registered);


            return result;
        }

        /// <summary>
        /// Does this connector allow hard deletes?
        /// </summary>
        /// <returns></returns>
        public override bool AllowDeletes()
        {
            // Always false, so hard deletes are not offered for this source.
            return false;
        }

        public override bool AllowShowLog
        {
            get { return false; }
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {

        }

        #region Build Data Source Tree

        public override TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource)
        {
            //search for tenant in treeview
            var found = false;
            // Looks for an existing organization node by display name when that name is non-empty,
            // or else by technical name. Without a break, the entity is added under every matching
            // child.
            for (var i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Text == OrganizationDisplayName 
                    && OrganizationDisplayName != "" 
                    || node.Nodes[i].Text == OrganizationName)
                {
                    // Each entity node carries the data source in Tag so that a selection can be
                    // traced back to the source.
                    var crmDisplay = new TreeNode(EntityDescription);
                    crmDisplay.Tag = dataSource;
                    node.Nodes[i].Nodes.Add(crmDisplay);
                    found = true;
                }
            }

            //no tenant found, build it
            if (!found)
            {
                TreeNode crmNode;
                // A new organization node shows the display name, or the technical name when the
                // display name lookup gave an empty string.
                if (OrganizationDisplayName != "")
                {
                    crmNode = new TreeNode(OrganizationDisplayName);
                }
                else
                {
                    crmNode = new TreeNode(OrganizationName);
                }
                var crmDisplay = new TreeNode(EntityDescription);
                crmDisplay.Tag = dataSource;
                crmNode.Nodes.Add(crmDisplay);
                    
                node.Nodes.Add(crmNode);
            }

            // Returns the same parent node that was passed in, now holding the added entity.
            return node;
        }

        public override void ImportNode(DevExpress.XtraTreeList.TreeList treeList, TreeListNode node, RealTimeDataSourceBase dataSource)
        {
            //search for tenant in treeview
            var found = false;
            for (var i = 0; i < node.Nodes.Count; i++)
            {
                // The organization label is read from the "treeListColumn1" cell; the same
                // display-name-or-technical-name match as the TreeNode version follows.
                var val = node.Nodes[i].GetValue("treeListColumn1").ToString();
                if (val == OrganizationDisplayName 
                    && OrganizationDisplayName != "" 
                    || val == OrganizationName)
                {
                    // AppendNode places the entity under the matching organization, and Tag holds
                    // the data source.
                    TreeListNode crmDisplay = treeList.AppendNode(new object[] { EntityDescription }, node.Nodes[i]);
                    crmDisplay.Tag = dataSource;
                    found = true;
                }
            }

            //no tenant found, build it
            if (!found)
            {
                TreeListNode crmNode;
                if (OrganizationDisplayName != "")
                {
                     // A new organization node is appended under the given parent, and the entity
                     // node is appended under that organization node.
                     crmNode = treeList.AppendNode(new object[] { OrganizationDisplayName }, node);
                }
                else
                {
                    crmNode = treeList.AppendNode(new object[] { OrganizationName }, node);
                }

                TreeListNode crmDisplay = treeList.AppendNode(new object[] { EntityDescription }, crmNode);
                crmDisplay.Tag = dataSource;
            }
        }

        #endregion Build Data Source Tree

        public override string ExportFileName()
        {
            // The name is formed as display name, underscore, entity, for example "Sales_Account";
            // if the display name lookup fails, the result is "_Account".
            return OrganizationDisplayName + "_" + EntityDescription;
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
