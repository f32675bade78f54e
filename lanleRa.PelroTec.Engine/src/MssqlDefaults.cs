/*
 * Holds stored settings for a SQL Server connection and builds connection strings from them.
 * HandleDerivedSetup resets every field to empty, turns on Windows authentication and sets an
 * Invalid version, so CheckRequired fails until a version, server and database are set.
 * ConnectionString targets the chosen database, while ServerConnectionString always targets
 * master. Save fills a null description before handing off to the base save.
 */
using System;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine.Encryption;


namespace lanleRa.PelroTec.Engine
{
    public class MssqlDefaults : EntityBase
    {
        #region Fields (8) 

        private string _connectionName;
        private string _description;
        private string _mssqlServer;
        private bool _useWindowsAuthentication;
        private string _login;
        private string _password;
        private string _database;
        /// <summary>
        /// Starts as MsSqlServerVersion.Invalid, which CheckRequired rejects.
        /// </summary>
        private MsSqlServerVersion _version;
        #endregion Fields 

        #region Constructors (1) 

		// This constructor is exclusively for NHibernate use. Do not use for normal application use.
		public MssqlDefaults()
		{
		}

        #endregion Constructors 

        #region Properties (10) 


        public virtual string ConnectionName
        {
            get
            {
                return this._connectionName;
            }
            set
            {
                this._connectionName = value;
            }
        }

        [Encryption.Encryption]
		public virtual string MssqlServer
		{
			get
			{ 
				return this._mssqlServer; 
			}
			set
			{
				this._mssqlServer = value;
			}
        }
        
        public virtual bool UseWindowsAuthentication
		{
			get
			{ 
				return this._useWindowsAuthentication; 
			}
			set
			{
				this._useWindowsAuthentication = value;
			}
        }

        [Encryption.Encryption]
        public virtual string Login
		{
			get
			{ 
				return this._login; 
			}
			set
			{
				this._login = value;
			}
		}

        [Encryption.Encryption]
        public virtual string Password
		{
			get
			{ 
				return this._password; 
			}
			set
			{
				this._password = value;
			}
		}

        [Encryption.Encryption]
        public virtual string MssqlDatabase
		{
			get
			{ 
				return this._database; 
			}
			set
			{
				this._database = value;
			}
		}


        /// <summary>
        /// Chooses among four formats by whether a database is set and which authentication is
        /// used. For example, server SQL01, database Sales and Windows authentication give
        /// Server=SQL01;initial catalog=Sales;Integrated Security=SSPI;packet size=4096. Login and
        /// Password appear only when Windows authentication is off.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // Build MSSQL connstring
                if (_database != string.Empty)
                {
                    if (this._useWindowsAuthentication)
                        return String.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, MssqlDatabase );
                    else
                        return String.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096", MssqlServer, MssqlDatabase, QuoteValue(Login), QuoteValue(Password) );
                }
                else
                {
                    if (this._useWindowsAuthentication)
                        return String.Format("Server={0};Integrated Security=SSPI;packet size=4096", MssqlServer);
                    else
                        return String.Format("Server={0};User={1};Password={2};packet size=4096", MssqlServer, QuoteValue(Login), QuoteValue(Password));
                }
            }
        }

        /// <summary>
        /// Always names master as the catalog, whatever MssqlDatabase holds. Any exception while
        /// building the string yields string.Empty instead of propagating.
        /// </summary>
        public string ServerConnectionString
        {
            get
            {
                try
                {
                    if (UseWindowsAuthentication)
                        return String.Format("Server={0};initial catalog={1};Integrated Security=SSPI;packet size=4096", MssqlServer, "master");
                    else
                        return String.Format("Server={0};initial catalog={1};User={2};Password={3};packet size=4096", MssqlServer, "master", QuoteValue(Login), QuoteValue(Password));
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

		[DataMember]
		public virtual string Description
		{
			get
			{ 
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public virtual MsSqlServerVersion MssqlVersion
		{
			get
			{ 
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

        #endregion Properties 

        #region Public Methods (3) 

		public override void HandleDerivedSetup()
		{
            _connectionName = string.Empty;
			_mssqlServer = string.Empty;
			// Windows authentication is the default, so Login and Password stay out of the
			// connection strings until it is turned off.
			_useWindowsAuthentication = true;
			_login = string.Empty;
			_password = string.Empty;
			_database = string.Empty;
			_version = MsSqlServerVersion.Invalid;
            _description = string.Empty;
			DisplayingExistingRecord = false;
		}

		public override bool CheckRequired()
		{
			// Login and Password are not checked, even when Windows authentication is off.
			return (_version != MsSqlServerVersion.Invalid && _mssqlServer != string.Empty && _database != string.Empty);
		}
	
        public override bool Save()
		{
			// A null or empty description becomes string.Empty, so base.Save never receives a null
			// description.
			if (string.IsNullOrEmpty(_description))
				_description = string.Empty;

			return base.Save();
		}

		internal static string QuoteValue(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;
			if (value.IndexOfAny(new[] { ';', '=', '"', '\'' }) < 0 && value.Trim() == value)
				return value;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
		#endregion Public Methods 
	}
}
