/*
 * RestSessionFixture builds one session for every test in RestConnectorTests. It holds a temporary
 * Connectors folder with this connector's assembly, an NHibernate factory over a SQLite file whose
 * tables come from the mappings' own schema script, and a setup, all registered in
 * SessionFactoryContainer under a new Key. Each test instance enters that session in its
 * constructor and restores the previous principal in Dispose. Tests save a provider whose URLs
 * lead to the loopback listener and queue replies with Reply. They then read through a map's
 * RestDataSource or send through a RestDestination, and check the rows or the posted bodies from
 * Bodies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Text;
using System.Threading;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using lanleRa.PelroTec.Connectors.REST;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Security;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The session these tests run in: the REST connector loaded from a connectors folder, and the
    /// records the connector stores (its provider model, with the engine's global variables, script
    /// namespaces and event log) in a SQLite file, reached through a principal of its own so no
    /// other test's session is touched. A small HTTP listener on 127.0.0.1 plays the
    /// REST service: it answers GETs from a table of replies and records what is sent to it.
    /// </summary>
    public class RestSessionFixture : IDisposable
    {
        /// <summary>NHibernate's driver for Mono's SQLite provider (the system libsqlite3).</summary>
        public class MonoSqliteDriver : NHibernate.Driver.ReflectionBasedDriver
        {
            /// <summary>
            /// Mono.Data.Sqlite is loaded by name from the assembly, connection and command type
            /// names, and parameters carry the "@" prefix both in the SQL text and in their names.
            /// </summary>
            public MonoSqliteDriver() : base("Mono.Data.Sqlite", "Mono.Data.Sqlite.SqliteConnection", "Mono.Data.Sqlite.SqliteCommand") { }
            public override bool UseNamedPrefixInSql { get { return true; } }
            public override bool UseNamedPrefixInParameter { get { return true; } }
            public override string NamedPrefix { get { return "@"; } }
            /// <summary>
            /// With false, NHibernate does not keep a second data reader open on a connection while
            /// one is in use.
            /// </summary>
            public override bool SupportsMultipleOpenReaders { get { return false; } }
        }

        /// <summary>
        /// Transactions as the engine asks for them (read uncommitted), begun at the nearest level
        /// SQLite offers.
        /// </summary>
        public class SqliteTransactionFactory : NHibernate.Transaction.AdoNetTransactionFactory, NHibernate.Transaction.ITransactionFactory
        {
            /// <summary>
            /// Because the class lists ITransactionFactory again, calls made through that interface
            /// reach this method instead of the hidden base one, so each transaction NHibernate
            /// creates that way is wrapped.
            /// </summary>
            public new NHibernate.ITransaction CreateTransaction(NHibernate.Engine.ISessionImplementor session)
            {
                return new SqliteTransaction(base.CreateTransaction(session));
            }

            /// <summary>
            /// Passes every call to the inner transaction unchanged, except Begin with an isolation
            /// level.
            /// </summary>
            private class SqliteTransaction : NHibernate.ITransaction
            {
                private readonly NHibernate.ITransaction _inner;
                public SqliteTransaction(NHibernate.ITransaction inner) { _inner = inner; }
                public void Begin() { _inner.Begin(); }
                /// <summary>
                /// Only Serializable is passed on as asked; any other level, the engine's read
                /// uncommitted included, begins as ReadCommitted.
                /// </summary>
                public void Begin(IsolationLevel level) { _inner.Begin(level == IsolationLevel.Serializable ? level : IsolationLevel.ReadCommitted); }
                public void Commit() { _inner.Commit(); }
                public System.Threading.Tasks.Task CommitAsync(CancellationToken token) { return _inner.CommitAsync(token); }
                public void Rollback() { _inner.Rollback(); }
                public System.Threading.Tasks.Task RollbackAsync(CancellationToken token) { return _inner.RollbackAsync(token); }
                public bool IsActive { get { return _inner.IsActive; } }
                public bool WasRolledBack { get { return _inner.WasRolledBack; } }
                public bool WasCommitted { get { return _inner.WasCommitted; } }
                public void Enlist(System.Data.Common.DbCommand command) { _inner.Enlist(command); }
                public void RegisterSynchronization(NHibernate.Transaction.ISynchronization synchronization) { _inner.RegisterSynchronization(synchronization); }
                public void Dispose() { _inner.Dispose(); }
            }
        }

        /// <summary>
        /// New for each fixture; it names this session's factory, setup and connectors in
        /// SessionFactoryContainer and is the ClientId that the principal from Enter carries.
        /// </summary>
        public readonly Guid Key = Guid.NewGuid();
        public readonly string BaseUrl;
        /// <summary>
        /// Written by the listener thread and read by the tests, so both sides lock on the list;
        /// each entry is "METHOD path?query" paired with the request body.
        /// </summary>
        public readonly List<KeyValuePair<string, string>> Received = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Keyed the same way as Received; each value holds the status and JSON body to answer that
        /// request with.
        /// </summary>
        public readonly Dictionary<string, KeyValuePair<int, string>> Replies = new Dictionary<string, KeyValuePair<int, string>>();
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// A fresh folder under the temp path for each fixture, holding the connectors and the
        /// database file; Dispose deletes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "rest-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The order of steps matters: connectors are registered before the mappings are read, the
        /// tables exist before the factory is registered, and the namespaces are stored only once
        /// factory and setup are both registered under Key.
        /// </summary>
        public RestSessionFixture()
        {
            // the connectors folder holding this connector, loaded as the engine loads it
            Directory.CreateDirectory(Path.Combine(_folder, "Connectors"));
            // Only this assembly is copied into the folder, which is why the connector list in
            // LoadConnectorsFindsRestConnectorWithItsSourceAndDestination holds a single
            // connector.
            File.Copy(typeof(RestDataSource).Assembly.Location, Path.Combine(_folder, "Connectors", "lanleRa.PelroTec.Connectors.REST.dll"));
            // The factory reads the folder given here; the loaded connectors are registered under
            // Key for the mapping callback that RestMapsJoinTheSessionMappings calls.
            var connectors = new ConnectorFactory(Path.Combine(_folder, "Connectors"));
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, connectors);
            // the map, source and destination records are not stored by these tests
            var notStored = new[] { "Connector", "ConnectorPermission", "DataSource", "DataSourceCondition", "Destination", "MethodResultColumn", "MethodResultColumnFilter", "Tenant" };
            Action<MappingConfiguration> mappings = m =>
            {
                // Only top-level types of the FluentMaps namespace are taken; nested types there
                // are never added as maps.
                foreach (var map in typeof(RestDataSource).Assembly.GetTypes().Where(t => t.Namespace == "lanleRa.PelroTec.Connectors.REST.FluentMaps" && !t.IsNested && !notStored.Any(n => t.Name == "Rest" + n + "Map")))
                    m.FluentMappings.Add(map).Conventions.AddFromAssemblyOf<PropertyConvention>();
                // The engine's global variable and event log maps join the connector's maps, with
                // the same conventions applied to each.
                m.FluentMappings.Add<lanleRa.PelroTec.Engine.FluentMaps.GlobalVariableMap>().Conventions.AddFromAssemblyOf<PropertyConvention>();
                m.FluentMappings.Add<lanleRa.PelroTec.Engine.FluentMaps.LogEventLogMap>().Conventions.AddFromAssemblyOf<PropertyConvention>();
                // the setup's script namespaces, which the REST value scripts read
                m.FluentMappings.Add(typeof(SetupInstance).Assembly.GetType("lanleRa.PelroTec.Engine.FluentMaps.ScriptNamespaceMap")).Conventions.AddFromAssemblyOf<PropertyConvention>();
            };
            // The database file lives in the fixture's temporary folder.
            var connection = "Data Source=" + Path.Combine(_folder, "PelroTec.db") + ";Version=3";
            NHibernate.Cfg.Configuration configuration = null;
            var factory = Fluently.Configure()
                .Database(SQLiteConfiguration.Standard.Driver<MonoSqliteDriver>().ConnectionString(connection))
                .Mappings(mappings)
                .ExposeConfiguration(c => configuration = c.SetProperty("transaction.factory_class", typeof(SqliteTransactionFactory).AssemblyQualifiedName))
                .BuildSessionFactory();
            // the tables, as the mappings' SQL Server types read in SQLite
            using (var db = new Mono.Data.Sqlite.SqliteConnection(connection))
            {
                db.Open();
                // The script is generated for SQLite, then each statement loses "(MAX)", so a type
                // written X(MAX) in the mappings is created as plain X.
                foreach (var statement in configuration.GenerateSchemaCreationScript(new NHibernate.Dialect.SQLiteDialect()))
                    using (var command = new Mono.Data.Sqlite.SqliteCommand(statement.Replace("(MAX)", ""), db))
                        command.ExecuteNonQuery();
            }
            // Registered only after the tables exist.
            SessionFactoryContainer.Current.Add(Key, factory);
            // The setup points at the same Connectors folder and uses C# for scripts, which the
            // value-script test relies on.
            SessionFactoryContainer.Current.AddSetup(Key, new SetupInstance(Key, "", Path.Combine(_folder, "Connectors")) { ScriptOption = "CSharp" });
            // the script namespaces an install stores
            var previous = Enter();
            InstallNamespaces.CreateScriptNamespaces();
            Thread.CurrentPrincipal = previous;

            // Binding port 0 lets the system pick a free loopback port; the probe is stopped so
            // that the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end in a slash, so BaseUrl ends in one and provider URLs
            // append their path to it directly.
            BaseUrl = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            // A background thread, so it never keeps the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            // GetContext throws once Dispose closes the listener, which ends this loop.
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Any failure to get a request, the closed listener included, ends the thread
                // quietly.
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                string body;
                // The body is read whole as UTF-8; a GET gives an empty string.
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                var path = context.Request.Url.PathAndQuery;
                // Recorded before the reply is looked up, keyed by method and path with query, for
                // example "POST /ShopWrite/customers".
                lock (Received) Received.Add(new KeyValuePair<string, string>(context.Request.HttpMethod + " " + path, body));
                KeyValuePair<int, string> reply;
                lock (Replies)
                    if (!Replies.TryGetValue(context.Request.HttpMethod + " " + path, out reply))
                        reply = new KeyValuePair<int, string>(200, "{}");
                // The status and body come from the reply, sent with a JSON content type whatever
                // the status.
                context.Response.StatusCode = reply.Key;
                var bytes = Encoding.UTF8.GetBytes(reply.Value);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it; the loop then waits for the next request.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Runs the test's calls under the principal that selects this session; returns the one to
        /// put back afterwards (other tests on this thread use the default session).
        /// </summary>
        public IPrincipal Enter()
        {
            // The previous principal is returned so that the caller can restore it; Enter itself
            // never does.
            var previous = Thread.CurrentPrincipal;
            // The ClientId carries Key, which is how engine calls made on this thread pick the
            // fixture's session.
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("rest-tests")) { ClientId = Key };
            return previous;
        }

        public void Reply(string request, int status, string json)
        {
            // A later call for the same request replaces the earlier reply, as the list-field test
            // does to change one GET's answer.
            lock (Replies) Replies[request] = new KeyValuePair<int, string>(status, json);
        }

        public string[] Bodies(string request)
        {
            // Bodies come back in the order the requests arrived.
            lock (Received) return Received.Where(r => r.Key == request).Select(r => r.Value).ToArray();
        }

        public void Dispose()
        {
            // Closing the listener also makes the background loop leave GetContext and stop.
            _listener.Close();
            // A folder that cannot be deleted is left in place instead of failing the dispose.
            try { Directory.Delete(_folder, true); }
            catch (IOException) { }
        }
    }

    /// <summary>
    /// One fixture is shared by all tests of the class; each test saves its provider under its own
    /// name, and because that name is also the first URL path segment, the replies and bodies of
    /// different tests do not mix.
    /// </summary>
    public class RestConnectorTests : IClassFixture<RestSessionFixture>, IDisposable
    {
        private readonly RestSessionFixture _session;
        private readonly IPrincipal _previous;

        public RestConnectorTests(RestSessionFixture session)
        {
            _session = session;
            // Each test instance enters the fixture's session here and restores the earlier
            // principal in Dispose, so the engine calls a test makes reach the SQLite database.
            _previous = _session.Enter();
        }

        public void Dispose()
        {
            // Put back even when the test failed, since xUnit disposes each test class instance
            // after its test.
            Thread.CurrentPrincipal = _previous;
        }

        /// <summary>
        /// A provider set up as the presets in FormSetupDefault do it (find-or-create by name), with a
        /// "Lists" group holding a GET method that reads customers and a "Create" group holding a POST
        /// method whose body template has {name}, {city} and {note} placeholders; saved to the database.
        /// </summary>
        private RestProvider SaveShopProvider(string providerName, Action<RestProvider> more = null)
        {
            // The Get...ByName calls find or create by name, so a second call with the same name
            // returns the same object, as MethodBodyTemplateKeepsObjectsNestedTwoDeep shows for
            // fields.
            var provider = new RestProvider { ProviderName = providerName };
            var lists = provider.GetGroupByName("Lists");
            var create = provider.GetGroupByName("Create");

            // Customers is the JSON return type of the GET method; its id, name and city fields
            // become the read's columns, in that order.
            var customers = provider.GetReturnTypeByName("Customers");
            customers.UpdateReturnType(ReturnFormat.json);
            customers.GetFieldByName("id").UpdateField(true);
            customers.GetFieldByName("name").UpdateField(true);
            customers.GetFieldByName("city").UpdateField(true);

            // With no condition, {region} takes the default, so reads ask for
            // "customers?region=all", the key the replies are queued under.
            var region = provider.GetParameterByName("Region");
            region.ParameterTechnicalName = "region";
            region.DefaultValue = "all";

            var read = provider.GetMethodByName("Get Customers");
            read.UpdateMethod(string.Empty, string.Empty, _session.BaseUrl + providerName + "/customers?region={region}", customers, "GET", true, false, "application/json", string.Empty);
            read.GetParameter(region);
            read.SetGroupAssociation(lists);

            var post = provider.GetMethodByName("Create Customer");
            // Of the three body fields, only name is mapped from a column; city's default is
            // "Unknown" and note's is empty, which the destination tests find in each posted body.
            post.GetFieldByName("name").UpdateField("Name", true, 1, string.Empty);
            post.GetFieldByName("city").UpdateField("City", false, 2, "Unknown");
            post.GetFieldByName("note").UpdateField("Note", false, 3, string.Empty);
            // Each {field} placeholder sits inside JSON quotes, yet a value holding quotes must
            // still give valid JSON, as the second record in SendCustomers checks.
            post.UpdateMethod("{\"name\":\"{name}\",\"city\":\"{city}\",\"note\":\"{note}\"}", "application/json", _session.BaseUrl + providerName + "/customers", customers, "POST", false, true, "application/json", string.Empty);
            post.SetGroupAssociation(create);
            // The caller's changes run before Save, so they are stored with the provider.
            if (more != null) more(provider);

            // Save must succeed, or the test fails before any read or send uses the provider.
            Assert.True(provider.Save());
            return provider;
        }

        /// <summary>A map made without its constructor (a new Map reads the stored setup record).</summary>
        private static Map NewMap(string id)
        {
            // GetUninitializedObject runs no constructor and no field initializers, so the three
            // lists are set here and every other field keeps its default.
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = id;
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            return map;
        }

        /// <summary>
        /// The map's Id is RESTIN, and its source names the provider, the Lists group and the Get
        /// Customers method, which RestDataSource looks up in the saved provider.
        /// </summary>
        private Map MapReadingCustomers(string providerName)
        {
            var map = NewMap("RESTIN");
            map.DataSource = new RestDataSource(map) { ProviderName = providerName, GroupName = "Lists", MethodName = "Get Customers" };
            return map;
        }

        [Fact]
        public void LoadConnectorsFindsRestConnectorWithItsSourceAndDestination()
        {
            var connector = Assert.Single(SessionFactory.GetConnectors().Connectors);

            Assert.Equal("PelroTec REST Connector", connector.Name);
            Assert.Contains(connector.DataSources, d => d.Type == typeof(RestDataSource) && d.Name == "REST Service Bulk Data Source");
            Assert.Contains(connector.Destinations, d => d.Type == typeof(RestDestination) && d.Name == "REST Service Destination");
        }

        [Fact]
        public void RestMapsJoinTheSessionMappings()
        {
            // The mapping callback the engine's session factory runs over its registered connectors.
            var mappings = (Action<MappingConfiguration>)typeof(WebSession).GetMethod("GetConnectorMappings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new WebSession(_session.Key), null);

            // Only a configuration is built and its mappings compiled; no session factory is made
            // from this connection string.
            var configuration = Fluently.Configure()
                .Database(MsSqlConfiguration.MsSql2005.ConnectionString("Server=127.0.0.1;Database=PelroTec"))
                .Mappings(mappings)
                .BuildConfiguration();
            configuration.BuildMappings();

            var entities = configuration.ClassMappings.Select(m => m.EntityName).ToList();
            Assert.Contains(typeof(RestProvider).FullName, entities);
            Assert.Contains(typeof(RestDataSource).FullName, entities);
            Assert.Contains(typeof(RestDestination).FullName, entities);
            Assert.Contains(typeof(RestMethodResultColumn).FullName, entities);
        }

        /// <summary>
        /// A body template built as the presets build it (find-or-create by name): asking again for
        /// a nested field finds it, an object two levels down keeps its properties, and an array
        /// after an object child still builds.
        /// </summary>
        [Fact]
        public void MethodBodyTemplateKeepsObjectsNestedTwoDeep()
        {
            // Builds order, customer, address and city, each nested in the one before, with a tags
            // array under order after the customer object.
            var method = new RestProvider().GetMethodByName("Create Order");
            var order = method.GetFieldByName("order");
            order.UpdateField("order", JObjectType.jobject);
            var customer = method.GetFieldByNameByParent("customer", order.FieldNo);
            customer.UpdateField("customer", JObjectType.jobject);
            var address = method.GetFieldByNameByParent("address", customer.FieldNo);
            address.UpdateField("address", JObjectType.jobject);
            method.GetFieldByNameByParent("city", address.FieldNo).UpdateField("city", JObjectType.jproperty);
            method.GetFieldByNameByParent("tags", order.FieldNo).UpdateField("tags", JObjectType.jarray);
            // The count taken here must not grow when customer is asked for again, which shows
            // that the second call found the field instead of adding one.
            var count = method.MethodFields.Count;

            Assert.Same(customer, method.GetFieldByNameByParent("customer", order.FieldNo));
            Assert.Equal(count, method.MethodFields.Count);
            // GetJsonString turns the fields into the body template text, which is parsed to find
            // where the placeholder sits.
            var body = JObject.Parse(method.GetJsonString(method));
            // A leaf's placeholder joins its path from the top with "___": order, customer,
            // address, city.
            Assert.Equal("{order___customer___address___city}", (string)body.SelectToken("$..address.city"));
        }

        [Fact]
        public void RestDataSourceReadsRowsFromTheServiceThroughTheMap()
        {
            SaveShopProvider("ShopRead");
            _session.Reply("GET /ShopRead/customers?region=all", 200,
                "[{\"id\":1,\"name\":\"Smith\",\"city\":\"Leeds\"},{\"id\":2,\"name\":\"Jones\",\"city\":\"York\"}]");
            var map = MapReadingCustomers("ShopRead");

            DataTable table;
            // Columns appear in the return type's field order, id, name, city, and each element of
            // the reply gives one row.
            Assert.True(map.ValidateDataSource(out table, true));

            Assert.Equal(new[] { "id", "name", "city" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("Jones", table.Rows[1]["name"]);
            Assert.Equal("York", table.Rows[1]["city"]);
        }

        /// <summary>
        /// A paged read asks for each page in turn, its Step placeholder filled with the page number,
        /// until the page count the replies give, and keeps the rows of every page.
        /// </summary>
        [Fact]
        public void RestDataSourceReadsEveryPageOfAPagedReply()
        {
            // The provider is changed for paging: its read URL is replaced, and the four paging
            // query parameters become parameters of the read method.
            SaveShopProvider("ShopPaged", provider =>
            {
                var read = provider.GetMethodByName("Get Customers");
                read.MethodUrl = _session.BaseUrl + "ShopPaged/customers?page={page}&size={size}";
                // Step fills {page} and Take fills {size}, both starting from "1"; the replies
                // show page 1 and then page 2, both with size 1.
                provider.GetQueryParameterByName(RestQueryParameter.QueryName.Step).UpdateParameter("1", "page", true);
                provider.GetQueryParameterByName(RestQueryParameter.QueryName.Take).UpdateParameter("1", "size", true);
                // total and pages are read from each record; with pages at 2, the read stops after
                // the second page.
                provider.GetQueryParameterByName(RestQueryParameter.QueryName.TotalPageRecords).UpdateParameter("", "total", true);
                provider.GetQueryParameterByName(RestQueryParameter.QueryName.NumberOfPages).UpdateParameter("", "pages", true);
                foreach (var parameter in provider.ProviderQueryParameters)
                    read.GetParameter(parameter);
                provider.GetReturnTypeByName("Customers").GetFieldByName("total").UpdateField(true);
                provider.GetReturnTypeByName("Customers").GetFieldByName("pages").UpdateField(true);
            });
            _session.Reply("GET /ShopPaged/customers?page=1&size=1", 200, "[{\"id\":1,\"name\":\"Smith\",\"city\":\"Leeds\",\"total\":2,\"pages\":2}]");
            _session.Reply("GET /ShopPaged/customers?page=2&size=1", 200, "[{\"id\":2,\"name\":\"Jones\",\"city\":\"York\",\"total\":2,\"pages\":2}]");
            var map = MapReadingCustomers("ShopPaged");

            DataTable table;
            // The rows of both pages end up in one table, in page order.
            Assert.True(map.ValidateDataSource(out table, true));

            Assert.Equal(new[] { "Smith", "Jones" }, table.Rows.Cast<DataRow>().Select(r => r["name"]).ToArray());
        }

        /// <summary>
        /// The customers' return type with a list of orders, each order's total read into the
        /// orders_total column.
        /// </summary>
        private static void CustomerOrders(RestProvider provider)
        {
            var customers = provider.GetReturnTypeByName("Customers");
            var orders = customers.GetFieldByName("orders");
            // orders is a list field, and its child total becomes the orders_total column: the
            // parent's name and the child's joined by an underscore.
            orders.UpdateField(false, RestReturnTypeGrouping.List);
            customers.GetFieldByNameByParent("total", orders.FieldNo).UpdateField(true);
        }

        /// <summary>
        /// A list field gives a row per element; a record without the list keeps its one row, and a
        /// list that is not an array fails the read instead of dropping the record.
        /// </summary>
        [Fact]
        public void RestDataSourceKeepsRecordsWithoutTheirListAndReportsAListThatIsNoArray()
        {
            SaveShopProvider("ShopOrders", CustomerOrders);
            _session.Reply("GET /ShopOrders/customers?region=all", 200,
                "[{\"id\":1,\"name\":\"Smith\",\"city\":\"Leeds\",\"orders\":[{\"total\":5},{\"total\":7}]},{\"id\":2,\"name\":\"Jones\",\"city\":\"York\"}]");
            var map = MapReadingCustomers("ShopOrders");

            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));

            // Worked through: the first record's two orders give two rows with totals 5 and 7, and
            // the second record, which has no orders, keeps one row with an empty total.
            Assert.Equal(new object[] { "Smith", "Smith", "Jones" }, table.Rows.Cast<DataRow>().Select(r => r["name"]).ToArray());
            Assert.Equal(new[] { "5", "7", "" }, table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["orders_total"])).ToArray());

            // An orders value that is a string is a list that is no array; Assert.Throws requires
            // exactly Exception, not a subclass.
            _session.Reply("GET /ShopOrders/customers?region=all", 200, "[{\"id\":2,\"name\":\"Jones\",\"city\":\"York\",\"orders\":\"none\"}]");
            Assert.Throws<Exception>(() => map.ValidateDataSource(out table, true));
        }

        /// <summary>
        /// The value script runs once on each value read, also for a record whose list is empty.
        /// </summary>
        [Fact]
        public void RestDataSourceValueScriptRunsOnceOnARecordWithAnEmptyList()
        {
            SaveShopProvider("ShopNoOrders", provider =>
            {
                CustomerOrders(provider);
                // The script returns each value it reads with "!" appended; the empty orders list
                // leaves orders_total as DBNull, with no "!".
                provider.GetReturnTypeByName("Customers").SpecialProcessingValues = "return _result + \"!\";";
            });
            _session.Reply("GET /ShopNoOrders/customers?region=all", 200, "[{\"id\":1,\"name\":\"Smith\",\"city\":\"Leeds\",\"orders\":[]}]");
            var map = MapReadingCustomers("ShopNoOrders");

            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));

            var row = Assert.Single(table.Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "1!", "Smith!", "Leeds!", DBNull.Value }, row.ItemArray);
        }

        /// <summary>
        /// A condition fills its parameter in the URL, and so does a parameter built from it.
        /// </summary>
        [Fact]
        public void RestDataSourceConditionFillsTheMethodParameterInTheUrl()
        {
            SaveShopProvider("ShopNorth", provider =>
            {
                var key = provider.GetParameterByName("Key");
                // Key's value is built from the template "k-{region}": with the condition's
                // region, north, it becomes k-north and fills {key} in the URL.
                key.UpdateParameter(true, "k-{region}", false, false, "key");
                var read = provider.GetMethodByName("Get Customers");
                read.GetParameter(key);
                read.MethodUrl += "&key={key}";
            });
            _session.Reply("GET /ShopNorth/customers?region=north&key=k-north", 200, "[{\"id\":7,\"name\":\"Brown\",\"city\":\"Hull\"}]");
            var map = MapReadingCustomers("ShopNorth");
            var source = (RestDataSource)map.DataSource;
            // The condition replaces the Region default, so the request asks for region=north
            // instead of all.
            source.Conditions.Add(new RestDataSourceCondition(source) { ParameterName = "Region", ParameterValue = "north" });

            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));

            Assert.Equal("Brown", table.Rows.Cast<DataRow>().Single()["name"]);
        }

        /// <summary>
        /// Picking another provider on a source or destination that has already read its provider
        /// switches it to the picked one.
        /// </summary>
        [Fact]
        public void SetRestProviderSwitchesFromAProviderAlreadyRead()
        {
            SaveShopProvider("ShopFirst");
            var other = SaveShopProvider("ShopSecond");
            // Reading RestProvider first loads ShopFirst, so the switch below starts from a
            // provider that has already been read.
            var source = new RestDataSource(NewMap("RESTIN")) { ProviderName = "ShopFirst" };
            var destination = new RestDestination(NewMap("RESTOUT")) { ProviderName = "ShopFirst" };
            Assert.Equal("ShopFirst", source.RestProvider.ProviderName);
            Assert.Equal("ShopFirst", destination.RestProvider.ProviderName);

            // The new provider is passed as its Id in text form; only the source's return value is
            // asserted.
            Assert.True(source.SetRestProvider(other.Id.ToString()));
            destination.SetRestProvider(other.Id.ToString());

            Assert.Equal("ShopSecond", source.RestProvider.ProviderName);
            Assert.Equal("ShopSecond", destination.RestProvider.ProviderName);
        }

        /// <summary>
        /// Reads the customers through a map whose destination is the provider's "Create" group, maps
        /// the source's name column onto the "Create Customer" method's name field, and makes the
        /// destination calls a map run makes, record by record; returns each record's send result.
        /// </summary>
        private List<SendEventArgs> SendCustomers(string providerName, bool useNull = false, Action<RestProvider> more = null)
        {
            SaveShopProvider(providerName, more);
            _session.Reply("GET /" + providerName + "/customers?region=all", 200,
                "[{\"id\":1,\"name\":\"Smith\",\"city\":\"Leeds\"},{\"id\":2,\"name\":\"Jo \\\"JJ\\\" Jones\",\"city\":\"York\"}]");
            var map = MapReadingCustomers(providerName);
            DataTable table;
            map.ValidateDataSource(out table, true);

            var destination = new RestDestination(map) { ProviderName = providerName, GroupName = "Create", UseNull = useNull };
            map.Destination = destination;
            var line = new MapLine(map) { Description = "Create Customer", TechnicalName = "Create_Customer", LineNumber = 1, Sequence = 1, Allowed = true };
            // The line's parameters come from the destination's defaults, and only name is then
            // bound to the source's name column.
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            var name = line.Parameters.Single(p => p.TechnicalName == "name");
            name.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "name"));

            var results = new List<SendEventArgs>();
            // The calls follow a map run: MapBegin once; for each record LineBegin,
            // LineParametersBegin, ParameterBegin, the column value, ParameterEnd,
            // LineParametersEnd and Send; then RunEnded once at the end.
            Assert.True(destination.HandleMapBegin());
            // The tenant made for the provider name is passed to every per-record call and to
            // Send.
            var tenant = destination.CreateDefinedDestinationTenant(providerName);
            for (var record = 0; record < table.Rows.Count; record++)
            {
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                /// <summary>
                /// Record numbers given to the destination are 1-based, so row 0 is record 1.
                /// </summary>
                destination.HandleLineParametersBegin(line, record + 1, tenant.Name);
                destination.HandleParameterBegin(name, record + 1, tenant.Name);
                destination.HandleParamterColumnValue(name, table.Rows[record], record + 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                destination.HandleParameterEnd(name, record + 1, tenant.Name);
                destination.HandleLineParametersEnd(line, record + 1, tenant.Name);
                /// <summary>
                /// Send posts the record's body and returns its result; the results are collected
                /// so each test can check every record.
                /// </summary>
                results.Add(destination.Send(tenant, record + 1, map));
            }
            destination.HandleRunEnded();
            return results;
        }

        [Fact]
        public void RestDestinationPostsEachRecordFromTheMethodTemplate()
        {
            var results = SendCustomers("ShopWrite");

            // No POST reply is queued, so each post gets the listener's default 200.
            Assert.All(results, r => Assert.True(r.Success, r.Error));
            var bodies = _session.Bodies("POST /ShopWrite/customers").Select(JObject.Parse).ToArray();
            // The names come back intact, including the escaped quotes of the second one.
            Assert.Equal(new[] { "Smith", "Jo \"JJ\" Jones" }, bodies.Select(b => (string)b["name"]).ToArray());
            // fields no column fills take their default value
            Assert.All(bodies, b => Assert.Equal("Unknown", (string)b["city"]));
            Assert.All(bodies, b => Assert.Equal("", (string)b["note"]));
        }

        [Fact]
        public void RestDestinationWithUseNullSendsNullForFieldsWithoutDefault()
        {
            // With UseNull, note, whose default is empty, is sent as JSON null, while city keeps
            // its default.
            SendCustomers("ShopNull", true);

            var body = JObject.Parse(_session.Bodies("POST /ShopNull/customers").First());
            Assert.Equal(JTokenType.Null, body["note"].Type);
            Assert.Equal("Unknown", (string)body["city"]);
        }

        [Fact]
        public void RestDestinationWithoutSuccessDefinitionCountsOnlyOkAsSent()
        {
            // Queued before SendCustomers, so this provider's posts are answered with 201.
            _session.Reply("POST /ShopCreated/customers", 201, "{\"created\":true}");

            var results = SendCustomers("ShopCreated");

            // Without a success definition the 201 reply does not count as sent, and the response
            // body becomes the error text.
            Assert.All(results, r => Assert.False(r.Success));
            Assert.Equal("{\"created\":true}", results[0].Error);
        }

        private static void EntryDefinition(RestProvider provider)
        {
            var definition = provider.GetDefinitionByName("Entry");
            definition.UpdateDefinition("Rest action failed : {0}");
            // Created counts as success; Conflict counts as failure with the message "Customer
            // refused{0}".
            definition.SetRestDefinitionItem(true, HttpStatusCode.Created, true, string.Empty, string.Empty);
            definition.SetRestDefinitionItem(true, HttpStatusCode.Conflict, false, "Customer refused{0}", string.Empty);
            // The definition applies through the Create Customer method, which is the one the
            // destination posts with.
            provider.GetMethodByName("Create Customer").SuccessDefinitionName = "Entry";
        }

        [Fact]
        public void RestDestinationSuccessDefinitionAcceptsTheStatusesItNames()
        {
            _session.Reply("POST /ShopDefined/customers", 201, "{\"created\":true}");

            // With the Entry definition, the same 201 now counts as success for every record.
            var results = SendCustomers("ShopDefined", false, EntryDefinition);

            Assert.All(results, r => Assert.True(r.Success, r.Error));
        }

        [Fact]
        public void RestDestinationSuccessDefinitionDecidesByStatus()
        {
            _session.Reply("POST /ShopRules/customers", 409, "{\"error\":\"duplicate\"}");

            var results = SendCustomers("ShopRules", false, EntryDefinition);

            Assert.False(results[0].Success);
            // Worked through: for 409, {0} is filled with " (409 - Conflict), " followed by the
            // body, while LongError holds the body alone.
            Assert.Equal("Customer refused (409 - Conflict), {\"error\":\"duplicate\"}", results[0].Error);
            Assert.Equal("{\"error\":\"duplicate\"}", results[0].LongError);
        }

        /// <summary>
        /// The Campaign Monitor preset's client-creation body names its fields as the API does.
        /// </summary>
        [Fact]
        public void CampaignMonitorPresetCreatesClientsWithTheApiFieldNames()
        {
            // The preset's button handler is private, so it is invoked by reflection with a null
            // sender; the provider it stores goes to this session's database.
            using (var form = new FormSetupDefault())
                typeof(FormSetupDefault).GetMethod("ButtonSetupCampaignM_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

            // Single by name: the preset must store exactly one provider with this name.
            var provider = EntityBase.GetList<RestProvider>().Single(p => p.ProviderName == "Campaign Monitor");
            var body = JObject.Parse(provider.GetMethodByName("Create Client").MethodBody);

            // The body's property names are compared in order, so the preset must keep this order
            // too.
            Assert.Equal(new[] { "CompanyName", "Country", "TimeZone" }, body.Properties().Select(p => p.Name).ToArray());
        }

        /// <summary>
        /// A REST method result column takes the list element its filter picks; an element without
        /// the filtered field is passed over.
        /// </summary>
        [Fact]
        public void RestMethodResultColumnPassesOverElementsWithoutTheFilteredField()
        {
            SaveShopProvider("ShopLookup");
            // The reply's first element lacks id, and the second has id 2.
            _session.Reply("GET /ShopLookup/customers?region=all", 200, "[{\"name\":\"Guest\"},{\"id\":2,\"name\":\"Jones\"}]");
            var map = NewMap("RESTCOL");
            map.Destination = new RestDestination(map) { ProviderName = "ShopLookup" };
            // The column reads name from the list element that the filter picks; the first element
            // has no id and is passed over, so the second element's name is returned.
            var column = new RestMethodResultColumn(map) { Name = "Customer", MethodName = "Get Customers", IsList = true, SelectToken = "name" };
            // The filter keeps only elements whose id token equals "2".
            column.ResultFilters.Add(new RestMethodResultColumnFilter(column) { SelectToken = "id", SelectValue = "2" });

            var value = column.GetColumnValue(null, new DataTable().NewRow(), null, new List<KeyValuePair<string, object>>(), string.Empty);

            Assert.Equal("Jones", value.ToString());
        }
    }
}
