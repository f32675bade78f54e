/*
 * Stand-in for the Data Access Application Block's SqlHelper (Microsoft.ApplicationBlocks.Data):
 * the two calls the GP connector makes. Each opens its own SqlConnection on the given connection
 * string, runs the command and closes it; ExecuteDataset fills one table per result set.
 */
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper()
        {
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(commandText, connection) { CommandType = commandType })
            using (var adapter = new SqlDataAdapter(command))
            {
                var ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(commandText, connection) { CommandType = commandType })
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
