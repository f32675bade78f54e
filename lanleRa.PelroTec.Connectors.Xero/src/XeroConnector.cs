/*
 * Written for the build (its destinations, data source screens and XeroHelper name it): the Xero
 * connector. It keeps the private application's consumer key, certificate and certificate password
 * in the program database and hands every Xero call to one XeroHelper built from them on first use.
 * It is set up once the key and the certificate are given; it has no real-time sources, templates,
 * instances or buttons of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Xero
{
    public class XeroConnector : Connector
    {
        #region Properties

        private string _consumerKey;
        private byte[] _certificateBinary;
        private string _certificatePassword;
        /// <summary>
        /// _helper is only a cache. Each setter of the three settings sets it back to null, so the
        /// next Helper read builds a new XeroHelper from the current values.
        /// </summary>
        private XeroHelper _helper;

        public virtual string ConsumerKey
        {
            get { return _consumerKey; }
            // Assigning any value, even the same one, drops the cached helper, so the next Helper
            // read connects again.
            set { _consumerKey = value; _helper = null; }
        }

        /// <summary>The private application's certificate with its private key (PKCS#12).</summary>
        public virtual byte[] CertificateBinary
        {
            get { return _certificateBinary; }
            set { _certificateBinary = value; _helper = null; }
        }

        public virtual string CertificatePassword
        {
            get { return _certificatePassword; }
            set { _certificatePassword = value; _helper = null; }
        }

        /// <summary>
        /// Connects on first use with the stored key and certificate, then is reused until one of
        /// them changes; a wrong certificate password leaves its Repository null.
        /// </summary>
        [XmlIgnore]
        public virtual XeroHelper Helper
        {
            // With _helper null, the first read constructs a helper from the three fields and
            // stores it, and later reads return that same instance. HandleDerivedSetup writes the
            // fields directly, so it does not reset a helper that is already built.
            get { return _helper ?? (_helper = new XeroHelper(_consumerKey, _certificateBinary, _certificatePassword)); }
        }

        #endregion

        #region Constructors

        public XeroConnector() { }

        public XeroConnector(Guid id) : base(id) { }

        #endregion

        #region Methods

        /// <summary>
        /// Starts with an empty key, a zero-length certificate and an empty password, so
        /// CheckRequired is false until both a key and a certificate are given.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _consumerKey = string.Empty;
            _certificateBinary = new byte[0];
            _certificatePassword = string.Empty;
        }

        public override bool CheckRequired()
        {
            // The certificate must hold at least one byte. The password is not checked, so a key
            // with a 2000-byte certificate passes even if the password is wrong, and by Helper's
            // note that helper's Repository is then null.
            return !string.IsNullOrEmpty(_consumerKey) && _certificateBinary != null && _certificateBinary.Length > 0;
        }

        public override bool IsConnectorSetUp()
        {
            // Set up means exactly the same test as CheckRequired.
            return CheckRequired();
        }

        public override void Install()
        {
        }

        public override IList<string> UpgradeDataBaseColumnCommands()
        {
            // No extra database columns to upgrade, so the list is empty.
            return new List<string>();
        }

        public override void ReInstall()
        {
        }

        public override IList<ConnectorInstance> GetInstances()
        {
            // There are no instances, so the list is empty.
            return new List<ConnectorInstance>();
        }

        /// <summary>None: the destinations and the data source do not allow a local instance.</summary>
        public override ConnectorInstance GetDefaultInstance()
        {
            return null;
        }

        public override ConnectorInstance GetInstanceByName(string name)
        {
            // The name is ignored and the result is always null, through GetDefaultInstance.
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
        /// Reports success with an empty message without contacting Xero, so a wrong key or
        /// certificate only shows up once Helper is used.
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

        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            // Returns the first of the user's XeroConnectorPermission entries whose connector has
            // this connector's Id, skipping entries with no connector. If none match, it returns a
            // new XeroConnectorPermission built for this user and this connector.
            return user.ConnectorPermissions.OfType<XeroConnectorPermission>().FirstOrDefault(p => p.Connector != null && p.Connector.Id == Id) ??
                   new XeroConnectorPermission(user, this);
        }

        /// <summary>
        /// The import and export methods that follow give nothing: null nodes, false for
        /// deserialising, and empty arrays.
        /// </summary>
        public override TreeNode ExportNode()
        {
            return null;
        }

        public override TreeNode ExportObject()
        {
            return null;
        }

        public override RealTimeDataSourceBase Deserialise(string xml)
        {
            return null;
        }

        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            return false;
        }

        public override string ImportExportNodeName()
        {
            // "Xero" is the name used for this connector's node in import and export.
            return "Xero";
        }

        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, System.ComponentModel.BackgroundWorker worker)
        {
            // Import does nothing with the entities or the worker and returns an empty error
            // string.
            errorString = string.Empty;
        }

        public override void HandleConnectorImportObjects(EntityBase entity, out string errorString)
        {
            errorString = string.Empty;
        }

        public override string[] GetConnectorImportObjectFriendlyValue(EntityBase entity)
        {
            return new string[] { };
        }

        public override bool HasWebServiceSettings()
        {
            // The connector has no web service settings, and UpdateWebServiceSettings and
            // ValidateWebServiceUrl below just return true.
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

        public override string GetVersion()
        {
            // Reads the version of the assembly holding the runtime type, so a subclass in another
            // assembly would report that assembly's version.
            return System.Reflection.Assembly.GetAssembly(GetType()).GetName().Version.ToString();
        }

        public override void OpenLoginDetailForm()
        {
        }

        public override IList<BarButtonItem> GetSetupButtons()
        {
            return new List<BarButtonItem>();
        }

        public override IList<BarButtonItem> GetAdminButtons()
        {
            // Returns null, unlike GetSetupButtons, which returns an empty list, so callers of
            // this method get null.
            return null;
        }

        public override void OpenFormFromGp(string formName)
        {
        }

        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            // Templates are not enabled, so this returns a new empty form whatever the three
            // options are.
            return new Form();
        }

        public override bool IsTemplateEnabled
        {
            get { return false; }
        }

        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            // The template is ignored and a new XeroDestination is returned each time.
            return new XeroDestination();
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

        /// <summary>
        /// A plain auto-property, false until something sets it.
        /// </summary>
        public override bool EnableNextButton { get; set; }

        public override DataTable GetDataFromQuery(string query, string tenant)
        {
            // Returns an empty table whatever the query and tenant are.
            return new DataTable();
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

        public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            return false;
        }

        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            return false;
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            return new string[] { };
        }

        public override string GetDefaultTenantTechnicalName()
        {
            return string.Empty;
        }

        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
        }

        /// <summary>
        /// Does nothing, and _helper is not cleared here.
        /// </summary>
        public override void Dispose()
        {
        }

        #endregion
    }
}
