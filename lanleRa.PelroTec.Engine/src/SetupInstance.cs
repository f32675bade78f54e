/*
 * Holds the settings a running site works with. The database connection, connector path and date
 * format come from the constructor; ApplySetup then copies mail, web service, registration and
 * current-user values from the stored Setup record. Before copying, ApplySetup fills empty stored
 * fields with defaults and saves the record. It then resolves the current user by email or by
 * Windows login. Script namespaces and connection pairs are cached on first use and released
 * through the Clear methods or DisposeInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Environment = System.Environment;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine
{
    public class SetupInstance
    {
        #region Public Properties

        public Guid Id { get; set; }
        public DateTime ModifiedDate { get; set; }
        public DateTime CreatedDate { get; set; }
        public int LogKeepAmount { get; set; }
        public int LogKeepDays { get; set; }

        public string DateFormat { get; set; }
        public string Culture { get; set; }

        public string ScriptOption { get; set; }

        public string ConnectionString { get; set; }
        public string ConnectorPath { get; set; }
        public string InstallPath { get; set; }
        public string DefaultWebServiceUrl { get; set; }
        public string DefaultWebServiceUser { get; set; }
        public string DefaultWebServicePass { get; set; }
        public string DefaultWebServiceDomain { get; set; }
        public bool EnableWebServiceSecurity { get; set; }

        public bool EnablePelroTecWeb { get; set; }

        public int WebTimeoutMinutes { get; set; }

        public RegistrationObject Registration { get; set; }

        /// <summary>
        /// Fetched from storage on every read, so each access can return a different object. It is
        /// null while no user has been resolved.
        /// </summary>
        public User User
        {
            get
            {
                return UserId == Guid.Empty ? null : EntityBase.Get<User>(UserId);
            }
        }

        public Guid UserId { get; set; }

        public string SmtpServer { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public string SmtpDomain { get; set; }
        public string SmtpPort { get; set; }
        public bool SmtpUseSsl { get; set; }

        public string ErrorFilePath { get; set; }

        public string AdminPassword { get; set; }

        public string SiteName { get; set; }
        public string RegistrationKey { get; set; }
        public string HubServiceUrl { get; set; }
        public string HubServiceDomain { get; set; }
        public string HubServiceUsername { get; set; }
        public string HubServicePassword { get; set; }

        public GlobalVariables GlobalVariables
        {
            get { return _variables ?? new GlobalVariables(); }
            set { _variables = value; }
        }

        /// <summary>
        /// Loaded once and then cached. Under the LocalService UI an empty list is used instead of
        /// the namespaces stored for this Id. ClearNameSpaces or DisposeInstance makes the next
        /// read load again.
        /// </summary>
        public IList<ScriptNamespace> Namespaces
        {
            get
            {
                if (_namespaces == null)
                {
                    _namespaces = (Setup.CommonUi == UiType.LocalService) ? new List<ScriptNamespace>() : EntityBase.GetList<ScriptNamespace>(Id);
                }
                return _namespaces;
            }
        }

        /// <summary>
        /// When nothing has been assigned, each read returns a new empty list that is not stored,
        /// so items added to it are not kept. Assign a list through the setter to keep entries.
        /// </summary>
        public IList<KeyValuePair<String, String>> Connections
        {
            get { return _connections ?? (new List<KeyValuePair<String, String>>()); }
            set { _connections = value; }
        }

        /// <summary>
        /// Builds a key from SiteName and the registration version, with both case numbers fixed at
        /// zero, and compares it with RegistrationKey by exact string match. If generating the key
        /// throws, the site counts as unregistered and no exception escapes.
        /// </summary>
        public bool IsRegistered()
        {
            const int oldTestCaseNumber = 0;
            const int oldTestCaseNumber2 = 0;
            var key = new RegKey(SiteName, oldTestCaseNumber, oldTestCaseNumber2, Setup.ScRegistrationVersion, true);
            string s;
            try
            {
                s = key.Generate();
            }
            catch (Exception ex)
            {
                return false;
            }
            return s == RegistrationKey;
        }
        #endregion

        #region Public Methods

        public SetupInstance(Guid id, String connection, String connectorPath, String dateFormat, string siteName,
            string scriptOption)
        {
            Id = id;
            ConnectionString = connection;
            ConnectorPath = connectorPath;
            DateFormat = dateFormat;
            SiteName = siteName;
            ScriptOption = scriptOption;
            CreatedDate = DateTime.Now;
        }

        // Needed by web
        public SetupInstance(Guid id, String connection, String connectorPath)
        {
            Id = id;
            ConnectionString = connection;
            ConnectorPath = connectorPath;
            CreatedDate = DateTime.Now;
        }

        /// <summary>
        /// Copies the stored Setup into this instance. CheckNullSetupFields saves the record, so
        /// calling this also writes defaults back to storage. An empty email picks the user matched
        /// to the current Windows account name; otherwise the user with that email is used.
        /// </summary>
        public void ApplySetup(string email)
        {
            Setup setup = Setup.GetById();

            // sanity check
            CheckNullSetupFields(setup);

            // ModifiedDate follows the stored record, while CreatedDate is reset to the current
            // time on every apply.
            ModifiedDate = setup.ModifiedDate;
            CreatedDate = DateTime.Now;

            LogKeepAmount = setup.LogKeepAmount;
            LogKeepDays = setup.LogKeepDays;

            DateFormat = setup.DateFormat;
            Culture = setup.Culture;

            ScriptOption = setup.ScriptOption ?? "VisualBasic";

            DefaultWebServiceUrl = setup.WebserviceURL;
            DefaultWebServiceUser = setup.DefaultWebServiceUser;
            DefaultWebServicePass = setup.DefaultWebServicePassword;
            DefaultWebServiceDomain = setup.DefaultWebServiceDomain;
            EnableWebServiceSecurity = setup.EnableWebServiceSecurity;
            EnablePelroTecWeb = setup.EnablePelroTecWeb;
            WebTimeoutMinutes = setup.WebTimeoutMinutes;
            UserId = Guid.Empty;
            try
            {
                // Any failure here, such as no matching user, is swallowed. UserId is cleared
                // first, so it then stays Guid.Empty and User reads as null. Only an
                // active user has its web form options checked and saved.
                UserId = string.IsNullOrEmpty(email) ? User.GetByAdUser(System.Security.Principal.WindowsIdentity.GetCurrent().Name).Id : User.GetByEmail(email).Id;
                if (User != null && User.IsActive)
                {
                    // Kept in a local because each read of User fetches a new object. Validating
                    // one copy and saving another would lose the changes.
                    User tempUser = User;
                    UserHelper.ValidateUserWebFormOptions(tempUser);
                    tempUser.Save();
                }

            }
            catch (Exception)
            {
            }

            // When stored registration data exists it replaces SiteName and RegistrationKey.
            // RegistrationKey becomes the account id as text, and IsRegistered compares against
            // that value.
            if (!String.IsNullOrEmpty(setup.RegistrationObject))
            {
                Registration = RegistrationObject.Deserialize(setup.RegistrationObject);
                SiteName = Registration.AccountName;
                RegistrationKey = Registration.AccountId.ToString();
            }
            SmtpServer = setup.SmtpServer;
            SmtpUsername = setup.SmtpUsername;
            SmtpPassword = setup.SmtpPassword;
            SmtpDomain = setup.SmtpDomain;
            SmtpPort = setup.SmtpPort;
            SmtpUseSsl = setup.SmtpUseSsl;

            ErrorFilePath = setup.ErrorFilePath;
            AdminPassword = setup.AdminPassword;
        }

        /// <summary>
        /// Replaces null mail, web service, registration and file-path fields with empty strings.
        /// It also fills defaults for the script option, help option and admin password. A
        /// CustomerFeedBackDate still at the default DateTime value is moved to a fixed early date.
        /// The record is then saved, so storage changes as well.
        /// </summary>
        private static void CheckNullSetupFields(Setup setup)
        {
            if (setup.SmtpDomain == null)
            {
                setup.SmtpDomain = String.Empty;
            }
            if (setup.SmtpPassword == null)
            {
                setup.SmtpPassword = String.Empty;
            }
            if (setup.SmtpPort == null)
            {
                setup.SmtpPort = String.Empty;
            }
            if (setup.SmtpServer == null)
            {
                setup.SmtpServer = String.Empty;
            }
            if (setup.SmtpUsername == null)
            {
                setup.SmtpUsername = String.Empty;
            }

            if (setup.DefaultWebServiceDomain == null)
            {
                setup.DefaultWebServiceDomain = String.Empty;
            }
            if (setup.DefaultWebServiceUser == null)
            {
                setup.DefaultWebServiceUser = String.Empty;
            }
            if (setup.DefaultWebServicePassword == null)
            {
                setup.DefaultWebServicePassword = String.Empty;
            }

            if (String.IsNullOrEmpty(setup.ScriptOption))
            {
                setup.ScriptOption = Map.ScriptOptions.VisualBasic.ToString();
            }
            if (setup.HelpOption == null)
            {
                setup.HelpOption = "Online";
            }

            if (String.IsNullOrEmpty(setup.AdminPassword))
            {
                setup.AdminPassword = "PelroTec";
            }
            if (setup.RegistrationObject == null)
            {
                setup.RegistrationObject = String.Empty;
            }

            if (setup.ProcessErrorsFilePath == null)
            {
                setup.ProcessErrorsFilePath = String.Empty;
            }

            if (setup.CustomerFeedBackDate == new DateTime(1, 1, 1))
            {
                setup.CustomerFeedBackDate = new DateTime(1900, 1, 1);
            }

            setup.Save();
        }

        /// <summary>
        /// Drops all three cached references, so the next read of Namespaces loads again. The
        /// stored GlobalVariables is released without the Dispose call that ClearVariables makes.
        /// </summary>
        public void DisposeInstance()
        {
            _namespaces = null;
            _connections = null;
            _variables = null;
        }

        #endregion

        private IList<ScriptNamespace> _namespaces;
        private GlobalVariables _variables;
        private IList<KeyValuePair<String, String>> _connections;
        public void ClearNameSpaces()
        {
            _namespaces = null;
        }
        public void ClearConnections()
        {
            _connections = null;
        }

        /// <summary>
        /// Disposes the variables stored through the GlobalVariables setter, then drops them. Does
        /// nothing when none are stored.
        /// </summary>
        public void ClearVariables()
        {
            if (_variables == null) return;
            _variables.Dispose();
            _variables = null;
        }

    }
}
