/*
 * Tests the NAV OData connector against a local HttpListener rather than a real service. The class
 * fixture copies the connector's assembly into a temporary connectors folder and registers it
 * under a fresh Guid. It also starts a background thread that answers each request and records its
 * method, path and body. Before each test, the constructor installs a principal that carries that
 * Guid, points the connector at the listener and reads the metadata. One test checks that a map's
 * data source follows the next link to a second page. The other passes both rows through a
 * destination's handler calls and checks the recorded POST bodies.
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
using System.Text;
using System.Threading;
using lanleRa.PelroTec.Connectors.NAV.Odata;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Security;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The NAV OData connector loaded from a connectors folder as the engine loads it, in a session
    /// of its own (selected by a principal), with a small HTTP listener on 127.0.0.1 playing the NAV
    /// OData service: it serves $metadata and customer pages and records what is posted to it.
    /// </summary>
    public class NavOdataSessionFixture : IDisposable
    {
        /// <summary>
        /// One entity type, Customer, keyed on No, with string No and Name and decimal Balance, and
        /// one entity set of the same name. The read test expects exactly these three columns, in
        /// this order.
        /// </summary>
        public const string Metadata =
            "<edmx:Edmx Version=\"4.0\" xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\"><edmx:DataServices>" +
            "<Schema Namespace=\"NAV\" xmlns=\"http://docs.oasis-open.org/odata/ns/edm\">" +
            "<EntityType Name=\"Customer\"><Key><PropertyRef Name=\"No\" /></Key>" +
            "<Property Name=\"No\" Type=\"Edm.String\" Nullable=\"false\" /><Property Name=\"Name\" Type=\"Edm.String\" />" +
            "<Property Name=\"Balance\" Type=\"Edm.Decimal\" /></EntityType>" +
            "<EntityContainer Name=\"NAV\"><EntitySet Name=\"Customer\" EntityType=\"NAV.Customer\" /></EntityContainer>" +
            "</Schema></edmx:DataServices></edmx:Edmx>";

        /// <summary>
        /// Names this fixture's connector set in SessionFactoryContainer and is set as ClientId on
        /// the principal that Enter installs. A new Guid per fixture keeps this set apart from
        /// other sessions.
        /// </summary>
        public readonly Guid Key = Guid.NewGuid();
        public readonly string BaseUrl;
        /// <summary>
        /// Filled by the listener thread and read by test threads, so every access locks the list.
        /// Each key is "METHOD path" with the path unescaped, paired with the request body.
        /// </summary>
        public readonly List<KeyValuePair<string, string>> Received = new List<KeyValuePair<string, string>>();
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// A folder named with a new Guid, so separate runs do not share files; Dispose removes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "navodata-" + Guid.NewGuid().ToString("N"));

        public NavOdataSessionFixture()
        {
            Directory.CreateDirectory(_folder);
            // ConnectorFactory loads connectors from a folder, so the connector's own assembly is
            // copied there under its file name.
            File.Copy(typeof(MsNavOdataConnector).Assembly.Location, Path.Combine(_folder, "lanleRa.PelroTec.Connectors.NAV.Odata.dll"));
            var connectors = new ConnectorFactory(_folder);
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, connectors);

            // Binding port 0 lets the system pick a free port; the probe is stopped at once so
            // that HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with a slash. BaseUrl is also the root of the
            // nextLink that Answer returns.
            BaseUrl = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            // A background thread does not keep the test process alive once the tests finish.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Routes by substring, and the checks run in order. Metadata comes first. A Customer GET
        /// with "skiptoken" returns the second page (C2, Jones, 3) with no nextLink, so paging
        /// stops there. Any other Customer GET returns the first page (C1, Smith, 12.5) with a
        /// nextLink carrying $skiptoken='C1'. Everything else, a POST for example, gets a single
        /// entity back. The skiptoken check must come before the plain Customer check, or the
        /// second page would never be served.
        /// </summary>
        private string Answer(string method, string path)
        {
            if (path.EndsWith("/$metadata"))
                return Metadata;
            if (method == "GET" && path.Contains("/Customer") && path.Contains("skiptoken"))
                return "{\"value\":[{\"@odata.etag\":\"W/2\",\"No\":\"C2\",\"Name\":\"Jones\",\"Balance\":3}]}";
            if (method == "GET" && path.Contains("/Customer"))
                return "{\"value\":[{\"@odata.etag\":\"W/1\",\"No\":\"C1\",\"Name\":\"Smith\",\"Balance\":12.5}]," +
                       "\"@odata.nextLink\":\"" + BaseUrl + "Company('CRONUS')/Customer?$skiptoken='C1'\"}";
            return "{\"No\":\"NEW\"}";
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // After Dispose closes the listener, GetContext throws; returning here ends the
                // thread.
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                // Unescaping lets keys such as "POST /Company('CRONUS')/Customer" match even if
                // the client percent-encodes the quotes or parentheses.
                var path = Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                lock (Received) Received.Add(new KeyValuePair<string, string>(context.Request.HttpMethod + " " + path, body));
                var bytes = Encoding.UTF8.GetBytes(Answer(context.Request.HttpMethod, path));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it and ends the request, which the connector is
                // waiting on.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Sets the principal for the calling thread only. The previous principal is returned so
        /// the caller can restore it.
        /// </summary>
        public IPrincipal Enter()
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("navodata-tests")) { ClientId = Key };
            return previous;
        }

        /// <summary>
        /// Matches the whole "METHOD path" key exactly and keeps arrival order, so bodies come back
        /// in the order they were posted.
        /// </summary>
        public string[] Bodies(string request)
        {
            lock (Received) return Received.Where(r => r.Key == request).Select(r => r.Value).ToArray();
        }

        /// <summary>
        /// Closing the listener also stops Serve. If deleting the folder throws an IOException, the
        /// error is ignored and the folder stays.
        /// </summary>
        public void Dispose()
        {
            _listener.Close();
            try { Directory.Delete(_folder, true); }
            catch (IOException) { }
        }
    }

    /// <summary>
    /// IClassFixture gives both tests one fixture, so they share one listener and one Received
    /// list. xUnit builds a new instance for each test, so the constructor and Dispose wrap every
    /// test.
    /// </summary>
    public class NavOdataConnectorTests : IClassFixture<NavOdataSessionFixture>, IDisposable
    {
        private readonly NavOdataSessionFixture _session;
        private readonly IPrincipal _previous;

        public NavOdataConnectorTests(NavOdataSessionFixture session)
        {
            _session = session;
            _previous = _session.Enter();
            // the loaded connector, pointed at the listener, reads the service's metadata
            var connector = MsNavOdataConnector.Instance;
            connector.ServiceUrl = _session.BaseUrl;
            // Any path ending in /$metadata gets the Metadata document, so this succeeds in every
            // test.
            connector.SetMetaData();
        }

        public void Dispose()
        {
            // Puts back the principal that Enter replaced, so later tests on this thread do not
            // run inside the connector's session.
            Thread.CurrentPrincipal = _previous;
        }

        /// <summary>A map made without its constructor (a new Map reads the stored setup record).</summary>
        private static Map MapReadingCustomers()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "NAVIN";
            // GetUninitializedObject leaves every field null, so the collections the map uses are
            // created here.
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            map.Variables = new List<MapVariable>();
            // The service's Name and EntityType match the entity set and type declared in
            // Metadata.
            var source = new MsNavOdataDatasource(map) { Company = "CRONUS" };
            source.Services.Add(new MsNavOdataDatasourceService { Name = "Customer", EntityType = "NAV.Customer", MsNavOdataDatasource = source });
            map.DataSource = source;
            return map;
        }

        [Fact]
        public void NavOdataDataSourceReadsEveryPageOfTheServiceThroughTheMap()
        {
            var map = MapReadingCustomers();

            DataTable table;
            // Succeeds only if both pages come back: Smith from the first GET and Jones from the
            // skiptoken GET.
            Assert.True(map.ValidateDataSource(out table, true));

            Assert.Equal(new[] { "No", "Name", "Balance" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new[] { "Smith", "Jones" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
            // Balance arrives as the JSON number 12.5 and is held in the table as the string
            // "12.5".
            Assert.Equal("12.5", table.Rows[0]["Balance"]);
        }

        [Fact]
        public void NavOdataDestinationPostsEachRecordToTheCompanyEntitySet()
        {
            var map = MapReadingCustomers();
            DataTable table;
            // Reading the data fills map.Columns with No, Name and Balance, and fills the table
            // whose rows become the records posted below.
            map.ValidateDataSource(out table, true);

            var destination = new MsNavOdataDestination(map);
            destination.Services.Add(new MsNavOdataDestinationService { Name = "Customer", EntityType = "NAV.Customer", MsNavOdataDestination = destination });
            map.Destination = destination;
            // The destination has one service, and Single requires exactly one default line for
            // it.
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // Balance gets no column setting. The assertions below check only No, Name and the
            // type annotation.
            var mapped = line.Parameters.Where(p => p.TechnicalName != "Balance").ToList();
            foreach (var parameter in mapped)
                parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == parameter.TechnicalName));

            // The tenant name CRONUS is passed to every handler below and appears in the POST path
            // as Company('CRONUS').
            var tenant = destination.CreateDefinedDestinationTenant("CRONUS");
            Assert.True(destination.HandleMapBegin());
            for (var record = 0; record < table.Rows.Count; record++)
            {
                /// <summary>
                /// Handlers run in this order for each record: line begin with its row, parameters
                /// begin, then begin, value and end for each parameter, then parameters end. Record
                /// numbers start at 1.
                /// </summary>
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                destination.HandleLineParametersBegin(line, record + 1, tenant.Name);
                foreach (var parameter in mapped)
                {
                    destination.HandleParameterBegin(parameter, record + 1, tenant.Name);
                    destination.HandleParamterColumnValue(parameter, table.Rows[record], record + 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                    destination.HandleParameterEnd(parameter, record + 1, tenant.Name);
                }
                destination.HandleLineParametersEnd(line, record + 1, tenant.Name);
            }
            // Called once after all records are collected; the listener records one POST for each
            // record.
            var result = destination.Send(tenant, 1, map);
            destination.HandleRunEnded();

            // result.Error becomes the failure message if the send did not succeed.
            Assert.True(result.Success, result.Error);
            // Bodies keep arrival order, so C1 comes before C2, matching the table's row order.
            var bodies = _session.Bodies("POST /Company('CRONUS')/Customer").Select(JObject.Parse).ToArray();
            Assert.Equal(new[] { "C1", "C2" }, bodies.Select(b => (string)b["No"]).ToArray());
            Assert.Equal(new[] { "Smith", "Jones" }, bodies.Select(b => (string)b["Name"]).ToArray());
            // The type annotation is the service's EntityType with a leading "#".
            Assert.All(bodies, b => Assert.Equal("#NAV.Customer", (string)b["@odata.type"]));
        }
    }
}
