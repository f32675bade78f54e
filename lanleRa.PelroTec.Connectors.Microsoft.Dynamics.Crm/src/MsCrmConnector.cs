/*
 * Holds the CRM connection settings: server, organisation, authentication type, credentials, queue
 * and URLs. From these it lazily builds one cached CrmHelper. Setters that shape the connection
 * drop the cached helper, so the next Helper read rebuilds it from the current values.
 * EngineSetupChanged and DeRegisterRealtimeTriggers use that helper to remove the plugin assembly
 * from every organisation and to re-register each MsCrmRealTimeDataSource. ExportNode groups those
 * data sources under their organisations for export, and GetUserPermission returns a stored or new
 * MsCrmConnectorPermission. Most remaining overrides return fixed or empty values.
 */
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public class MsCrmConnector : Connector
    {
        #region Statics

        private const string SchedCRMUsername = "CrmUserName";
        private const string SchedCrmPassword = "CrmPassword";
        private const string SchedCrmDomain = "CrmDomain";
        private const string RequiredFieldMessage = "Please Check th following fields in the map before running it:\r\n";
        /// <summary>
        /// Numbering starts at 1. Helper subtracts 1 to map onto CrmSdk.Config.AuthenticationTypes,
        /// so CRMOnline (2) becomes 1 and InternetFacingDeployment (3) becomes 2.
        /// </summary>
        public enum AuthenticationTypes
        {
            ActiveDirectory = 1,
            CRMOnline = 2,
            InternetFacingDeployment = 3
        }

        #endregion

        // *********************************************************** Public Variables ********************************************
        #region Public Variables

        private string _serverAndPort;
        private bool _useCredentials;
        private AuthenticationTypes _authenticationType;
        private string _userName;
        private string _domain;
        private string _password;
        private string _queueName;
        private string _orginization;
        /// <summary>
        /// This is a cached display name, filled on first read of OrganisationNiceName.
        /// </summary>
        private string _orginizationNiceName;
        private string _serviceUrl;
        private string _metadataUrl;
        private bool _overwriteDefault;

        #endregion

        // *********************************************************** Constructors ***************************************************
        #region Constructors

        public MsCrmConnector()
        {
        }

        public MsCrmConnector(Guid id)
            : base(id)
        {
        }

        #endregion

        // *********************************************************** Properties ********************************************
        #region Properties

        public virtual string ServerAndPort
        {
            get { return _serverAndPort; }
            // Null also differs from String.Empty. So on a new instance whose field is still null,
            // assigning "" is ignored and the field stays null. An ignored assignment returns
            // before ClearCrmSetup, so the cached helper survives it.
            set
            {
                // Protect the name from being set back to nothing () this is important for conversion to localserver
                if (value == String.Empty && _serverAndPort != String.Empty) return;
                _serverAndPort = value;
                ClearCrmSetup();
            }
        }

        public virtual bool UseCredentials
        {
            get { return _useCredentials; }
            // Unlike ServerAndPort, this setter and the authentication, domain, password and
            // user-name setters have no empty-value guard. They reset the helper on every
            // assignment, even when the value is unchanged.
            set
            {
                _useCredentials = value;
                ClearCrmSetup();
            }
        }

        public virtual AuthenticationTypes AuthenticationType
        {
            get { return _authenticationType; }
            set
            {
                _authenticationType = value;
                ClearCrmSetup();
            }
        }

        [Encryption]
        public virtual string Domain
        {
            get { return _domain; }
            set
            {
                _domain = value;
                ClearCrmSetup();
            }
        }

        [Encryption]
        public virtual string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                ClearCrmSetup();
            }
        }

        [Encryption]
        public virtual string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                ClearCrmSetup();
            }
        }

        public virtual string QueueName
        {
            get { return _queueName; }
            set
            {
                // Protect the name from being set back to nothing () this is important for conversion to localserver
                if (value == String.Empty && _queueName != String.Empty) return;
                _queueName = value;
            }
        }

        public virtual string Orginisation
        {
            get { return _orginization; }
            // This setter calls ClearCrmSetup, so the next Helper read uses the new
            // OrganizationName. The cached OrganisationNiceName is not refreshed.
            set
            {
                // Protect the name from being set back to nothing () this is important for conversion to localserver
                if (value == String.Empty && _orginization != String.Empty) return;
                _orginization = value;
                ClearCrmSetup();
            }
        }

        public virtual string OrganisationNiceName
        {
            get
            {
                // populate _orginizationNiceName if its not already poplulated and _orginization is populated
                if (String.IsNullOrEmpty(_orginizationNiceName) && !String.IsNullOrEmpty(_orginization))
                {
                    // return the nice organization name
                    _orginizationNiceName = Helper.GetOrganizationDisplayName(_orginization);
                }

                // return the nice orginazation name
                return _orginizationNiceName;
            }
            set
            {
                _orginizationNiceName = value;
            }
        }

        public virtual string ServiceUrl
        {
            get { return _serviceUrl; }
            set
            {
                // Protect the name from being set back to nothing () this is important for conversion to localserver
                if (value == String.Empty && _serviceUrl != String.Empty) return;
                _serviceUrl = value;
            }
        }

        public virtual string MetadataUrl
        {
            get { return _metadataUrl; }
            set
            {
                // Protect the name from being set back to nothing () this is important for conversion to localserver
                if (value == String.Empty && _metadataUrl != String.Empty) return;
                _metadataUrl = value;
            }
        }

        public virtual bool OverWriteDefault
        {
            get { return _overwriteDefault; }
            set { _overwriteDefault = value; }
        }

        // Not Persisted
        private CrmHelper _helper;

        public CrmHelper Helper
        {
            get
            {
                // The helper is built at most once per set of settings. ClearCrmSetup and Dispose
                // set it back to null, which makes the next read build a new one.
                if (_helper == null)
                {
                    var config = new CrmSdk.Config
                    {
                        OrganizationName = _orginization,
                        ServerName = _serverAndPort,
                        AuthenticationType = (CrmSdk.Config.AuthenticationTypes)Convert.ToInt32(_authenticationType - 1)
                    };
                    //0 = ActiveDirectory
                    //1 = CRM Online
                    //2 = Internet facing deployment

                    // if the connection is to use credentials, then populate the crm onfig with the user sreds
                    if (_useCredentials)
                    {
                        // Apply credentials
                        config.UserName = _userName;
                        config.UserPasswd = _password;
                        config.Domain = _domain;
                    }

                    // construct the needed CrmHelper instance
                    _helper = new CrmHelper(config);
                    // SetDefaultCredentials can only run after construction, because it is a call
                    // on the helper instance rather than a config value.
                    if (!_useCredentials)
                    {
                        _helper.SetDefaultCredentials();
                    }
                }
                return _helper;
            }
        }

        #endregion

        #region Rebuild

        public override void Install()
        {
        }

        public override IList<string> UpgradeDataBaseColumnCommands()
        {
            return new List<string>();
        }

        public override void ReInstall()
        {
        }

        #endregion

        #region Current Method

        public override IList<ConnectorInstance> GetInstances()
        {
            return new List<ConnectorInstance>();
        }

        /// <summary>
        /// A new non-local, default MsCrmInstance is returned on every call. No instance list is
        /// kept, so GetInstances stays empty.
        /// </summary>
        public override ConnectorInstance GetDefaultInstance()
        {
            return new MsCrmInstance
                       {
                           IsLocal = false,
                           IsDefault = true
                       };
        }

        public override ConnectorInstance GetInstanceByName(string name)
        {
            return GetDefaultInstance();
        }

        public override void ClearInstances()
        {
        }

        public override ConnectorInstance GetInstanceFromModel(object model)
        {
            return null;
        }

        /// <summary>
        /// The JSON is not inspected: every connection string validates, and the message is empty.
        /// </summary>
        public override bool ValidateConnection(string connectJson, out string message)
        {
            message = string.Empty;
            return true;
        }

        public override List<TenantBase> GetConnectionTenants(string connectJson, out string message)
        {
            message = string.Empty;
            return new List<TenantBase>();
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            return new string[] { };
        }

        public override string GetDefaultTenantTechnicalName()
        {
            // The organisation doubles as the tenant technical name, so it is null or empty until
            // an organisation is configured.
            return this.Orginisation;
        }

        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
            try
            {
                // SyncRegister removes the plugin from every organisation and then registers each
                // data source. SyncDeRegisterOnly only removes. RegisterAllIsActive registers
                // without removing first. Any other event does nothing.
                switch (registerEvent)
                {
                    case RealTimeDataSourceBase.RealTimeRegisterEvent.SyncRegister:
                        // Removal runs before the loop, so each data source registers onto
                        // organisations from which the plugin assembly has already been
                        // deregistered.
                        DeRegisterRealtimeTriggers();
                        foreach (var datasource in GetList<MsCrmRealTimeDataSource>())
                        {
                            datasource.HandleRegister(true);
                        }
                        break;
                    case RealTimeDataSourceBase.RealTimeRegisterEvent.SyncDeRegisterOnly:
                        DeRegisterRealtimeTriggers();
                        break;
                    case RealTimeDataSourceBase.RealTimeRegisterEvent.RegisterAllIsActive:
                        foreach (var datasource in GetList<MsCrmRealTimeDataSource>())
                        {
                            datasource.HandleRegister(true);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from any data source stops the remaining registrations. It is
                // reported through OnErrorInformation instead of being thrown. Failures inside
                // DeRegisterRealtimeTriggers never reach here, because that method reports its
                // own exceptions.
                OnErrorInformation(new ErrorInformationEventArgs(String.Format("Error: Microsoft Dynamics CRM- An error occurred while Re-Registering 'Real Time Event' '{0}': {1}", registerEvent, ex.Message)));
            }
        }

        public override bool Save()
        {
            return base.Save();
        }

        #region IDisposable Members

        public override void Dispose()
        {
            // Only the helper is released. The connector stays usable, because the next Helper
            // read builds a fresh helper.
            if (_helper != null)
            {
                _helper.Dispose();
                _helper = null;
            }
        }
        #endregion

        public override bool IsConnectorSetUp()
        {
            // Only the organisation is tested; an empty server address still counts as set up.
            return !string.IsNullOrEmpty(_orginization);
        }

        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            // Check if a Connector permission exists for the specific Org and User
            var thePermission = EntityBase.GetFirstByQuery<MsCrmConnectorPermission>("from MsCrmConnectorPermission where ConnectorId = '" + Id + "' and User = '" + user.Id + "'");
            // If no permission exists - create one with the correct properties.
            if (thePermission == null)
            {
                // The new permission is only constructed, not saved. Callers decide whether to
                // persist it.
                thePermission = new MsCrmConnectorPermission(user, this);
            }
            // Return either the existing record or the newly created one.
            return thePermission;
        }

        public override bool CheckRequired()
        {
            // This returns false only when a server is given and the organisation is exactly "".
            // For example, server "crm:5555" with organisation "" fails. Server "" always passes,
            // and so does a null organisation, since null is not equal to "".
            if (_serverAndPort != string.Empty && _orginization == string.Empty)
            {
                return false;
            }
            return true;
        }

        public override void HandleDerivedSetup()
        {
            // Fields are written directly, which bypasses the property guards that would ignore
            // empty values. This also means the cached helper is not cleared here.
            // _overwriteDefault keeps its value.
            _serverAndPort = string.Empty;
            _useCredentials = false;
            _authenticationType = AuthenticationTypes.ActiveDirectory;
            _userName = string.Empty;
            _domain = string.Empty;
            _password = string.Empty;
            _queueName = string.Empty;
            _orginization = string.Empty;
            _orginizationNiceName = string.Empty;
            _serviceUrl = string.Empty;
            _metadataUrl = string.Empty;
        }

        #endregion

        #region Methods

        private void ClearCrmSetup()
        {
            // Dropping the reference is enough to make Helper rebuild; the previous instance is
            // disposed first.
            if (_helper != null)
            {
                _helper.Dispose();
            }
            _helper = null;
        }

        public static MsCrmConnector Get()
        {
            MsCrmConnector crmConnector = null;
            if (SessionFactoryContainer.Current != null)
            {
                // The loop does not stop at the first match, so the last registered MsCrmConnector
                // wins. The result is null when there is no session factory container or no such
                // connector.
                foreach (var connector in SessionFactory.GetConnectors().RegisteredConnectors)
                {
                    if (connector is MsCrmConnector)
                    {
                        crmConnector = connector as MsCrmConnector;
                    }
                }
            }
            return crmConnector;
        }

        public override TreeNode ExportNode()
        {
            // The root's Tag is the connector type, while each leaf's Tag is the data source
            // object itself.
            var mainNode = new TreeNode("Dynamics CRM 4 Real-Time Data Sources") { Tag = GetType() };

            string crmUrl = string.Empty;
            var i = -1;
            // Sources are sorted by display name, but a new organisation node is started whenever
            // OrganizationName differs from the previous source's. i always indexes the most
            // recently added organisation node. For example, sources A and B in org1 and C in org2
            // give two organisation nodes, holding two leaves and one leaf.
            foreach (var realtime in GetList<MsCrmRealTimeDataSource>().OrderBy(o => o.OrganizationDisplayName))
            {
                if (crmUrl != realtime.OrganizationName)
                {
                    mainNode.Nodes.Add(realtime.OrganizationDisplayName);
                    crmUrl = realtime.OrganizationName;
                    i++;
                }

                var dataSourceNode = new TreeNode(realtime.EntityDescription);
                // The linked-map lists are cleared on the live data source objects before they are
                // attached. They remain empty on those instances after the export.
                realtime.LinkedMapsForCreate.Clear();
                realtime.LinkedMapsForDelete.Clear();
                realtime.LinkedMapsForUpdate.Clear();
                dataSourceNode.Tag = realtime;
                mainNode.Nodes[i].Nodes.Add(dataSourceNode);
            }

            return mainNode;
        }

        public override TreeNode ExportObject()
        {
            return null;
        }

        public override RealTimeDataSourceBase Deserialise(string xml)
        {
            try
            {
                // Any deserialisation failure is turned into a null result, so callers must check
                // for null rather than catch.
                return EntityBase.Deserialise<MsCrmRealTimeDataSource>(xml);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            return false;
        }

        public override string ImportExportNodeName()
        {
            return "Microsoft CRM Real-Time Data Source";
        }

        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, BackgroundWorker worker)
        {
            errorString = String.Empty;
        }

        public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
        {
            errorString = String.Empty;
        }

        public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
        {
            return new string[] { };
        }

        public override bool HasWebServiceSettings()
        {
            return true;
        }

        public override void DeRegisterRealtimeTriggers()
        {
            ///  Needs to occur when all real-time handlers for the given datasource are turned off.
            /// 1) For each organization's database in the list of the services's datasources
            /// 1a) Call a DeRegistration method on the CrmHelper class
            try
            {
                // Reading Helper builds the helper if needed. Storing it back in _helper keeps
                // that instance cached for later calls and for Dispose.
                _helper = Helper;
                var orgs = _helper.GetOrganisations();
                // A null result or a DataSet with no tables means there are no organisations to
                // clean, so nothing is deregistered.
                if (orgs == null || orgs.Tables.Count == 0)
                {
                    return;
                }
                foreach (DataRow row in orgs.Tables[0].Rows)
                {
                    // Each row's "Organization" column names the target. The plugin assembly name
                    // and the setup install path are the same for every organisation.
                    _helper.DeRegisterPluginAssembly(row["Organization"].ToString(), "lanleRa.PelroTec.Crm.Plugin",
                                                     Setup.SetupInstallPath, true);
                }
                orgs = null;
            }
            catch (Exception ex)
            {
                OnErrorInformation(new ErrorInformationEventArgs(String.Format("Error: Microsoft Dynamics CRM- An error occurred while De-Registering 'Real Time Event' triggers: {0}", ex.Message)));
            }
        }

        public override bool IsMssqlDefaultUsed(string defaultName)
        {
            return false;
        }

        public override void OpenMaintenanceForm()
        {
        }

        public override void OpenLoginDetailForm()
        {
        }

        public override IList<BarButtonItem> GetSetupButtons()
        {
            return null;
        }

        public override IList<BarButtonItem> GetAdminButtons()
        {
            return null;
        }

        public override void OpenFormFromGp(string formName)
        {
        }

        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            // This returns a blank form and is never null; templates are disabled through
            // IsTemplateEnabled anyway.
            return new Form();
        }
        public override bool IsTemplateEnabled
        {
            get { return false; }
        }

        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            return new MsCrmDestination();
        }

        public override ExcelTemplateObject GetTemplate()
        {
            return new ExcelTemplateObject();
        }

        public override bool IncludeTemplateHeaderOption()
        {
            return false;
        }

        public override string TemplateRequiredFieldMessage()
        {
            return RequiredFieldMessage;
        }

        public override bool EnableNextButton { get; set; }

        public override DataTable GetDataFromQuery(string query, string tenant)
        {
            return null;
        }

        #region Script

        public override TreeNode GetDefaultScriptConnections()
        {
            return null;
        }

        public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
        {
            return new List<KeyValuePair<string, string>>();
        }

        #endregion

        #region Export & Import

        public override TreeNode GetDefaultConnectionsForExport()
        {
            return null;
        }

        #endregion

        public override bool ValidateWebServiceUrl()
        {
            // This checks the shared setup's default web service URL, not this connector's
            // ServiceUrl or MetadataUrl.
            return !string.IsNullOrEmpty(SessionFactory.GetSetup().DefaultWebServiceUrl);
        }

        public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        {
            return null;
        }

        public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            return false;
        }

        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            return false;
        }

        public override void LoadDefaults()
        {
        }

        #region Import & Export

        public override string GetVersion()
        {
            try
            {
                // The version reported is that of the assembly that defines the runtime type of
                // this connector. Any failure yields the fixed text "No Setup Found".
                return Assembly.GetAssembly(GetType()).GetName().Version.ToString();
            }
            catch (Exception)
            {
                return "No Setup Found";
            }
        }
        #endregion


        public override bool UpdateWebServiceSettings()
        {
            try
            {
                // The field is written directly, because the ServiceUrl setter would ignore an
                // empty value once a URL is set. It then saves through the base class, and any
                // exception makes the method return false.
                this._serviceUrl = string.Empty;
                base.Save();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion
    }
}
