/*
 * Runs the NAV and web service connectors through the same calls the engine makes. The NAV fixture
 * loads the NAV connector from a temporary folder into a session keyed by a Guid, starts a
 * NavServer on a free port with two pages and one company, and points the connector at it. Each
 * NAV test puts a principal carrying that key on its thread and restores the earlier principal
 * when it is disposed. The ASMX fixture runs an external web host process, and the web service
 * tests share the program database collection. Destinations are driven with the run's call order:
 * map begin, line and parameter begin/value/end calls, then Send.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using lanleRa.PelroTec.Connectors.Nav;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Security;
using System.Windows.Forms;
using NavStandIn;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The NAV connector loaded from a connectors folder as the engine loads it, in a session of its
    /// own (selected by a principal), pointed at the NAV web services stand-in (stubs/Nav) with a
    /// company CRONUS holding three customers. The page proxies are built in the script domain,
    /// rooted at the install folder (here: beside the tests, where the scripting part sits).
    /// </summary>
    public class NavSessionFixture : IDisposable
    {
        /// <summary>
        /// Links the test thread to this fixture's connectors. The factory is registered in
        /// SessionFactoryContainer under this key, and Enter puts the same value in the principal's
        /// ClientId.
        /// </summary>
        public readonly Guid Key = Guid.NewGuid();
        public readonly NavServer Server;
        public readonly MsNavConnector Connector;
        /// <summary>
        /// A unique folder per fixture instance, so repeated or concurrent runs never share
        /// connector files. Dispose deletes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "nav-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the install path
        /// before the constructor overwrites it, and Dispose puts it back.
        /// </summary>
        private readonly string _installPath = Setup.SetupInstallPath;

        public NavSessionFixture()
        {
            Directory.CreateDirectory(_folder);
            // ConnectorFactory loads connectors from a folder, so the NAV connector assembly is
            // copied in as the only file there.
            File.Copy(typeof(MsNavConnector).Assembly.Location, Path.Combine(_folder, "lanleRa.PelroTec.Connectors.Nav.dll"));
            var connectors = new ConnectorFactory(_folder);
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, connectors);
            // The folder holds just the one assembly, so Single expects exactly one connector and
            // throws on zero or several.
            Connector = (MsNavConnector)connectors.Connectors.Single();
            Setup.SetupInstallPath = AppDomain.CurrentDomain.BaseDirectory;

            // Binding to port 0 lets the OS choose a free port. The listener is stopped right
            // after reading the port, so NavServer can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new NavServer(port);
            // Both pages mark No as their key field. Balance is typed Decimal, which is why the
            // bulk read later yields a decimal value. The company holds three Customer records and
            // one Contact record.
            Server.Load(XElement.Parse(
                "<Nav><Page Name=\"Customer\"><Field Name=\"No\" Type=\"Code\" Key=\"true\" /><Field Name=\"Name\" /><Field Name=\"City\" /><Field Name=\"Balance\" Type=\"Decimal\" /></Page>" +
                "<Page Name=\"Contact\"><Field Name=\"No\" Type=\"Code\" Key=\"true\" /><Field Name=\"Name\" /><Field Name=\"City\" /></Page>" +
                "<Company Name=\"CRONUS\"><Customer No=\"C1\" Name=\"Smith\" City=\"Leeds\" Balance=\"12.5\" /><Customer No=\"C2\" Name=\"Jones\" City=\"York\" Balance=\"3\" />" +
                "<Customer No=\"C3\" Name=\"Brown\" City=\"Leeds\" Balance=\"0\" /><Contact No=\"K1\" Name=\"Dove\" City=\"Hull\" /></Company></Nav>"));
            Server.Start();
            // Page services are reached under this base as /Page/<service name>, as the setup
            // screen and proxy tests below show.
            Connector.ServiceUrl = string.Format("http://127.0.0.1:{0}/DynamicsNAV/WS", port);
            Connector.DefaultCompany = "CRONUS";
        }

        /// <summary>
        /// Changes the principal of the calling thread only. It returns the previous principal so
        /// the caller can restore it.
        /// </summary>
        public IPrincipal Enter()
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("nav-tests")) { ClientId = Key };
            return previous;
        }

        /// <summary>
        /// Stops the server before the install path is restored and the folder removed. An
        /// IOException while deleting is swallowed, so disposal still completes.
        /// </summary>
        public void Dispose()
        {
            Server.Dispose();
            Setup.SetupInstallPath = _installPath;
            try { Directory.Delete(_folder, true); }
            catch (IOException) { }
        }
    }

    /// <summary>
    /// xUnit shares one NavSessionFixture across every test in the class but builds a new instance
    /// of this class per test. The principal is therefore set and restored around each test.
    /// </summary>
    public class NavConnectorTests : IClassFixture<NavSessionFixture>, IDisposable
    {
        private readonly NavSessionFixture _session;
        private readonly IPrincipal _previous;

        public NavConnectorTests(NavSessionFixture session)
        {
            _session = session;
            _previous = _session.Enter();
        }

        public void Dispose()
        {
            Thread.CurrentPrincipal = _previous;
        }

        /// <summary>A map made without its constructor (a new Map reads the stored setup record).</summary>
        private static Map NewMap(string id)
        {
            // GetUninitializedObject also skips field initializers, so every collection the tests
            // touch is set here to avoid nulls. RuntimeVariables is left unset in this version.
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = id;
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            map.Variables = new List<MapVariable>();
            return map;
        }

        /// <summary>
        /// Reads one page of the company through a bulk data source filtered on City. The rows read
        /// are returned in table, and a failed validation fails the calling test.
        /// </summary>
        private static Map MapReading(string id, string page, string city, out DataTable table)
        {
            var map = NewMap(id);
            var source = new MsNavBulkDataSource(map) { ServiceName = page, Company = "CRONUS" };
            // The filter field is linked back to its source through MsNavBulkDataSource, as well
            // as being added to FilterFields.
            source.FilterFields.Add(new MsNavBulkDataSourceField { FieldName = "City", FieldValue = city, MsNavBulkDataSource = source });
            map.DataSource = source;
            Assert.True(map.ValidateDataSource(out table, true));
            return map;
        }

        [Fact]
        public void BulkDataSourceReadsThePageRecordsItsFiltersSelect()
        {
            DataTable table;
            MapReading("NAVIN", "Customer", "Leeds", out table);

            // The City filter selects the first and third customer records, and they come back in
            // the order the server holds them.
            Assert.Equal(new[] { "Smith", "Brown" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
            // The expected value is a boxed decimal, so this passes only if the Balance column
            // holds a decimal, as its Decimal field type implies.
            Assert.Equal(12.5m, table.Rows[0]["Balance"]);
        }
    
        /// <summary>
        /// Reads a contact through the map, maps its number, name and city onto the Customer page's
        /// main line and makes the destination calls a map run makes: the record is created in the
        /// company the tenant names.
        /// </summary>
        [Fact]
        public void DestinationCreatesARecordOnThePage()
        {
            DataTable table;
            var map = MapReading("NAVOUT", "Contact", "Hull", out table);
            var destination = new MsNavDestination(map) { ServiceName = "Customer" };
            map.Destination = destination;
            // The default lines include delete lines (ForDelete). The first line that is not a
            // delete line is the one that writes the record.
            var line = destination.HandleGetDefaultDestinationLines().First(l => !l.ForDelete);
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // Only No, Name and City get a column, and every other parameter of the line stays
            // unmapped.
            var mapped = line.Parameters.Where(p => new[] { "No", "Name", "City" }.Contains(p.TechnicalName)).ToList();
            foreach (var parameter in mapped)
                parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == parameter.TechnicalName));

            var tenant = destination.CreateDefinedDestinationTenant("CRONUS");
            // This follows the order of calls a map run makes for one record. Record number 1 and
            // the tenant's name are passed to every call.
            Assert.True(destination.HandleMapBegin());
            destination.HandleLineBegin(line, new[] { table.Rows[0] });
            destination.HandleLineParametersBegin(line, 1, tenant.Name);
            foreach (var parameter in mapped)
            {
                destination.HandleParameterBegin(parameter, 1, tenant.Name);
                destination.HandleParamterColumnValue(parameter, table.Rows[0], 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                destination.HandleParameterEnd(parameter, 1, tenant.Name);
            }
            destination.HandleLineParametersEnd(line, 1, tenant.Name);
            // A single Send delivers what the preceding calls collected for the tenant, and
            // Dispose follows only after it.
            var result = destination.Send(tenant, 1, map);
            destination.Dispose();

            Assert.True(result.Success, result.Error);
            // The contact's No was mapped onto the customer's No, so the new record is found under
            // K1. Single also asserts that it was created once.
            var created = _session.Server.Records("CRONUS", "Customer").Single(r => r["No"] == "K1");
            Assert.Equal("Dove", created["Name"]);
            Assert.Equal("Hull", created["City"]);
        }

        /// <summary>
        /// One run sends a delete message (by the record's Key) and then a create message: the
        /// create after the delete still reaches the page, so the customer is there again.
        /// </summary>
        [Fact]
        public void DestinationSendsTheMessagesAfterADelete()
        {
            DataTable table;
            // The York filter reads only the second customer, whose row feeds both lines.
            var map = MapReading("NAVDEL", "Customer", "York", out table);
            var destination = new MsNavDestination(map) { ServiceName = "Customer" };
            map.Destination = destination;
            var lines = destination.HandleGetDefaultDestinationLines();
            var tenant = destination.CreateDefinedDestinationTenant("CRONUS");
            Assert.True(destination.HandleMapBegin());
            // The delete line is handled before the write line, so its message comes first in the
            // one Send that follows.
            foreach (var line in new[] { lines.First(l => l.ForDelete), lines.First(l => !l.ForDelete) })
            {
                line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
                map.Lines.Add(line);
                destination.HandleLineParametersBegin(line, 1, tenant.Name);
                // The delete line maps only Key and the write line maps No, Name and City. Because
                // a Key column is found in map.Columns, the bulk source exposes each record's key
                // as a column.
                foreach (var parameter in line.Parameters.Where(p => (line.ForDelete ? new[] { "Key" } : new[] { "No", "Name", "City" }).Contains(p.TechnicalName)))
                {
                    parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == parameter.TechnicalName));
                    destination.HandleParameterBegin(parameter, 1, tenant.Name);
                    destination.HandleParamterColumnValue(parameter, table.Rows[0], 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                    destination.HandleParameterEnd(parameter, 1, tenant.Name);
                }
                destination.HandleLineParametersEnd(line, 1, tenant.Name);
            }
            var result = destination.Send(tenant, 1, map);
            destination.Dispose();

            Assert.True(result.Success, result.Error);
            // The second customer is present with its old name, so the create after the delete
            // took effect.
            Assert.Equal("Jones", _session.Server.Records("CRONUS", "Customer").Single(r => r["No"] == "C2")["Name"]);
        }

        /// <summary>
        /// The setup screens the engine opens by name for the NAV data source and destination: the
        /// data source screen lists the companies and page services of the NAV system.
        /// </summary>
        [Fact]
        public void SetupScreensOpenByName()
        {
            var assembly = typeof(MsNavConnector).Assembly;
            var map = NewMap("NAVSCREENS");
            var source = new MsNavBulkDataSource(map) { ServiceName = "Customer", Company = "CRONUS" };
            using (var form = source.GetSetupUI(assembly, true))
            {
                // Showing the form raises its Load handling, which fills the combo boxes from the
                // NavServer before they are read.
                form.Show();
                Assert.Equal("FormMsNavBulkDataSource", form.GetType().Name);
                Assert.Equal(new object[] { "CRONUS" }, ((ComboBox)form.Controls.Find("cmbCompany", true).Single()).Items.Cast<object>());
                // The services appear in the order the pages are declared in the loaded XML.
                Assert.Equal(new object[] { "Customer", "Contact" }, ((ComboBox)form.Controls.Find("cmbService", true).Single()).Items.Cast<object>());
                // The URL shown is the connector's ServiceUrl followed by /Page/ and the selected
                // service.
                Assert.EndsWith("/DynamicsNAV/WS/Page/Customer", form.Controls.Find("txtServiceUrl", true).Single().Text);
            }
            using (var form = new MsNavDestination(map).GetSetupUI(assembly))
            {
                form.Show();
                Assert.Equal("FormMsNavDestination", form.GetType().Name);
            }
        }

        /// <summary>
        /// A page proxy that cannot be made (here the install folder holds the loader and the connector
        /// but not the scripting part that makes the proxy) reports why instead of giving no proxy.
        /// </summary>
        [Fact]
        public void ProxyThatCannotBeMadeReportsWhy()
        {
            var folder = Path.Combine(Path.GetTempPath(), "nav-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The temporary folder gets only the remote loader and connector assemblies, and it
            // becomes the install path for this test alone.
            foreach (var assembly in new[] { typeof(lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory).Assembly, typeof(DynamicProxyHelper).Assembly })
                File.Copy(assembly.Location, Path.Combine(folder, Path.GetFileName(assembly.Location)));
            var installPath = Setup.SetupInstallPath;
            Setup.SetupInstallPath = folder;
            var helper = new DynamicProxyHelper(0, "Customer", _session.Connector.ServiceUrl + "/Page/Customer", false, false, "", "", "", 1);
            try
            {
                // DynAssembly is read lazily inside the lambda, so building the proxy happens here
                // and its failure surfaces as the thrown exception.
                Assert.ThrowsAny<Exception>(() => helper.DynAssembly);
            }
            finally
            {
                // The helper is disposed, the install path restored and the folder deleted whether
                // or not the assertion passed.
                helper.Dispose();
                Setup.SetupInstallPath = installPath;
                Directory.Delete(folder, true);
            }
        }
    }
}

namespace lanleRa.PelroTec.Tests
{
    using lanleRa.PelroTec.Connectors.Generic;
    using lanleRa.PelroTec.Connectors.WebService;
    using lanleRa.PelroTec.RemoteLoader;

    /// <summary>
    /// The program's own ASMX service (Webservice, PelroTec.asmx) served from its folder by the web host
    /// stand-in on a free port; its WSDL is what the web service connector's proxies are built from.
    /// </summary>
    public class AsmxSiteFixture : IDisposable
    {
        public readonly string Url;
        private readonly System.Diagnostics.Process _host;

        public AsmxSiteFixture()
        {
            // Walks up from the test output folder until a folder with stubs/WebHost is found. If
            // none exists, GetDirectoryName eventually returns null and Path.Combine throws.
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WebHost")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Single requires exactly one executable in the host's build output folder.
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "net48"), "*.exe").Single();
            // The host serves the program's web service folder on the probed port. UseShellExecute
            // is false so the process can be started directly and killed later.
            _host = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                string.Format("\"{0}\" --root \"{1}\" --port {2}", exe, Path.Combine(root, "lanleRa.PelroTec.Webservice"), port)) { UseShellExecute = false });
            Url = string.Format("http://127.0.0.1:{0}/PelroTec.asmx", port);
            // Polls the WSDL until the host answers. Attempts 0 through 151 are made with 200 ms
            // sleeps between them, roughly 30 seconds in all, and then the last WebException is
            // rethrown.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    using (var client = new WebClient())
                        client.DownloadString(Url + "?wsdl");
                    break;
                }
                catch (WebException)
                {
                    if (tries > 150) throw;
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Kills the host only if it is still running, then waits so it is gone before the next
        /// fixture binds a port.
        /// </summary>
        public void Dispose()
        {
            if (!_host.HasExited)
                _host.Kill();
            _host.WaitForExit();
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection share its ProgramDatabaseFixture and do not run in
    /// parallel with each other.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class WebServiceConnectorTests : IClassFixture<AsmxSiteFixture>
    {
        private readonly ProgramDatabaseFixture _database;
        private readonly AsmxSiteFixture _site;
        private readonly string _proxies;

        /// <summary>
        /// The connectors folder that the setup config names holds the web service, NAV and Generic
        /// connectors when the session's factory is built (as in an install folder); the web service
        /// connector writes its proxies into its DLL folder.
        /// </summary>
        public WebServiceConnectorTests(ProgramDatabaseFixture database, AsmxSiteFixture site)
        {
            _database = database;
            _site = site;
            var connectors = Path.Combine(database.InstallFolder, "Connectors");
            // Only the first instance that finds no web service connector copies the three
            // assemblies, overwriting earlier copies. It then drops the cached factory for the
            // connection string, so CreateSession builds a new one that loads them from the
            // folder.
            if (SessionFactory.GetConnectors().FindConnector(typeof(WebServiceConnector).FullName) == null)
            {
                foreach (var assembly in new[] { typeof(WebServiceConnector).Assembly, typeof(MsNavConnector).Assembly, typeof(GenericConnector).Assembly })
                    File.Copy(assembly.Location, Path.Combine(connectors, Path.GetFileName(assembly.Location)), true);
                var connection = SessionFactory.GetSetup().ConnectionString;
                SessionFactoryContainer.SessionFactoryCache.Remove(connection);
                Setup.CreateSession(Setup.SetupConnectorPath, connection);
            }
            _proxies = Path.Combine(database.InstallFolder, "Proxies");
            Directory.CreateDirectory(_proxies);
            // The connector is a shared instance, so it is cleared for each test and pointed at
            // the install folder's Proxies folder.
            WebServiceConnector.Instance.ClearInstance();
            WebServiceConnector.Instance.DllFilePath = _proxies;
        }

        /// <summary>The script domain as the setup screens make it, rooted beside the program.</summary>
        private static RemoteLoaderFactory ScriptDomainFactory()
        {
            // Creates a new AppDomain whose base is the test output folder.
            // CreateInstanceAndUnwrap returns a proxy to a RemoteLoaderFactory living in that
            // domain.
            var domain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            return (RemoteLoaderFactory)domain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
        }

        /// <summary>
        /// Same as the NAV tests' helper, except that RuntimeVariables is set too.
        /// </summary>
        private static Map NewMap(string id)
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = id;
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            map.Variables = new List<MapVariable>();
            map.RuntimeVariables = new List<GlobalVariable>();
            return map;
        }

        [Fact]
        public void EngineLoadsBothConnectorsFromTheConnectorsFolder()
        {
            var connectors = SessionFactory.GetConnectors();
            // Connectors are looked up by full type name, and IsType requires the exact type, not
            // a subclass.
            var webService = Assert.IsType<WebServiceConnector>(connectors.FindConnector(typeof(WebServiceConnector).FullName));
            var nav = Assert.IsType<MsNavConnector>(connectors.FindConnector(typeof(MsNavConnector).FullName));
            Assert.Contains(webService.DataSources, d => d.Type == typeof(WebServiceQueryDataSource));
            Assert.Contains(webService.Destinations, d => d.Type == typeof(WsDestinationBase));
            Assert.Contains(nav.DataSources, d => d.Type == typeof(MsNavBulkDataSource));
            Assert.Contains(nav.Destinations, d => d.Type == typeof(MsNavDestination));
        }

        /// <summary>
        /// A data source setup made as the setup screen makes it (the proxy built from the WSDL into
        /// the DLL folder, the chosen method, the proxy's bytes) and saved; the query data source that
        /// names it calls the operation when the map reads it.
        /// </summary>
        [Fact]
        public void QueryDataSourceReturnsTheRowsOfAnOperation()
        {
            var path = Path.Combine(_proxies, "WHOAMI.dll");
            // The last argument is where the proxy assembly is written. The same file's bytes are
            // stored with the setup below.
            var proxy = ScriptDomainFactory().CreateWebProxy(new object[] { _site.Url + "?wsdl", true, false, string.Empty, string.Empty, path });
            // Only the SOAP endpoint's TestCurrentUser operation is used. First throws if the WSDL
            // does not offer it.
            var method = ((IList<WebServiceMethod>)proxy.Invoke("GetWebServiceMethods", null)).First(m => m.EndpointName == "PelroTecSoap" && m.MethodName == "TestCurrentUser");
            // Copies the chosen method's endpoint, name, return type, client name and binding into
            // the setup, then stores it under the id the query data source names.
            new WebServiceDataSourceSetup
            {
                Id = "WHOAMI", Url = _site.Url + "?wsdl", IgnoreWsdlErrors = true, EndpointName = method.EndpointName, MethodName = method.MethodName, MethodReturnType = method.MethodReturnType,
                ProxyClientName = method.ProxyClientName, BindingType = method.Binding, MaxTimeOutMins = 1, DllFile = File.ReadAllBytes(path), Password = "secret"
            }.Save();
            // The password is stored encrypted.
            Assert.NotEqual("secret", EntityBase.ReturnSQLResults("select Password from WebServiceDataSourceSetup where WebServiceDataSourceSetupId = 'WHOAMI'")[0]);

            var map = NewMap("WSIN");
            // The data source finds its stored setup through DataSourceName. The operation takes
            // no parameters, so the list is empty.
            map.DataSource = new WebServiceQueryDataSource(map) { DataSourceName = "WHOAMI", Parameters = new List<DataSourceParameter>() };
            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));

            // The host process was started by this test process, so the operation reports the
            // current Windows account name as its single value.
            Assert.Equal(WindowsIdentity.GetCurrent().Name, (string)Assert.Single(table.Rows.Cast<DataRow>())[0]);

            // Stored proxy bytes that do not load report why, not a null reference.
            var broken = new RemoteLoaderHelper(new byte[] { 1, 2, 3 });
            // Three bytes are not an assembly image. The innermost exception of the failure is
            // therefore a BadImageFormatException.
            Assert.IsType<BadImageFormatException>(Assert.ThrowsAny<Exception>(() => broken.CallMethod("GetEnums", "T", "T")).GetBaseException());
            broken.Dispose();
        }

        /// <summary>
        /// Searches all nested controls. Single throws unless exactly one control has the name.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The destination setup screen builds the service's proxy from the WSDL and stores the
        /// chosen operation with its lines (a string reply counts as the error text). Records read
        /// from an XML file go through the calls a map run makes for each document; the service's
        /// replies show the mapped map id and data reached the operation.
        /// </summary>
        [Fact]
        public void DestinationCallsTheOperationWithMappedValues()
        {
            using (var form = new FormWebServiceMaint())
            {
                form.Show();
                Find<TextBox>(form, "txtName").Text = "RUNWITHDATA";
                Find<TextBox>(form, "txtUrl").Text = _site.Url + "?wsdl";
                Find<CheckBox>(form, "chkIgnoreErrors").Checked = true;
                // Connect reads the WSDL and fills the method list. Each entry reads "endpoint -
                // method", and Save then stores the chosen method.
                Find<Button>(form, "btnConnect").PerformClick();
                var methods = Find<ComboBox>(form, "cmbMethod");
                methods.SelectedIndex = methods.Items.IndexOf("PelroTecSoap - RunMapWithDataTable");
                Find<Button>(form, "btnSave").PerformClick();
            }
            var service = EntityBase.GetFirstByQuery<WsService>("from WsService where WebServiceName = 'RUNWITHDATA'");
            // The reloaded service gets its return type and password, and the second read-back
            // shows the password decrypts to what was typed.
            service.DestinationReturnType = new StringReturnType { WsService = service, UseStringAsError = 0 };
            service.Password = "secret";
            Assert.True(service.Save());
            // Stored encrypted, read back as typed.
            Assert.NotEqual("secret", EntityBase.ReturnSQLResults("select Password from WsService where WebServiceName = 'RUNWITHDATA'")[0]);
            Assert.Equal("secret", EntityBase.GetFirstByQuery<WsService>("from WsService where WebServiceName = 'RUNWITHDATA'").Password);

            var file = Path.Combine(_proxies, "runs.xml");
            // The Data values are XML text stored as element content, so XElement escapes them.
            // The first record has an empty map id and the second an empty data set.
            File.WriteAllText(file, new XElement("Runs",
                new XElement("Run", new XElement("MapId", string.Empty), new XElement("Data", "<NewDataSet><Order><Id>1</Id></Order></NewDataSet>")),
                new XElement("Run", new XElement("MapId", "ORDERS"), new XElement("Data", "<NewDataSet />"))).ToString());
            var map = NewMap("WSOUT");
            map.DataSource = new XmlDataSource(map) { Path = file };
            DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));
            var destination = new WsDestinationBase(map) { WsServiceName = "RUNWITHDATA" };
            map.Destination = destination;
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            foreach (var parameter in line.Parameters)
                parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == (parameter.Name == "mapId" ? "MapId" : "Data")));

            var tenant = destination.HandleGetDefaultTenants(0).Single();
            var replies = new List<string>();
            // Each record gets its own HandleMapBegin and Send, with 1-based record numbers. The
            // run is ended once after the loop.
            for (var record = 0; record < table.Rows.Count; record++)
            {
                Assert.True(destination.HandleMapBegin());
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                destination.HandleLineParametersBegin(line, record + 1, tenant.Name);
                foreach (var parameter in line.Parameters)
                {
                    Assert.True(destination.HandleParameterBegin(parameter, record + 1, tenant.Name));
                    destination.HandleParamterColumnValue(parameter, table.Rows[record], record + 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                    destination.HandleParameterEnd(parameter, record + 1, tenant.Name);
                }
                destination.HandleLineParametersEnd(line, record + 1, tenant.Name);
                var result = destination.Send(tenant, record + 1, map);
                /// <summary>
                /// With a string reply treated as error text, each reply makes the send fail and
                /// comes back in result.Error.
                /// </summary>
                Assert.False(result.Success);
                replies.Add(result.Error);
            }
            destination.HandleRunEnded();

            // Record 1 lacks a map id. Record 2 carries a map id but a data set that fails
            // validation.
            Assert.Equal(new[] { "PelroTec Webservice : The map id was not passed in.", "PelroTec Webservice : Data could not be validated" }, replies);

            // A reply map saved twice links to the service once, and deleting it removes the link.
            var reply = new WebDestinationDataSource(NewMap("WSREPLY")) { WebDestinationName = "RUNWITHDATA" };
            reply.HandleFinalization(DataSourceBase.FinalizationEvent.Save);
            reply.HandleFinalization(DataSourceBase.FinalizationEvent.Save);
            // The second Save must not add a second link. After the delete, the service is read
            // from the store again to check the link is gone.
            Assert.Single(reply.WsService.ChildMaps, l => l.MapId == "WSREPLY");
            reply.HandleFinalization(DataSourceBase.FinalizationEvent.Delete);
            Assert.DoesNotContain(EntityBase.GetFirstByQuery<WsService>("from WsService where WebServiceName = 'RUNWITHDATA'").ChildMaps, l => l.MapId == "WSREPLY");
        }

        /// <summary>
        /// A service with return lines whose operation returns nothing (a void ASMX method, served
        /// from a folder of its own) reports the send as a success.
        /// </summary>
        [Fact]
        public void DestinationWithReturnLinesSendsToAVoidOperation()
        {
            var folder = Path.Combine(Path.GetTempPath(), "PelroTecVoid." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Writes a one-method ASMX service whose Touch operation takes a string and returns
            // nothing. The host serves it from this folder on a port of its own.
            File.WriteAllText(Path.Combine(folder, "Ping.asmx"), "<%@ WebService Language=\"C#\" Class=\"Ping\" %>\nusing System.Web.Services;\n" +
                "[WebService(Namespace = \"http://tempuri.org/\")]\npublic class Ping : WebService { [WebMethod] public void Touch(string text) { } }\n");
            var port = WebServiceTests.FreePort();
            var host = WebServiceTests.Start(Path.Combine(WebServiceTests.Root(), "stubs", "WebHost"), "--root \"{0}\" --port {1}", folder, port);
            try
            {
                var url = string.Format("http://127.0.0.1:{0}/Ping.asmx?wsdl", port);
                // The first item of the reply must be 200 OK, so the WSDL is served before the
                // form connects to it.
                Assert.Equal(HttpStatusCode.OK, WebServiceTests.Send(url).Item1);
                using (var form = new FormWebServiceMaint())
                {
                    form.Show();
                    Find<TextBox>(form, "txtName").Text = "VOIDRETURN";
                    Find<TextBox>(form, "txtUrl").Text = url;
                    Find<CheckBox>(form, "chkIgnoreErrors").Checked = true;
                    Find<Button>(form, "btnConnect").PerformClick();
                    var methods = Find<ComboBox>(form, "cmbMethod");
                    methods.SelectedIndex = methods.Items.IndexOf("PingSoap - Touch");
                    Find<Button>(form, "btnSave").PerformClick();
                }
                var service = EntityBase.GetFirstByQuery<WsService>("from WsService where WebServiceName = 'VOIDRETURN'");
                // The service gets one return line on the Touch operation, so a reply is expected
                // from an operation that returns nothing.
                service.ReturnLines.Add(new ReturnLine { WsService = service, EnpointName = "PingSoap", MethodName = "Touch", PropertyName = "Text", PropertyType = "System.String", AddColumn = true, NodeId = 1 });
                Assert.True(service.Save());

                var file = Path.Combine(folder, "touch.xml");
                // One record whose Text is "a". Every parameter of the line is bound to that Text
                // column.
                File.WriteAllText(file, new XElement("Touches", new XElement("Touch", new XElement("Text", "a"))).ToString());
                var map = NewMap("WSVOID");
                map.DataSource = new XmlDataSource(map) { Path = file };
                DataTable table;
                Assert.True(map.ValidateDataSource(out table, true));
                var destination = new WsDestinationBase(map) { WsServiceName = "VOIDRETURN" };
                map.Destination = destination;
                var line = destination.HandleGetDefaultDestinationLines().Single();
                line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
                map.Lines.Add(line);
                foreach (var parameter in line.Parameters)
                    parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Text"));

                var tenant = destination.HandleGetDefaultTenants(0).Single();
                Assert.True(destination.HandleMapBegin());
                destination.HandleLineBegin(line, new[] { table.Rows[0] });
                destination.HandleLineParametersBegin(line, 1, tenant.Name);
                foreach (var parameter in line.Parameters)
                {
                    Assert.True(destination.HandleParameterBegin(parameter, 1, tenant.Name));
                    destination.HandleParamterColumnValue(parameter, table.Rows[0], 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                    destination.HandleParameterEnd(parameter, 1, tenant.Name);
                }
                destination.HandleLineParametersEnd(line, 1, tenant.Name);
                var result = destination.Send(tenant, 1, map);
                destination.HandleRunEnded();

                // Send must succeed even though the operation returns nothing for the return line
                // to read.
                Assert.True(result.Success, result.Error);
            }
            finally
            {
                // The host is stopped and the temporary service folder deleted whether or not the
                // test passed.
                if (!host.HasExited)
                    host.Kill();
                host.WaitForExit();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Deleting a derived class entry or a list item of a service property keeps the property.
        /// </summary>
        [Fact]
        public void DeletingAPropertyDerivedClassOrListItemKeepsTheProperty()
        {
            // The derived class entry and the list item both point at the same property, which is
            // never saved on its own. Finding it by Id afterwards shows it outlived both deletes.
            var property = new WsProperty { Name = "Shape", PropertyType = "Shape" };
            var derived = new WsPropertyDerivedClass { BaseClassName = "Circle", WsProperty = property };
            var item = new WsPropertyListItem { Value = "Red", WsProperty = property };
            Assert.True(derived.Save());
            Assert.True(item.Save());

            Assert.True(derived.Delete());
            Assert.True(item.Delete());
            Assert.NotNull(EntityBase.Get<WsProperty>(property.Id));
        }

        /// <summary>
        /// The return screen's Delete, confirmed for a service no map uses, closes the screen and
        /// leaves the service without return lines.
        /// </summary>
        [Fact]
        public void ReturnScreenDeleteClearsTheReturnLines()
        {
            var service = new WsService { WebServiceName = "UNUSEDRETURN" };
            using (var form = new FormDestinationHandleReturn(service, new WebServiceMethod { EndpointName = "Soap", MethodName = "Echo", MethodReturnType = "System.String" }, null))
            {
                form.Show();
                // btnDelete is a private field of the form, so it is read through reflection to
                // click it.
                var delete = (DevExpress.XtraBars.BarItem)typeof(FormDestinationHandleReturn).GetField("btnDelete", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

                // Exactly one message box, the removal question, is shown and closed by
                // AnswerMessageBoxes. The form is then expected to be hidden.
                Assert.Equal(new[] { "Are you sure you want to remove this return object for the web service destination?" }, AnswerMessageBoxes(delete.PerformClick));
                Assert.False(form.Visible);
            }
            Assert.Empty(service.ReturnLines);
        }

        /// <summary>
        /// Runs the action and closes each message box it shows; returns their texts.
        /// </summary>
        private static List<string> AnswerMessageBoxes(Action action)
        {
            // A Windows Forms timer ticks on the UI thread's message loop. A modal box shown by
            // the action keeps that loop running, so ticks fire while the action is blocked.
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Each tick looks for an open form of type MessageBoxForm. It reads the box's
                    // private text field and closes the box, which ends the modal wait.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                    box.Close();
                };
                timer.Start();
                // The timer is disposed once the action returns. If the action shows no box, the
                // returned list is empty.
                action();
            }
            return texts;
        }

        /// <summary>
        /// The setup screens the engine opens by name for the connector's data sources and
        /// destination, and the connector's own setup screen, open on new objects.
        /// </summary>
        [Fact]
        public void SetupScreensOpenByName()
        {
            var assembly = typeof(WebServiceConnector).Assembly;
            var map = NewMap("WSSCREENS");
            // Six forms are built. The last two name a service that does not exist, and they must
            // still open without a message.
            var forms = new[]
            {
                new WebServiceQueryDataSource(map).GetSetupUI(assembly, true),
                new WebDestinationDataSource(map).GetSetupUI(assembly, true),
                new WsDestinationBase(map).GetSetupUI(assembly),
                WebServiceConnector.Instance.GetSetupForm(assembly),
                // a new map whose destination names a service that was deleted
                new WsDestinationBase(map) { WsServiceName = "DELETED" }.GetSetupUI(assembly),
                // a reply source that names a service that was deleted
                new WebDestinationDataSource(map) { WebDestinationName = "DELETED" }.GetSetupUI(assembly, false)
            };
            foreach (var form in forms)
            {
                // Each form is shown under AnswerMessageBoxes, so any message box would be
                // recorded and closed. The Empty assertion requires none.
                Assert.Empty(AnswerMessageBoxes(form.Show));
                Assert.True(form.Visible);
                form.Close();
            }
            // The expected type names follow the order of the forms array.
            Assert.Equal(new[] { "FormWebServiceQueryDataSource", "FormWebDestinationDataSource", "FormWsDestinationBase", "FormWebServiceConnector", "FormWsDestinationBase", "FormWebDestinationDataSource" },
                forms.Select(f => f.GetType().Name));
        }

        /// <summary>
        /// The data source setup screen refuses to save a setup without a url, with the installed
        /// message its save names.
        /// </summary>
        [Fact]
        public void DataSourceSetupWithoutUrlIsRefused()
        {
            using (var form = new FormWebServiceDataSourceSetup())
            {
                form.Show();
                // typed into the name box, which has the focus
                Find<DevExpress.XtraEditors.ButtonEdit>(form, "txtName").Controls.OfType<TextBox>().Single().Text = "NOURL";
                // Setting Text does not move focus, so the name box's Leave handler is invoked
                // through reflection, as leaving the box would do.
                typeof(FormWebServiceDataSourceSetup).GetMethod("txtName_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                var save = (DevExpress.XtraBars.BarItem)typeof(FormWebServiceDataSourceSetup).GetField("btnSave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

                // Save without a URL shows exactly one message, with the required-fields text.
                Assert.Equal(new[] { "Please enter all required Fields." }, AnswerMessageBoxes(save.PerformClick));
            }
            // Nothing is stored under the typed name after the refused save.
            Assert.Null(EntityBase.Get<WebServiceDataSourceSetup>("NOURL"));
        }
    }
}
