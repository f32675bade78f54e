using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Transactions;
using System.Web.Hosting;
using System.Xml.Linq;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Connectors.SalesForce;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The WCF service's site (030: PelroTec.svc, web.config, bin with its connectors) served in an
    /// ASP.NET application domain of this process by the web host stand-in's Host, as WebHost.exe
    /// serves it, with a SQL Server stand-in of its own for the program database and the GP company
    /// database TWO. Inside the site's domain SiteHost sets up the Salesforce org of the stand-in, the GP
    /// connector's server, and a stored map; the Windows accounts are the site's users list.
    /// </summary>
    public class WcfSiteFixture : IDisposable
    {
        public const string MapId = "WCFXMLMAP";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "PelroTecWcfSite." + Guid.NewGuid().ToString("N"));
        private readonly Process _sqlServer;
        public readonly SiteHost Host;
        public readonly string Company;

        public WcfSiteFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WebHost")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var wcf = Path.Combine(root, "lanleRa.PelroTec.Wcf");
            Copy(wcf, Folder, "*", false);
            Copy(Path.Combine(wcf, "bin"), Path.Combine(Folder, "bin"), "*", true);
            // this assembly (SiteHost) and the stand-ins it plays, where neither the site nor its connectors hold them
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                if (!File.Exists(Path.Combine(Folder, "bin", Path.GetFileName(file))) && !File.Exists(Path.Combine(Folder, "bin", "Connectors", Path.GetFileName(file))))
                    File.Copy(file, Path.Combine(Folder, "bin", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(Folder, "bin", "ScEngineLocation.config"),
                new XElement("appSettings", new XElement("add", new XAttribute("key", "ScEngineLocation"), new XAttribute("value", Path.Combine(Folder, "bin")))).ToString());
            File.WriteAllText(Path.Combine(Folder, "WindowsUsers.txt"), "# name:password\nCORP\\alice:Secret1\nbob:Secret2\n");

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var config = new AppConfigHelper(Path.Combine(Folder, "web.config"));
            config.SetEncryptedValue(true, "SqlServer", "127.0.0.1," + port);
            config.SaveConfig();
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48"), "*.exe").Single();
            _sqlServer = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", exe, port, Folder + ".data")) { UseShellExecute = false });
            Company = string.Format("data source=127.0.0.1,{0};initial catalog=TWO;user id=sa;password=sa", port);
            try
            {
                for (var tries = 0; ; tries++)
                {
                    try { Sql("CREATE TABLE RM00101 (CUSTNMBR varchar(15), CUSTNAME varchar(65))"); break; }
                    catch (SqlException) when (tries < 100) { Thread.Sleep(200); }
                }
                Sql("INSERT INTO RM00101 (CUSTNMBR, CUSTNAME) VALUES ('AARONFIT0001', 'Aaron Fitz Electrical'), ('ADAMPARK0001', 'Adam Park Resort')");
                // the Salesforce stand-in's org, for the site's domain too
                StandInData.Use("SalesForce", LocalOrg.DataFileVariable, Folder);

                Host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", Folder);
                // the first call opens the program database and loads the connectors
                Assert.Contains(">true<", Call("GET", "/PelroTec.svc/validatesession").Text);
                Host.Seed("127.0.0.1," + port, Folder);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Sql(string text)
        {
            using (var connection = new SqlConnection(Company))
            using (var command = new SqlCommand(text, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>One HTTP request to the site, with a Basic Authorization header when a user is given.</summary>
        public Response Call(string verb, string url, string contentType = null, string body = null, string user = null, string password = null)
        {
            var headers = new List<string[]> { new[] { "Host", "127.0.0.1" } };
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            if (contentType != null)
                headers.Add(new[] { "Content-Type", contentType });
            headers.Add(new[] { "Content-Length", bytes.Length.ToString() });
            if (user != null)
                headers.Add(new[] { "Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)) });
            int question = url.IndexOf('?');
            var reply = Host.Process(verb, question < 0 ? url : url.Substring(0, question), question < 0 ? null : url.Substring(question + 1),
                headers.ToArray(), bytes, "127.0.0.1", "127.0.0.1", 80);
            var response = new Response { Status = reply.Status, Description = reply.Description, Text = Encoding.UTF8.GetString(reply.Body) };
            foreach (var header in reply.Headers)
                response.Headers[header[0]] = header[1];
            return response;
        }

        private static void Copy(string from, string to, string pattern, bool recursive)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from, pattern))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            if (recursive)
                foreach (var folder in Directory.GetDirectories(from))
                    Copy(folder, Path.Combine(to, Path.GetFileName(folder)), pattern, true);
        }

        public void Dispose()
        {
            if (!_sqlServer.HasExited)
                _sqlServer.Kill();
            _sqlServer.WaitForExit();
            try
            {
                Directory.Delete(Folder, true);
                Directory.Delete(Folder + ".data", true);
            }
            catch (IOException) { }
        }
    }

    public class Response
    {
        public int Status;
        public string Description, Text;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The web host stand-in's Host in the site's application domain, which also plays the systems
    /// outside the site there. The connectors are loaded by the engine from bin/Connectors; names of
    /// assemblies already loaded resolve to those.
    /// </summary>
    public class SiteHost : global::WebHost.Host
    {
        public SiteHost()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == args.Name || a.GetName().Name == args.Name);
        }

        /// <summary>The query of the connector named, as ReturnQueryData hands it on; the column's values, sorted.</summary>
        public string[] Query(string connectorName, string query, string tenant, string column)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                var table = SessionFactory.GetConnectors().Connectors.Single(c => c.Name == connectorName).GetDataFromQuery(query, tenant);
                return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).OrderBy(n => n).ToArray();
            }
        }

        public void Seed(string sqlServer, string folder)
        {
            // this thread served the site's requests before, and Mono's handler of the .svc leaves a
            // transaction of its own on it
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                SeedConnectors(sqlServer);
                SeedMapAndSecurity(folder);
            }
        }

        private static void SeedConnectors(string sqlServer)
        {
            // Dynamics GP: the connector's SQL Server (the stand-in), its system database and company
            var gp = MsGpConnector.Instance;
            gp.Server = sqlServer;
            gp.DynamicsDbName = "DYNAMICS";
            gp.UseCredentials = true;
            gp.UserName = "sa";
            gp.Password = "sa";
            gp.DefaultInterCompanyId = "TWO";

            // Salesforce: the stand-in's org read from a copy of its example data file (the fixture names it)
            var salesForce = (SalesForceConnector)SessionFactory.GetConnectors().FindConnector(typeof(SalesForceConnector).FullName);
            salesForce.ServiceUrl = "https://127.0.0.1/services/Soap/u/39.0";
            salesForce.DefineSingleLogin = true;
            salesForce.ServiceUsername = "integration@example.org";
            salesForce.ServicePassword = "secret";
            salesForce.ServiceToken = "TOKEN";

        }

        // the map RunMapTests saves: Generic XML data source, XML file destination
        private static void SeedMapAndSecurity(string folder)
        {
            // the first login (UI.External) makes its user the first, admin user of a new install
            var user = Setup.User;
            user.IsAdmin = true;
            user.DisplayingExistingRecord = true;
            user.Save();
            SessionFactory.GetSetup().ApplySetup(null);

            var map = RunMapTests.OrdersToXmlFileMap(WcfSiteFixture.MapId, folder);
            if (!map.Save(true))
                throw new InvalidOperationException("The map was not saved");

            // the column operations check the caller's Windows account (the standard request security)
            new WebServiceSecurity { GetMapColumnsSecurity = WebServiceSecurityType.Standard }.Save();
            new WebServiceRequestSecurity { ProcessName = "Standard", ValidateRequestUser = true }.Save();
        }
    }

    public class WcfTests : IClassFixture<WcfSiteFixture>
    {
        private const string Svc = "/PelroTec.svc";
        private readonly WcfSiteFixture _site;

        public WcfTests(WcfSiteFixture site)
        {
            _site = site;
        }

        private static DataTable Table(string answer)
        {
            var ds = new DataSet();
            ds.ReadXml(new StringReader(XElement.Parse(answer).Value), XmlReadMode.ReadSchema);
            return ds.Tables[0];
        }

        // ISmartView: each connector answers a query in its tenant with the rows of its stand-in (GP
        // company database, Salesforce org; no CRM 2011 proxy can be made under Mono, see README), under the names ReturnQueryData looks
        // for; the service asks the registered connectors only, and with no registration stored (the
        // licence check stays in force) none is registered, so each query is answered with that.
        [Fact]
        public void SmartViewQueriesReachEachConnectorBehindTheRegistrationCheck()
        {
            Assert.Equal(new[] { "Aaron Fitz Electrical", "Adam Park Resort" },
                _site.Host.Query("PelroTec Dynamics GP Connector", "SELECT CUSTNMBR, CUSTNAME FROM RM00101", "TWO", "CUSTNAME"));
            Assert.Equal(new[] { "Acme", "Bolt", "Crane" }, _site.Host.Query("PelroTec SalesForce Connector", "SELECT Id, Name FROM Account", "Account", "Name"));

            foreach (var query in new[] { "gp/TWO|GetGpDataByQuery|msgp", "crm/Org|GetCrmDataByQuery|crm", "sf/Account|GetSfDataByQuery|salesforce" })
            {
                var part = query.Split('|');
                var answer = _site.Call("POST", Svc + "/smartview/getdata/" + part[0], "application/xml",
                    "<" + part[1] + " xmlns=\"http://tempuri.org/\"><query><sql>SELECT 1</sql></query></" + part[1] + ">");
                Assert.Equal(404, answer.Status);
                Assert.Equal("No registered " + part[2] + " connector answers the query", answer.Description);
            }
        }

        // The six operations that take their body as a Stream (WrappedRequest) get the JSON body the
        // client posts as application/json: the map runs with the variables, the real-time sources
        // read the records.
        [Fact]
        public void StreamBodiesReachTheirOperations()
        {
            foreach (var path in new[] { "/runmap/var/", "/runmapdatatable/var/", "/runmapxml/var/", "/getmapxml/var/" })
            {
                var body = path == "/runmap/var/" || path == "/getmapxml/var/" ? "{\"Customer\":\"Smith\"}"
                    : "{\"Xml\":\"<Orders><Order><Id>7</Id><Customer>Lee</Customer></Order></Orders>\",\"Variables\":\"{}\"}";
                var run = _site.Call("POST", Svc + path + WcfSiteFixture.MapId, "application/json", body);
                Assert.True(run.Status == 200, path + ": " + run.Description);
                Assert.Equal(WcfSiteFixture.MapId, XElement.Parse(run.Text).Element("MapId").Value);
            }
            var salesForce = _site.Call("POST", Svc + "/sf/" + Guid.NewGuid() + "/1", "application/json", "{\"Id\":[\"001000000000001\"]}");
            Assert.True(salesForce.Status == 200, salesForce.Description);
            Assert.Equal("RunMapResponses", XElement.Parse(salesForce.Text).Name.LocalName);
            Assert.Equal(501, _site.Call("POST", Svc + "/nav/", "application/json", "{\"Id\":[\"1\"]}").Status);
        }

        // A run answers with its map id; the stored map reads its data source and stops at the
        // registration module check (DestinationBase.ProcessMasterTable reads the registration, which
        // is not there: the licence check stays in force), before any record is written.
        [Fact]
        public void RunAnswersCarryTheMapId()
        {
            var run = XElement.Parse(_site.Call("GET", Svc + "/runmap/" + WcfSiteFixture.MapId).Text);
            Assert.Equal(WcfSiteFixture.MapId, run.Element("MapId").Value);
            Assert.Equal("Orders to XML file", run.Element("MapDescription").Value);
            Assert.Equal("Failed", run.Element("Status").Value);
            Assert.Equal("Object reference not set to an instance of an object", run.Element("ErrorMessage").Value);
            Assert.False(File.Exists(Path.Combine(_site.Folder, "export.xml")));
        }

        // A map id that is not stored answers that the map does not exist, also on the runs that load
        // the map themselves (MapRun.Process).
        [Fact]
        public void MissingMapAnswersDoesNotExist()
        {
            var byId = XElement.Parse(_site.Call("GET", Svc + "/runmap/NOSUCHMAP").Text);
            Assert.Equal("Map does not exist", byId.Element("ErrorMessage").Value);
            Assert.Equal("NOSUCHMAP", byId.Element("MapId").Value);
            var withXml = XElement.Parse(_site.Call("POST", Svc + "/runmapxml/NOSUCHMAP", "application/xml", "<Orders><Order><Id>1</Id></Order></Orders>").Text);
            Assert.Equal("Map does not exist", withXml.Element("ErrorMessage").Value);
            var loaded = _site.Call("GET", Svc + "/getmapxml/NOSUCHMAP");
            Assert.Equal(404, loaded.Status);
            Assert.Contains("does not exist", loaded.Description);
        }

        // Windows accounts (the stand-in's users list): a remote user (DOMAIN\name) with the right
        // password passes, a wrong password or none gets 401 with the Basic challenge.
        [Fact]
        public void WindowsUserChecksRefuseAWrongPassword()
        {
            var columns = Svc + "/getmapcolumns?map=" + WcfSiteFixture.MapId;
            var right = _site.Call("GET", columns, user: "CORP\\alice", password: "Secret1");
            Assert.Equal(200, right.Status);
            Assert.Contains("Customer", right.Text);

            foreach (var wrong in new[] { _site.Call("GET", columns, user: "CORP\\alice", password: "secret1"), _site.Call("GET", columns) })
            {
                Assert.Equal(401, wrong.Status);
                Assert.Equal("Basic realm=\"PelroTec\"", wrong.Headers["WWW-Authenticate"]);
            }
        }

        // A request time window that runs past midnight (its start later in the day than its end)
        // lets a request inside it through and refuses one outside it.
        [Fact]
        public void TimeWindowOverMidnightAdmitsTheRequestsInsideIt()
        {
            var validate = typeof(lanleRa.PelroTec.Wcf.Library.Security.ServiceConfiguration).GetMethod("ValidateRequestTime", BindingFlags.NonPublic | BindingFlags.Static);
            var now = DateTime.Now;
            // from a minute ago to two minutes ago on the next day
            validate.Invoke(null, new object[] { new WebServiceRequestSecurity { Username = "bob", StartTime = now.AddMinutes(-1), EndTime = now.AddMinutes(-2) } });
            // from a minute on to a minute ago on the next day
            var outside = Assert.Throws<TargetInvocationException>(() =>
                validate.Invoke(null, new object[] { new WebServiceRequestSecurity { Username = "bob", StartTime = now.AddMinutes(1), EndTime = now.AddMinutes(-1) } }));
            Assert.IsType<lanleRa.PelroTec.Wcf.Library.ServiceModel.Web.Exceptions.UnauthorizedException>(outside.InnerException);
        }
    }

    public class IPRangeTests
    {
        // An IP filter entry of one address matches that host only, and a wildcard entry matches
        // every address of its list's family.
        [Fact]
        public void FilterEntriesMatchTheirHostOrEveryAddress()
        {
            var host = lanleRa.PelroTec.Wcf.Library.Security.IPFilter.IPRange.Parse("10.0.0.5");
            Assert.True(host.IsMatch(IPAddress.Parse("10.0.0.5")));
            Assert.False(host.IsMatch(IPAddress.Parse("10.0.0.6")));

            var any = lanleRa.PelroTec.Wcf.Library.Security.IPFilter.IPRange.Parse("*");
            Assert.True(any.IsMatch(IPAddress.Parse("192.168.1.20")));
            Assert.True(any.IsMatch(IPAddress.Parse("fe80::1")));
        }
    }
}
