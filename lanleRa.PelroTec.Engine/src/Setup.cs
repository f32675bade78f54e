using System;
using System.Configuration;
using System.Data;
#if SETUP_GP_CRM4
using lanleRa.PelroTec.Crm;
#endif
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Serializable settings object. The database-backed settings are per instance. The
    /// credentials, scheduler connection string, rights and power-user flag are static, so they are
    /// shared by every instance in the process.
    /// </summary>
    [Serializable]
    public class Setup : EntityBase
    {

        #region constants

        private const string SCHED_CRM_USERNAME = "CrmUserName";
        private const string SCHED_CRM_PASSWORD = "CrmPassword";
        private const string SCHED_CRM_DOMAIN = "CrmDomain";
        private const string SCHED_CON_STRING = "ConnectionString";
        #endregion

        #region fields

        private string _defaultQueueName;
        private string _defaultErrorLogServerName;

        private string _smtpServer;
        private string _scheduleServer;
        private string _scheduleWorkingFolder;
        private string _scheduleExecutablePath;

        private string _crmURL;
        private string _pelroTecURL;

        private string _managementConsolePath;

        private bool _crmCredentialsSpecified;
        private bool _showProgressForRealTime;

        private static string _crmUserName;
        private static string _crmPassword;
        private static string _crmDomain;

        private static string _schedulerConnectionString;

        private static List<FormRoleRight> _rights;

        private static bool _powerUser;

#if SETUP_GP_CRM4
        // The older GP (DataHelper) and CRM 4 (Config) settings load; neither is in this build.
        private Config.AuthenticationTypes _authenticationType;
#endif


        #endregion

        #region properties

        //DEFQNAME 	   DEERLGSVNM   SMTPSRV  SCHSERV   SCHWRKFLR   SCHEXEPT   SHOWPROG
        public string DefaultQueueName
        {
            get
            {
                return _defaultQueueName;
            }
            set
            {
                _defaultQueueName = value;
            }
        }

        // DEERLGSVNM
        public string DefaultErrorLogServerName
        {
            get
            {
                return _defaultErrorLogServerName;
            }
            set
            {
                _defaultErrorLogServerName = value;
            }
        }

        // SMTPSRV   
        public string SmtpServer
        {
            get
            {
                return _smtpServer;
            }
            set
            {
                _smtpServer = value;
            }
        }

        // SCHSERV  
        public string ScheduleServer
        {
            get
            {
                return _scheduleServer;
            }
            set
            {
                _scheduleServer = value;
            }
        }


        // SCHWRKFLR
        public string ScheduleWorkingFolder
        {
            get
            {
                return _scheduleWorkingFolder;
            }
            set
            {
                _scheduleWorkingFolder = value;
            }
        }


        // SCHEXEPT
        public string ScheduleExecutablePath
        {
            get
            {
                return _scheduleExecutablePath;
            }
            set
            {
                _scheduleExecutablePath = value;
            }
        }

        //CRMWBURL
        public string CrmURL
        {
            get
            {
                return _crmURL;
            }
            set
            {
                _crmURL = value;
            }
        }

        //SCWEBURL
        public string PelroTecURL
        {
            get
            {
                return _pelroTecURL;
            }
            set
            {
                _pelroTecURL = value;
            }
        }

        public string ManagementConsolePath
        {
            get
            {
                return _managementConsolePath;
            }
            set
            {
                _managementConsolePath = value;
            }
        }

        //CRM_Credentials_Specifie
        public bool CrmCredentialsSpecified
        {
            get
            {
                return _crmCredentialsSpecified;
            }
            set
            {
                _crmCredentialsSpecified = value;
            }
        }

        //SHOWPROG
        public bool ShowProgressForRealTime
        {
            get
            {
                return _showProgressForRealTime;
            }
            set
            {
                _showProgressForRealTime = value;
            }
        }

#if SETUP_GP_CRM4
        //CRMAUTHTYPE
        public Config.AuthenticationTypes AuthenticationType
        {
            get
            {
                return _authenticationType;
            }
            set
            {
                _authenticationType = value;
            }
        }

#endif
        [XmlIgnore]
        public static string CrmUserName
        {
            get
            {
                if (_crmUserName == null)
                {
                    try
                    {
                        // Read once and cached for the process. Null means not yet loaded, so
                        // assigning null forces a reread. A missing key or an unreadable file
                        // surfaces as the same generic exception.
                        _crmUserName = GetUIConfig().AppSettings.Settings[SCHED_CRM_USERNAME].Value;
                    }
                    catch (Exception)
                    {
                        throw new Exception("Could not read scheduler config. You may not have access to file.");
                    }
                }
                return _crmUserName;
            }
            set
            {
                _crmUserName = value;
            }
        }

        [XmlIgnore]
        public static string CrmPassword
        {
            get
            {
                if (_crmPassword == null)
                {
                    try
                    {
                        _crmPassword = GetUIConfig().AppSettings.Settings[SCHED_CRM_PASSWORD].Value;
                    }
                    catch (Exception)
                    {
                        throw new Exception("Could not read scheduler config. You may not have access to file.");
                    }
                }
                return _crmPassword;
            }
            set
            {
                _crmPassword = value;
            }
        }

        [XmlIgnore]
        public static string CrmDomain
        {
            get
            {
                if (_crmDomain == null)
                {
                    try
                    {
                        _crmDomain = GetUIConfig().AppSettings.Settings[SCHED_CRM_DOMAIN].Value;
                    }
                    catch (Exception)
                    {
                        throw new Exception("Could not read scheduler config. You may not have access to file.");
                    }
                }
                return _crmDomain;
            }
            set
            {
                _crmDomain = value;
            }
        }

        [XmlIgnore]
        public static List<FormRoleRight> Rights
        {
            get
            {
                if (_rights == null)
                {
                    // Created on first access, so HasAccess never iterates a null list.
                    _rights = new List<FormRoleRight>();
                }
                return _rights;
            }
            set
            {
                _rights = value;
            }
        }
        [XmlIgnore]
        public static bool PowerUser
        {
            get
            {
                return _powerUser;
            }
            set
            {
                _powerUser = value;
            }
        }

        /// <summary>
        /// Comes from the scheduler's config file, not the UI add-in's file.
        /// </summary>
        [XmlIgnore]
        public static string SchedulerConnectionString
        {
            get
            {
                if (_schedulerConnectionString == null)
                {
                    try
                    {
                        _schedulerConnectionString = GetSchedulerConfig().AppSettings.Settings[SCHED_CON_STRING].Value;
                    }
                    catch (Exception)
                    {
                        throw new Exception("Could not read scheduler config. You may not have access to file.");
                    }
                }
                return _schedulerConnectionString;
            }
            set
            {
                _schedulerConnectionString = value;
            }
        }


        #endregion

        /// <summary>
        /// Loads the settings from the database. Any failure is swallowed and leaves the instance
        /// with emptied fields rather than throwing.
        /// </summary>
#if SETUP_GP_CRM4
        public Setup(DataHelper GPDataHelper)
        {
            GetSetup(GPDataHelper);
        }
#endif
        /// <summary>
        /// Parameterless constructor for serialization. It loads nothing, so every string field
        /// stays null until it is set.
        /// </summary>
        public Setup()
        {
        }

        #region methods

#if SETUP_GP_CRM4
        private void GetSetup(DataHelper GPDataHelper)
        {
            try
            {
                DataSet ds = new DataSet();
                // Only the first row is used, and TOP 1 has no ORDER BY, so the table is expected
                // to hold a single row.
                GPDataHelper.Execute =
                    "select top 1 SHOWPROG as ShowProgress,CRM_Credentials_Specifie as CrmSpecified,DEFQNAME as DefaultQueueName,DEERLGSVNM as DefaultErrorLogServer,SMTPSRV as SMTPServer,SCHSERV as ScheduleServer,SCHWRKFLR as ScheduleWorkingFolder,SCHEXEPT as ScheduleExecutablePath,CRMWBURL,SCWEBURL,ERRPTH,CRMAUTHTYPE from DYNAMICS.dbo.SC00101";
                ds = GPDataHelper.FillDataSet();
                // Cleared before the row checks, so no table or no row leaves empty strings
                // instead of nulls in the fields Empty covers.
                Empty();

                if (ds.Tables.Count == 0)
                    return;

                if (ds.Tables[0].Rows.Count == 0)
                    return;

                // A database null becomes an empty string through ToString. Trim drops surrounding
                // spaces from the stored text.
                _defaultQueueName = ds.Tables[0].Rows[0]["DefaultQueueName"].ToString().Trim();
                _defaultErrorLogServerName = ds.Tables[0].Rows[0]["DefaultErrorLogServer"].ToString().Trim();
                _smtpServer = ds.Tables[0].Rows[0]["SMTPServer"].ToString().Trim();
                _scheduleServer = ds.Tables[0].Rows[0]["ScheduleServer"].ToString().Trim();
                _scheduleWorkingFolder = ds.Tables[0].Rows[0]["ScheduleWorkingFolder"].ToString().Trim();
                _scheduleExecutablePath = ds.Tables[0].Rows[0]["ScheduleExecutablePath"].ToString().Trim();
                _crmURL = ds.Tables[0].Rows[0]["CRMWBURL"].ToString().Trim();
                _pelroTecURL = ds.Tables[0].Rows[0]["SCWEBURL"].ToString().Trim();
                _managementConsolePath = ds.Tables[0].Rows[0]["ERRPTH"].ToString().Trim();
                // Numeric columns convert as nonzero to true and zero to false.
                _crmCredentialsSpecified = Convert.ToBoolean(ds.Tables[0].Rows[0]["CrmSpecified"]);
                _showProgressForRealTime = Convert.ToBoolean(ds.Tables[0].Rows[0]["ShowProgress"]);
                // CRMAUTHTYPE is stored one higher than the enum value, so a stored 1 becomes enum
                // value 0 and a stored 2 becomes 1. A null column throws here, which sends the
                // whole load to the catch below.
                _authenticationType = (Config.AuthenticationTypes)(Convert.ToInt16(ds.Tables[0].Rows[0]["CRMAUTHTYPE"]) - 1);
                SetupCrmConfig();
            }
            catch (Exception)
            {
                // Any failure, including the CRM setup, discards everything read so far. Callers
                // cannot tell a failed load from an empty table.
                Empty();
                return;
            }
        }

#endif
        private void Empty()
        {
            _defaultQueueName = string.Empty;
            _defaultErrorLogServerName = string.Empty;
            _smtpServer = string.Empty;
            _scheduleServer = string.Empty;
            _scheduleWorkingFolder = string.Empty;
            _scheduleExecutablePath = string.Empty;
            _managementConsolePath = string.Empty;
            _crmCredentialsSpecified = false;
            _showProgressForRealTime = false;
#if SETUP_GP_CRM4
            _authenticationType = 0;
#endif
        }

        private static Configuration GetSchedulerConfig()
        {
            var fileMap = new ExeConfigurationFileMap();
            // The path is relative to the current working directory, not the executable's folder.
            // When running from a Data subfolder, the parent is used. For example, C:\App\Data
            // resolves to C:\App\lanleRa.PelroTec.Scheduler.exe.config.
            if (Environment.CurrentDirectory.ToLower().EndsWith("\\data"))
                fileMap.ExeConfigFilename = Environment.CurrentDirectory.Substring(0, Environment.CurrentDirectory.Length - "\\data".Length) + @"\eOne.PelroTec.Scheduler.exe.config";
            else
                fileMap.ExeConfigFilename = Environment.CurrentDirectory + @"\eOne.PelroTec.Scheduler.exe.config";
            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }


        private static Configuration GetUIConfig()
        {
            var fileMap = new ExeConfigurationFileMap();
            if (Environment.CurrentDirectory.ToLower().EndsWith("\\data"))
                fileMap.ExeConfigFilename = Environment.CurrentDirectory.Substring(0, Environment.CurrentDirectory.Length - "\\data".Length) + @"\Addins\lanleRa.PelroTec.UI.dll.config";
            else
                fileMap.ExeConfigFilename = Environment.CurrentDirectory + @"\Addins\lanleRa.PelroTec.UI.dll.config";
            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }

      
        public static bool SaveSchedulerConfig()
        {
            try
            {
                var config = GetSchedulerConfig();
                // The key must already exist in the file. Otherwise the indexer yields null, the
                // assignment throws, and the method returns false.
                config.AppSettings.Settings[SCHED_CON_STRING].Value = _schedulerConnectionString;
                // Encrypts appSettings with the DPAPI provider before saving, so the connection
                // string is not written in plain text. Reads through ConfigurationManager decrypt
                // it transparently.
                config.AppSettings.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                // Full mode writes every setting of the section, not only the changed ones.
                config.Save(ConfigurationSaveMode.Full);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool SaveUIConfig()
        {
            try
            {
                var config = GetUIConfig();
                // Writes the cached statics. If a value was never loaded or set, null is written
                // for that key.
                config.AppSettings.Settings[SCHED_CRM_USERNAME].Value = _crmUserName;
                config.AppSettings.Settings[SCHED_CRM_PASSWORD].Value = _crmPassword;
                config.AppSettings.Settings[SCHED_CRM_DOMAIN].Value = _crmDomain;
                config.AppSettings.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                config.Save(ConfigurationSaveMode.Full);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

       
        /// <summary>
        /// Denies by default: access needs an entry whose name matches exactly, case-sensitive, and
        /// that is marked granted. An empty rights list always returns false.
        /// </summary>
        public static bool HasAccess(string technicalName)
        {
            foreach (var role in Rights)
            {
                if (role.ResourceName == technicalName && role.AccessGranted)
                    return true;
            }

            return false;
        }

#if SETUP_GP_CRM4
        private void SetupCrmConfig()
        {
            Config.Instance.ServerName = CrmURL; 
            Config.Instance.AuthenticationType = AuthenticationType; 

            // Without stored credentials, CRM calls use the Windows identity of the running
            // process.
            if (!CrmCredentialsSpecified)
            {
                HelperBase.Credentials = System.Net.CredentialCache.DefaultCredentials;
                return;
            }

            // The getters throw if the UI config cannot be read. That case falls back to the
            // process identity, but any values already assigned to Config.Instance before the
            // failure stay there.
            try
            {
                Config.Instance.UserName = CrmUserName; 
                Config.Instance.UserPasswd = CrmPassword;
                Config.Instance.Domain = CrmDomain; 

            }
            catch (Exception)
            {
                  HelperBase.Credentials = System.Net.CredentialCache.DefaultCredentials;
            }
        }
#endif
        #endregion

        #region program settings (written for the build)

        // The stored settings record of the program database (SetupId 1) and the process-wide
        // settings the hosts read from lanleRa.PelroTec.Setup.config through AppConfigHelper.

        private static Setup _instance;
        private static User _user;

        public virtual int Id { get; set; }
        public virtual DateTime ModifiedDate { get; set; }
        public virtual int LogKeepAmount { get; set; }
        public virtual int LogKeepDays { get; set; }
        public virtual string DateFormat { get; set; }
        public virtual string Culture { get; set; }
        public virtual string ScriptOption { get; set; }
        public virtual string WebserviceURL { get; set; }
        public virtual string DefaultWebServiceUser { get; set; }
        public virtual string DefaultWebServicePassword { get; set; }
        public virtual string DefaultWebServiceDomain { get; set; }
        public virtual bool EnableWebServiceSecurity { get; set; }
        public virtual bool EnablePelroTecWeb { get; set; }
        public virtual int WebTimeoutMinutes { get; set; }
        public virtual string RegistrationObject { get; set; }
        public virtual string RegistrationKey { get; set; }
        public virtual string SmtpUsername { get; set; }
        public virtual string SmtpPassword { get; set; }
        public virtual string SmtpDomain { get; set; }
        public virtual string SmtpPort { get; set; }
        public virtual bool SmtpUseSsl { get; set; }
        public virtual string ErrorFilePath { get; set; }
        public virtual string AdminPassword { get; set; }
        public virtual string HelpOption { get; set; }
        public virtual string ProcessErrorsFilePath { get; set; }
        public virtual DateTime CustomerFeedBackDate { get; set; }
        public virtual string ScUpgradeVersion { get; set; }

        public static string SetupInstallPath { get; set; }
        public static string SetupConnectorPath { get; set; }
        public static string SetupConnectionTimeout { get; set; }
        public static string SetupCommandTimeout { get; set; }
        public static string ScSqlPassword { get; set; }
        public static string Debug { get; set; }
        public static string WebHelpUrl { get; set; }
        public static string RegistrationServiceUrl { get; set; }
        public static string CurrentSqlInstance { get; set; }
        public static int FactoryRefreshInterval { get; set; }
        public static int FolderRealtimeInterval { get; set; }
        public static int LogMaintenanceInterval { get; set; }
        public static int ChangeMaintenanceInterval { get; set; }
        public static int WebLogMaintenanceInterval { get; set; }
        public static int WebSecurityEmailInterval { get; set; }
        public static int WindowsServiceThreadTimeOut { get; set; }
        public static UiType CommonUi { get; set; }
        public static string SkinName { get; set; }
        public static System.Drawing.Color FontColor { get; set; }
        public static System.Drawing.FontStyle FontStyle { get; set; }

        private static readonly HelpHelper _helpHelper = new HelpHelper();

        public static HelpHelper HelpHelper
        {
            get { return _helpHelper; }
        }

        /// <summary>
        /// The product version registrations are made for: major.minor of the engine assembly.
        /// </summary>
        public static string ScRegistrationVersion
        {
            get { return typeof(Setup).Assembly.GetName().Version.ToString(2); }
        }

        /// <summary>
        /// The signed-in user; unless set by the host, the user the current setup resolved.
        /// </summary>
        public static User User
        {
            get
            {
                if (_user == null && SessionFactory.GetSetup() != null)
                    _user = SessionFactory.GetSetup().User;
                return _user;
            }
            set { _user = value; }
        }

        /// <summary>
        /// The stored settings record, read once and kept until DisposeInstance.
        /// </summary>
        public static Setup Instance
        {
            get { return _instance ?? (_instance = GetById()); }
        }

        public static void DisposeInstance()
        {
            _instance = null;
            _user = null;
        }

        /// <summary>
        /// Reads the settings record; a database without one gives a new record with defaults.
        /// </summary>
        public static Setup GetById()
        {
            return Get<Setup>(1) ?? new Setup();
        }

        public override void HandleDerivedSetup()
        {
            Id = 1;
            ModifiedDate = new DateTime(1900, 1, 1);
            CustomerFeedBackDate = new DateTime(1900, 1, 1);
            ScUpgradeVersion = string.Empty;
            // Mapped as not null, and SetupInstance.CheckNullSetupFields does not fill these.
            DateFormat = Culture = WebserviceURL = RegistrationKey = ErrorFilePath = string.Empty;
        }

        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Opens the program database for this process (key Guid.Empty): loads the connectors from
        /// SetupInstallPath + connectorPath, builds the session factory for connectionString,
        /// applies the stored settings for the current Windows user and loads each connector's
        /// defaults. Entries made by an earlier call are replaced. Until a stored user is found,
        /// User is a new, unsaved user for the Windows account (the login saves it on a new install).
        /// </summary>
        public static void CreateSession(string connectorPath, string connectionString)
        {
            SessionFactory.DisposeSession(Guid.Empty);
            DisposeInstance();
            // Building the factory makes one of each mapped entity, and some stamp the current user.
            var adUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            User = new User { AdUser = adUser.ToLower(), AdUserName = adUser };
            SessionFactoryContainer.Current.AddConnectors(Guid.Empty, new ConnectorFactory(SetupInstallPath + connectorPath));
            var session = new WebSession(Guid.Empty) { Connection = connectionString, ConnectorPath = connectorPath, CommonUi = CommonUi };
            SessionFactoryContainer.Current.Add(Guid.Empty, session.Create());
            SessionFactoryContainer.Current.AddUserSession(Guid.Empty, adUser);
            var setup = new SetupInstance(Guid.Empty, connectionString, SetupInstallPath + connectorPath);
            SessionFactoryContainer.Current.AddSetup(Guid.Empty, setup);
            setup.ApplySetup(null);
            User = User.GetByAdUser(adUser) ?? User;
            // The schema is made or updated with the factory: a new database also gets the installer's
            // catalogues, the numbered messages and the script namespaces.
            if (GetFirstByQuery<long>("select count(*) from PelroTecMessage") == 0)
                InstallMessages.CreateMessages();
            if (GetFirstByQuery<long>("select count(*) from ScriptNamespace") == 0)
                InstallNamespaces.CreateScriptNamespaces();
            foreach (var connector in SessionFactory.GetConnectors().Connectors)
            {
                connector.LoadDefaults();
            }
        }

        /// <summary>
        /// Writes a line to the debug logs when the Debug setting is on (true or 1).
        /// </summary>
        public static void CreateDebugLogEntry(string message, WriteToDebugLogHelper.DebugLogType logType = WriteToDebugLogHelper.DebugLogType.Service, string optional = "")
        {
            if (string.Equals(Debug, "true", StringComparison.OrdinalIgnoreCase) || Debug == "1")
                WriteToDebugLogHelper.Write(message, logType, optional);
        }

        /// <summary>
        /// True when a form of formType is open; that form is brought to the front.
        /// </summary>
        public static bool IsFormAlreadyOpen(Type formType)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType() == formType)
                {
                    form.Activate();
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
