/*
 * Builds the NHibernate session factory for a site's database from the connectors registered under
 * a given id and the engine's own entities. The first factory built is cached under a single
 * shared key. Later calls clone it and point the clone at their own connection string, so mapping
 * and schema work happen only once. Building runs the mapping callback and a schema update against
 * the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Reflection;
using FluentNHibernate;
using FluentNHibernate.Automapping;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using FluentNHibernate.Utils;
using FluentNHibernate.Utils.Reflection;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Mapping;
using NHibernate.Tool.hbm2ddl;
using Configuration = NHibernate.Cfg.Configuration;
using FluentConfiguration = FluentNHibernate.Cfg.FluentConfiguration;
using UiType = lanleRa.PelroTec.Common.CommonUiProperties.UiType;

namespace lanleRa.PelroTec.Engine
{
    public class WebSession:ISessionFactoryCreator
    {
        public UiType CommonUi { get; set; }
        public bool Creating { get; set; }
        public bool Created { get; set; }

        private ConnectorFactory _connectorFactory;
        public string Connection;
        public string ConnectorPath;
        private Guid key;
        public WebSession(Guid id)
        {
            key = id;
            Created = false;
            Creating = false;
        }

        /// <summary>
        /// Factories are cached per connection string, so a WebSession for a database that has a
        /// factory already gets that one; a cached factory keeps the mappings of the connectors
        /// loaded when it was first built, whatever key this instance holds.
        /// </summary>
        public ISessionFactory Create()
        {
            ISessionFactory sessionFactory;
            if (SessionFactoryContainer.SessionFactoryCache.ContainsKey(Connection))
            {
                ISessionFactory factory = null;
                SessionFactoryContainer.SessionFactoryCache.TryGetValue(Connection, out factory);
                if (factory != null)
                {
                    return factory;
                }
            }
            var fluentConfiguration = Fluently.Configure()
                .Database(MsSqlConfiguration.MsSql2005.ConnectionString(c => c.Is(Connection)))
                .Mappings(GetConnectorMappings());
            // Runs BuildSchema on the finished configuration before the factory is built, so
            // tables exist before first use.
            fluentConfiguration.ExposeConfiguration(BuildSchema);

            sessionFactory = fluentConfiguration.BuildSessionFactory();
            SessionFactoryContainer.SessionFactoryCache.Add(new KeyValuePair<string, ISessionFactory>(Connection,
                sessionFactory));
            return sessionFactory;
        }

        /// <summary>
        /// Returns a callback that Fluent runs later, during configuration. Each connector's
        /// assembly is automapped only for types in its entity namespace, then its hand-written
        /// maps are added. The engine's entity namespace is mapped last, with TaskBase mapped as a
        /// base class and EntityBase skipped.
        /// </summary>
        private Action<MappingConfiguration> GetConnectorMappings()
        {
            return config =>
            {
                foreach (var connector in SessionFactory.GetConnectors(key).LoadConnectors(false))
                {
                    var model = new AutoPersistenceModel();
                    model.AddEntityAssembly(connector.Assembly)
                        .Where(t => t.Namespace == connector.EntityNameSpace).Setup(s =>
                        {
                        });

                    model.Conventions.AddFromAssemblyOf<PropertyConvention>();

                    config.AutoMappings.Add(model);
                    AddManualMapsFromAssembly(config.FluentMappings, connector.Assembly);
                }

                var engineModel = new AutoPersistenceModel();
                Assembly.GetExecutingAssembly().ToString();

                engineModel.AddEntityAssembly(Assembly.GetExecutingAssembly())
                    .Where(t => t.Namespace == "lanleRa.PelroTec.Engine.Entities").Setup(s =>
                    {
                    });
                SetAutoMapBaseClassesToInclude(engineModel);
                SetAutoMapBaseClassesToIgnore(engineModel);

                engineModel.Conventions.AddFromAssemblyOf<PropertyConvention>();

                config.AutoMappings.Add(engineModel);
                AddManualMapsFromAssembly(config.FluentMappings, Assembly.GetExecutingAssembly());
            };
        }

        /// <summary>
        /// Adds every top-level type whose namespace ends in .FluentMaps as a fluent map (nested
        /// types, such as the compiler's lambda classes, are no maps), each with the conventions
        /// from the PropertyConvention assembly. For example, a namespace X.FluentMaps matches,
        /// while X.FluentMaps.Extra does not.
        /// </summary>
        private static void AddManualMapsFromAssembly(FluentMappingsContainer container, Assembly assembly)
        {
            var loadedMappings = assembly.GetTypes().Where(t => t.Namespace != null && t.Namespace.EndsWith(".FluentMaps") && !t.IsNested);
            foreach (var mapping in loadedMappings)
                // add and apply our conventions
                container.Add(mapping).Conventions.AddFromAssemblyOf<PropertyConvention>();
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
        /// The export pass runs with execute set to false, so it only writes its script into the
        /// string writer. The SchemaUpdate pass is the one that changes the database, adding
        /// missing tables and columns.
        /// </summary>
        private static void BuildSchema(Configuration config)
        {
            var schema = new SchemaExport(config);
            var update = new SchemaUpdate(config);
            using (var stringWriter = new StringWriter(new StringBuilder()))
            {
                schema.Execute(true, false, false, null, stringWriter);
                update.Execute(true, true);
            }
        }
    }
}
