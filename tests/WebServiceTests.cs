using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using lanleRa.PelroTec.Engine;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class WebServiceTests
    {
        // Job 1 (037, ASMX): a run with data refuses XML that holds no table before any map is loaded.
        [Fact]
        public void AsmxRefusesDataWithoutTable()
        {
            Assert.Equal("PelroTec Webservice : Data could not be validated",
                new global::PelroTec().RunMapWithDataTable("MAP1", "<NewDataSet />"));
        }

        // Job 2 (030, REST): the CRM plug-in's POST {url}/crm/{id}/{1|2|3} (text/xml DataSet) reaches
        // RunMapCrmRealTime through the service's security checks and the program database: an
        // unknown real-time source runs no map, a malformed source id is answered with 500.
        [Fact]
        public void RestServiceRunsCrmRealTimePost()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WebHost")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var site = Path.Combine(Path.GetTempPath(), "PelroTecWcf." + Guid.NewGuid().ToString("N"));
            var wcf = Path.Combine(root, "030_lanleRaPelroTecWcf");
            Directory.CreateDirectory(Path.Combine(site, "bin", "Connectors"));
            File.Copy(Path.Combine(wcf, "PelroTec.svc"), Path.Combine(site, "PelroTec.svc"));
            File.Copy(Path.Combine(wcf, "web.config"), Path.Combine(site, "web.config"));
            foreach (var dll in Directory.GetFiles(Path.Combine(wcf, "bin"), "*.dll"))
                File.Copy(dll, Path.Combine(site, "bin", Path.GetFileName(dll)));
            File.WriteAllText(Path.Combine(site, "bin", "ScEngineLocation.config"),
                new XElement("appSettings", new XElement("add", new XAttribute("key", "ScEngineLocation"), new XAttribute("value", Path.Combine(site, "bin")))).ToString());

            int sqlPort = FreePort(), webPort = FreePort();
            var config = new AppConfigHelper(Path.Combine(site, "web.config"));
            config.SetEncryptedValue(true, "SqlServer", "127.0.0.1," + sqlPort);
            config.SaveConfig();

            var sqlServer = Start(Path.Combine(root, "stubs", "SqlServer"), "--port {0} --data \"{1}\"", sqlPort, site + ".data");
            var webHost = Start(Path.Combine(root, "stubs", "WebHost"), "--root \"{0}\" --port {1}", site, webPort);
            try
            {
                var url = string.Format("http://127.0.0.1:{0}/PelroTec.svc", webPort);
                var unknown = Post(string.Format("{0}/crm/{1}/1", url, Guid.NewGuid()));
                Assert.Equal(HttpStatusCode.OK, unknown.Item1);
                Assert.Equal("RunMapResponses", XElement.Parse(unknown.Item2).Name.LocalName);
                Assert.Empty(XElement.Parse(unknown.Item2).Elements());

                Assert.Equal(HttpStatusCode.InternalServerError, Post(url + "/crm/not-a-guid/2").Item1);
            }
            finally
            {
                foreach (var process in new[] { webHost, sqlServer })
                {
                    if (!process.HasExited)
                        process.Kill();
                    process.WaitForExit();
                }
                Directory.Delete(site, true);
                Directory.Delete(site + ".data", true);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Process Start(string stub, string arguments, params object[] values)
        {
            var exe = Directory.GetFiles(Path.Combine(stub, "bin", "Debug", "net48"), "*.exe").Single();
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Format(arguments, values)) { UseShellExecute = false });
        }

        // as the CRM plug-in (RealTimePlugin) posts a record: the DataSet with its schema, text/xml
        private static Tuple<HttpStatusCode, string> Post(string url)
        {
            byte[] body = Encoding.ASCII.GetBytes("<NewDataSet><account><name>Contoso</name></account></NewDataSet>");
            for (var tries = 0; ; tries++)
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.Timeout = 180000;
                try
                {
                    using (var stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                    using (var response = (HttpWebResponse)request.GetResponse())
                        return Tuple.Create(response.StatusCode, new StreamReader(response.GetResponseStream()).ReadToEnd());
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    return Tuple.Create(((HttpWebResponse)ex.Response).StatusCode, string.Empty);
                }
                catch (WebException) when (tries < 100)
                {
                    Thread.Sleep(200);
                }
            }
        }
    }
}
