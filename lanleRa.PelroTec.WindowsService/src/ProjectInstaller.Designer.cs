using lanleRa.PelroTec.Engine;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using Installer = System.Configuration.Install.Installer;

namespace lanleRa.PelroTec.WindowsService
{
    using System;

    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private AppConfigHelper _config;

        private string ServiceName
        {
            get
            {
                _serviceName = GetConfig().GetAppSettingsValue("WindowsServiceServiceName");

                if (string.IsNullOrEmpty(_serviceName))
                {
                    _serviceName = "PelroTecService";
                }

                return _serviceName;
            }
        }

        private string DisplayName
        {
            get
            {
                _displayName = GetConfig().GetAppSettingsValue("WindowsServiceDisplayName");

                if (string.IsNullOrEmpty(_displayName))
                {
                    _displayName = "lanleRa PelroTec Service";
                }

                return _displayName;
            }
        }

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private AppConfigHelper GetConfig()
        {
            if (_config == null)
            {
                var exeLocation = Assembly.GetExecutingAssembly().Location;
                var configPath =  $"{exeLocation.Substring(0, exeLocation.IndexOf("lanleRa.PelroTec.WindowsService", StringComparison.Ordinal) - 1)}\\lanleRa.PelroTec.Setup.config";
                _config = new AppConfigHelper(configPath);
            }

            return _config;
        }

        private string _serviceName;
        private string _displayName;

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();

            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            this.serviceInstaller1.Description = "Windows service to manage scheduled processes and maps";
            this.serviceInstaller1.DisplayName = DisplayName;
            this.serviceInstaller1.ServiceName = ServiceName;
            this.serviceInstaller1.StartType = ServiceStartMode.Automatic;

            this.Installers.AddRange(new Installer[] {serviceProcessInstaller1, serviceInstaller1});
        }

        #endregion

        private ServiceInstaller serviceInstaller1;
        protected ServiceProcessInstaller serviceProcessInstaller1;
    }
}
