/*
 * Builds T-SQL text for pushing changed rows in real time. It checks for, creates and drops a CLR
 * assembly and the stored procedure bound to it, and creates or drops per-table triggers. Each
 * trigger turns the inserted rows into XML and passes them, with web service settings, to that
 * procedure. The assembly must exist before the procedure is created, and the procedure before a
 * trigger fires, so creation runs assembly, procedure, triggers, and drops run in reverse. Apart
 * from GetColumnList and the data-source lookup in GetFilteredTables, the methods only return
 * strings.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using lanleRa.PelroTec.Engine;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class MssqlRealTimeHelper : IDisposable
    {
        #region Public enums

        public enum SearchTypes
        {
            GetAllTables = 1,
            GetTableWithNoRecord
        }

        #endregion

        #region Public constants

        /// <summary>
        /// Both prefixes are the same string, so trigger and shadow-table names differ only by the
        /// _tr_ part from GetTriggerName and the __r suffix from GetCRealTimeTableName.
        /// </summary>
        public const string LANLERA_REALTIME_DATASOURCE_TRIGGER = "lanleRaR_";
        public const string LANLERA_REALTIME_DATASOURCE_TABLE = "lanleRaR_";

        public const string LANLERA_REALTIME_DATASOURCE_PROCESSED = "Processed__r";
        public const string LANLERA_REALTIME_DATASOURCE_DATE = "DateProcessed__r";
        public const string LANLERA_REALTIME_DATASOURCE_LINK = "Link__r";
        public const string LANLERA_REALTIME_DATASOURCE_ACTION = "Action__r";
        public const string LANLERA_REALTIME_DATASOURCE_SEQUENCE = "Sequence__r";
        public const string LANLERA_REALTIME_DATASOURCE_MAP = "Map__r";

        #endregion

        #region Private constants

        /// <summary>
        /// The procedure name is also the CLR method name bound in CreateStoredProcedureCode, and
        /// the assembly name is also the DLL's file name under the setup path.
        /// </summary>
        private const string STOREDPROCEDURE_NAME = "lanleRaMssqlRealTimeStoredProcedure";
        private const string ASSEMBLY_NAME = "lanleRa.PelroTec.MSSQLServerRealTime.dll";

        #endregion

        #region Fields

        private readonly GenericConnector _connector;

        #endregion

        #region Constructors

        /// <summary>
        /// A connector of any other type than GenericConnector leaves _connector null, so
        /// GetTriggerCode needs a GenericConnector.
        /// </summary>
        public MssqlRealTimeHelper(Connector connector)
        {
            _connector = connector as GenericConnector;
        }

        #endregion

        #region Public methods

        public string CheckSqlAssemblyCode()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("select * from sys.assemblies WHERE name = '{0}'", ASSEMBLY_NAME);
            return builder.ToString();
        }

        /// <summary>
        /// Type PC marks a CLR stored procedure, so only the procedure's CLR form is found.
        /// </summary>
        public string CheckStoreProcedureCode()
        {
            return string.Format("SELECT * FROM sys.objects WHERE type = 'PC' AND name = '{0}'", STOREDPROCEDURE_NAME);
        }

        /// <summary>
        /// The DLL path is built from Setup.SetupInstallPath and is read by the SQL Server service,
        /// so it must be reachable from the database server.
        /// </summary>
        public string CreateAssemblyCode()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("CREATE ASSEMBLY [{0}]{1}", ASSEMBLY_NAME, Environment.NewLine);
            builder.AppendFormat("FROM '{0}\\{1}'{2}", Setup.SetupInstallPath, ASSEMBLY_NAME, Environment.NewLine);
            builder.AppendFormat("WITH PERMISSION_SET = UNSAFE ;{0}", Environment.NewLine);
            return builder.ToString();
        }

        /// <summary>
        /// Declares seven parameters, all nvarchar(4000) except the XML payload, bound to the
        /// StoredProcedures class of the registered assembly; GetTriggerCode's EXECUTE passes
        /// values in this order.
        /// </summary>
        public string CreateStoredProcedureCode()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("CREATE PROCEDURE [dbo].[{0}]{1}", STOREDPROCEDURE_NAME, Environment.NewLine);
            builder.AppendFormat("@clientUrl [nvarchar](4000),{0}", Environment.NewLine);
            builder.AppendFormat("@userName [nvarchar](4000),{0}", Environment.NewLine);
            builder.AppendFormat("@password [nvarchar](4000),{0}", Environment.NewLine);
            builder.AppendFormat("@domain [nvarchar](4000),{0}", Environment.NewLine);
            builder.AppendFormat("@dataSourceId [nvarchar](4000),{0}", Environment.NewLine);
            builder.AppendFormat("@eventType [nvarchar](4000),{0}", Environment.NewLine);
            builder.AppendFormat("@xml [nvarchar](MAX){0}", Environment.NewLine);
            builder.AppendFormat("WITH EXECUTE AS CALLER{0}", Environment.NewLine);
            builder.AppendFormat("AS{0}", Environment.NewLine);
            builder.AppendFormat("EXTERNAL NAME [{0}].[StoredProcedures].[{1}]{2}", ASSEMBLY_NAME, STOREDPROCEDURE_NAME, Environment.NewLine);
            return builder.ToString();
        }

        /// <summary>
        /// SQL Server will not drop an assembly that a procedure still references, so run
        /// DropRealTimeStoredProcedureCode first.
        /// </summary>
        public string DropAssemblyCode()
        {
            return string.Format("DROP ASSEMBLY [{0}]", ASSEMBLY_NAME);
        }

        public string DropRealTimeStoredProcedureCode()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("IF EXISTS (SELECT * FROM sys.objects WHERE type = 'PC' AND name = '{0}'){1}", STOREDPROCEDURE_NAME, Environment.NewLine);
            builder.AppendFormat("BEGIN{0}", Environment.NewLine);
            builder.AppendFormat("DROP PROCEDURE {0}{1}", STOREDPROCEDURE_NAME, Environment.NewLine);
            builder.AppendFormat("END{0}", Environment.NewLine);
            return builder.ToString();
        }

        /// <summary>
        /// Returns an empty string when the name cannot be built, e.g. an empty action makes
        /// Substring(0, 1) throw.
        /// </summary>
        public string DropTrigger(string entity, string action)
        {
            try
            {
                var name = GetTriggerName(entity, action);

                var builder = new StringBuilder();

                builder.AppendFormat("DROP TRIGGER {0}{1}", name, Environment.NewLine);

                return builder.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same naming and empty-string fallback as DropTrigger, but the DROP runs only
        /// when sys.triggers holds a trigger of that name.
        /// </summary>
        public string DropTriggerIfExistsCode(string entity, string action)
        {
            try
            {
                var name = GetTriggerName(entity, action);

                var builder = new StringBuilder();

                builder.AppendFormat("IF EXISTS (select * from sys.triggers where name = '{0}'){1}", name, Environment.NewLine);
                builder.AppendFormat("DROP TRIGGER {0}{1}", name, Environment.NewLine);

                return builder.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads one table's column names from sys.columns, taking either a schema-qualified name
        /// or a bare table name, and connects with Windows or SQL authentication.
        /// </summary>
        public IList GetColumnList(string server, bool useWindows, string user, string pass, string tableName, string databaseName)
        {
            string query;

            // For [sales].[Orders] the first dot is at index 7: the text before it, stripped of
            // brackets, gives schema sales, and the text after it gives table Orders.
            if (tableName.Contains("].["))
            {
                var s = EscapeSqlLiteral(tableName.Substring(0, tableName.IndexOf(".", StringComparison.InvariantCulture)).Replace("]", "").Replace("[", "").Replace(".", ""));
                var t = EscapeSqlLiteral(tableName.Substring(tableName.IndexOf(".", StringComparison.InvariantCulture)).Replace("]", "").Replace("[", "").Replace(".", ""));

                query = string.Format(@"select c.name from sys.columns c
	                            inner join sys.tables t on c.object_id = t.object_id
	                            inner join sys.schemas s on t.schema_id = s.schema_id
	                            where t.name = '{0}' and s.name = '{1}'", t, s);
            }
            else
            {
                query = string.Format(@"select c.name from sys.columns c
	                    inner join sys.tables t on c.object_id = t.object_id
	                    inner join sys.schemas s on t.schema_id = s.schema_id
	                    where t.name = '{0}'", EscapeSqlLiteral(tableName));
            }

            string connection;
            if (useWindows)
            {
                connection = string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", server, databaseName);
            }
            else
            {
                connection = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = databaseName, UserID = user, Password = pass, PacketSize = 4096 }.ConnectionString;
            }

            return ReturnSQLResults(connection, query);
        }

        /// <summary>
        /// Opens the connection, fills a DataSet with the query results and returns the first
        /// column of the first result table as strings, one per row.
        /// </summary>
        private static IList ReturnSQLResults(string connection, string query)
        {
            using (var conn = new SqlConnection(connection))
            {
                using (var da = new SqlDataAdapter(query, conn))
                {
                    var ds = new DataSet();

                    conn.Open();

                    da.Fill(ds);

                    conn.Close();

                    IList results = new List<string>();

                    if (ds.Tables[0] == null)
                        return results;

                    foreach (DataRow dr in ds.Tables[0].Rows)
                        results.Add(dr[0].ToString());

                    return results;
                }
            }
        }

        /// <summary>
        /// Strips [dbo]. and all brackets before adding the prefix and __r; [dbo].[Orders] becomes
        /// the prefix plus Orders__r, while [sales].[Orders] keeps its schema as sales.Orders.
        /// </summary>
        public string GetCRealTimeTableName(string entity)
        {
            var name = entity.Replace("[dbo].", "").Replace("[", "").Replace("]", "");
            return string.Format("{0}{1}{2}", LANLERA_REALTIME_DATASOURCE_TABLE, name, "__r");
        }

        /// <summary>
        /// Removes from ds's first table each table already used by another MssqlRealTimeDataSource
        /// on the same server and database, skipping sources whose table equals current; ds is
        /// changed in place and returned.
        /// </summary>
        public DataSet GetFilteredTables(string server, string database, DataSet ds, string current)
        {
            foreach (var source in EntityBase.GetList<MssqlRealTimeDataSource>())
            {
                if (source.MssqlServer == server && source.MssqlDatabase == database && source.MssqlTable != current)
                {
                    // Matches the first column against the source's table name, with quotes
                    // doubled for DataTable.Select; only the first matching row is removed.
                    var defaultFilter = string.Format("{0}='{1}'", ds.Tables[0].Columns[0], EscapeSqlLiteral(source.MssqlTable));

                    var defaults = ds.Tables[0].Select(defaultFilter);
                    if (defaults.Length > 0)
                        ds.Tables[0].Rows.Remove(defaults[0]);
                }
            }

            return ds;
        }

        /// <summary>
        /// Builds a CREATE TRIGGER script for the entity table that sends the rows selected by
        /// queryText as XML to the CLR procedure.
        /// </summary>
        public string GetTriggerCode(Guid dataSourceId, string entity, string action, string queryText, IList<MssqlRealTimeDataSourceField> selectedFields)
        {
            //Connector Properties
            var url = string.IsNullOrEmpty(_connector.WebServiceUrl) ? Setup.Instance.WebserviceURL : _connector.WebServiceUrl;
            var userName = string.IsNullOrEmpty(_connector.WebServiceUsername) ? Setup.Instance.DefaultWebServiceUser : _connector.WebServiceUsername;
            var password = EncryptionHelper.EncryptText(string.IsNullOrEmpty(_connector.WebServicePassword) ? Setup.Instance.DefaultWebServicePassword : _connector.WebServicePassword);
            var domain = string.IsNullOrEmpty(_connector.WebServiceDomain) ? Setup.Instance.DefaultWebServiceDomain : _connector.WebServiceDomain;

            var builder = new StringBuilder();

            // Every occurrence of the table name in queryText becomes INSERTED, so the select
            // reads only the affected rows; queryText must spell the table exactly as entity does.
            var selectFuctionSplit = queryText.Replace(entity, "INSERTED");

            // FOR XML PATH('row'), ROOT('rows') wraps each selected row in a row element inside
            // one rows element, stored as text in @parameter.
            var xmlBuilder = string.Format("select  @parameter = ({0} for xml path('row'),ROOT('rows')) {1}", selectFuctionSplit, Environment.NewLine).Replace(entity, "INSERTED");

            builder.AppendFormat("CREATE TRIGGER {0}{1}", GetTriggerName(entity, action), Environment.NewLine);
            builder.AppendFormat("ON {0}{1}", entity, Environment.NewLine);
            // Only Update and Create are mapped, to AFTER UPDATE and AFTER INSERT, and the
            // comparison is case-sensitive.
            if (action == "Update")
                builder.AppendFormat("AFTER UPDATE{0}", Environment.NewLine);
            else if (action == "Create")
                builder.AppendFormat("AFTER INSERT{0}", Environment.NewLine);
            builder.AppendFormat("AS{0}", Environment.NewLine);
            builder.AppendFormat("SET NOCOUNT ON{0}", Environment.NewLine);

            var updateColumns = string.Empty;
            // For fields A and B this builds IF ( UPDATE([A]) OR UPDATE([B]), closed below, so the
            // XML and EXECUTE blocks run only when a selected column is in the update's SET list.
            if (action == "Update")
            {
                foreach (var field in selectedFields)
                {
                    if (string.IsNullOrEmpty(updateColumns))
                        updateColumns = string.Format("IF ( UPDATE([{0}])", field.FieldName);
                    else
                        updateColumns = string.Format("{0} OR UPDATE([{1}])", updateColumns, field.FieldName);
                }
            }

            // With no selected fields, or for Create, no IF is written and the blocks always run.
            if (!string.IsNullOrEmpty(updateColumns))
            {
                builder.AppendFormat("{0}){1}", updateColumns, Environment.NewLine);
                builder.AppendFormat("BEGIN{0}", Environment.NewLine);
            }
            builder.AppendFormat("BEGIN{0}", Environment.NewLine);
            builder.AppendFormat("declare @parameter nvarchar (MAX){0}", Environment.NewLine);
            builder.Append(xmlBuilder);
            builder.AppendFormat("END{0}", Environment.NewLine);
            builder.AppendFormat("BEGIN{0}", Environment.NewLine);
            builder.AppendFormat("EXECUTE {0}{1}", STOREDPROCEDURE_NAME, Environment.NewLine);
            // Arguments follow CreateStoredProcedureCode's parameter order; text values have
            // single quotes doubled, and the Guid needs no escaping.
            builder.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}', @parameter{6}", EscapeSqlLiteral(url), EscapeSqlLiteral(userName), EscapeSqlLiteral(password), EscapeSqlLiteral(domain), dataSourceId.ToString(), EscapeSqlLiteral(action), Environment.NewLine);
            builder.AppendFormat("END{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(updateColumns))
            {
                builder.AppendFormat("END{0}", Environment.NewLine);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Takes the text after the last [ and drops its final character, so [dbo].[Orders] with
        /// Update gives Orders, cleaned by RoutineHelper.ReplaceInvalidColumnName, then the prefix
        /// followed by _tr_Orders_U.
        /// </summary>
        public string GetTriggerName(string entity, string action)
        {
            var name = entity;
            if (entity.Contains("["))
            {
                name = entity.Substring(entity.LastIndexOf("[") + 1);
                name = name.Substring(0, name.Length - 1);
            }

            name = RoutineHelper.ReplaceInvalidColumnName(name);

            return string.Format("{0}_tr_{1}_{2}", LANLERA_REALTIME_DATASOURCE_TRIGGER, name, action.Substring(0, 1).ToUpper());
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Doubles single quotes so the value fits inside a T-SQL string literal, e.g. O'Brien
        /// becomes O''Brien; null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private string AddAsToColumnName(string query, int startindex)
        {
            query = query.Replace("\r", string.Empty).Replace("\n", string.Empty);

            var firstIndex = query.IndexOf("[", startindex, StringComparison.Ordinal);
            var lastIndex = query.IndexOf("]", startindex + 1, StringComparison.Ordinal);
            var columnName = query.Substring(firstIndex + 1, lastIndex - firstIndex - 1);

            if (RoutineHelper.HasInvalidCSharpChars(columnName) || columnName.Contains(" "))
            {
                if (!query.Substring(lastIndex + 1, 8).ToLower().Contains(" as "))
                {
                    query = query.Insert(lastIndex + 1, string.Format(" '{0}' ", RoutineHelper.ReplaceAllInvalidCSharpChars(columnName).Replace(" ", string.Empty)));
                }
            }

            if (query.IndexOf("[", lastIndex, StringComparison.Ordinal) != -1)
            {
                query = AddAsToColumnName(query, lastIndex);
            }

            return query;
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
        }

        #endregion
    }
}
