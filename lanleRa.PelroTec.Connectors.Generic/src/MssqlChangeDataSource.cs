/*
 * Turns a SQL Server table into a change feed for one map. Generated triggers, one per enabled
 * event (insert, update, delete), copy the key columns of each affected row into a tracking table
 * named after the source table and the map id. Each tracking row gets an action code and an
 * unprocessed flag. Reading data first makes sure the tracking table exists, then runs the query
 * after runtime variables are substituted; the default query joins unprocessed tracking rows to
 * the source table. UpdateSource flags one tracking row per handled record by its sequence number,
 * and the maintenance handlers delete this map's tracking rows. Connection settings come from a
 * named default connection, loaded lazily and cached, or else from the fields held here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Serialized with DataContract, so the DataMember properties below, not the private fields,
    /// form the persisted shape of this source.
    /// </summary>
    [DataContract]
    [lanleRa.PelroTec.Engine.DataSource("MSSQL Table Change Data Source", true, false, false, "mssql_ch_source.png")]
    public class MssqlChangeDataSource : ChangeDataSourceBase
    {
        /// <summary>
        /// Backing values used only when no named default connection is set; the matching public
        /// properties prefer the MssqlDefaults values whenever MssqlConnection is not null.
        /// </summary>
        private string _mssqlServer;
        private bool _useWindowsAuthentication;
        private string _username;
        private string _password;
        private string _mssqlDatabase;
        private string _mssqlTable;
        private string _mssqlConnection;
        /// <summary>
        /// Cached key columns of the source table; null means not loaded yet, and the
        /// MssqlChangeTableField getter fills it on first access.
        /// </summary>
        private IList<MssqlChangeTableField> _sourceKeyFields;
        /// <summary>
        /// Starts as UnKnown so SqlServerVersion queries the server on first use and caches any
        /// known result.
        /// </summary>
        private MsSqlServerVersion _sqlVersion = MsSqlServerVersion.NoneSelected;
        /// <summary>
        /// Cached result of loading _mssqlConnection; reset to null whenever the connection name
        /// changes so the next read reloads it.
        /// </summary>
        private MssqlDefaults _mssqlDefault;

        /// <summary>
        /// Picks which generated trigger a name or body is built for; each value maps to an SQL
        /// event, an action code and a pseudo-table in CreateTrigger.
        /// </summary>
        private enum TriggerEvent
        {
            Create = 0,
            Update = 1,
            Delete = 2
        }

        #region Interface Methods

        public MssqlChangeDataSource()
        {
        }

        /// <summary>
        /// Used when the source is created for a map; Map.Id is part of every tracking table and
        /// trigger name, so Map must be set before any SQL is built.
        /// </summary>
        public MssqlChangeDataSource(Engine.Map map)
        {
            Map = map;
        }

        /// <summary>
        /// A source is complete only with a query, server, database and table; only empty strings
        /// are tested here, not null.
        /// </summary>
        public override bool CheckRequired()
        {
            return QueryText != string.Empty && MssqlServer != string.Empty &&
                   MssqlDatabase != string.Empty && MssqlTable != string.Empty;
        }

        /// <summary>
        /// Resets to Windows authentication with no table, no named connection and no cached key
        /// columns, so the key list is loaded again for the next table. PreviewCount is set after
        /// the base setup runs.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _mssqlServer = string.Empty;
            _useWindowsAuthentication = true;
            _mssqlDatabase = string.Empty;
            _mssqlTable = string.Empty;
            _username = string.Empty;
            _password = string.Empty;
            _sourceKeyFields = null;
            _mssqlConnection = string.Empty;
            base.HandleDerivedSetup();
            PreviewCount = 10;
        }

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

        /// <summary>
        /// Any failure while reading, including tracking table creation or the query itself, is
        /// swallowed and reported only as false with a null table.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = null;
            try
            {
                table = GetData(QueryText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Limits rows by text replacement: every lowercase "select" in QueryText becomes "select
        /// top 10" with the default PreviewCount. Unlike BuildData, exceptions from GetData
        /// propagate to the caller.
        /// </summary>
        public override bool BuildDataPreview(out DataTable table)
        {
            table = null;
            table = GetData(QueryText.Replace("select", "select top " + PreviewCount));
            return true;
        }

        /// <summary>
        /// Gets column structure without rows by turning each lowercase "select" into "select top
        /// 0"; an empty queryString falls back to the stored QueryText.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;
            if (string.IsNullOrEmpty(queryString))
            {
                table = GetData(QueryText.Replace("select", "select top 0"));
                return true;
            }
            table = GetData(queryString.Replace("select", "select top 0"));
            return true;
        }

        /// <summary>
        /// Without a table there is nothing to join against, so no default query is offered.
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            if (string.IsNullOrEmpty(MssqlTable)) return string.Empty;
            return GetDefaultQueryString();
        }

        /// <summary>
        /// Only the first invalid tenant is used. Its NewTechnicalName is either "Custom
        /// Connection|server|windowsAuth|user|password|database", which sets explicit settings, or
        /// the name of a default connection, which clears explicit settings. Both paths reset the
        /// cached MssqlDefaults so it is reloaded.
        /// </summary>
        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
            var holdTenant = invalidImportObject.InvalidTenants[0].NewTechnicalName.Split('|');
            if (holdTenant[0] == "Custom Connection")
            {
                _mssqlConnection = string.Empty;
                _mssqlDefault = null;
                _mssqlServer = holdTenant[1];
                // Convert.ToBoolean expects "True" or "False" here; any other text throws
                // FormatException.
                _useWindowsAuthentication = Convert.ToBoolean(holdTenant[2]);
                _username = holdTenant[3];
                _password = holdTenant[4];
                _mssqlDatabase = holdTenant[5];
            }
            else
            {
                _mssqlConnection = string.Empty;
                _mssqlDefault = null;
                _mssqlServer = string.Empty;
                _useWindowsAuthentication = true;
                _username = string.Empty;
                _password = string.Empty;
                _mssqlDatabase = string.Empty;
                _mssqlConnection = holdTenant[0];
            }
        }

        /// <summary>
        /// Triggers are always dropped and then recreated. On Save, Enabled is cleared first, so
        /// CreateTriggers creates nothing and the table is left without triggers.
        /// </summary>
        public override void HandleFinalization(FinalizationEvent finalizationEvent)
        {
            if (finalizationEvent == FinalizationEvent.Save)
            {
                Enabled = false;
            }
            DropTriggers();
            CreateTriggers();
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
        }

        /// <summary>
        /// Each runtime variable name is replaced by its value as plain text, longest name first,
        /// so a name that is a substring of another name does not replace part of it.
        /// </summary>
        public override string QueryStringCustomLogic(string query)
        {
            return Map.RuntimeVariables.Aggregate(query,
                (current, globalVariable) => current.Replace(globalVariable.Name, globalVariable.Value));
        }

        public override bool RequiredForModify()
        {
            if (string.IsNullOrEmpty(MssqlTable) || string.IsNullOrEmpty(MssqlDatabase) ||
                         string.IsNullOrEmpty(MssqlServer))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The query builder reads metadata over ODBC using ODBCConnection, while the data itself
        /// is read through SqlClient with ConnectionString.
        /// </summary>
        public override void SetQueryBuilder(Engine.QueryBuilder.QueryBuilder queryBuilder)
        {
            queryBuilder.MetadataProvider = new ODBCMetadataProvider { Connection = new OdbcConnection(ODBCConnection) };
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.MapDetails = string.Format("Map: {0} - {1}", Map.Id, Map.MapDescription);
            queryBuilder.RefreshMetadata();
        }

        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>
                       {
                           new MssqlTableTenant
                               {
                                   Name = MssqlDatabase,
                                   TechnicalName = MssqlTable,
                                   ServerName = MssqlServer
                               }
                       };
        }

        /// <summary>
        /// Lists the enabled change kinds separated by commas, e.g. ForCreate and ForDelete only
        /// give "Create, Delete"; none gives an empty string.
        /// </summary>
        public override string GetDataSourceDetails()
        {
            var changetypes = string.Empty;
            if (ForCreate)
            {
                changetypes = "Create";
            }
            if (ForUpdate)
            {
                changetypes = changetypes.Length == 0 ? "Update" : changetypes + ", Update";
            }
            if (ForDelete)
            {
                changetypes = changetypes.Length == 0 ? "Delete" : changetypes + ", Delete";
            }
            return "SQL server: " + MssqlServer + Environment.NewLine + "SQL database: " + MssqlDatabase + Environment.NewLine + "SQL table: " + MssqlTable + Environment.NewLine + "Change actions: " + changetypes;
        }

        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
        }

        /// <summary>
        /// Building a schema is the check: if the query cannot run, one InvalidTenant describing
        /// the table, database and server is returned; otherwise the list is empty.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            var table = new DataTable();
            try
            {
                BuildSchema(out table, QueryText);
                table.Dispose();
            }
            catch
            {
                return new List<InvalidTenant>
                           {
                               new InvalidTenant
                                   {
                                       Name = MssqlTable,
                                       TechnicalName = MssqlDatabase,
                                       TenantType = typeof (MsSqlTenant).ToString(),
                                       Server = MssqlServer
                                   }
                           };
            }
            return new List<InvalidTenant>();
        }

        /// <summary>
        /// The query must mention the tracking table (compared case-insensitively), since processed
        /// flags and sc_Sequence values come from it; otherwise a message is shown and validation
        /// fails.
        /// </summary>
        public override bool ValidateQueryString()
        {
            if (QueryText.ToLower().Contains(TrackTableName.ToLower()) == false)
            {
                MessageHelper.Show(240, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, TrackTableName);
                return false;
            }
            return true;
        }

        public override string GetDataSourceJson()
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Serialize(new MssqlChangeDataSourceModel(this));
        }

        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/MssqlChangeDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }

        /// <summary>
        /// Returns a MapVariable for every global variable whose name appears in QueryText,
        /// carrying the current global value.
        /// </summary>
        public override IList<MapVariable> GetUsedDataSourceGlobalVariables()
        {
            var list = new List<MapVariable>();
            foreach (
                var globalVariable in SessionFactory.GetSetup().GlobalVariables.GetGlobalVariables().Where(globalVariable => ScSystemHelper.IsValueInScript(globalVariable.Name, QueryText)))
            {
                list.Add(new MapVariable(globalVariable, Map) { Value = globalVariable.Value });
            }
            return list;
        }

        /// <summary>
        /// sc_Sequence identifies one tracking row; UpdateSource receives this column's value to
        /// flag that row.
        /// </summary>
        public override string KeyUpdateField()
        {
            return "sc_Sequence";
        }

        public override bool AllowShowLog
        {
            get { return false; }
        }

        public override bool EnableMaintenance
        {
            get { return true; }
        }

        public override bool EnableRemoveChangeTableMaintenance
        {
            get { return false; }
        }

        /// <summary>
        /// Deletes only rows of this map that are already processed, with sc_DateProcessed at
        /// least days ago. The schema is the prefix before the first dot, e.g.
        /// "[sales]" from "[sales].[Orders]", or dbo when the table has no schema.
        /// </summary>
        public override bool HandleProcessedChangesMaintenance(int days)
        {
            var databaseOwner = MssqlTable.Contains(".") ? MssqlTable.Substring(0, MssqlTable.IndexOf(".", StringComparison.Ordinal)) : "dbo";
            var query = string.Format("Delete from {0}.[{1}] where sc_Processed = 1 and (sc_DateProcessed <= DATEADD(day, -{2}, GETDATE())) and sc_MapId = '{3}'", databaseOwner, TrackTableName.Replace("[", "").Replace("]", ""), days, Map.Id.Trim());
            ExecuteSql(query);
            return true;
        }

        /// <summary>
        /// Same as processed maintenance but for rows never processed, compared on sc_DateCreated
        /// instead, so tracked changes of this map that were never handled are discarded.
        /// </summary>
        public override bool HandleUnProcessedChangesMaintenance(int days)
        {
            var databaseOwner = MssqlTable.Contains(".") ? MssqlTable.Substring(0, MssqlTable.IndexOf(".", StringComparison.Ordinal)) : "dbo";
            var query = string.Format("Delete from {0}.[{1}] where sc_Processed = 0 and (sc_DateCreated <= DATEADD(day, -{2}, GETDATE())) and sc_MapId = '{3}'", databaseOwner, TrackTableName.Replace("[", "").Replace("]", ""), days, Map.Id.Trim());
            ExecuteSql(query);
            return true;
        }

        public override bool HandleChangeTableMaintenance()
        {
            return true;
        }

        /// <summary>
        /// Marks one tracking row of this map by sequence number: a successful run sets
        /// sc_Processed to 1 and a failed one to 0, and sc_DateProcessed is stamped in both cases.
        /// Because the default query reads only sc_Processed = 0, only successful rows leave the
        /// feed.
        /// </summary>
        public override void UpdateSource(bool isSuccessful, string value)
        {
            var databaseOwner = MssqlTable.Contains(".") ? MssqlTable.Substring(0, MssqlTable.IndexOf(".", StringComparison.Ordinal)) : "dbo";
            var query = new StringBuilder();
            query.AppendFormat("UPDATE {0}.[{1}] set sc_Processed = {2}, sc_DateProcessed = GetDate() ", databaseOwner, TrackTableName, Convert.ToInt32(isSuccessful).ToString(System.Globalization.CultureInfo.InvariantCulture));
            query.Append("WHERE sc_Sequence = @sequence and sc_MapId = @mapId");
            using (var connection = new SqlConnection(ConnectionString))
            {
                using (var dCommand = new SqlCommand(query.ToString(), connection) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    dCommand.Parameters.AddWithValue("@sequence", value.Trim());
                    dCommand.Parameters.AddWithValue("@mapId", Map.Id.Trim());
                    connection.Open();
                    dCommand.ExecuteNonQuery();
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Points the query of a copied map at the new map id: quoted ids such as 'old' become
        /// 'new', and ids closing a bracketed name, such as the tracking table suffix "old]",
        /// become "new]".
        /// </summary>
        public override void ValidateCopiedDataSource(string oldId, string newId)
        {
            QueryText = QueryText.Replace("'" + oldId + "'", "'" + newId + "'");
            QueryText = QueryText.Replace(oldId + "]", newId + "]");
        }

        /// <summary>
        /// Substitutes runtime variables, then creates the tracking table if needed, because the
        /// default query selects from it. Only the first result set is returned.
        /// </summary>
        private DataTable GetData(string queryString)
        {
            var newQuery = QueryStringCustomLogic(queryString);
            CreateTrackTable();
            var table = new DataTable();
            using (var connection = new SqlConnection(ConnectionString))
            {
                using (var dCommand = new SqlCommand(newQuery, connection) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    using (var sqlDataAdapter = new SqlDataAdapter(dCommand))
                    {
                        var ds = new DataSet();
                        connection.Open();
                        sqlDataAdapter.Fill(ds);
                        connection.Close();
                        table = ds.Tables[0];
                    }
                }
            }
            // Column names are adjusted after reading so they are usable downstream.
            RoutineHelper.ReplaceInvalidColumnName(table);
            return table;
        }

        /// <summary>
        /// Creates the tracking table and its index in one batch. Columns are the fixed sc_
        /// bookkeeping columns plus one NOT NULL column per key column of the source table, with
        /// the same type. Returns true when the table already exists, false when creation fails.
        /// </summary>
        private bool CreateTrackTable()
        {
            if (TrackTableExists())
            {
                return true;
            }
            // Schema prefix is taken as written before the first dot, e.g. "[sales]", or "[dbo]"
            // when the table has no schema.
            var databaseOwner = MssqlTable.Contains(".") ? MssqlTable.Substring(0, MssqlTable.IndexOf(".", StringComparison.Ordinal)) : "[dbo]";

            var query = new StringBuilder();
            query.AppendFormat("CREATE TABLE {0}.[{1}] (", databaseOwner, TrackTableName);
            query.Append("[sc_Sequence] [bigint] IDENTITY(1,1) NOT NULL, ");
            query.Append("[sc_MapId] [nvarchar] (255) NOT NULL, ");
            query.Append("[sc_Processed] [bit] NOT NULL, ");
            query.Append("[sc_DateCreated] [datetime] NOT NULL, ");
            query.Append("[sc_Action] [varchar] (2) NOT NULL, ");
            query.Append("[sc_DateProcessed] [datetime] NULL, ");
            // now we need to create the tracking columns, based on teh key solumns detected
            foreach (var field in MssqlChangeTableField)
            {
                // Only the parenthesised part of FieldParam is appended after the type, e.g.
                // "decimal(18,2)" gives "[decimal] (18,2)" and "int" gives no size.
                var param = string.Empty;
                if (field.FieldParam.IndexOf("(") != -1)
                {
                    param = field.FieldParam.Substring(field.FieldParam.IndexOf("("));
                }
                query.AppendFormat("[{0}] [{1}] {2} NOT NULL, ", field.FieldName, field.FieldType, param);
            }// now close the table, defining the PK
            // sc_Sequence is an identity column and the clustered key, so tracking rows are
            // ordered by insertion and each row has a distinct sequence value.
            query.AppendFormat("CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED ( ", TrackTableName);
            query.AppendFormat("[sc_Sequence] ASC ) WITH (IGNORE_DUP_KEY = OFF) ) ");
            // create an index on the table
            query.AppendFormat("CREATE NONCLUSTERED INDEX [IX_{0}] ON {1}.[{0}]", TrackTableName, databaseOwner);
            // Indexes the columns that the default query, UpdateSource and the maintenance deletes
            // filter on.
            query.Append("( [sc_MapId] ASC, [sc_Processed] ASC )");
            // try to create the table
            try
            {
                ExecuteSql(query.ToString());
            }
            catch
            {
                return false;
            }
            // check for tracking tables that can be deleteD!
            try
            {
                // Cleanup runs only right after a new tracking table is created, and its failures
                // never stop table creation from reporting success.
                CheckForOtherTrackingTables();
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Looks up a user table with the tracking table name in the source table's schema. For
        /// "[sales].[Orders]" the schema is the text between the first bracket and the first
        /// closing bracket, "sales"; otherwise dbo.
        /// </summary>
        private bool TrackTableExists()
        {
            var ret = false;
            var databaseOwner = MssqlTable.Contains(".") ? MssqlTable.Substring(1, MssqlTable.IndexOf("]", StringComparison.Ordinal) - 1) : "dbo";
            using (var connection = new SqlConnection(ConnectionString))
            {
                using (var command = new SqlCommand("select * from sysobjects o inner join sys.schemas s on s.schema_id = o.uid where o.[xtype] = 'U' and o.[name] = @name and s.[name] = @schema", connection) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    command.Parameters.AddWithValue("@name", TrackTableName);
                    command.Parameters.AddWithValue("@schema", databaseOwner);
                    connection.Open();
                    var reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        ret = true;
                    }
                    reader.Close();
                }
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Accepts either "[schema].[name]", as built by TriggerName, or a bare name, which is
        /// looked up in dbo. For "[dbo].[sc_trgen_Orders_create_M1]" the name part is the text
        /// between ".[" and the final bracket.
        /// </summary>
        public bool TriggerExists(string triggerName)
        {
            var ret = false;
            string databaseOwner;
            string trigger;
            if (triggerName.Contains("."))
            {
                databaseOwner = triggerName.Substring(1, triggerName.IndexOf("]", StringComparison.Ordinal) - 1);
                trigger = triggerName.Substring(triggerName.IndexOf(".[", StringComparison.Ordinal) + 2,
                   triggerName.Length - (triggerName.IndexOf(".[", StringComparison.Ordinal) + 3));
            }
            else
            {
                databaseOwner = "dbo";
                trigger = triggerName;
            }
            using (var connection = new SqlConnection(ConnectionString))
            {
                using (var command = new SqlCommand("select * from sysobjects o inner join sys.schemas s on s.schema_id = o.uid where o.[xtype] = 'TR' and o.[name] = @name and s.[name] = @schema", connection) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    command.Parameters.AddWithValue("@name", trigger);
                    command.Parameters.AddWithValue("@schema", databaseOwner);
                    connection.Open();
                    var reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        ret = true;
                    }
                    connection.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds "&lt;schema&gt;.[sc_trgen_&lt;table&gt;_&lt;event&gt;_&lt;mapId&gt;]". For
        /// "[dbo].[Orders]" and map M1 the create trigger is "[dbo].[sc_trgen_Orders_create_M1]"; a
        /// non-dbo schema stays in the middle part, e.g. "sales_Orders".
        /// </summary>
        private string TriggerName(TriggerEvent eventType)
        {
            var databaseOwner = MssqlTable.Contains(".") ? MssqlTable.Substring(0, MssqlTable.IndexOf(".", StringComparison.Ordinal)) : "[dbo]";
            switch (eventType)
            {
                case TriggerEvent.Create:
                    return string.Format("{0}.[sc_trgen_{1}_create_{2}]", databaseOwner,
                                         MssqlTable.StartsWith("[dbo].") ? MssqlTable.Replace("[dbo].", "").Replace("[", "").Replace("]", "").Replace(".", "_") : MssqlTable.Replace("[", "").Replace("]", "").Replace(".", "_"), Map.Id);
                case TriggerEvent.Update:
                    return string.Format("{0}.[sc_trgen_{1}_update_{2}]", databaseOwner,
                                         MssqlTable.StartsWith("[dbo].") ? MssqlTable.Replace("[dbo].", "").Replace("[", "").Replace("]", "").Replace(".", "_") : MssqlTable.Replace("[", "").Replace("]", "").Replace(".", "_"), Map.Id);
                case TriggerEvent.Delete:
                    return string.Format("{0}.[sc_trgen_{1}_delete_{2}]", databaseOwner,
                                         MssqlTable.StartsWith("[dbo].") ? MssqlTable.Replace("[dbo].", "").Replace("[", "").Replace("]", "").Replace(".", "_") : MssqlTable.Replace("[", "").Replace("]", "").Replace(".", "_"), Map.Id);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each trigger is dropped only if it exists, so missing triggers are not an error.
        /// </summary>
        private void DropTriggers()
        {
            try
            {
                if (TriggerExists(TriggerName(TriggerEvent.Create)))
                {
                    ExecuteSql("drop trigger " + TriggerName(TriggerEvent.Create));
                }
                if (TriggerExists(TriggerName(TriggerEvent.Update)))
                {
                    ExecuteSql("drop trigger " + TriggerName(TriggerEvent.Update));
                }
                if (TriggerExists(TriggerName(TriggerEvent.Delete)))
                {
                    ExecuteSql("drop trigger " + TriggerName(TriggerEvent.Delete));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Nothing is created while the source is disabled; otherwise one trigger per enabled event
        /// is created if it is not already present.
        /// </summary>
        private bool CreateTriggers()
        {
            try
            {
                if (Enabled)
                {
                    if (ForCreate)
                    {
                        if (TriggerExists(TriggerName(TriggerEvent.Create)) == false)
                        {
                            ExecuteSql(CreateTrigger(TriggerEvent.Create));
                        }
                    }
                    if (ForUpdate)
                    {
                        if (TriggerExists(TriggerName(TriggerEvent.Update)) == false)
                        {
                            ExecuteSql(CreateTrigger(TriggerEvent.Update));
                        }
                    }
                    if (ForDelete)
                    {
                        if (TriggerExists(TriggerName(TriggerEvent.Delete)) == false)
                        {
                            ExecuteSql(CreateTrigger(TriggerEvent.Delete));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Generates the trigger body. A cursor walks the key values of every row in INSERTED
        /// (insert, update) or DELETED (delete) and inserts one unprocessed tracking row per source
        /// row with action CR, UP or DL. Updates therefore record the new key values.
        /// </summary>
        private string CreateTrigger(TriggerEvent eventType)
        {
            var eventName = string.Empty;
            var eventLetter = string.Empty;
            var eventField = string.Empty;
            switch (eventType)
            {
                case TriggerEvent.Create:
                    eventName = "INSERT";
                    eventLetter = "CR";
                    eventField = "INSERTED";
                    break;
                case TriggerEvent.Update:
                    eventName = "UPDATE";
                    eventLetter = "UP";
                    eventField = "INSERTED";
                    break;
                case TriggerEvent.Delete:
                    eventName = "DELETE";
                    eventLetter = "DL";
                    eventField = "DELETED";
                    break;
            }
            var declare = new StringBuilder();
            var fieldList = new StringBuilder();
            var referList = new StringBuilder();
            var keyList = new StringBuilder();
            // Spaces are removed from column names to form variable names, e.g. column "Order No"
            // gives @OrderNo, while the bracketed column names keep their spaces.
            foreach (var field in MssqlChangeTableField)
            {
                var fieldName = field.FieldName.Replace(" ", string.Empty);
                var fieldParam = string.Empty;
                if (field.FieldParam.IndexOf("(") != -1)
                {
                    fieldParam = field.FieldParam.Substring(field.FieldParam.IndexOf("("));
                }
                declare.AppendFormat("DECLARE @{0} {1} {2} ", fieldName, field.FieldType, fieldParam);
                if (referList.Length > 0)
                {
                    referList.AppendFormat(", @{0} ", fieldName);
                }
                else
                {
                    referList.AppendFormat("@{0} ", fieldName);
                }
                if (fieldList.Length > 0)
                {
                    fieldList.AppendFormat(", [{0}] ", field.FieldName);
                }
                else
                {
                    fieldList.AppendFormat("[{0}] ", field.FieldName);
                }
                if (keyList.Length > 0)
                {
                    keyList.AppendFormat("and [{0}] = @{1} ", field.FieldName, fieldName);
                }
                else
                {
                    keyList.AppendFormat("[{0}] = @{1} ", field.FieldName, fieldName);
                }
            }
            var trigger = new StringBuilder();
            trigger.AppendFormat("CREATE TRIGGER {0} ON {1} FOR {2} AS BEGIN ", TriggerName(eventType), MssqlTable, eventName);
            trigger.Append("SET NOCOUNT ON ");
            // @TableName is assigned below but not used afterwards in the generated body.
            trigger.Append("DECLARE @TableName char(50) ");
            trigger.Append("DECLARE @MapId char(255) ");
            trigger.Append(declare.ToString());
            trigger.AppendFormat("SELECT @TableName = '{0}' ", MssqlTable);
            trigger.AppendFormat("SELECT @MapId = '{0}' ", Map.Id);
            trigger.Append("DECLARE TRIGGER_CURSOR CURSOR FOR ");
            trigger.AppendFormat("SELECT {0} FROM [{1}] ", fieldList.ToString(), eventField);
            trigger.Append("OPEN TRIGGER_CURSOR ");
            trigger.AppendFormat("FETCH NEXT FROM TRIGGER_CURSOR INTO {0} ", referList.ToString());
            trigger.Append("WHILE @@FETCH_STATUS = 0 BEGIN ");
            trigger.AppendFormat("INSERT [{0}] ([sc_MapId], [sc_Processed], [sc_DateCreated], [sc_Action], [sc_DateProcessed], {1}) ", TrackTableName.Replace("[", "").Replace("]", ""), fieldList.ToString());
            // Re-reads the pseudo-table filtered on the fetched key values, so each fetched row
            // writes one tracking row as long as the key values are unique in that pseudo-table.
            trigger.AppendFormat("SELECT @MapId, 0, GetDate(), '{0}', null, {1} FROM {2} ", eventLetter, referList.ToString(), eventField);
            trigger.AppendFormat("WHERE {0} ", keyList.ToString());
            trigger.AppendFormat("FETCH NEXT FROM TRIGGER_CURSOR INTO {0} ", referList.ToString());
            trigger.Append("END CLOSE TRIGGER_CURSOR DEALLOCATE TRIGGER_CURSOR END");
            return trigger.ToString();
        }

        /// <summary>
        /// Runs a statement with no result on its own connection, using the configured command
        /// timeout.
        /// </summary>
        public void ExecuteSql(string query)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    using (var dCommand = new SqlCommand(query, connection) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                    {
                        connection.Open();
                        dCommand.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a metadata query listing every column of the source table with type, length,
        /// precision, scale, nullability and whether the column belongs to a primary key or unique
        /// constraint. For "[sales].[Orders]" the schema is "sales" and the table "Orders", the
        /// text between "].[" and the last character.
        /// </summary>
        private string GetTableQuery()
        {
            var query = new StringBuilder();
            string databaseOwner;
            string table;

            if (MssqlTable.Contains("."))
            {
                databaseOwner = MssqlTable.Substring(1, MssqlTable.IndexOf("]") - 1);
                table = MssqlTable.Substring(MssqlTable.IndexOf("].[") + 3, MssqlTable.Length - (MssqlTable.IndexOf("].[") + 4));
            }
            else
            {
                databaseOwner = "[dbo]";
                table = MssqlTable;
            }

            query.Append("select distinct c.column_id as 'ColumnId', c.name as 'ColumnName', ");
            query.Append("c.max_length as 'ColumnLength', t.name as 'ColumnType', ");
            query.Append("c.precision as 'ColumnPrecision', c.scale as 'ColumnScale', ");
            // IsKey is the column id of a constrained column, or 0 when the column is in no key
            // constraint, so any nonzero value means key.
            query.Append("isnull(keys.column_id,0) as 'IsKey', c.is_nullable as 'AllowNulls' ");
            query.Append("from sys.columns c ");
            query.Append(
                "inner join sys.objects o on o.object_id = c.object_id ");
            query.Append(
                "inner join sys.schemas s on s.schema_id = o.schema_id ");
            query.Append(
                "inner join sys.systypes t on t.xtype = c.system_type_id and t.xusertype = c.user_type_id ");
            query.Append("left join ( ");
            query.Append("select distinct o.column_id, o.name, o.object_id ");
            query.Append("from sys.key_constraints c ");
            query.Append(
                "inner join sys.index_columns i on i.index_id = c.unique_index_id and i.object_id = c.parent_object_id ");
            query.Append(
                "inner join sys.columns o on o.column_id = i.column_id and o.object_id = c.parent_object_id");
            query.Append(") keys on keys.column_id = c.column_id and keys.object_id = o.object_id ");
            query.AppendFormat("where o.name = '{0}' and s.name = '{1}'", table.Replace("[", "").Replace("]", ""), databaseOwner.Replace("[", "").Replace("]", ""));

            return query.ToString();
        }

        /// <summary>
        /// Fills the key column list from the metadata query, numbering keys from 1 in reading
        /// order. Any error is swallowed and leaves an empty list, which the getter does not reload
        /// because it is no longer null.
        /// </summary>
        private void GetTableKeyFields()
        {
            MssqlChangeTableField = new List<MssqlChangeTableField>();
            try
            {
                var order = 1;
                using (var connection = new SqlConnection(ConnectionString))
                {
                    using (var command = new SqlCommand(GetTableQuery(), connection) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                    {
                        connection.Open();
                        var reader = command.ExecuteReader();
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                if (reader.GetInt32(reader.GetOrdinal("IsKey")) != 0)
                                {
                                    var _commerceTable = new MssqlChangeTableField()
                                    {
                                        FieldName = reader.GetString(reader.GetOrdinal("ColumnName")),
                                        FieldType = reader.GetString(reader.GetOrdinal("ColumnType")),
                                        FieldParam = GetColumnType(reader),
                                        IsKey = (reader.GetInt32(reader.GetOrdinal("IsKey")) != 0),
                                        IsRequired = !reader.GetBoolean(reader.GetOrdinal("AllowNulls")),
                                        Sequence = order,
                                        IsMapped = false,
                                        MssqlChangeDataSource = this
                                    };
                                    MssqlChangeTableField.Add(_commerceTable);
                                    order++;
                                }
                            } // while
                        }
                        connection.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the size part SQL Server needs to recreate the type: char(10) from length 10,
        /// decimal(18,2) from precision 18 and scale 2, datetime2(7) from scale 7, and (MAX) when
        /// the length is -1. Other types are returned bare.
        /// </summary>
        private string GetColumnType(SqlDataReader reader)
        {
            var colType = reader.GetString(reader.GetOrdinal("ColumnType"));
            var colLength = reader.GetInt16(reader.GetOrdinal("ColumnLength")).ToString();
            var colPrec = reader.GetByte(reader.GetOrdinal("ColumnPrecision")).ToString();
            var colScale = reader.GetByte(reader.GetOrdinal("ColumnScale")).ToString();

            switch (colType)
            {
                case "binary":
                case "char":
                case "nchar":
                    colType = colType + "(" + colLength + ")";
                    break;
                case "datetime2":
                case "datetimeoffset":
                case "time":
                    colType = colType + "(" + colScale + ")";
                    break;
                case "decimal":
                case "numeric":
                    colType = colType + "(" + colPrec + "," + colScale + ")";
                    break;
                case "varbinary":
                case "varchar":
                case "nvarchar":
                    if (colLength == "-1")
                    {
                        colType += "(MAX)";
                    }
                    else
                    {
                        colType = colType + "(" + colLength + ")";
                    }
                    break;
            }
            return colType;
        }

        /// <summary>
        /// The default query starts from unprocessed tracking rows of this map, oldest first, and
        /// left joins the source table on every key column. Deleted rows still appear, with null
        /// source columns.
        /// </summary>
        private string GetDefaultQueryString()
        {
            var query = new StringBuilder();
            var joinList = new StringBuilder();

            string databaseOwner;

            if (MssqlTable.Contains("."))
            {
                databaseOwner = MssqlTable.Substring(0, MssqlTable.IndexOf("."));
            }
            else
            {
                databaseOwner = "[dbo]";
            }

            // Without key columns no join can be built, so an error message is shown and no query
            // is returned; the MssqlTable setter then clears the table.
            if (MssqlChangeTableField.Count == 0)
            {
                MessageHelper.Show(274, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
            // loop through each table field
            foreach (var field in MssqlChangeTableField)
            {
                if (joinList.Length > 0)
                {
                    joinList.AppendFormat("and {0}.[{1}].[{2}] = {3}.[{2}] ", databaseOwner,
                                          TrackTableName.Replace("[", "").Replace("]", ""), field.FieldName, MssqlTable);
                }
                else
                {
                    joinList.AppendFormat("{0}.[{1}].[{2}] = {3}.[{2}] ", databaseOwner,
                                          TrackTableName.Replace("[", "").Replace("]", ""), field.FieldName, MssqlTable);
                }
            }
            query.AppendFormat("select {0}.[{1}].*, {2}.* from {0}.[{1}] ", databaseOwner, TrackTableName.Replace("[", "").Replace("]", ""), MssqlTable);
            query.AppendFormat("left outer join {0} on {1}", MssqlTable, joinList.ToString());
            query.AppendFormat("where {0}.[{1}].sc_Processed = 0 and {0}.[{1}].sc_MapId = '{2}' ", databaseOwner,
                               TrackTableName.Replace("[", "").Replace("]", ""), Map.Id.Trim());
            query.AppendFormat("order by {0}.[{1}].sc_DateCreated asc", databaseOwner, TrackTableName.Replace("[", "").Replace("]", ""));
            return query.ToString();
        }

        /// <summary>
        /// Drops tracking tables of this map that belong to another source table, along with their
        /// triggers. The LIKE pattern escapes underscores with "!" so they match literally, e.g.
        /// "sc_gen_Orders_tracking_M1" matches and, with the current table excluded, is removed.
        /// </summary>
        private void CheckForOtherTrackingTables()
        {
            var query = new StringBuilder();
            // The query to find out whether any other tracking tables exist.
            query.AppendFormat("select o.name, s.name as owner from sysobjects o inner join sys.schemas s on s.schema_id = o.uid where o.name like '{0}' escape'!' ",
                               "sc!_gen!_%!_tracking!_" + Map.Id);
            query.AppendFormat("and o.name <> '{0}' ", TrackTableName);
            // do the query
            var dataSet = MssqlHelper.GetDataSet(ConnectionString, query.ToString());
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                // do the cleanup
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    // Cutting the seven characters "sc_gen_" and the "_tracking_" + Map.Id suffix
                    // gives the table part that TriggerName used, e.g. "sc_gen_Order_Lines_tracking_M1"
                    // gives "Order_Lines"; the triggers and the tracking table share its schema.
                    var deadTable = row["name"].ToString().Substring(7);
                    deadTable = deadTable.Substring(0, deadTable.Length - ("_tracking_" + Map.Id).Length);
                    var owner = "[" + row["owner"] + "]";
                    // drop the triggers of the underlying table of that dead table
                    if (TriggerExists(string.Format("{0}.[sc_trgen_{1}_create_{2}]", owner, deadTable, Map.Id)))
                    {
                        ExecuteSql("drop trigger " + string.Format("{0}.[sc_trgen_{1}_create_{2}]", owner, deadTable, Map.Id));
                    }
                    if (TriggerExists(string.Format("{0}.[sc_trgen_{1}_update_{2}]", owner, deadTable, Map.Id)))
                    {
                        ExecuteSql("drop trigger " + string.Format("{0}.[sc_trgen_{1}_update_{2}]", owner, deadTable, Map.Id));
                    }
                    if (TriggerExists(string.Format("{0}.[sc_trgen_{1}_delete_{2}]", owner, deadTable, Map.Id)))
                    {
                        ExecuteSql("drop trigger " + string.Format("{0}.[sc_trgen_{1}_delete_{2}]", owner, deadTable, Map.Id));
                    }
                    // now drop teh dead table.
                    ExecuteSql("drop table " + owner + ".[" + row["name"] + "]");
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each connection property returns the named default connection's value when one is
        /// loaded, otherwise its own field; setters always write the field only.
        /// </summary>
        [DataMember]
        [Encryption]
        public virtual string MssqlServer
        {
            get
            {
                return MssqlConnection != null ?
                    MssqlConnection.MssqlServer : _mssqlServer;
            }
            set { _mssqlServer = value; }
        }

        [DataMember]
        public virtual bool UseWindowsAuthentication
        {
            get
            {
                return MssqlConnection != null ?
                    MssqlConnection.UseWindowsAuthentication : _useWindowsAuthentication;
            }
            set { _useWindowsAuthentication = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string Login
        {
            get
            {
                return MssqlConnection != null ?
                    MssqlConnection.Login : _username;
            }
            set { _username = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string Password
        {
            get
            {
                return MssqlConnection != null ?
                    MssqlConnection.Password : _password;
            }
            set { _password = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string MssqlDatabase
        {
            get
            {
                return MssqlConnection != null ?
                    MssqlConnection.MssqlDatabase : _mssqlDatabase;
            }
            set { _mssqlDatabase = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string MssqlTable
        {
            // Names without brackets are wrapped and trimmed, e.g. "Orders" becomes "[Orders]",
            // because the name helpers strip brackets and split on "].[".
            get
            {
                if (!string.IsNullOrEmpty(_mssqlTable))
                {
                    if (!_mssqlTable.Contains("["))
                    {
                        return string.Format("[{0}]", _mssqlTable.Trim());
                    }
                    return _mssqlTable.Trim();
                }
                return _mssqlTable;
            }
            set
            {
                // Key columns loaded for another table are dropped, so the new table's are read.
                // A first value (null before, as when deserialised after its key columns) or the
                // same table written another way ("Orders" made "[dbo].[Orders]") keeps them.
                var previous = _mssqlTable == null ? null : MssqlTable.Replace("[dbo].", "");
                _mssqlTable = value;
                if (previous != null && previous != (MssqlTable ?? string.Empty).Replace("[dbo].", ""))
                {
                    _sourceKeyFields = null;
                }
                // A new table gets a default query unless an existing record is being shown or a
                // query is already present; if the query is still empty afterwards, the table is
                // cleared.
                if (!DisplayingExistingRecord && QueryText == string.Empty)
                {
                    QueryText = HandleDefaultQueryString();
                }
                if (QueryText == string.Empty)
                {
                    _mssqlTable = string.Empty;
                }
            }
        }

        [DataMember]
        public virtual IList<MssqlChangeTableField> MssqlChangeTableField
        {
            get
            {
                // Lazy load; reading this property can query the database.
                if (_sourceKeyFields == null)
                {
                    GetTableKeyFields();
                }
                return _sourceKeyFields;
            }
            set { _sourceKeyFields = value; }
        }

        [DataMember]
        public virtual string MssqlDefaultConnection
        {
            get { return _mssqlConnection; }
            set
            {
                _mssqlConnection = value;
                // Dropping the cached MssqlDefaults makes MssqlConnection load the newly named
                // connection on next access.
                _mssqlDefault = null;
            }
        }

        public string ConnectionString
        {
            get
            {
                // Uses integrated security when Windows authentication is set, otherwise the login
                // and password, which the builder quotes where needed.
                return UseWindowsAuthentication ?
                    string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096",
                    MssqlServer, MssqlDatabase) :
                    new SqlConnectionStringBuilder { DataSource = MssqlServer, InitialCatalog = MssqlDatabase, UserID = Login ?? string.Empty, Password = Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
            }
        }

        public string ODBCConnection
        {
            // Uses the helper's version-specific ODBC string once the server version is known,
            // otherwise a fixed driver string with the same authentication choice.
            get { return SqlServerVersion != MsSqlServerVersion.NoneSelected ? MssqlHelper.OdbcConnectionString(SqlServerVersion, UseWindowsAuthentication, MssqlServer, MssqlDatabase, Login, Password) : 
                UseWindowsAuthentication ? string.Format("Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Trusted_Connection=yes;", 
                MssqlServer, MssqlDatabase) : string.Format("Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Uid={2};Pwd={3};", MssqlServer, MssqlDatabase, Login, Password); }
        }

        public string TrackTableName
        {
            get
            {
                // For "[dbo].[Orders]" and map M1 this gives "sc_gen_Orders_tracking_M1"; other
                // schemas are kept with an underscore, e.g. "sc_gen_sales_Orders_tracking_M1". The
                // name never has brackets.
                return MssqlTable.StartsWith("[dbo]") ? "sc_gen_" + MssqlTable.Replace("[dbo].", "").Replace("[", "").Replace("]", "").Replace(".", "_") + "_tracking_" + Map.Id : "sc_gen_" + MssqlTable.Replace("[", "").Replace("]", "").Replace(".", "_") + "_tracking_" + Map.Id;
            }
        }

        public MsSqlServerVersion SqlServerVersion
        {
            get
            {
                // Queries the server only while the version is still unknown, so an unknown result
                // is retried on the next read.
                if (_sqlVersion == MsSqlServerVersion.NoneSelected)
                {
                    _sqlVersion = MssqlHelper.GetSqlServerVersion(ConnectionString);
                }
                return _sqlVersion;
            }
        }

        public MssqlDefaults MssqlConnection
        {
            get
            {
                if (_mssqlDefault != null) return _mssqlDefault;
                // An empty connection name means explicit settings are used, and null is returned;
                // the loaded default is cached.
                if (_mssqlConnection != string.Empty)
                {
                    _mssqlDefault = Get<MssqlDefaults>(_mssqlConnection);
                    return _mssqlDefault;
                }
                return null;
            }
        }

        #endregion
    }
}
