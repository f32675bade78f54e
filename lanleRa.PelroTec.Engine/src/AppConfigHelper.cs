/*
 * Wraps one mapped .exe configuration file. It reads and writes plain appSettings, reads and
 * writes AES-encrypted values in two custom AppSettings sections (one production, one test), and
 * copies a fixed set of settings into the static Setup values. The Configuration object and both
 * sections are loaded on first use and then cached, so FileLocation must be set before the first
 * read, and later changes to it are ignored. Writes only change the in-memory configuration until
 * SaveConfig is called.
 */
using System;
using System.Configuration;

namespace lanleRa.PelroTec.Engine
{
    public class AppConfigHelper
    {
        private Configuration _config;
        private AppSettingsSection _sqlSection;
        private AppSettingsSection _sqlTestSection;

        public string FileLocation { get; set; }

        private Configuration AppConfig
        {
            get
            {
                if (_config == null)
                {
                    var config = new ExeConfigurationFileMap();
                    config.ExeConfigFilename = this.FileLocation;

                    _config = ConfigurationManager.OpenMappedExeConfiguration(config, ConfigurationUserLevel.None);
                }

                return _config;
            }
        }

        private bool UseProduction
        {
            // Chooses which encrypted section GetEncryptedValue reads. The text must parse as a
            // boolean such as "true" or "False"; otherwise Convert.ToBoolean throws
            // FormatException.
            get { return Convert.ToBoolean(this.GetAppSettingsValue("UseProduction")); }
        }

        private AppSettingsSection EncryptedProductionSection
        {
            get { return _sqlSection ?? (_sqlSection = (AppSettingsSection)AppConfig.GetSection("EncryptedProductionSection")); }
        }

        private AppSettingsSection EncryptedTestSection
        {
            get { return _sqlTestSection ?? (_sqlTestSection = (AppSettingsSection)AppConfig.GetSection("EncryptedTestSection")); }
        }
        
        public AppConfigHelper(string configurationLocation)
        {
            this.FileLocation = configurationLocation;
        }

        public string GetAppSettingsValue(string key)
        {
            // For an absent key the collection indexer returns null, so this throws
            // NullReferenceException. SetSetupStaticValues relies on that exception to fall back
            // to defaults.
            return AppConfig.AppSettings.Settings[key].Value;
        }

        public void SetAppSettingsValue(string key, string value)
        {
            // Only changes a key that already exists; an absent key throws instead of being added.
            AppConfig.AppSettings.Settings[key].Value = value;
        }

        public string GetEncryptedValue(string key)
        {
            var decryptedText = string.Empty;
            var encryptedValue = this.UseProduction ? EncryptedProductionSection.Settings[key].Value : EncryptedTestSection.Settings[key].Value;
            
            try
            {
                decryptedText = EncryptionHelper.DecryptStringAES(encryptedValue);
            }
            catch (Exception)
            {
                throw;
            }

            return decryptedText;
        }

        /// <summary>
        /// Same decryption as GetEncryptedValue, but the caller picks the section, so either
        /// section can be read whatever UseProduction says.
        /// </summary>
        public string GetEncryptedValueForSection(bool production, string key)
        {
			var decryptedText = string.Empty;
			var encryptedValue = production ? EncryptedProductionSection.Settings[key].Value : EncryptedTestSection.Settings[key].Value;

			try
			{
				decryptedText = EncryptionHelper.DecryptStringAES(encryptedValue);
			}
			catch (Exception)
			{
				throw;
			}

			return decryptedText;
        }

        /// <summary>
        /// Encrypts with EncryptionHelper.EncryptStringAES so the Get methods can decrypt it. The
        /// key must already exist in the chosen section.
        /// </summary>
        public void SetEncryptedValue(bool production, string key, string value)
        {
            if (production)
            {
                EncryptedProductionSection.Settings[key].Value = EncryptionHelper.EncryptStringAES(value);
            }
            else
            {
                EncryptedTestSection.Settings[key].Value = EncryptionHelper.EncryptStringAES(value);
            }
        }

        /// <summary>
        /// The required keys are read with no fallback: ScEngineLocation, ConnectorPath,
        /// WindowsServiceThreadTimeOut and ScUserPassword. If one is missing or unparsable the
        /// method throws, and every Setup value after it stays unassigned. Every other key is
        /// wrapped so that an absent key or a non-numeric value takes the default.
        /// </summary>
        public void SetSetupStaticValues()
        {
            Setup.SetupInstallPath = GetAppSettingsValue("ScEngineLocation");
            Setup.SetupConnectorPath = GetAppSettingsValue("ConnectorPath");

			try
            {
				Setup.SetupConnectionTimeout = GetAppSettingsValue("ConnectionTimeout");
            }
            catch
            {
				// Stored as text because DataSetQueryHelper appends it directly to the connection
				// string as Connection Timeout.
				Setup.SetupConnectionTimeout = "15";
            }

            try
            {
                Setup.SetupCommandTimeout = GetAppSettingsValue("CommandTimeout");
            }
            catch
            {
                // DataSetQueryHelper converts this with Convert.ToInt32 for CommandTimeout, so a
                // non-numeric configured value fails there, not here.
                Setup.SetupCommandTimeout = "180";
            }

            Setup.WindowsServiceThreadTimeOut = Convert.ToInt32(GetAppSettingsValue("WindowsServiceThreadTimeOut"));
            Setup.ScSqlPassword = GetEncryptedValue("ScUserPassword");

            try
            {
                Setup.Debug = GetAppSettingsValue("Debug");
            }
            catch
            {
                //nothing
            }

            try
            {
                Setup.FactoryRefreshInterval = Convert.ToInt32(GetAppSettingsValue("FactoryRefreshInterval"));
            }
            catch
            {
                // Fallback when the key is missing or not an integer: 12 * 60 = 720. The 24 * 60
                // defaults below give 1440.
                Setup.FactoryRefreshInterval = 12 * 60;
            }

            try
            {
                Setup.ChangeMaintenanceInterval = Convert.ToInt32(GetAppSettingsValue("ChangeMaintenanceInterval"));
            }
            catch
            {
                Setup.ChangeMaintenanceInterval = 24 * 60;
            }

            try
            {
                Setup.LogMaintenanceInterval = Convert.ToInt32(GetAppSettingsValue("LogMaintenanceInterval"));
            }
            catch
            {
                Setup.LogMaintenanceInterval = 24 * 60;
            }

			try
			{
				Setup.WebLogMaintenanceInterval = Convert.ToInt32(GetAppSettingsValue("WebLogMaintenanceInterval"));
			}
			catch
			{
				Setup.WebLogMaintenanceInterval = 24 * 60;
            }

			try
			{
				Setup.FolderRealtimeInterval = Convert.ToInt32(GetAppSettingsValue("FolderRealtimeInterval"));
			}
			catch
			{
				Setup.FolderRealtimeInterval = 1;
			}

			try
			{
				// The config key WebServiceSecurityInterval feeds a Setup property with a
				// different name.
				Setup.WebSecurityEmailInterval = Convert.ToInt32(GetAppSettingsValue("WebServiceSecurityInterval"));
			}
			catch
			{
				Setup.WebSecurityEmailInterval = 12 * 60;
			}

            try
            {
                Setup.WebHelpUrl = GetAppSettingsValue("WebHelp");
            }
            catch
            {
                //nothing                
            }

            try
            {
                // When absent, Setup.RegistrationServiceUrl keeps its earlier value;
                // CustomerFeedback uses it as its endpoint address.
                Setup.RegistrationServiceUrl = GetAppSettingsValue("RegistrationServiceUrl");
            }
            catch
            {
                //nothing                
            }
        }

        public void SaveConfig()
        {
            AppConfig.Save();
        }
    }
}
