/*
 * Base for tasks that work against SQL Server. It holds server, login, database and authentication
 * settings and builds connection strings from them. When a DefaultConnection key is named, every
 * connection property is read from the shared MssqlDefaults record. That record is loaded lazily
 * and dropped when the key changes. Server, login, password and database carry the Encryption
 * attribute. The server version is queried once through MssqlHelper and cached.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Encryption;

namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    [DataContract]
    public abstract class TaskSqlBase : TaskBase
    {
        #region Private Members

        private string _server;
        private bool _useWindowsAuthentication;
        private string _login;
        private string _password;
        private string _database;
        private string _sqlVersion;
        [NonSerialized]
        private MssqlDefaults _mssqlConnection;
        /// <summary>
        /// Key of the shared connection record. An empty key means the task's own fields are used.
        /// </summary>
        private String _defaultConnection;
        private MsSqlServerVersion _msSqlServerVersion;

        #endregion

        #region Public Properties

        [DataMember]
        [Encryption]
        public virtual string Server
        {
            get
            {
                // A resolved shared connection overrides the stored server. The setter changes
                // only the local field, which is read when no shared connection resolves.
                if (MssqlConnection != null) { return MssqlConnection.MssqlServer; }
                return _server;
            }
            set { _server = value; }
        }

        [DataMember]
        public virtual bool UseWindowsAuthentication
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.UseWindowsAuthentication; }
                return _useWindowsAuthentication;
            }
            set { _useWindowsAuthentication = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string Login
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.Login; }
                return _login;
            }
            set { _login = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string Password
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.Password; }
                return _password;
            }
            set { _password = value; }
        }

        [DataMember]
        [Encryption]
        public virtual string SqlDatabase
        {
            get
            {
                if (MssqlConnection != null) { return MssqlConnection.MssqlDatabase; }
                return _database;
            }
            set { _database = value; }
        }

        [DataMember]
        public virtual string SqlVersion
        {
            get { return _sqlVersion; }
            set { _sqlVersion = value; }
        }

        [DataMember]
        public virtual String DefaultConnection
        {
            get { return _defaultConnection; }
            // Clearing the cached record makes MssqlConnection load the record for the new key on
            // its next read.
            set { _defaultConnection = value; _mssqlConnection = null; }
        }

        /// <summary>
        /// Virtual, so a subclass can resolve the connection differently. It returns null when the
        /// key equals string.Empty, and a null load result is not cached, so it is retried on the
        /// next read.
        /// </summary>
        public virtual MssqlDefaults MssqlConnection
        {
            get
            {
                if (_mssqlConnection != null) { return _mssqlConnection; }
                if (_defaultConnection != string.Empty)
                {
                    _mssqlConnection = EntityBase.Get<MssqlDefaults>(_defaultConnection);
                    return _mssqlConnection;
                }
                return null;
            }
        }

        #endregion

        #region Read Only

        /// <summary>
        /// Uses the resolved properties. Example: server SQL01, database Stock, login etl and
        /// password pw give Server=SQL01;initial catalog=Stock;User=etl;Password=pw;packet
        /// size=4096. If reading the properties throws, the exception is passed on to the caller.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (UseWindowsAuthentication)
                {
                    return string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096",
                        MssqlDefaults.QuoteValue(Server), MssqlDefaults.QuoteValue(SqlDatabase));
                }

                return string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
                    MssqlDefaults.QuoteValue(Server), MssqlDefaults.QuoteValue(SqlDatabase), MssqlDefaults.QuoteValue(Login), MssqlDefaults.QuoteValue(Password));
            }
        }

        /// <summary>
        /// Same layout as ConnectionString, but it points at master instead of the configured
        /// database.
        /// </summary>
        public string ServerConnectionString
        {
            get
            {
                if (UseWindowsAuthentication)
                {
                    return string.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096",
                        MssqlDefaults.QuoteValue(Server), "master");
                }

                return string.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096",
                    MssqlDefaults.QuoteValue(Server), "master", MssqlDefaults.QuoteValue(Login), MssqlDefaults.QuoteValue(Password));
            }
        }

        /// <summary>
        /// Fetched only while the cached value is Invalid. Later changes to the server or database
        /// do not refresh it.
        /// </summary>
        public MsSqlServerVersion SqlServerVersion
        {
            get
            {
                if (_msSqlServerVersion == MsSqlServerVersion.Invalid)
                {
                    this._msSqlServerVersion = MssqlHelper.GetSqlServerVersion(this.ConnectionString);
                }

                return this._msSqlServerVersion;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Assigns TaskType from the argument after the base constructor has run.
        /// </summary>
        public TaskSqlBase(Map map, TaskTypes taskTypes) : base(map, taskTypes)
        {
            TaskType = taskTypes;
        }

        public TaskSqlBase() { }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Defaults to Windows authentication with no shared connection. The base setup runs after
        /// these fields are reset.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _server = string.Empty;
            _useWindowsAuthentication = true;
            _login = string.Empty;
            _password = string.Empty;
            _database = string.Empty;
            _sqlVersion = string.Empty;
            _defaultConnection = string.Empty;

            base.HandleDerivedSetup();
        }
        #endregion
    }
}
