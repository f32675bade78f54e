/*
 * Sets up the engine's single in-process database session. CreateSession reads the install and
 * connector paths from app settings and registers the connectors. It then builds an NHibernate
 * session factory over an in-memory SQLite database and registers the factory and a setup under
 * Guid.Empty. Mappings come from each connector's entity namespace and from the engine's own
 * entities, auto-mapped with the PropertyConvention conventions and supplemented by classes in any
 * .FluentMaps namespace. Static flags coordinate creation and teardown, and RecreateSession
 * disposes and then creates again.
 */
using lanleRa.PelroTec.Engine.Entities;
using FluentNHibernate.Automapping;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Cfg;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using NHibernate.Tool.hbm2ddl;
using System.Configuration;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine.Online
{
    public static class SessionHelper
    {
        #region attributes

        /// <summary>
        /// True while CreateSession is running; other callers poll until it clears.
        /// </summary>
        private static bool _creating = false;
        /// <summary>
        /// Set only after every setup step has succeeded, so later CreateSession calls return at
        /// once.
        /// </summary>
        private static bool _created = false;
        /// <summary>
        /// RecreateSession waits while this is true before it disposes; this class only reads it.
        /// </summary>
        private static bool _inUse = false;
        /// <summary>
        /// True during RecreateSession's disposal; CreateSession waits on it.
        /// </summary>
        private static bool _disposing = false;
        private static readonly object _createLock = new object();
        private const string ENTITIES_NAMESPACE = "lanleRa.PelroTec.Engine.Entities";

        #endregion attributes

        #region constructors

        #endregion constructors

        #region methods

        //Setup for single point
        public static bool CreateSession()
        {
            // Polls every 100 ms while another creation or a disposal is in progress.
            lock (_createLock)
            {
                while (_creating || _disposing)
                {
                    Thread.Sleep(100);
                }
                if (_created)
                    return true;
                _creating = true;
            }
            try
            {
                Setup.CommonUi = UiType.LocalService;
                Setup.SetupInstallPath = System.Configuration.ConfigurationManager.AppSettings["ScEngineLocation"];
                Setup.SetupConnectorPath = System.Configuration.ConfigurationManager.AppSettings["ConnectorPath"];
                // Install and connector paths are joined by plain concatenation: C:\Engine\ plus
                // Connectors gives C:\Engine\Connectors. Any separator therefore has to be in the
                // settings themselves.
                SessionFactoryContainer.Current.AddConnectors(Guid.Empty, new ConnectorFactory(Setup.SetupInstallPath + Setup.SetupConnectorPath));
                var factory = CreateSessionFactory();
                if (factory == null)
                    return false;
                SessionFactoryContainer.Current.Add(Guid.Empty, factory);
                var setup = new SetupInstance(Guid.Empty, "Empty", Setup.SetupInstallPath + Setup.SetupConnectorPath);
                SessionFactoryContainer.Current.AddSetup(Guid.Empty, setup);
                foreach (var c in SessionFactory.GetConnectors().Connectors)
                {
                    // Each loaded connector's LoadDefaults runs only after the factory and the
                    // setup are registered.
                    c.LoadDefaults();
                }
                _created = true;
            }
            catch
            {
                // Any exception leaves _created false, so the next call retries the whole setup;
                // the finally block still clears _creating.
                return false;
            }
            finally
            {
                _creating = false;
            }
            return true;
        }

        /// <summary>
        /// Configures in-memory SQLite with SQL echo on, attaches the connector and engine
        /// mappings, and builds the factory. Any exception during the build yields null.
        /// </summary>
        private static ISessionFactory CreateSessionFactory()
        {
            var config = Fluently.Configure()
                    .Database(
                        SQLiteConfiguration.Standard
                        .InMemory()
                        .ShowSql()
                    )
                    .Mappings(
                        GetConnectorMappings()
                        );

            // BuildSchema receives the final NHibernate configuration while the factory is being
            // built.
            config.ExposeConfiguration(BuildSchema);
            try
            {
                return config.BuildSessionFactory();
            }
            catch (Exception)
            {

            }
            return null;
        }

        private static void BuildSchema(NHibernate.Cfg.Configuration config)
        {
            var export = new SchemaExport(config);
            var update = new SchemaUpdate(config);
            TextWriter tw = new StringWriter(new StringBuilder());
            // Prints the create script to standard output and to a StringWriter that is never
            // read, but does not run it against the database.
            export.Execute(
                true,
                false,
                false,
                null,
                tw
            );

            // This call is the one that creates the tables: it both prints its script and applies
            // it.
            update.Execute(true, true);
        }

        /// <summary>
        /// Returns a delegate that Fluent NHibernate invokes with its mapping container, so
        /// connectors are enumerated then, not when this method is called.
        /// </summary>
        private static Action<MappingConfiguration> GetConnectorMappings()
        {
            return delegate (MappingConfiguration config)
            {
                // For each connector, only types in its declared entity namespace are auto-mapped,
                // the PropertyConvention conventions are applied, and then any hand-written maps
                // in its assembly are added.
                foreach (var connector in SessionFactory.GetConnectors().LoadConnectors(false))
                {
                    AutoPersistenceModel incModel = new AutoPersistenceModel();
                    incModel
                        .AddEntityAssembly(connector.Assembly)
                        .Where(
                            t => t.Namespace == connector.EntityNameSpace
                        ).Setup(s =>
                        {
                        });
                    incModel.Conventions.AddFromAssemblyOf<PropertyConvention>();

                    config.AutoMappings.Add(incModel);

                    AddManualMapsFromAssembly(config.FluentMappings, connector.Assembly);
                }

                var engineServices = new AutoPersistenceModel();

                engineServices
                    .AddEntityAssembly(Assembly.GetExecutingAssembly())
                        .Where(
                            t => t.Namespace == ENTITIES_NAMESPACE
                        ).Setup(s =>
                        {
                        });

                // TaskBase is mapped as a base class in its hierarchy, while EntityBase is skipped
                // so that its members are mapped on each subclass.
                SetAutoMapBaseClassesToInclude(engineServices);
                SetAutoMapBaseClassesToIgnore(engineServices);

                engineServices.Conventions.AddFromAssemblyOf<PropertyConvention>();

                config.AutoMappings.Add(engineServices);
                AddManualMapsFromAssembly(config.FluentMappings, Assembly.GetExecutingAssembly());
            };
        }

        private static void AddManualMapsFromAssembly(FluentMappingsContainer container, Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                // Every top-level type in a namespace ending in .FluentMaps is added as an explicit
                // mapping; types with no namespace and nested (compiler-made) types are skipped.
                if (type.Namespace != null && type.Namespace.EndsWith(".FluentMaps") && !type.IsNested)
                {
                    FluentMappingsContainer f = container.Add(type);
                    f.Conventions.AddFromAssemblyOf<PropertyConvention>();
                }
            }
        }

        public static void SetAutoMapBaseClassesToInclude(AutoPersistenceModel autoPersistanceModel)
        {
            autoPersistanceModel.IncludeBase<TaskBase>();
        }

        public static void SetAutoMapBaseClassesToIgnore(AutoPersistenceModel autoPersistanceModel)
        {
            autoPersistanceModel.IgnoreBase<EntityBase>();
        }

        /// <summary>
        /// If no session exists there is nothing to tear down. Otherwise it blocks new creations,
        /// waits for _inUse to clear and disposes. In both cases it then calls CreateSession and
        /// returns that result.
        /// </summary>
        public static bool RecreateSession()
        {
            if (_created)
            {
                // Set before waiting, so that CreateSession callers queue up during teardown.
                _disposing = true;
                while (_inUse)
                {
                    Thread.Sleep(100);
                }
                SessionFactory.DisposeSession();
                _created = false;
                _disposing = false;
            }

            return CreateSession();
        }

        #endregion methods
    }
}
