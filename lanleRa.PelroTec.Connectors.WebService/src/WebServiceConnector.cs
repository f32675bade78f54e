/*
 * Keeps this connector's saved settings, builds proxy DLLs for service URLs in a separate
 * AppDomain, and handles export, import and the setup buttons. Import is the main data path. Each
 * imported setup first fills the shared fields _currentUrl, _dllFileName and _ignoreWsdlErrors.
 * The DynAssembly getter then uses them to have RemoteFactory write a proxy DLL under
 * Instance.DllFilePath, and the DLL bytes are stored on the entity. Finally the domain and cached
 * proxy are dropped and the file is deleted, so the next entity starts fresh. Instance caches the
 * saved connector object and Save clears that cache, while most other overrides return fixed empty
 * or default results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using lanleRa.PelroTec.RemoteLoader;
using TreeNode = System.Windows.Forms.TreeNode;

// ReSharper disable All
namespace lanleRa.PelroTec.Connectors.WebService
{
    /// <summary>
    /// Web Service Connector Detail
    /// </summary>
    public class WebServiceConnector : Connector
    {
        #region Private Members

        #region Remote Setup

        /// <summary>
        /// Domain, user name and password for remote calls; HandleDerivedSetup resets all three to
        /// empty strings.
        /// </summary>
        private string _domainName;
        private string _userName;
        private string _password;

        #endregion

        #region Runtime/Setup Methods

        /// <summary>
        /// Switch paired with the credential fields above; HandleDerivedSetup resets it to false.
        /// </summary>
        private bool _useCredentials;

        #endregion

        #region General

        /// <summary>
        /// Folder where proxy DLLs are written and read back, joined as "{folder}\{name}.dll".
        /// IsConnectorSetUp and both setup buttons treat an empty value as not set up.
        /// </summary>
        private string _dllFilePath;

        #endregion

        #endregion

        #region Public Properties

        #region Remote Setup

        /// <summary>
        /// Plain wrapper over _useCredentials.
        /// </summary>
        public bool UseCredentials
        {
            get { return _useCredentials; }
            set { _useCredentials = value; }
        }

        /// <summary>
        /// Marked with the engine's Encryption attribute, like UserName and Password below.
        /// </summary>
        [Encryption]
        public string DomainName
        {
            get { return _domainName; }
            set { _domainName = value; }
        }

        [Encryption]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [Encryption]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        #endregion

        #region General

        /// <summary>
        /// Every proxy path in this class is built from this value on the saved Instance, not from
        /// the current object. For example, a folder Proxies and a name Orders give
        /// Proxies\Orders.dll.
        /// </summary>
        [DataMember]
        public string DllFilePath
        {
            get { return _dllFilePath; }
            set { _dllFilePath = value; }
        }

        /// <summary>
        /// Creates the scripting AppDomain and its RemoteLoaderFactory lazily, on first use or
        /// again after either field has been cleared. The domain gets the current domain's base
        /// directory as ApplicationBase, so the RemoteLoader assembly can be found by its name.
        /// CreateInstanceAndUnwrap returns a proxy to a factory that lives in that other domain.
        /// Import code nulls _scriptDomain and _remoteFactory after unloading, which makes the next
        /// read build a new domain.
        /// </summary>
        private RemoteLoaderFactory RemoteFactory
        {
            get
            {
                // Both fields are checked because either can be reset on its own: the disconnect
                // handling in DynAssembly clears both, and import clears both after unloading.
                if (_remoteFactory == null || _scriptDomain == null)
                {
                    _scriptDomainSetup = new AppDomainSetup {ApplicationBase = AppDomain.CurrentDomain.BaseDirectory};

                    _scriptDomain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, _scriptDomainSetup);
                    _scriptDomain.InitializeLifetimeService();

                    _remoteFactory =
                        (RemoteLoaderFactory)
                            _scriptDomain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader",
                                "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");

                    _remoteFactory.InitializeLifetimeService();
                }

                return _remoteFactory;
            }
        }

        /// <summary>
        /// Builds the proxy for the current service once and caches it until import code sets
        /// _dynAssembly back to null. It reads _currentUrl, _ignoreWsdlErrors and _dllFileName, so
        /// callers must set those fields before the first access for each service.
        /// </summary>
        private IRemoteInterface DynAssembly
        {
            get
            {
                if (_dynAssembly == null)
                {
                    try
                    {
                        // Target path for the generated DLL. Import code later reads and deletes
                        // this same path, so both must use the same Instance.DllFilePath and
                        // _dllFileName.
                        var dllFileName = string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName);

                        _dynAssembly =
                            RemoteFactory.CreateWebProxy(new object[] {_currentUrl, _ignoreWsdlErrors, _currentUseCred, _currentUserName, _currentPassword, dllFileName});
                    }
                    catch (Exception e)
                    {
                        // A DynamicAssemblyException arrives wrapped as the inner exception. Its
                        // message and every message further down the inner chain are joined with
                        // blank lines into one new exception. For example, inner messages A, then
                        // B, then C give "A\n\nB\n\nC".
                        if (e.InnerException != null && e.InnerException is DynamicAssemblyException)
                        {
                            var dynAssErr = e.InnerException.Message;

                            var innerExceptionInnerError = e.InnerException.InnerException;
                            while (innerExceptionInnerError != null)
                            {
                                dynAssErr += Environment.NewLine + Environment.NewLine + innerExceptionInnerError.Message;
                                innerExceptionInnerError = innerExceptionInnerError.InnerException;
                            }

                            throw new Exception(dynAssErr);
                        }

                        // This message text marks a remote object that is no longer reachable.
                        // Unloading the domain and clearing both fields makes RemoteFactory build a
                        // new domain and factory on the next access.
                        if (e.Message.Contains("has been disconnected or does not exist at the server."))
                        {
                            try { AppDomain.Unload(_scriptDomain); }
                            catch { }
                            _remoteFactory = null;
                            _scriptDomain = null;
                        }

                        throw;
                    }
                }

                return _dynAssembly;
            }
        }

        #endregion

        /// <summary>
        /// Lazily loads the saved WebServiceConnector from the session's connector list by full
        /// type name and caches it in a static field. Save calls ClearInstance, so the next read
        /// reloads the stored values, such as a changed DllFilePath.
        /// </summary>
        public static WebServiceConnector Instance
        {
            get
            {
                if (_instance == null)
                    _instance =
                        SessionFactory.GetConnectors()
                                      .FindConnector(typeof (WebServiceConnector).FullName) as WebServiceConnector;
                return _instance;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Cache filled by GetInstanceByName, one entry per name looked up.
        /// </summary>
        private IList<ConnectorInstance> _instances = new List<ConnectorInstance>();
        private static WebServiceConnector _instance;
        private RemoteLoaderFactory _remoteFactory;
        private AppDomain _scriptDomain;
        private AppDomainSetup _scriptDomainSetup;

        /// <summary>
        /// Remote proxy built by DynAssembly for the service named by the _current fields; import
        /// resets it to null after each entity.
        /// </summary>
        private IRemoteInterface _dynAssembly;
        private string _currentUrl;
        private bool _currentUseCred;
        private string _currentUserName;
        private string _currentPassword;
        /// <summary>
        /// File name, without extension, of the proxy DLL. Import sets it from the data source Id
        /// or the destination WebServiceName and clears it only after the file has been deleted.
        /// </summary>
        private string _dllFileName;
        private bool _ignoreWsdlErrors;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public WebServiceConnector()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        public WebServiceConnector(Guid id) : base(id)
        {
        }

        #endregion

        #region Connector Members

        /// <summary>
        /// Resets every connector-specific setting to empty or false.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _domainName = string.Empty;
            _userName = string.Empty;
            _password = string.Empty;
            _useCredentials = false;
            _dllFilePath = string.Empty;
        }

        /// <summary>
        /// No fields are required, so this always reports success.
        /// </summary>
        public override bool CheckRequired()
        {
            return true;
        }

        /// <summary>
        /// Fills null columns in the connector's tables with fixed defaults, then runs the upgrade
        /// steps in the order shown. The defaults are empty strings, 0 flags and 5 for
        /// MaxTimeOutMins.
        /// </summary>
        public override void Install()
        {
            EntityBase.ExecuteSQLQuery("update WebServiceConnector set DllFilePath = '' where DllFilePath is null");
            EntityBase.ExecuteSQLQuery("update WsProperty set IsArrayMember = 0 where IsArrayMember is null");
            EntityBase.ExecuteSQLQuery("update WsService set MaxTimeOutMins = 5 where MaxTimeOutMins is null");
            EntityBase.ExecuteSQLQuery("update WsService set UseCredentials = 0 where UseCredentials is null");
            EntityBase.ExecuteSQLQuery("update WsService set UserName = '' where UserName is null");
            EntityBase.ExecuteSQLQuery("update WsService set Password = '' where Password is null");
            EntityBase.ExecuteSQLQuery(
                "update WebServiceDataSourceSetup set MaxTimeOutMins = 5 where MaxTimeOutMins is null");
            EntityBase.ExecuteSQLQuery("update WsDestinationBase set IsNav = 0 where IsNav is null");
            UpgradeWebService.Upgrade();
            UpgradeWebService.Upgrade2014Sp1();
            UpgradeWebService.AddSequenceToDataSourceParameters();
        }

        public override IList<string> UpgradeDataBaseColumnCommands()
        {
            return new List<string>();
        }

        public override void ReInstall()
        {
        }

        public override IList<ConnectorInstance> GetInstances()
        {
            return new List<ConnectorInstance>();
        }

        public override ConnectorInstance GetDefaultInstance()
        {
            // A new unsaved instance marked as default and not local.
            return new WebServiceInstance { IsDefault = true, IsLocal = false };
        }

        /// <summary>
        /// Looks a name up in the database only when it is not in _instances yet, then returns the
        /// cached entry. A repeated name does not query again. Single quotes in the name are
        /// doubled so they stay inside the query literal, and a null name is searched as an empty
        /// string.
        /// </summary>
        public override ConnectorInstance GetInstanceByName(string name)
        {
            if (_instances.All(t => t.InstanceName != name))
            {
                var instance =
                    EntityBase.GetFirstByQuery<WebServiceInstance>(
                        string.Format("from WebServiceInstance where InstanceName = '{0}'",
                                      (name ?? string.Empty).Replace("'", "''")));
                if (instance == null)
                    return null;
                _instances.Add(instance);
            }

            return _instances.First(t => t.InstanceName == name);
        }

        public override void ClearInstances()
        {
        }

        public override ConnectorInstance GetInstanceFromModel(object model)
        {
            return null;
        }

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

        /// <summary>
        /// The connector counts as set up only once a proxy folder has been entered.
        /// </summary>
        public override bool IsConnectorSetUp()
        {
            return !string.IsNullOrEmpty(DllFilePath);
        }

        /// <summary>
        /// Returns the stored permission for this connector and user, or a new unsaved one when
        /// none exists.
        /// </summary>
        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            ConnectorPermissionBase permission =
                EntityBase.GetFirstByQuery<WebServiceConnectorPermission>(
                    string.Format("from WebServiceConnectorPermission where ConnectorId = '{0}' and User = '{1}'", Id,
                                  user.Id));

            // if never set then create a new one and return it, its up to the client to decide how to handle new and existing
            if (permission == null)
            {
                permission = new WebServiceConnectorPermission(user, this);
            }

            return permission;
        }

        public override TreeNode ExportNode()
        {
            return null;
        }

        /// <summary>
        /// Builds the export tree: a root node with one child for data source setups, holding one
        /// node per WebServiceDataSourceSetup labelled by Id, and one child for destinations,
        /// holding one node per WsService labelled by WebServiceName. Each entity node carries its
        /// entity in Tag for the exporter.
        /// </summary>
        public override TreeNode ExportObject()
        {
            var objNode = new TreeNode("Web Service Setups");
            objNode.Tag = GetType();

            var dataSourceSetupNode = new TreeNode("Web Service Data Source Setup");
            dataSourceSetupNode.Tag = typeof (WebServiceDataSourceSetup);
            objNode.Nodes.Add(dataSourceSetupNode);

            foreach (var dataSource in EntityBase.GetList<WebServiceDataSourceSetup>())
            {
                var entityNode = new TreeNode(dataSource.Id);
                entityNode.Tag = dataSource;
                dataSourceSetupNode.Nodes.Add(entityNode);
            }

            var destinationSetupNode = new TreeNode("Web Service Destination Setup");
            destinationSetupNode.Tag = typeof (WsService);
            objNode.Nodes.Add(destinationSetupNode);

            foreach (var destination in EntityBase.GetList<WsService>())
            {
                var entityNode = new TreeNode(destination.WebServiceName);
                entityNode.Tag = destination;
                destinationSetupNode.Nodes.Add(entityNode);
            }

            return objNode;
        }

        public override RealTimeDataSourceBase Deserialise(string xml)
        {
            return null;
        }

        /// <summary>
        /// Decides which kind of setup the XML holds by trying WebServiceDataSourceSetup first and
        /// falling back to WsService only when that throws. Any failure in the second attempt is
        /// swallowed, so XML matching neither type returns false. A match is added under a "Web
        /// Service Setups" node, which is found or created under mainNode, inside the matching
        /// category node. The method returns after the first kind it adds.
        /// </summary>
        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            // Get the serialised Data Source Setups and Destinations
            WebServiceDataSourceSetup dataSourceSetup = null;
            WsService destination = null;
            try
            {
                dataSourceSetup = EntityBase.Deserialise<WebServiceDataSourceSetup>(xml);
            }
            catch
            {
                try
                {
                    destination = EntityBase.Deserialise<WsService>(xml);
                }
                catch
                {
                }
            }

            if (dataSourceSetup == null && destination == null)
            {
                return false;
            }

            // Find the main Connector Node if it exists
            TreeListNode connectorNode = null;
            // The connector node is matched by the display text of the tree's first column, so it
            // must keep the exact caption used when it is created below.
            if (mainNode.Nodes.Cast<TreeListNode>().Any(node => node.GetDisplayText(treelist.Columns[0]) == "Web Service Setups"))
            {
                connectorNode =
                    mainNode.Nodes.Cast<TreeListNode>()
                            .First(node => node.GetDisplayText(treelist.Columns[0]) == "Web Service Setups");
            }

            // Create it if it doesnt exist
            if (connectorNode == null)
            {
                connectorNode = treelist.AppendNode(new object[] {"Web Service Setups"}, mainNode);
                connectorNode.Tag = typeof (WebServiceConnector);
            }

            // Do the import

            TreeListNode subNode = null;
            if (dataSourceSetup != null)
            {
                // Category nodes are matched by their string Tag, set when they are created. If
                // several match, the loop keeps the last one.
                foreach (
                    var node in
                        connectorNode.Nodes.Cast<TreeListNode>().Where(node => node.Tag as string == "Web Service Data Source Setup"))
                {
                    subNode = node;
                }

                // The category node is created on first use, so importing several data sources
                // places them all under one category node.
                if (subNode == null)
                {
                    subNode = treelist.AppendNode(new object[] { "Web Service Data Source Setup" }, connectorNode);
                    subNode.Tag = "Web Service Data Source Setup";
                }

                // The entity itself goes into Tag, which is what later import steps receive.
                var entityNode = treelist.AppendNode(new object[] {dataSourceSetup.Id}, subNode);
                entityNode.Tag = dataSourceSetup;

                return true;
            }

            if (destination != null)
            {
                foreach (
                    var node in
                        connectorNode.Nodes.Cast<TreeListNode>().Where(node => node.Tag as string == "Web Service Destination Setup"))
                {
                    subNode = node;
                }

                if (subNode == null)
                {
                    subNode = treelist.AppendNode(new object[] { "Web Service Destination Setup" }, connectorNode);
                    subNode.Tag = "Web Service Destination Setup";
                }

                var entityNode = treelist.AppendNode(new object[] { destination.WebServiceName }, subNode);
                entityNode.Tag = destination;

                return true;
            }

            return false;
        }

        // Returns the "friendly" name by which the connector is exported in the export tree
        public override string ImportExportNodeName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Imports a batch, reporting progress before handling each entity and collecting every
        /// failure in errorString rather than stopping. With 3 entities the reported values are 33,
        /// 67 and 100, because Convert.ToInt32 rounds 33.33 down and 66.67 up. An empty list
        /// reports nothing. Entities of other types are skipped.
        /// </summary>
        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString,
                                                          BackgroundWorker worker)
        {
            errorString = string.Empty;
            float count = 0f;
            foreach (var entity in entities)
            {
                ++count;
                float n = (count / entities.Count) * 100;
                worker.ReportProgress(Convert.ToInt32(n));

                // The three fields set below must be in place before DynAssembly is first read,
                // because its getter uses them to build and name the proxy DLL.
                if (entity is WebServiceDataSourceSetup)
                {
                    var error = false;

                    var obj = entity as WebServiceDataSourceSetup;

                    _currentUrl = obj.Url;
                    _dllFileName = obj.Id;
                    _ignoreWsdlErrors = obj.IgnoreWsdlErrors;

                    //  Create DLL which will be bytes saved against datasource setup
                    try
                    {
                        // Reading DynAssembly builds the proxy DLL file. Its bytes are then read
                        // back from the same path and stored on the setup.
                        DynAssembly.Invoke("", null);

                        obj.DllFile = File.ReadAllBytes(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                    }
                    catch (Exception ex)
                    {
                        errorString += string.Format("Error importing Web Service Data Source Setup {0}", obj.Id) +
                                       Environment.NewLine + ex.Message + Environment.NewLine;
                        error = true;
                    }

                    // Replacement only happens when the DLL was built and read. A failed entity
                    // leaves any existing stored setup untouched.
                    if (!error)
                    {
                        // Delete existing if it exists and then save. We can do this as we have checked its not in use already.
                        var exist = EntityBase.Get<WebServiceDataSourceSetup>(obj.Id);

                        if (exist != null)
                        {
                            exist.Delete();
                        }

                        obj.Save();
                    }

                    // Tears down the domain and cached proxy whether or not the import succeeded,
                    // so the next entity gets a new domain built for its own URL.
                    _scriptDomainSetup = null;

                    if (_scriptDomain != null)
                    {
                        AppDomain.Unload(_scriptDomain);
                    }

                    _scriptDomain = null;
                    _dynAssembly = null;
                    _remoteFactory = null;
                    _currentUrl = string.Empty;
                    _ignoreWsdlErrors = false;

                    // Delete file
                    try
                    {
                        // _dllFileName is still set here and is cleared only afterwards, because
                        // the path depends on it. A failure to delete is reported but does not
                        // undo the save.
                        File.Delete(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                    }
                    catch (Exception ex)
                    {
                        errorString += string.Format("Error importing Web Service Data Source Setup {0}", obj.Id) +
                                       Environment.NewLine + ex.Message + Environment.NewLine;
                    }

                    _dllFileName = string.Empty;
                }

                // Same sequence as the data source branch. Here the proxy is named by
                // WebServiceName, and an existing destination is matched by that name instead of
                // by Id.
                if (entity is WsService)
                {
                    var error = false;

                    var obj = entity as WsService;

                    _currentUrl = obj.WebServiceUrl;
                    _dllFileName = obj.WebServiceName;
                    _ignoreWsdlErrors = obj.IgnoreWsdlErrors;

                    //  Create DLL which will be bytes saved against datasource setup
                    try
                    {
                        DynAssembly.Invoke("", null);

                        obj.DllFile = File.ReadAllBytes(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                    }
                    catch (Exception ex)
                    {
                        errorString += string.Format("Error importing Web Service Destination Setup {0}",
                                                     obj.WebServiceName) + Environment.NewLine + ex.Message +
                                       Environment.NewLine;
                        error = true;
                    }

                    if (!error)
                    {
                        // Delete existing if it exists and then save. We can do this as we have checked its not in use already.
                        var exist =
                            EntityBase.GetFirstByQuery<WsService>(string.Format("from WsService where WebServiceName = '{0}'",
                                                                                (obj.WebServiceName ?? string.Empty).Replace("'", "''")));

                        if (exist != null)
                        {
                            exist.Delete();
                        }

                        obj.Save();
                    }

                    _scriptDomainSetup = null;

                    if (_scriptDomain != null)
                    {
                        AppDomain.Unload(_scriptDomain);
                    }

                    _scriptDomain = null;
                    _dynAssembly = null;
                    _remoteFactory = null;
                    _currentUrl = string.Empty;
                    _ignoreWsdlErrors = false;

                    // Delete file
                    try
                    {
                        File.Delete(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                    }
                    catch (Exception ex)
                    {
                        errorString += string.Format("Error importing Web Service Destination Setup {0}",
                                                     obj.WebServiceName) + Environment.NewLine + ex.Message +
                                       Environment.NewLine;
                    }

                    _dllFileName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Single-entity version of the batch import above, without progress reporting. It runs the
        /// same build, replace, tear-down and delete steps.
        /// </summary>
        public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
        {
            var error = false;

            errorString = string.Empty;

            // Entities whose Version.Minor is below 15 are rejected with a message, and nothing
            // else runs.
            if (entity.Version.Minor < 15)
            {
                errorString += "You cannot impot Web Service Objects that is older than 2015.";
                error = true;
                return;
            }

            if (entity is WebServiceDataSourceSetup)
            {
                var obj = entity as WebServiceDataSourceSetup;

                // Set before DynAssembly is read, since its getter builds the proxy from these
                // fields.
                _currentUrl = obj.Url;
                _dllFileName = obj.Id;
                _ignoreWsdlErrors = obj.IgnoreWsdlErrors;

                //  Create DLL which will be bytes saved against datasource setup
                try
                {
                    DynAssembly.Invoke("", null);

                    obj.DllFile = File.ReadAllBytes(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                }
                catch (Exception ex)
                {
                    errorString += string.Format("Error importing Web Service Data Source Setup {0}", obj.Id) +
                                   Environment.NewLine + ex.Message + Environment.NewLine;
                    error = true;
                }

                if (!error)
                {
                    // Delete existing if it exists and then save. We can do this as we have checked its not in use already.
                    var exist = EntityBase.Get<WebServiceDataSourceSetup>(obj.Id);

                    if (exist != null)
                    {
                        exist.Delete();
                    }

                    obj.Save();
                }

                // Unloads the domain and resets the cached objects so that later reads of
                // RemoteFactory and DynAssembly start over.
                _scriptDomainSetup = null;

                if (_scriptDomain != null)
                {
                    AppDomain.Unload(_scriptDomain);
                }

                _scriptDomain = null;
                _dynAssembly = null;
                _remoteFactory = null;
                _currentUrl = string.Empty;
                _ignoreWsdlErrors = false;

                // Delete file
                try
                {
                    // Runs after the teardown and before _dllFileName is cleared, since the path
                    // is built from that field.
                    File.Delete(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                }
                catch (Exception ex)
                {
                    errorString += string.Format("Error importing Web Service Data Source Setup {0}", obj.Id) +
                                   Environment.NewLine + ex.Message + Environment.NewLine;
                }

                _dllFileName = string.Empty;
            }

            // Destination branch: the proxy is built from WebServiceUrl, and WebServiceName is
            // used both as the DLL name and to find the stored record to replace.
            if (entity is WsService)
            {
                var obj = entity as WsService;

                _currentUrl = obj.WebServiceUrl;
                _dllFileName = obj.WebServiceName;
                _ignoreWsdlErrors = obj.IgnoreWsdlErrors;

                //  Create DLL which will be bytes saved against datasource setup
                try
                {
                    DynAssembly.Invoke("", null);

                    obj.DllFile = File.ReadAllBytes(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                }
                catch (Exception ex)
                {
                    errorString += string.Format("Error importing Web Service Destination Setup {0}",
                                                 obj.WebServiceName) + Environment.NewLine + ex.Message +
                                   Environment.NewLine;
                    error = true;
                }

                if (!error)
                {
                    // Delete existing if it exists and then save. We can do this as we have checked its not in use already.
                    var exist =
                        EntityBase.GetFirstByQuery<WsService>(string.Format("from WsService where WebServiceName = '{0}'",
                                                                            (obj.WebServiceName ?? string.Empty).Replace("'", "''")));

                    if (exist != null)
                    {
                        exist.Delete();
                    }

                    obj.Save();
                }

                // Same teardown as the data source branch, done even when building the DLL failed.
                _scriptDomainSetup = null;

                if (_scriptDomain != null)
                {
                    AppDomain.Unload(_scriptDomain);
                }

                _scriptDomain = null;
                _dynAssembly = null;
                _remoteFactory = null;
                _currentUrl = string.Empty;
                _ignoreWsdlErrors = false;

                // Delete file
                try
                {
                    File.Delete(string.Format("{0}\\{1}.dll", Instance.DllFilePath, _dllFileName));
                }
                catch (Exception ex)
                {
                    errorString += string.Format("Error importing Web Service Destination Setup {0}",
                                                 obj.WebServiceName) + Environment.NewLine + ex.Message +
                                   Environment.NewLine;
                }

                _dllFileName = string.Empty;
            }
        }

        /// <summary>
        /// Gives two display columns for an import row: the name, then a detail string. For
        /// example, a data source with MethodName GetOrders and Url u shows "GetOrders : u". An
        /// entity of any other type leaves both entries null.
        /// </summary>
        public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
        {
            var items = new string[2];

            if (entity is WebServiceDataSourceSetup)
            {
                var obj = entity as WebServiceDataSourceSetup;
                items[0] = obj.Id;
                items[1] = string.Format("{0} : {1}", obj.MethodName, obj.Url);
            }

            if (entity is WsService)
            {
                var obj = entity as WsService;
                items[0] = obj.WebServiceName;
                items[1] = obj.WebServiceUrl;
            }

            return items;
        }

        /// <summary>
        /// Several overrides from here on do nothing or return fixed values, because this connector
        /// uses none of those features.
        /// </summary>
        public override bool HasWebServiceSettings()
        {
            return false;
        }

        public override void DeRegisterRealtimeTriggers()
        {
        }

        public override bool IsMssqlDefaultUsed(string defaultName)
        {
            return false;
        }

        public override void OpenMaintenanceForm()
        {
        }

        public override void LoadDefaults()
        {
        }

        // Returns the version of the connector
        public override string GetVersion()
        {
            // Reports the version of the assembly that contains this connector type.
            return Assembly.GetAssembly(GetType()).GetName().Version.ToString();
        }

        public override void OpenLoginDetailForm()
        {
        }

        /// <summary>
        /// Returns two large ribbon buttons wired to the handlers below, one for data source setup
        /// and one for destination setup.
        /// </summary>
        public override IList<BarButtonItem> GetSetupButtons()
        {
            var buttons = new List<BarButtonItem>();

            var dataSourceSetup = new BarButtonItem
                {
                    Caption = "Data Source Setup",
                    Description = "Data Source Setup",
                    Hint =
                        "Update or add Web Services to use as data sources in PelroTec",
                    LargeImageIndex = 31
                };
            dataSourceSetup.ItemClick += dataSourceSetup_ItemClick;
            dataSourceSetup.RibbonStyle = RibbonItemStyles.Large;

            buttons.Add(dataSourceSetup);

            var nodeMaintenance = new BarButtonItem
                {
                    Caption = "Destination Setup",
                    Description = "Destination Setup",
                    Hint =
                        "Update or add Web Services to use as destinations in PelroTec",
                    LargeImageIndex = 30
                };
            nodeMaintenance.ItemClick += nodeMaintenance_ItemClick;
            nodeMaintenance.RibbonStyle = RibbonItemStyles.Large;
            buttons.Add(nodeMaintenance);

            return buttons;
        }

        public override IList<BarButtonItem> GetAdminButtons()
        {
            return null;
        }

        /// <summary>
        /// Opens the data source setup form as a modal dialog centred on the ribbon's top-level
        /// form. Proxy DLLs are written under Instance.DllFilePath, so an empty path stops here
        /// with a warning.
        /// </summary>
        private void dataSourceSetup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(Instance.DllFilePath))
            {
                MessageHelper.Show("Please enter a Data Source File Path in the Web Service connector setup window before setting up data sources.", MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                return;
            }

            var form = new FormWebServiceDataSourceSetup();
            // The sender is cast to RibbonBarManager to find the window that the form is centred
            // over.
            RoutineHelper.CentreWindowsForm(form, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the destination setup form modelessly, after the same check on the proxy folder.
        /// The IsFormAlreadyOpen check keeps repeated clicks from opening a second copy.
        /// </summary>
        private void nodeMaintenance_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(Instance.DllFilePath))
            {
                MessageHelper.Show("Please enter a Data Source File Path in the Web Service connector setup window before setting up destinations.", MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                return;
            }

            if (!Setup.IsFormAlreadyOpen(typeof(FormWebServiceMaint)))
            {
                var form = new FormWebServiceMaint();
                RoutineHelper.CentreWindowsForm(form, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
                form.Show();
            }
        }

        public override void OpenFormFromGp(string formName)
        {
        }

        /// <summary>
        /// Templates are disabled for this connector, so the template members return empty objects
        /// or false.
        /// </summary>
        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            return new Form();
        }

        public override bool IsTemplateEnabled
        {
            get { return false; }
        }

        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            return new WsDestinationBase();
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
            return string.Empty;
        }

        public override bool EnableNextButton { get; set; }

        public override DataTable GetDataFromQuery(string query, string tenant)
        {
            return null;
        }

        public override bool UpdateWebServiceSettings()
        {
            return true;
        }

        public override TreeNode GetDefaultScriptConnections()
        {
            return null;
        }

        public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
        {
            return new List<KeyValuePair<string, string>>();
        }

        public override TreeNode GetDefaultConnectionsForExport()
        {
            return null;
        }

        public override bool ValidateWebServiceUrl()
        {
            return true;
        }

        public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        {
            return null;
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            return new string[0];
        }

        public override string GetDefaultTenantTechnicalName()
        {
            return string.Empty;
        }

        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
        }

        public override void Dispose()
        {
        }

        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            return false;
        }

        public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            return false;
        }

        /// <summary>
        /// Clears the cached Instance before saving, so the next Instance read loads the saved
        /// values instead of an older object.
        /// </summary>
        public override bool Save()
        {
            ClearInstance();
            return base.Save();
        }

        /// <summary>
        /// Only drops the static cache; the next Instance read fetches the connector again.
        /// </summary>
        public void ClearInstance()
        {
            _instance = null;
        }

        #endregion
    }

    #region ConnectorInstance
    /// <summary>
    /// Connector instance with no local server and no tenants. It never reports being in use and
    /// always passes validation with an empty message.
    /// </summary>
    public class WebServiceInstance : ConnectorInstance
    {
        public override LocalServer LocalServer
        {
            get { return null; }
        }

        public override string GetJsonDetails()
        {
            return string.Empty;
        }

        public override bool ValidateConnection(out string message)
        {
            message = string.Empty;
            return true;
        }

        public override IList<TenantBase> GetDefaultTenants()
        {
            return new List<TenantBase>();
        }

        public override bool IsUsed()
        {
            return false;
        }
    } 
    #endregion
}
