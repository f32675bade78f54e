/*
 * Loads connector plug-ins from a repository folder and flattens the parts of the registered ones
 * into lists the rest of the engine can read. Every All... method reads RegisteredConnectors,
 * which reads Connectors, which loads every DLL in the folder on first use, so the first call to
 * any of them can trigger assembly loading. Columns, tenants and tasks also add built-in types
 * found in this engine's own assembly. Each list is built once and kept until a Clear method sets
 * it to null or Dispose runs. Type lookups search the loaded assemblies in load order, and the
 * first match wins.
 */
#region Using statements

using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using NHibernate.Id.Insert;

#endregion

namespace lanleRa.PelroTec.Engine
{
    public class ConnectorFactory : IDisposable
    {
        #region Private Members
        /// <summary>
        /// Folder scanned for plug-in DLLs. It is not checked when stored, so a missing folder only
        /// fails on first use, when DirectoryInfo.GetFiles throws DirectoryNotFoundException.
        /// </summary>
        private string _connectorRepositoryPath;
        /// <summary>
        /// Every assembly in the folder that Connector.Get turned into a connector, in file order.
        /// The Connector objects here are the same ones held in _registeredConnectors.
        /// </summary>
        private List<Connector> _connectors;
        /// <summary>
        /// Subset of _connectors whose IsRegistered returned true when the list was first built. It
        /// is not rebuilt when LoadConnectors runs again.
        /// </summary>
        private List<Connector> _registeredConnectors;
        /// <summary>
        /// Lazy caches: null means not built yet. Only data sources, destinations and connector
        /// columns have a Clear method that resets them; the others stay until Dispose.
        /// </summary>
        private IList<ConnectorDestination> _destinaions;
        private IList<ConnectorDataSource> _dataSources;

        private IList<ConnectorColumn> _columns;
        /// <summary>
        /// Cache used by ConnectorColumns, kept apart from _columns so the per-connector list never
        /// mixes into AllColumns.
        /// </summary>
        private IList<ConnectorColumn> _connectorColumns;
        /// <summary>
        /// Name of the connector that _connectorColumns was built for.
        /// </summary>
        private string _connectorColumnsName;
        private IList<ConnectorTenant> _tenants;
        private IList<ConnectorTask> _tasks;
        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Gets all the available connectors in the repository path.
        /// </summary>
        public List<Connector> Connectors
        {
            get
            {
                // An empty list also triggers a reload, so an empty repository folder is rescanned
                // on every access. The reload always passes withSetup as true.
                if (_connectors == null || _connectors.Count == 0)
                {
                    LoadConnectors(true);
                }
                return _connectors;
            }
        }

        /// <summary>
        /// Gets the registered connectors.
        /// </summary>
        public List<Connector> RegisteredConnectors
        {
            get
            {
                // Same empty check: if no connector is registered, the filter runs again on every
                // access, and each run can reload the folder through Connectors.
                if (_registeredConnectors == null || _registeredConnectors.Count == 0)
                {
                    _registeredConnectors = new List<Connector>();
                    foreach (var connector in Connectors)
                    {
                        if (connector.IsRegistered())
                        {
                            _registeredConnectors.Add(connector);
                        }
                    }
                }
                return _registeredConnectors;
            }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Creates an instance of ConnectorFactory.
        /// </summary>
        public ConnectorFactory(string connectorRepositoryPath)
        {
            _connectorRepositoryPath = connectorRepositoryPath;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Loads all the connectors in the available directory
        /// </summary>
        public IList<Connector> LoadConnectors(bool withSetup)
        {
            // Replaces the list outright. Connector objects loaded earlier are not disposed here,
            // and the cached RegisteredConnectors and All... lists keep whatever they held before.
            _connectors = new List<Connector>();

            var directory = new DirectoryInfo(_connectorRepositoryPath);
            // Top folder only, not subfolders. Assembly.LoadFrom throws BadImageFormatException
            // for a DLL that is not a .NET assembly, and that ends the whole load. Connector.Get
            // returning null just skips the file.
            foreach (var file in directory.GetFiles("*.dll"))
            {
                var connector = Connector.Get(Assembly.LoadFrom(file.FullName), withSetup);
                if (connector != null)
                {
                    _connectors.Add(connector);
                }
            }
            return _connectors;
        }

        /// <summary>
        /// Builds every cached list as a side effect, then appends their types in a fixed order:
        /// data sources, destinations, columns, tenants, tasks. A type that appears in two lists is
        /// kept twice.
        /// </summary>
        public List<Type> AllConnectorTypes()
        {
            var result = new List<Type>();

            foreach (var dataSource in AllDataSources())
            {
                result.Add(dataSource.Type);
            }
            foreach (var destination in AllDestinations())
            {
                result.Add(destination.Type);
            }
            foreach (var column in AllColumns())
            {
                result.Add(column.ColumnType);
            }
            foreach (var tenant in AllTenants())
            {
                result.Add(tenant.TenantType);
            }
            foreach (var task in AllTasks())
            {
                result.Add(task.TaskType);
            }
            return result;
        }

        /// <summary>
        /// Returns the types of the generic parts of the connectors in this factory
        /// </summary>
        /// <returns></returns>
        public List<Type> GetGenericTypes()
        {
            // Always the same two engine types, whatever connectors are loaded.
            var result = new List<Type>();

            result.Add(typeof(MultiDataSource));

            result.Add(typeof(MultiDataSourceItem));

            return result;
        }

        /// <summary>
        /// Creates an instance of the given type.
        /// </summary>
        /// <param name="fullTypeName"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public object CreateInstance(string fullTypeName, string map)
        {
            // Looks only in connector assemblies, in load order, and builds the first type whose
            // full name matches. GetConstructor with an empty type array finds only a public
            // parameterless constructor. If there is none it returns null, and Invoke then throws
            // NullReferenceException. An unknown name gives null.
            Type type = null;
            foreach (var connector in Connectors)
            {
                type = connector.Assembly.GetType(fullTypeName);
                if (type != null)
                {
                    return type.GetConstructor(new Type[] { }).Invoke(null);
                }
            }
            return null;
        }

        /// <summary>
        /// Creates an instance of the given type without a map.
        /// </summary>
        /// <param name="fullTypeName"></param>
        /// <returns></returns>
        public object CreateInstance(string fullTypeName)
        {
            // Same lookup and construction as the two-argument overload: first matching connector
            // assembly, public parameterless constructor, null when no assembly defines the name.
            Type type = null;
            foreach (var connector in Connectors)
            {
                type = connector.Assembly.GetType(fullTypeName);
                if (type != null)
                {
                    return type.GetConstructor(new Type[] { }).Invoke(null);
                }
            }
            return null;
        }

        /// <summary>
        /// Finds and returns the connector class for the given type.
        /// </summary>
        /// <param name="typeToSearchFor"></param>
        /// <returns></returns>
        public Connector FindConnector(string typeToSearchFor)
        {
            // Returns the first loaded connector whose assembly defines the full type name. Types
            // defined only in the engine assembly give null.
            foreach (var connector in Connectors)
            {
                if (connector.Assembly.GetType(typeToSearchFor) != null)
                {
                    return connector;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds and returns the class (type) for the given type.
        /// </summary>
        /// <param name="typeToSearchFor"></param>
        /// <returns></returns>
        public Type FindType(string typeToSearchFor)
        {
            // Same search as FindConnector, but returns the Type itself.
            foreach (var connector in Connectors)
            {
                var result = connector.Assembly.GetType(typeToSearchFor);

                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all the available data sources in the repository path.
        /// </summary>
        /// <returns></returns>
        public IList<ConnectorDataSource> AllDataSources()
        {
            // Only connectors that are both registered and set up contribute. An empty result is
            // still a non-null list, so it is not rebuilt until ClearAllDataSources is called.
            if (_dataSources == null)
            {
                _dataSources = new List<ConnectorDataSource>();
                foreach (var connector in RegisteredConnectors)
                {
                    if (connector.IsConnectorSetUp())
                    {
                        foreach (var item in connector.DataSources)
                        {
                            _dataSources.Add(item);
                        }
                    }
                }
            }
            return _dataSources;
        }

        /// <summary>
        /// Claers the local array if all the data sources so it can be refreshed.
        /// </summary>
        public void ClearAllDataSources()
        {
            _dataSources = null;
        }

        /// <summary>
        /// Collects the columns of every registered connector whose Name equals the given
        /// connector's Name, then adds the engine's built-in column types. Each call returns a new
        /// list sorted by DisplayName, so callers can reorder their copy without touching the
        /// cache.
        /// </summary>
        public IList<ConnectorColumn> ConnectorColumns(Connector connector)
        {
            if (_connectorColumns == null || _connectorColumnsName != connector.Name)
            {
                _connectorColumnsName = connector.Name;
                _connectorColumns = new List<ConnectorColumn>();
                foreach (var fromConnector in RegisteredConnectors)
                {
                    if (fromConnector.Name == connector.Name)
                    {
                        foreach (var item in fromConnector.Columns)
                        {
                            _connectorColumns.Add(item);
                        }
                    }
                }

                // Scans the engine assembly for classes carrying ColumnAttribute. Passing true for
                // inherit means a class whose base class has the attribute is picked up too.
                foreach (Type t in this.GetType().Assembly.GetTypes())
                {
                    bool hasColumn = false;
                    ColumnAttribute columnType = null;
                    object[] atts = t.GetCustomAttributes(typeof(ColumnAttribute), true); //check propety attribute
                    if (atts != null)
                    {
                        foreach (Attribute at in atts)
                        {
                            if (at is ColumnAttribute)
                            {
                                // Only the first ColumnAttribute on a type is used. Its
                                // FriendlyName, ImageIndex, WebImage and NewUrl become the
                                // ConnectorColumn's values.
                                columnType = at as ColumnAttribute;
                                hasColumn = true;
                                break;
                            }
                        }
                        if (hasColumn == true)
                        {
                            if (columnType != null)
                            {
                                _connectorColumns.Add(new ConnectorColumn(t, columnType.FriendlyName, columnType.ImageIndex, columnType.WebImage, columnType.NewUrl));
                            }
                        }
                    }
                }
            }
            return _connectorColumns.OrderBy(x => x.DisplayName).ToList();
        }

        public void ClearConnectorColumns()
        {
            _connectorColumns = null;
        }

        /// <summary>
        /// Gathers the columns of all registered connectors, whether or not they are set up, then
        /// adds the engine's ColumnAttribute types the same way ConnectorColumns does. The result
        /// is a new list sorted by DisplayName; the cache keeps insertion order.
        /// </summary>
        public IList<ConnectorColumn> AllColumns()
        {
            if (_columns == null)
            {
                _columns = new List<ConnectorColumn>();
                foreach (var connector in RegisteredConnectors)
                {
                    foreach (var item in connector.Columns)
                    {
                        _columns.Add(item);
                    }
                }

                foreach (Type t in this.GetType().Assembly.GetTypes())
                {
                    bool hasColumn = false;
                    ColumnAttribute columnType = null;
                    object[] atts = t.GetCustomAttributes(typeof(ColumnAttribute), true); //check propety attribute
                    if (atts != null)
                    {
                        foreach (Attribute at in atts)
                        {
                            if (at is ColumnAttribute)
                            {
                                columnType = at as ColumnAttribute;
                                hasColumn = true;
                                break;
                            }
                        }
                        if (hasColumn == true)
                        {
                            if (columnType != null)
                            {
                                _columns.Add(new ConnectorColumn(t, columnType.FriendlyName, columnType.ImageIndex, columnType.WebImage, columnType.NewUrl));
                            }
                        }
                    }
                }
            }

            return _columns.OrderBy(x => x.DisplayName).ToList();
        }

        public IList<ConnectorTenant> AllTenants()
        {
            if (_tenants == null)
            {
                _tenants = new List<ConnectorTenant>();
                foreach (var connector in RegisteredConnectors)
                {
                    foreach (var item in connector.Tenants)
                    {
                        _tenants.Add(item);
                    }
                }

                // BaseType equality matches only direct subclasses of TenantBase, abstract ones
                // included. A class deriving from a TenantBase subclass is not listed.
                foreach (var type in this.GetType().Assembly.GetTypes())
                {
                    if (type.BaseType == typeof(TenantBase))
                    {
                        _tenants.Add(new ConnectorTenant(type));
                    }
                }
            }
            return _tenants;
        }

        /// <summary>
        /// Registered connectors' tasks come first, then engine classes marked with TaskAttribute
        /// (inherited attributes count). The task is named from FriendlyName; ShowInUI is not read
        /// here.
        /// </summary>
        public IList<ConnectorTask> AllTasks()
        {
            if (_tasks == null)
            {
                _tasks = new List<ConnectorTask>();
                foreach (var connector in RegisteredConnectors)
                {
                    foreach (var item in connector.Tasks)
                    {
                        _tasks.Add(item);
                    }
                }

                // Engine task types are appended after the connectors' own tasks, so they come
                // last in the returned list, which keeps insertion order.
                foreach (var type in this.GetType().Assembly.GetTypes())
                {
                    bool hasTask = false;
                    TaskAttribute taskType = null;
                    object[] atts = type.GetCustomAttributes(typeof(TaskAttribute), true); //check propety attribute
                    if (atts != null)
                    {
                        foreach (Attribute at in atts)
                        {
                            if (at is TaskAttribute)
                            {
                                taskType = at as TaskAttribute;
                                hasTask = true;
                                break;
                            }
                        }
                        if (hasTask == true)
                        {
                            if (taskType != null)
                            {
                                _tasks.Add(new ConnectorTask(taskType.FriendlyName, type));
                            }
                        }
                    }
                }
            }
            return _tasks;
        }

        public IList<ConnectorDestination> AllDestinations()
        {
            // Same rules as AllDataSources: only registered connectors that are set up, and the
            // list is cached until ClearAllDestinations.
            if (_destinaions == null)
            {
                _destinaions = new List<ConnectorDestination>(); //finds the base and the true destinations
                foreach (var connector in RegisteredConnectors)
                {
                    if (connector.IsConnectorSetUp())
                    {
                        foreach (var item in connector.Destinations)
                        {
                            _destinaions.Add(item);
                        }
                    }
                }
            }
            return _destinaions;
        }

        /// <summary>
        /// Claers the local array if all the destinations so it can be refreshed.
        /// </summary>
        public void ClearAllDestinations()
        {
            _destinaions = null;
        }

        /// <summary>
        /// Matches on the type's full name rather than on Type identity, so a same-named type
        /// loaded from another copy of the assembly still matches. With no match, First throws
        /// InvalidOperationException, which is logged to the event log, and null is returned. If
        /// the name appears twice, the first destination in cache order wins.
        /// </summary>
        public ConnectorDestination FindDestination(Type destination)
        {
            try
            {
                return AllDestinations().Where(c => c.Type.FullName == destination.FullName).First();
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
            }

            return null;
        }

        /// <summary>
        /// Finds and returns the connector data source class for the given data source type.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public ConnectorDataSource FindDataSource(Type dataSource)
        {
            // Same as FindDestination: full-name match, first hit wins, and a missing match is
            // logged and returns null.
            try
            {
                return AllDataSources().Where(c => c.Type.FullName == dataSource.FullName).First();
            }
            catch (Exception ex)
            {
                EventLogHelper.Entry(ex.Message, EventLogEntryType.Error);
            }

            return null;
        }
        #endregion Publc Methods

        #region Private Methods

        /// <summary>
        /// Passing false for inherit means only attributes declared directly on the class count.
        /// </summary>
        private bool HasDataSourceAttribute(Type t)
        {
            object[] customAttribures = t.GetCustomAttributes(false);
            DataSourceAttribute dataSourceAttribute = null;

            foreach (Attribute attribute in customAttribures)
            {
                if (attribute is DataSourceAttribute)
                {
                    dataSourceAttribute = attribute as DataSourceAttribute;
                    break;
                }
            }

            if (dataSourceAttribute != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as HasDataSourceAttribute but for DestinationAttribute, again ignoring
        /// attributes on base classes.
        /// </summary>
        private bool HasDestinationAttribute(Type t)
        {
            object[] customAttribures = t.GetCustomAttributes(false);
            DestinationAttribute destinationAttribute = null;

            foreach (Attribute attribute in customAttribures)
            {
                if (attribute is DestinationAttribute)
                {
                    destinationAttribute = attribute as DestinationAttribute;
                    break;
                }
            }

            if (destinationAttribute != null)
            {
                return true;
            }
            
            return false;
        }

        #endregion Private Methods

        #region IDisposable Members

        /// <summary>
        /// Each registered connector is also in _connectors, so it gets Dispose twice. Exceptions
        /// from either call are swallowed so one faulty plug-in cannot stop the rest. The cached
        /// lists are cleared and nulled, but their items are not disposed.
        /// </summary>
        public void Dispose()
        {
            if (_connectors != null)
            {
                foreach (var connector in _connectors)
                {
                    try
                    {
                        connector.Dispose();
                    }
                    catch
                    {
                    }
                }
                _connectors = null;
            }
            if (_registeredConnectors != null)
            {
                foreach (var item in _registeredConnectors)
                {
                    try
                    {
                        item.Dispose();
                    }
                    catch
                    {
                    }
                }
                _registeredConnectors = null;
            }
            if (_destinaions != null)
            {
                _destinaions.Clear();
                _destinaions = null;
            }
            if (_dataSources != null)
            {
                _dataSources.Clear();
                _dataSources = null;
            }
            if (_columns != null)
            {
                _columns.Clear();
                _columns = null;
            }
            if (_connectorColumns != null)
            {
                _connectorColumns.Clear();
                _connectorColumns = null;
            }
            if (_tenants != null)
            {
                _tenants.Clear();
                _tenants = null;
            }
            if (_tasks != null)
            {
                _tasks.Clear();
                _tasks = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Wraps a tenant type taken from a registered connector's Tenants or found as a direct
    /// TenantBase subclass in the engine.
    /// </summary>
    public class ConnectorTenant
    {
        private Type _tenantType;
        public Type TenantType { get { return _tenantType; } set { _tenantType = value; } }

        public ConnectorTenant(Type type)
        {
            _tenantType = type;
        }
    }

    /// <summary>
    /// Pairs a task type with the name shown for it, taken from TaskAttribute.FriendlyName for
    /// engine tasks.
    /// </summary>
    public class ConnectorTask
    {
        private string _displayName;
        private Type _taskType;

        public string DisplayName { get { return _displayName; } set { _displayName = value; } }
        public Type TaskType { get { return _taskType; } set { _taskType = value; } }

        public ConnectorTask(string displayName, Type taskType)
        {
            _displayName = displayName;
            _taskType = taskType;
        }
    }
}
