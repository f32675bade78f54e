/*
 * Runs one saved map against rows supplied as XML inside the Dynamics host. RunMap drives the
 * sequence: Connect opens an ODBC connection through GPConnection, and FillTable reads the XML
 * into a DataTable. A Map is then built on that connection with the host's language, user and
 * company, its user is loaded, and the stored map and its lines are read before Map.Run processes
 * the table. Failures are reported through Error and the return value, and the finally block
 * releases the connection whenever _cn is still set.
 */
using System;
using System.IO;
using System.Data.Odbc;
using System.Data;
using System.Windows.Forms;
using Microsoft.Dexterity.Shell;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    /// <summary>
    /// Bridge handler to run a single mass process
    /// </summary>
    class Process
    {
        /// <summary>
        /// _cn and _gPConn are created by Connect and cleared by ShutDown; tbl is set by FillTable.
        /// </summary>
        OdbcConnection _cn;
        GPConnection _gPConn;
        Map _map;
        DataTable tbl;

        #region Properties
        private string _mapID;
        public string MapID
        {
            get { return _mapID; }
            set { _mapID = value.Trim(); }
        }

        private string _xml;
        public string Xml
        {
            get { return _xml; }
            set { _xml = value.Trim(); }
        }

        private string _error;
        public string Error
        {
            get { return _error; }
        }
        #endregion

        /// <summary>
        /// Fields are assigned directly, so these values skip the Trim in the property setters.
        /// </summary>
        public Process(string xml, string map)
        {
            _xml = xml;
            _mapID = map;
        }

        /// <summary>
        /// Run the map
        /// </summary>
        public bool RunMap()
        {
            bool isSuccessful;

            try
            {
                // Connect to Microsoft Dynamics 
                Connect();
                // FillTable throws here if the XML yields no table; the catch turns that into
                // Error and a false result.
                FillTable();

                // The map is built on _cn, so Connect must run first; LoadUser reads
                // _map.Connection and so must follow this line.
                _map = new Map(_cn, Dynamics.Globals.LanguageId.Value, Dynamics.Globals.UserId.Value, Dynamics.Globals.IntercompanyId.Value);
                LoadUser();
                
                _map.MapID = _mapID;

                _map.ReadOnly = false;
                _map.IsSilent = true;
                // When the map ID has no stored record, RunMap returns false without setting
                // Error.
                bool exits = _map.DisplayExistingRecord();

                if (exits)
                {
                    // Fetch the lines
                    foreach (MapLine l in _map.Lines)
                    {
                        l.DisplayExistingRecord();
                    }

                    Run run = _map.Run(tbl);
                    // The connection is shut down here on success; other paths release it below.
                    ShutDown();

                    _error = run.LastError;
                    isSuccessful = run.Success;
                }
                else
                {
                    isSuccessful = false;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;

                isSuccessful = false;
            }
            finally
            {
                // ShutDown sets _cn to null, so after the success path this check skips a second
                // shutdown; it covers the not-found and exception paths.
                if (_cn != null)
                {
                    ShutDown();
                }
            }

            return isSuccessful;
        }

        public void LoadUser()
        {
            _map.User = new User(Dynamics.Globals.UserId.Value, Dynamics.Globals.IntercompanyId.Value, _map.Connection);
        }

        public void FillTable()
        {
            DataSet ds = new DataSet();
            StringReader sr = new StringReader(_xml);

            ds.ReadXml(sr);

            // Only the first table of the DataSet is used; any later tables are ignored.
            tbl = ds.Tables[0];
        }

        public void Connect()
        {
            // Initialise new instance
            _cn = new OdbcConnection();

            GPConnection.Startup();

            _gPConn = new GPConnection();

            // Initialise the screen
            _gPConn.Init("Fabricam", "YOUR-GPCONNECTION-KEY");

            _cn.ConnectionString = "DATABASE=" + Dynamics.Globals.IntercompanyId.Value;

            _gPConn.Connect(_cn, Dynamics.Globals.SqlDataSourceName.Value, Dynamics.Globals.UserId.Value, Dynamics.Globals.SqlPassword.Value);
        }

        /// <summary>
        /// Close and dispose connection 
        /// </summary>
        public void ShutDown()
        {
            // Release
            _gPConn = null;

            // Close is attempted only on an open connection, so a connection that never opened is
            // still released without calling it.
            if (_cn.State == ConnectionState.Open)
            {
                _cn.Close();
            }

            _cn = null;

            // This pairs with the GPConnection.Startup call in Connect.
            GPConnection.Shutdown();
        }
    }
}
