/*
 * Connects the integration engine to Dynamics CRM by holding connection settings and credentials,
 * caching named connection instances, and acting on engine setup events. Instances are cached in
 * one shared list: GetInstances, GetDefaultInstance and GetInstanceByName add to it lazily, and
 * ClearInstances and ClearSettings discard it. Install brings stored CRM tables up to date with
 * idempotent null-filling updates, a cursor script and a conditional re-save, then installs CRM
 * messages. Real-time triggers are de-registered, re-registered or both, depending on the event
 * passed to EngineSetupChanged. Ribbon buttons, the spreadsheet template wizard, template
 * destinations and real-time source export complete the connector's hooks into the host.
 */
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Encryption;
using System.Windows.Forms;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Client;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;


namespace lanleRa.PelroTec.Connectors.Crm2011
{
    /// <summary>
    /// Microsoft Dynamics CRM connector.
    /// </summary>
    public class MsCrm2011Connector : Connector
    {
        #region Helper Methods;
        /// <summary>
        /// Header text returned by TemplateRequiredFieldMessage. It ends with a CRLF line break.
        /// </summary>
        private const string RequiredFieldMessage = "Please Check the following fields in the map before running it:\r\n";

        /// <summary>
        /// Cache of connection instances shared by the instance lookup methods and deduplicated by
        /// InstanceName. ClearInstances sets it to null and GetInstances re-creates it, while
        /// ClearSettings replaces it with an empty list.
        /// </summary>
        [XmlIgnore]
        private System.Collections.Generic.IList<ConnectorInstance> _instances = new List<ConnectorInstance>(); 
        #endregion

        #region Properties
        private string _serverAndPort;
        /// <summary>
        /// Sets / Gets the server and post used for data source and destination operations.
        /// </summary>
        public virtual string ServerAndPort
        {
            // Holds whatever was last accepted by the setter; HandleDerivedSetup starts it as an
            // empty string.
            get { return _serverAndPort; }
            set
            {
                // An empty string is ignored, so the earlier value stays; null is not equal to
                // string.Empty and is stored.
                if (value != string.Empty)
                    _serverAndPort = value;
            }
        }

        private bool _useSsl;
        /// <summary>
        /// Sets / Gets whether or not SSL is to be used when connecting to the Crm 2011 Namespace
        /// </summary>
        public virtual bool UseSsl
        {
            get
            {
                // Any authentication type other than ActiveDirectory forces true whatever was
                // stored. For example, Federation with a stored false still reads true. Only
                // ActiveDirectory honours the stored flag.
                if (_authenticationType != AuthenticationProviderType.ActiveDirectory || _useSsl == true)
                    return true;

                return false;
            }
            set { _useSsl = value; }
        }

        private bool _useCredentials;
        /// <summary>
        /// Sets / Gets whether or not Crm Web credentials e.g. Username, Password are required for authentication against server and port.
        /// </summary>
        public virtual bool UseCredentials
        {
            get { return _useCredentials; }
            set { _useCredentials = value; }
        }

        private AuthenticationProviderType _authenticationType;
        /// <summary>
        /// Sets / Gets the authentication type required for the system.
        /// </summary>
        public virtual AuthenticationProviderType AuthenticationType
        {
            get { return _authenticationType; }
            set { _authenticationType = value; }
        }

        private string _organization;
        /// <summary>
        /// Sets / Gets the organization to connect to.
        /// </summary>
        public virtual string Organization
        {
            get { return _organization; }
            set { _organization = value; }
        }

        [XmlIgnore]
        private string _organizationNiceName;
        /// <summary>
        /// Sets / Gets the nice name of the organization to connect to.
        /// </summary>
        public virtual string OrganizationNiceName
        {
            get
            {
                // With no server configured, no CRM lookup is attempted and an empty name is
                // returned.
                if (String.IsNullOrEmpty(ServerAndPort))
                    return String.Empty;

                // The name is resolved lazily through the default instance's helper and then
                // cached. An empty result is not remembered as resolved, so the lookup runs again
                // on the next read. A null field is not equal to string.Empty, so it is returned
                // as null without a lookup.
                if (_organizationNiceName == string.Empty)
                    _organizationNiceName = ((MsCrm2011Instance)this.GetDefaultInstance()).CrmHelper.GetOrganizationName(_organization);

                return _organizationNiceName;
            }
            set { _organizationNiceName = value; }
        }

        private string _username;
        /// <summary>
        /// The attribute applies to the Username property; the summary comment below it does not
        /// change that.
        /// </summary>
        [Encryption]
        /// <summary>
        /// Username for authentication if UseCredentials is true
        /// </summary>
        public virtual string Username
        {
            get
            {
                // With credentials switched off, the getter hides the stored value but does not
                // clear it, so turning UseCredentials back on brings the old username back.
                if (_useCredentials == false)
                    return string.Empty;

                return _username;
            }
            set { _username = value; }
        }

        private string _password;
        [Encryption]
        /// <summary>
        /// Password for authentication if UseCredentials is true.
        /// </summary>
        public virtual string Password
        {
            get
            {
                // Same rule as Username: the stored password is kept but reads as empty while
                // UseCredentials is false.
                if (_useCredentials == false)
                    return string.Empty;

                return _password;
            }
            set { _password = value; }
        }

        private string _domain;
        [Encryption]
        /// <summary>
        /// Domain if required for authentication if UseCredentials is true.
        /// </summary>
        public virtual string Domain
        {
            get
            {
                // Same rule as Username: the stored domain reads as empty while UseCredentials is
                // false.
                if (_useCredentials == false)
                    return string.Empty;

                return _domain;
            }
            set { _domain = value; }
        }

        private string _discoveryUrl;
        /// <summary>
        /// Microsoft CRM Discovery Url.
        /// </summary>
        public virtual string DiscoveryUrl
        {
            get { return _discoveryUrl; }
            set { _discoveryUrl = value; }
        }

        private string _serviceUrl;
        /// <summary>
        /// Microsoft CRM Organization Service Url
        /// </summary>
        public virtual string OrganizationServiceUrl
        {
            get { return _serviceUrl; }
            set { _serviceUrl = value; }
        }

        private bool _allowOverrideDefault;
        /// <summary>
        /// Data Source Properties / Destination Properties allow-deny overriding connector default.
        /// </summary>
        public virtual bool AllowDefaultOverride
        {
            get { return _allowOverrideDefault; }
            set { _allowOverrideDefault = value; }
        }

        private bool _allowAdvanced;
        public virtual bool AllowAdvanced
        {
            get { return _allowAdvanced; }
            set { _allowAdvanced = value; }
        }

        private bool _allowMeta;
        /// <summary>
        /// Allow-deny override of metadata update on transactions.
        /// </summary>
        public virtual bool AllowMetadataUpdate
        {
            get { return _allowMeta; }
            set { _allowMeta = value; }
        }

        private bool _allowInstances;
        /// <summary>
        /// Allow-deny override on transaction instance.
        /// </summary>
        public virtual bool AllowInstances
        {
            get { return _allowInstances; }
            set { _allowInstances = value; }
        }
        /// <summary>
        /// The web service credentials and URL below are plain pass-throughs to private fields.
        /// Save turns nulls into empty strings, and UpdateWebServiceSettings clears all four.
        /// </summary>
        [Encryption]
        public string WebUsername
        {
            get { return this._webUser; }
            set { this._webUser = value; }
        }

        [Encryption]
        public string WebDomain
        {
            get { return this._webDomain; }
            set { this._webDomain = value; }
        }

        [Encryption]
        public string WebPassword
        {
            get { return this._webPasword; }
            set { this._webPasword = value; }
        }

        public string WebUrl
        {
            // Reads as empty only when ServerAndPort is exactly string.Empty. A null server still
            // returns the stored URL. ValidateWebServiceUrl depends on this rule.
            get { return ServerAndPort == string.Empty ? string.Empty : this._webUrl; }
            set { this._webUrl = value; }
        }

        private string _webUser;
        private string _webDomain;
        private string _webPasword;
        private string _webUrl;

        private bool _allowChangeCreate;
        /// <summary>
        /// Allow Change Data Sources to create new changes on second order updates.
        /// </summary>
        public bool AllowChangeCreate { get { return _allowChangeCreate; } set { _allowChangeCreate = value; } }

        #endregion

        #region Construction;
        /// <summary>
        /// Constructor;
        /// </summary>
        public MsCrm2011Connector() : base() { }

        /// <summary>
        /// Constructor;
        /// </summary>
        /// <param name="id"></param>
        public MsCrm2011Connector(Guid id) : base(id) { }
        #endregion

        /// <summary>
        /// Resets every CRM setting to its default: no server, SSL on, no credentials, Active
        /// Directory authentication, no organization, and all allow flags off. The four web service
        /// fields are not reset here; Save normalises them to empty strings instead.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _serverAndPort = string.Empty;
            _useSsl = true;
            _useCredentials = false;
            _authenticationType = AuthenticationProviderType.ActiveDirectory;
            _organization = string.Empty;
            _organizationNiceName = string.Empty;
            _username = string.Empty;
            _password = string.Empty;
            _domain = string.Empty;
            _discoveryUrl = string.Empty;
            _serviceUrl = string.Empty;
            _allowOverrideDefault = false;
            _allowAdvanced = false;
            _allowMeta = false;
            _allowInstances = false;
            _allowChangeCreate = false;
        }

        public override bool CheckRequired()
        {
            // Compares against string.Empty only, so a null organization passes this check.
            // IsConnectorSetUp treats null as not set up.
            if (_organization == string.Empty)
                return false;

            return true;
        }

        #region Setup Methods
        /// <summary>
        /// Runs as a fixed sequence of progress messages and SQL updates. Most statements only fill
        /// nulls with defaults, so running them again changes nothing. The cursor script and the
        /// version-gated re-save each catch their own errors and report them, so a failure there
        /// does not stop the message installation at the end.
        /// </summary>
        public override void Install()
        {
            OnProgressInformation(new ProgressInformationEventArgs("Updating Microsoft Dynamics CRM Connector..."));
            // Only rows whose WebUsername is null get all four web fields blanked. This matches
            // Save, which never writes nulls into these columns.
            EntityBase.ExecuteSQLQuery("update MsCrm2011Connector set WebUsername = '', " +
                                       "WebPassword = '', " +
                                       "WebDomain = '', " +
                                       "WebUrl = '' where WebUsername is null");
            OnProgressInformation(new ProgressInformationEventArgs("Microsoft Dynamics CRM Connector Updated."));

            OnProgressInformation(new ProgressInformationEventArgs("Updating Microsoft Dynamics CRM Datasources/Destinations..."));
            // Each update replaces a null column value with an empty string or a 0/1 flag, so code
            // that reads these columns never meets null.
            EntityBase.ExecuteSQLQuery("update MsCrm2011RealTimeDataSource set FetchXml = '' where FetchXml is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011RealTimeDataSource set ReturnOptionSetsAsStrings = 0 where ReturnOptionSetsAsStrings is null");

            // This must run before the cursor script below. That script selects destinations whose
            // SelectedEntities equals '', and a null value would not match.
            EntityBase.ExecuteSQLQuery("update MsCrm2011DestinationBase set SelectedEntities = '' where SelectedEntities is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011DestinationBase set SelectedMetaData = '' where SelectedMetaData is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011DestinationBase set SuppressDuplicateDetection = 0 where SuppressDuplicateDetection is null");

            EntityBase.ExecuteSQLQuery("update MsCrm2011ChangeDataSource set FilterFields = '' where FilterFields is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011ChangeDataSource set IsManageChange = 0 where IsManageChange is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011ChangeDataSource set ReturnOptionSetsAsStrings = 0 where ReturnOptionSetsAsStrings is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011DestinationBase set IncludeAdvanced = 0 where IncludeAdvanced is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011QueryDataSource set ReturnOptionSetsAsStrings = 0 where ReturnOptionSetsAsStrings is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011LookupColumn set StopIfNoMatch = 1 where StopIfNoMatch is null");
            EntityBase.ExecuteSQLQuery("update MsCrm2011ChangeDataSource set InstanceName = '' where InstanceName is null");
            // Upper-cases every change data source's instance name after the null-to-empty fill on
            // the previous line.
            EntityBase.ExecuteSQLQuery("update MsCrm2011ChangeDataSource set InstanceName = upper(InstanceName)");
            // Renames one specific message field row, matched by both its old name and its message
            // id.
            EntityBase.ExecuteSQLQuery("update eCrmSdkMessageField set FieldName = 'OrderClose', FieldType = 'Entity' where FieldName = 'Order Close' and MessageId = '28'");
            OnProgressInformation(new ProgressInformationEventArgs("Microsoft Dynamics CRM Datasources/Destinations Updated."));

            try
            {
                // For each CRM map whose destination has both SelectedEntities and
                // SelectedMetaData empty, the script joins the map's line TechnicalNames into
                // SelectedEntities. Each name is trimmed and separated by a comma and a space. In
                // LIKE, each underscore matches any single character, so names beginning
                // 'METADATA' followed by at least three more characters are left out. For example,
                // lines ' account', 'contact ' and 'METADATA_x_y' give 'account, contact'. A map
                // with no qualifying lines sets SelectedEntities to ''.
                EntityBase.ExecuteSQLQuery(@"
                declare @mapId nvarchar(255)
                declare @destination uniqueidentifier
                declare @mapLine nvarchar(255)
                declare map_cursor cursor for 
                    select m.MapId, m.DestinationId 
                    from Map m
                    inner join MsCrm2011DestinationBase b on b.MsCrm2011DestinationBaseId = m.DestinationId
                    where m.DestinationType like 'lanleRa.PelroTec.Connectors.Crm2011.%'
                    and convert(nvarchar(max),b.SelectedEntities) = '' 
                    and convert(nvarchar(max),b.SelectedMetaData) = ''
                open map_cursor
                    fetch next from map_cursor into @mapId, @destination
                    while @@FETCH_STATUS = 0
                    begin
                        declare @selected nvarchar(max)
                        set @selected = ''
		                declare line_cursor cursor for 
		                    select TechnicalName
		                    from MapLine m
		                    where m.MapId = @mapId and TechnicalName not like 'METADATA___%'
		                open line_cursor
		                    fetch next from line_cursor into @mapLine
		                    while @@FETCH_STATUS = 0
		                    begin
		                    if(LEN(@selected) = 0)
		                        begin
		                        set @selected = rtrim(ltrim(@mapLine))
		                        end
		                    else
		                        begin
		                        set @selected = @selected + ', ' + rtrim(ltrim(@mapLine))
		                        end
		                    fetch next from line_cursor into @mapLine
		                    end
		                    update MsCrm2011DestinationBase 
		                    set SelectedEntities = @selected 
		                    where MsCrm2011DestinationBaseId = @destination
		                close line_cursor
		                deallocate line_cursor  
		                fetch next from map_cursor into @mapId, @destination
                    end
                close map_cursor
                deallocate map_cursor ");
            }
            catch (Exception ex)
            {
                OnErrorInformation(new ErrorInformationEventArgs("Error: Microsoft Dynamics CRM 2011- " + ex.Message));
            }

            try
            {
                // Parses the number after the last dot of the upgrade version. For example,
                // '20.11.64' gives 64, which is below 65, so every real-time data source is saved
                // again; '20.11.65' or '21.0.1' skips this step. A null or non-numeric version
                // throws, and the outer catch reports it.
                if (Setup.Instance.ScUpgradeVersion.StartsWith("20.11.") &&
                    Convert.ToInt32(Setup.Instance.ScUpgradeVersion.Substring(Setup.Instance.ScUpgradeVersion.LastIndexOf(".") + 1)) < 65)
                {
                    var realTimeDataSources = EntityBase.GetList<MsCrm2011RealTimeDataSource>();
                    if (realTimeDataSources.Count > 0)
                    {
                        // The loop sits inside a single try, so the first failed save stops the
                        // saves for the remaining data sources.
                        try
                        {
                            foreach (var dataSource in realTimeDataSources)
                            {
                                dataSource.Save();
                            }

                        }
                        catch (Exception ex)
                        {
                            OnErrorInformation(new ErrorInformationEventArgs("Error: Microsoft Dynamics CRM 2011- " + ex.Message));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorInformation(new ErrorInformationEventArgs("Error: Microsoft Dynamics CRM 2011- " + ex.Message));
            }

            OnProgressInformation(new ProgressInformationEventArgs("Installing Microsoft Dynamics CRM Messages..."));
            // CRM message installation runs last and outside any try, so an exception here escapes
            // Install.
            InstallCrmMessages.InstallAll();
            OnProgressInformation(new ProgressInformationEventArgs("Microsoft Dynamics CRM Messages Installed."));
        }

        /// <summary>
        /// Returns an empty list, so this connector supplies no column commands; filling column
        /// values is done by the update statements in Install.
        /// </summary>
        public override System.Collections.Generic.IList<string> UpgradeDataBaseColumnCommands()
        {
            return new List<string>();
        }

        public override void ReInstall()
        {
        }

        /// <summary>
        /// Rebuilds the cache after ClearInstances has set it to null. It makes sure a default
        /// instance is present, swallowing any failure from that attempt. Then it adds every
        /// persisted instance whose name is not yet cached, so the first instance with a given name
        /// wins. The cached list itself is returned, not a copy.
        /// </summary>
        public override System.Collections.Generic.IList<ConnectorInstance> GetInstances()
        {
            if (_instances == null)
                _instances = new List<ConnectorInstance>();

            try
            {
                // Called only for its side effect of adding the default instance to the cache; the
                // result is not used.
                var defaultInstance = this.GetDefaultInstance();
            }
            catch (Exception) { }

            foreach (var mssqlDestination in EntityBase.GetList<MsCrm2011Instance>())
            {
                if (_instances.All(t => t.InstanceName != mssqlDestination.InstanceName))
                    _instances.Add(mssqlDestination);
            }

            return _instances;
        }

        /// <summary>
        /// If no cached instance is marked default, one is built from the registered CRM connector
        /// found by its full type name. First throws if the cache still holds no default
        /// afterwards.
        /// </summary>
        public override ConnectorInstance GetDefaultInstance()
        {
            if (_instances == null)
                _instances = new List<ConnectorInstance>();

            if (_instances.All(t => t.IsDefault == false))
            {
                var con = (SessionFactory.GetConnectors().FindConnector(typeof(MsCrm2011Connector).FullName) as MsCrm2011Connector);
                _instances.Add(new MsCrm2011Instance(con));
            }

            return _instances.First(t => t.IsDefault);
        }

        /// <summary>
        /// Checks the cache first, then the database. Single quotes in the name are doubled for the
        /// query, so a name such as Sales'East is searched as 'Sales''East'. A null name is
        /// searched as an empty string. An unknown name falls back to the default instance rather
        /// than returning null.
        /// </summary>
        public override ConnectorInstance GetInstanceByName(string name)
        {
            if (_instances == null)
                _instances = new List<ConnectorInstance>();

            if (_instances.All(t => t.InstanceName != name))
            {
                var mssqlDestination = EntityBase.GetFirstByQuery<MsCrm2011Instance>(string.Format("from MsCrm2011Instance where InstanceName = '{0}'", (name ?? string.Empty).Replace("'", "''")));
                if (mssqlDestination != null)
                {
                    _instances.Add(mssqlDestination);
                }
                else
                {
                    return GetDefaultInstance();
                }
            }

            // Reached only when an instance with this exact name is cached, either already or just
            // added from the query above.
            return _instances.First(t => t.InstanceName == name);
        }

        /// <summary>
        /// Clears every cached instance's helper cache, ignoring per-instance errors, and then
        /// drops the list. The next GetInstances call builds it again.
        /// </summary>
        public override void ClearInstances()
        {
            foreach (MsCrm2011Instance instance in _instances)
            {
                try
                {
                    instance.CrmHelper.ClearCache(false);
                }
                catch
                {
                }
            }

            _instances = null;
        }

        public override ConnectorInstance GetInstanceFromModel(object model)
        {
            // A model of another type throws InvalidCastException here; only a null model reaches
            // the null return below.
            var eModel = (MsCrm2011InstanceModel)model;
            if (eModel != null)
            {
               return GetInstanceByName(eModel.InstanceName);
            }

            return null;
        }

        /// <summary>
        /// Builds a throwaway instance from the connection JSON and asks CRM for its organizations.
        /// If no organizations are found, validation fails. If none was named, it succeeds with a
        /// count message, for example 3 organizations gives '3 organizations available for this CRM
        /// connection.'. If one was named, it must match an organization's unique name exactly,
        /// including case. Any exception becomes the message with a false result.
        /// </summary>
        public override bool ValidateConnection(string connectJson, out string message)
        {
            try
            {
                var instance = DeserializeInstance<MsCrm2011Instance>(connectJson);
                if (instance == null)
                    throw new Exception("Could not read connection json.");

                var organisations = instance.CrmHelper.GetOrganizations();
                if (organisations.Count == 0)
                {
                    message = "No CRM organizations available for this connection.";
                    return false;
                }

                if (string.IsNullOrEmpty(instance.Organization) && organisations.Count > 0)                
                {
                    message = string.Format("{0} organizations available for this CRM connection.", organisations.Count);
                    return true;    
                }   

                if (!string.IsNullOrEmpty(instance.Organization))
                {
                    foreach (OrganizationDetail orgDetail in organisations)
                    {
                        if (orgDetail.UniqueName == instance.Organization)
                        {
                            message = string.Empty;
                            return true;
                        }
                    }

                    message = "Specified CRM organization does not exist for this connection.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
            
            message = "Unable to validate connection";
            return false;
        }

        /// <summary>
        /// Turns each organization reachable through the connection JSON into a tenant with trimmed
        /// unique and friendly names, its organization service URL and the server. With no
        /// organizations it returns an empty list and an empty message. On any error it returns
        /// null and puts the exception text in message.
        /// </summary>
        public override List<TenantBase> GetConnectionTenants(string connectJson, out string message)
        {
            try
            {
                var tenants = new List<TenantBase>();
                var instance = DeserializeInstance<MsCrm2011Instance>(connectJson);
                if (instance == null)
                    throw new Exception("Could not read connection json.");

                var organisations = instance.CrmHelper.GetOrganizations();
                if (organisations.Count > 0)
                {
                    foreach (var orgDetail in organisations)
                    {
                        var tenant = new MsCrm2011Tenant
                        {
                            TechnicalName = orgDetail.UniqueName.Trim(),
                            Name = orgDetail.FriendlyName.Trim(),
                            ServiceUrl = instance.CrmHelper.GetEndPointUrl(orgDetail, EndpointType.OrganizationService),
                            ServerName = instance.ServerAndPort
                        };

                        tenants.Add(tenant);
                    }
                }

                message = string.Empty;
                return tenants;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return null;
            }
        }

        public override bool IsConnectorSetUp()
        {
            // Unlike CheckRequired, this treats both null and empty organization as not set up.
            return !string.IsNullOrEmpty(_organization);
        }

        public override ConnectorPermissionBase GetUserPermission(User user)
        {
            // Looks up a saved permission for this connector and user. If none is found, a new
            // permission object built from the user and this connector is returned in its place.
            return EntityBase.GetFirstByQuery<MsCrm2011ConnectorPermission>("from MsCrm2011ConnectorPermission where ConnectorId = '" + this.Id + "' and User = '" + user.Id + "'")
                   ?? new MsCrm2011ConnectorPermission(user,this);
        }
        #endregion

        #region Connector Import / Export
        /// <summary>
        /// Builds an export tree with one child node per organization and one grandchild per
        /// real-time data source, each tagged with the source object. Sources are sorted by
        /// OrganizationName, but a new organization node starts whenever the Organization value
        /// changes. currentIndex always points at the last organization node added.
        /// </summary>
        public override TreeNode ExportNode()
        {
            var connectorNode = new TreeNode("Dynamics CRM Real-Time Data Sources");
            connectorNode.Tag = this.GetType();

            var prevOrg = string.Empty;
            var currentIndex = -1;
            foreach (var realTimeDataSource in EntityBase.GetList<MsCrm2011RealTimeDataSource>().OrderBy(o => o.OrganizationName))
            {
                if (prevOrg != realTimeDataSource.Organization)
                {
                    connectorNode.Nodes.Add(realTimeDataSource.OrganizationName);
                    prevOrg = realTimeDataSource.Organization;
                    currentIndex++;
                }

                var childNode = new TreeNode(realTimeDataSource.EntityDescription);
                // The linked map lists are emptied on the loaded objects themselves before they
                // are tagged for export, so exported sources carry no linked maps.
                realTimeDataSource.LinkedMapsForCreate.Clear();
                realTimeDataSource.LinkedMapsForDelete.Clear();
                realTimeDataSource.LinkedMapsForUpdate.Clear();
                childNode.Tag = realTimeDataSource;
                connectorNode.Nodes[currentIndex].Nodes.Add(childNode);
            }

            return connectorNode;
        }

        public override TreeNode ExportObject()
        {
            return null;
        }

        /// <summary>
        /// Returns null for any XML that cannot be read as a CRM real-time data source instead of
        /// throwing.
        /// </summary>
        public override RealTimeDataSourceBase Deserialise(string xml)
        {
            try
            {
                return EntityBase.Deserialise<MsCrm2011RealTimeDataSource>(xml);
            }
            catch (Exception) { }
            return null;
        }

        public override bool DeserialiseConnectorObject(DevExpress.XtraTreeList.TreeList treelist, TreeListNode mainNode, string xml)
        {
            //No Connector Objects to Handle
            return false;
        }

        public override string ImportExportNodeName()
        {
            return "Microsoft CRM Real-Time Data Source";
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
        #endregion

        #region Setup
        public override bool HasWebServiceSettings()
        {
            return true;
        }
        /// <summary>
        /// Runs two passes over every instance. The first de-registers all plugin assemblies. The
        /// second re-registers the change plugin assemblies, so change data sources keep their
        /// triggers after real-time triggers are removed. An error result with a non-zero length is
        /// reported, and the loop moves on to the next instance.
        /// </summary>
        public override void DeRegisterRealtimeTriggers()
        {
            OnProgressInformation(new ProgressInformationEventArgs("De-registering CRM real time data sources"));
            foreach (MsCrm2011Instance instance in this.GetInstances())
            {
                instance.CrmHelper.DeRegisterAllPluginAssemblies();
            }
            OnProgressInformation(new ProgressInformationEventArgs("Completed de-registering CRM real time data sources"));

            //log errors if registraion fails but continue 
            //incase case CRM Plugin assembly is missing attempts
            OnProgressInformation(new ProgressInformationEventArgs("Re-registering CRM change data sources"));
            foreach (MsCrm2011Instance instance in this.GetInstances())
            {
                var errors = instance.CrmHelper.ReRegisterChangePluginAssemblies();

                if(errors.Length>0)
                    OnErrorInformation(new ErrorInformationEventArgs(errors.ToString()));
            }
            OnProgressInformation(new ProgressInformationEventArgs("Completed CRM change data source re-registration"));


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
        /// Reports the version of the assembly that holds this connector, with fixed text if
        /// reading it throws.
        /// </summary>
        public override string GetVersion()
        {
            try
            {
                return System.Reflection.Assembly.GetAssembly(this.GetType()).GetName().Version.ToString();
            }
            catch (Exception)
            {
                return "No Setup Found";
            }
        }

        public override void OpenLoginDetailForm()
        {
        }
        #endregion

        #region Toolbar
        /// <summary>
        /// The instances button gets no click handler here; its Tag holds the full type name of the
        /// instance list form.
        /// </summary>
        public override System.Collections.Generic.IList<BarButtonItem> GetSetupButtons()
        {
            var returnList = new List<BarButtonItem>();

            //Manage CRM Instances
            var instancesButton = new BarButtonItem()
                                      {
                                          Caption = "Manage Instances",
                                          Description = "Manage Microsoft CRM Instances",
                                          Hint = "Manage Microsoft Dynamics CRM Instances",
                                          RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large,
                                          LargeImageIndex = 31
                                      };
            instancesButton.Tag = typeof(FormMsCrm2011InstanceList).FullName;
            returnList.Add(instancesButton);

            return returnList;
        }

        /// <summary>
        /// Both admin buttons wire their own click handlers. The CRM 4 upgrade opens modally, while
        /// the instance upgrade form opens modelessly.
        /// </summary>
        public override System.Collections.Generic.IList<BarButtonItem> GetAdminButtons()
        {
            var returnList = new List<BarButtonItem>();

            var item = new BarButtonItem()
            {
                Caption = "Upgrade from Microsoft Dynamics CRM 4",
                Description = "Upgrade from Microsoft CRM 4",
                Hint = "Upgrade from CRM 4",
                RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large,
                LargeImageIndex = 25,
            };
            item.ItemClick += item_ItemClick;
            returnList.Add(item);

            var instancesButton = new BarButtonItem()
                                      {
                                          Caption = "Upgrade CRM Instances",
                                          Description = "Upgrade to CRM Instance framework",
                                          Hint = "Upgrade to CRM Instances",
                                          RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large,
                                          LargeImageIndex = 31
                                      };
            instancesButton.ItemClick += instances_ItemClick;
            returnList.Add(instancesButton);
            return returnList;
        }

        void instances_ItemClick(object sender, ItemClickEventArgs e)
        {
            var crm = new FormInstanceUpgrade();
            // The sender is cast to RibbonBarManager to find the top-level form, and the new
            // window is centred over it.
            RoutineHelper.CentreWindowsForm(crm, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
            crm.Show();
        }

        void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dialog = new FormUpgradeCrm4();
            RoutineHelper.CentreWindowsForm(dialog, ((RibbonBarManager)sender).Form.TopLevelControl.FindForm());
            dialog.ShowDialog();
        }
        #endregion

        #region Form methods
        public override void OpenFormFromGp(string formName)
        {
        }

        /// <summary>
        /// Reuses an open template wizard if there is one, otherwise creates a new one. The three
        /// options are written on every call, so a reused wizard picks up the new settings.
        /// </summary>
        public override Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap)
        {
            var form = (FormTemplateWizard)IsFormAlreadyOpen(typeof(FormTemplateWizard)) ?? new FormTemplateWizard();
            form.IncludeHeader = includeHeader;
            form.IncludeDetails = includeDetails;
            form.CreateMap = createMap;
            return form;
        }
        #endregion

        #region Excel Template Methods
        /// <summary>
        /// Matches the exact runtime type only, so a subclass of formType is not found. The first
        /// match in open-form order is returned.
        /// </summary>
        public static Form IsFormAlreadyOpen(Type formType)
        {
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.GetType() == formType)
                    return openForm;
            }
            return null;
        }

        public override bool IsTemplateEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Builds the SelectedEntities list from the template's header and details entities. Two
        /// different names are joined by a comma with no space, for example 'salesorder' and
        /// 'salesorderdetail' give 'salesorder,salesorderdetail'. The same name on both gives it
        /// once. Only one object present gives just its name, and neither gives an empty list.
        /// </summary>
        public override DestinationBase GetTemplateDestination(ExcelTemplateObject template)
        {
            string entityList = string.Empty;
            //Get Entity technical name
            if (template.HeaderObject != null && template.DetailsObject != null)
            {
                if (template.HeaderObject.TechnicalName != template.DetailsObject.TechnicalName)
                    entityList = template.HeaderObject.TechnicalName + "," + template.DetailsObject.TechnicalName;
                else
                    entityList = template.HeaderObject.TechnicalName;
            }
            else if (template.HeaderObject != null)
                entityList = template.HeaderObject.TechnicalName;
            else
                if (template.DetailsObject != null)
                    entityList = template.DetailsObject.TechnicalName;

            return new MsCrm2011Destination
                   {
                       Map = template.Map,
                       SelectedEntities = entityList
                   };
        }

        public override ExcelTemplateObject GetTemplate()
        {
            return new ExcelTemplateObject();
        }

        public override bool IncludeTemplateHeaderOption()
        {
            return false;
        }

        public override String TemplateRequiredFieldMessage()
        {
            return RequiredFieldMessage;
        }

        #endregion

        #region public override bool EnableNextButton
        public override bool EnableNextButton
        {
            get;
            set;
        }
       
        #endregion

        #region public override DataTable GetDataFromQuery()
        /// <summary>
        /// Runs the query text in the organization named by tenant through the default instance's
        /// helper, as the query data source does, with option sets as their labels.
        /// </summary>
        public override DataTable GetDataFromQuery(string query, string tenant)
        {
            return ((MsCrm2011Instance)GetDefaultInstance()).CrmHelper.GetResultsFromQueryExpression(tenant, query, true);
        }
       
        #endregion

        #region public override bool UpdateWebServiceSettings()
        /// <summary>
        /// Blanks all four web service fields and saves the connector. The fields stay cleared in
        /// memory even if Save throws, and then false is returned.
        /// </summary>
        public override bool UpdateWebServiceSettings()
        {
            try
            {
                this._webUrl = string.Empty;
                this._webUser = string.Empty;
                this._webPasword = string.Empty;
                this._webDomain = string.Empty;

                this.Save();

                return true;
            }
            catch (Exception) { return false; }
        }
        #endregion
        #region public override TreeNode GetDefaultScriptConnections()
        public override TreeNode GetDefaultScriptConnections()
        {
            return null;
        }
        #endregion
        #region public override List<KeyValuePair<string, string>> GetDefaultSctipConnectionValues()
        public override List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues()
        {
            return new List<KeyValuePair<string, string>>();
        }
        #endregion

        #region public override TreeNode GetDefaultConnectionsForExport()
        public override TreeNode GetDefaultConnectionsForExport()
        {
            return null;
        }
        #endregion

        #region public override bool ValidateWebServiceUrl()
        public override bool ValidateWebServiceUrl()
        {
            // Falls back to the engine's default web service URL when this connector has none.
            // WebUrl reads as empty while ServerAndPort is empty, so in that case only the default
            // counts.
            return !string.IsNullOrEmpty(WebUrl) ||
                !string.IsNullOrEmpty(SessionFactory.GetSetup().DefaultWebServiceUrl);
        }
        #endregion

        #region public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        public override TreeNode HandleDefaultConnectionDeserialise(XElement xml)
        {
            return null;
        }
        #endregion
        #region public override bool HandleDefaultConnectionDeserialise(DevExpress.XtraTreeList.TreeList treeList, TreeListNode mainNode, XElement xml)
        public override bool HandleDefaultConnectionDeserialise(DevExpress.XtraTreeList.TreeList treeList, TreeListNode mainNode, XElement xml)
        {
            return false;
        }
        #endregion
        #region public override bool HandleDefaultConnectionImport(TreeListNode node)
        public override bool HandleDefaultConnectionImport(TreeListNode node)
        {
            return false;
        }
        #endregion
        #region  public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        public override string[] GetDefaultConnectionDisplayValue(EntityBase entity)
        {
            return new string[] { };
        }
        #endregion

        #region public override string GetDefaultTenantTechnicalName()
        public override string GetDefaultTenantTechnicalName()
        {
            // The tenant technical name is the organization value, the same kind of unique name
            // that GetConnectionTenants uses as TechnicalName.
            return this.Organization;
        }
        #endregion

        #region public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        /// <summary>
        /// DeRegistration only removes triggers, and Registration only registers every real-time
        /// data source again. Any other event does both in that order, so every trigger is rebuilt.
        /// Within each loop a single failing data source is reported and the rest still register.
        /// The outer catch reports the event, the message and the connector name; note the
        /// placeholder order {0}, {2}, {1}.
        /// </summary>
        public override void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent)
        {
            try
            {
                if (registerEvent == RealTimeDataSourceBase.RealTimeRegisterEvent.Deregister)
                {
                    this.DeRegisterRealtimeTriggers();
                    return;
                }
                else if (registerEvent == RealTimeDataSourceBase.RealTimeRegisterEvent.Register)
                {
                    foreach (MsCrm2011RealTimeDataSource realTimeDataSource in EntityBase.GetList<MsCrm2011RealTimeDataSource>())
                    {
                        try
                        {
                            realTimeDataSource.HandleRegister(true);
                        }
                        catch
                        {
                            OnErrorInformation(new ErrorInformationEventArgs(string.Format("Failed to re-register CRM real time data source for entity : {0}", realTimeDataSource.EntityTechnicalName)));
                        }
                    }

                    return;
                }
                else
                {
                    this.DeRegisterRealtimeTriggers();

                    OnProgressInformation(new ProgressInformationEventArgs("Re-registering CRM real time triggers"));

                    foreach (MsCrm2011RealTimeDataSource realTimeDataSource in EntityBase.GetList<MsCrm2011RealTimeDataSource>())
                    {
                        try
                        {
                        realTimeDataSource.HandleRegister(true);
                        }
                        catch
                        {
                            OnErrorInformation(new ErrorInformationEventArgs(string.Format("Failed to re-register CRM real time data source for entity : {0}", realTimeDataSource.EntityTechnicalName)));
                        }
                    }

                    OnProgressInformation(new ProgressInformationEventArgs("Completed re-registering CRM real time triggers"));
                }
            }
            catch (Exception ex)
            {
                OnErrorInformation(new ErrorInformationEventArgs(string.Format("Error: Microsoft Dynamics CRM 2011- An error occurred while Re-Registering 'Real Time Event' '{0}' for 'Connector '{2}': {1}", registerEvent, ex.Message, this.Name)));
            }
        }
        #endregion
        
        #region public override bool Save()
        /// <summary>
        /// Turns null or empty web fields into empty strings before the base save, so these columns
        /// are never stored as null. Install fills null columns the same way.
        /// </summary>
        public override bool Save()
        {
            if (string.IsNullOrEmpty(this._webUser)) this._webUser = string.Empty;
            if (string.IsNullOrEmpty(this._webPasword)) this._webPasword = string.Empty;
            if (string.IsNullOrEmpty(this._webDomain)) this._webDomain = string.Empty;
            if (string.IsNullOrEmpty(this._webUrl)) this._webUrl = string.Empty;

            return base.Save();
        }

        public override void Dispose()
        {
            
        }
        #endregion

        #region public void DisposeHelper()
        public void DisposeHelper()
        {
        }
        #endregion

        /// <summary>
        /// Clears each cached instance's helper cache with the flag set to true, then always
        /// replaces the cache with an empty list. If the list is null, the Count access throws, the
        /// empty catch swallows it, and the reset still happens.
        /// </summary>
        public void ClearSettings()
        {
            try
            {
                if (_instances.Count > 0)
                {
                    foreach (MsCrm2011Instance instance in this.GetInstances())
                    {
                        instance.CrmHelper.ClearCache(true);
                    }
                }
            }
            catch { };

            _instances = new List<ConnectorInstance>();
        }

        /// <summary>
        /// Returns null when there is no current session factory container or when no CRM connector
        /// is registered. Otherwise it returns the first registered MsCrm2011Connector.
        /// </summary>
        public static MsCrm2011Connector Get()
        {
            MsCrm2011Connector connector = null;
            if (SessionFactoryContainer.Current != null)
                connector = SessionFactory.GetConnectors().RegisteredConnectors.FirstOrDefault(x => x is MsCrm2011Connector) as MsCrm2011Connector;
            return connector;
        }

    }
}
