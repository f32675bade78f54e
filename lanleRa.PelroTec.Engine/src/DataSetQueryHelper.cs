/*
 * Keeps one SQL Server connection and one open transaction for its whole lifetime. It creates
 * session-local temp tables matching in-memory DataTables, bulk loads them, and runs a caller's
 * query against them with table names rewritten to the temp names. For each table, callers use
 * AddTableToSql, then AddDataToSql, then GetDataFromQuery. Any failure inside these steps rolls
 * back and disposes the transaction and connection before rethrowing, so the instance cannot be
 * used again after an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace lanleRa.PelroTec.Engine
{
    public class DataSetQueryHelper : IDisposable
    {
        private Guid _sessionId = Guid.NewGuid();
        private SqlConnection _connection = null;
        private SqlTransaction _transaction = null;
        private string _connectionString = null;
        public IList<KeyValuePair<string, string>> TableList { get { return tableList; } }
        /// <summary>
        /// Pairs of original table name and temp table name, in the order the tables were added.
        /// GetDataFromQuery applies the replacements in this order.
        /// </summary>
        private IList<KeyValuePair<string, string>> tableList = new List<KeyValuePair<string, string>>();

        public DataSetQueryHelper()
        {
            using (var session = SessionFactory.GetSession().OpenSession())
            {
                try
                {
                    // The NHibernate session is opened only to borrow its connection string. The
                    // password and connection timeout from Setup, filled by
                    // AppConfigHelper.SetSetupStaticValues, are appended to it.
                    _connectionString = session.Connection.ConnectionString + string.Format(";password={0};Connection Timeout={1}", Setup.ScSqlPassword, Setup.SetupConnectionTimeout);
                }
                finally
                {
                    session.Close();
                }
            }

            _connection = new SqlConnection(_connectionString);
            _connection.Open();
            // Every command runs in this transaction. Temp tables whose names start with # are
            // local to this connection, so they exist only while it stays open.
            _transaction = _connection.BeginTransaction("MultiDataSource");
        }

        public bool AddTableToSql(DataTable table)
        {
            if (CreateTempTable(table))
            {
                tableList.Add(new KeyValuePair<string, string>(table.TableName, TempTableName(table.TableName)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Must follow AddTableToSql for the same table, because it writes into the temp table that
        /// call created.
        /// </summary>
        public bool AddDataToSql(DataTable table)
        {
            return InsertDataTableData(table);
        }

        public DataTable GetDataFromQuery(string query, bool doParse = true)
        {
            string parsedQuery = query;
            if (doParse)
            {
                foreach (var table in tableList)
                {
                    // Whole-name replacement: a registered name is not rewritten where it occurs
                    // inside longer words, other table names or already substituted temp names.
                    parsedQuery = Regex.Replace(parsedQuery, @"(?<![\w#])" + Regex.Escape(table.Key) + @"(?!\w)", m => table.Value);
                }
            }

            try
            {
                DataSet ds = new DataSet();
                using (SqlCommand cmd = new SqlCommand(parsedQuery, _connection, _transaction))
                {
                    cmd.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(ds);
                    }
                }
                // Only the first result set is returned. A query that produces none fails here and
                // takes the rollback path.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                _connection.Close();
                _transaction.Dispose();
                _connection.Dispose();
                throw new Exception("Failed to retrieve data from temporary table. " + ex.Message);
            }
        }

        public void Dispose()
        {
            // rolls back the transaction so that nothing done through this helper
            // persists into the database
            try
            {
                // If an earlier failure already rolled back and disposed these objects, these
                // calls throw, and the empty catch absorbs that.
                _transaction.Rollback();
                _connection.Close();
                _transaction.Dispose();
                _connection.Dispose();
            }
            catch { }
        }

        private bool CreateTempTable(DataTable table)
        {
            var sql = CreateFromDataTableSQL(table);
            try
            {
                using (SqlCommand command = new SqlCommand(sql, _connection))
                {
                    command.Transaction = _transaction;
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                _connection.Close();
                _transaction.Dispose();
                _connection.Dispose();
                throw new Exception("Failed to create temporary table. " + ex.Message);
            }
        }

        private string CreateFromDataTableSQL(DataTable table)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("CREATE TABLE [{0}] (", TempTableName(table.TableName)));
            sb.AppendLine(GetDataTableFields(table));
            sb.AppendLine(")");
            return sb.ToString();
        }

        private string GetDataTableFields(DataTable table)
        {
            var sb = new StringBuilder();
            foreach (DataColumn col in table.Columns)
            {
                // Doubling ] escapes it inside the bracketed identifier, so a column named a]b
                // becomes [a]]b].
                sb.AppendLine((string.Format("[{0}] {1},", col.ColumnName.Replace("]", "]]"), SQLGetType(col))));
            }
            var result = sb.ToString();
            return result.Trim(new char[] { ',' });
        }

        private string SQLGetType(DataColumn column)
        {
            // Precision and scale are always passed as -1, so every decimal column becomes
            // DECIMAL(19,5).
            return SQLGetType(column.DataType, column.MaxLength, -1, -1);
        }

        private string SQLGetType(Object type, int columnSize, int precision, int scale)
        {
            switch (type.ToString())
            {
                case "System.Byte[]":
                    return "VARBINARY(MAX)";
                case "System.Boolean":
                    return "BIT";
                case "System.DateTime":
                    return "DATETIME";
                case "System.DateTimeOffset":
                    return "DATETIMEOFFSET";
                case "System.Decimal":
                    if (precision != -1 && scale != -1)
                        return "DECIMAL(" + precision + "," + scale + ")";
                    else
                        return "DECIMAL(19,5)";
                case "System.Double":
                    return "FLOAT";
                case "System.Single":
                    return "REAL";
                case "System.Int64":
                    return "BIGINT";
                case "System.Int32":
                    return "INT";
                case "System.Int16":
                    return "SMALLINT";
                case "System.String":
                    // MaxLength is -1 for an unlimited string column, which gives NVARCHAR(MAX); a
                    // column with MaxLength 50 gives NVARCHAR(50).
                    return "NVARCHAR(" + ((columnSize == -1 || columnSize > 4000) ? "MAX" : columnSize.ToString()) + ")";
                case "System.Byte":
                    return "TINYINT";
                case "System.Guid":
                    return "UNIQUEIDENTIFIER";
                // Any other column type, such as TimeSpan or Object, stops the table creation with
                // this exception.
                default:
                    throw new Exception(type.ToString() + " not implemented.");
            }
        }

        private bool InsertDataTableData(DataTable table)
        {
            try
            {
                // KeepNulls inserts nulls as they are instead of applying column defaults. Without
                // column mappings, SqlBulkCopy matches columns by position, which lines up because
                // CREATE TABLE used the same Columns order. Rows are sent 5000 per batch.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(_connection, SqlBulkCopyOptions.KeepNulls, _transaction))
                {
                    bulkCopy.BatchSize = 5000;
                    bulkCopy.DestinationTableName = TempTableName(table.TableName);
                    bulkCopy.WriteToServer(table);
                }
                return true;
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                _connection.Close();
                _transaction.Dispose();
                _connection.Dispose();
                throw new Exception("Failed to insert data into temp table. " + ex.Message);
            }
        }

        private string TempTableName(string tableName)
        {
            // For example, Orders becomes #Orders__ followed by the session Guid's 32 hex digits
            // without dashes. The leading # makes it a local temp table.
            return string.Format("#{0}__{1}", tableName, _sessionId.ToString().Replace("-", ""));
        }
    }
}
