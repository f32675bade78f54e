/*
 * Reads catalogue data and query results from a SQL Server through short-lived SqlClient
 * connections, and builds ODBC connection strings. Each query method opens its own connection from
 * the given connection string, applies the timeout from Setup.SetupCommandTimeout, fills a new
 * DataSet and returns it. No state is kept between calls and no call order is required.
 * GetSqlServerVersion turns the server's product version into an MsSqlServerVersion value, and
 * OdbcConnectionString turns that value into an ODBC driver choice. Every method passes its
 * exceptions on to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace lanleRa.PelroTec.Engine
{
    public static class MssqlHelper
    {
        /// <summary>
        /// Returns one DataTable with a single "name" column that lists the databases in
        /// sys.databases, sorted alphabetically.
        /// </summary>
        public static DataSet GetDatabaseList(string connectionString)
        {
            try
            {
                DataSet dsResult = new DataSet();

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("select name from sys.databases order by name asc", connection))
                    {
                        // CommandTimeout is counted in seconds and is set before the connection
                        // opens, so it applies to the Fill below.
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            // Fill adds a single table, named "Table" by the adapter's default
                            // naming, holding one row per database.
                            adapter.Fill(dsResult);
                        }

                        // This Close covers the normal path; if an exception is thrown, the using
                        // block's dispose closes the connection instead.
                        connection.Close();
                    }
                }
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when ServerVersion starts with "7", "8", "9" or "10", and true otherwise,
        /// including when ServerVersion is null. For example, "10.50.1600" gives false and
        /// "13.00.4001" gives true.
        /// </summary>
        public static bool CheckSqlServerVersion(string connectionString)
        {
            try
            {

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    if (connection.ServerVersion != null)
                    {
                        if (connection.ServerVersion.StartsWith("7") || connection.ServerVersion.StartsWith("8") ||
                            connection.ServerVersion.StartsWith("9") || connection.ServerVersion.StartsWith("10"))
                        {
                            // Returning here skips the Close below; leaving the using block still
                            // disposes and closes the connection.
                            return false;
                        }
                    }
                    connection.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists user tables (xtype 'U') by bare name only, with no schema, so two tables with the
        /// same name in different schemas produce two identical rows.
        /// </summary>
        public static DataSet GetTableList(string connectionString)
        {
            try
            {
                DataSet dsResult = new DataSet();

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("select name from sysobjects where xtype='U' order by name asc", connection))
                    {
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dsResult);
                        }

                        connection.Close();
                    }
                }
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Does the same as the overload above, but leaves out the table whose bare name equals
        /// tableName.
        /// </summary>
        public static DataSet GetTableList(string connectionString, string tableName)
        {
            try
            {
                DataSet dsResult = new DataSet();
                // Strips the "[schema].[" prefix and every "]", so "[dbo].[Orders]" becomes "Orders"
                // and a bare "Orders" stays unchanged. A null tableName throws a
                // NullReferenceException here, before any connection is opened.
                int schemaEnd = tableName.LastIndexOf("].[");
                if (schemaEnd >= 0)
                    tableName = tableName.Substring(schemaEnd + 3);
                tableName = tableName.Replace("[dbo].[", "").Replace("]", "");
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("select name from sysobjects where xtype='U' and name <> @tableName order by name asc", connection))
                    {
                        // The name is bound as a parameter, so it is compared as a value and never
                        // spliced into the SQL text.
                        command.Parameters.AddWithValue("@tableName", tableName);
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dsResult);
                        }

                        connection.Close();
                    }
                }
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static DataSet GetSchemaAndTableList(string connectionString)
        {
            try
            {
                DataSet dsResult = new DataSet();

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    // Produces names in the form "[schema].[table]", for example "[dbo].[Orders]",
                    // which is the form the tableName overload of GetTableList strips. Rows are
                    // sorted by table name alone, so different schemas interleave in the result.
                    using (SqlCommand command = new SqlCommand("select '[' + s.name + '].[' +  t.name + ']' as name from sys.tables t inner join sys.schemas s on s.schema_id = t.schema_id order by t.name asc", connection))
                    {
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dsResult);
                        }

                        connection.Close();
                    }
                }
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a table with a "name" and a "type" column: one row per column of the user table
        /// whose bare name matches, with "type" holding the SQL type name from systypes. If several
        /// schemas hold a table of that name, the columns of all of them are returned together.
        /// </summary>
        public static DataSet GetTableColumnList(string connectionString, string table)
        {
            try
            {
                DataSet dsResult = new DataSet();

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("select c.name, t.name as type from syscolumns c ");
                sbSql.Append("inner join systypes t on t.xusertype = c.xusertype ");
                sbSql.Append("inner join sysobjects o on o.id = c.id and o.name = @table and o.xtype='U' ");
                sbSql.Append("order by c.name asc ");

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand(sbSql.ToString(), connection))
                    {
                        // A null table name becomes an empty string, which matches no table, so
                        // the method returns an empty result table rather than failing.
                        command.Parameters.AddWithValue("@table", (object)table ?? string.Empty);
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dsResult);
                        }

                        connection.Close();
                    }
                }

                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Describes the columns of whatever the query returns: it executes the query, then reports
        /// each result column's name and .NET type in the same two-column layout that
        /// GetTableColumnList uses.
        /// </summary>
        public static DataSet GetTableColumnListFromQuery(string connectionString, string query)
        {
            try
            {
                DataSet original = new DataSet();

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            // Fill runs the query in full and loads every row, even though only
                            // the column metadata is read afterwards.
                            adapter.Fill(original);
                        }

                        connection.Close();
                    }
                }

                DataSet result = new DataSet();
                DataTable dataTable = new DataTable();

                // The column names "name" and "type" match GetTableColumnList's output. Here,
                // however, "type" holds a .NET type name such as "System.Int32" rather than a SQL
                // type name such as "int".
                dataTable.Columns.Add(new DataColumn("name", System.Type.GetType("System.String")));
                dataTable.Columns.Add(new DataColumn("type", System.Type.GetType("System.String")));
                // Only the first result set is described, and the query must return at least one.
                // If it returns none, Tables[0] throws an IndexOutOfRangeException.
                foreach (DataColumn column in original.Tables[0].Columns)
                {
                    DataRow dr = dataTable.NewRow();
                    dr["name"] = column.ColumnName;
                    dr["type"] = column.DataType.ToString();
                    dataTable.Rows.Add(dr);
                }

                result.Tables.Add(dataTable);

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Executes the query text exactly as given, with no parameters. Each result set becomes
        /// its own DataTable, named "Table", "Table1" and so on.
        /// </summary>
        public static DataSet GetDataSet(string connectionString, string query)
        {
            try
            {
                DataSet dsResult = new DataSet();

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dsResult);
                        }

                        connection.Close();
                    }
                }

                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Selects the ODBC driver from the server version. With integrated security, user and pass
        /// are ignored. The doubled braces produce literal braces, so SQL2008 with integrated
        /// security, server "srv" and database "db" gives "Driver={SQL Server Native Client
        /// 10.0};Server=srv;Database=db;Trusted_Connection=yes;".
        /// </summary>
        public static string OdbcConnectionString(MsSqlServerVersion sqlVersion, bool integratedSecurity, string server, string database, string user, string pass)
        {
            switch (sqlVersion)
            {
                case MsSqlServerVersion.SQL2005:
                    if (integratedSecurity)
                        return string.Format("Driver={{SQL Native Client}};Server={0};Database={1}; Trusted_Connection=yes;", server, database);
                    else
                        return string.Format("Driver={{SQL Native Client}};Server={0};Database={1}; Uid={2};Pwd={3};", server, database, user, pass);
                case MsSqlServerVersion.SQL2000:
                    if (integratedSecurity)
                        return string.Format("Driver={{SQL Server}};Server={0};Database={1};Trusted_Connection=Yes;", server, database);
                    else
                        return string.Format("Driver={{SQL Server}};Server={0};Database={1};Uid={2};Pwd={3};", server, database, user, pass);
                case MsSqlServerVersion.SQL2008:
                    if (integratedSecurity)
                        return string.Format("Driver={{SQL Server Native Client 10.0}};Server={0};Database={1};Trusted_Connection=yes;", server, database);
                    else
                        return string.Format("Driver={{SQL Server Native Client 10.0}};Server={0};Database={1};Uid={2};Pwd={3};", server, database, user, pass);
                // Versions 2012 through 2017 all share the Native Client 11.0 driver.
                case MsSqlServerVersion.SQL2017:
                case MsSqlServerVersion.SQL2016:
                case MsSqlServerVersion.SQL2014:
                case MsSqlServerVersion.SQL2012:
                    if (integratedSecurity)
                        return string.Format("Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Trusted_Connection=Yes;", server, database);
                    else
                        return string.Format("Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Uid={2};Pwd={3};", server, database, user, pass);
                // SQL7, SQL65, Invalid and any other value also get Native Client 11.0. The output
                // matches the case above except that Trusted_Connection is written as lowercase
                // "yes".
                default:
                    if (integratedSecurity)
                        return string.Format("Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Trusted_Connection=yes;", server, database);
                    else
                        return string.Format("Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Uid={2};Pwd={3};", server, database, user, pass);
            }
        }

        /// <summary>
        /// Asks the server for its product version and maps the major number to an
        /// MsSqlServerVersion value. Invalid is returned only when the version text comes back
        /// empty.
        /// </summary>
        public static MsSqlServerVersion GetSqlServerVersion(string connectionString)
        {
            try {
                string version = string.Empty;
                using (SqlConnection connection = new SqlConnection(connectionString)) {
                    using (SqlCommand command = new SqlCommand("select SERVERPROPERTY('productversion') ", connection)) {
                        command.CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout);
                        connection.Open();
                        // If SERVERPROPERTY yields NULL, ExecuteScalar returns DBNull, whose
                        // ToString is empty, so the method returns Invalid.
                        version = command.ExecuteScalar().ToString();
                        connection.Close();
                    }
                }

                if (!string.IsNullOrEmpty(version)) {
                    // Keeps the text before the first dot, so "13.0.5026.0" becomes "13" and maps
                    // to SQL2016. Text with no dot makes IndexOf return -1, and Substring then
                    // throws an ArgumentOutOfRangeException.
                    version = version.Substring(0,version.IndexOf("."));
                    switch (version) {
                    case "14":
                        return MsSqlServerVersion.SQL2017; //14.0		SQL Server 2017
                    case "13":
                        return MsSqlServerVersion.SQL2016; //13.0		SQL Server 2016
                    case "12":
                        return MsSqlServerVersion.SQL2014; //12.0		SQL Server 2014
                    case "11":
                        return MsSqlServerVersion.SQL2012; //11.0		SQL Server 2012
                    case "10":
                        return MsSqlServerVersion.SQL2008; //10.0		SQL Server 2008 or SQL Server 2008 R2
                    case "9":
                        return MsSqlServerVersion.SQL2005; //9.0		SQL Server 2005
                    case "8":
                        return MsSqlServerVersion.SQL2000; //8.0		SQL Server 2000
                    case "7":
                        return MsSqlServerVersion.SQL7; //7.0		SQL Server 7.0
                    case "6":
                        return MsSqlServerVersion.SQL65; //6.5		SQL Server 6.5
                    // Any major number not listed, for example "15", is treated as SQL2017, so
                    // OdbcConnectionString still picks Native Client 11.0 for it.
                    default:
                        return MsSqlServerVersion.SQL2017;
                    }
                }
                return MsSqlServerVersion.Invalid;

            } catch (Exception) {
                // A bare throw rethrows the exception with its original stack trace intact.
                throw;
            }
        }
    }
}
