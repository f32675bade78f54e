using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Connectors.Nav;
using lanleRa.PelroTec.Connectors.WebService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.TaskScheduler;
using lanleRa.PelroTec.RemoteLoader;
using NavStandIn;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The programs started from a copy of their folder as the build lays it out (the setup config,
    /// the connectors with what they use in Connectors, the script domain's assemblies beside the
    /// program), the copy's setup config pointed at the ProgramDatabase fixture's stand-in.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class InstallFolderTests : IClassFixture<AsmxSiteFixture>
    {
        private readonly ProgramDatabaseFixture _database;
        private readonly AsmxSiteFixture _site;

        public InstallFolderTests(ProgramDatabaseFixture database, AsmxSiteFixture site)
        {
            _database = database;
            _site = site;
        }

        /// <summary>
        /// A copy of the part's build folder; its setup config names the copy and the stand-in.
        /// </summary>
        private string ProgramFolder(string part)
        {
            var build = Path.Combine(WebServiceTests.Root(), part, "bin", "Debug", "net48");
            var folder = Path.Combine(_database.InstallFolder, part);
            foreach (var directory in Directory.GetDirectories(build, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(folder + directory.Substring(build.Length));
            foreach (var file in Directory.GetFiles(build, "*", SearchOption.AllDirectories))
                File.Copy(file, folder + file.Substring(build.Length), true);
            var config = new AppConfigHelper(Path.Combine(folder, "lanleRa.PelroTec.Setup.config"));
            config.SetAppSettingsValue("ScEngineLocation", folder);
            config.SetEncryptedValue(true, "SqlServer", new AppConfigHelper(Path.Combine(_database.InstallFolder, "lanleRa.PelroTec.Setup.config")).GetEncryptedValue("SqlServer"));
            config.SaveConfig();
            return folder;
        }

        /// <summary>
        /// The entries the program wrote to its event log (MONO_EVENTLOG_TYPE), oldest first.
        /// </summary>
        private static List<string> Events(string folder)
        {
            return !Directory.Exists(folder) ? new List<string>() : Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories)
                .OrderBy(f => File.GetLastWriteTime(f)).Select(File.ReadAllText).ToList();
        }

        private static Process Start(string folder, string command, string events)
        {
            var start = new ProcessStartInfo(command.Split(' ')[0], command.Substring(command.IndexOf(' ') + 1)) { UseShellExecute = false, WorkingDirectory = folder };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + events;
            return Process.Start(start);
        }

        /// <summary>
        /// Maps of the test process's session are built with the Generic connector mapped.
        /// </summary>
        private void OpenWithGenericConnector()
        {
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
        }

        /// <summary>
        /// RunMapConsole runs a C# map whose customer is a calculated column, with a pre-task script: both compile
        /// in the script domain rooted at its folder with the script namespaces of the database's
        /// catalogue, and the run stops at the registration check. A pre-task that does not compile
        /// stops the run with the compiler's message.
        /// </summary>
        [Fact]
        public void RunMapConsoleCompilesTheMapScriptsInItsFolder()
        {
            OpenWithGenericConnector();
            var folder = ProgramFolder("lanleRa.PelroTec.RunMapConsole");
            foreach (var task in new[] { "SCRIPTMAP:return DateTime.Now.Year > 2000;", "SCRIPTBAD:return DateTime.Now.Year >;" })
            {
                var id = task.Substring(0, task.IndexOf(':'));
                var data = Path.Combine(folder, id);
                Directory.CreateDirectory(data);
                var map = RunMapTests.OrdersToXmlFileMap(id, data);
                map.ScriptLanguage = Map.ScriptOptions.CSharp;
                var column = new CalculationColumn { Map = map, Name = "CUSTOMERCODE", ReturnType = CalculationColumn.ReturnTypes.String.ToString(), Code = "return fn.CONCATENATE2(\"North\", \"-7\");" };
                map.Columns.Add(column);
                map.Lines[0].Parameters[1].ColumnSetting = new ColumnSetting(map.Lines[0], column);
                map.Tasks.Add(new TaskScript(map, TaskBase.TaskTypes.MapPre) { TaskName = "Load", Enable = true, Code = task.Substring(id.Length + 1) });
                Assert.True(map.Save(true));
            }

            var events = Path.Combine(folder, "Events");
            foreach (var id in new[] { "SCRIPTMAP", "SCRIPTBAD" })
                using (var run = Start(folder, "mono lanleRa.PelroTec.RunMapConsole.exe " + id, events))
                    Assert.True(run.WaitForExit(300000));

            var entries = Events(events);
            Assert.Contains(entries, e => e.Contains("SCRIPTBAD: ") && e.Contains("Unexpected symbol"));
            Assert.Contains(entries, e => e.Contains("PelroTec RunMapConsole : Could not run map SCRIPTMAP"));
            Assert.DoesNotContain(entries, e => e.Contains("SCRIPTMAP: ") || e.Contains("Invalid Image"));
        }

        private static void WaitFor(string events, string text, int seconds)
        {
            for (var waited = 0; !Events(events).Any(e => e.Contains(text)); waited++)
            {
                Assert.True(waited < seconds * 5, "No event log entry " + text + " in: " + string.Join(Environment.NewLine, Events(events)));
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// WindowsService under mono-service: a stored XML file to XML file map on an active, due schedule runs at
        /// the scheduler's first tick (a minute after the start), and a file dropped into the folder of
        /// a real-time folder map is picked up and its map run; both runs stop at the registration check.
        /// </summary>
        [Fact]
        public void WindowsServiceRunsScheduledAndFolderMaps()
        {
            OpenWithGenericConnector();
            var folder = ProgramFolder("lanleRa.PelroTec.WindowsService");
            var data = Path.Combine(folder, "SCHEDULEDMAP");
            Directory.CreateDirectory(data);
            Assert.True(RunMapTests.OrdersToXmlFileMap("SCHEDULEDMAP", data).Save(true));
            Assert.True(new ScheduleMaster { Id = "SCHEDULEDMAP", Active = true, NextRunDateTime = DateTime.Now.AddMinutes(-1), Trigger = new DailyTrigger(8, 0, 1) }.Save());
            var template = Path.Combine(folder, "FOLDERMAP");
            var inbox = Path.Combine(template, "Inbox");
            Directory.CreateDirectory(inbox);
            var map = RunMapTests.OrdersToXmlFileMap("FOLDERMAP", template);
            map.DataSource = new FolderDataSource(map)
            {
                FileType = FolderDataSource.FileTypes.Xml, TemplateFile = Path.Combine(template, "orders.xml"), SourceFolder = inbox,
                SuccessFolder = template, FailureFolder = template, SetAsRealTime = true
            };
            Assert.True(map.Save(true));

            var events = Path.Combine(folder, "Events");
            using (var service = Start(folder, "mono-service --debug -l:" + Path.Combine(folder, "service.lock") + " lanleRa.PelroTec.WindowsService.exe", events))
            {
                try
                {
                    WaitFor(events, "lanleRa PelroTec Service started successfully", 120);
                    // the folder is watched once the service has registered the map
                    for (var waited = 0; !((FolderDataSource)Map.Get("FOLDERMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler).DataSource).IsRegistered; waited++)
                    {
                        Assert.True(waited < 120, "The folder map was not registered");
                        Thread.Sleep(500);
                    }
                    File.WriteAllText(Path.Combine(inbox, "more.xml"), "<Orders><Order><Id>1003</Id><Customer>Brown</Customer></Order></Orders>");
                    WaitFor(events, "Map:FOLDERMAP-Object reference not set", 60);
                    WaitFor(events, "SCHEDULEDMAP : PelroTec Scheduler : Could not run the scheduled map", 150);
                }
                finally
                {
                    Process.Start("kill", "-TERM " + service.Id).WaitForExit();
                    if (!service.WaitForExit(30000))
                        service.Kill();
                }
            }
            Assert.False(File.Exists(Path.Combine(data, "export.xml")));
        }

        /// <summary>
        /// A probe in an application domain rooted at a copy of the program's folder. (Mono shares the
        /// assemblies the process has loaded among its domains, so a dependency missing from the folder
        /// shows only in a program's own process, as in the tests above.)
        /// </summary>
        private ProgramFolderProbe Probe(string part)
        {
            // not unloaded: under Mono, unloading it aborts the test run
            var domain = AppDomain.CreateDomain(part, null, new AppDomainSetup { ApplicationBase = ProgramFolder(part) });
            return (ProgramFolderProbe)domain.CreateInstanceFromAndUnwrap(typeof(ProgramFolderProbe).Assembly.Location, typeof(ProgramFolderProbe).FullName);
        }

        /// <summary>
        /// From UI.External's folder the map setup lists the data sources and destinations of the connectors
        /// the registration check allows (the Generic connector: it needs no registration), and every
        /// other built connector loads with its data sources and destinations.
        /// </summary>
        [Fact]
        public void ManagementUiListsTheConnectorsOfItsFolder()
        {
            var lists = Probe("lanleRa.PelroTec.UI.External").MapSetupLists();

            Assert.Equal(lists[2].Concat(new[] { "Multi Data Source" }).OrderBy(x => x), lists[0].OrderBy(x => x));
            Assert.Equal(lists[3].OrderBy(x => x), lists[1].OrderBy(x => x));
            Assert.Contains("XML File", lists[0]);
            Assert.Equal(new[]
            {
                "Microsoft Dynamics CRM 4 Connector", "PelroTec Dynamics CRM 2011 Connector", "PelroTec Dynamics GP Connector", "PelroTec Generic Connector",
                "PelroTec Microsoft Dynamics NAV Connector", "PelroTec NAV OData Connector", "PelroTec REST Connector", "PelroTec SalesForce Connector",
                "PelroTec Web Service Connector", "PelroTec Xero Connector"
            }, lists[4].OrderBy(x => x));
        }

        /// <summary>
        /// From RunMapConsole's folder, a web service query data source reads the ASMX service's TestCurrentUser
        /// through proxies built in the script domain (Connectors.WebService.RemoteFactory), and a NAV bulk data source reads the NAV
        /// stand-in's page through proxies built by the scripting part (Scripting).
        /// </summary>
        [Fact]
        public void WebServiceAndNavDataSourcesReadFromTheRunnersFolder()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var nav = new NavServer(port))
            {
                nav.Load(XElement.Parse("<Nav><Page Name=\"Customer\"><Field Name=\"No\" Type=\"Code\" Key=\"true\" /><Field Name=\"Name\" /></Page>" +
                    "<Company Name=\"CRONUS\"><Customer No=\"C1\" Name=\"Smith\" /><Customer No=\"C2\" Name=\"Jones\" /></Company></Nav>"));
                nav.Start();
                var probe = Probe("lanleRa.PelroTec.RunMapConsole");

                Assert.Equal(new[] { "Smith", "Jones" }, probe.ReadNav(string.Format("http://127.0.0.1:{0}/DynamicsNAV/WS", port)));
                Assert.Equal(WindowsIdentity.GetCurrent().Name, probe.ReadWebService(_site.Url));
            }
        }
    }

    /// <summary>
    /// Made in an application domain rooted at a program's folder, so that the program's assemblies
    /// and connectors are found where the program finds them; opens the program database as the
    /// programs do, from the setup config beside them.
    /// </summary>
    public class ProgramFolderProbe : MarshalByRefObject
    {
        public ProgramFolderProbe()
        {
            var config = new AppConfigHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Setup.config"));
            config.SetSetupStaticValues();
            Setup.CreateSession(Setup.SetupConnectorPath, string.Format("data source={0};initial catalog={1};User={2};Password={3};packet size=4096",
                config.GetEncryptedValue("SqlServer"), config.GetEncryptedValue("ScDatabaseName"), config.GetEncryptedValue("ScUserName"), config.GetEncryptedValue("ScUserPassword")));
        }

        /// <summary>
        /// The data sources and destinations the map setup lists (the user's), those of the registered
        /// connectors, and the names of the connectors whose data sources and destinations load.
        /// </summary>
        public string[][] MapSetupLists()
        {
            var connectors = SessionFactory.GetConnectors();
            return new[]
            {
                Setup.User.UserDataSources().Select(x => x.Name).ToArray(),
                Setup.User.UserDestinations().Select(x => x.Name).ToArray(),
                connectors.RegisteredConnectors.SelectMany(c => c.DataSources).Select(x => x.Name).ToArray(),
                connectors.RegisteredConnectors.SelectMany(c => c.Destinations).Select(x => x.Name).ToArray(),
                connectors.Connectors.Where(c => c.DataSources.Concat<object>(c.Destinations).Any()).Select(c => c.Name).ToArray()
            };
        }

        /// <summary>A map made without its constructor (a new Map reads the stored setup record).</summary>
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

        /// <summary>The names on the NAV page's Customer records, as the bulk data source reads them.</summary>
        public string[] ReadNav(string serviceUrl)
        {
            var connector = (MsNavConnector)SessionFactory.GetConnectors().FindConnector(typeof(MsNavConnector).FullName);
            connector.ServiceUrl = serviceUrl;
            connector.DefaultCompany = "CRONUS";
            var map = NewMap("FOLDERNAV");
            map.DataSource = new MsNavBulkDataSource(map) { ServiceName = "Customer", Company = "CRONUS" };
            DataTable table;
            if (!map.ValidateDataSource(out table, true))
                throw new InvalidOperationException("The NAV page was not read");
            return table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
        }

        /// <summary>
        /// A data source setup made as its setup screen makes it (the proxy built from the WSDL in the
        /// script domain rooted at the program's folder, the chosen method, the proxy's bytes), read by
        /// the query data source that names it.
        /// </summary>
        public string ReadWebService(string url)
        {
            var proxies = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Proxies");
            Directory.CreateDirectory(proxies);
            WebServiceConnector.Instance.ClearInstance();
            WebServiceConnector.Instance.DllFilePath = proxies;
            var path = Path.Combine(proxies, "FOLDERWHOAMI.dll");
            var domain = AppDomain.CreateDomain("PelroTecScriptingDomain", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            var factory = (RemoteLoaderFactory)domain.CreateInstanceAndUnwrap("lanleRa.PelroTec.RemoteLoader", "lanleRa.PelroTec.RemoteLoader.RemoteLoaderFactory");
            var proxy = factory.CreateWebProxy(new object[] { url + "?wsdl", true, false, string.Empty, string.Empty, path });
            var method = ((IList<WebServiceMethod>)proxy.Invoke("GetWebServiceMethods", null)).First(m => m.EndpointName == "PelroTecSoap" && m.MethodName == "TestCurrentUser");
            new WebServiceDataSourceSetup
            {
                Id = "FOLDERWHOAMI", Url = url + "?wsdl", IgnoreWsdlErrors = true, EndpointName = method.EndpointName, MethodName = method.MethodName, MethodReturnType = method.MethodReturnType,
                ProxyClientName = method.ProxyClientName, BindingType = method.Binding, MaxTimeOutMins = 1, DllFile = File.ReadAllBytes(path)
            }.Save();
            var map = NewMap("FOLDERWSIN");
            map.DataSource = new WebServiceQueryDataSource(map) { DataSourceName = "FOLDERWHOAMI", Parameters = new List<DataSourceParameter>() };
            DataTable table;
            if (!map.ValidateDataSource(out table, true))
                throw new InvalidOperationException("The web service was not read");
            return (string)table.Rows.Cast<DataRow>().Single()[0];
        }
    }
}
