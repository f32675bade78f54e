/*
 * Holds the settings for reaching an OData service (address, user name, password, default company
 * and the raw EDMX metadata text) and builds parsed views of that metadata lazily on first use.
 * SetMetaData downloads fresh metadata and drops the cached parser and entity list, so the next
 * read of EdmxHelper or Entities reparses it. A static Instance caches the connector found through
 * SessionFactory, and ClearInstance resets that cache together with the parsed metadata. Setup
 * counts as complete once a default company is set, and user permissions are read from stored
 * records or built new.
 */
#region

using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;

#endregion

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    /// <summary>
    /// Class to implement the PelroTec connector for MsNav
    /// </summary>
    public class MsNavOdataConnector : Connector
    {
        #region ENUMS

        /// <summary>
        /// Stored in AuthenticationType; HandleDerivedSetup starts every new setup at DynNav.
        /// </summary>
        public enum DynAuthenticationType
        {
            DynNav,
            Dyn365Fin
        }

        #endregion

        #region

        private string _serviceUrl;
        private string _username;
        private string _password;
        private string _defaultCompany;
        DynAuthenticationType _authenticationType;
        /// <summary>
        /// Raw EDMX text that EdmxHelper parses; it is empty after HandleDerivedSetup until
        /// SetMetaData fills it.
        /// </summary>
        private string _metadataString;
        /// <summary>
        /// Shared by all connector objects: Instance fills it lazily and ClearInstance empties it,
        /// so callers get the same connector until it is cleared.
        /// </summary>
        private static MsNavOdataConnector _instance;

        #endregion

        #region

        public DynAuthenticationType AuthenticationType
        {
            get { return _authenticationType; }
            set { _authenticationType = value; }
        }
        public string ServiceUrl
        {
            get { return _serviceUrl; }
            set { _serviceUrl = value; }
        }

        [Encryption]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        [Encryption]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [DataMember]
        public string DefaultCompany
        {
            get { return _defaultCompany; }
            set { _defaultCompany = value; }
        }

        [DataMember]
        public string MetadataString
        {
            get { return _metadataString; }
            set { _metadataString = value; }
        }

        /// <summary>
        /// Built on the first read of EdmxHelper from the current MetadataString. The
        /// MetadataString setter does not rebuild it, so SetMetaData and ClearInstance null it to
        /// force a reparse.
        /// </summary>
        NavEdmxHelper _edmxHelper;

        public NavEdmxHelper EdmxHelper
        {
            get { return _edmxHelper ?? (_edmxHelper = new NavEdmxHelper(MetadataString)); }            
        }

        /// <summary>
        /// Cached result of EdmxHelper.GetServices(). It is reset together with _edmxHelper so the
        /// list matches the metadata it came from.
        /// </summary>
        IList<EdmxEntity> _entities;

        public IList<EdmxEntity> Entities
        {
            get { return _entities ?? (_entities = EdmxHelper.GetServices()); }
        }

        /// <summary>
        /// Created once on demand with the parameterless constructor; SetMetaData does not use it
        /// and builds its own helper from this connector.
        /// </summary>
        private HttpWebHelper _webhelper;

        public HttpWebHelper WebHelper
        {
            get { return _webhelper ?? (_webhelper = new HttpWebHelper()); }
        }       
        #endregion

        #region CONSTRUCTORS

        public MsNavOdataConnector()
        {
        }

        public MsNavOdataConnector(Guid id)
            : base(id)
        {
        }

        #endregion

        #region IMPLEMENTED METHODS

        /// <summary>
        /// The lookup matches on the type's full name. If nothing matches, or the match is another
        /// type, the as-cast gives null, nothing is cached and the lookup runs again on the next
        /// read.
        /// </summary>
        public static MsNavOdataConnector Instance
        {
            get { return _instance ?? (_instance = SessionFactory.GetConnectors().FindConnector(typeof(MsNavOdataConnector).FullName) as MsNavOdataConnector); }            
        }

        /// <summary>
        /// Clears the static cache and this object's parsed metadata but keeps MetadataString, so
        /// the next Entities read reparses the same text.
        /// </summary>
        public void ClearInstance()
        {
            _instance = null;
            _edmxHelper = null;
            _entities = null;
        }

        /// <summary>
        /// Resets every setting to empty strings rather than null, so the IsNullOrEmpty checks see
        /// an unset company, and sets DynNav as the authentication type.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serviceUrl = string.Empty;
            _username = string.Empty;
            _password = string.Empty;
            _defaultCompany = string.Empty;
            _authenticationType = DynAuthenticationType.DynNav;
            _metadataString = string.Empty;
        }

        /// <summary>
        /// Only the default company is tested; an empty ServiceUrl or empty credentials still pass.
        /// </summary>
        public override bool CheckRequired()
        {
            return !string.IsNullOrEmpty(_defaultCompany);
        }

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

        public override IList<ConnectorInstance> GetInstances()
        {
            return new List<ConnectorInstance>();
        }

        public override ConnectorInstance GetDefaultInstance()
        {
            // Each call returns a new default, non-local instance; nothing is cached.
            return new MsNavOdataInstance { IsDefault = true, IsLocal = false };
        }

        public override ConnectorInstance GetInstanceByName(string name)
        {

            return new MsNavOdataInstance { IsDefault = true, IsLocal = false };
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

        public override bool IsConnectorSetUp()
        {
            return !string.IsNullOrEmpty(_defaultCompany);
        }

        /// <summary>
        /// Looks up a stored permission for this connector's Id and the user's Id. When none is
        /// found, a new permission is built from the user and this connector.
        /// </summary>
        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            return EntityBase.GetFirstByQuery<MsNavOdataConnectorPermission>(
                    string.Format("from WebServiceConnectorPermission where ConnectorId = '{0}' and User = '{1}'", Id,
                                  user.Id))
                   ?? new MsNavOdataConnectorPermission(user, this);
        }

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
            return string.Empty;
        }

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

        /// <summary>
        /// Uses the assembly that defines the runtime type, so a subclass in another assembly
        /// reports that assembly's version.
        /// </summary>
        public override string GetVersion()
        {
            return Assembly.GetAssembly(GetType())
                           .GetName()
                           .Version.ToString();
        }

        public override void OpenLoginDetailForm()
        {
        }


        #endregion

        #region INHERITED METHODS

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


        #endregion

        #region UNIMPLEMENTED METHODS

        public override ExcelTemplateObject GetTemplate()
        {
            return null;
        }

        public override bool IncludeTemplateHeaderOption()
        {
            return false;
        }

        public override string TemplateRequiredFieldMessage()
        {
            return string.Empty;
        }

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

        /// <summary>
        /// The default tenant is the configured company name, the same value CheckRequired and
        /// IsConnectorSetUp test.
        /// </summary>
        public override string GetDefaultTenantTechnicalName()
        {
            return DefaultCompany;
        }

        #endregion

        #region INHERITED METHODS

        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {

        }

        public override void Dispose()
        {

        }

        // The engine's Connector asks these of every connector; this one imports no connector
        // objects and offers no Excel template.
        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString,
            System.ComponentModel.BackgroundWorker worker)
        {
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

        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            return new Form();
        }

        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            return null;
        }

        #endregion

        #region INHERITED PROPERTIES

        public override bool IsTemplateEnabled
        {
            get { return false; }
        }

        public override bool EnableNextButton { get; set; }

        /// <summary>
        /// Downloads the EDMX through a helper built from this connector and then drops the cached
        /// parser and entity list. The caches are cleared after the download so the next EdmxHelper
        /// or Entities read parses the new text; if the download throws, the old metadata and
        /// caches stay unchanged.
        /// </summary>
        public void SetMetaData()
        {
            _metadataString = new HttpWebHelper(this).GetMetadataEdmx();

            _edmxHelper = null;

            _entities = null;
        }

        /// <summary>
        /// Returns a new connector with the connection settings and metadata text copied. Its
        /// caches start empty, so its entities are parsed anew from the copied metadata.
        /// </summary>
        public MsNavOdataConnector Copy()
        {
            return new MsNavOdataConnector
            {
                Password = Password,
                DefaultCompany = DefaultCompany,
                ServiceUrl = ServiceUrl,
                UserName = UserName,
                AuthenticationType = AuthenticationType,
                MetadataString = MetadataString
            };
        }
    }

        #endregion
}
