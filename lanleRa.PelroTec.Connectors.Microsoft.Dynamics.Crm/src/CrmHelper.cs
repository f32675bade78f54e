/*
 * Connects a data-integration tool to a Dynamics CRM server and hides the web-service calls behind
 * one object that owns a single HelperBase. Pickers and the visual query builder are filled from
 * organisation, entity and attribute lists, and queries from either a QueryBuilder or a SQL string
 * are handed to CrmQueryBuilderHelper to produce FetchXML, schemas and result tables. Lookups,
 * updates, deletes and change-tracking cleanup all build a QueryExpression, send it through
 * ExecuteCrmRequest and act on the RetrieveMultipleResponse. Column values are turned into CRM
 * property objects and back, and most read paths send failures to HandleCrmError, which always
 * rethrows with a readable message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.QueryBuilder;
using ConditionOperator = lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk.ConditionOperator;
using Control = System.Windows.Forms.Control;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class CrmHelper : IDisposable
    {
        public delegate object Executer(object[] parameters);

        /// <summary>
        /// Every CRM call in this class goes through this one HelperBase built from the
        /// constructor's Config, so credentials set by SetDefaultCredentials apply to all later
        /// calls.
        /// </summary>
        private readonly HelperBase _helper;

        private string _queryBuilderOrganisation = string.Empty;

        public CrmHelper(Config config)
        {
            _helper = new HelperBase(config);
        }

        #region "Query Builder Control/Helper Methods"

        /// <summary>
        /// Loads the attribute list for the entity named by the metadata object's qualified name
        /// and lets CrmQueryBuilderHelper turn the first table into the object's field list; the
        /// organisation last given to SetQueryBuilder is passed.
        /// </summary>
        public void QueryBuilderGetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {
            DataSet set = GetAttributes(_queryBuilderOrganisation, metadataObject.FullName.QualifiedName);
            CrmQueryBuilderHelper.FillMetaDataTable(metadataObject, set.Tables[0]);
        }

        public void QueryBuilderValidateContextMenu(Control control, ControlOwner owner, ContextMenu menu)
        {
            // Hides menu entries by position, so this depends on the fixed order of the query
            // builder's context menu items; grid editors hide the first entry only for criteria
            // rows, and the diagram hides the second and third only for union sub-queries.
            if (control is DataGridViewTextBoxEditingControl || control is DataGridViewComboBoxEditingControl)
            {
                if (owner is CriteriaItem)
                {
                    menu.MenuItems[0].Visible = false;
                }
            }
            else if (control is DiagramPane && owner is UnionSubQuery)
            {
                menu.MenuItems[1].Visible = false;
                menu.MenuItems[2].Visible = false;
            }
        }

        public void SetQueryBuilder(string organisation, QueryBuilder queryBuilder)
        {
            // Offline mode with no metadata provider stops the builder from fetching metadata by
            // itself while the container is filled by hand from the entity list.
            _queryBuilderOrganisation = organisation;
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;
            // BeginUpdate/EndUpdate batch the container changes; the finally makes sure EndUpdate
            // runs even when GetEntities or the fill throws, so the container is not left locked.
            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                DataSet set = GetEntities(organisation);
                CrmQueryBuilderHelper.FillMetaDataContainer(queryBuilder.MetadataContainer, set.Tables[0]);
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }

            // Only after the container is filled does the builder go back online with an
            // event-based provider, which is how field lists are then loaded per object on demand.
            queryBuilder.OfflineMode = false;
            queryBuilder.MetadataProvider = new EventMetadataProvider();
            queryBuilder.UnionNavBarVisible = false;
            // Zero widths hide the aggregate, grouping and sorting columns of the criteria list,
            // and SelectTop is turned off, limiting the builder to plain filtered selects.
            queryBuilder.CriteriaListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortTypeColumnWidth = 0;
            queryBuilder.AllowSelectTop = false;
            // Each call adds another subscription, so calling this twice on the same builder runs
            // the menu handler twice; the handler only sets Visible flags, so repeats give the
            // same result.
            queryBuilder.ValidateContextMenu += QueryBuilderValidateContextMenu;
        }

        #endregion

        #region "CRM Data Methods"

        public void FillOrganisationDropDown(LookUpEdit cmbOrg)
        {
            // Column 0 of the organisation table is used as the stored value and column 1 as the
            // display text; the table is sorted by column 1 before binding so the list appears
            // alphabetical.
            DataSet orgs = _helper.RetrieveOrganizations();
            RoutineHelper.SortDataTable(orgs.Tables[0], orgs.Tables[0].Columns[1].ColumnName);
            cmbOrg.Properties.DataSource = orgs.Tables[0];
            cmbOrg.Properties.ValueMember = orgs.Tables[0].Columns[0].ColumnName;
            cmbOrg.Properties.DisplayMember = orgs.Tables[0].Columns[1].ColumnName;
            // Clearing the columns and adding a single one makes the drop-down show only the
            // display column, captioned Organization, rather than every column of the table.
            cmbOrg.Properties.Columns.Clear();
            var col = new DevExpress.XtraEditors.Controls.LookUpColumnInfo(orgs.Tables[0].Columns[1].ColumnName);
            col.Caption = "Organization";
            cmbOrg.Properties.Columns.Add(col);
        }

        /// <summary>
        /// Same binding as the LookUpEdit overload, applied to a repository item so grid cells that
        /// share it all get the sorted organisation list.
        /// </summary>
        public void FillOrganisationDropDown(RepositoryItemLookUpEdit cmbOrg)
        {
            DataSet orgs = _helper.RetrieveOrganizations();
            RoutineHelper.SortDataTable(orgs.Tables[0], orgs.Tables[0].Columns[1].ColumnName);
            cmbOrg.DataSource = orgs.Tables[0];
            cmbOrg.ValueMember = orgs.Tables[0].Columns[0].ColumnName;
            cmbOrg.DisplayMember = orgs.Tables[0].Columns[1].ColumnName;
            cmbOrg.Columns.Clear();
            var col = new DevExpress.XtraEditors.Controls.LookUpColumnInfo(orgs.Tables[0].Columns[1].ColumnName);
            col.Caption = "Organization";
            cmbOrg.Columns.Add(col);
        }

        /// <summary>
        /// Resolves the organisation's metadata URL first, because attribute retrieval needs both
        /// the organisation name and that URL.
        /// </summary>
        public DataSet GetAttributes(string organisation, string entityName)
        {
            try
            {
                string metaUrl = GetOrganisationMetaUrl(organisation);
                return _helper.RetrieveEntityAttributes(organisation, metaUrl, entityName);
            }
            catch (Exception ex)
            {
                // HandleCrmError always throws, so a failure reaches the caller as its rewritten
                // exception and the null below is never what a failed call returns.
                HandleCrmError(ex);
            }

            return null;
        }

        public DataSet GetOrganisations()
        {
            try
            {
                DataSet organisations = _helper.RetrieveOrganizations();
                // A null result is replaced by a DataSet holding one empty table, so callers can
                // index Tables[0] without a null check when no organisations come back.
                if (organisations == null)
                {
                    organisations = new DataSet();
                    organisations.Tables.Add(new DataTable());
                }

                return organisations;
            }
            catch (Exception ex)
            {
                HandleCrmError(ex);
            }

            return null;
        }

        /// <summary>
        /// Looks the organisation up by its Organization column and reads its Meta Url; with no
        /// rows the result stays empty, while a name with no matching row makes indexing [0] throw,
        /// which HandleCrmError turns into a rethrown exception.
        /// </summary>
        public string GetOrganisationMetaUrl(string organisationName)
        {
            string returnVal = string.Empty;
            try
            {
                DataSet orgs = _helper.RetrieveOrganizations();
                if (orgs != null && orgs.Tables.Count > 0 && orgs.Tables[0].Rows.Count > 0)
                {
                    returnVal = orgs.Tables[0].Select("Organization = '" + organisationName + "'")[0]["Meta Url"].ToString();
                }
            }
            catch (Exception ex)
            {
                HandleCrmError(ex);
            }

            return returnVal;
        }

        /// <summary>
        /// Works like GetOrganisationMetaUrl but reads the Service Url column, with the same empty
        /// result on an empty table and the same rethrow when the name has no row.
        /// </summary>
        public string GetOrganisationServiceUrl(string organisationName)
        {
            string returnVal = string.Empty;
            try
            {
                DataSet orgs = _helper.RetrieveOrganizations();
                if (orgs != null && orgs.Tables.Count > 0 && orgs.Tables[0].Rows.Count > 0)
                {
                    returnVal = orgs.Tables[0].Select("Organization ='" + organisationName + "'")[0]["Service Url"].ToString();
                }
            }
            catch (Exception ex)
            {
                HandleCrmError(ex);
            }

            return returnVal;
        }

        public string GetOrganizationDisplayName(string organisationName)
        {
            string displayName = string.Empty;
            try
            {
                DataSet orgs = _helper.RetrieveOrganizations();
                if (orgs != null && orgs.Tables.Count > 0 && orgs.Tables[0].Rows.Count > 0)
                {
                    // The inner empty catch means an unknown organisation name gives an empty
                    // display name instead of an error; only a failure in RetrieveOrganizations
                    // reaches HandleCrmError.
                    try
                    {
                        displayName = orgs.Tables[0].Select("Organization ='" + organisationName + "'")[0]["Name"].ToString();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                HandleCrmError(ex);
            }

            return displayName;
        }

        /// <summary>
        /// Fetches one entity's metadata and reads Display Name from its first row; an empty result
        /// or a missing column gives an empty string, but errors from the retrieval itself are not
        /// caught here.
        /// </summary>
        public string GetEntityDisplayName(string organisationName, string entity)
        {
            DataSet ds = _helper.RetrieveOrganizationEntity(organisationName, GetOrganisationMetaUrl(organisationName), entity);
            string displayName = string.Empty;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    displayName = ds.Tables[0].Rows[0]["Display Name"].ToString();
                }
                catch (Exception)
                {
                }
            }

            return displayName;
        }

        public DataSet GetEntities(string organisation)
        {
            string metaUrl = GetOrganisationMetaUrl(organisation);
            return _helper.RetrieveOrganizationEntities(organisation, metaUrl);
        }

        /// <summary>
        /// The builder overload needs no metadata URL because CrmQueryBuilderHelper gets it the
        /// query structure directly; a null result or one with no tables comes back as an empty
        /// DataTable, so callers always get a table.
        /// </summary>
        public DataTable GetCrmResults(string organisation, QueryBuilder builder)
        {
            var crmQueryBuilderHelper = new CrmQueryBuilderHelper(organisation, builder, _helper);
            DataSet data = crmQueryBuilderHelper.FetchXmlResultsToDataSet();
            return data == null || data.Tables.Count == 0 ? new DataTable() : data.Tables[0];
        }

        /// <summary>
        /// The SQL overload first resolves the metadata URL, which the helper needs to parse the
        /// SQL text against the entity metadata before running it as FetchXML.
        /// </summary>
        public DataTable GetCrmResults(string organisation, string sqlQuery)
        {
            string metaUrl = GetOrganisationMetaUrl(organisation);
            var crmQueryBuilderHelper = new CrmQueryBuilderHelper(organisation, sqlQuery, metaUrl, _helper);
            DataSet data = crmQueryBuilderHelper.FetchXmlResultsToDataSet();
            return data == null || data.Tables.Count == 0 ? new DataTable() : data.Tables[0];
        }

        /// <summary>
        /// Builds the same helper as GetCrmResults but only reads its FetchXml, so the query is
        /// translated without being executed.
        /// </summary>
        public string GetCrmFetchXml(string organisation, string sqlQuery)
        {
            string metaUrl = GetOrganisationMetaUrl(organisation);
            var crmQueryBuilderHelper = new CrmQueryBuilderHelper(organisation, sqlQuery, metaUrl, _helper);
            return crmQueryBuilderHelper.FetchXml;
        }

        public string GetCrmFetchXml(string organisation, QueryBuilder builder)
        {
            var crmQueryBuilderHelper = new CrmQueryBuilderHelper(organisation, builder, _helper);
            return crmQueryBuilderHelper.FetchXml;
        }

        /// <summary>
        /// The data source is serialised and handed to the plugin registration together with three
        /// flags saying whether any linked maps exist for create, update and delete.
        /// </summary>
        public void RegisterAssembly(MsCrmRealTimeDataSource dataSource, string assemblyPath, bool throwError, string pluginAssemblyName, string pluginTypeName)
        {
            string srcDataSource = dataSource.Serialise();
            string displayName = dataSource.EntityTechnicalName;
            try
            {
                _helper.RegisterAssembly(dataSource.OrganizationName, displayName, srcDataSource, assemblyPath, throwError, pluginAssemblyName, pluginTypeName, dataSource.LinkedMapsForCreate.Count > 0, dataSource.LinkedMapsForUpdate.Count > 0, dataSource.LinkedMapsForDelete.Count > 0);
                // Registered records the outcome on the data source: true after a successful
                // registration, false after a failure when throwError is false.
                dataSource.Registered = true;
            }
            catch (Exception ex)
            {
                if (throwError)
                    throw ex;
                dataSource.Registered = false;
            }
        }

        /// <summary>
        /// Passing silent as true suppresses both message boxes, so no UI is shown and a failure is
        /// swallowed; with silent false the closing message is shown only after a successful
        /// de-registration.
        /// </summary>
        public void DeRegisterPluginAssembly(string organisation, string pluginAssemblyName, string assemblyPath, bool silent)
        {
            try
            {
                _helper.DeRegisterPluginAssembly(organisation, assemblyPath, pluginAssemblyName);
            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    MessageHelper.Show(@"Failed to Unregistered all from : " + organisation + ". " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return;
            }

            if (!silent)
            {
                MessageHelper.Show(@"Unregistered all from : " + organisation, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the column layout of the query's result from CrmQueryBuilderHelper rather than
        /// its data.
        /// </summary>
        public DataTable GetCrmSchema(string organisation, QueryBuilder builder)
        {
            var crmQueryBuilderHelper = new CrmQueryBuilderHelper(organisation, builder, _helper);
            return crmQueryBuilderHelper.GetSchema();
        }

        public DataTable GetCrmSchema(string organisation, string sqlQuery)
        {
            string metaUrl = GetOrganisationMetaUrl(organisation);
            var crmQueryBuilderHelper = new CrmQueryBuilderHelper(organisation, sqlQuery, metaUrl, _helper);
            return crmQueryBuilderHelper.GetSchema();
        }

        #endregion

        #region "Crm Request/Response handling methods"

        public bool PublishCustomisations(string organisation, System.Xml.XmlDocument xmlDoc)
        {
            return _helper.PublishCustomisations(organisation, xmlDoc);
        }

        public Response ExecuteCrmRequest(string organisation, Request request)
        {
            return _helper.ExecuteCrmRequest(organisation, request);
        }

        /// <summary>
        /// Always ends by throwing: the message comes from the SOAP fault detail when there is one,
        /// else the inner exception, else the exception itself, and the original exception is not
        /// attached to the new one.
        /// </summary>
        private static void HandleCrmError(Exception exception)
        {
            var errorStr = string.Empty;
            try
            {
                // For anything that is not a SoapException the as-cast gives null, so
                // GetCrmErrorString throws and control falls to the inner-exception branch; when
                // there is no inner exception, that branch throws too and the outer message is
                // used.
                errorStr = GetCrmErrorString(exception as System.Web.Services.Protocols.SoapException) ?? exception.Message;
            }
            catch (Exception)
            {
                try
                {
                    errorStr = exception.InnerException.Message;
                }
                catch (Exception)
                {
                    errorStr = exception.Message;
                }
            }

            // Known connection failures are replaced by one setup message so the user is told to
            // finish the CRM setup rather than shown a raw HTTP or authentication text.
            if (IsCrmConnectionError(errorStr))
            {
                errorStr = "Could not connect to the Dynamics CRM Server. Please complete the Dynamics CRM Setup.";
            }

            throw new Exception(errorStr, new Exception("There was an unknown error thrown by the Crm Web Services"));
        }

        /// <summary>
        /// Matches two fixed substrings: an HTTP 404 from the web service and text containing
        /// AuthState(); any other message is treated as a normal error.
        /// </summary>
        private static bool IsCrmConnectionError(string error)
        {
            if (error.Contains("The request failed with HTTP status 404: Not Found"))
            {
                return true;
            }

            if (error.Contains("AuthState()"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reparses the SOAP fault detail and walks to the second child under the first two levels
        /// of nesting, returning its text or the exception's own message when that node is absent.
        /// </summary>
        private static string GetCrmErrorString(System.Web.Services.Protocols.SoapException e)
        {
            var xmlNode = new System.Xml.XmlDocument();
            xmlNode.LoadXml(e.Detail.OuterXml);
            var remoteEx = xmlNode.FirstChild.FirstChild.FirstChild.NextSibling;
            return remoteEx != null ? remoteEx.InnerText : e.Message;
        }

        public void UpdateEntities(string organisation, RetrieveMultipleResponse retrieve, DynamicEntity entity)
        {
            _helper.UpdateEntities(organisation, retrieve, entity);
        }

        public void DeleteEntities(string organisation, RetrieveMultipleResponse retrieve, DynamicEntity entity)
        {
            _helper.DeleteEntities(organisation, retrieve, entity);
        }

        /// <summary>
        /// Wraps the filter in a query on the entity's name and asks for dynamic entities, so the
        /// response holds DynamicEntity objects that UpdateEntities and DeleteEntities can work on.
        /// </summary>
        public RetrieveMultipleResponse GetMultiple(string organisation, DynamicEntity entity, FilterExpression filter)
        {
            var query = new QueryExpression
            {
                EntityName = entity.Name,
                Criteria = filter
            };
            var retrieve = new RetrieveMultipleRequest
            {
                Query = query,
                ReturnDynamicEntities = true
            };
            return (RetrieveMultipleResponse)ExecuteCrmRequest(organisation, retrieve);
        }

        /// <summary>
        /// Builds one Equal condition per lookup field; each value comes from the field's row value
        /// or, when the field is itself a lookup column, from a nested lookup resolved first.
        /// </summary>
        private List<ConditionExpression> GetConditionsFromCrmEntityLookup(MsCrmEntityLookupColumn lookup, string organisation, MsCrmMessage message)
        {
            var returnVal = new List<ConditionExpression>();
            foreach (MsCrmEntityLookupField field in lookup.Fields)
            {
                var condition = new ConditionExpression
                {
                    Values = new object[1]
                };
                if (field.ColumnBase is MsCrmEntityLookupColumn)
                {
                    // The nested lookup is found by name among the message's late-bound lookups;
                    // First throws if none has that name, which stops the whole lookup.
                    var childLookup = message.LateBoundLookups.Where(x => x.Name == field.ColumnBase.Name).First();
                    // The nested lookup is resolved with an empty return type, so
                    // LookupCrmEntityId returns the raw key value, which is turned into a string
                    // for the condition.
                    condition.Values[0] = LookupCrmEntityId(childLookup, string.Empty, organisation, message).ToString();
                }
                else if (field.ColumnBase != null)
                {
                    // A field with no ColumnBase keeps a null value in its condition, since
                    // neither branch sets it.
                    condition.Values[0] = field.RowValue;
                }

                condition.AttributeName = field.EntityAttribute;
                condition.Operator = CrmSdk.ConditionOperator.Equal;
                returnVal.Add(condition);
            }

            return returnVal;
        }

        /// <summary>
        /// ANDs all field conditions, runs one query on lookup.Entity and takes the first match, so
        /// with several matching records the result depends on the order CRM returns them in.
        /// </summary>
        public object LookupCrmEntityId(MsCrmEntityLookupColumn lookup, string crmReturnTypeString, string organisation, MsCrmMessage message)
        {
            var filter = new FilterExpression
            {
                FilterOperator = LogicalOperator.And,
                Conditions = GetConditionsFromCrmEntityLookup(lookup, organisation, message).ToArray()
            };

            var query = new QueryExpression
            {
                EntityName = lookup.Entity,
                Criteria = filter
            };

            var retrieve = new RetrieveMultipleRequest
            {
                Query = query,
                ReturnDynamicEntities = true
            };

            var returnMultiple = (RetrieveMultipleResponse)ExecuteCrmRequest(organisation, retrieve);
            if (returnMultiple.BusinessEntityCollection.BusinessEntities.Length == 0)
            {
                // Zero matches is an error rather than a null result, so callers can rely on
                // getting an id back.
                throw new Exception("Business Entity could not be found.");
            }

            var dynamicEntity = (DynamicEntity)returnMultiple.BusinessEntityCollection.BusinessEntities[0];
            // Takes the entity's first property as its KeyProperty; the cast throws if the first
            // property of the returned record is of another type.
            var dynamicProperty = (KeyProperty)dynamicEntity.Properties.GetValue(0);

            object returnVal = dynamicProperty.Value.Value;
            // Wraps the key in the CRM type the target attribute expects; an empty or unlisted
            // type name returns the raw key value, which is what nested lookups use.
            switch (crmReturnTypeString)
            {
                case "Customer":
                    returnVal = new CrmSdk.Customer(lookup.Entity, dynamicProperty.Value.Value);
                    break;
                case "Lookup":
                    returnVal = new Lookup(lookup.Entity, dynamicProperty.Value.Value);
                    break;
                case "Owner":
                    returnVal = new Owner(lookup.Entity, dynamicProperty.Value.Value);
                    break;
                case "UniqueIdentifier":
                    returnVal = new CrmSdk.UniqueIdentifier(dynamicProperty.Value.Value);
                    break;
                case "PrimaryKey":
                    returnVal = new CrmSdk.Key(dynamicProperty.Value.Value);
                    break;
            }

            return returnVal;
        }

        /// <summary>
        /// Unlike the update and delete wrappers, creation errors go through HandleCrmError so the
        /// caller gets the rewritten message.
        /// </summary>
        public void CreateEntity(string organisation, DynamicEntity entity)
        {
            try
            {
                _helper.CreateEntity(organisation, entity);
            }
            catch (Exception ex)
            {
                HandleCrmError(ex);
            }
        }

        /// <summary>
        /// Names the duplicate rule after the map: a map id of 7 and technical name contact give
        /// Map 7 entity contact with the description PelroTec Key Rule for map id 7; the key
        /// columns come from GetParametersMappedToKeys.
        /// </summary>
        public object EnableDuplicateDetection(string organisation, MapLine line)
        {
            string address = GetOrganisationMetaUrl(organisation);
            string displayName = "Map " + line.Map.Id + " entity " + line.TechnicalName;
            string description = "PelroTec Key Rule for map id " + line.Map.Id;

            if (_helper.CreateEnableDuplicateDetection(organisation, address, line.TechnicalName, GetParametersMappedToKeys(line).ToArray(), displayName, description))
            {
                // Message 150 is shown only when the helper reports success; the method returns
                // null in every case.
                MessageHelper.Show(150, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return null;
        }

        /// <summary>
        /// Returns a list of the technical names of all columns assigned to a map line as key columns.
        /// </summary>
        public virtual List<string> GetParametersMappedToKeys(MapLine line)
        {
            var rulesToCreate = new List<string>();
            // A parameter counts as a key only when it has a column setting marked Grouped;
            // parameter order is kept and no match gives an empty list.
            foreach (MapLineParameter p in line.Parameters)
            {
                if (p.ColumnSetting != null && p.ColumnSetting.Grouped)
                {
                    rulesToCreate.Add(p.TechnicalName);
                }
            }

            return rulesToCreate;
        }

        public void SetDefaultCredentials()
        {
            // Switches all later calls of the shared helper to the network credentials of the
            // current Windows user.
            _helper.Credentials = CredentialCache.DefaultNetworkCredentials;
        }

        /// <summary>
        /// Picks the conversion by comparing the type string with AttributeType enum names, so the
        /// string must match a name exactly; an unmatched type yields an empty string rather than
        /// an error.
        /// </summary>
        public object CheckCrmColumnType(object rowColumnObj, string type)
        {
            if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.String.ToString())
            {
                return rowColumnObj.ToString().Trim();
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Memo.ToString())
            {
                return rowColumnObj.ToString().Trim();
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Money.ToString())
            {
                // Convert.ToDecimal turns null into 0 but throws on DBNull or text it cannot
                // parse, and the Boolean, DateTime and numeric branches behave the same way.
                return new CrmMoney { Value = Convert.ToDecimal(rowColumnObj) };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Boolean.ToString())
            {
                return new CrmBoolean { Value = Convert.ToBoolean(rowColumnObj) };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.DateTime.ToString())
            {
                var convertedDate = Convert.ToDateTime(rowColumnObj);
                var crmDateTime = new CrmDateTime
                {
                    date = convertedDate.ToShortDateString(),
                    time = convertedDate.ToShortTimeString()
                };
                // The CRM value needs an explicit offset, so it is built from the local time
                // zone's offset at that date rather than the current one, keeping daylight saving
                // right for the given date.
                TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(convertedDate);
                string offsetString;
                // Builds a sign, two hour digits and two minute digits with no colon: an offset of
                // minus five hours thirty gives Hours -5, shown as -05, and absolute minutes 30,
                // giving -0530.
                if (utcOffset.Hours < 0)
                {
                    offsetString = "-" + (utcOffset.Hours * -1).ToString().PadLeft(2, '0');
                }
                else
                {
                    offsetString = "+" + utcOffset.Hours.ToString().PadLeft(2, '0');
                }

                offsetString += Math.Abs(utcOffset.Minutes).ToString().PadLeft(2, '0');
                // The offset digits are put into the custom format string, where they are copied
                // literally, so the value reads as year-month-day, T, hours:minutes:seconds, then
                // the offset.
                crmDateTime.Value = convertedDate.ToString(string.Format("yyyy-MM-ddTHH:mm:ss{0}", offsetString));
                return crmDateTime;
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Picklist.ToString())
            {
                return new Picklist { Value = Convert.ToInt32(rowColumnObj) };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Decimal.ToString())
            {
                return new CrmDecimal { Value = Convert.ToDecimal(rowColumnObj) };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Float.ToString())
            {
                return new CrmFloat { Value = Convert.ToDouble(rowColumnObj) };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Integer.ToString())
            {
                return new CrmNumber { Value = Convert.ToInt32(rowColumnObj) };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.PrimaryKey.ToString())
            {
                // Direct unboxing casts need the row value to already be a boxed Guid; a string or
                // anything else throws InvalidCastException.
                return new Key { Value = (Guid)rowColumnObj };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.UniqueIdentifier.ToString())
            {
                return new CrmSdk.UniqueIdentifier { Value = (Guid)rowColumnObj };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.Status.ToString())
            {
                // The unbox to int needs a boxed Int32 exactly; a boxed long, short or string
                // throws here instead of converting.
                return new Status { Value = (int)rowColumnObj };
            }
            else if (type == lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmMetaDataService.AttributeType.State.ToString())
            {
                // State values are passed on as trimmed text rather than wrapped in a CRM
                // property.
                return rowColumnObj.ToString().Trim();
            }
            else if (type == "Entity Name Reference")
            {
                return new EntityNameReference(rowColumnObj.ToString());
            }

            return "";
        }

        /// <summary>
        /// Undoes CheckCrmColumnType for the wrapped types by reading each wrapper's Value; strings
        /// pass through, and any type not listed, including null, yields a new empty object.
        /// </summary>
        public object GetDynamicValue(object prop)
        {
            object returnVal = new object();
            if (prop is string)
            {
                return prop.ToString();
            }
            if (prop is CrmMoney)
            {
                return ((CrmMoney)prop).Value;
            }
            if (prop is CrmBoolean)
            {
                return ((CrmBoolean)prop).Value;
            }
            if (prop is CrmDateTime)
            {
                return ((CrmDateTime)prop).Value;
            }
            if (prop is Picklist)
            {
                return ((Picklist)prop).Value;
            }
            if (prop is CrmDecimal)
            {
                return ((CrmDecimal)prop).Value;
            }
            if (prop is CrmFloat)
            {
                return ((CrmFloat)prop).Value;
            }
            if (prop is CrmNumber)
            {
                return ((CrmNumber)prop).Value;
            }
            if (prop is Key)
            {
                return ((Key)prop).Value;
            }
            if (prop is CrmSdk.UniqueIdentifier)
            {
                return ((CrmSdk.UniqueIdentifier)prop).Value;
            }

            return returnVal;
        }

        /// <summary>
        /// Maps a property object to the .NET type of its value by exact type comparison, so a
        /// subclass of a listed property type falls through to String like any unknown type.
        /// </summary>
        public Type GetDynamicPropertyType(Property prop)
        {
            Type type = prop.GetType();
            if (type == typeof(StringProperty))
            {
                return Type.GetType("System.String");
            }
            else if (type == typeof(CrmMoneyProperty))
            {
                return Type.GetType("System.Decimal");
            }
            else if (type == typeof(CrmBooleanProperty))
            {
                return Type.GetType("System.Boolean");
            }
            else if (type == typeof(CrmDateTimeProperty))
            {
                return Type.GetType("System.DateTime");
            }
            else if (type == typeof(PicklistProperty))
            {
                return Type.GetType("System.Int32");
            }
            else if (type == typeof(CrmDecimalProperty))
            {
                return Type.GetType("System.Decimal");
            }
            else if (type == typeof(CrmFloatProperty))
            {
                return Type.GetType("System.Double");
            }
            else if (type == typeof(CrmNumberProperty))
            {
                return Type.GetType("System.Int32");
            }
            else if (type == typeof(KeyProperty))
            {
                return Type.GetType("System.Guid");
            }
            else if (type == typeof(UniqueIdentifierProperty))
            {
                return Type.GetType("System.Guid");
            }

            return Type.GetType("System.String");
        }

        /// <summary>
        /// Same mapping keyed by the CRM type name string used in CheckCrmColumnType; names not
        /// listed, such as Status or State, become String.
        /// </summary>
        public static Type GetSytemTypeFromCrmType(string type)
        {
            switch (type)
            {
                case "String":
                    return Type.GetType("System.String");
                case "Memo":
                    return Type.GetType("System.String");
                case "Money":
                    return Type.GetType("System.Decimal");
                case "Boolean":
                    return Type.GetType("System.Boolean");
                case "DateTime":
                    return Type.GetType("System.DateTime");
                case "Picklist":
                    return Type.GetType("System.Int32");
                case "Decimal":
                    return Type.GetType("System.Decimal");
                case "Float":
                    return Type.GetType("System.Double");
                case "Integer":
                    return Type.GetType("System.Int32");
                case "PrimaryKey":
                    return Type.GetType("System.Guid");
                case "UniqueIdentifier":
                    return Type.GetType("System.Guid");
                default:
                    return Type.GetType("System.String");
            }
        }

        #endregion

        #region Change Tracking Handlers

        /// <summary>
        /// Deletes tracking records already marked processed whose last change is older than the
        /// given number of days.
        /// </summary>
        public void HandleDeleteProcessedChangeTransactions(string entity, int days, string organization)
        {
            // The cutoff is local time minus days in the sortable s format, which has no offset:
            // with days of 30 it is now minus thirty days written as year-month-day, T,
            // hours:minutes:seconds.
            ConditionExpression olderThanCutoff = new ConditionExpression()
            {
                AttributeName = "modifiedon",
                Operator = CrmSdk.ConditionOperator.LessThan,
                Values = new string[] { DateTime.Now.AddDays(-days).ToString("s") }
            };

            ConditionExpression isProcessed = new ConditionExpression()
            {
                AttributeName = "new_processed",
                Operator = CrmSdk.ConditionOperator.Equal,
                Values = new object[] { true }
            };

            FilterExpression filterExpression = new FilterExpression()
            {
                FilterOperator = LogicalOperator.And,
                Conditions = new ConditionExpression[] { olderThanCutoff, isProcessed }
            };
            // The same bare DynamicEntity carrying only the name serves both to pick the entity to
            // query and to tell DeleteEntities which entity the returned records belong to.
            RetrieveMultipleResponse multipleResponse = GetMultiple(organization, new DynamicEntity { Name = entity }, filterExpression);
            DeleteEntities(organization, multipleResponse, new DynamicEntity { Name = entity });
        }

        /// <summary>
        /// Deletes records never processed whose creation, rather than last change, is older than
        /// the given number of days.
        /// </summary>
        public void HandleDeleteUnProcessedChangeTransactions(string entity, int days, string organization)
        {
            ConditionExpression olderThanCutoff = new ConditionExpression()
            {
                AttributeName = "createdon",
                Operator = CrmSdk.ConditionOperator.LessThan,
                Values = new string[] { DateTime.Now.AddDays(-days).ToString("s") }
            };

            ConditionExpression isUnprocessed = new ConditionExpression()
            {
                AttributeName = "new_processed",
                Operator = CrmSdk.ConditionOperator.Equal,
                Values = new object[] { false }
            };

            FilterExpression filterExpression = new FilterExpression()
            {
                FilterOperator = LogicalOperator.And,
                Conditions = new ConditionExpression[] { olderThanCutoff, isUnprocessed }
            };

            RetrieveMultipleResponse multipleResponse = GetMultiple(organization, new DynamicEntity { Name = entity }, filterExpression);
            DeleteEntities(organization, multipleResponse, new DynamicEntity { Name = entity });
        }

        /// <summary>
        /// Deletes tracking rows by id with one In condition over all the given ids: an entity of
        /// account queries new_account_tracking on new_account_trackingid.
        /// </summary>
        public void DeleteChangeRecords(List<string> deletions, string organization, string entity, string metaUrl)
        {
            var conditionExpression = new ConditionExpression
            {
                AttributeName = string.Format("new_{0}_trackingid", entity),
                Operator = CrmSdk.ConditionOperator.In,
                Values = deletions.ToArray(),
            };

            var lt_filter = new FilterExpression
            {
                FilterOperator = LogicalOperator.And,
                Conditions = new[] { conditionExpression }
            };
            var changeMultipleResponse = GetMultiple(organization, new DynamicEntity { Name = "new_" + entity + "_tracking" }, lt_filter);
            DeleteEntities(organization, changeMultipleResponse, new DynamicEntity { Name = "new_" + entity + "_tracking" });
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Owns nothing to release; the shared helper is left as it is.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
