/*
 * SalesForceConnector adapts the engine's Connector contract to the CRM service. It holds login
 * and real-time web service settings, and hands every service call to a single SFHelper that is
 * bound to this connector and created on first use. Install seeds the local change-entity and
 * duplicate-label tables with repeatable inserts, then syncs the stored security profiles with the
 * ones the service returns, fills nulls in existing rows and asks the helper to check field
 * permissions. Because that permission check uses the synced profile list, the profile step must
 * run first. The three entity lists are read from the engine store on first access, cached and
 * kept out of XML serialisation, while ribbon buttons, export and EngineSetupChanged connect the
 * settings to the UI, the export tree and the service.
 */
using System;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>Connector to interface with SalesForce.</summary>
    public class SalesForceConnector : Connector
    {
        #region Properties

        /// <summary>
        /// Created on the first read of Help with this connector passed in, then reused for every
        /// service call made in this class; assigning Help replaces it.
        /// </summary>
        private SFHelper _sFHelper;

        #region Web Service Settings

        /// <summary>
        /// Only the field initializer value; HandleDerivedSetup overwrites it with its own default,
        /// so the URL a connector starts with depends on whether that setup ran.
        /// </summary>
        private string _serviceUrl = "https://login.salesforce.com/services/Soap/u/39.0";

        /// <summary>
        /// The four real-time fields are sent together to the service by EngineSetupChanged and are
        /// all reset to empty by UpdateWebServiceSettings.
        /// </summary>
        private string _realTimeDataSourcePassword;

        private string _realTimeDataSourceUsername;

        private string _realTimeDataSourceDomain;

        private string _realTimeDataSourceWebServiceUrl;

        /// <summary>
        /// When true, CheckRequired also looks at the service username and password.
        /// </summary>
        private bool _defineSingleLogin;

        private string _serviceUsername;

        private string _servicePassword;

        private string _serviceToken;

        /// <summary>
        /// When true, CheckRequired needs both the admin username and the admin password to be
        /// non-empty.
        /// </summary>
        private bool _defineAdminLogin;

        private string _adminUsername;

        private string _adminPassword;

        private string _adminToken;

        /// <summary>
        /// Gates most behaviour: while false, CheckRequired passes without checking anything,
        /// IsConnectorSetUp is false and the login setup button is hidden.
        /// </summary>
        private bool _isEnabled;

        #endregion

        #region Settings

        /// <summary>
        /// Null means the list hasn't been loaded yet; the properties below fill it on first read,
        /// and ClearDuplicateList relies on null to force a reload.
        /// </summary>
        private IList<SalesForceChangeEntity> _changeEntities;

        private IList<SalesForceEntityDuplicate> _duplicateEntities;

        private IList<SalesForceSecurityProfile> _securityProfiles;

        #endregion

        #region Public Properties

        #region Web Service Settings

        public string ServiceUrl
        {
            get { return _serviceUrl; }
            set
            {
                _serviceUrl = value;
            }
        }

        public string ServiceUsername
        {
            // A null username reads as empty, so callers such as GetSetupButtons can test it
            // without a separate null check.
            get { return _serviceUsername ?? string.Empty; }
            set
            {
                // Null or empty assignments are ignored, so a blank value from a form keeps the
                // stored username; only HandleDerivedSetup resets it to empty.
                if (!string.IsNullOrEmpty(value))
                {
                    _serviceUsername = value;
                }
            }
        }

        public string ServicePassword
        {
            get { return _servicePassword; }
            set
            {
                // Same rule as ServiceUsername: a blank value leaves the stored password
                // unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    _servicePassword = value;
                }
            }
        }

        public string ServiceToken
        {
            get { return _serviceToken; }
            // Unlike the username and password, the token takes any value, including null or
            // empty, so it can be cleared directly.
            set { _serviceToken = value; }
        }

        public string RealTimeDataSourcePassword
        {
            get { return _realTimeDataSourcePassword; }
            set { _realTimeDataSourcePassword = value; }
        }

        public string RealTimeDataSourceUsername
        {
            get { return _realTimeDataSourceUsername; }
            set { _realTimeDataSourceUsername = value; }
        }

        public string RealTimeDataSourceDomain
        {
            get { return _realTimeDataSourceDomain; }
            set { _realTimeDataSourceDomain = value; }
        }

        public string RealTimeDataSourceWebServiceUrl
        {
            get { return _realTimeDataSourceWebServiceUrl; }
            set { _realTimeDataSourceWebServiceUrl = value; }
        }

        public bool DefineSingleLogin
        {
            get { return _defineSingleLogin; }
            set { _defineSingleLogin = value; }
        }

        public bool DefineAdminLogin
        {
            get { return _defineAdminLogin; }
            set { _defineAdminLogin = value; }
        }

        public string AdminUsername
        {
            get { return _adminUsername; }
            set
            {
                // Blank admin credentials are ignored the same way as the service ones; AdminToken
                // below has no such guard.
                if (!string.IsNullOrEmpty(value))
                {
                    _adminUsername = value;
                }
            }
        }

        public string AdminPassword
        {
            get { return _adminPassword; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _adminPassword = value;
                }
            }
        }

        public string AdminToken
        {
            get { return _adminToken; }
            set { _adminToken = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public SFHelper Help
        {   
            // Lazily creates the helper and caches it in _sFHelper, so every call here shares one
            // helper, and whatever state it keeps, per connector.
            get { return _sFHelper ?? (_sFHelper = new SFHelper(this)); }
            set { _sFHelper = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the list out of the connector's XML serialisation; the list is loaded
        /// with EntityBase.GetList on first access and cached, so rows added to the store later
        /// aren't seen until the cache is dropped.
        /// </summary>
        [XmlIgnore]
        public IList<SalesForceChangeEntity> ChangeEntities 
        {
            get
            {
                return _changeEntities ?? (_changeEntities = EntityBase.GetList<SalesForceChangeEntity>());
            }
        }

        /// <summary>
        /// Cached the same way as ChangeEntities; ClearDuplicateList sets the backing field to null
        /// so that the next read reloads from the store.
        /// </summary>
        [XmlIgnore]
        public IList<SalesForceEntityDuplicate> DuplicateEntities 
        {
            get
            {
                return _duplicateEntities ?? (_duplicateEntities = EntityBase.GetList<SalesForceEntityDuplicate>());
            }
        }

        /// <summary>
        /// Cached the same way; Install adds, removes and saves entries in this list in place, so
        /// after a sync the cached list matches the store.
        /// </summary>
        [XmlIgnore]
        public IList<SalesForceSecurityProfile> SecurityProfiles
        {
            get
            {
                return _securityProfiles ?? (_securityProfiles = EntityBase.GetList<SalesForceSecurityProfile>());
            }
        }

        #endregion

        #endregion
        #endregion

        #region Constructors

        public SalesForceConnector() { }

        public SalesForceConnector(Guid id) : base(id) { }
        #endregion

        #region Methods

        /// <summary>
        /// Resets every setting to a known blank state: empty strings instead of null, both login
        /// modes off and the connector disabled, so a fresh connector passes CheckRequired until it
        /// is enabled.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serviceUrl = "https://login.salesforce.com/services/Soap/u/20.0";
            _serviceUsername = string.Empty;
            _servicePassword = string.Empty;
            _serviceToken = string.Empty;

            _realTimeDataSourcePassword = string.Empty;
            _realTimeDataSourceDomain = string.Empty;
            _realTimeDataSourceUsername = string.Empty;
            _realTimeDataSourceWebServiceUrl = string.Empty;

            _defineSingleLogin = false;
            _defineAdminLogin = false;

            _adminUsername = string.Empty;
            _adminPassword = string.Empty;
            _adminToken = string.Empty;

            _isEnabled = false;
        }

        /// <summary>Checks whether the connectors required properties are set</summary>
        /// <returns> 
        ///   <see langword="True" /> if all required properties have values.<para /> 
        ///   <see langword="False" /> if a required property does not have a value.<para />
        /// </returns>
        public override bool CheckRequired()
        {
            // A disabled connector never blocks, so the required-field checks apply only once
            // IsEnabled is true.
            if (!_isEnabled)
            {
                return true;
            }

            // Each check clears isOk instead of returning early, so the result is false when any
            // one check fails. Example: enabled, URL set, admin login on with username "a" and a
            // blank password gives false.
            bool isOk = true;
            if (string.IsNullOrEmpty(_serviceUrl))
            {
                isOk = false;
            }
            if (_defineSingleLogin)
            {
                if (string.IsNullOrEmpty(_servicePassword) || string.IsNullOrEmpty(_serviceUsername))
                {
                    isOk = false;
                }
            }
            // Admin login needs both values; if either is blank, the check fails.
            if (_defineAdminLogin)
            {
                if (string.IsNullOrEmpty(_adminUsername) || string.IsNullOrEmpty(_adminPassword))
                {
                    isOk = false;
                }
            }
            return isOk;
        }

        /// <summary>Install method for a connector</summary>
        /// <remarks>
        /// <para />Some notes on setup. For clarification purposes.
        /// <para />You can override this function and install yourself or 
        ///          use the engine to database functionality to install you.
        /// <para />If installed locally. You need to turn on cascade delete in the management studio.
        /// <para />If installed remotely. You will need to alter the constraint for a table or two. 
        /// <para />When removing script source change entities or change defintions make sure to remove them from the permissions 
        /// </remarks>
        public override void Install()
        {
            // Each step below has its own try block, so a failure in one group is reported through
            // OnErrorInformation and installation moves on to the next group instead of stopping.
            OnProgressInformation(new ProgressInformationEventArgs("Installing SalesForce Standard Change Entities..."));
            try
            {
                // Every insert is guarded by "if not exists" on the id column, so running Install
                // again keeps existing rows and adds only the missing ones; an exception on one
                // statement skips the rest of this block.
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Account') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Account','Account')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Asset') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Asset','Asset')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'BusinessHours') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Business Hours','BusinessHours')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Campaign') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Campaign','Campaign')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Case') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Case','Case')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Community') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Community','Community')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Contact') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Contact','Contact')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Contract') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Contract','Contract')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Idea') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Idea','Idea')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Lead') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Lead','Lead')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Opportunity') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Opportunity','Opportunity')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Product') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Product','Product')");
                // Product2 gets the same display name as Product; the two rows are told apart only
                // by SalesForceChangeEntityId.
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Product2') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Product','Product2')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'Solution') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('Solution','Solution')");
                EntityBase.ExecuteSQLQuery(@"
                        if not exists(select EntityName from SalesForceChangeEntity where SalesForceChangeEntityId = 'User') 
                            insert into SalesForceChangeEntity(EntityName, SalesForceChangeEntityId) values('User','User')");
            }
            catch (Exception e)
            {
                OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: SalesForce- {0}", e.Message)));
            }

            OnProgressInformation(new ProgressInformationEventArgs("SalesForce Standard Change Entities Installed."));
            OnProgressInformation(new ProgressInformationEventArgs("Installing SalesForce Duplicate Entry Labels..."));

            try
            {
                // Labels are keyed by the service's object name, with a readable label for each
                // contact-role and content type, and are inserted only when missing, like the
                // change entities.
                EntityBase.ExecuteSQLQuery(@"
                    if not exists(select EntityLabel from SalesForceEntityDuplicate where SalesForceEntityDuplicateId = 'ContractContactRole')
                        insert into SalesForceEntityDuplicate(SalesForceEntityDuplicateId,EntityLabel) values('ContractContactRole','Contact Role (Contracts)')");
                EntityBase.ExecuteSQLQuery(@"
                    if not exists(select EntityLabel from SalesForceEntityDuplicate where SalesForceEntityDuplicateId = 'CaseContactRole')
                        insert into SalesForceEntityDuplicate(SalesForceEntityDuplicateId,EntityLabel) values('CaseContactRole','Contact Role (Cases)')");
                EntityBase.ExecuteSQLQuery(@"
                    if not exists(select EntityLabel from SalesForceEntityDuplicate where SalesForceEntityDuplicateId = 'OpportunityContactRole')
                        insert into SalesForceEntityDuplicate(SalesForceEntityDuplicateId,EntityLabel) values('OpportunityContactRole','Contact Role (Opportunity)')");
                EntityBase.ExecuteSQLQuery(@"
                    if not exists(select EntityLabel from SalesForceEntityDuplicate where SalesForceEntityDuplicateId = 'AccountContactRole')
                        insert into SalesForceEntityDuplicate(SalesForceEntityDuplicateId,EntityLabel) values('AccountContactRole','Contact Role (Account)')");
                EntityBase.ExecuteSQLQuery(@"
                    if not exists(select EntityLabel from SalesForceEntityDuplicate where SalesForceEntityDuplicateId = 'ContentVersion')
                        insert into SalesForceEntityDuplicate(SalesForceEntityDuplicateId,EntityLabel) values('ContentVersion','Content (Version)')");
                EntityBase.ExecuteSQLQuery(@"
                    if not exists(select EntityLabel from SalesForceEntityDuplicate where SalesForceEntityDuplicateId = 'ContentDocument')
                        insert into SalesForceEntityDuplicate(SalesForceEntityDuplicateId,EntityLabel) values('ContentDocument','Content (Document)')");
            }
            catch (Exception e)
            {
                OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: SalesForce- {0}", e.Message)));
            }
            OnProgressInformation(new ProgressInformationEventArgs("Checking security profile list."));
            try
            {
                // Profile sync: fetches the live profile list from the service, adds unknown
                // profiles, deletes stored ones the service no longer returns, then saves the
                // rest; any failure is reported, and the list stays as far as the sync got.
                StringBuilder q = new StringBuilder();
                q.AppendFormat("select Id, Name from Profile");
                var queryResult = string.Empty;
                // If the service returns an empty record set, every stored profile is removed by
                // the pass below; if records is null, the foreach throws and the catch reports the
                // error.
                var queryRecords = Help.GetQueryResult(q.ToString(), out queryResult).records;
                // Collects every id the service returned so that the removal pass can test stored
                // profiles against it.
                IList<string> currentList = new List<string>();

                foreach (var profile in queryRecords)
                {
                    currentList.Add(profile.Id.ToString());
                    // Only profiles whose id isn't stored yet are added, so existing entries keep
                    // their saved settings; a new entry takes its name from Any[1] and is flagged
                    // true only when its id matches Help.CurrentUser.profileId.
                    if (SecurityProfiles.All(t => t.IdString != profile.Id.ToString()))
                    {
                        // add it to the settings list
                        SecurityProfiles.Add(new SalesForceSecurityProfile(profile.Id.ToString(), profile.Any[1].InnerText, Help.CurrentUser.profileId.ToString() == profile.Id.ToString() ? true : false));
                    }
                }
                // Removals are collected first and applied afterwards, so SecurityProfiles isn't
                // changed while the foreach is still enumerating it.
                IList<SalesForceSecurityProfile> removeList = new List<SalesForceSecurityProfile>();
                foreach (var setupProfile in SecurityProfiles)
                {
                    if (!currentList.Contains(setupProfile.IdString))
                    {
                        removeList.Add(setupProfile);
                    }
                }
                foreach (var removeProfile in removeList)
                {
                    SecurityProfiles.Remove(removeProfile);
                    // Removal does two things: it drops the entry from the cached list and deletes
                    // its stored row.
                    removeProfile.Delete();
                }
                // Saves every remaining profile, new or existing, so the additions are persisted.
                foreach (var profile in SecurityProfiles)
                {
                    profile.Save();
                }
            }
            catch (Exception e)
            {
                OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: SalesForce- {0}", e.Message)));
            }
            OnProgressInformation(new ProgressInformationEventArgs("Security profile lists complete"));
            OnProgressInformation(new ProgressInformationEventArgs("SalesForce Duplicate Entry Labels Installed."));

            OnProgressInformation(new ProgressInformationEventArgs("Starting SalesForce Connector Upgrades..."));

            try
            {
                // Replaces null column values with empty strings in existing rows; rows that
                // already have values are left alone, so running it again changes nothing further.
                EntityBase.ExecuteSQLQuery("update SalesForceConnector set RealTimeDataSourceDomain = '', RealTimeDataSourceUsername = '' where RealTimeDataSourceDomain is null");
                EntityBase.ExecuteSQLQuery("update SalesForceRealTimeDataSource set FilterFields = '' where FilterFields is null");
                EntityBase.ExecuteSQLQuery("update SalesForceChangeDataSource set FilterFields = '' where FilterFields is null");
            }
            catch (Exception e)
            {
                OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: SalesForce - {0}", e.Message)));
            }
            OnProgressInformation(new ProgressInformationEventArgs("Checking field permissions for change entities"));
            try
            {
                // Runs after the profile sync, so the helper checks permissions against the
                // current profile list; each message it yields is forwarded as progress.
                foreach (string message in Help.CheckChangeTablePermissions(SecurityProfiles))
                {
                    OnProgressInformation(new ProgressInformationEventArgs(message));
                }
            }
            catch (Exception e)
            {
                // Failures in the permission checks are reported as progress messages, not as
                // errors like the earlier steps.
                OnProgressInformation(new ProgressInformationEventArgs(e.Message));
            }
            OnProgressInformation(new ProgressInformationEventArgs("Completed checking field permissions for change entities"));
            OnProgressInformation(new ProgressInformationEventArgs("Checking field permissions for realtime entities"));
            try
            {
                foreach (string message in Help.CheckRealtimeTablePermissions(SecurityProfiles))
                {
                    OnProgressInformation(new ProgressInformationEventArgs(message));
                }
            }
            catch (Exception e)
            {
                OnProgressInformation(new ProgressInformationEventArgs(e.Message));
            }
            OnProgressInformation(new ProgressInformationEventArgs("Completed checking field permissions for realtime entities"));
            OnProgressInformation(new ProgressInformationEventArgs("SalesForce Connector Upgrades Completed."));
        }

        public override IList<string> UpgradeDataBaseColumnCommands()
        {
            // Returns an empty command list, so the engine gets no extra column statements for
            // this connector.
            return new List<string>();
        }

        public override void ReInstall()
        {
        }

        /// <summary>
        /// The empty list means the connector offers no instances besides the one built by
        /// GetDefaultInstance.
        /// </summary>
        public override IList<ConnectorInstance> GetInstances()
        {
            return new List<ConnectorInstance>();
        }

        public override ConnectorInstance GetDefaultInstance()
        {
            // The default instance is flagged as default and as non-local.
            return new SalesForceInstance()
                       {
                           IsDefault = true,
                           IsLocal = false
                       };
        }

        /// <summary>Gets the connector instance represented the model.</summary>
        /// <param name="model">Type depends on settings type on the connector.</param>
        /// <returns>The connect information.</returns>
        public override ConnectorInstance GetInstanceFromModel(object model)
        {
            return null;
        }

        /// <summary>
        /// Always succeeds with an empty message; no connection is made here.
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

        #region DEFINITIONS

        public override bool IsConnectorSetUp()
        {
            // Set up means enabled with a non-empty service URL; credentials aren't considered, so
            // GetSetupButtons can still offer the login button when this is true.
            return IsEnabled && !string.IsNullOrEmpty(_serviceUrl);
        }

        /// <summary>
        /// Returns the SalesForce Connector user permissions. If there aren't any, a new permission is returned.
        /// </summary>
        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            // Looks up the stored permission for this connector id and this user id; when the
            // query finds nothing, a new permission for the user and this connector is returned,
            // so the result is never null.
            return EntityBase.GetFirstByQuery<SalesForceConnectorPermission>(@"from SalesForceConnectorPermission where ConnectorId = '" + Id + "' and User = '" + user.Id + "'") ??
                                new SalesForceConnectorPermission(user, this);
        }

        /// <summary>Exports the Real Time Data Sources.</summary>
        public override TreeNode ExportNode()
        {
            // Builds one root node with a child for each stored real-time data source, labelled
            // description then technical name, e.g. "Accounts(Account)"; each child's Tag holds
            // the data source object itself.
            var mainNode = new TreeNode("SalesForce.com Real Time Data Sources");
            var list = EntityBase.GetList<SalesForceRealTimeDataSource>();
            foreach (var ds in list)
            {
                var node = new TreeNode(string.Format("{0}({1})", ds.EntityDescription, ds.EntityTechnicalName));
                // Clears the linked create, delete and update maps before tagging, so the exported
                // data source carries no map links; this changes the in-memory objects that
                // GetList returned.
                ds.LinkedMapsForCreate.Clear();
                ds.LinkedMapsForDelete.Clear();
                ds.LinkedMapsForUpdate.Clear();
                node.Tag = ds;
                mainNode.Nodes.Add(node);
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
                // Any deserialisation failure is swallowed and null is returned, so callers must
                // treat null as unusable XML.
                return EntityBase.Deserialise<SalesForceRealTimeDataSource>(xml);
            }
            catch (Exception)
            {
            }
            return null;
        }

        public override bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml)
        {
            return false;
        }

        public override string ImportExportNodeName()
        {
            return "SalesForce.com Real Time Data Source";
        }

        public override void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, System.ComponentModel.BackgroundWorker worker)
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

        /// <summary>Returns true is a form has been set up to edit the webservice settings</summary>
        public override bool HasWebServiceSettings()
        {
            // Always true, telling the engine that a form for the web service settings exists.
            return true;
        }

        /// <summary>Re register the trigger back in</summary>
        public override void DeRegisterRealtimeTriggers()
        {

        }

        /// <summary>Determines whether a MSSQL Default is being used.<para />
        /// Used to ensure that defaults are not duplicated during an install routine</summary>
        public override bool IsMssqlDefaultUsed(string defaultName)
        {
            return false;
        }

        public override void OpenMaintenanceForm()
        {
        }

        public override void OpenLoginDetailForm()
        {
            // Opens the login form modally, without the already-open check or the centring that
            // the ribbon handler uses.
            var form = new FormSalesForceLogin();
            form.ShowDialog();
        }

        public override IList<BarButtonItem> GetSetupButtons()
        {
            IList<BarButtonItem> buttons = new List<BarButtonItem>();
            // The login button appears only when the connector is enabled, has a service URL and
            // has no username stored; e.g. enabled with a URL and an empty username gives three
            // buttons, and with a username of "x" gives two.
            if (IsEnabled && IsConnectorSetUp() && string.IsNullOrEmpty(ServiceUsername))
            {
                var buttonLogon = new BarButtonItem();
                buttonLogon.Caption = "SalesForce Login Details";
                buttonLogon.ImageIndex = 12;
                buttonLogon.ItemClick += item_ItemClick;
                buttons.Add(buttonLogon);
            }

            // The duplicate-name and security-profile buttons are always added, whatever the
            // enabled state.
            var buttonDuplicates = new BarButtonItem();
            buttonDuplicates.Caption = "Duplicate Names";
            buttonDuplicates.Description = "Maintain SalesForce Duplicate Names";
            buttonDuplicates.ImageIndex = 9;
            buttonDuplicates.ItemClick += item1_ItemClick;
            buttons.Add(buttonDuplicates);

            var securityProfiles = new BarButtonItem();
            securityProfiles.Caption = "Security Profiles";
            securityProfiles.Description = "Maintain SalesForce Security Profile Field Security";
            securityProfiles.ImageIndex = 9;
            securityProfiles.ItemClick += item2_ItemClick;
            buttons.Add(securityProfiles);
            return buttons;
        }

        void item1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the form only if none of that type is open already; the sender is cast to
            // RibbonBarManager so the dialog can be centred on the form that hosts the ribbon.
            if (!Setup.IsFormAlreadyOpen(typeof(FormDuplicateEntityNames)))
            {
                var form = new FormDuplicateEntityNames();
                form.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
                form.ShowDialog();
            }
        }

        void item2_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as the duplicate-names handler, for the security profiles form.
            if (!Setup.IsFormAlreadyOpen(typeof(FormSecurityProfiles)))
            {
                var form = new FormSecurityProfiles();
                form.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
                form.ShowDialog();
            }
        }

        public override IList<BarButtonItem> GetAdminButtons()
        {
            // Returns null rather than an empty list, so callers must check for null.
            return null;
        }

        void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same single-instance, centred, modal pattern as the other ribbon handlers.
            if (!Setup.IsFormAlreadyOpen(typeof(FormSalesForceLogin)))
            {
                var form = new FormSalesForceLogin();
                form.CentreWindowsForm(((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
                form.ShowDialog();
            }
        }

        /// <summary>Launches a GP user interface form in the GP dynamics dll</summary>
        public override void OpenFormFromGp(string formName)
        {
        }

        /// <summary>
        /// Gets a template form
        /// </summary>
        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            // A blank Form; IsTemplateEnabled below is always false for this connector.
            return new Form();
        }

        /// <summary>Determines if the template UI is enabled</summary>
        public override bool IsTemplateEnabled
        {
            get { return false; }
        }

        /// <summary>Gets the destination object used to create a template from</summary>
        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            // Returns a new empty destination whatever template is passed in.
            return new SalesForceDestination();
        }

        public override ExcelTemplateObject GetTemplate()
        {
            return new ExcelTemplateObject();
        }

        /// <summary>Determines whether the include header options should be displayed when forming a template for this connector</summary>
        public override bool IncludeTemplateHeaderOption()
        {
            return false;
        }

        /// <summary>Gets a bool value indicating whether the next button should be enabled</summary>
        public override bool EnableNextButton { get; set; }

        /// <summary>Gets the template required field messages which are displayed when attempting to proceeding through the wizard</summary>
        public override string TemplateRequiredFieldMessage()
        {
            return string.Empty;
        }

        #region TEST CONNECTION

        public override System.Data.DataTable GetDataFromQuery(string query, string tenant)
        {
            string error;
            // Runs the query through the helper for the given tenant, with the second and third
            // arguments fixed to false and 0.
            var dataTable = Help.GetSalesForceData(query, false, 0, tenant, out error);
            // A table that belongs to no DataSet is added to a new one, so the returned table
            // always has its DataSet property set.
            if (dataTable.DataSet == null)
            {
                var ds = new System.Data.DataSet();
                ds.Tables.Add(dataTable);
            }
            return dataTable;
        }

        #endregion

        /// <summary>
        /// Clears the connector real time web service settings and saves the connector
        /// </summary>
        public override bool UpdateWebServiceSettings()
        {
            // Clears the four real-time fields and saves the connector; if Save throws, the method
            // returns false, but the fields stay cleared in memory.
            try
            {
                _realTimeDataSourceUsername = string.Empty;
                _realTimeDataSourcePassword = string.Empty;

                _realTimeDataSourceWebServiceUrl = string.Empty;
                _realTimeDataSourceDomain = string.Empty;

                Save();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>Created a default in script source connection default structure.<para />
        /// This is for use in the Change Source design UI</summary>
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

        /// <summary>
        /// Validates the connection setting for the web service
        /// </summary>
        public override bool ValidateWebServiceUrl()
        {
            // Passes when either this connector has its own real-time web service URL or the
            // engine setup has a default one; e.g. an empty local URL still passes if a default is
            // set.
            var passed = !string.IsNullOrEmpty(RealTimeDataSourceWebServiceUrl) ||
                         !string.IsNullOrEmpty(SessionFactory.GetSetup().DefaultWebServiceUrl);
            return passed;
        }

        /// <summary>Because this function is derived and used to pass back a derived connector's proprietary serialized class.<para />
        /// This function is used to create an actual connector object from a configuration string</summary>
        public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        {
            return null;
        }

        /// <summary>Because this function is derived and used to pass back a derived connector's proprietary serialized class.<para />
        /// This function is used to create an actual connector object from a configuration string</summary>
        public override bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            return false;
        }

        /// <summary>Because this function is derived and used to pass back a derived connector's proprietary serialized class.<para />
        /// This function is used to handle importing a default connector object</summary>
        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            return false;
        }

        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            return new string[] { };
        }

        public override string GetDefaultTenantTechnicalName() { return string.Empty; }

        /// <summary>Called when an engine setup change is deteced</summary>
        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
            try
            {
                // Nothing is sent while no real-time URL is configured.
                if (string.IsNullOrEmpty(_realTimeDataSourceWebServiceUrl))
                {
                    return;
                }
                string error;
                // Sends the URL, domain, username and password to the service through the helper;
                // a false return and an exception are both reported through OnErrorInformation and
                // never rethrown, so engine setup carries on.
                if (!Help.CreateUpdateSettingsRecord(RealTimeDataSourceWebServiceUrl,RealTimeDataSourceDomain,RealTimeDataSourceUsername,RealTimeDataSourcePassword, out error))
                {
                    OnErrorInformation(new ErrorInformationEventArgs("Error: SalesForce- Failed to update the PelroTec webservice url within SalesForce : " + error));
                }
            }
            catch (Exception e)
            {
                OnErrorInformation(new ErrorInformationEventArgs("Error: SalesForce- Failed to update the PelroTec webservice url within SalesForce : " + e.Message));
            }
        }

        /// <summary>Clean up if connector instance is used</summary>
        public override void Dispose()
        {

        }

        /// <summary>Loads Default settings</summary>
        public override void LoadDefaults()
        {

        }

        #endregion

        public override string GetVersion()
        {
            try
            {
                // Reports the version of the assembly that holds the runtime type; any failure
                // returns a fixed text instead of throwing.
                return System.Reflection.Assembly.GetAssembly(GetType()).GetName().Version.ToString();
            }
            catch (Exception)
            {
                return "No Setup Found";
            }
        }

        #endregion



        #region Static Methods

        public static SalesForceConnector Get()
        {
            // Finds the registered connector of this type in the current session; returns null
            // when there is no current session container or no such connector, and if several are
            // registered the loop keeps the last one.
            SalesForceConnector sc = null;
            if (SessionFactoryContainer.Current != null)
            {
                var connectors = SessionFactory.GetConnectors().RegisteredConnectors;
                foreach (var intConnector in connectors)
                {
                    if (intConnector is SalesForceConnector)
                    {
                        sc = intConnector as SalesForceConnector;
                    }
                }
            }
            return sc;
        }

        public void ClearDuplicateList()
        {
            try
            {
                // Dropping the cached list makes the next DuplicateEntities read reload it from
                // the store.
                _duplicateEntities = null;
            }
            catch { }
        }

        #endregion

        // The connector keeps no named instances, so every name gives the default instance.
        public override ConnectorInstance GetInstanceByName(string name)
        {
            return GetDefaultInstance();
        }

        public override void ClearInstances()
        {
        }
    }
}
