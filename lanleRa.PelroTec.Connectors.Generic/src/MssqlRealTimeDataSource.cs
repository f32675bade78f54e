/*
 * Connects a single SQL Server table to linked data maps, so that rows inserted, updated or
 * deleted in it are fed to those maps. Connection settings come either from the stored fields or,
 * when a default connection key is set, from the linked MssqlDefaults record; every connection
 * string, ODBC string and version lookup is built from those getters. HandleRegister must run
 * after the record is saved: it checks that the server-side assembly is installed and current,
 * creates the stored procedure if missing, then drops and recreates one trigger per event that has
 * linked maps. RunMaps receives the changed rows with an operation code, runs the maps for that
 * event in sequence order and writes the outcome to the activity and request logs. The remaining
 * members supply schema, grid columns, tree nodes, query-builder setup and JSON for the user
 * interface.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.QueryBuilder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.Generic
{
    /// <summary>
    /// Only the members marked DataMember are persisted; Helper, MssqlConnection and the connection
    /// strings are computed from them on each read.
    /// </summary>
    [DataContract]
    [DataSource("MSSQL Table Real-Time Data Source", true, false, false, "mssql_rt_source.png")]
    public class MssqlRealTimeDataSource : RealTimeDataSourceBase
    {
        #region "  ENUMS  "

        /// <summary>
        /// Names the three table events; HandleRegister and DeRegisterDataSource pass the same
        /// words as plain strings to the trigger helpers.
        /// </summary>
        private enum TriggerEvent
        {
            Create,
            Update,
            Delete
        }

        #endregion
        #region "  Fields  "

        /// <summary>
        /// Serves both as the file name joined to the install path in the generated setup scripts
        /// and as the SQL Server assembly name queried through ASSEMBLYPROPERTY, so the two must
        /// stay identical.
        /// </summary>
        public const string ASSEMBLY_NAME = "lanleRa.PelroTec.MSSQLServerRealTime.dll";
        /// <summary>
        /// Stored procedure name used in the upgrade script's drop step; the code that checks for
        /// and creates the procedure comes from Helper.
        /// </summary>
        public const string STOREDPROCEDURE_NAME = "lanleRaMssqlRealTimeStoredProcedure";

        /// <summary>
        /// Column list handed to Helper.GetTriggerCode when each trigger is built;
        /// HandleDerivedSetup starts it as an empty list.
        /// </summary>
        private IList<MssqlRealTimeDataSourceField> _fields;
        /// <summary>
        /// Key of a stored MssqlDefaults record; when it is not empty, the connection properties
        /// read from that record instead of from their own fields.
        /// </summary>
        private string _mssqlConnection;
        /// <summary>
        /// Cache of the record loaded for _mssqlConnection; it is cleared whenever the key changes,
        /// so the next read reloads it.
        /// </summary>
        private MssqlDefaults _mssqlDefault;
        private string _mssqlDatabase;
        private string _mssqlServer;
        private string _mssqlTable;
        private string _password;
        private string _username;
        private bool _useWindowsAuthentication;
        /// <summary>
        /// Cached server version; NotSet means it has not been looked up yet.
        /// </summary>
        private MsSqlServerVersion _sqlVersion = MsSqlServerVersion.NoneSelected;

        #endregion

        #region "  Constructor  "

        /// <summary>
        /// Only sets the technical name; unlike the parameterless constructor it does not run
        /// HandleDerivedSetup, so the fields keep their language defaults.
        /// </summary>
        public MssqlRealTimeDataSource(string entity)
        {
            EntityTechnicalName = entity;
        }

        public MssqlRealTimeDataSource()
        {
            // Fills every field with its starting value before the base setup runs.
            HandleDerivedSetup();
        }

        #endregion

        //Properties
        #region "  Properties  "

        [XmlIgnore]
        public virtual MssqlRealTimeHelper Helper
        {
            get
            {
                
                // Helper builds all the T-SQL for checks, triggers and the stored procedure; it is
                // available only when the owning connector is a GenericConnector, otherwise this
                // returns null.
                var connector = Connector as GenericConnector;
                if (connector!=null)
                    return connector.Helper;

                return null;
            }
        }

        [DataMember]
        [Encryption]
        public virtual string MssqlServer
        {
            get
            {
                // While a default connection is linked, the value written by the setter is kept
                // but not returned, because the linked record wins. UseWindowsAuthentication,
                // Login, Password and MssqlDatabase follow the same rule.
                if (this.MssqlConnection != null)
                {
                    return this.MssqlConnection.MssqlServer;
                }
                else
                {
                    return _mssqlServer;
                }
            }
            set
            {
                _mssqlServer = value;
            }
        }

        [DataMember]
        public virtual bool UseWindowsAuthentication
        {
            get
            {
                if (this.MssqlConnection != null)
                {
                    return this.MssqlConnection.UseWindowsAuthentication;
                }
                else
                {
                    return _useWindowsAuthentication;
                }
            }
            set
            {
                _useWindowsAuthentication = value;
            }
        }

        [DataMember]
        [Encryption]
        public virtual string Login
        {
            get
            {
                if (this.MssqlConnection != null)
                {
                    return this.MssqlConnection.Login;
                }
                else
                {
                    return _username;
                }
            }
            set
            {
                _username = value;
            }
        }

        [DataMember]
        [Encryption]
        public virtual string Password
        {
            get
            {
                if (this.MssqlConnection != null)
                {
                    return this.MssqlConnection.Password;
                }
                else
                {
                    return _password;
                }
            }
            set
            {
                _password = value;
            }
        }

        [DataMember]
        [Encryption]
        public virtual string MssqlDatabase
        {
            get
            {
                if (this.MssqlConnection != null)
                {
                    return this.MssqlConnection.MssqlDatabase;
                }
                else
                {
                    return _mssqlDatabase;
                }
            }
            set
            {
                _mssqlDatabase = value;
            }
        }

        [DataMember]
        [Encryption]
        public virtual string MssqlTable
        {
            get
            {
                // Wraps the trimmed name in brackets unless it already holds one. For example, '
                // Orders ' reads as '[Orders]' and 'dbo.[Orders]' is returned as is; null or empty
                // is returned unchanged.
                if (!string.IsNullOrEmpty(_mssqlTable))
                {
                    if (_mssqlTable.Contains("["))
                    {
                        return _mssqlTable.Trim();
                    }
                    return string.Format("[{0}]", _mssqlTable.Trim());
                }
                return _mssqlTable;
            }
            set
            {
                _mssqlTable = value;

                // HandleDefaultQueryString reads MssqlTable back, so the field must be assigned
                // first. If no query text exists yet, one is derived from the new table. If that
                // still yields nothing, as with an empty table name, the field is reset to empty
                // so table and query stay consistent.
                if (this.QueryText == string.Empty)
                {
                    this.QueryText = HandleDefaultQueryString();
                }
                if (this.QueryText == string.Empty)
                {
                    _mssqlTable = string.Empty;
                }
            }
        }

        public MssqlDefaults MssqlConnection
        {
            get
            {
                // Loads the record once per key and returns the cached copy afterwards; an empty
                // key gives null, which sends the connection properties back to their own fields.
                if (_mssqlDefault != null)
                {
                    return _mssqlDefault;
                }
                else if (_mssqlConnection != string.Empty)
                {
                    _mssqlDefault = EntityBase.Get<MssqlDefaults>(_mssqlConnection);
                    return _mssqlDefault;
                }

                return null;
            }
        }

        [DataMember]
        public virtual IList<MssqlRealTimeDataSourceField> RealTimeDataSourceFields
        {
            get
            {
                return _fields;
            }
            set
            {
                _fields = value;
            }
        }

        [DataMember]
        public virtual string MssqlDefaultConnection
        {
            get
            {
                return _mssqlConnection;
            }
            set
            {
                // Clearing the cache makes MssqlConnection load the record for the new key on its
                // next read.
                _mssqlConnection = value;
                _mssqlDefault = null;
            }
        }

        #endregion

        //Setup
        #region "  Setup  "

        public MsSqlServerVersion SqlServerVersion
        {
            get
            {
                // Looked up once through the full connection string; if the lookup itself returns
                // NotSet, the next read tries again.
                if (_sqlVersion == MsSqlServerVersion.NoneSelected)
                    _sqlVersion = MssqlHelper.GetSqlServerVersion(this.ConnectionString);

                return _sqlVersion;
            }
        }

        public string ConnectionString
        {
            get
            {
                // Example: Windows authentication with server S and database D gives
                // 'Server=S;initial catalog=D;Integrated Security=SSPI;packet size=4096'.
                // Otherwise User and Password take the place of Integrated Security.
                if (UseWindowsAuthentication)
                {
                    return
                        string.Format(
                            "Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096",
                            MssqlServer, MssqlDatabase);
                }
                return
                    new SqlConnectionStringBuilder { DataSource = MssqlServer, InitialCatalog = MssqlDatabase, UserID = Login ?? string.Empty, Password = Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
            }
        }

        /// <summary>
        /// Same as ConnectionString but without a catalog, so the session opens in the login's
        /// default database.
        /// </summary>
        public string ConnectionStringServer
        {
            get
            {
                if (UseWindowsAuthentication)
                {
                    return
                        string.Format("Server={0};Integrated Security=SSPI;packet size=4096",
                                      MssqlServer);
                }
                return
                    new SqlConnectionStringBuilder { DataSource = MssqlServer, UserID = Login ?? string.Empty, Password = Password ?? string.Empty, PacketSize = 4096 }.ConnectionString;
            }
        }

        public string ODBCConnection
        {
            get
            {
                // Reading SqlServerVersion opens a connection the first time. When a version is
                // known, the helper picks the ODBC string; otherwise a fixed Native Client 11.0
                // string is used. The doubled braces are string.Format escapes, so the driver name
                // comes out inside single braces.
                if (this.SqlServerVersion != MsSqlServerVersion.NoneSelected)
                {
                    return MssqlHelper.OdbcConnectionString(this.SqlServerVersion, this.UseWindowsAuthentication, this.MssqlServer, this.MssqlDatabase, this.Login, this.Password);
                }

                if (UseWindowsAuthentication)
                {
                    return
                        string.Format(
                            "Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Trusted_Connection=yes;",
                            MssqlServer, MssqlDatabase);
                   
                }
                else
                {
                    return
                      string.Format(
                          "Driver={{SQL Server Native Client 11.0}};Server={0};Database={1};Uid={2};Pwd={3};",
                          MssqlServer, MssqlDatabase, Login, Password);
                }
            }

        }

        /// <summary>
        /// Modify, delete, log view and connection close are all switched off for this source,
        /// while local use is allowed.
        /// </summary>
        public override bool AllowModify
        {
            get { return false; }
        }

        public override bool AllowDeletes()
        {
            return false;
        }

        public override bool AllowShowLog
        {
            get { return false; }
        }

        public override bool AllowConnectionClose
        {
            get { return false; }
        }

        public override bool AllowLocal
        {
            get { return true; }
        }

        #endregion

        #region "  Methods  "

        /// <summary>
        /// Runs the check query from Helper.CheckSqlAssemblyCode and treats any returned row as
        /// proof that the assembly is installed; zero rows means absent. Connection or query errors
        /// are not caught and reach the caller.
        /// </summary>
        public bool AssemblyExists(string checkAssemblyQuery)
        {
            bool assemblyExists = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                // SetupCommandTimeout is converted to whole seconds for CommandTimeout; a value
                // that is not a valid number makes Convert throw before the query runs.
                using (SqlCommand cmd = new SqlCommand(checkAssemblyQuery, conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    conn.Open();

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            assemblyExists = true;
                        }
                        reader.Close();
                    }

                    conn.Close();
                }
            }
            return assemblyExists;
        }

        public string GetAssemblyVersion()
        {
            List<string> queryByFields = new List<string>();

            queryByFields.Add(string.Format("select ASSEMBLYPROPERTY('{0}', 'VersionMajor')", ASSEMBLY_NAME));
            queryByFields.Add(string.Format("select ASSEMBLYPROPERTY('{0}', 'VersionMinor')", ASSEMBLY_NAME));
            queryByFields.Add(string.Format("select ASSEMBLYPROPERTY('{0}', 'VersionBuild')", ASSEMBLY_NAME));
            queryByFields.Add(string.Format("select ASSEMBLYPROPERTY('{0}', 'VersionRevision')", ASSEMBLY_NAME));

            StringBuilder sb = new StringBuilder();

            foreach (string query in queryByFields)
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(query, conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                    {
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();

                            conn.Open();
                            da.Fill(ds);
                            conn.Close();

                            // Takes the first cell of the single-row result; an empty result set
                            // would throw here.
                            sb.AppendFormat("{0}.", ds.Tables[0].Rows[0].ItemArray[0]);

                        }
                    }
                }
            }

            return sb.ToString().TrimEnd('.');
        }

        /// <summary>
        /// Drops the trigger for one event ('Create', 'Update' or 'Delete'). Returns true when
        /// there is nothing to drop or the drop succeeds, and false when the drop command fails,
        /// swallowing that error.
        /// </summary>
        public bool DeRegisterDataSource(Map map, string action)
        {
            
            var commandText = Helper.DropTriggerIfExistsCode(this.MssqlTable, action);
            if (!string.IsNullOrEmpty(commandText))
            {
                try
                {
                    ExecuteCommand(commandText);
                }
                catch 
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs one non-query batch on a fresh connection; any exception reaches the caller, and
        /// HandleRegister relies on this to abort registration.
        /// </summary>
        public void ExecuteCommand(string query)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand(query, conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                    {
                        conn.Open();
                        command.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills a table from the query's first result set, then passes it to
        /// RoutineHelper.ReplaceInvalidColumnName, which may rename columns before they are
        /// returned. A query that returns no result set throws at Tables[0].
        /// </summary>
        private DataTable GetData(string queryString)
        {
            DataTable dt = new DataTable();

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(queryString, conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();

                        conn.Open();
                        da.Fill(ds);
                        conn.Close();

                        dt = ds.Tables[0];
                    }

                }
            }

            RoutineHelper.ReplaceInvalidColumnName(dt);

            return dt;
        }

        /// <summary>
        /// Same row-exists test as AssemblyExists, run with the check query from
        /// Helper.CheckStoreProcedureCode; any returned row means the procedure exists.
        /// </summary>
        public bool StoreProcedutrExists(string checkStoredProcedureQuery)
        {
            bool assemblyExists = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(checkStoredProcedureQuery, conn) { CommandTimeout = Convert.ToInt32(Setup.SetupCommandTimeout) })
                {
                    conn.Open();

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            assemblyExists = true;
                        }
                        reader.Close();
                    }

                    conn.Close();
                }
            }
            return assemblyExists;
        }

        /// <summary>
        /// This source produces no batch data: both build methods return an empty table and false,
        /// and rows arrive instead through the table handed to RunMaps.
        /// </summary>
        public override bool BuildData(out DataTable table)
        {
            table = new DataTable();

            return false;
        }

        public override bool BuildDataPreview(out DataTable table)
        {
            table = new DataTable();

            return false;
        }

        /// <summary>
        /// Gets only the column layout. Every lowercase 'select' in the query becomes 'select top
        /// 0', so the query returns columns but no rows; for example, 'select a from t' runs as
        /// 'select top 0 a from t'. Without a query argument, the stored QueryText is used.
        /// </summary>
        public override bool BuildSchema(out DataTable table, string queryString)
        {
            table = null;

            if (string.IsNullOrEmpty(queryString))
            {
                table = GetData((this.QueryText.Replace("select", "select top 0")));

                return true;
            }

            table = GetData(queryString.Replace("select", "select top 0"));

            return true;
        }

        public override string ExportFileName()
        {
            return string.Empty;
        }

        
        /// <summary>
        /// Builds the read-only grid columns for the real-time list. Each FieldName must match a
        /// property name on the listed objects, and Registered is drawn as a check box.
        /// </summary>
        public override List<GridColumn> GetRealTimeListDisplayColumns()
        {
            List<GridColumn> result = new List<GridColumn>();

            GridColumn gridColumn = new GridColumn { FieldName = "MssqlServer", Name = "MssqlServer", Caption = "Server", VisibleIndex = 0, Width = 200 };
            gridColumn.OptionsColumn.AllowEdit = false;
            result.Add(gridColumn);

            gridColumn = new GridColumn { FieldName = "MssqlDatabase", Name = "MssqlDatabase", Caption = "Database", VisibleIndex = 1, Width = 200 };
            gridColumn.OptionsColumn.AllowEdit = false;
            result.Add(gridColumn);

            gridColumn = new GridColumn { FieldName = "MssqlTable", Name = "MssqlTable", Caption = "Table", VisibleIndex = 2, Width = 200 };
            gridColumn.OptionsColumn.AllowEdit = false;
            result.Add(gridColumn);

            gridColumn = new GridColumn { FieldName = "Links", Name = "Links", Caption = "Links", VisibleIndex = 3, Width = 200 };
            gridColumn.OptionsColumn.AllowEdit = false;
            gridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn.AppearanceHeader.Options.UseTextOptions = true;
            result.Add(gridColumn);

            gridColumn = new GridColumn { FieldName = "Registered", Name = "Registered", Caption = "Registered", VisibleIndex = 4, Width = 200 };
            gridColumn.OptionsColumn.AllowEdit = false;
            gridColumn.ColumnEdit = new RepositoryItemCheckEdit();
            gridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            gridColumn.AppearanceHeader.Options.UseTextOptions = true;
            result.Add(gridColumn);

            return result;
        }

        public override IList<RealTimeDataSourceAssociationBase> GetAssociatedMaps()
        {
            // Loads the association records whose RealTimeDataSourceId equals this source's Id,
            // with the Id written straight into the query text.
            return EntityBase.GetByQuery<RealTimeDataSourceAssociationBase>("from MssqlRealTimeDataSourceAssociation where RealTimeDataSourceId = '" + Id + "'");
        }

        /// <summary>
        /// Returns exactly one tenant: the database as its name, the bracketed table as its
        /// technical name, plus the server.
        /// </summary>
        public override IList<TenantBase> GetDataSourceTenants()
        {
            return new List<TenantBase>
                {
                    new MssqlTableTenant
                        {
                            Name = this.MssqlDatabase,
                            TechnicalName =  this.MssqlTable,
                            ServerName = this.MssqlServer
                        }
                };
        }

        public override string GetDataSourceDetails()
        {
            return string.Empty;
        }

        /// <summary>
        /// Registration order matters: the record is saved first, the server must already hold the
        /// current assembly, the stored procedure is created if missing, and only then are triggers
        /// rebuilt. With silent set, every message is suppressed and the method just returns false.
        /// </summary>
        public override bool HandleRegister(bool silent) 
        { 
            if (string.IsNullOrEmpty(Setup.Instance.WebserviceURL))
            {
                if(!silent)
                    MessageHelper.Show("Please enter a Web Service URL before registering a real time data source.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // A failed save stops registration before any server is touched; once saved, the
            // record stays saved even if a later step returns false.
            if (!Save())
            {
                if (!silent)
                    XtraMessageBox.Show("Error saving registration record. Changes have not been registered", "Mssql",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            // The previous cursor is restored in the finally block, whether the method succeeds,
            // returns early or throws.
            var oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                string checkSqlAssemblyCode = Helper.CheckSqlAssemblyCode();
                string checkStoreProcedureCode = Helper.CheckStoreProcedureCode();

                string sPath = Setup.SetupInstallPath;

                // Installing the assembly needs system administrator rights, so when it is missing
                // the method does not attempt it; it shows a script for an administrator to run
                // and returns false.
                if (!AssemblyExists(checkSqlAssemblyCode))
                {
                    // Strips every trailing backslash so the script's join of folder and file name
                    // produces exactly one separator between them.
                    while (sPath.EndsWith("\\"))
                        sPath = sPath.Substring(0, sPath.Length - 1);

                    

                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("The MSSQL real time data source assembly does not exist in {0} : [{1}]{2}", MssqlServer, MssqlDatabase, Environment.NewLine);
                    sb.AppendFormat("To enable real time data sources please run the script below as a MSSQL system administrator on the {0} server and try again.{1}{1}", MssqlServer, Environment.NewLine);
                    sb.AppendFormat("USE master{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("CREATE ASYMMETRIC KEY PelroTec_Realtime_Key from EXECUTABLE FILE = '{0}\\{1}'{2}", sPath, ASSEMBLY_NAME, Environment.NewLine);
                    sb.AppendFormat("GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("CREATE LOGIN PelroTec_Realtime_Login FROM ASYMMETRIC KEY PelroTec_Realtime_Key{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("GRANT UNSAFE ASSEMBLY TO PelroTec_Realtime_Login{0}GO{0}{0}", Environment.NewLine);
					sb.AppendFormat("USE [{0}]{1}GO{1}{1}", MssqlDatabase, Environment.NewLine);
                    sb.AppendFormat("CREATE USER PelroTec_Realtime_User FOR LOGIN PelroTec_Realtime_Login{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("CREATE ASSEMBLY [{0}] FROM '{1}\\{0}'{2}", ASSEMBLY_NAME, sPath, Environment.NewLine);
                    sb.AppendFormat("WITH PERMISSION_SET=UNSAFE{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("For more information see http://docs.example/realtime/mssql_realtime.htm");

                    if(!silent)
                        MessageHelper.ShowDetail("Failed To Register MSSQL Real Time Map.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, sb.ToString());

                    return false;
                }

                // The installed version is compared with the assembly file in the application's
                // startup folder, and any difference, older or newer, counts as out of date.
                var currentVersion = GetAssemblyVersion();

                var search = string.Format("{0}\\{1}", Application.StartupPath, ASSEMBLY_NAME);

                var newVersion = Assembly.LoadFile(search).GetName().Version.ToString();

                // An out-of-date assembly is not replaced here; the script shown drops the
                // procedure, assembly, user, login and key and recreates them from the install
                // path.
                if (currentVersion != newVersion)
                {
                    while (sPath.EndsWith("\\"))
                        sPath = sPath.Substring(0, sPath.Length - 1);

                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Latest version of MSSQL real time data source assembly does not exist in {0} : [{1}]{2}", MssqlServer, MssqlDatabase, Environment.NewLine);
                    sb.AppendFormat("To enable real time data sources please run the script below as a MSSQL system administrator on the {0} server and try again.{1}{1}", MssqlServer, Environment.NewLine);
                    sb.AppendFormat("IF EXISTS (SELECT * FROM sys.objects WHERE type = 'PC' AND name = '{0}'){1}", STOREDPROCEDURE_NAME, Environment.NewLine);
                    sb.AppendFormat("BEGIN{0}", Environment.NewLine);
                    sb.AppendFormat("DROP PROCEDURE {0}{1}", STOREDPROCEDURE_NAME, Environment.NewLine);
                    sb.AppendFormat("END{0}", Environment.NewLine);
                    sb.AppendFormat("USE [{0}]{1}GO{1}{1}", MssqlDatabase, Environment.NewLine);
                    sb.AppendFormat("DROP ASSEMBLY [{0}]{1}GO{1}{1}", ASSEMBLY_NAME, Environment.NewLine);
                    sb.AppendFormat("DROP USER [PelroTec_Realtime_User]{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("USE master{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("DROP LOGIN [PelroTec_Realtime_Login]{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("DROP ASYMMETRIC KEY  PelroTec_Realtime_Key{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("USE master{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("CREATE ASYMMETRIC KEY PelroTec_Realtime_Key from EXECUTABLE FILE = '{0}\\{1}'{2}", sPath, ASSEMBLY_NAME, Environment.NewLine);
                    sb.AppendFormat("GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("CREATE LOGIN PelroTec_Realtime_Login FROM ASYMMETRIC KEY PelroTec_Realtime_Key{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("GRANT UNSAFE ASSEMBLY TO PelroTec_Realtime_Login{0}GO{0}{0}", Environment.NewLine);
					sb.AppendFormat("USE [{0}]{1}GO{1}{1}", MssqlDatabase, Environment.NewLine);
                    sb.AppendFormat("CREATE USER PelroTec_Realtime_User FOR LOGIN PelroTec_Realtime_Login{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("CREATE ASSEMBLY [{0}] FROM '{1}\\{0}'{2}", ASSEMBLY_NAME, sPath, Environment.NewLine);
                    sb.AppendFormat("WITH PERMISSION_SET=UNSAFE{0}GO{0}{0}", Environment.NewLine);

                    if(!silent)
                        MessageHelper.ShowDetail("Failed To Register MSSQL Real Time Map.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, sb.ToString());

                    return false;
                }

                // Unlike the assembly, the stored procedure is created by this method itself when
                // it is missing, using the rights of the current connection.
                if (!StoreProcedutrExists(checkStoreProcedureCode))
                {
                    var storedProcedureCode = Helper.CreateStoredProcedureCode();
                    ExecuteCommand(storedProcedureCode);
                }

                // Each event follows the same pattern: drop the existing trigger, ignoring errors,
                // then create a new one only when maps are linked to that event. An event with no
                // linked maps therefore ends up with no trigger, and every re-registration
                // rebuilds the triggers from the current QueryText and _fields.
                var removeCreateTrigger = Helper.DropTriggerIfExistsCode(this.MssqlTable, "Create");
                if (!string.IsNullOrEmpty(removeCreateTrigger))
                {
                    try
                    {
                        ExecuteCommand(removeCreateTrigger);
                    }
                    catch
                    {
                        // fail silently is fine here in case the trigger does not exist in the first place
                    }
                }

                if (LinkedMapsForCreate.Count > 0)
                {
                    string createTriggerCommand = Helper.GetTriggerCode(Id, MssqlTable, "Create", QueryText, _fields);
                    ExecuteCommand(createTriggerCommand);
                }

                var removeUpdateTrigger = Helper.DropTriggerIfExistsCode(this.MssqlTable, "Update");
                if (!string.IsNullOrEmpty(removeUpdateTrigger))
                {
                    try
                    {
                        ExecuteCommand(removeUpdateTrigger);
                    }
                    catch
                    {
                        // fail silently is fine here in case the trigger does not exist in the first place
                    }
                }

                if (LinkedMapsForUpdate.Count > 0)
                {
                    var updateTriggerCommand = Helper.GetTriggerCode(Id, MssqlTable, "Update", QueryText, _fields);
                    ExecuteCommand(updateTriggerCommand);
                }

                var removeDeleteTrigger = Helper.DropTriggerIfExistsCode(this.MssqlTable, "Delete");
                if (!string.IsNullOrEmpty(removeDeleteTrigger))
                {
                    try
                    {
                        ExecuteCommand(removeDeleteTrigger);
                    }
                    catch
                    {
                        // fail silently is fine here in case the trigger does not exist in the first place
                    }
                }

                if (LinkedMapsForDelete.Count > 0)
                {
                    var deleteTriggerCommand = Helper.GetTriggerCode(Id, MssqlTable, "Delete", QueryText, _fields);
                    ExecuteCommand(deleteTriggerCommand);
                }
            }
            catch (Exception e)
            {
                // Errors from the checks, version lookup, procedure or trigger creation leave the
                // method after the cursor is reset; triggers rebuilt before the failure stay in
                // place.
                throw e;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }

            return true;
        }

        /// <summary>
        /// Drops the real-time stored procedure when it exists and returns true; any exception
        /// during the checks or the drop returns false instead. The assembly, user, login and key
        /// are never dropped here; at most a script for them is shown, and that dialog does not
        /// change the returned value.
        /// </summary>
        public override bool HandleUnRegisterAll()
        {
            try
            {
                string checkSqlAssemblyCode = Helper.CheckSqlAssemblyCode();
                string checkStoreProcedureCode = Helper.CheckStoreProcedureCode();

                if (StoreProcedutrExists(checkStoreProcedureCode))
                {
                    var dropRTSPCode = Helper.DropRealTimeStoredProcedureCode();
                    ExecuteCommand(dropRTSPCode);
                }

                if (AssemblyExists(checkSqlAssemblyCode))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("To disable real time data sources please run the script below as a MSSQL system administrator on the {0} server and try again.{1}{1}", MssqlServer, Environment.NewLine);
                    sb.AppendFormat("USE [{0}]{1}GO{1}{1}", MssqlDatabase, Environment.NewLine);
                    sb.AppendFormat("DROP ASSEMBLY [{0}]{1}GO{1}{1}", ASSEMBLY_NAME, Environment.NewLine);
                    sb.AppendFormat("DROP USER [PelroTec_Realtime_User]{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("USE master{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("DROP LOGIN [PelroTec_Realtime_Login]{0}GO{0}{0}", Environment.NewLine);
                    sb.AppendFormat("DROP ASYMMETRIC KEY  PelroTec_Realtime_Key{0}GO{0}{0}", Environment.NewLine);
                    MessageHelper.ShowDetail("Failed To de-register MSSQL Real Time Map.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, sb.ToString());
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An empty table name yields no query, which lets the MssqlTable setter clear the table;
        /// otherwise the base class builds the default query.
        /// </summary>
        public override string HandleDefaultQueryString()
        {
            if (string.IsNullOrEmpty(MssqlTable))
            {
                return string.Empty;
            }

            return base.HandleDefaultQueryString();
        }

        /// <summary>
        /// Windows authentication is the default, and an empty default-connection key makes
        /// MssqlConnection return null, so the properties read these fields.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            this._mssqlServer = string.Empty;
            this._useWindowsAuthentication = true;
            this._mssqlDatabase = string.Empty;
            this._mssqlTable = string.Empty;
            this._username = string.Empty;
            this._password = string.Empty;
            this._fields = new List<MssqlRealTimeDataSourceField>();
            _mssqlConnection = string.Empty;

            base.HandleDerivedSetup();

            // Set after the base setup so that the base setup cannot overwrite it.
            PreviewCount = 10;
        }

        public override void HandleRunComplete(DataTable data, DataTable errorTable)
        {
            //NO NEED :: DO NOTHING
        }

        /// <summary>
        /// Places the data source in a three-level tree of server, database and description,
        /// reusing nodes whose text matches. For example, a source on server S and database D
        /// called 'Orders feed' ends up under S, then D. Server and database come from this object,
        /// while the leaf text and Tag come from dataSource.
        /// </summary>
        public override TreeNode ImportNode(TreeNode node, RealTimeDataSourceBase dataSource)
        {
            bool serverExists = false;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Text == this.MssqlServer)
                {
                    serverExists = true;

                    bool databaseExist = false;
                    for (int j = 0; j < node.Nodes[i].Nodes.Count; j++)
                    {
                        if (node.Nodes[i].Nodes[j].Text == this.MssqlDatabase)
                        {
                            databaseExist = true;

                            bool tableExists = false;
                            for (int k = 0; k < node.Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                // The loop does not stop at the first match, so every leaf with
                                // the same text gets its Tag replaced rather than a duplicate
                                // being added.
                                if (node.Nodes[i].Nodes[j].Nodes[k].Text == dataSource.EntityDescription)
                                {
                                    node.Nodes[i].Nodes[j].Nodes[k].Tag = dataSource;
                                    tableExists = true;

                                }
                            }

                            if (!tableExists)
                            {
                                TreeNode subNode = new TreeNode(dataSource.EntityDescription);
                                subNode.Tag = dataSource;
                                node.Nodes[i].Nodes[j].Nodes.Add(subNode);
                            }
                        }
                    }

                    // The server was found but no database matched, so a database node holding a
                    // single leaf is added under that server.
                    if (!databaseExist)
                    {
                        TreeNode databaseNode = new TreeNode(dataSource.EntityDescription);
                        TreeNode devServerNode = new TreeNode(this.MssqlDatabase);
                        databaseNode.Tag = dataSource;
                        devServerNode.Nodes.Add(databaseNode);
                        node.Nodes[i].Nodes.Add(devServerNode);
                    }
                }
            }

            // No server matched at all, so the full server, database and leaf chain is added at
            // the root.
            if (!serverExists)
            {
                TreeNode serverNode = new TreeNode(MssqlServer);
                TreeNode devServerNode = new TreeNode(MssqlDatabase);
                TreeNode xmlFileNode = new TreeNode(dataSource.EntityDescription);
                xmlFileNode.Tag = dataSource;
                devServerNode.Nodes.Add(xmlFileNode);
                serverNode.Nodes.Add(devServerNode);
                node.Nodes.Add(serverNode);
            }

            return node;
        }

        /// <summary>
        /// Same placement as the TreeNode overload, for a DevExpress TreeList. It matches on the
        /// display value in column 'treeListColumn1' and creates nodes with AppendNode under the
        /// given parent. Every existing child must carry a value in that column, since ToString is
        /// called on it.
        /// </summary>
        public override void ImportNode(DevExpress.XtraTreeList.TreeList treeList, DevExpress.XtraTreeList.Nodes.TreeListNode node, RealTimeDataSourceBase dataSource)
        {
            bool serverExists = false;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].GetValue("treeListColumn1").ToString() == MssqlServer)
                {
                    serverExists = true;

                    bool databaseExist = false;
                    for (int j = 0; j < node.Nodes[i].Nodes.Count; j++)
                    {
                        if (node.Nodes[i].Nodes[j].GetValue("treeListColumn1").ToString() == this.MssqlDatabase)
                        {
                            databaseExist = true;

                            bool tableExists = false;
                            for (int k = 0; k < node.Nodes[i].Nodes[j].Nodes.Count; k++)
                            {
                                if (node.Nodes[i].Nodes[j].Nodes[k].GetValue("treeListColumn1").ToString() == dataSource.EntityDescription)
                                {
                                    node.Nodes[i].Nodes[j].Nodes[k].Tag = dataSource;
                                    tableExists = true;

                                }
                            }

                            if (!tableExists)
                            {
                                TreeListNode subNode = treeList.AppendNode(new object[] { dataSource.EntityDescription }, node.Nodes[i].Nodes[j]);
                                subNode.Tag = dataSource;
                            }
                        }
                    }

                    if (!databaseExist)
                    {
                        TreeListNode databaseNode = treeList.AppendNode(new object[] { this.MssqlDatabase }, node.Nodes[i]);
                        TreeListNode subNode = treeList.AppendNode(new object[] { dataSource.EntityDescription }, databaseNode);
                        subNode.Tag = dataSource;
                    }
                }
            }

            if (!serverExists)
            {
                TreeListNode serverNode = treeList.AppendNode(new object[] { MssqlServer }, node);
                TreeListNode databaseNode = treeList.AppendNode(new object[] { MssqlDatabase }, serverNode);
                TreeListNode subNode = treeList.AppendNode(new object[] { dataSource.EntityDescription }, databaseNode);
                subNode.Tag = dataSource;
            }
        }

        public override bool RequiredForModify()
        {
            return false;
        }

        /// <summary>
        /// Runs the maps linked to one event on the rows handed in: operation 1 uses the create
        /// links, 2 the update links and 3 the delete links. Any other value runs nothing, returns
        /// an empty list and marks the logs successful.
        /// </summary>
        public override IList<RunMapResponse> RunMaps(DataTable table, int operation, string tenantName, string jsonString, WebServiceActivityLog activityLog, WebServiceRequestLog requestLog)
        {
            IList<RunMapResponse> result = new List<RunMapResponse>();
            bool success = true;
            StringBuilder errorMessage = new StringBuilder();

            if (operation == 1)
            {
                // Maps run in ascending Sequence order, and one map's failure does not stop the
                // rest; each map produces one response.
                foreach (var link in LinkedMapsForCreate.OrderBy(o => o.Sequence))
                {
                    var destination = link.Map.Run(table);

                    IList<KeyValuePair<string, string>> errors = new List<KeyValuePair<string, string>>();

                    foreach (var error in destination.Map.ValidationErrors)
                    {
                        errors.Add(new KeyValuePair<string, string>(error.TenantName, error.TaskName));
                    }

                    // A successful run is reported as Success. A failed run with no validation
                    // errors is Failed, and a failed run that has validation errors is Warning.
                    result.Add(new RunMapResponse
                    {
                        MapId = link.Map.Id,
                        MapDescription = link.Map.MapDescription,
                        RunNumber = destination.Map.RunNumber,
                        Status = destination.Success ? RunMapStatus.Success : destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Failed : RunMapStatus.Warning,
                        ValidationErrors = errors
                    });

                    if (!destination.Success)
                    {
                        success = false;
                        // Failures are collected one per line with no leading newline; for
                        // example, two failures give 'Map (A) : x' and 'Map (B) : y' on separate
                        // lines.
                        errorMessage.Append(string.Format("{0}Map ({1}) : {2}", errorMessage.Length > 0 ? Environment.NewLine : string.Empty, link.Map.Id,
                                                                destination.LastError));
                    }
                }

            }

            if (operation == 2)
            {
                foreach (var link in LinkedMapsForUpdate.OrderBy(o => o.Sequence))
                {
                    var destination = link.Map.Run(table);

                    IList<KeyValuePair<string, string>> errors = new List<KeyValuePair<string, string>>();

                    foreach (var error in destination.Map.ValidationErrors)
                    {
                        errors.Add(new KeyValuePair<string, string>(error.TenantName, error.TaskName));
                    }

                    result.Add(new RunMapResponse
                        {
                            MapId = link.Map.Id,
                            MapDescription = link.Map.MapDescription,
                            RunNumber = destination.Map.RunNumber,
                            Status = destination.Success ? RunMapStatus.Success : destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Failed : RunMapStatus.Warning,
                            ValidationErrors = errors
                        });

                    if (!destination.Success)
                    {
                        success = false;
                        errorMessage.Append(string.Format("{0}Map ({1}) : {2}", errorMessage.Length > 0 ? Environment.NewLine : string.Empty, link.Map.Id,
                                                                destination.LastError));
                    }
                }
            }

            if (operation == 3)
            {
                foreach (var link in LinkedMapsForDelete.OrderBy(o => o.Sequence))
                {
                    var destination = link.Map.Run(table);

                    IList<KeyValuePair<string, string>> errors = new List<KeyValuePair<string, string>>();

                    foreach (var error in destination.Map.ValidationErrors)
                    {
                        errors.Add(new KeyValuePair<string, string>(error.TenantName, error.TaskName));
                    }

                    result.Add(new RunMapResponse
                        {
                            MapId = link.Map.Id,
                            MapDescription = link.Map.MapDescription,
                            RunNumber = destination.Map.RunNumber,
                            Status = destination.Success ? RunMapStatus.Success : destination.Map.ValidationErrors.Count == 0 ? RunMapStatus.Failed : RunMapStatus.Warning,
                            ValidationErrors = errors
                        });

                    if (!destination.Success)
                    {
                        success = false;
                        errorMessage.Append(string.Format("{0}Map ({1}) : {2}", errorMessage.Length > 0 ? Environment.NewLine : string.Empty, link.Map.Id,
                                                                destination.LastError));
                    }
                }
            }

            // Both logs get the same overall flag and message, where success means no map failed;
            // a null log is skipped.
            if (activityLog != null)
            {
                activityLog.Successful = success;
                activityLog.ErrorMessage = errorMessage.ToString();

                activityLog.Save();
            }

            if (requestLog != null)
            {
                requestLog.Successful = success;
                requestLog.ErrorMessage = errorMessage.ToString();

                requestLog.Save();
            }

            return result;
        }

        /// <summary>
        /// Points the query builder at the table's database through an ODBC connection built from
        /// ODBCConnection, with SQL Server syntax and every identifier quoted, then loads metadata
        /// and hooks up field aliasing.
        /// </summary>
        public override void SetQueryBuilder(QueryBuilder queryBuilder)
        {
            var metadataProvider = new ODBCMetadataProvider();

            var conn = new OdbcConnection(ODBCConnection);

            metadataProvider.Connection = conn;
            queryBuilder.MetadataProvider = metadataProvider;
            queryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
            queryBuilder.QuoteAllIdentifiers = true;
            queryBuilder.MapDetails = string.Format("MSSQL Real Time Data Source");
            // Metadata is refreshed only after the provider and syntax are set, because it is read
            // through that connection.
            queryBuilder.RefreshMetadata();
            queryBuilder.DatasourceFieldAdded += queryBuilder_DatasourceFieldAdded;
        }
        /// <summary>
        /// If the field name contains invalid characters or spaces, give the field an alias without them
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="unionSubQuery"></param>
        /// <param name="datasource"></param>
        /// <param name="field"></param>
        /// <param name="criteriaItem"></param>
        void queryBuilder_DatasourceFieldAdded(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, CriteriaItem criteriaItem)
        {
            if (field != null)
            {
                // Spaces left after the character replacement are removed too, so the alias
                // contains none; a null field leaves the item untouched.
                if (RoutineHelper.HasInvalidCSharpChars(field.NameStrNotQuoted) || field.NameStrNotQuoted.Contains(" "))
                {
                    criteriaItem.AliasString = RoutineHelper.ReplaceAllInvalidCSharpChars(field.NameStrNotQuoted).Replace(" ", string.Empty);
                }
            }
        }

        /// <summary>
        /// The import-mapping, tenant-update and import-validation hooks have no work to do for
        /// this source.
        /// </summary>
        public override void UpdateDataSource(List<ImportMapping> mapping)
        {
            
        }

        public override void UpdateRealTimeDataSourceTenants(List<ImportMapping> mappings)
        {

        }

        public override void UpdateRealTimeDataSourceTenants(InvalidImportObject invalidImportObject)
        {

        }

        public override void ValidateImportDataSource(bool isImport)
        {
        }

        public override void ValidateExportDataSource()
        {
            //no validation
        }

        /// <summary>
        /// An empty list reports that there are no invalid tenants.
        /// </summary>
        public override List<InvalidTenant> ValidateDataSource()
        {
            return new List<InvalidTenant>();
        }

        /// <summary>
        /// Finds a stored source with the same server, database, table, description and technical
        /// name, or starts a new one, then copies this object's settings onto it and saves it.
        /// Comparisons go through the getters, so server and database come from a linked default
        /// connection when one is set, and the table is compared in bracketed form.
        /// </summary>
        public override void ValidateRealTimeDataSourceIdentifiers()
        {
            var datasource = (from o in EntityBase.GetList<MssqlRealTimeDataSource>()
                              where o.MssqlServer == this.MssqlServer &&
                                    o.MssqlDatabase == this.MssqlDatabase &&
                                    o.MssqlTable == this.MssqlTable &&
                                    o.EntityDescription == this.EntityDescription &&
                                    o.EntityTechnicalName == this.EntityTechnicalName
                              select o).ToList();

            MssqlRealTimeDataSource update;
            if (datasource.Count == 0)
            {
                update = new MssqlRealTimeDataSource();
            }
            else
            {
                update = datasource[0];
            }

            update.EntityDescription = this.EntityDescription;
            update.EntityTechnicalName = this.EntityTechnicalName;
            update.Login = this.Login;
            update.MssqlDatabase = this.MssqlDatabase;
            // Setting the default-connection key clears the target's cached record, so its server,
            // database and login getters then follow that record rather than the values copied
            // here.
            update.MssqlDefaultConnection = this.MssqlDefaultConnection;
            update.MssqlServer = this.MssqlServer;
            update.MssqlTable = this.MssqlTable;
            update.Password = this.Password;
            update.UseWindowsAuthentication = this.UseWindowsAuthentication;
            // QueryText is copied after MssqlTable, whose setter may have filled in a default
            // query, so this object's query always ends up on the target.
            update.QueryText = QueryText;
            update.Save();
        }

        /// <summary>
        /// Serializes an MssqlRealTimeDataSourceModel built from this source with
        /// JavaScriptSerializer.
        /// </summary>
        public override string GetDataSourceJson()
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Serialize(new MssqlRealTimeDataSourceModel(this));
        }

        /// <summary>
        /// Relative path of the detail page for this source type.
        /// </summary>
        public override string GetDataSourceDetailUrl()
        {
            return "../../Generic/MssqlRealTimeDataSource";
        }

        public override void UpdateDataSourceJson(string source)
        {
        }
        #endregion



        public override void UpdateDataSourceTenants(IList<InvalidTenant> tenants)
        {
        }

        public override void UpdateDataSource(InvalidImportObject invalidImportObject)
        {
        }
    }
}
