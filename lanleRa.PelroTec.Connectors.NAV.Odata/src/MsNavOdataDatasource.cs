/*
 * Reads OData entity sets for one company and turns them into DataTables for a map. With one
 * service, the entity is requested directly and its rows fill a table shaped from the connector's
 * entity metadata. With several, each is loaded into a DataSetQueryHelper store and the user's
 * query text joins them. Every path builds the request the same way: Company('name')/Service, then
 * the encoded filter or a $top limit, then runtime variable substitution, then pages followed
 * through @odata.nextLink. SetQueryBuilder and QueryBuilderGetFields give the query designer
 * tables and fields, and the import checks confirm that the services and the company still exist
 * on the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using Newtonsoft.Json.Linq;

using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;
using Import = lanleRa.PelroTec.Engine.Import;
using System.Web;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    /// <summary>
    /// Data contract serialization saves only the members marked DataMember, so the cached
    /// connector and the failing-service marker are rebuilt or reset instead of being stored.
    /// </summary>
    [DataContract]
    [DataSource("Dynamics NAV/D365 BC Odata", true, false, false, "nav_bulk_datasource.png")]
    public class MsNavOdataDatasource : BulkDataSourceBase
    {
        #region Privates

        private string _company;
        private IList<MsNavOdataDatasourceService> _services;

        /// <summary>
        /// Filled on the first read of MsNavConnector.
        /// </summary>
        private MsNavOdataConnector _connector = null;
        /// <summary>
        /// BuildDataTable points this at the service being loaded and clears it once every table is
        /// in the store, so the catch block can name the failing source; null there means the
        /// failure came from the query step.
        /// </summary>
        private MsNavOdataDatasourceService _currentItemForFail;

        #endregion
        #region Publics

        [DataMember]
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        [DataMember]
        public IList<MsNavOdataDatasourceService> Services
        {
            get { return _services; }
            set { _services = value; }
        }

        public MsNavOdataConnector MsNavConnector
        {
            get
            {
                // Takes the shared connector instance on first read and keeps it for every later
                // call.
                return (_connector == null) ? _connector = MsNavOdataConnector.Instance : _connector;
            }
        }

        #endregion

        #region Constructor

        public MsNavOdataDatasource() { }

        public MsNavOdataDatasource(Map map)
        {
            Map = map;
        }

        #endregion

        /// <summary>
        /// At least one service is required, and with two or more a query text must exist because
        /// that path joins the tables through it; a single service is read directly and needs no
        /// query.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_services.Count == 0)
                return false;

            if (_services.Count > 1 && string.IsNullOrEmpty(QueryText))
                return false;

            return true;
        }

        #region BulkDatasource

        /// <summary>
        /// Company and services are reset to empty values, so the Count checks elsewhere find a
        /// list to count.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _company = string.Empty;
            _services = new List<MsNavOdataDatasourceService>();
            base.HandleDerivedSetup();
        }

        /// <summary>
        /// One service is fetched straight into a table shaped from its entity metadata, following
        /// every page; two or more go through BuildDataTable with type 3, which loads all pages of
        /// each service before the query runs.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            if (_services.Count == 1)
            {
                // First throws when the connector has no entity whose name equals the service
                // name.
                table = NavEdmxHelper.BuildEmptyTable(MsNavConnector.Entities.First(x => x.Name == _services[0].Name));

                // For company "Main" and service "Customer" this gives "Company('Main')/Customer".
                string serviceCall = string.Format("Company('{0}')/{1}", Uri.EscapeDataString((_company ?? string.Empty).Replace("'", "''")), _services[0].Name);

                if (!String.IsNullOrEmpty(_services[0].Filter))
                {
                    // A filter that already holds a query option marker such as "?$top=10" is
                    // appended as it is; any other text is taken as a filter
                    // expression, so "No eq '100'" becomes "?$filter=" followed by the encoded
                    // expression.
                    if (_services[0].Filter.Contains("?$"))
                        serviceCall += _services[0].Filter;
                    else
                        serviceCall += "?$filter=" + HttpUtility.UrlEncode(_services[0].Filter);
                }


                // Variable names are replaced in the finished, already encoded request, so a name
                // is found only if URL encoding leaves it unchanged.
                foreach (GlobalVariable item in Map.RuntimeVariables)
                {
                    if (serviceCall.Contains(item.Name))
                        serviceCall = serviceCall.Replace(item.Name, item.Value);
                }

                // The relative request is sent with false as the last argument, while AddAllPages
                // passes true with the full link the server returns.
                var response = MsNavConnector.WebHelper.CallService(0, serviceCall, string.Empty, string.Empty, false);

                // The rows under the response's "value" array are appended to the table.
                JsonHelper.AddRecordToTableFromJson(table, response, "value");

                // The response carries this link only while more rows remain; on the last page it
                // is absent.
                JToken nextLink = JObject.Parse(response)["@odata.nextLink"];

                if (nextLink != null)
                    AddAllPages(table, nextLink.ToString());
                // Column names are rewritten after every page is added, so while filling, the
                // columns still carry the names from the entity metadata.
                RoutineHelper.ReplaceInvalidColumnName(table);
                return true;
            }

            BuildDataTable(out table, 3);
            RoutineHelper.ReplaceInvalidColumnName(table);
            return true;
        }

        /// <summary>
        /// Same request as BuildData, except that an empty filter becomes "?$top=5", and only the
        /// first response is read because the next link is never followed.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            if (_services.Count == 1)
            {
                table = NavEdmxHelper.BuildEmptyTable(MsNavConnector.Entities.First(x => x.Name == _services[0].Name));
                string serviceCall = string.Format("Company('{0}')/{1}", Uri.EscapeDataString((_company ?? string.Empty).Replace("'", "''")), _services[0].Name);

                if (!String.IsNullOrEmpty(_services[0].Filter))
                {
                    if (_services[0].Filter.Contains("?$"))
                        serviceCall += _services[0].Filter;
                    else
                        serviceCall += "?$filter=" + HttpUtility.UrlEncode(_services[0].Filter);
                }
                else
                    serviceCall += "?$top=5";


                foreach (GlobalVariable item in Map.RuntimeVariables)
                {
                    if (serviceCall.Contains(item.Name))
                        serviceCall = serviceCall.Replace(item.Name, item.Value);
                }

                var response = MsNavConnector.WebHelper.CallService(0, serviceCall, string.Empty, string.Empty, false);

                JsonHelper.AddRecordToTableFromJson(table, response, "value");

                RoutineHelper.ReplaceInvalidColumnName(table);
                return true;
            }

            // Type 2 loads each service with "?$top=100" when it has no filter, then runs the join
            // query over those rows.
            BuildDataTable(out table, 2);
            RoutineHelper.ReplaceInvalidColumnName(table);
            return true;
        }

        /// <summary>
        /// The queryString argument is not used; one service gives the empty metadata-shaped table,
        /// several run BuildDataTable with type 1, which loads empty tables and runs the query only
        /// to obtain its columns.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            if (_services.Count == 1)
            {
                table = NavEdmxHelper.BuildEmptyTable(MsNavConnector.Entities.First(x => x.Name == _services[0].Name));
            }
            else
                BuildDataTable(out table, 1);

            RoutineHelper.ReplaceInvalidColumnName(table);
            return true;
        }

        /// <summary>
        /// Type selects how much is read: 1 sends no requests, 2 adds "?$top=100" to services
        /// without a filter, and 3 reads everything; types 2 and 3 both follow next links. Each
        /// table is written to the runner's store, the query text is rewritten to the store's table
        /// names and run, and the runner is always disposed.
        /// </summary>
        private void BuildDataTable(out DataTable table, int type)
        {
            // Without a query there is no way to combine the loaded tables.
            if (String.IsNullOrEmpty(QueryText))
                throw new Exception("Please link the entities before you continue.");

            DataTable dataTable = new DataTable("MainTable");
            DataSetQueryHelper runner = new DataSetQueryHelper();
            try
            {
                int counter = 0;

                foreach (var item in Services)
                {
                    _currentItemForFail = item;

                    DataTable tableToFill = NavEdmxHelper.BuildEmptyTable(MsNavConnector.Entities.First(x => x.Name == item.Name));

                    if (type == 2 || type == 3)
                    {
                        string serviceCall = string.Format("Company('{0}')/{1}", Uri.EscapeDataString((_company ?? string.Empty).Replace("'", "''")), item.Name);

                        if (!String.IsNullOrEmpty(item.Filter))
                        {
                            if (item.Filter.Contains("?$"))
                                serviceCall += item.Filter;
                            else
                                serviceCall += "?$filter=" + HttpUtility.UrlEncode(item.Filter);
                        }
                        else if (type == 2)
                            serviceCall += "?$top=100";

                        var response = MsNavConnector.WebHelper.CallService(0, serviceCall, string.Empty, string.Empty, false);

                        JsonHelper.AddRecordToTableFromJson(tableToFill, response, "value");

                        JToken nextLink = JObject.Parse(response)["@odata.nextLink"];

                        if (nextLink != null)
                            AddAllPages(tableToFill, nextLink.ToString());
                    }

                    // The table is named from the service name with invalid characters replaced
                    // before its structure and rows go into the store.
                    tableToFill.TableName = RoutineHelper.ReplaceInvalidColumnName(item.Name);
                    runner.AddTableToSql(tableToFill);
                    runner.AddDataToSql(tableToFill);
                    counter++;
                }

                // Cleared here so that an error from the query itself is reported without a
                // service name.
                _currentItemForFail = null;

                string queryString = QueryStringCustomLogic(QueryText);

                // The query text is rewritten using the runner's table list before it is run.
                queryString = GetParsedQuery(runner, queryString);

                dataTable = runner.GetDataFromQuery(queryString, false);

                RoutineHelper.ReplaceInvalidColumnName(dataTable);
            }
            catch (Exception ex)
            {
                // Only the caught exception's message is carried into the new exception, prefixed
                // with the failing service name when one is set.
                if (_currentItemForFail != null)
                    throw new Exception(String.Format("Failed to get data from multiple sources: Data Source {0} - {1} ", _currentItemForFail.Name, ex.Message));
                throw new Exception("Failed to get data from multiple sources: " + ex.Message);
            }
            finally
            {
                runner.Dispose();
            }

            table = dataTable;
        }

        /// <summary>
        /// Appends one page, then calls itself with that page's next link until a page has none.
        /// For three pages, the caller reads page one and this method runs twice: once for page two
        /// and once for page three, which ends the chain.
        /// </summary>
        private void AddAllPages(DataTable dt, string nextLink)
        {
            var response = MsNavConnector.WebHelper.CallService(0, nextLink, string.Empty, string.Empty, true);
            JsonHelper.AddRecordToTableFromJson(dt, response, "value");

            JToken token = JObject.Parse(response)["@odata.nextLink"];

            if (token == null)
                return;

            AddAllPages(dt, token.ToString());
        }

        /// <summary>
        /// Only the query text is cleared, and only when includeQuery is true; company and services
        /// stay unchanged.
        /// </summary>
        public void ClearData(bool includeQuery = false)
        {
            if (includeQuery)
            {
                QueryText = String.Empty;
            }
        }

        /// <summary>
        /// Each key in the runner's table list is replaced with its value as a whole word, in list
        /// order. The \b anchors keep a key from matching inside a longer name, so the key "Item"
        /// leaves "ItemLedger" unchanged.
        /// </summary>
        private string GetParsedQuery(DataSetQueryHelper helper, string query)
        {
            string queryString = query;

            foreach (KeyValuePair<string, string> table in helper.TableList)
            {
                queryString = Regex.Replace(queryString, String.Format("\\b{0}\\b", table.Key), table.Value);
            }

            return queryString;
        }

        /// <summary>
        /// After a run the service list is replaced with an empty one; the data and error tables
        /// are not used.
        /// </summary>
        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            _services = new List<MsNavOdataDatasourceService>();
        }

        /// <summary>
        /// Tables are added in offline mode inside one BeginUpdate/EndUpdate batch, then the
        /// designer is switched to an event provider whose GetFields handler supplies each table's
        /// columns when they are needed.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.UseAltNames = true;
            queryBuilder.OfflineMode = true;
            queryBuilder.QuoteAllIdentifiers = false;
            queryBuilder.MetadataProvider = null;

            queryBuilder.MetadataContainer.BeginUpdate();
            try
            {
                foreach (MsNavOdataDatasourceService item in Services)
                {
                    // Spaces are removed and the name is bracketed, while the alt name keeps the
                    // original: "Sales Line" becomes "[SalesLine]" shown as "Sales Line".
                    MetadataTable metadataTable = queryBuilder.MetadataContainer.AddTable("", String.Format("[{0}]", item.Name.Replace(" ", "")), false, null);
                    metadataTable.AltName = item.Name;
                }
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }

            queryBuilder.OfflineMode = false;
            queryBuilder.MetadataProvider = new EventMetadataProvider();
            queryBuilder.UnionNavBarVisible = false;
            queryBuilder.CriteriaListOptions.AggregateColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingColumnWidth = 0;
            queryBuilder.CriteriaListOptions.GroupingTypeColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortOrderColumnWidth = 0;
            queryBuilder.CriteriaListOptions.SortTypeColumnWidth = 0;
            queryBuilder.AllowSelectTop = false;

            // This provider, with the GetFields handler attached, replaces the one assigned a few
            // lines earlier and is the one left in place.
            var provider = new EventMetadataProvider();
            provider.GetFields += new GetFieldNamesEventHandler(QueryBuilderGetFields);

            queryBuilder.MapDetails = String.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
            queryBuilder.MetadataProvider = provider;
        }

        void QueryBuilderGetFields(BaseMetadataProvider metadataprovider, MetadataObject metadataobject)
        {
            // The entity whose name without spaces equals the qualified name, with or without
            // brackets, is chosen, so "[SalesLine]" and "SalesLine" both match "Sales Line"; First
            // throws when nothing matches.
            var service = MsNavConnector.Entities.Where(t => t.Name.Replace(" ", "") == metadataobject.FullName.QualifiedName || t.Name.Replace(" ", "") == metadataobject.FullName.QualifiedName.Replace("[", "").Replace("]", "")).First();
            if (service != null)
            {
                // Entity fields are loaded from the connector's metadata only the first time they
                // are asked for.
                if (service.Fields == null)
                    MsNavConnector.EdmxHelper.AddServiceProperties(service);

                foreach (EdmxField property in service.Fields)
                {
                    // Field names are cleaned the same way as data table columns, while the alt
                    // name and type keep the entity's values.
                    MetadataField metadataField = ((MetadataTable)metadataobject).Fields.AddField(RoutineHelper.ReplaceInvalidColumnName(property.Name));
                    metadataField.AltName = property.Name;
                    metadataField.FieldTypeName = property.FieldType;
                }
            }
        }

        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return String.Empty;
        }

        public override bool AllowModify
        {
            get { return true; }
        }

        /// <summary>
        /// Only data sources with two or more services have a query that can be edited.
        /// </summary>
        public override bool RequiredForModify()
        {
            if (_services.Count < 2)
                throw new Exception("You can only modify data sources that have more than one service linked.");
            return true;
        }

        /// <summary>
        /// Refreshes and saves the connector's metadata, then requires every service name to be
        /// among the top-level (non-child) entities.
        /// </summary>
        public override void ValidateImportDataSource(bool isImport)
        {
            MsNavConnector.SetMetaData();
            MsNavConnector.Save();

            DataTable services = new DataTable("Services");
            services.Columns.Add("Name");

            foreach (EdmxEntity item in MsNavConnector.Entities.Where(x => !x.IsChild))
            {
                services.Rows.Add(new object[] { item.Name });
            }

            foreach (MsNavOdataDatasourceService item in Services)
            {
                try
                {
                    // Quotes are doubled to keep the filter expression valid, so "O'Brien" becomes
                    // 'O''Brien'; a null name is looked up as empty. When nothing matches,
                    // indexing the empty result throws, and that becomes the "does not exist"
                    // message.
                    DataRow row = services.Select(String.Format("Name = '{0}'", (item.Name ?? string.Empty).Replace("'", "''")))[0];
                }
                catch (Exception)
                {
                    throw new Exception(String.Format("The service {0} does not exist in the NAV system.", item.Name));
                }
            }

        }

        public override void ValidateExportDataSource() { }

        /// <summary>
        /// The company must equal a Name value in the server's company list exactly; otherwise one
        /// invalid tenant is returned, carrying the company as both name and technical name. An
        /// empty list means the company was found.
        /// </summary>
        public override List<Import.InvalidTenant> ValidateDataSource()
        {
            DataTable dt = MsNavConnector.WebHelper.GetCompanies();
            List<Import.InvalidTenant> invalidTenants = new List<Import.InvalidTenant>();

            if (!dt.Rows.Cast<DataRow>().Any(row => row["Name"].ToString() == Company))
            {
                invalidTenants.Add(new Import.InvalidTenant
                {
                    Name = Company,
                    TechnicalName = Company,
                    Server = "NAV Odata",
                    TenantType = typeof(MsNavOdataTenant).ToString()
                });
            }

            return invalidTenants;
        }


        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override string GetDataSourceDetails()
        {
            return string.Empty;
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

        public override void UpdateDataSourceTenants(IList<Import.InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(List<Import.ImportMapping> mapping)
        {
        }

        /// <summary>
        /// Entries are checked in order against the current Company, so after one rename a later
        /// entry matching the new name applies as well.
        /// </summary>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach (var tenant in invalidImportObject.InvalidTenants)
            {
                if (Company == tenant.TechnicalName)
                    Company = tenant.NewTechnicalName;
            }
        }

        /// <summary>
        /// A global variable is added once for each service whose filter uses its name, so a
        /// variable used by two services appears twice.
        /// </summary>
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> returnList = new List<MapVariable>();

            foreach (MsNavOdataDatasourceService service in Services)
            {
                foreach (GlobalVariable global in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
                {
                    if (ScSystemHelper.IsValueInScript(global.Name, service.Filter))
                        returnList.Add(new MapVariable(global, Map) { Value = global.Value });
                }
            }

            return returnList;
        }

        /// <summary>
        /// These getter-only properties have no initializer and no constructor sets them, so both
        /// always read false.
        /// </summary>
        public override bool AllowConnectionClose { get; }
        public override bool AllowLocal { get; }

        #endregion
    }

    /// <summary>
    /// One entity set chosen for the data source; its Name must match an entity the connector
    /// knows, and Filter is an optional filter expression or query option text.
    /// </summary>
    public class MsNavOdataDatasourceService : EntityBase
    {
        private Guid _id;
        private string _name;
        private string _entityType;
        private MsNavOdataDatasource _msNavOdataDatasource;
        private string _filter;

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [DataMember]
        public string EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }
        [DataMember]
        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        [DataMember]
        public MsNavOdataDatasource MsNavOdataDatasource
        {
            get { return _msNavOdataDatasource; }
            set { _msNavOdataDatasource = value; }
        }


        /// <summary>
        /// Name, entity type and filter start empty; Id and the parent data source are left
        /// unchanged.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _name = string.Empty;
            _entityType = string.Empty;
            _filter = string.Empty;
        }

        /// <summary>
        /// Name and entity type are both required; the filter may stay empty.
        /// </summary>
        public override bool CheckRequired()
        {
            if(String.IsNullOrEmpty(_name) || String.IsNullOrEmpty(_entityType))
                return false;

            return true;
        }

    }
}
