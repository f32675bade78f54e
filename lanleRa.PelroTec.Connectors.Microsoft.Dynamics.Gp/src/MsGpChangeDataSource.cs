/*
 * Captures row changes in an accounting company database for one map and hands them to integration
 * runs. HandleFinalization drops this map's triggers, ensures the per-table track table exists,
 * recreates the insert, update and delete triggers that are switched on, and grants access. Each
 * trigger writes the affected DEX_ROW_ID, an action code and up to ten index key values, tagged
 * with this map's MapId, so several maps can share one track table. GetData creates the track
 * table if needed, substitutes runtime variables and runs the query against the company in
 * InterCompanyId. UpdateSource marks each row's Sequence processed, and the maintenance methods
 * purge aged rows and drop track tables and triggers that no data source references.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using DataSourceBase = lanleRa.PelroTec.Engine.DataSourceBase;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    /// <summary>
    /// Change data source bound to one map, one company database and one physical table; series 7
    /// sources are qualified with the DynamicsDbName database for their track table, catalog
    /// lookups and maintenance statements.
    /// </summary>
    [DataSource("Microsoft GP Change Data Source", true, false, false,@"gp_ch_source.png")]
    public class MsGPChangeDataSource : ChangeDataSourceBase , IMsGpDataSource
    {
        /// <summary>
        /// Company database id passed to every GPQueryHelper call, so it selects where the track
        /// table, triggers and queries run.
        /// </summary>
        string _interCompanyId;
        int _productId;
        /// <summary>
        /// Holds -1 until set; the value 7 switches track-table, catalog and maintenance statements
        /// to the DynamicsDbName database.
        /// </summary>
        int _series;
        string _tablePhysicalName;
        /// <summary>
        /// Database name currently embedded in QueryText, EntityTechnicalName and
        /// _tablePhysicalName; the validate methods rewrite those strings from this name to another
        /// one.
        /// </summary>
        string _currentDynamicsDB;

        /// <summary>
        /// Comma-separated column names; when non-empty, the update trigger fires its body only if
        /// one of these columns was updated.
        /// </summary>
        string _filterFields;

        public virtual string InterCompanyId
        {
            get
            {
                return _interCompanyId;
            }
            set
            {
                _interCompanyId = value;
            }
        }

        public virtual string CurrentDynamicsDB
        {
            get
            {
                // An unset name reads as "DYNAMICS", the neutral name ValidateExportDataSource
                // writes, so imported definitions without a stored name are still rewritten by
                // ValidateImportDataSource.
                return string.IsNullOrEmpty(_currentDynamicsDB) ? "DYNAMICS" : _currentDynamicsDB;
            }
            set
            {
                _currentDynamicsDB = value;
            }
        }

        /// <summary>
        /// FilterFields is the only member here marked DataMember.
        /// </summary>
        [DataMember]
        public virtual string FilterFields
        {
            get
            {
                return _filterFields;
            }
            set
            {
                _filterFields = value;
            }
        }

        public virtual int ProductID
        {
            get
            {
                return _productId;
            }
            set
            {
                _productId = value;
            }
        }

        public virtual int Series
        {
            get
            {
                return _series;
            }
            set
            {
                _series = value;
            }
        }

        public virtual string TablePhysicalName
        {
            get
            {
                return _tablePhysicalName;
            }
            set
            {
                _tablePhysicalName = value;
            }
        }

        public override bool AllowModify { get { return true; } }
        public override bool AllowConnectionClose { get { return false; } }
        public override bool AllowLocal { get { return true; } }

        public MsGPChangeDataSource()
        {
        }

        /// <summary>
        /// Map supplies the Id used in trigger names, the MapId filter of every query and the
        /// runtime variables.
        /// </summary>
        public MsGPChangeDataSource(Map map)
        {
            this.Map = map;
        }

        /// <summary>
        /// On import the source text uses "DYNAMICS"; otherwise it uses the name last recorded.
        /// Either way, that name is swapped for this installation's DynamicsDbName. For example,
        /// with isImport true and DynamicsDbName "X", " DYNAMICS.dbo.T" in QueryText becomes "
        /// X.dbo.T".
        /// </summary>
        public override void ValidateImportDataSource(bool isImport)
        {
            // Only matches preceded by a space or a comma are rewritten, so a database name that
            // happens to end another identifier is left alone.
            QueryText = QueryText.Replace(string.Format(" {0}.dbo.", (isImport ? "DYNAMICS" : CurrentDynamicsDB)), string.Format(" {0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
            QueryText = QueryText.Replace(string.Format(",{0}.dbo.", (isImport ? "DYNAMICS" : CurrentDynamicsDB)), string.Format(",{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
            // The entity and physical table names start with the database prefix, so no leading
            // separator is required here.
            EntityTechnicalName = EntityTechnicalName.Replace(string.Format("{0}.dbo.", (isImport ? "DYNAMICS" : CurrentDynamicsDB)), string.Format("{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
            _tablePhysicalName = _tablePhysicalName.Replace(string.Format("{0}.dbo.", (isImport ? "DYNAMICS" : CurrentDynamicsDB)), string.Format("{0}.dbo.", MsGpConnector.Instance.DynamicsDbName));
            // Recording the new name lets a later validate call find the text it must replace.
            CurrentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
        }

        /// <summary>
        /// Reverses ValidateImportDataSource by putting the neutral "DYNAMICS" name back into the
        /// same four places, so an exported definition does not carry this installation's database
        /// name.
        /// </summary>
        public override void ValidateExportDataSource()
        {
            QueryText = QueryText.Replace(string.Format(" {0}.dbo.", CurrentDynamicsDB), " DYNAMICS.dbo.");
            QueryText = QueryText.Replace(string.Format(",{0}.dbo.", CurrentDynamicsDB), ",DYNAMICS.dbo.");
            EntityTechnicalName = EntityTechnicalName.Replace(string.Format("{0}.dbo.", CurrentDynamicsDB), "DYNAMICS.dbo.");
            _tablePhysicalName = _tablePhysicalName.Replace(string.Format("{0}.dbo.", CurrentDynamicsDB), "DYNAMICS.dbo.");
            CurrentDynamicsDB = "DYNAMICS";
        }

        /// <summary>
        /// Returns an empty list when the company is reachable and one InvalidTenant otherwise. Any
        /// exception is caught, including ToUpper on a null id and a failed name lookup.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            var invalidTenants = new List<InvalidTenant>();
            try
            {
                // Only the id is upper-cased before the comparison. A match means the source
                // targets the DynamicsDbName database itself, which needs no company lookup.
                if (_interCompanyId.ToUpper() == MsGpConnector.Instance.DynamicsDbName)
                {
                    return invalidTenants;
                }

                GPQueryHelper.GetCompanyName(_interCompanyId);                
            }
            catch
            {
                // The failing id fills both Name and TechnicalName, so
                // UpdateDataSource(InvalidImportObject) can match it later and swap in
                // NewTechnicalName.
                invalidTenants.Add(new InvalidTenant
                {
                    Name = _interCompanyId,
                    TechnicalName = _interCompanyId,
                    TenantType = typeof(MsGpTenant).ToString(),
                    Server = MsGpConnector.Instance.Server
                });
            }
            return invalidTenants;
        }

        /// <summary>
        /// Always returns exactly one tenant, the current company on the connector's server.
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            IList<TenantBase> tenants = new List<TenantBase>
            {
                new MsGpTenant
                {
                    Name = _interCompanyId,
                    TechnicalName = _interCompanyId,
                    ServerName = MsGpConnector.Instance.Server                    
                }
            };
            return tenants;
        }

        /// <summary>
        /// Builds a multi-line summary. The action list joins the enabled events with ", "; for
        /// example, ForCreate false with ForUpdate and ForDelete true gives "Actions: Update,
        /// Delete".
        /// </summary>
        public override string GetDataSourceDetails()
        {
            var actions = new StringBuilder();
            if (ForCreate)
            {
                actions.Append("Create");
            }

            if (ForUpdate)
            {
                if (actions.Length == 0)
                {
                    actions.Append("Update");
                }
                else
                {
                    actions.Append(", Update");
                }
            }

            if (ForDelete)
            {
                if (actions.Length == 0)
                {
                    actions.Append("Delete");
                }
                else
                {
                    actions.Append(", Delete");
                }
            }

            var details = new StringBuilder();

            details.Append("Company: " + GPQueryHelper.GetCompanyName(_interCompanyId) + Environment.NewLine);
            // Convert.ToInt16 throws OverflowException when ProductID or Series is outside the
            // short range.
            details.Append("Product: " + GPQueryHelper.GetProductName(Convert.ToInt16(ProductID)).Trim() + Environment.NewLine);
            details.Append("Series: " + GPQueryHelper.GetSeriesName(Convert.ToInt16(ProductID), Convert.ToInt16(Series)).Trim() + Environment.NewLine);
            details.Append("Table: " + GPQueryHelper.GetNiceTableName(Convert.ToInt16(ProductID), TablePhysicalName).Trim() + Environment.NewLine);
            details.Append("Actions: " + actions.ToString());

            return details.ToString();
        }

        /// <summary>
        /// Each tenant overwrites the id, so the last entry's NewTechnicalName wins; an empty list
        /// leaves the id unchanged.
        /// </summary>
        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
            foreach (InvalidTenant tenant in tenants)
            {
                _interCompanyId = tenant.NewTechnicalName;                
            }
        }

        /// <summary>
        /// The first mapping whose source matches the id applies, so mappings do not chain:
        /// A→B then B→C turn A into B.
        /// </summary>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            foreach (ImportMapping kvp in mapping)
            {
                if (kvp.SourceTenant == _interCompanyId)
                {
                    _interCompanyId = kvp.TargetTenant;
                    break;
                }
            }
        }

        /// <summary>
        /// Replaces the id only when it equals a reported TechnicalName; the first match applies.
        /// </summary>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            foreach (InvalidTenant newTenant in invalidImportObject.InvalidTenants)
            {
                if (_interCompanyId == newTenant.TechnicalName)
                {
                    _interCompanyId = newTenant.NewTechnicalName;
                    break;
                }
            }
        }

        /// <summary>
        /// Resets every field to the empty state that CheckRequired and RequiredForModify test for
        /// (-1 ids, empty strings), and records the local DynamicsDbName as the current name.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _interCompanyId = string.Empty;
            _productId = -1;
            _series = -1;
            _tablePhysicalName = string.Empty;
            _currentDynamicsDB = MsGpConnector.Instance.DynamicsDbName;
            _filterFields = string.Empty;

            base.HandleDerivedSetup();
        }

        /// <summary>
        /// Runs the full query text through GetData, which also creates the track table on first
        /// use.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = null;
            table = GetData(QueryText);
            return true;
        }

        /// <summary>
        /// Sends the serialized definition to the local server's MsGp/GetData action, starting at
        /// step 0 and capped at the server's MaximumRequestedRecords. A non-empty error text is
        /// raised as an exception.
        /// </summary>
        public override bool BuildDataLocal(out DataTable table, out string error)
        {
            var server = (this.ConnectorInstance as MsGpInstance).LocalServer;

            var action = server.ServerUrl + "/MsGp/GetData?step={0}&take={1}";
            var dataSourceJson = GetDataSourceJson();

            LocalHelper.GetPreviewFromLocal(action, dataSourceJson, server.Username, server.Password, server.Domain,
                                            0, server.MaximumRequestedRecords, 0, out error, out table, false);
            if (error != string.Empty)
            {
                throw new Exception(error);
            }

            return true;
        }

        /// <summary>
        /// Returns column structure only. Each select is rewritten to "select top 0", so the query
        /// still runs but yields no rows.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;
            if (queryString == null || queryString == string.Empty)
            {
                // The default query text is rewritten case-insensitively through
                // GPQueryHelper.ReplaceSelect.
                table = GetData(GPQueryHelper.ReplaceSelect(QueryText, @"select ", @"select top 0 ", StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                // A supplied query uses a plain Replace, so every lowercase "select" is rewritten
                // and other casings are left as they are.
                table = GetData(queryString.Replace("select", "select top 0"));
            }

            return true;
        }

        public override bool BuildSchemaLocal(out DataTable table, string queryString, out string error)
        {
            return base.BuildSchemaLocal(out table, queryString, out error);
        }

        /// <summary>
        /// Preview returns the same full result as BuildData.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            BuildData(out table);
            return true;
        }

        public override bool BuildDataPreviewLocal(out DataTable table, out string error)
        {
            return base.BuildDataPreviewLocal(out table, out error);
        }

        /// <summary>
        /// Every data and schema read goes through here. The track table must exist before a query
        /// that selects from it can run, and runtime variables are substituted before execution.
        /// </summary>
        private DataTable GetData(string queryString)
        {
            CreateTrackTable();
            var data = GPQueryHelper.ExecuteSqlDataTable(QueryStringCustomLogic(queryString), _interCompanyId);
            // Column names from the result are adjusted in place by RoutineHelper before the table
            // is returned.
            RoutineHelper.ReplaceInvalidColumnName(data);

            return data;
        }

        public override string QueryStringCustomLogic(string query)
        {
            var returnValue = Map.RuntimeVariables.Aggregate(query, (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));

            return returnValue;
        }

        /// <summary>
        /// Points the query builder's metadata at this source's company so autocomplete lists that
        /// company's tables.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);

            BaseMetadataProvider provider;

            if (MsGpConnector.Instance.Connection.ConnectionType == DataHelper.ConnectionTypes.Dexterity)
            {
                // The Dexterity connection is shared, so it is switched to this company for the
                // refresh and then back to the connector's InterCompanyId; the calls must stay in
                // this order.
                GPQueryHelper.ChangeDB(_interCompanyId);
                provider = new ODBCMetadataProvider { Connection = MsGpConnector.Instance.Connection.DexConnection };
                queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                queryBuilder.MetadataProvider = provider;
                queryBuilder.QuoteAllIdentifiers = true;
                queryBuilder.RefreshMetadata();
                GPQueryHelper.ChangeDB(MsGpConnector.Instance.InterCompanyId);
            }
            else
            {
                // We need to inject the proper InterCompanyId in the Connection string
                // so the Autocomplete grabs the correct MetaData                
                var connectionString = MsGpConnector.Instance.Connection.ConnectionString.Replace(string.Format("initial catalog={0}", MsGpConnector.Instance.DynamicsDbName),
                                                                                      string.Format("initial catalog={0}", _interCompanyId));

                // Only the exact lowercase "initial catalog=" text is rewritten; otherwise the
                // connection string is used unchanged.
                provider = new MSSQLMetadataProvider { Connection = new System.Data.SqlClient.SqlConnection(connectionString) };
                queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                queryBuilder.MetadataProvider = provider;
                queryBuilder.QuoteAllIdentifiers = true;
                queryBuilder.RefreshMetadata();
            }
        }

        /// <summary>
        /// Complete only when product, series, table, query text and company are all set; the -1
        /// and empty values checked are the ones HandleDerivedSetup assigns.
        /// </summary>
        public override bool CheckRequired()
        {
            if (_productId == -1  || _series == -1  || _tablePhysicalName == string.Empty || QueryText == string.Empty || _interCompanyId == string.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looser than CheckRequired: query text and company may still be empty while the table
        /// selection is being changed.
        /// </summary>
        public override bool RequiredForModify()
        {
            if (_productId == -1 || _series == -1 || _tablePhysicalName == string.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Default query reading this map's pending changes. For table "ABC", a series other than 7
        /// and map "M1", it produces select SC_ABC_Track.*,ABC.* from SC_ABC_Track left outer join
        /// ABC on SC_ABC_Track.DEX_ROW_ID = ABC.DEX_ROW_ID where Processed = 0 and MapId = 'M1'
        /// order by DateCreated asc.
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            if (string.IsNullOrEmpty(_tablePhysicalName))
            {
                return string.Empty;
            }

            // Series 7 track tables are created in the DynamicsDbName database, so the query names
            // that database for them.
            var dbName = (Series == 7 ? MsGpConnector.Instance.DynamicsDbName + ".dbo." : "");
            
            var newQuery = "";
            newQuery +=   "   select " + TrackTableName() + ".*," + _tablePhysicalName.Trim() + ".* from " + dbName + TrackTableName();
            // Left join keeps track rows whose source row no longer exists, such as deletes, and
            // returns nulls for the table columns.
            newQuery +=   "   left outer join " + _tablePhysicalName.Trim();
            newQuery +=   "   on " + dbName + TrackTableName() + ".DEX_ROW_ID = " + _tablePhysicalName.Trim() + ".DEX_ROW_ID";
            // Quotes in the map id are doubled, and only unprocessed rows for this map are
            // returned, because other maps share the same track table.
            newQuery +=   "   where Processed = 0 and MapId = '" + SqlLiteral(Map.Id.Trim()) + "'";
            // Oldest changes first; triggers move DateCreated forward when a pending row changes
            // again.
            newQuery +=   "   order by DateCreated asc";

            return newQuery;
        }

        /// <summary>
        /// Rejects query text that never mentions the track table (case-insensitive) and shows
        /// message 167 with the expected name.
        /// </summary>
        public override bool ValidateQueryString()
        {
            if (!QueryText.ToLower().Contains(TrackTableName().ToLower()))
            {
                MessageHelper.Show(167, MessageBoxButtons.OK, MessageBoxIcon.Error, TrackTableName());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Strips the DynamicsDbName prefix, so "X.dbo.ABC" with DynamicsDbName "X" gives
        /// "SC_ABC_Track". Every map on the same table shares this name.
        /// </summary>
        public string TrackTableName()
        {
            return "SC_" + _tablePhysicalName.Trim().Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty) + "_Track";
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal: null becomes empty and O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Produces one bracketed identifier and escapes "]" as "]]". "ab" gives "[ab]", and
        /// "[A]]B]" is unwrapped to "A]B" and rewrapped as "[A]]B]". A dotted name such as
        /// "D.dbo.T" becomes one identifier, so callers strip database prefixes first.
        /// </summary>
        private static string SqlIdentifier(string name)
        {
            var identifier = (name ?? string.Empty).Trim();
            // An existing single bracket pair is removed and its escapes undone, so bracketing a
            // name twice does not nest; a lone "[" is too short to count.
            if (identifier.Length > 1 && identifier.StartsWith("[") && identifier.EndsWith("]"))
            {
                identifier = identifier.Substring(1, identifier.Length - 2).Replace("]]", "]");
            }

            return "[" + identifier.Replace("]", "]]") + "]";
        }


        /// <summary>
        /// Creates the track table only when TrackTableExists finds none; it always returns true,
        /// and failures surface as exceptions from ExecuteSql.
        /// </summary>
        private bool CreateTrackTable()
        {
            if (TrackTableExists())
            {
                return true;
            }
            
            // Sequence is an identity key that UpdateSource uses to mark rows processed. The
            // column order after it matters because the triggers insert by position. The
            // nonclustered index covers the MapId and Processed filter used by reads and
            // maintenance.
            const string queryString =
                    "    CREATE TABLE [DBNAME][TABLENAME](\r\n" +            
                    "                                            [Sequence] [bigint] IDENTITY(1,1) NOT NULL,\r\n" +
                    "	                                        [MapId] [varchar](255) NOT NULL,\r\n" +
                    "                                            [COMPANY_ID_COLUMN] \r\n" +
                    "	                                        [DEX_ROW_ID] [bigint] NOT NULL,\r\n" +
                    "	                                        [Processed] [bit] NOT NULL,\r\n" +
                    "	                                        [DateCreated] [datetime] NOT NULL,\r\n" +
                    "	                                        [DateProcessed] [datetime] NOT NULL,\r\n" +
                    "                                            [Action] [varchar](2) NOT NULL,\r\n" +
                    "                                            [Index1] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index2] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index3] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index4] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index5] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index6] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index7] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index8] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index9] [varchar](255) NOT NULL,\r\n" +
                    "                                            [Index10] [varchar](255) NOT NULL,\r\n" +
                    "                                            CONSTRAINT [PK_[TABLENAME]] PRIMARY KEY CLUSTERED \r\n" +
                    "                                            (\r\n" +
                    "                                                [Sequence] ASC\r\n" +
                    "                                            )WITH (IGNORE_DUP_KEY = OFF)\r\n" +
                    "                                            )\r\n" +
                    "                                        \r\n" +                   
                    "                                        CREATE NONCLUSTERED INDEX [IX_[TABLENAME]] ON [DBNAME][TABLENAME]\r\n" +
                    "                                        (\r\n" +
                    "	                                        [MapId] ASC,\r\n" +
                    "                                            [COMPANY_ID_INDEX_COLUMN]\r\n" +
                    "	                                        [Processed] ASC\r\n" +
                    "                                        )";

            string dbName = string.Empty;
            string companyIdColumn = string.Empty;
            string companyIdIndexColumn = string.Empty;

            // Series 7 places the table in the DynamicsDbName database, matching
            // HandleDefaultQueryString.
            if (_series == 7)
            {
                dbName = MsGpConnector.Instance.DynamicsDbName + ".dbo.";
            }

            // "[DBNAME][TABLENAME]" must be replaced first so the table reference gets a prefix
            // plus a bracketed name. The remaining "[TABLENAME]" tokens inside "[PK_[TABLENAME]]"
            // and "[IX_[TABLENAME]]" then take the raw name with "]" doubled, giving
            // "[PK_SC_ABC_Track]". Both company-id placeholders become empty, so no company column
            // is created.
            GPQueryHelper.ExecuteSql(queryString.Replace("[DBNAME][TABLENAME]", dbName + SqlIdentifier(TrackTableName()))
                                                .Replace("[DBNAME]", dbName)
                                                .Replace("[COMPANY_ID_COLUMN]", companyIdColumn)
                                                .Replace("[TABLENAME]",TrackTableName().Replace("]", "]]"))
                                                .Replace("[COMPANY_ID_INDEX_COLUMN]", companyIdIndexColumn), _interCompanyId);
            return true;
        }
        
        /// <summary>
        /// Creates a trigger for each enabled event that does not yet exist. Existing triggers are
        /// kept, which is why HandleFinalization deletes them first.
        /// </summary>
        private bool CreateTriggers()
        {
            try
            {
                // A disabled source gets no triggers, so changes stop being recorded while the
                // track table remains.
                if (Enabled)
                {
                    if (ForCreate)
                    {
                        if (TriggerExists(TriggerName(TriggerEvent.Create), _interCompanyId) == false)
                        {
                            GPQueryHelper.ExecuteCreateTriggers(TriggerString(TriggerEvent.Create, new List<string>()), _interCompanyId);
                        }
                    }

                    if (ForUpdate)
                    {
                        if (TriggerExists(TriggerName(TriggerEvent.Update), _interCompanyId) == false)
                        {
                            var filterFields = new List<string>();

                            if (_filterFields != string.Empty)
                            {
                                // Spaces are removed before splitting, so "A, B" becomes the
                                // columns A and B for the trigger's UPDATE() test.
                                var splitFilter = _filterFields.Replace(" ", "").Split(',');
                                filterFields.AddRange(splitFilter);
                            }

                            GPQueryHelper.ExecuteCreateTriggers(TriggerString(TriggerEvent.Update, filterFields), _interCompanyId);
                        }
                    }

                    if (ForDelete)
                    {
                        if (TriggerExists(TriggerName(TriggerEvent.Delete), _interCompanyId) == false)
                        {
                            GPQueryHelper.ExecuteCreateTriggers(TriggerString(TriggerEvent.Delete, new List<string>()), _interCompanyId);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Grants DYNGRP full access to the track table. Any error is raised to the caller; true is
        /// returned on success.
        /// </summary>
        private bool GrantPremission()
        {
            GPQueryHelper.ExecuteSql("GRANT ALL ON " + SqlIdentifier(TrackTableName()) + " TO DYNGRP", _interCompanyId);
            return true;
        }

        /// <summary>
        /// Name is SC_, the table without its DynamicsDbName prefix, the event, and the untrimmed
        /// map id; table "ABC" and map "M1" give "SC_ABC_Update_M1". HandleChangeTableMaintenance
        /// finds triggers by this pattern.
        /// </summary>
        private string TriggerName(TriggerEvent eventType)
        {
            switch (eventType)
            {
                case TriggerEvent.Create:
                    return "SC_" + _tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty).Trim() + "_Create_" + Map.Id;
                case TriggerEvent.Update:
                    return "SC_" + _tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty).Trim() + "_Update_" + Map.Id;
                case TriggerEvent.Delete:
                    return "SC_" + _tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty).Trim() + "_Delete_" + Map.Id;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the T-SQL for one event's trigger on the physical table; the filter list is used
        /// only for updates.
        /// </summary>
        private string TriggerString(TriggerEvent eventType, List<string> filterFields)
        {
            var triggerName = string.Empty;
            var actionType = string.Empty;
            var actionEvent = string.Empty;
            var selectEvent = string.Empty;
            var newAction = string.Empty;

            triggerName = TriggerName(eventType);
            
            // Insert and update both read the new row image (INSERTED); delete reads DELETED
            // because the row is gone. CR, UP and DL are the codes stored in the Action column.
            switch (eventType)
            {
                case TriggerEvent.Create:
                    actionEvent = "INSERT";
                    actionType = "CR";
                    selectEvent = "INSERTED";
                    newAction = "ForCreate";
                    break;
                case TriggerEvent.Update:
                    actionEvent = "UPDATE";
                    actionType = "UP";
                    selectEvent = "INSERTED";
                    newAction = "ForUpdate";
                    break;
                case TriggerEvent.Delete:
                    actionEvent = "DELETE";
                    actionType = "DL";
                    selectEvent = "DELETED";
                    newAction = "ForDelete";
                    break;
            }


            var triggerString = new StringBuilder();
            // The trigger is created on the table without its database prefix, so it lands in the
            // database the statement runs against.
            triggerString.AppendFormat("CREATE TRIGGER {0} {1}", SqlIdentifier(triggerName), Environment.NewLine);
            triggerString.AppendFormat("ON  {0} {1}", SqlIdentifier(_tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty)), Environment.NewLine);
            triggerString.AppendFormat("FOR {0} {1}", actionEvent, Environment.NewLine);
            triggerString.AppendLine("AS");
            triggerString.AppendLine("BEGIN");
            triggerString.AppendLine("SET NOCOUNT ON");

            string chosenFields = string.Empty;

            // Builds an OR chain of UPDATE() tests. Fields A and B give "IF (UPDATE([A]) OR
            // UPDATE([B])", and the closing parenthesis is appended below.
            if (actionEvent == "UPDATE")
            {                
                foreach (string field in filterFields)
                {
                    if (string.IsNullOrEmpty(chosenFields))
                    {
                        chosenFields = string.Format("IF (UPDATE({0})", SqlIdentifier(field));
                    }
                    else
                    {
                        chosenFields = string.Format("{0} OR UPDATE({1})", chosenFields, SqlIdentifier(field));
                    }
                }
            }

            if (!string.IsNullOrEmpty(chosenFields))
            {                
                triggerString.AppendFormat("{0}){1}", chosenFields, Environment.NewLine);
            }

            // Body opens with a BEGIN; the inner and outer blocks are closed by the two END lines
            // at the end.
            triggerString.AppendFormat("BEGIN{0}", Environment.NewLine);            
            triggerString.AppendLine("DECLARE @TableName char(50) ");
            triggerString.AppendLine("DECLARE @MapId char(255) ");
            triggerString.AppendLine("DECLARE @DEX_ROW_ID int ");
            // Literals are escaped with SqlLiteral because they are written into the trigger
            // source.
            triggerString.AppendFormat("SELECT @TableName = '{0}' {1}", SqlLiteral(_tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty)), Environment.NewLine);
            triggerString.AppendFormat("SELECT @MapId = '{0}' {1}", SqlLiteral(Map.Id), Environment.NewLine);
            triggerString.AppendLine("DECLARE TRIGGER_CURSOR");
            triggerString.AppendLine("CURSOR");
            triggerString.AppendFormat("FOR {0}", Environment.NewLine);
            // A cursor walks each affected DEX_ROW_ID, so a multi-row statement records one track
            // row per row.
            triggerString.AppendFormat("SELECT DEX_ROW_ID FROM {0} {1}", selectEvent, Environment.NewLine);
            triggerString.AppendLine("OPEN TRIGGER_CURSOR");
            triggerString.AppendLine("FETCH NEXT FROM TRIGGER_CURSOR");
            triggerString.AppendLine("INTO @DEX_ROW_ID");
            triggerString.AppendLine("WHILE @@FETCH_STATUS = 0");
            triggerString.AppendLine("BEGIN");
            // A row changed again before processing keeps a single pending entry: its Action and
            // DateCreated are overwritten instead of adding a row.
            triggerString.AppendFormat("IF EXISTS (SELECT * FROM {0} where DEX_ROW_ID = @DEX_ROW_ID and MapId = @MapId and Processed = 0) {1}", SqlIdentifier(TrackTableName()), Environment.NewLine);
            triggerString.AppendLine("BEGIN");
            triggerString.AppendFormat("UPDATE {0} SET [Action] = '{1}', DateCreated = GetDate() where DEX_ROW_ID = @DEX_ROW_ID and MapId = @MapId and Processed = 0 {2}", SqlIdentifier(TrackTableName()), actionType, Environment.NewLine);
            triggerString.AppendLine(" END");
            triggerString.AppendLine("ELSE");
            triggerString.AppendLine("BEGIN");

            // The insert has no column list. Its values rely on the created column order after the
            // identity Sequence: MapId, DEX_ROW_ID, Processed, DateCreated, DateProcessed, Action,
            // then Index1 to Index10.
            triggerString.AppendFormat("INSERT {0} {1} ", SqlIdentifier(TrackTableName()), Environment.NewLine);
            // DateProcessed is NOT NULL, so a fixed placeholder date fills it until UpdateSource
            // sets the real time.
            triggerString.AppendFormat("SELECT @MapId,@DEX_ROW_ID,0,GetDate(),'1900-01-01 00:00:00.000', '{0}' {1} FROM {2} WHERE DEX_ROW_ID = @DEX_ROW_ID {3} ",
                                        actionType, GetIndexFields(), selectEvent, Environment.NewLine);

            triggerString.AppendLine("END");

            triggerString.AppendLine("FETCH NEXT FROM TRIGGER_CURSOR");
            triggerString.AppendLine("INTO @DEX_ROW_ID");
            triggerString.AppendLine("END");
            triggerString.AppendLine("CLOSE TRIGGER_CURSOR");
            triggerString.AppendLine("DEALLOCATE TRIGGER_CURSOR");
            triggerString.AppendLine("END");
            triggerString.AppendLine("END");            

            return triggerString.ToString();
        }

        /// <summary>
        /// Returns exactly ten select-list entries, each prefixed with a comma, to fill Index1 to
        /// Index10. Key columns come from the table's index ids 1 and 2 and are padded with ''.
        /// Columns A, B and C give ",[A] as Index1,[B] as Index2,[C] as Index3,'' as Index4" and so
        /// on up to Index10.
        /// </summary>
        private string GetIndexFields()
        {
            var returnValue = string.Empty;
            // The IN filter lists a column used by both indexes only once; the catalog names are
            // swapped for series-qualified ones.
            var tableColumns = GPQueryHelper.ExecuteSqlDataSet((string.Empty +
                                         "    SELECT [name]\r\n" +
                                         "			                    FROM syscolumns \r\n" +
                                         "			                    WHERE [id] IN (SELECT [id] \r\n" +
                                         "					                      FROM sysobjects where xtype = 'U' AND [name] = '@TableName')\r\n" +
                                         "			                    AND colid IN (SELECT SIK.colid \r\n" +
                                         "					                       FROM sysindexkeys SIK \r\n" +
                                         "					                       JOIN sysobjects SO ON SIK.[id] = SO.[id]  \r\n" +
                                         "					                      WHERE SIK.indid in (1,2) AND SO.[name] = '@TableName')")
                                         .Replace("@TableName",SqlLiteral(_tablePhysicalName.Replace(MsGpConnector.Instance.DynamicsDbName + ".dbo.", string.Empty)))
                                         .Replace("sysobjects",SysObjectsTableName())
                                         .Replace("sysindexkeys",SysIndexTableName()),  _interCompanyId);
            int i = 1;
            if (tableColumns != null)
            {
                if (tableColumns.Tables.Count != 0)
                {
                    // Rows beyond the tenth are ignored. Both series branches below build the same
                    // text.
                    if (tableColumns.Tables[0].Rows.Count != 0)
                    {
                        while (i <= 10)
                        {
                            if (i > tableColumns.Tables[0].Rows.Count)
                            {
                                if (_series == 7)
                                {
                                    returnValue = returnValue + ",'' as Index" + i.ToString();
                                }
                                else
                                {
                                    returnValue = returnValue + ",'' as Index" + i.ToString();

                                }
                            }
                            else
                            {
                                if (_series == 7)
                                {
                                    returnValue = returnValue + "," + SqlIdentifier(Convert.ToString(tableColumns.Tables[0].Rows[i - 1]["name"])) + " as Index" + i.ToString();
                                }
                                else
                                {
                                    returnValue = returnValue + "," + SqlIdentifier(Convert.ToString(tableColumns.Tables[0].Rows[i - 1]["name"])) + " as Index" + i.ToString();
                                }
                            }
                            i = i + 1;
                        }

                    }
                    else
                    {
                        // With no table, no result set or no rows, all ten entries are empty
                        // strings, so the insert still has the right number of values.
                        while (i <= 10)
                        {
                            returnValue = returnValue + ",'' as Index" + i.ToString();
                            i = i + 1;
                        }
                    }
                }
                else
                {
                    while (i <= 10)
                    {
                        returnValue = returnValue + ",'' as Index" + i.ToString();
                        i = i + 1;
                    }
                }
            }
            else
            {
                while (i <= 10)
                {
                    returnValue = returnValue + ",'' as Index" + i.ToString();
                    i = i + 1;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the plain catalog name, or the name qualified with the DynamicsDbName database
        /// for series 7.
        /// </summary>
        string SysObjectsTableName()
        {
            string sysObjectTableName = "sysobjects";
            if (_series == 7)
            {
                sysObjectTableName = MsGpConnector.Instance.DynamicsDbName + ".dbo." + sysObjectTableName;
            }

            return sysObjectTableName;
        }

        /// <summary>
        /// Same qualification as SysObjectsTableName, for the index key catalog.
        /// </summary>
        string SysIndexTableName()
        {
            string sysIndexTableName = "sysindexkeys";
            if (_series == 7)
            {
                sysIndexTableName = MsGpConnector.Instance.DynamicsDbName + ".dbo." + sysIndexTableName;
            }

            return sysIndexTableName;
        }
        
        /// <summary>
        /// Looks up a user table with the track name. A null result, no result set or no row all
        /// mean it is absent.
        /// </summary>
        private bool TrackTableExists()
        {
            var tables = GPQueryHelper.ExecuteSqlDataSet(@"select [name] from " + SysObjectsTableName() + " where xtype = 'U' and [name] = '" + SqlLiteral(TrackTableName()) + "'", _interCompanyId);

            if (tables == null)
            {
                return false;
            }
            else
            {
                if (tables.Tables.Count == 0)
                {
                    return false;
                }
                else
                {
                    if (tables.Tables[0].Rows.Count == 0)
                    {
                        return false;
                    }
                }
            }

            // Runs on every existing-table check, so every GetData call passes the table to
            // TrackTableFormatCorrect.
            GPQueryHelper.TrackTableFormatCorrect(TrackTableName(), _interCompanyId);

            return true;
        }

        /// <summary>
        /// The company id selects which database's catalog is searched, so DeleteTriggers can probe
        /// each company in turn.
        /// </summary>
        private bool TriggerExists(string triggerName, string companyId)
        {
            var triggers = GPQueryHelper.ExecuteSqlDataSet(string.Format("select [name] from {0} where xtype = 'TR' and [name] = '{1}'", SysObjectsTableName(), SqlLiteral(triggerName)), companyId);

            if (triggers == null)
            {
                return false;
            }

            if (triggers.Tables.Count == 0)
            {
                return false;
            }

            if (triggers.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// UpdateSource matches its value argument against this Sequence column.
        /// </summary>
        public override string KeyUpdateField()
        {
            return "Sequence";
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
                return true;
            }
        }

        /// <summary>
        /// Deletes only this map's processed rows whose DateProcessed passes the day test, leaving
        /// other maps' rows in the shared table alone.
        /// </summary>
        public override bool HandleProcessedChangesMaintenance(int days)
        {
            if (_series == 7)
            {
                GPQueryHelper.ExecuteSql(string.Format("DELETE FROM {3}.dbo.{0} WHERE Processed = 1 and (DateProcessed <= DATEADD(day, -{1}, GETDATE())) and MapId = '{2}'", SqlIdentifier(TrackTableName()), days, SqlLiteral(Map.Id.Trim()), MsGpConnector.Instance.DynamicsDbName), _interCompanyId);
            }
            else
            {
                GPQueryHelper.ExecuteSql(string.Format("DELETE FROM {0} WHERE Processed = 1 and (DateProcessed <= DATEADD(day, -{1}, GETDATE())) and MapId = '{2}'", SqlIdentifier(TrackTableName()), days, SqlLiteral(Map.Id.Trim())), _interCompanyId);
            }

            return true;
        }

        /// <summary>
        /// Ages pending rows by DateCreated, which triggers move forward on repeat changes, so a
        /// row changed again is kept longer.
        /// </summary>
        public override bool HandleUnProcessedChangesMaintenance(int days)
        {
            if (_series == 7)
            {
                GPQueryHelper.ExecuteSql(string.Format("DELETE FROM {3}.dbo.{0} WHERE Processed = 0 and (DateCreated <= DATEADD(day, -{1}, GETDATE())) and MapId = '{2}'", SqlIdentifier(TrackTableName()), days, SqlLiteral(Map.Id.Trim()), MsGpConnector.Instance.DynamicsDbName), _interCompanyId);
            }
            else
            {
                GPQueryHelper.ExecuteSql(string.Format("DELETE FROM {0} WHERE Processed = 0 and (DateCreated <= DATEADD(day, -{1}, GETDATE())) and MapId = '{2}'", SqlIdentifier(TrackTableName()), days, SqlLiteral(Map.Id.Trim())), _interCompanyId);
            }

            return true;
        }

        /// <summary>
        /// Scans every company database for track tables and drops any that no MsGPChangeDataSource
        /// references for that company and table, together with all triggers on that table for
        /// every map.
        /// </summary>
        public override bool HandleChangeTableMaintenance()
        {
            var companies = GPQueryHelper.GetCompanies();

            var globalDataRow = companies.Tables[0].NewRow();
            globalDataRow["CMPNYNAM"] = "Dynamics";
            globalDataRow["INTERID"] = MsGpConnector.Instance.DynamicsDbName + ".dbo.";
            globalDataRow["INSTANCE"] = "Dynamics";

            var companiesWithGlobal = companies.Tables[0];

            foreach (DataRow companyRow in companiesWithGlobal.Rows)
            {
                // INTERID is used untrimmed, both as the connection target and in the data-source
                // lookup.
                string dbName = companyRow["INTERID"].ToString();
                // The "!" escape makes the underscores literal, so only names starting with "SC_"
                // and ending in "_Track" match.
                DataTable trackTables =
                    GPQueryHelper.ExecuteSqlDataSet( @"select name from sysobjects" +
                        @" where name like 'SC!_%!_Track' escape'!'" + @" and xtype='U'", dbName).
                                  Tables[0];

                foreach (DataRow trackRow in trackTables.Rows)
                {
                    // These four track tables are never dropped, whatever data sources exist.
                    if (trackRow["name"].ToString().Trim() == "SC_EXT00100_Track")
                        continue;

                    if (trackRow["name"].ToString().Trim() == "SC_EXT00200_Track")
                        continue;

                    if (trackRow["name"].ToString().Trim() == "SC_EXT00700_Track")
                        continue;

                    if (trackRow["name"].ToString().Trim() == "SC_EXT00185_Track")
                        continue;

                    // Strips the 3-character "SC_" and the 6-character "_Track", so the length
                    // minus 9 is kept. "SC_ABC_Track" (length 12) gives Substring(3, 3) = "ABC".
                    string tableName = trackRow["name"].ToString().Substring(3, trackRow["name"].ToString().Length - 9);

                    // Any data source for this company and table keeps the shared table, whatever
                    // its map.
                    IList<MsGPChangeDataSource> datasources =
                        GetByQuery<MsGPChangeDataSource>(string.Format("from MsGPChangeDataSource where InterCompanyId = '{0}' and TablePhysicalName='{1}'",
                                                            SqlLiteral(dbName), SqlLiteral(tableName)));

                    if (datasources.Count == 0)
                    {
                        //Drop  Track Table
                        GPQueryHelper.ExecuteSql(string.Format("drop table {0}", SqlIdentifier(trackRow["name"].ToString())),
                                                 dbName);

                        //Drop the triggers
                        DataTable triggerTables = GPQueryHelper.ExecuteSqlDataSet(string.Format(@"select name from sysobjects" + @" where name like 'SC!_{0}!_Create!_%' escape'!'" + @"and xtype='TR'", SqlLiteral(tableName)), dbName).Tables[0];

                        // The patterns match TriggerName output for any map id, so create, update
                        // and delete triggers of every map on this table are dropped.
                        foreach (DataRow triggerRow in triggerTables.Rows)
                        {
                            GPQueryHelper.ExecuteSql( string.Format("drop trigger {0}", SqlIdentifier(triggerRow["name"].ToString())), dbName);
                        }

                        triggerTables = GPQueryHelper.ExecuteSqlDataSet(string.Format(@"select name from sysobjects" + @" where name like 'SC!_{0}!_Update!_%' escape'!'" +@"and xtype='TR'", SqlLiteral(tableName)), dbName).Tables[0];

                        foreach (DataRow triggerRow in triggerTables.Rows)
                        {
                            GPQueryHelper.ExecuteSql( string.Format("drop trigger {0}", SqlIdentifier(triggerRow["name"].ToString())), dbName);
                        }

                        triggerTables = GPQueryHelper.ExecuteSqlDataSet(string.Format(@"select name from sysobjects" + @" where name like 'SC!_{0}!_Delete!_%' escape'!'" + @"and xtype='TR'", SqlLiteral(tableName)), dbName).Tables[0];

                        foreach (DataRow triggerRow in triggerTables.Rows)
                        {
                            GPQueryHelper.ExecuteSql(string.Format("drop trigger {0}", SqlIdentifier(triggerRow["name"].ToString())), dbName);
                        }
                    }
                }
            }

            return true;
        }
     
        /// <summary>
        /// Success sets Processed to 1; failure writes 0 and leaves the row pending, so the default
        /// query returns it again on the next run. Both cases stamp DateProcessed. The value is the
        /// row's Sequence, trimmed and escaped.
        /// </summary>
        public override void UpdateSource(bool isSuccessful, string value)
        {
            if (_series == 7)
            {
                GPQueryHelper.ExecuteSql(" UPDATE " + MsGpConnector.Instance.DynamicsDbName + ".dbo." + SqlIdentifier(TrackTableName()) + " SET Processed = " + Convert.ToInt32(isSuccessful).ToString() + ",DateProcessed = GetDate() WHERE Sequence = '" + SqlLiteral(value.Trim()) + "' and MapId = '" + SqlLiteral(Map.Id.Trim()) + "'", _interCompanyId);
            }
            else
            {
                GPQueryHelper.ExecuteSql(" UPDATE " + SqlIdentifier(TrackTableName()) + " SET Processed = " + Convert.ToInt32(isSuccessful).ToString() + ",DateProcessed = GetDate() WHERE Sequence = '" + SqlLiteral(value.Trim()) + "' and MapId = '" + SqlLiteral(Map.Id.Trim()) + "'", _interCompanyId);
            }
        }

        /// <summary>
        /// Only quoted occurrences of the old map id are replaced, such as MapId = '&lt;old&gt;' in
        /// the default query. Finalization then rebuilds triggers that carry the new id.
        /// </summary>
        public override void ValidateCopiedDataSource(string oldId, string newId)
        {
            QueryText = QueryText.Replace("'" + oldId + "'", "'" + newId + "'");
            HandleFinalization(FinalizationEvent.Export);
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// Disabling the map clears Enabled first, so the rebuild below removes the triggers and
        /// creates none.
        /// </summary>
        public override void HandleFinalization(DataSourceBase.FinalizationEvent finalizationEvent)
        {
            if (finalizationEvent == FinalizationEvent.MapDisable)
            {
                Enabled = false;
            }

            // Triggers are dropped before they are created because CreateTriggers skips names that
            // already exist; this way changed events or filter fields take effect.
            DeleteTriggers();
            CreateTrackTable();
            CreateTriggers();
            GrantPremission();
        }

        /// <summary>
        /// Drops only this map's trigger names, since they include Map.Id.
        /// </summary>
        public void DeleteTriggers()
        {
            try
            {
                // Series 7 triggers are searched only in the DynamicsDbName database.
                if (_series == 7)
                {
                    if (TriggerExists(TriggerName(TriggerEvent.Create), MsGpConnector.Instance.DynamicsDbName) == true)
                    {
                        GPQueryHelper.ExecuteSql("Drop trigger " + SqlIdentifier(TriggerName(TriggerEvent.Create)), MsGpConnector.Instance.DynamicsDbName);
                    }

                    if (TriggerExists(TriggerName(TriggerEvent.Update), MsGpConnector.Instance.DynamicsDbName) == true)
                    {
                        GPQueryHelper.ExecuteSql("Drop trigger " + SqlIdentifier(TriggerName(TriggerEvent.Update)), MsGpConnector.Instance.DynamicsDbName);
                    }

                    if (TriggerExists(TriggerName(TriggerEvent.Delete), MsGpConnector.Instance.DynamicsDbName) == true)
                    {
                        GPQueryHelper.ExecuteSql("Drop trigger " + SqlIdentifier(TriggerName(TriggerEvent.Delete)), MsGpConnector.Instance.DynamicsDbName);
                    }
                }
                else
                {
                    // Other sources probe every company database, so this map's triggers are also
                    // removed from a company the source no longer points at.
                    var companies = GPQueryHelper.GetCompanies();
                    foreach (DataRow company in companies.Tables[0].Rows)
                    {
                        string currentInterId = company["INTERID"].ToString().Trim();

                        try
                        {
                            if (TriggerExists(TriggerName(TriggerEvent.Create), currentInterId))
                            {
                                GPQueryHelper.ExecuteSql("Drop trigger " + SqlIdentifier(TriggerName(TriggerEvent.Create)), currentInterId);
                            }

                            if (TriggerExists(TriggerName(TriggerEvent.Update), currentInterId))
                            {
                                GPQueryHelper.ExecuteSql("Drop trigger " + SqlIdentifier(TriggerName(TriggerEvent.Update)), currentInterId);
                            }

                            if (TriggerExists(TriggerName(TriggerEvent.Delete), currentInterId))
                            {
                                GPQueryHelper.ExecuteSql("Drop trigger " + SqlIdentifier(TriggerName(TriggerEvent.Delete)), currentInterId);
                            }
                        }
                        catch
                        {
                            // A failing company is skipped, and the remaining companies are still
                            // processed.
                            continue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region From SalesLogix Change DS
        /// <summary>
        /// Serializes a MsGpChangeDataSourceModel built from this instance; BuildDataLocal sends
        /// this JSON to the local server.
        /// </summary>
        public override string GetDataSourceJson()
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Serialize(new MsGpChangeDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../MsGp/GpChangeDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }
        #endregion
        
        /// <summary>
        /// Returns each global variable whose name appears in QueryText, paired with this map and
        /// its current value.
        /// </summary>
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            IList<MapVariable> variables = new List<MapVariable>();

            foreach (GlobalVariable gVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables())
            {
                if (ScSystemHelper.IsValueInScript(gVariable.Name, QueryText))
                {
                    variables.Add(new MapVariable(gVariable, Map) { Value = gVariable.Value });
                }
            }
            
            return variables;
        }

        /// <summary>
        /// One value per trigger kind; TriggerString maps them to INSERT, UPDATE and DELETE and to
        /// the codes CR, UP and DL.
        /// </summary>
        enum TriggerEvent
        {
            Create,
            Update,
            Delete
        }

    }

}
