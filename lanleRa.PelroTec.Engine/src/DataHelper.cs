/*
 * Runs one SQL text, held in Execute, either through an ODBC connection supplied by the caller or
 * through SqlHelper with a connection string. It either returns the rows as a DataSet or executes
 * the text without results. The constructor chosen fixes ConnectionType, and FillDataSet and
 * ExecuteNonQuery both branch on it. Callers set Execute first and then call one of them, reusing
 * the same instance by setting Execute again for each statement.
 */
using System;
using System.Xml.Serialization;
using System.Data.Odbc;
using System.Data;
using Microsoft.ApplicationBlocks.Data;

namespace lanleRa.PelroTec.Engine
{
	[Serializable()]
    public class DataHelper
    {
        /// <summary>
        /// Marked non-serialized, so after binary deserialization this reads as the enum's first
        /// value, SqlClient, even for an instance built around an ODBC connection.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore]
        private readonly ConnectionTypes _connectionType;

        /// <summary>
        /// Shared by both run methods and overwritten by every caller before each call, so it
        /// always holds the last statement assigned.
        /// </summary>
        private string _execute;
        private readonly string _connectionString;

        [NonSerialized()]
        [XmlIgnore]
        private readonly OdbcConnection _dexConnection;

        [XmlIgnore]
        public OdbcConnection DexConnection
        {
            get { return _dexConnection; }
        }

        [XmlIgnore]
        public ConnectionTypes ConnectionType
        {
            get { return _connectionType; }
        }

        public string Execute
        {
            get { return _execute; }
            set { _execute = value; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public DataHelper(string connectionString)
        {
            _connectionString = connectionString;
            _connectionType = ConnectionTypes.SqlClient;
        }

        /// <summary>
        /// The caller keeps ownership of this connection: nothing here opens, closes or disposes
        /// it, and the connection string stays null.
        /// </summary>
        public DataHelper(OdbcConnection dexConnection)
        {
            _dexConnection = dexConnection;
            _connectionType = ConnectionTypes.Dexterity;
        }


        public DataSet FillDataSet()
        {
            DataSet ds = new DataSet();

            if (_connectionType == ConnectionTypes.Dexterity)
            {
                OdbcCommand oc = new OdbcCommand();
                OdbcDataAdapter odapt = new OdbcDataAdapter(_execute, _dexConnection);
                oc.CommandText = _execute;
                oc.Connection = _dexConnection;

                odapt.SelectCommand = oc;
                using (oc)
                using (odapt)
                {
                    // OdbcDataAdapter.Fill opens a closed connection for the call and closes it
                    // again, but leaves an already open one open.
                    odapt.Fill(ds);
                }

                odapt = null;
            }
            else
            {
                ds = SqlHelper.ExecuteDataset(_connectionString, CommandType.Text, _execute);
            }

            return ds;
        }


        public void ExecuteNonQuery()
        {
            if (_connectionType == ConnectionTypes.Dexterity)
            {
                OdbcConnection oconn = new OdbcConnection();
                OdbcCommand oc = new OdbcCommand();
                oc.CommandText = _execute;
                oc.Connection = _dexConnection;

                OdbcDataAdapter odapt = new OdbcDataAdapter(_execute, _dexConnection);
                odapt.InsertCommand = oc;
                using (oc)
                using (odapt)
                {
                    // ExecuteNonQuery does not open the connection itself, so the ODBC connection
                    // must already be open here or the call throws.
                    odapt.InsertCommand.ExecuteNonQuery();
                }

                odapt = null;
                oc = null;
            }
            else
            {
                SqlHelper.ExecuteNonQuery(_connectionString, CommandType.Text, _execute);
            }
        }


        public enum ConnectionTypes
        {
            SqlClient,
            Dexterity
        }

    }
}
