/*
 * Runs the Dynamics GP connector's sources and destinations against live local endpoints. A class
 * fixture copies the connector assembly into a temporary connectors folder and loads it through
 * ConnectorFactory. It registers the loaded connectors under its own Key and starts a SQL Server
 * process from the stubs folder on a free loopback port; tests read and write its TWO catalog
 * through Sql and Query. Each test instance calls Enter in its constructor so the thread principal
 * carries Key as ClientId, and puts the previous principal back in Dispose. Maps are made
 * uninitialized, with only the fields each test needs set by hand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Import;
using lanleRa.PelroTec.Engine.Security;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The Dynamics GP connector loaded from a connectors folder as the engine loads it, in a session
    /// of its own, with the SQL Server stand-in playing the GP company database TWO.
    /// </summary>
    public class GpSessionFixture : IDisposable
    {
        /// <summary>
        /// Used twice: as the key under which the loaded connectors are registered, and as the
        /// ClientId that Enter puts on the principal.
        /// </summary>
        public readonly Guid Key = Guid.NewGuid();
        /// <summary>
        /// Connection string for the TWO catalog on the server process, used by Sql, Query and the
        /// tests that hand it to the connector.
        /// </summary>
        public readonly string Company;
        /// <summary>
        /// A fresh GUID per fixture gives each run its own folder, which holds the copied connector
        /// and the server's data directory; Dispose deletes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "gp-" + Guid.NewGuid().ToString("N"));
        private readonly Process _sqlServer;

        public GpSessionFixture()
        {
            Directory.CreateDirectory(_folder);
            // The factory is given only a folder, so the assembly under test is copied there under
            // its file name first.
            File.Copy(typeof(MsGpConnector).Assembly.Location, Path.Combine(_folder, "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.dll"));
            var connectors = new ConnectorFactory(_folder);
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, connectors);

            // Walks up one parent at a time from the test output directory until a stubs/SqlServer
            // folder is found; TrimEnd drops a trailing separator so GetDirectoryName yields the
            // parent and not the same directory.
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "SqlServer")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // A listener on port 0 gets a free port from the OS; it is stopped at once so the
            // server process can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Single throws unless exactly one executable is in the net48 Debug output, so a
            // missing or doubled build fails the fixture early.
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48"), "*.exe").Single();
            // UseShellExecute false starts mono directly, giving a Process handle that Dispose can
            // kill.
            _sqlServer = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\" --sa-password sa", exe, port, Path.Combine(_folder, "data"))) { UseShellExecute = false });
            Company = string.Format("data source=127.0.0.1,{0};initial catalog=TWO;user id=sa;password=sa", port);
            // The server needs time before it accepts logins, so creating the table the eConnect
            // test writes to is retried every 200 ms; the filter catches only while tries is below
            // 100, so after 100 failures (about 20 seconds) the SqlException escapes and the
            // fixture fails.
            for (var tries = 0; ; tries++)
            {
                try { Sql("CREATE TABLE taUpdateCreateCustomerRcd (CUSTNMBR varchar(15), CUSTNAME varchar(65))"); break; }
                catch (SqlException) when (tries < 100) { Thread.Sleep(200); }
            }
        }

        /// <summary>
        /// Opens and disposes a connection per statement, for DDL and inserts that return no rows.
        /// </summary>
        public void Sql(string text)
        {
            using (var connection = new SqlConnection(Company))
            using (var command = new SqlCommand(text, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public DataTable Query(string text)
        {
            var table = new DataTable();
            // SqlDataAdapter opens and closes the connection itself when given a connection
            // string.
            using (var adapter = new SqlDataAdapter(text, Company))
                adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Returns the old principal so the caller can restore it when the test ends.
        /// </summary>
        public IPrincipal Enter()
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("gp-tests")) { ClientId = Key };
            return previous;
        }

        public void Dispose()
        {
            // Kills the server only if it is still running, then waits for exit so its data files
            // are released before the folder is deleted; an IOException on delete is ignored so
            // leftover files do not fail the run.
            if (!_sqlServer.HasExited)
                _sqlServer.Kill();
            _sqlServer.WaitForExit();
            try { Directory.Delete(_folder, true); }
            catch (IOException) { }
        }
    }

    public class GpConnectorTests : IClassFixture<GpSessionFixture>, IDisposable
    {
        private readonly GpSessionFixture _session;
        private readonly IPrincipal _previous;

        public GpConnectorTests(GpSessionFixture session)
        {
            _session = session;
            _previous = _session.Enter();
        }

        public void Dispose()
        {
            Thread.CurrentPrincipal = _previous;
        }

        [Fact]
        public void GpDestinationSendsItsEconnectDocumentThroughTheHelperOfTheConnectorsGpVersion()
        {
            // The version stays set on the shared connector instance after this test.
            MsGpConnector.Instance.GpVersion = MsGpConnector.GpVersions.GP2013;
            // The ConnectionString in eConnectProcessInfo points at the test catalog, and the
            // taUpdateCreateCustomerRcd node matches the table the fixture created, so the written
            // row can be read back.
            var xml = "<eConnect><RMCustomerMasterType><eConnectProcessInfo><ConnectionString>" + _session.Company + "</ConnectionString></eConnectProcessInfo>" +
                      "<taUpdateCreateCustomerRcd><CUSTNMBR>AARONFIT0001</CUSTNMBR><CUSTNAME>Aaron Fitz Electrical</CUSTNAME></taUpdateCreateCustomerRcd>" +
                      "</RMCustomerMasterType></eConnect>";

            // Success is checked twice: through the returned flag and by reading the row back
            // below.
            Assert.Equal(true, MsGpDestinationBase.ExecuteEconnect(xml, _session.Company, false));

            var rows = _session.Query("SELECT CUSTNMBR, CUSTNAME FROM taUpdateCreateCustomerRcd");
            // Single fails if the call wrote no row or more than one.
            Assert.Equal("AARONFIT0001", rows.Rows.Cast<DataRow>().Single()["CUSTNMBR"]);
            Assert.Equal("Aaron Fitz Electrical", rows.Rows[0]["CUSTNAME"]);
        }

        /// <summary>
        /// A GP query data source, with the ODBC connection string its screen keeps from the ADO
        /// prompt (a SQL Server driver name, which the build's odbcinst.ini gives to FreeTDS), reads
        /// the company's customers; the server refuses a wrong password.
        /// </summary>
        [Fact]
        public void GpQueryDataSourceReadsTheCompanyThroughTheSqlServerOdbcDriver()
        {
            // Two customers with different credit limits give the query rows to order and a
            // numeric column whose type is checked.
            _session.Sql("CREATE TABLE RM00101 (CUSTNMBR char(15), CUSTNAME char(65), CRLMTAMT numeric(19,5))");
            _session.Sql("INSERT INTO RM00101 VALUES ('AARONFIT0001', 'Aaron Fitz Electrical', 15000), ('ADAMPARK0001', 'Adam Park Resort', 0)");
            // Only the server part, host and port, is taken from the fixture's connection string
            // to build the ODBC one.
            var server = new SqlConnectionStringBuilder(_session.Company).DataSource;
            // A map made without its constructor (a new Map reads the setup record of the program's
            // database, which these tests do not open).
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "GPQUERY";
            // Columns and Variables start empty because no constructor ran; the columns assert
            // below shows validation fills Columns from the query result.
            map.Columns = new List<ColumnBase>();
            map.Variables = new List<MapVariable>();
            var source = new MsGPQueryDataSource(map) { QueryText = "select CUSTNMBR, CUSTNAME, CRLMTAMT from RM00101 order by CUSTNMBR" };
            map.DataSource = source;
            DataTable table;

            source.DataSource = "Driver={SQL Server Native Client 11.0};Server=" + server + ";Database=TWO;Uid=sa;Pwd=sa;";
            // The details text hides the credentials whatever the case of their keys.
            Assert.Contains("Uid=xxx;Pwd=xxx;", source.GetDataSourceDetails());
            // Validation runs the query and returns its rows in table, ordered by CUSTNMBR as the
            // query text asks.
            Assert.True(map.ValidateDataSource(out table, true));
            Assert.Equal(new[] { "AARONFIT0001", "ADAMPARK0001" }, table.Rows.Cast<DataRow>().Select(r => r["CUSTNMBR"]).ToArray());
            // numeric(19,5) comes back as decimal, so it compares equal to 15000m.
            Assert.Equal(15000m, table.Rows[0]["CRLMTAMT"]);
            Assert.Equal(new[] { "CUSTNMBR", "CUSTNAME", "CRLMTAMT" }, map.Columns.Select(c => c.Name).ToArray());

            // Now the plain SQL Server driver name with a wrong password; Assert.Throws needs the
            // thrown type to be exactly Exception, and its message must carry the server's login
            // failure text.
            source.DataSource = "Driver={SQL Server};Server=" + server + ";Database=TWO;Uid=sa;Pwd=wrong;";
            Assert.Contains("Login failed for user 'sa'.", Assert.Throws<Exception>(() => map.ValidateDataSource(out table, true)).Message);
        }

        /// <summary>
        /// A GP service data source reads the XML reply of the service's .xml resource, whose
        /// status element reports 200, into rows. A small listener on 127.0.0.1 plays the service.
        /// </summary>
        [Fact]
        public void GpServiceDataSourceReadsTheXmlReplyOfASuccessfulRequest()
        {
            // Same free-port probe as the fixture, here for HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = string.Format("http://127.0.0.1:{0}/GPService", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            var requested = new List<string>();
            using (var listener = new HttpListener())
            {
                // HttpListener prefixes must end in a slash.
                listener.Prefixes.Add(url + "/");
                listener.Start();
                // A background thread answers one request; HttpListenerException is caught so the
                // thread ends quietly if the listener closes before a request arrives.
                new Thread(() =>
                {
                    try
                    {
                        var context = listener.GetContext();
                        // The path is recorded before the reply is written, so it is in the list
                        // by the time BuildData has the reply.
                        requested.Add(context.Request.Url.AbsolutePath);
                        // HttpCode 200 in Status is the success signal; Payload holds one
                        // Customer.
                        var body = System.Text.Encoding.UTF8.GetBytes("<DexResponse><Status><CorrelationId>1</CorrelationId><HttpCode>200</HttpCode></Status>" +
                            "<Payload><Customer><CustomerId>AARONFIT0001</CustomerId><Name>Aaron Fitz Electrical</Name></Customer></Payload></DexResponse>");
                        context.Response.ContentType = "application/xml";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException) { }
                }) { IsBackground = true }.Start();
                var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
                map.Id = "GPSERVICE";
                map.Variables = new List<MapVariable>();
                // Url, Tenant, CompanyName and ActionUrl make up the request path asserted below.
                var source = new MsGpServiceDataSource(map)
                {
                    MsGpSbaSetup = new MsGpSbaSetup { Name = "GP", Url = url, Tenant = "T1", UserName = "sa", Password = "sa", Domain = "" },
                    CompanyName = "TWO",
                    ActionUrl = "/Sales/Customers",
                    Parameters = new List<MsGpServiceDataSourceParameter>()
                };

                DataTable table;
                Assert.True(source.BuildData(out table));

                // Traced: Url path /GPService, then Tenants(T1), then Companies(TWO), then
                // /Sales/Customers, then .xml.
                Assert.Equal(new[] { "/GPService/Tenants(T1)/Companies(TWO)/Sales/Customers.xml" }, requested.ToArray());
                // The Name element under Customer shows up as the column Customer_Name.
                Assert.Equal("Aaron Fitz Electrical", table.Rows.Cast<DataRow>().Single()["Customer_Name"]);
            }
        }

        /// <summary>
        /// Two records of a GP service line that differ only in Qty stay two Line elements when a
        /// blank value left the nested Item element before Qty empty.
        /// </summary>
        [Fact]
        public void GpServiceDestinationKeepsRepeatedLinesWithAnEmptyElement()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "GPSERVICE";
            map.Columns = new List<ColumnBase> { new DataSourceColumn(map, "Id", "System.String"), new DataSourceColumn(map, "Note", "System.String"), new DataSourceColumn(map, "Qty", "System.String") };
            var table = new DataTable();
            table.Columns.Add("Id");
            table.Columns.Add("Note");
            table.Columns.Add("Qty");
            // The two rows are equal except for Qty, and Note is blank in both.
            table.Rows.Add("1", "", "5");
            table.Rows.Add("1", "", "7");
            var destination = new MsGpServiceDestination(map) { MainNodeName = "Order", ServiceLines = new List<MsGpServiceLine> { new MsGpServiceLine { TechnicalName = "Lines", HeaderNames = "Line" } }, ServiceParameters = new List<MsGpServiceParameter>() };
            var line = new MapLine(map) { TechnicalName = "Lines" };
            // Only Note gets a TechnicalValue; per the expected XML, its blank value becomes an
            // empty Item element inside Line, while the other parameters become direct children of
            // Line.
            line.Parameters = map.Columns.Select(c => new MapLineParameter(line) { TechnicalName = c.Name, TechnicalValue = c.Name == "Note" ? "q;Line:Item" : string.Empty }).ToList();
            foreach (var parameter in line.Parameters)
                parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == parameter.TechnicalName));

            // Calls keep the destination's order: map begin once, then per record line begin,
            // line-parameters begin, each parameter's begin and value, and line-parameters end;
            // record numbers are 1-based.
            Assert.True(destination.HandleMapBegin());
            for (var record = 0; record < table.Rows.Count; record++)
            {
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                destination.HandleLineParametersBegin(line, record + 1, "TWO");
                foreach (var parameter in line.Parameters)
                {
                    destination.HandleParameterBegin(parameter, record + 1, "TWO");
                    destination.HandleParamterColumnValue(parameter, table.Rows[record], record + 1, "TWO", null, new List<KeyValuePair<string, object>>());
                }
                Assert.True(destination.HandleLineParametersEnd(line, record + 1, "TWO"));
            }

            // The built request is private, so it is read by reflection from _xmlDoc; renaming
            // that field breaks this test.
            var request = (System.Xml.XmlDocument)typeof(MsGpServiceDestination).GetField("_xmlDoc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(destination);
            // Expected result: two separate Line elements, each with its own Qty and an empty
            // Item.
            Assert.Equal("<Order><Line><Id>1</Id><Item /><Qty>5</Qty></Line><Line><Id>1</Id><Item /><Qty>7</Qty></Line></Order>", request.SelectSingleNode("//Order").OuterXml);
        }

        /// <summary>
        /// An import that swaps two companies (TWO to FOUR, FOUR to TWO) moves an extender source on
        /// TWO to FOUR, not on to FOUR and back.
        /// </summary>
        [Fact]
        public void ExtenderSourceTakesOnlyTheFirstMatchingCompanyMapping()
        {
            var source = new ExtenderBulkDataSource((Map)FormatterServices.GetUninitializedObject(typeof(Map))) { InterCompanyId = "TWO" };
            // Applying both mappings in turn would end back on TWO; expecting FOUR means only the
            // first mapping whose SourceTenant matches is applied.
            source.UpdateDataSource(new List<ImportMapping> { new ImportMapping { SourceTenant = "TWO", TargetTenant = "FOUR" }, new ImportMapping { SourceTenant = "FOUR", TargetTenant = "TWO" } });
            Assert.Equal("FOUR", source.InterCompanyId);
        }

        /// <summary>
        /// Change maintenance with a 30-day retention removes the map's change processed 40 days ago
        /// and keeps the one processed 2 days ago.
        /// </summary>
        [Fact]
        public void GpChangeMaintenanceRemovesProcessedChangesOlderThanTheRetention()
        {
            // Both rows belong to GPCHANGE and are processed, one 40 days ago and one 2 days ago.
            _session.Sql("CREATE TABLE SC_RM00102_Track (MapId varchar(255), Processed bit, DateCreated datetime, DateProcessed datetime)");
            _session.Sql("INSERT INTO SC_RM00102_Track VALUES ('GPCHANGE', 1, GETDATE(), DATEADD(day, -40, GETDATE())), ('GPCHANGE', 1, GETDATE(), DATEADD(day, -2, GETDATE()))");
            // Saved so the finally block can put it back.
            var company = MsGpConnector.Instance.InterCompanyId;
            // Pointing the shared connector at the test catalog makes maintenance run against the
            // tracking table created above.
            MsGpConnector.Instance.Connection = new Connectors.Microsoft.Dynamics.Gp.DataHelper(_session.Company);
            MsGpConnector.Instance.InterCompanyId = "TWO";
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "GPCHANGE";
            var source = new Connectors.Microsoft.Dynamics.Gp.MsGPChangeDataSource(map) { InterCompanyId = "TWO", Series = 3, TablePhysicalName = "RM00102" };
            try
            {
                // With 30 days' retention the 40-day-old row is removed and the 2-day-old row
                // kept, leaving one row.
                source.HandleProcessedChangesMaintenance(30);
            }
            finally
            {
                // The connector is shared: later tests get its own connection and company back.
                MsGpConnector.Instance.Connection = null;
                MsGpConnector.Instance.InterCompanyId = company;
            }

            Assert.Equal(1, _session.Query("SELECT MapId FROM SC_RM00102_Track").Rows.Count);
        }

        /// <summary>
        /// Export puts a GP real-time source's query back on the generic system database name,
        /// also where import wrote the local name without brackets.
        /// </summary>
        [Fact]
        public void GpRealTimeSourceExportsItsQueryOnTheGenericSystemDatabaseName()
        {
            // CurrentDynamicsDB names GPSYS as the local system database, written in the query
            // without brackets.
            var source = new MsGpRealTimeDataSource(1, 2, "GPSYS.dbo.SY01500") { QueryText = "select * from GPSYS.dbo.SY01500", CurrentDynamicsDB = "GPSYS" };
            source.ValidateExportDataSource();
            // Export swaps GPSYS for DYNAMICS in the query text.
            Assert.Equal("select * from DYNAMICS.dbo.SY01500", source.QueryText);
        }
    }
}
