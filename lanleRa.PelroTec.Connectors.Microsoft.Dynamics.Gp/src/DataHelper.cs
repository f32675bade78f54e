/*
 * Runs one text command at a time against the accounting database. It goes either through a
 * connection string using the SqlHelper application block, or through an ODBC connection the
 * caller supplies. The constructor that is used fixes the connection type for the object's
 * lifetime, and every call branches on that type. Callers set Execute to the command text, then
 * call FillDataSet to get rows back or ExecuteNonQuery to run a statement without a result.
 * Dispose closes and disposes the ODBC connection, so passing one in hands over its lifetime.
 */
using System;
using System.Data;
using System.Data.Odbc;
using lanleRa.PelroTec.Engine;
using Microsoft.ApplicationBlocks.Data;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class DataHelper : IDisposable
    {
        #region ConnectionType enum
        /// <summary>
        /// Enumeration of the connection types used.
        /// </summary>
        public enum ConnectionTypes
        {
            /// <summary>
            /// The SqlClient connection type.
            /// </summary>
            SqlClient = 0,
            /// <summary>
            /// The Odbc connection type.
            /// </summary>
            Dexterity = 1,
        }
        #endregion
        /// <summary>
        /// Set once by a constructor: SqlClient when the object is built from a connection string,
        /// Dexterity when it is built from an ODBC connection.
        /// </summary>
        readonly ConnectionTypes _connectionType;
        /// <summary>
        /// Both execution methods run this text, always as CommandType.Text; it stays null until
        /// Execute is set.
        /// </summary>
        private string _execute;
        readonly string _connectionString;
        /// <summary>
        /// Null when the string constructor was used; only the Dexterity branches and Dispose read
        /// it.
        /// </summary>
        readonly OdbcConnection _dexConnection;

        /// <summary>
        /// Gets the Dex Odbc Connection to use.
        /// </summary>
        public OdbcConnection DexConnection => _dexConnection;

        /// <summary>
        /// Gets what kind of connection is being used.
        /// </summary>
        public ConnectionTypes ConnectionType => _connectionType;

        /// <summary>
        /// This is the property to get or set the command to execute.
        /// </summary>
        public string Execute
        {
            get
            {
                return _execute;
            }
            set
            {
                _execute = value;
            }
        }

        /// <summary>
        /// This is the property to get the set the connection string.
        /// </summary>
        public string ConnectionString => _connectionString;

        /// <summary>
        /// This is the main constructor. This will build this object based on the connection string supplied.
        /// </summary>
        /// <param name="connectionString">The connection string to use.</param>
        public DataHelper(string connectionString)
        {
            // The ODBC connection stays null. An empty string is accepted here, and only
            // ExecuteNonQuery replaces it with another connection string.
            _connectionString = connectionString;
            _connectionType = ConnectionTypes.SqlClient;
        }

        /// <summary>
        /// This is a constructor for those that have a Dex Connection already available.
        /// </summary>
        /// <param name="dexConnection">The Dex Connection object to use.</param>
        public DataHelper(OdbcConnection dexConnection)
        {
            // The connection string stays null, so both execution methods take their ODBC
            // branches, and Dispose will later close and dispose this connection.
            _dexConnection = dexConnection;
            _connectionType = ConnectionTypes.Dexterity;
        }

        /// <summary>
        /// This method will fill the DataSet of this object and return that data to the calling code.
        /// </summary>
        /// <returns>The DataSet as retrieved from the connection string and executed action of this object.</returns>
        public DataSet FillDataSet()
        {
            DataSet ds = new DataSet();
            // Do we have a dex connection?
            if (_connectionType.Equals(ConnectionTypes.Dexterity))
            {
                // Using Dex.
                OdbcCommand odbcCommand = new OdbcCommand
                {
                    CommandText = _execute,
                    Connection = _dexConnection,
                    CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout)
                };

                // The adapter's own select command, built from the same text, is replaced by the
                // command above so that the configured timeout applies. Fill opens a closed
                // connection and closes it again afterwards, but leaves an open one open.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter(_execute, _dexConnection);
                dataAdapter.SelectCommand = odbcCommand;
                // Dex odbc based command
                using (odbcCommand)
                using (dataAdapter)
                {
                    dataAdapter.Fill(ds);
                }
            }
            else
            {
                // Using SQL..
                ds = SqlHelper.ExecuteDataset(_connectionString, CommandType.Text, _execute);
            }
            // In the SQL branch the empty DataSet created at the start is replaced by the one
            // SqlHelper returns.
            return ds;
        }

        /// <summary>
        /// This method will execute the nonquery is available and will not return any information. This is primarily used to execute stored procedures that do not return any type of information.
        /// </summary>
        public void ExecuteNonQuery()
        {
            // Do we have a dex connection?
            if (_connectionType.Equals(ConnectionTypes.Dexterity))
            {
                // We are using dex, we need to build up our command and adapter.
                OdbcCommand odbcCommand = new OdbcCommand
                {
                    CommandText = _execute,
                    Connection = _dexConnection,
                    CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout)
                };

                // The adapter only carries the command. The text runs directly through
                // ExecuteNonQuery, so it can be any statement, not only an insert, and the ODBC
                // connection must already be open because nothing here opens it.
                OdbcDataAdapter dataAdapter = new OdbcDataAdapter(_execute, _dexConnection);
                dataAdapter.InsertCommand = odbcCommand;
                // Dex odbc based command
                using (odbcCommand)
                using (dataAdapter)
                {
                    dataAdapter.InsertCommand.ExecuteNonQuery();
                }
            }
            else
            {
                // SQL Based
                if (!string.IsNullOrEmpty(_connectionString))
                {
                    SqlHelper.ExecuteNonQuery(_connectionString, CommandType.Text, _execute);
                }
                else
                {
                    // A null or empty connection string falls back to the connector instance's
                    // connection string; FillDataSet has no such fallback.
                    SqlHelper.ExecuteNonQuery(MsGpConnector.Instance.ConnectionString, CommandType.Text, _execute);
                }
            }
        }

        #region IDisposable Members
        /// <summary>
        /// This implementation of Dispose will dispose of the Dex connection if specified.
        /// </summary>
        public void Dispose()
        {
            // Every exception from closing or disposing is swallowed, so Dispose never throws,
            // even when no ODBC connection was supplied.
            try
            {
                // If we have a connection available, close it first.
                if (ConnectionState.Closed != _dexConnection.State)
                {
                    // Close the connection to allow garbage collector to wipe out resources.
                    _dexConnection.Close();
                }

                // We have completed our updates, close and dispose of the objects.
                _dexConnection.Dispose();
            }
            catch
            {
                // default pass.
            }
        }
        #endregion
    }
}
