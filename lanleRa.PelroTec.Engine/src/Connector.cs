/*
 * Defines the abstract base for a plug-in connector, together with the event-argument classes it
 * raises. A connector is usually obtained through the static Get. Get reads the assembly-level
 * connector settings, picks the first type that derives directly from Connector or
 * TemplateConnector, and loads or constructs that connector using the assembly's Guid. It then
 * assigns Assembly, Name, Show, EntityNameSpace and ImageUrl. The data source, destination,
 * mapping, column, tenant and task lists are built on first read by scanning that Assembly's types
 * for marker attributes or base types, and are then cached. Derived connectors supply the install,
 * connection, template, import/export and trigger operations through the abstract members.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.PelroTec.Engine.Entities;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Base connector class to provide common shared functions
    /// </summary>
    public abstract class Connector : EntityBase, IDisposable
    {
        #region Members
        /// <summary>
        /// Backing field for ProgressInformationMessage; it may hold null, and the getter turns
        /// that into an empty string.
        /// </summary>
        private string _progressInformationMessage;
        private Guid _id;
        private bool _show;
        private string _entityNameSpace;
        /// <summary>
        /// Every lazy loader, CreateInstance overload and IsRegistered reads this field. It must be
        /// set, through the four-argument constructor or the Assembly setter, before any of them
        /// run; otherwise they throw NullReferenceException.
        /// </summary>
        private Assembly _assembly;
        private ExcelTemplateObject _excelTemplateObject;
        /// <summary>
        /// Each of the six list fields stays null until its property is first read, so null means
        /// "not loaded yet". Once loaded, a list is kept for the life of the object, so assigning a
        /// different Assembly afterwards does not rebuild lists that were already read.
        /// </summary>
        private List<ConnectorDataSource> _dataSources;
        private List<ConnectorDestination> _destinations;
        private List<ConnectorColumn> _connectorColumns;
        private List<ConnectorMapping> _connectorMappings;
        private List<ConnectorTenant> _tenants;
        private List<ConnectorTask> _tasks;
        private string _imageUrl;
        #endregion Members

        #region Methods
        /// <summary>
        /// Perform the installation of database side components
        /// </summary>
        public abstract void Install();

        /// <summary>
        /// Generates the sql statements for any upgrading of the database
        /// </summary>
        /// <returns></returns>
        public abstract IList<string> UpgradeDataBaseColumnCommands();

        /// <summary>
        /// Perform the re installation of database side components
        /// </summary>
        public abstract void ReInstall();

        /// <summary>
        ///  Gets a list of connector instances
        /// </summary>
        /// <returns></returns>
        public abstract IList<ConnectorInstance> GetInstances();

        /// <summary>
        /// Get the default instance
        /// </summary>
        /// <returns></returns>
        public abstract ConnectorInstance GetDefaultInstance();
        /// <summary>
        /// Get an instance from the name
        /// </summary>
        /// <param name="name">Name of the instance</param>
        /// <returns></returns>
        public abstract ConnectorInstance GetInstanceByName(string name);
        /// <summary>
        /// Removes all the instances from the database
        /// </summary>
        public abstract void ClearInstances();

        /// <summary>
        /// Get a connector instance from the given object
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public abstract ConnectorInstance GetInstanceFromModel(object model);

        /// <summary>
        /// Validate the connection json, Returns false if connections are unable to be made
        /// </summary>
        /// <param name="connectJson"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public abstract bool ValidateConnection(string connectJson, out string message);

        /// <summary>
        /// Get a list of tenant selections for the current connector connection
        /// </summary>
        /// <param name="connectJson"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public abstract List<TenantBase> GetConnectionTenants(string connectJson, out string message);

        /// <summary>
        /// Check if the connector tables have been set up
        /// </summary>
        /// <returns></returns>
        public abstract bool IsConnectorSetUp();

        /// <summary>
        /// Gets the user permission
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public abstract ConnectorPermissionBase GetUserPermission(User user);

        /// <summary>
        /// Export the full connector for importing elsewhere
        /// </summary>
        /// <returns></returns>
        public abstract TreeNode ExportNode();

        /// <summary>
        /// Export the full connector for importing elsewhere
        /// </summary>
        /// <returns></returns>
        public abstract TreeNode ExportObject();

        /// <summary>
        /// Convert the given xml into a new instance of data source base
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public abstract RealTimeDataSourceBase Deserialise(string xml);

        /// <summary>
        /// Deserialise the given xml file into tree list node(s)
        /// </summary>
        /// <param name="treelist"></param>
        /// <param name="mainNode"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public abstract bool DeserialiseConnectorObject(TreeList treelist, TreeListNode mainNode, string xml);

        /// <summary>
        /// Gets the name of the main node for importing/exporting
        /// </summary>
        /// <returns></returns>
        public abstract string ImportExportNodeName();

        /// <summary>
        /// Perform import and handle any connector specific objects
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="errorString"></param>
        /// <param name="worker"></param>
        public abstract void HandleConnectorImportObjects(IList<EntityBase> entities, out string errorString, System.ComponentModel.BackgroundWorker worker);

        /// <summary>
        /// Perform import and handle any connector specific objects
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="errorString"></param>
        public abstract void HandleConnectorImportObjects(EntityBase entity, out string errorString);

        /// <summary>
        /// Handle friendly import strings
        /// </summary>
        /// <param name="entity"></param>
        public abstract string[] GetConnectorImportObjectFriendlyValue(EntityBase entity);

        /// <summary>
        /// Check if the connector as Web Service settings
        /// </summary>
        /// <returns></returns>
        public abstract bool HasWebServiceSettings();

        /// <summary>
        /// De-Register all the Real time Engine triggers
        /// </summary>
        public abstract void DeRegisterRealtimeTriggers();

        /// <summary>
        /// Returns true if the connector has a default connection type and the connection is used
        /// </summary>
        /// <returns></returns>
        public abstract bool IsMssqlDefaultUsed(string defaultName);

        /// <summary>
        /// Open the maintenance form
        /// </summary>
        public abstract void OpenMaintenanceForm();

        /// <summary>
        /// Add any default objects if required
        /// </summary>
        public abstract void LoadDefaults();

        /// <summary>
        /// Gets the version of the database connector from the database
        /// </summary>
        /// <returns></returns>
        public abstract string GetVersion();

        /// <summary>
        /// Open the login detail form
        /// </summary>
        public abstract void OpenLoginDetailForm();

        /// <summary>
        /// Gets a list of setup buttons to apply to the Setup menu
        /// </summary>
        /// <returns></returns>
        public abstract IList<BarButtonItem> GetSetupButtons();

        /// <summary>
        /// Gets a list of Admin buttons to apply to the Admin menu
        /// </summary>
        /// <returns></returns>
        public abstract IList<BarButtonItem> GetAdminButtons();

        /// <summary>
        /// Open any form from the GP window
        /// </summary>
        /// <param name="formName"></param>
        public abstract void OpenFormFromGp(string formName);

        /// <summary>
        /// Gets the template form for displaying template options
        /// </summary>
        /// <param name="includeHeader"></param>
        /// <param name="includeDetails"></param>
        /// <param name="createMap"></param>
        /// <returns></returns>
        public abstract Form GetTemplateForm(bool includeHeader, bool includeDetails, bool createMap);

        /// <summary>
        /// Returns true if this connector uses the template style
        /// </summary>
        public abstract bool IsTemplateEnabled { get; }

        /// <summary>
        /// Gets a destination object to be used in the templating
        /// </summary>
        /// <returns></returns>
        public abstract DestinationBase GetTemplateDestination(ExcelTemplateObject template);

        /// <summary>
        /// Gets an Excel Template object to be used
        /// </summary>
        /// <returns></returns>
        public abstract ExcelTemplateObject GetTemplate();

        /// <summary>
        /// Returns true if the template should include the header options
        /// </summary>
        /// <returns></returns>
        public abstract bool IncludeTemplateHeaderOption();

        /// <summary>
        /// Gets the required message
        /// </summary>
        /// <returns></returns>
        public abstract string TemplateRequiredFieldMessage();
        /// <summary>
        /// Get/Set enabled state for the next button
        /// </summary>
        public abstract bool EnableNextButton { get; set; }

        /// <summary>
        /// Gets a DataTable of data from the given query.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="tenant"></param>
        /// <returns></returns>
        public abstract DataTable GetDataFromQuery(string query, string tenant);

        /// <summary>
        /// Update the web service settings
        /// </summary>
        /// <returns></returns>
        public abstract bool UpdateWebServiceSettings();

        /// <summary>
        /// Get a TreeView with connections
        /// </summary>
        /// <returns></returns>
        public abstract TreeNode GetDefaultScriptConnections();
        public abstract List<KeyValuePair<string, string>> GetDefaultScriptConnectionValues();

        /// <summary>
        /// Returns the Default connections for export
        /// </summary>
        /// <returns></returns>
        public abstract TreeNode GetDefaultConnectionsForExport();

        /// <summary>
        /// Validates the web service URL
        /// </summary>
        /// <returns></returns>
        public abstract bool ValidateWebServiceUrl();
        /// <summary>
        /// Handle any Default connection deserialises
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public abstract TreeNode HandleDefaultConnectionDeserialise(XElement xml);

        /// <summary>
        /// Handle any Default connection deserialises
        /// </summary>
        /// <param name="treeList"></param>
        /// <param name="mainNode"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public abstract bool HandleDefaultConnectionDeserialise(TreeList treeList, TreeListNode mainNode, XElement xml);

        /// <summary>
        /// Handles a default connector import
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public abstract bool HandleDefaultConnectionImport(TreeListNode node);

        /// <summary>
        /// Gets the display value for a Default connection object
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public abstract string[] GetDefaultConnectionDisplayValue(EntityBase entity);

        /// <summary>
        /// Gets the default tenant for the script connection
        /// </summary>
        /// <returns></returns>
        public abstract string GetDefaultTenantTechnicalName();

        /// <summary>
        /// Register/Unregister Real time triggers
        /// </summary>
        /// <returns></returns>
        public abstract void EngineSetupChanged(RealTimeDataSourceBase.RealTimeRegisterEvent registerEvent);

        /// <summary>
        /// Release any resources held by the connector
        /// </summary>
        public abstract void Dispose();
        #endregion Methods

        #region Properties
        /// <summary>
        /// Id of the connector
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as an empty string, so Name is not null after the parameterless or Guid
        /// constructor. Get overwrites it with the friendly name from the connector settings
        /// attribute.
        /// </summary>
        private string _name = String.Empty;
        /// <summary>
        /// Name of the connector
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Progress Information Message
        /// </summary>
        public string ProgressInformationMessage
        {
            // Callers get an empty string rather than null when no message was set, so they can
            // display or concatenate it without a check.
            get { return _progressInformationMessage ?? string.Empty; }
            set { _progressInformationMessage = value; }
        }

        /// <summary>
        /// Display the connector in the UI
        /// </summary>
        public virtual bool Show
        {
            get { return _show; }
            set { _show = value; }
        }

        /// <summary>
        /// Unique Namespace to load any class from the connector
        /// </summary>
        public virtual string EntityNameSpace
        {
            get { return _entityNameSpace; }
            set { _entityNameSpace = value; }
        }

        /// <summary>
        /// Image of the connector website for display
        /// </summary>
        public virtual string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        /// <summary>
        /// Gets a list of Destinations
        /// </summary>
        public virtual List<ConnectorDestination> Destinations
        {
            get
            {
                // On the first read, LoadDestinations scans the assembly and fills the field;
                // later reads return the same cached list. Because the list itself is returned,
                // anything a caller adds or removes changes what every later reader sees.
                if (_destinations == null)
                {
                    LoadDestinations();
                }
                return _destinations;
            }
        }

        /// <summary>
        /// Gets a list of DataSources
        /// </summary>
        public virtual List<ConnectorDataSource> DataSources
        {
            get
            {
                // Same lazy pattern as Destinations, backed by LoadDataSources; FindDataSource
                // reads through here, so a lookup can trigger the scan.
                if (_dataSources == null)
                {
                    LoadDataSources();
                }
                return _dataSources;
            }
        }

        /// <summary>
        /// Gets a list of Columns
        /// </summary>
        public virtual List<ConnectorColumn> Columns
        {
            get
            {
                // Same lazy pattern, backed by LoadColumns, which keeps only ShowInUI column
                // types.
                if (_connectorColumns == null)
                {
                    LoadColumns();
                }
                return _connectorColumns;
            }
        }

        /// <summary>
        /// Gets/Sets the excel template class
        /// </summary>
        public virtual ExcelTemplateObject ExcelTemplateObject
        {
            get { return _excelTemplateObject; }
            set { _excelTemplateObject = value; }
        }

        /// <summary>
        /// Get a list of MapLines
        /// </summary>
        public virtual List<ConnectorMapping> Mappings
        {
            get
            {
                // Same lazy pattern, backed by LoadMappings. That scan constructs a temporary
                // object for every mapping type, so the first read can run plug-in constructor
                // code.
                if (_connectorMappings == null)
                {
                    LoadMappings();
                }
                return _connectorMappings;
            }
        }

        /// <summary>
        /// Gets a list of tenants
        /// </summary>
        public virtual List<ConnectorTenant> Tenants
        {
            get
            {
                // Same lazy pattern, backed by LoadTenants, which selects by base type rather than
                // by attribute.
                if (_tenants == null)
                {
                    LoadTenants();
                }
                return _tenants;
            }
        }

        /// <summary>
        /// Gets a list of tasks
        /// </summary>
        public virtual List<ConnectorTask> Tasks
        {
            get
            {
                // Same lazy pattern, backed by LoadTasks.
                if (_tasks == null)
                {
                    LoadTasks();
                }
                return _tasks;
            }
        }

        /// <summary>
        /// Gets a the connector assembly
        /// </summary>
        public virtual Assembly Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Connector()
        {

        }

        /// <summary>
        /// Constructor for id setting
        /// </summary>
        public Connector(Guid id)
        {
            // Only the id is set, and Assembly stays null. Get invokes a derived type's Guid
            // constructor by reflection and assigns Assembly and the display settings straight
            // afterwards, before any list can be read.
            _id = id;
        }

        /// <summary>
        /// Constructor for Connector
        /// </summary>
        public Connector(string name, bool show, string entityNameSpace, Assembly assembly)
        {
            // Supplies everything the lazy loaders need in one step; Id keeps Guid.Empty on this
            // path.
            _name = name;
            _show = show;
            _assembly = assembly;
            _entityNameSpace = entityNameSpace;
        }
        #endregion Constructors

        #region Protected methods
        /// <summary>
        /// Load the connector data sources
        /// </summary>
        private void LoadDataSources()
        {
            // The list is created before the scan starts. If GetTypes or an attribute read throws,
            // the field already holds a non-null list, so later reads of DataSources return
            // whatever was added up to that point and no rescan happens.
            _dataSources = new List<ConnectorDataSource>();

            // Includes non-public types. Assembly.GetTypes throws ReflectionTypeLoadException if
            // any type in the plug-in cannot be loaded.
            var types = _assembly.GetTypes();
            foreach (var type in types)
            {
                var found = false;
                DataSourceAttribute dataSourceAttribute = null;
                // inherit is true, so an attribute declared on a base class also counts when its
                // usage allows inheritance. The loop keeps only the first matching attribute.
                var attributes = type.GetCustomAttributes(typeof (DataSourceAttribute), true);
                if (attributes != null)
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is DataSourceAttribute)
                        {
                            dataSourceAttribute = attribute as DataSourceAttribute;
                            found = true;
                            break;
                        }
                    }

                // Types whose attribute has ShowInUI false are left out entirely, so
                // FindDataSource cannot return them by name or by type.
                if (found && dataSourceAttribute != null && dataSourceAttribute.ShowInUI)
                    _dataSources.Add(new ConnectorDataSource(dataSourceAttribute.FriendlyName, type, dataSourceAttribute.AllowModifyTenant, dataSourceAttribute.WebUiIcon));
            }
        }

        /// <summary>
        /// Load the connector destinations
        /// </summary>
        private void LoadDestinations()
        {
            _destinations = new List<ConnectorDestination>();

            // Same scan as LoadDataSources, looking for DestinationAttribute instead.
            var types = _assembly.GetTypes();
            foreach (var type in types)
            {
                var found = false;
                DestinationAttribute destinationAttribute = null;
                var attributes = type.GetCustomAttributes(typeof(DestinationAttribute), true);
                if (attributes != null)
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is DestinationAttribute)
                        {
                            destinationAttribute = attribute as DestinationAttribute;
                            found = true;
                            break;
                        }
                    }

                // Again only ShowInUI types are listed. The attribute's AllowTenantModify flag
                // becomes the entry's AllowTenantModify.
                if (found && destinationAttribute != null && destinationAttribute.ShowInUI)
                    _destinations.Add(new ConnectorDestination(destinationAttribute.FriendlyName, type, destinationAttribute.AllowTenantModify, destinationAttribute.WebUiIcon));
            }
        }

        /// <summary>
        /// Load the connector mappings
        /// </summary>
        private void LoadMappings()
        {
            // Unlike data sources and destinations, mappings have no ShowInUI filter: every type
            // carrying MappingAttribute ends up in the list.
            _connectorMappings = new List<ConnectorMapping>();

            var types = _assembly.GetTypes();
            foreach (var type in types)
            {
                var found = false;
                MappingAttribute mappingAttribute = null;
                var attributes = type.GetCustomAttributes(typeof(MappingAttribute), true);
                if (attributes != null)
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is MappingAttribute)
                        {
                            mappingAttribute = attribute as MappingAttribute;
                            found = true;
                            break;
                        }
                    }

                if (found && mappingAttribute != null)
                {
                    try
                    {
                        // A temporary instance is created only to read its MenuImage. The first
                        // public constructor is called with a new MapLine and a new
                        // MapLineParameter, so it must take exactly those two arguments in that
                        // order, and the result must cast to DestinationMappingBase.
                        var constructors = type.GetConstructors();
                        if (constructors != null)
                        {
                            object[] array = new object[2];
                            array[0] = new MapLine();
                            array[1] = new MapLineParameter();
                            var mappingObject = constructors[0].Invoke(array);
                            _connectorMappings.Add(new ConnectorMapping(type, mappingAttribute.FriendlyName, ((DestinationMappingBase)mappingObject).MenuImage));
                        }
                    }
                    catch
                    {
                        // Any exception while building the temporary instance still lists the
                        // mapping, using the Process image from the engine's resources. Causes
                        // include no public constructor (index out of range), a different
                        // signature, an exception inside the constructor, or a failed cast.
                        _connectorMappings.Add(new ConnectorMapping(type, mappingAttribute.FriendlyName, Properties.Resources.Process));
                    }


                }
            }
        }

        /// <summary>
        /// Load the connectors columns
        /// </summary>
        private void LoadColumns()
        {
            _connectorColumns = new List<ConnectorColumn>();

            var types = _assembly.GetTypes();
            foreach (var type in types)
            {
                var found = false;
                ColumnAttribute columnAttribute = null;
                var attributes = type.GetCustomAttributes(typeof(ColumnAttribute), true);
                if (attributes != null)
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            columnAttribute = attribute as ColumnAttribute;
                            found = true;
                            break;
                        }
                    }

                // Column types are listed only when ShowInUI is set. Each entry carries the
                // attribute's FriendlyName, ImageIndex, WebImage and NewUrl.
                if (found && columnAttribute != null && columnAttribute.ShowInUI)
                    _connectorColumns.Add(new ConnectorColumn(type, columnAttribute.FriendlyName, columnAttribute.ImageIndex, columnAttribute.WebImage, columnAttribute.NewUrl));
            }
        }

        /// <summary>
        /// Load the connector tenants
        /// </summary>
        private void LoadTenants()
        {
            _tenants = new List<ConnectorTenant>();

            var types = _assembly.GetTypes();
            foreach (var type in types)
            {
                // Only types whose direct base is TenantBase qualify; a class deriving from a
                // subclass of TenantBase is skipped. No attribute is checked.
                if (type.BaseType == typeof(TenantBase))
                    _tenants.Add(new ConnectorTenant(type));
            }
        }

        /// <summary>
        /// Load the connector task
        /// </summary>
        private void LoadTasks()
        {
            _tasks = new List<ConnectorTask>();

            var types = _assembly.GetTypes();
            foreach (var type in types)
            {
                var found = false;
                TaskAttribute taskAttribute = null;
                var attributes = type.GetCustomAttributes(typeof (TaskAttribute), true);
                if (attributes != null)
                    foreach (Attribute attribute in attributes)
                    {
                        if (attribute is TaskAttribute)
                        {
                            taskAttribute = attribute as TaskAttribute;
                            found = true;
                            break;
                        }
                    }

                // Tasks, like mappings, are listed whether or not they would show in the UI; only
                // the friendly name and type are kept.
                if (found && taskAttribute != null)
                    _tasks.Add(new ConnectorTask(taskAttribute.FriendlyName, type));
            }
        }
        #endregion Protected methods

        #region Public methods
        /// <summary>
        /// Handle the creation of an abstract class to by type and inherits from the given <seealso cref="Type"/> object.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual object CreateInstance(Type type, string map)
        {
            // Returns null unless the connector assembly defines a type with the same full name.
            // The check compares names only, and the Type object that was passed in is the one
            // constructed.
            if (_assembly.GetType(type.FullName) == null)
                return null;

            // Needs a public parameterless constructor; without one, GetConstructor returns null
            // and the Invoke call throws NullReferenceException.
            return type.GetConstructor(Type.EmptyTypes).Invoke(null);
        }

        /// <summary>
        /// Handle the creation of an abstract class to by type and inherits from the given <seealso cref="Type"/> object.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual object CreateInstance(Type type)
        {
            // Same assembly check and parameterless construction as the overload above.
            if (_assembly.GetType(type.FullName) == null)
                return null;

            return type.GetConstructor(Type.EmptyTypes).Invoke(null);
        }

        /// <summary>
        /// Find a <seealso cref="ConnectorDataSource"/> from a give name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual ConnectorDataSource FindDataSource(string name)
        {
            // Both names are trimmed before comparing, so "Orders " matches "Orders". The
            // comparison is case-sensitive, the first match wins, and a null name throws
            // NullReferenceException.
            foreach (var source in DataSources)
            {
                if (source.Name.Trim() == name.Trim())
                    return source;
            }
            return null;
        }

        /// <summary>
        /// Parses JSON into T with JavaScriptSerializer. Every exception, whether from malformed
        /// JSON, null input or a type mismatch, is swallowed and null is returned. Callers
        /// therefore see the same null for bad input as for a JSON null.
        /// </summary>
        public T DeserializeInstance<T>(string instanceJson) where T : class
        {
            try
            {
                var serializer = new JavaScriptSerializer();
                return serializer.Deserialize<T>(instanceJson);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Find a <seealso cref="ConnectorDataSource"/> from a give type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual ConnectorDataSource FindDataSource(Type type)
        {
            // Matches by Type reference equality, so only the exact listed type is found, not a
            // subclass of it. Returns null when nothing matches.
            foreach (var source in DataSources)
            {
                if (source.Type == type)
                    return source;
            }
            return null;
        }

        /// <summary>
        /// Find a <seealso cref="ConnectorDestination"/> from a give name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual ConnectorDestination FindDestination(string name)
        {
            // Same trimmed, case-sensitive, first-match comparison as FindDataSource(string),
            // applied to Destinations.
            foreach (var destination in Destinations)
            {
                if (destination.Name.Trim() == name.Trim())
                    return destination;
            }
            return null;
        }

        /// <summary>
        /// Find a <seealso cref="ConnectorDestination"/> from a give type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual ConnectorDestination FindDestination(Type type)
        {
            // Exact Type match against Destinations; returns null when none matches.
            foreach (var destination in Destinations)
            {
                if (destination.Type == type)
                    return destination;
            }
            return null;
        }
        #endregion Public methods

        #region Static
        /// <summary>
        /// Given an assembly return the connector
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="withSetup"> </param>
        /// <returns></returns>
        public static Connector Get(Assembly assembly, bool withSetup)
        {
            var attributeFound = false;
            ConnectorSettingsAttribute connectorSettingsAttribute = null;
            // The connector settings are an assembly-level attribute. When the attribute is absent
            // or ShowInUI is false, Get returns null, so a hidden connector cannot be obtained
            // here.
            var connectorAttributes = assembly.GetCustomAttributes(typeof(ConnectorSettingsAttribute), true);
            if (connectorAttributes == null)
                return null;

            foreach (Attribute attribute in connectorAttributes)
            {
                if (attribute is ConnectorSettingsAttribute)
                {
                    connectorSettingsAttribute = attribute as ConnectorSettingsAttribute;
                    attributeFound = true;
                    break;
                }
            }

            if (attributeFound && connectorSettingsAttribute != null && connectorSettingsAttribute.ShowInUI)
            {
                var types = assembly.GetTypes();
                foreach (var type in types)
                {
                    // Only a type whose direct base is Connector or TemplateConnector counts;
                    // deeper subclasses are skipped. The first qualifying type in GetTypes order
                    // decides the result.
                    if (type.BaseType == typeof (Connector) || type.BaseType == typeof (TemplateConnector))
                    {
                        // The connector id comes from the assembly's GuidAttribute, not from the
                        // type. attributes[0] throws IndexOutOfRangeException when the assembly
                        // has no GuidAttribute, and new Guid throws FormatException on a malformed
                        // value.
                        var attributes = assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), true);

                        Connector connector = null;
                        var connectorId = new Guid(((System.Runtime.InteropServices.GuidAttribute)(attributes[0])).Value.ToString());
                        // With withSetup set, the inherited generic Get is first asked for a
                        // stored connector with this id. A new object is constructed only when
                        // that yields null.
                        if (withSetup)
                        {
                            connector = Get<Connector>(connectorId);
                        }
                        //create new connector if not in setup
                        if (connector == null)
                        {
                            // The connector type must expose a public constructor taking a single
                            // Guid. Otherwise GetConstructor returns null and the call throws
                            // NullReferenceException.
                            connector =
                                type.GetConstructor(new Type[] {typeof (Guid)}).Invoke(new object[] {connectorId}) as
                                    Connector;
                        }
                        if (connector != null)
                        {
                            // These assignments run for loaded and newly built connectors alike.
                            // The assembly's settings attribute therefore overrides any stored
                            // Name, Show, EntityNameSpace and ImageUrl on the returned object.
                            connector.Assembly = assembly;
                            connector.Name = connectorSettingsAttribute.FriendlyName;
                            connector.Show = connectorSettingsAttribute.ShowInUI;
                            connector.EntityNameSpace = connectorSettingsAttribute.EntityNameSpace;
                            connector.ImageUrl = connectorSettingsAttribute.ImageUrl;
                            return connector;
                        }
                    }
                }
            }
            return null;
        }

        public static bool IsConnector(Assembly assembly)
        {
            var attributeFound = false;
            ConnectorSettingsAttribute connectorSettingsAttribute = null;
            // Applies the same settings-attribute test as Get without scanning types or building
            // anything. An assembly can therefore pass here while Get still returns null, for
            // example when no type derives directly from Connector or TemplateConnector.
            var connectorAttributes = assembly.GetCustomAttributes(typeof(ConnectorSettingsAttribute), true);
            if (connectorAttributes == null)
                return false;

            foreach (Attribute attribute in connectorAttributes)
            {
                if (attribute is ConnectorSettingsAttribute)
                {
                    connectorSettingsAttribute = attribute as ConnectorSettingsAttribute;
                    attributeFound = true;
                    break;
                }
            }

            if (attributeFound && connectorSettingsAttribute != null && connectorSettingsAttribute.ShowInUI)
            {
                return true;
            }
            return false;
        }
        #endregion Static


        /// <summary>
        /// Gets all the Data Sources for the given nodes
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="sources"></param>
        public void GetNodeDataSources(TreeNode nodes, ref IList<RealTimeDataSourceBase> sources)
        {
            // Walks the tree depth-first, visiting all children before the node itself, so sources
            // receives descendants ahead of their checked parent.
            foreach (TreeNode node in nodes.Nodes)
            {
                GetNodeDataSources(node, ref sources);
            }
            // A node contributes only when it is checked and carries a Tag. The Tag is cast
            // directly, so any other Tag type throws InvalidCastException. sources is appended to,
            // never cleared, and must not be null.
            if(nodes.Tag != null && nodes.Checked)
                sources.Add((RealTimeDataSourceBase)nodes.Tag);
        }

        public virtual Form GetSetupForm(Assembly uiAssembly)
        {
            var source = GetType().Namespace;
            var target = uiAssembly.GetName().Name;
            // Builds the form's type name by prefixing the class name with "Form" and swapping the
            // connector's namespace for the UI assembly name. For example, A.B.SqlConnector with
            // UI assembly C.Ui becomes C.Ui.FormSqlConnector. Both Replace calls change every
            // occurrence, so the pattern only works when the class name and the namespace each
            // appear once in the full name.
            var formName = GetType().FullName.Replace(GetType().Name, "Form" + GetType().Name).Replace(source, target);
            var type = uiAssembly.GetType(formName);
            // The form type must exist in uiAssembly and have a public constructor taking exactly
            // this connector's runtime type. If either is missing, a null is dereferenced and
            // NullReferenceException follows. The as cast yields null if the type is not a Form.
            return type.GetConstructor(new[] {GetType()}).Invoke(new object[] {this}) as Form;
        }

        /// <summary>
        /// Checks if the current connector has been registered
        /// </summary>
        /// <returns></returns>
        public virtual bool IsRegistered()
        {
            // Without a registration object, no connector counts as registered.
            if (RegistrationObject.Instance == null)
            {
                return false;
            }
            // Only the migration module restricts connectors. Its ConnectorNames must contain the
            // manifest module file name without ".dll"; for example, "Foo.Connector.dll" becomes
            // "Foo.Connector", and the match is case-sensitive. Every other module treats all
            // connectors as registered. This needs Assembly to be set.
            if (RegistrationObject.Instance.Module == RegistrationObject.PelroTecModule.PelroTecMigration)
            {
                if (RegistrationObject.Instance.ConnectorNames.Contains(Assembly.ManifestModule.Name.Replace(".dll", string.Empty)))
                    return true;
                return false; 
            }
            return true;
        }

        public override bool Save()
        {
            return base.Save();
        }
        #region Events
        /// <summary>
        /// ProgressInformation EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ProgressInformationEventHandler(object sender, ProgressInformationEventArgs e);

        /// <summary>
        /// ProgressInformation Event, Triggered when the engine information is available
        /// </summary>
        public virtual event ProgressInformationEventHandler ProgressInformation;

        /// <summary>
        /// OnProgressInformation Event
        /// </summary>
        /// <param name="e"></param>
        public void OnProgressInformation(ProgressInformationEventArgs e)
        {
            // Raises only when at least one handler is subscribed. Handlers run synchronously on
            // the calling thread, so a slow handler delays the connector's own work.
            if (ProgressInformation != null)
            {
                ProgressInformation(this, e);
            }
        }

        /// <summary>
        /// ErrorInformation EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ErrorInformationEventHandler(object sender, ErrorInformationEventArgs e);

        /// <summary>
        /// ErrorInformation Event, Triggered when an error occurs
        /// </summary>
        public virtual event ErrorInformationEventHandler ErrorInformation;

        private string _errorMessages = string.Empty;
        /// <summary>
        /// OnErrorInformation Event
        /// </summary>
        /// <param name="e"></param>
        public void OnErrorInformation(ErrorInformationEventArgs e)
        {
            // Same pattern as OnProgressInformation. Errors are only passed to subscribers; with
            // none subscribed, the error is dropped silently.
            if (ErrorInformation != null)
            {
                ErrorInformation(this, e);
            }
        }
        #endregion Events
    }

    /// <summary>
    /// Event Args class for the ProgressInformation 
    /// </summary>
    public class ProgressInformationEventArgs : EventArgs
    {
        /// <summary>
        /// Progress Message
        /// </summary>
        public string Message;

        /// <summary>
        /// Constructor to pass a message to the Progress Event
        /// </summary>
        /// <param name="message"></param>
        public ProgressInformationEventArgs(string message)
        {
            // Message is a public field, so any handler can read or replace it after construction.
            Message = message;
        }
    }

    /// <summary>
    /// Event Args class for the ErrorInformation 
    /// </summary>
    public class ErrorInformationEventArgs : EventArgs
    {
        /// <summary>
        /// Error Message
        /// </summary>
        public string Message;

        /// <summary>
        /// Constructor to pass a message to the Error Event
        /// </summary>
        /// <param name="message"></param>
        public ErrorInformationEventArgs(string message)
        {
            Message = message;
        }
    }
}
