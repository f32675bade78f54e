/*
 * Runs a user-written SQL query against the accounting database, either directly over ODBC using
 * the connection string or by posting a JSON snapshot of this source to a local agent. The
 * connection string comes from a shared defaults record when a defaults id is set, and from the
 * stored field otherwise. Before each direct run, runtime variable names in the query text are
 * replaced with their values. On import and export, the query's system-database prefixes are
 * rewritten between the portable name DYNAMICS and the connector's actual name, and
 * CurrentDynamicsDB records which name the text currently uses. The query builder is first filled
 * from a static container, then switched to an event provider that loads each table's fields with
 * their descriptions when needed.
 */
namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    using lanleRa.PelroTec.Engine;
    using lanleRa.PelroTec.Engine.Encryption;
    using lanleRa.PelroTec.Engine.Import;
    using lanleRa.PelroTec.Engine.QueryBuilder;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Web.Script.Serialization;

    /// <summary>
    /// Serialized as a data contract. DataSource is also marked for encryption, so the connection
    /// string does not persist in plain form.
    /// </summary>
    [DataContract]
    [DataSource("Microsoft Dynamics GP Query", true, false, false, "gp_source.png")]
    public class MsGPQueryDataSource : BulkDataSourceBase
    {
        /// <summary>
        /// The encrypted connection string for the database.
        /// </summary>
        private string _dataSource;
        /// <summary>
        /// Kept on the instance so that the GetFields handler attached in SetQueryBuilder stays
        /// tied to this source.
        /// </summary>
        private EventMetadataProvider _eventMetadataProvider;
        /// <summary>
        /// Id of the defaults record. When it is null or empty, no defaults apply.
        /// </summary>
        private string _gpQueryDefault;
        /// <summary>
        /// Database name that the query text currently uses in its ".dbo." prefixes. An empty value
        /// reads back as DYNAMICS.
        /// </summary>
        private string _currentDynamicsDB;

        /// <summary>
        /// The connection string, taken from the query defaults when they are set.
        /// </summary>
        [DataMember, Encryption]
        public virtual string DataSource 
        { 
            get 
            { 
                // When a defaults id is set, the stored field is ignored on read even though the
                // setter still writes it.
                if(MsGpQueryDataSourceDefault == null)
                    return this._dataSource;
                else
                    return MsGpQueryDataSourceDefault.ConnectionString;
            }
            set
            {
                this._dataSource = value;
            }
        }

        [DataMember]
        public virtual string CurrentDynamicsDB
        {
            get
            {
                if (String.IsNullOrEmpty(_currentDynamicsDB))
                {
                    return "DYNAMICS";
                }
                else
                {
                    return this._currentDynamicsDB;
                }
            }
            set
            {
                this._currentDynamicsDB = value;
            }
        }

        [DataMember]
        public virtual string GpQueryDefaultId
        {
            get { return _gpQueryDefault; }
            set
            {
                this._gpQueryDefault = value;
            }
        }

        /// <summary>
        /// Gets the query defaults for this data source.
        /// </summary>
        public virtual MsGpQueryDataSourceDefault MsGpQueryDataSourceDefault
        {
            get
            {
                if (String.IsNullOrEmpty(_gpQueryDefault))
                    return null;

                // The record is looked up again on every read. Nothing is cached.
                return MsGpQueryDataSourceDefault.Get<MsGpQueryDataSourceDefault>(_gpQueryDefault);
            }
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
                return false;
            }
        }

        public override bool AllowLocal
        {
            get
            {
                return true;
            }
        }

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MsGPQueryDataSource() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public MsGPQueryDataSource(Map map) : this() { this.Map = map; }

        #endregion

        #region Methods

        public override void ValidateImportDataSource(bool isImport)
        {
            // Only a prefix that follows a space or a comma is rewritten. For example, with
            // isImport true and DynamicsDbName "DB2", " DYNAMICS.dbo.T" becomes " DB2.dbo.T", but
            // a prefix after a newline or a bracket is left as it is. An import assumes the text
            // uses DYNAMICS, while any other call assumes CurrentDynamicsDB.
            this.QueryText = this.QueryText.Replace($" {(isImport ? "DYNAMICS" : CurrentDynamicsDB)}.dbo.", $" {MsGpConnector.Instance.DynamicsDbName}.dbo.").Replace($",{(isImport ? "DYNAMICS" : CurrentDynamicsDB)}.dbo.", $",{MsGpConnector.Instance.DynamicsDbName}.dbo.");
            // Records the new name so that a later export knows which prefix to turn back into
            // DYNAMICS.
            this.CurrentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
        }

        public override void ValidateExportDataSource()
        {
            // This is the reverse of the import rewrite, with the same space-or-comma rule. It
            // leaves the text on the portable name DYNAMICS.
            this.QueryText = this.QueryText.Replace($" {CurrentDynamicsDB}.dbo.", $" DYNAMICS.dbo.").Replace($",{CurrentDynamicsDB}.dbo.", $",DYNAMICS.dbo.");
            this.CurrentDynamicsDB = "DYNAMICS";
        }

        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        public override string GetDataSourceDetails()
        {
            string connectString = this.DataSource;
            string[] secureParams = new [] { "PWD", "PASSWORD", "UID" };

            foreach (string secureParam in secureParams)
            {
                // The search ignores case and finds only the first occurrence of each name.
                int indexOfSecureParam = connectString.IndexOf(secureParam, StringComparison.OrdinalIgnoreCase);

                if (indexOfSecureParam == -1)
                {
                    continue;
                }

                // The offset keeps the name plus the character after it, normally "=".
                // For example, "S=a;UID=sa;PWD=p1;" becomes "S=a;UID=sa;PWD=xxx;" on the PWD pass
                // and then "S=a;UID=xxx;PWD=xxx;" on the UID pass.
                string leftPart = connectString.Substring(0, indexOfSecureParam + secureParam.Length + 1);
                string rigthPart = connectString.Substring(indexOfSecureParam + secureParam.Length + 1, connectString.Length - (indexOfSecureParam + secureParam.Length + 1));
                int indexOfSemicolonSign = rigthPart.IndexOf(";");
                if (indexOfSemicolonSign == -1)
                {
                    // With no later semicolon, the value runs to the end of the string, so
                    // everything after the name is replaced.
                    connectString = leftPart + "xxx";
                    continue;
                }
                connectString = leftPart + "xxx" + rigthPart.Substring(indexOfSemicolonSign, rigthPart.Length - indexOfSemicolonSign);
            }

            // A query of 100 characters or more is cut to its first 99 characters followed by
            // "...".
            return "DataSource: " + connectString + Environment.NewLine + "Query: " + (this.QueryText.Length < 100 ? this.QueryText : this.QueryText.Substring(0, 99) + "...");
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {

        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {

        }

        /// <summary>
        /// Unlinks the defaults, so DataSource reads the now-empty field, and aligns
        /// CurrentDynamicsDB with the connector's database. Base setup runs last.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            this._dataSource = string.Empty;
            this._gpQueryDefault = string.Empty;
            this._currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;

            base.HandleDerivedSetup();
        }

        public override bool BuildData(out DataTable table)
        {
            table = null;
            // Variables are substituted only on this direct ODBC path. The local paths send the
            // raw JSON snapshot instead.
            string usequery = QueryStringCustomLogic(this.QueryText);
            table = RoutineHelper.FillTableFromODBC(DataSource, usequery);

            return true;
        }

        public override bool BuildDataLocal(out DataTable table, out string error)
        {
            // Every local call sends the GetDataSourceJson snapshot to the agent's GetData
            // endpoint, starting at step 0 and taking up to MaximumRequestedRecords. Any non-empty
            // error is rethrown as an exception, so the method returns true only on success.
            var localServer = (ConnectorInstance as MsGpInstance).LocalServer;
            var serviceUrl = localServer.ServerUrl + "/MsGp/GetData?step={0}&take={1}";
            var serviceContent = GetDataSourceJson();

            LocalHelper.GetDataFromLocal(serviceUrl, serviceContent, localServer.Username, localServer.Password, localServer.Domain, 0, localServer.MaximumRequestedRecords, out error, out table, false);

            if (error != string.Empty)
            {
                throw new Exception(error);
            }

            return true;
        }

        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;
            var usequery = "";
            // A query that already contains "select top" is run unchanged and so returns its rows.
            // Any other query has its select rewritten to "select top 0" through a
            // case-insensitive match, so only the columns come back.
            if (this.QueryText.ToLower().Contains("select top"))
                usequery = QueryStringCustomLogic(QueryText);
            else
            {

                usequery = QueryStringCustomLogic(GPQueryHelper.ReplaceSelect(QueryText, @"select ", "select top 0 ", StringComparison.InvariantCultureIgnoreCase));
            }
            table = RoutineHelper.FillTableFromODBC(DataSource, usequery);

            return true;
        }

        public override bool BuildSchemaLocal(out DataTable table, string queryString, out string error)
        {
            var localServer = (ConnectorInstance as MsGpInstance).LocalServer;
            var serviceUrl = localServer.ServerUrl + "/MsGp/GetData?step={0}&take={1}";
            var serviceContent = GetDataSourceJson();

            // Compared with the data preview, the schema preview passes a preview count of 0 and
            // true as the final flag.
            LocalHelper.GetPreviewFromLocal(serviceUrl, serviceContent, localServer.Username, localServer.Password, localServer.Domain, 0, localServer.MaximumRequestedRecords, 0, out error, out table, true);

            if (error != string.Empty)
            {
                throw new Exception(error);
            }

            return true;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            // Runs the full query through BuildData, so the direct preview is not limited by
            // PreviewCount.
            this.BuildData(out table);

            return true;
        }

        public override bool BuildDataPreviewLocal(out DataTable table, out string error)
        {
            var localServer = (ConnectorInstance as MsGpInstance).LocalServer;
            var serviceUrl = localServer.ServerUrl + "/MsGp/GetData?step={0}&take={1}";
            var serviceContent = GetDataSourceJson();

            // A PreviewCount of 0 falls back to 10 rows.
            LocalHelper.GetPreviewFromLocal(serviceUrl, serviceContent, localServer.Username, localServer.Password, localServer.Domain, 0, localServer.MaximumRequestedRecords, PreviewCount == 0 ? 10 : PreviewCount, out error, out table, false);

            if (error != string.Empty)
            {
                throw new Exception(error);
            }

            return true;
        }

        public override string QueryStringCustomLogic(string query)
        {
            // Applies plain text replacement for each runtime variable in turn. For example, the
            // name "V1" with the value "X" turns "where c = 'V1'" into "where c = 'X'". Any
            // occurrence of the name inside other text is replaced too.
            return Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        /// <summary>
        /// Validates the query string for preview..
        /// </summary>
        public override bool ValidateQueryString()
        {
            return true;
        }

        public override string HandleDefaultQueryString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Sets up the query builder control.
        /// </summary>
        /// <param name="queryBuilder">Query Builder control</param>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            // Adds the map name to the query control.
            queryBuilder.MapDetails =
                $"Map: {Map.Id} - {Map.MapDescription}";

            // The container updates are bracketed by BeginUpdate and EndUpdate, and the finally
            // block makes sure EndUpdate runs even if filling the container throws.
            try
            {
                queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                queryBuilder.UseAltNames = true;
                // Offline mode stays on while the static metadata is loaded. Afterwards the
                // builder goes online with an event provider that fetches fields on demand.
                queryBuilder.OfflineMode = true;
                queryBuilder.QuoteAllIdentifiers = false;
                queryBuilder.MetadataProvider = null;

                queryBuilder.MetadataContainer.BeginUpdate();

                this.FillQueryContainer(queryBuilder);

                queryBuilder.OfflineMode = false;
                this._eventMetadataProvider = new EventMetadataProvider();
                // Each call creates a new provider and replaces the previous one on the builder.
                this._eventMetadataProvider.GetFields += this._eventMetadataProvider_GetFieldsForGP;
                queryBuilder.MetadataProvider = this._eventMetadataProvider;
            }
            finally
            {
                queryBuilder.MetadataContainer.EndUpdate();
            }
        }

        /// <summary>
        /// do actual custom initialization of the querybuilder container
        /// </summary>
        private void FillQueryContainer(QueryBuilder queryBuilder)
        {
            GPQueryHelper.FillMetaDataContainer(queryBuilder.MetadataContainer);

        }

        /// <summary>
        /// Handles the GP specific logic for filling table/view/column metadata
        /// </summary>
        private void _eventMetadataProvider_GetFieldsForGP(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
        {

            // Reads LongDescription as a number, which fails on a non-numeric value or one outside
            // the Int16 range, and passes ShortDescription alongside it. Both values come from the
            // container filled by FillMetaDataContainer. The fields are sorted by name, and each
            // description becomes the field's alternate name, which the builder shows because
            // UseAltNames is set.
            var tableFields = GPQueryHelper.GetTableFields(Convert.ToInt16(metadataObject.LongDescription), metadataObject.ShortDescription);
            RoutineHelper.SortDataTable(tableFields, "FieldName");
            foreach (DataRow dr in tableFields.Rows)
                metadataObject.Fields.AddField(dr["FieldName"].ToString().Trim()).AltName = dr["FieldDescription"].ToString().Trim();
        }

        public override bool CheckRequired()
        {
            // A run needs both a connection string and query text.
            if ((string.IsNullOrEmpty(this.DataSource)) || (QueryText == string.Empty))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Modifying the source needs only the connection string.
        /// </summary>
        public override bool RequiredForModify()
        {
            if ((string.IsNullOrEmpty(this.DataSource)))
                return false;
            else
                return true;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {

        }

        public override string GetDataSourceJson()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // This snapshot is the request body for every local-agent call.
            return serializer.Serialize(new MsGpQueryDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/GpQueryDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> mapVariables = new List<MapVariable>();

            // Checks every global variable in the setup and keeps those whose name appears in the
            // query text, copying each one's current value into the map variable.
            IList<GlobalVariable> globalVariables = lanleRa.PelroTec.Engine.SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables();
            foreach (GlobalVariable globalVariable in globalVariables)
            {
                if (ScSystemHelper.IsValueInScript(globalVariable.Name, this.QueryText))
                    mapVariables.Add(new MapVariable(globalVariable, Map){Value = globalVariable.Value});
            }

            return mapVariables;
        }

        #endregion My Methods
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>();
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }
    }
}
