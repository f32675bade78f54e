/*
 * Connects the application to a Dynamics CRM server. Most public methods set the shared Config
 * organisation, pack their arguments into an object array and pass a private worker to Execute,
 * which invokes it through DelegateRun. DelegateRun turns any thrown exception into a message box
 * and an event log entry and returns null, so callers get null instead of an exception. The
 * workers read organisation rows, entity and attribute metadata, FetchXml results and schemas
 * through HelperBase and CrmQueryBuilderHelper, and they also register or remove plugin steps.
 * SetQueryBuilder must run before the builder asks for fields, because QueryBuilderGetFields uses
 * the organisation that SetQueryBuilder stores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.Crm.CrmSdk;
using lanleRa.PelroTec.QueryBuilder;
using System.Xml;
using System.Diagnostics;

namespace lanleRa.PelroTec.Engine
{
    using QueryBuilder = lanleRa.PelroTec.QueryBuilder.QueryBuilder;

    public class CrmHelper
    {
        /// <summary>
        /// Every worker has this signature: its single argument is the array the public wrapper
        /// packed, and the worker casts each element back by position.
        /// </summary>
        public delegate object Executer(object[] parameters);
        Setup _setup;
        /// <summary>
        /// Set by SetQueryBuilder and read later by QueryBuilderGetFields whenever the builder asks
        /// for an entity's fields; it is null until SetQueryBuilder runs.
        /// </summary>
        string _organisation;
        /// <summary>
        /// Gets an error entry for each failure DelegateRun catches, in addition to the message
        /// box.
        /// </summary>
        EventLogHelper _eventLogger = new EventLogHelper();

        public CrmHelper(Setup setup)
        {
            _setup = setup;            
        }

        public void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            // Runs through the GetFields event wired in SetQueryBuilder, so attributes are loaded
            // for one entity only when the builder needs them; a null DataSet from a failed lookup
            // leaves the object without fields.
            DataSet attributes = GetAttributes(_organisation, metadataObject.FullName.QualifiedName);
            if (attributes != null)
            {
                CrmQueryBuilderHelper.FillMetaDataTable(metadataObject, attributes.Tables[0]);
            }
        }

        public void QueryBuilderValidateContextMenu(Control control, ControlOwner owner, ContextMenu menu)
        {
            // While a criteria grid cell is being edited, the first menu item is hidden; the
            // indexes require the menu to hold at least that many items.
            if (((control is DataGridViewTextBoxEditingControl) || (control is DataGridViewComboBoxEditingControl)) && (owner is CriteriaItem))
            {
                menu.MenuItems[0].Visible = false;
            }
            else if ((control is DiagramPane) && (owner is UnionSubQuery))
            {
                // For a union sub-query's diagram pane, the second and third items are hidden
                // instead.
                menu.MenuItems[1].Visible = false;
                menu.MenuItems[2].Visible = false;
            }
        }

        public void SetQueryBuilder(QueryBuilder queryBuilder, string organisation)
        {
            // Stored first so that the field lookups the builder triggers later target the same
            // organisation.
            _organisation = organisation;
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode  = true;
		    queryBuilder.QuoteAllIdentifiers = false;

            // The provider is cleared and OfflineMode is on while the container is filled directly
            // from the entity list; afterwards OfflineMode is switched off and the event provider
            // is attached.
            queryBuilder.MetadataProvider = null;
            // BeginUpdate is paired with EndUpdate in the finally block, so the container leaves
            // update mode even if the entity lookup throws.
            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                queryBuilder.MetadataContainer.Clear();
                DataSet entities = GetEntities(organisation);
                // GetEntities returns null after a failure that DelegateRun has already reported,
                // and in that case the container stays empty.
                if (entities != null)
                {
                    CrmQueryBuilderHelper.FillMetaDataContainer(queryBuilder.MetadataContainer, entities.Tables[0]);
                }
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
            queryBuilder.OfflineMode = false;            
            EventMetadataProvider metadataProvider = new EventMetadataProvider();        
            // Only entity names are loaded up front; each entity's fields come from
            // QueryBuilderGetFields on demand.
            metadataProvider.GetFields += new GetFieldNamesEventHandler(QueryBuilderGetFields);
            queryBuilder.MetadataProvider = metadataProvider;    
            queryBuilder.UnionNavBarVisible = false;
            // Zero widths hide the aggregate, grouping and sort columns of the criteria list.
            queryBuilder.CriteriListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriListOptions.SortTypeColumnWidth = 0;
            queryBuilder.ValidateContextMenu += QueryBuilderValidateContextMenu;
            queryBuilder.ActiveSubQuery.QueryPage.Controls[0].Visible = false;      
        }
        #region CRM Metadata & Data        
        public DataSet GetAttributes(string organisation, string entityName)
        {
            // The organisation is written to the shared Config instance before the request runs,
            // as in the other wrappers.
            Config.Instance.OrganizationName = organisation;
            // GetOrganisationMetaUrl yields an empty string when the organisation has no row, and
            // that empty URL is still passed on.
            string url = GetOrganisationMetaUrl(organisation);

            DataSet ds = (DataSet)Execute(
                new Executer(RetrieveEntityAttributes),
                new object[] { url, entityName });

            return ds;
        }

        object RetrieveEntityAttributes(object[] parameters)
        {
            // parameters[0] is the meta URL and parameters[1] is the entity name, in the order
            // GetAttributes packed them.
            return HelperBase.RetrieveEntityAttributes(parameters[0].ToString(), parameters[1].ToString());
        }
            
        public void FillOrganisationDropDown(ComboBox cmbOrg)
        {
            // The delegate binds to the private object[] overload, the one that matches the
            // Executer signature; the returned combo box is discarded.
            Execute(
                new Executer(FillOrganisationDropDown),
                new object[] { cmbOrg });
        }

        object FillOrganisationDropDown(object[] parameters)
        {
            ComboBox cmbOrg = parameters[0] as ComboBox;
            DataSet ds = HelperBase.RetrieveOrganizations();
            // The first column of the organisation table becomes the stored value and the second
            // becomes the displayed text.
            cmbOrg.DataSource = ds.Tables[0];
            cmbOrg.ValueMember = ds.Tables[0].Columns[0].ColumnName;
            cmbOrg.DisplayMember = ds.Tables[0].Columns[1].ColumnName;
            return cmbOrg;
        }

        public DataSet GetOrganisations()
        {
            // The one-element array carries a null that RetrieveOrganizations ignores.
            DataSet ds = (DataSet)Execute(
                new Executer(RetrieveOrganizations),
                new object[1]);

            // After a failure the caller still gets a DataSet with one empty table, so Tables[0]
            // can be read without a check.
            if (ds == null)
            {
                ds = new DataSet();
                ds.Tables.Add(new DataTable());
            }
            return ds;
        }

        object RetrieveOrganizations(object[] parameters)
        {
            return HelperBase.RetrieveOrganizations();
        }

        public string GetOrganisationMetaUrl(string organisationName)
        {
            // The worker catches its own lookup errors and returns an empty string, so an unknown
            // organisation gives an empty URL here.
            return Execute(
                new Executer(RetrieveOrganizationMetaUrl),
                new object[] { organisationName }).ToString();
        }

        object RetrieveOrganizationMetaUrl(object[] parameters)
        {
            string url = string.Empty;
            try
            {
                DataSet ds = HelperBase.RetrieveOrganizations();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Single quotes in the name are doubled so the name stays one literal in the
                    // DataTable filter, e.g. A'B becomes 'A''B'. If no row matches, drA[0] throws
                    // and the catch leaves url empty.
                    DataRow[] drA = ds.Tables[0].Select("Organization ='" + parameters[0].ToString().Replace("'", "''") + "'");
                    url = drA[0]["Meta Url"].ToString();
                }
            }
            catch(Exception)
            {
            }
            return url;
        }

        public string GetOrganisationServiceUrl(string organisationName)
        {
            // Convert.ToString turns a null result from a failed call into an empty string instead
            // of throwing.
            return Convert.ToString(Execute(
                new Executer(RetrieveOrganizationServiceUrl),
                new object[] { organisationName }));
        }

        object RetrieveOrganizationServiceUrl(object[] parameters)
        {
            string url = string.Empty;
            try
            {
                DataSet ds = HelperBase.RetrieveOrganizations();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow[] drA = ds.Tables[0].Select("Organization ='" + parameters[0].ToString().Replace("'", "''") + "'");
                    url = drA[0]["Serice Url"].ToString();
                }
            }
            catch (Exception ex)
            {
                // The failure is rethrown with the organisation name. DelegateRun cannot read it
                // as a SOAP fault, so this message is the one shown and logged.
                throw new InvalidOperationException("The service URL for organisation " + parameters[0] + " could not be found.", ex);
            }
            return url;
        }

        public string GetOrganisationDisplayName(string organisationName)
        {
            return Convert.ToString(Execute(
                new Executer(RetrieveOrganizationDisplayName), 
                new object[] { organisationName }));
        }

        object RetrieveOrganizationDisplayName(object[] parameters)
        {
            // Only the row search is inside the try, so an exception from RetrieveOrganizations
            // reaches DelegateRun and the caller receives an empty string.
            DataSet ds = HelperBase.RetrieveOrganizations();
            string name = string.Empty;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                { 
                    DataRow[] drA = ds.Tables[0].Select("Organization ='" + parameters[0].ToString().Replace("'", "''") + "'");
                    name = drA[0]["Name"].ToString();
                }
                catch (Exception)
                {
                }
            }
            return name;
        }

        public string GetEntityDisplayName(string entity, string organisationName)
        {
            Config.Instance.OrganizationName = organisationName;
            
            // A null result after a reported failure becomes an empty string below.
            object displayName = Execute(
                new Executer(RetrieveEntityDisplayName),
                new object[] { entity, organisationName });

            if (displayName != null)
            {
                return displayName.ToString();
            }
            return string.Empty;
        }

        object RetrieveEntityDisplayName(object[] parameters)
        {
            string organisationName = parameters[1].ToString();
            string entity = parameters[0].ToString();
            // This nested call goes through Execute again, so a failure inside it is reported
            // separately before this worker continues.
            string url = GetOrganisationMetaUrl(organisationName);
            DataSet ds = HelperBase.RetrieveOrganizationEntity(url, entity);

            string name = string.Empty;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    // Only the first row's Display Name is used; a missing column is caught and
                    // leaves the name empty.
                    name = ds.Tables[0].Rows[0]["Display Name"].ToString();
                }
                catch (Exception)
                {
                }
            }
            return name;
        }

        public DataSet GetEntities(string organisation)
        {
            Config.Instance.OrganizationName = organisation;
            string url = GetOrganisationMetaUrl(organisation);

            DataSet ds = (DataSet)Execute(
                new Executer(RetrieveOrganizationEntities),
                new object[] { url });

            return ds;
        }

        object RetrieveOrganizationEntities(object[] parameters)
        {
            return HelperBase.RetrieveOrganizationEntities(parameters[0].ToString());
        }

        public DataTable GetCrmResults(string organisation, QueryBuilder builder)
        {
            Config.Instance.OrganizationName = organisation;
            
            // The cast lets a failed call reach the caller as null, while an empty result arrives
            // as an empty table.
            DataTable ds = (DataTable)Execute(
                new Executer(FetchXmlResultsFromBuilder), 
                new object[] { builder });
            
            return ds;
        }

        object FetchXmlResultsFromBuilder(object[] parameters)
        {
            QueryBuilder builder = (QueryBuilder)parameters[0];
            CrmQueryBuilderHelper helper = new CrmQueryBuilderHelper(builder);
            DataSet ds = helper.FetchXmlResultsToDataSet();
            
            // An empty DataTable stands for no results, which keeps null for failures that
            // DelegateRun reported.
            if(ds == null || ds.Tables.Count == 0)
            {
                return new DataTable();
            }
            return ds.Tables[0];
        }
        
        public DataTable GetCrmResults(string organisation, string sqlQuery)
        {
            Config.Instance.OrganizationName = organisation;
            // Unlike the builder overload, the string query needs the organisation's meta URL
            // passed to CrmQueryBuilderHelper.
            string url = GetOrganisationMetaUrl(organisation);
            DataTable dt = (DataTable)Execute(
                new Executer(FetchXmlResultsQueryString),
                new object[] { url, sqlQuery });
            
            return dt;
        }

        object FetchXmlResultsQueryString(object[] parameters)
        {
            string orgUrl = parameters[0].ToString();
            string sqlStatement = parameters[1].ToString();
            CrmQueryBuilderHelper helper = new CrmQueryBuilderHelper(sqlStatement, orgUrl);
            DataSet ds = helper.FetchXmlResultsToDataSet();
            
            if(ds == null || ds.Tables.Count == 0)
            {
                return new DataTable();
            }
            return ds.Tables[0];
        }

        public string GetCrmFetchXml(string organisation, string sqlQuery)
        {
            Config.Instance.OrganizationName = organisation;
            string url = GetOrganisationMetaUrl(organisation);
            // Returns the FetchXml generated from the SQL text without running it, or null after a
            // failure.
            return (string)Execute(
                new Executer(FetchXmlQueryString),
                new object[] { url, sqlQuery}) ;            
        }

        public string GetCrmFetchXml(string organisation, QueryBuilder builder)
        {
            Config.Instance.OrganizationName = organisation;
            return (string)Execute(
                new Executer(FetchXmlFromBuilder),
                new object[] { builder });            
        }

        object FetchXmlQueryString(object[] parameters)
        {
            string orgUrl = parameters[0].ToString();
            string sqlStatement = parameters[1].ToString();
            CrmQueryBuilderHelper helper = new CrmQueryBuilderHelper(sqlStatement, orgUrl);
            return helper.FetchXml;
        }

        object FetchXmlFromBuilder(object[] parameters)
        {
            QueryBuilder builder = (QueryBuilder)parameters[0];
            CrmQueryBuilderHelper helper = new CrmQueryBuilderHelper(builder);
            return helper.FetchXml;
        }
        #endregion

        #region Plugin

        public void RegisterAssembly(MsCrmRealTimeDataSource dataSource, string assemblyPath, bool throwError)
        {
            Config.Instance.OrganizationName = dataSource.OrganisationName;
            Execute(new Executer(RegisterOnServer), 
                new object[] { dataSource, assemblyPath, throwError });
        }        

        /// <summary>
        /// Registers the string as a plugin assembly 
        /// </summary>        
        /// <param name="parameter"></param>
        /// <returns></returns>
        /// 
        object RegisterOnServer(object[] parameters)
        {
            // The parameters arrive in the order RegisterAssembly packed them: data source,
            // assembly path, throw flag.
            MsCrmRealTimeDataSource dataSource = parameters[0] as MsCrmRealTimeDataSource;
            string assemblyPath = parameters[1].ToString();
            bool throwError = Convert.ToBoolean(parameters[2]);
            try
            {
                Guid pluginAssemblyId = Guid.Empty;
                Guid pluginTypeId = Guid.Empty;
                
                RegistrationHelper helper = new RegistrationHelper();
                HelperBase.Proxy = HelperBase.Proxy;
                
                // The assembly and the GenericPlugin type are registered only when the server does
                // not already hold them; their ids come back through the ref arguments or from the
                // register calls.
                if (!helper.PluginAssemblyExist("lanleRa.PelroTec.Crm.Plugin", ref pluginAssemblyId))
                {
                    pluginAssemblyId = helper.RegisterAssembly(assemblyPath, string.Empty, false);
                }
                if (!helper.PluginTypeExists("lanleRa.PelroTec.Crm.Plugin.GenericPlugin", pluginAssemblyId, ref pluginTypeId))
                {
                    pluginTypeId = helper.RegisterPluginType(pluginAssemblyId, "lanleRa.PelroTec.Crm.Plugin.GenericPlugin", assemblyPath);
                }

                // Existing steps whose MessageFilter matches this entity are removed first, so
                // re-registering does not stack duplicate steps.
                DataSet drs = helper.GetRegisteredSteps("lanleRa.PelroTec.Crm.Plugin", false);

                if(drs.Tables.Count > 0 && drs.Tables[0].Rows.Count > 0)
                {
                    foreach(DataRow dr in drs.Tables[0].Rows)
                    {
                        if (dr["MessageFilter"].ToString().Trim() == dataSource.EntityTechnicalName.Trim())
                        { 
                            helper.UnRegisterCascade("sdkmessageprocessingstep", dr["StepId"].ToString().Trim());
                        }
                    }
                }

                // A step is added for each message that has linked maps, and each step carries the
                // serialised data source. Create names its image attribute Id, while Update and
                // Delete use Target.
                if(dataSource.LinkedMapsForCreate.Count > 0)
                {
                    Guid stepid = helper.RegisterSdkMessageProcessingStep(pluginTypeId, "Create", dataSource.EntityTechnicalName, dataSource.Serialise(), 0, 50, 0);
                    helper.RegisterSdkMessageProcessingStepImage(stepid, 1, "Id", "PostImage", null, null);                   
                }

                if(dataSource.LinkedMapsForUpdate.Count > 0)
                {
                    Guid stepid = helper.RegisterSdkMessageProcessingStep(pluginTypeId, "Update", dataSource.EntityTechnicalName, dataSource.Serialise(), 0, 50, 0);
                    helper.RegisterSdkMessageProcessingStepImage(stepid, 1, "Target", "PostImage", null, null);            
                }

                if (dataSource.LinkedMapsForDelete.Count > 0)
                {
                    Guid stepid = helper.RegisterSdkMessageProcessingStep(pluginTypeId, "Delete", dataSource.EntityTechnicalName, dataSource.Serialise(), 0, 50, 0);
                    helper.RegisterSdkMessageProcessingStepImage(stepid, 0, "Target", "PostImage", null, null);            
                }
                // Reached only when every server call above has succeeded.
                dataSource.Registered = true;
            }
            catch (Exception ex)
            {
                // With throwError set, the exception propagates to DelegateRun, which shows and
                // logs it; otherwise the failure is recorded only in Registered.
                if (throwError)
                {
                    throw ex;
                }
                else
                {
                    dataSource.Registered = false;
                }
            }
            return null;
        }

        public void DeRegisterPluginAssembly(string organisation)
        {
            Config.Instance.OrganizationName = organisation;
            Execute(new Executer(DeRegisterPluginAssemblyOnServer), new object[] { organisation });
        }

        object DeRegisterPluginAssemblyOnServer(object[] parameters)
        {
            string organisation = parameters[0].ToString();
            try
            {
                Guid customPluginAssemblyId = Guid.Empty;
                
                RegistrationHelper helper = new RegistrationHelper();

                // When no assembly is found nothing is removed, yet the success message below is
                // still shown.
                if (helper.PluginAssemblyExist("lanleRa.PelroTec.Crm.Plugin", ref customPluginAssemblyId))
                {
                    helper.UnRegisterCascade("pluginassembly", customPluginAssemblyId.ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors are caught and shown here, so DelegateRun never sees them and the event
                // log gets no entry.
                System.Windows.Forms.MessageBox.Show("Failed to Unregistered all from : " + organisation + ". " + ex.Message);
                return null;
            }
            System.Windows.Forms.MessageBox.Show("Unregistered all from : " + organisation);
            return null;
        }

        #endregion

        #region CRM Helper       
        
        public DataTable GetCrmSchema(string organisation, QueryBuilder builder)
        {
            Config.Instance.OrganizationName = organisation;
            // No meta URL is looked up for the builder overloads; the helper is built from the
            // builder alone.
            return (DataTable)Execute(
                new Executer(FetchCrmSchemaFromBuilder),
                new object[] { builder });            
        }

        public DataTable GetCrmSchema(string organisation, string sqlQuery)
        {
            Config.Instance.OrganizationName = organisation;
            string url = GetOrganisationMetaUrl(organisation);
            return (DataTable)Execute(
                new Executer(FetchCrmSchemaFromString),
                new object[] { url, sqlQuery });            
        }

        object FetchCrmSchemaFromBuilder(object[] parameters)
        {
            QueryBuilder builder = (QueryBuilder)parameters[0];
            CrmQueryBuilderHelper helper = new CrmQueryBuilderHelper(builder);
            return helper.GetSchema();
        }

        object FetchCrmSchemaFromString(object[] parameters)
        {
            string orgUrl = parameters[0].ToString();
            string sqlStatement = parameters[1].ToString();
            CrmQueryBuilderHelper helper = new CrmQueryBuilderHelper(sqlStatement, orgUrl);
            return helper.GetSchema();            
        }

        public bool PublishCustomisations(string organisation, XmlDocument xmlDoc)
        {
            Config.Instance.OrganizationName = organisation;
            return Convert.ToBoolean(Execute(
                new Executer(PublishCustomisations),
                new object[] { organisation, xmlDoc }));
        }

        object PublishCustomisations(object[] parameters)
        {
            // success is set to true once the import and publish requests have both completed.
            bool success = false;
            string orgUrl = parameters[0].ToString();
            XmlDocument customisations = (XmlDocument)parameters[1];
            ImportAllXmlRequest request = new ImportAllXmlRequest();
            request.CustomizationXml = customisations.InnerXml;
            // The import runs before the publish. If either request throws, DelegateRun returns
            // null and Convert.ToBoolean in the wrapper turns that into false.
            ImportAllXmlResponse response = (ImportAllXmlResponse)HelperBase.Proxy.Execute(request);
            PublishAllXmlRequest publishAll = new PublishAllXmlRequest();
            PublishAllXmlResponse importPublishRes = (PublishAllXmlResponse)HelperBase.Proxy.Execute(publishAll);
            success = true;
            return success;
        }

        public Response ExecuteCRMRequest(Request request, string organisation)
        {
            Config.Instance.OrganizationName = organisation;
            return (Response)Execute(
                new Executer(ExecuteRequest),
                new object[] { request });                                  
        }

        object ExecuteRequest(object[] parameters)
        {
            Request request = parameters[0] as Request;
            // The Request is passed as it is; a failure reaches the caller as a null Response
            // after DelegateRun has reported it.
            return HelperBase.Proxy.Execute(request);
        }

        #endregion
      
        /// <summary>
        /// The worker's array is wrapped in another array because DynamicInvoke spreads its
        /// argument array over the target's parameters, and each worker takes exactly one object[]
        /// parameter.
        /// </summary>
        public object Execute(Executer executer, object[] parameters) { return DelegateRun(executer, new object[] { parameters }); }
        private object DelegateRun(Delegate delegateToProcess, object[] parameters)
        {
            string error = string.Empty;
            bool ok = false;
            object returnValue = null;
            try
            {
                // DynamicInvoke wraps an exception thrown by the worker in a
                // TargetInvocationException, which is why the handlers below read InnerException.
                returnValue = delegateToProcess.DynamicInvoke(parameters);
            }
            catch (Exception e)
            {
                try
                {
                    // If the inner exception is not a SoapException the cast throws, and if it is
                    // null GetCrmErrorString throws on Detail; in both cases the fallback below
                    // uses the inner message.
                    error = GetCrmErrorString((System.Web.Services.Protocols.SoapException)e.InnerException);
                }
                catch (Exception)
                {
                    string inner = string.Empty;
                    try { 
                        // With no inner exception this line throws too, and the outer exception's
                        // own message is used.
                        inner = e.InnerException.Message;
                    }
                    catch (Exception)
                    {
                        inner = e.Message;
                    }
                    error = inner;
                }
                if (IsCrmConnectionError(error))
                {
                    error = "Could not connect to the Dynamics CRM Server. Please complete the Dynamics CRM Setup.";
                }
                // The flag records that an error occurred and must be reported.
                ok = true;
            }
            if (ok)
            {
                MessageBox.Show(error, "Dynamics GP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _eventLogger.Entry(error, EventLogEntryType.Error);
            }
            // Returns null after any failure. Callers that unbox or call ToString on the result
            // will then throw, for example GetOrganisationMetaUrl calling ToString.
            return returnValue;
        }

        private bool IsCrmConnectionError(string error)
        {
            // Two substrings, an HTTP 404 message and the text AuthState(), are treated as a
            // missing or incomplete server setup.
            return error.Contains("The request failed with HTTP status 404: Not Found") || error.Contains("AuthState()");
        }

        private string GetCrmErrorString(System.Web.Services.Protocols.SoapException e)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(e.Detail.OuterXml);
            // Takes the second child of the first grandchild of the fault detail. If a FirstChild
            // along the way is null, the resulting exception makes DelegateRun fall back to the
            // inner exception message.
            XmlNode node = doc.FirstChild.FirstChild.FirstChild.NextSibling;
            if(node !=null)
            {
                return node.InnerText;
            }
            return e.Message;
        }
    }
}
