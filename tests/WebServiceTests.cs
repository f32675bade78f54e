using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class WebServiceTests
    {
        // Webservice (ASMX): a run with data refuses XML that holds no table before any map is loaded.
        [Fact]
        public void AsmxRefusesDataWithoutTable()
        {
            Assert.Equal("PelroTec Webservice : Data could not be validated",
                new global::PelroTec().RunMapWithDataTable("MAP1", "<NewDataSet />"));
        }

        // Webservice (ASMX): a CRM entity call whose program database cannot be loaded (here: no
        // web.config) is answered with that error instead of going on without a session.
        [Fact]
        public void AsmxCrmEntityAnswersWhenTheSessionFailsToLoad()
        {
            Assert.StartsWith("PelroTec could not be loaded",
                new global::PelroTec().RunMapCrmEntity("<NewDataSet />", Guid.NewGuid().ToString(), "Create"));
        }

        // Wcf (REST): the CRM plug-in's POST {url}/crm/{id}/{1|2|3} (text/xml DataSet) reaches
        // RunMapCrmRealTime through the service's security checks and the program database: an
        // unknown real-time source runs no map, a malformed source id is answered with 500. A query
        // value the contract cannot read (pageSize=x) is answered with 500 too, and the host goes on.
        [Fact]
        public void RestServiceRunsCrmRealTimePost()
        {
            using (var sqlServer = new SqlServerProcess())
            using (var site = new ServedSite("lanleRa.PelroTec.Wcf", "PelroTec.svc", sqlServer.Address, "PelroTec"))
            {
                var body = "<NewDataSet><account><name>Contoso</name></account></NewDataSet>";
                var unknown = Send(string.Format("{0}/crm/{1}/1", site.Url, Guid.NewGuid()), "text/xml", body);
                Assert.Equal(HttpStatusCode.OK, unknown.Item1);
                Assert.Equal("RunMapResponses", XElement.Parse(unknown.Item2).Name.LocalName);
                Assert.Empty(XElement.Parse(unknown.Item2).Elements());

                Assert.Equal(HttpStatusCode.InternalServerError, Send(site.Url + "/crm/not-a-guid/2", "text/xml", body).Item1);

                Assert.Equal(HttpStatusCode.InternalServerError, Send(site.Url + "/getdata/MAP1?session=s&pageSize=x&pageNumber=1").Item1);
                Assert.Equal(HttpStatusCode.OK, Send(site.Url + "/getmaplist").Item1);
            }
        }

        internal static string Root()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WebHost")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return root;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static Process Start(string stub, string arguments, params object[] values)
        {
            var exe = Directory.GetFiles(Path.Combine(stub, "bin", "Debug", "net48"), "*.exe").Single();
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Format(arguments, values)) { UseShellExecute = false });
        }

        // status and text of one request (a POST with a body, else a GET), as the CRM plug-in posts a
        // record (the DataSet with its schema, text/xml) or the GP add-in calls the ASMX service (SOAP)
        internal static Tuple<HttpStatusCode, string> Send(string url, string contentType = null, string body = null, string soapAction = null)
        {
            for (var tries = 0; ; tries++)
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = body == null ? "GET" : "POST";
                request.Timeout = 180000;
                if (soapAction != null)
                    request.Headers["SOAPAction"] = soapAction;
                try
                {
                    if (body != null)
                    {
                        request.ContentType = contentType;
                        var bytes = Encoding.UTF8.GetBytes(body);
                        using (var stream = request.GetRequestStream())
                            stream.Write(bytes, 0, bytes.Length);
                    }
                    using (var response = (HttpWebResponse)request.GetResponse())
                        return Tuple.Create(response.StatusCode, new StreamReader(response.GetResponseStream()).ReadToEnd());
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    return Tuple.Create(((HttpWebResponse)ex.Response).StatusCode, string.Empty);
                }
                catch (WebException ex) when (ex.Status == WebExceptionStatus.ConnectFailure && tries < 100)
                {
                    Thread.Sleep(200);
                }
            }
        }
    }

    /// <summary>The SQL Server stand-in on a free port with a data folder of its own.</summary>
    public class SqlServerProcess : IDisposable
    {
        public readonly string Address;
        private readonly string _data = Path.Combine(Path.GetTempPath(), "PelroTecSql." + Guid.NewGuid().ToString("N"));
        private readonly Process _process;

        public SqlServerProcess()
        {
            var port = WebServiceTests.FreePort();
            Address = "127.0.0.1," + port;
            _process = WebServiceTests.Start(Path.Combine(WebServiceTests.Root(), "stubs", "SqlServer"), "--port {0} --data \"{1}\"", port, _data);
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
            if (Directory.Exists(_data))
                Directory.Delete(_data, true);
        }
    }

    /// <summary>
    /// A copy of a web service's folder as the build lays it out (its page, web.config, bin with the
    /// connectors), its program database pointed at a SQL Server stand-in, served by the web host
    /// stand-in on a free port.
    /// </summary>
    public class ServedSite : IDisposable
    {
        public readonly string Url;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "PelroTecSite." + Guid.NewGuid().ToString("N"));
        private readonly Process _webHost;

        public ServedSite(string part, string page, string sqlServer, string database)
        {
            var root = WebServiceTests.Root();
            Directory.CreateDirectory(_folder);
            foreach (var file in Directory.GetFiles(Path.Combine(root, part)))
                File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
            foreach (var file in Directory.GetFiles(Path.Combine(root, part, "bin"), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(_folder, file.Substring(Path.Combine(root, part).Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.WriteAllText(Path.Combine(_folder, "bin", "ScEngineLocation.config"),
                new XElement("appSettings", new XElement("add", new XAttribute("key", "ScEngineLocation"), new XAttribute("value", Path.Combine(_folder, "bin")))).ToString());
            var config = new AppConfigHelper(Path.Combine(_folder, "web.config"));
            config.SetEncryptedValue(true, "SqlServer", sqlServer);
            config.SetEncryptedValue(true, "ScDatabaseName", database);
            config.SaveConfig();

            var port = WebServiceTests.FreePort();
            _webHost = WebServiceTests.Start(Path.Combine(root, "stubs", "WebHost"), "--root \"{0}\" --port {1}", _folder, port);
            Url = string.Format("http://127.0.0.1:{0}/{1}", port, page);
        }

        public void Dispose()
        {
            if (!_webHost.HasExited)
                _webHost.Kill();
            _webHost.WaitForExit();
            Directory.Delete(_folder, true);
        }
    }

    [Collection("ProgramDatabase")]
    public class AsmxServiceTests
    {
        private readonly ProgramDatabaseFixture _database;

        public AsmxServiceTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        // Webservice served on the program database: a GP real-time call for a data source that is not
        // stored is answered with that, and the service stays free, so a run of a stored map that
        // follows answers at once (at the registration check, where its run stops).
        [Fact]
        public void AsmxRunsAMapAfterAMissingGpRealTimeSource()
        {
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
            var folder = Path.Combine(_database.InstallFolder, "AsmxMap");
            Directory.CreateDirectory(folder);
            Assert.True(RunMapTests.OrdersToXmlFileMap("ASMXMAP", folder).Save(true));

            var builder = new DbConnectionStringBuilder { ConnectionString = connection };
            using (var site = new ServedSite("lanleRa.PelroTec.Webservice", "PelroTec.asmx", (string)builder["data source"], (string)builder["initial catalog"]))
            {
                Assert.Equal("PelroTec Webservice : The realtime datasource for RM00101 is missing.", Call(site.Url, "RunMapMsGpRealTime",
                    "msGpRealTimeDataSourceId", Guid.NewGuid().ToString(), "tableName", "RM00101",
                    "xmlData", "<NewDataSet><RM00101><CUSTNMBR>AARONFIT0001</CUSTNMBR></RM00101></NewDataSet>", "eventType", "1", "intercompanyid", "TWO"));
                Assert.Equal("PelroTec Webservice : Error Object reference not set to an instance of an object", Call(site.Url, "RunMap", "mapId", "ASMXMAP"));
            }
            Assert.False(File.Exists(Path.Combine(folder, "export.xml")));
        }

        // one SOAP 1.1 call, as the GP add-in's web reference makes it; the operation's result
        private static string Call(string url, string operation, params string[] parameters)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", tempuri = "http://tempuri.org";
            var call = new XElement(tempuri + operation);
            for (int i = 0; i + 1 < parameters.Length; i += 2)
                call.Add(new XElement(tempuri + parameters[i], parameters[i + 1]));
            var answer = WebServiceTests.Send(url, "text/xml; charset=utf-8", new XElement(soap + "Envelope", new XElement(soap + "Body", call)).ToString(),
                "\"http://tempuri.org/" + operation + "\"");
            Assert.Equal(HttpStatusCode.OK, answer.Item1);
            return XDocument.Parse(answer.Item2).Descendants(tempuri + operation + "Result").Single().Value;
        }
    }
}
