using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Engine;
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
        public readonly Guid Key = Guid.NewGuid();
        public readonly string Company;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "gp-" + Guid.NewGuid().ToString("N"));
        private readonly Process _sqlServer;

        public GpSessionFixture()
        {
            Directory.CreateDirectory(_folder);
            File.Copy(typeof(MsGpConnector).Assembly.Location, Path.Combine(_folder, "lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.dll"));
            var connectors = new ConnectorFactory(_folder);
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, connectors);

            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "SqlServer")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48"), "*.exe").Single();
            _sqlServer = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", exe, port, Path.Combine(_folder, "data"))) { UseShellExecute = false });
            Company = string.Format("data source=127.0.0.1,{0};initial catalog=TWO;user id=sa;password=sa", port);
            for (var tries = 0; ; tries++)
            {
                try { Sql("CREATE TABLE taUpdateCreateCustomerRcd (CUSTNMBR varchar(15), CUSTNAME varchar(65))"); break; }
                catch (SqlException) when (tries < 100) { Thread.Sleep(200); }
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

        public DataTable Query(string text)
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter(text, Company))
                adapter.Fill(table);
            return table;
        }

        public IPrincipal Enter()
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("gp-tests")) { ClientId = Key };
            return previous;
        }

        public void Dispose()
        {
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
            MsGpConnector.Instance.GpVersion = MsGpConnector.GpVersions.GP2013;
            var xml = "<eConnect><RMCustomerMasterType><eConnectProcessInfo><ConnectionString>" + _session.Company + "</ConnectionString></eConnectProcessInfo>" +
                      "<taUpdateCreateCustomerRcd><CUSTNMBR>AARONFIT0001</CUSTNMBR><CUSTNAME>Aaron Fitz Electrical</CUSTNAME></taUpdateCreateCustomerRcd>" +
                      "</RMCustomerMasterType></eConnect>";

            Assert.Equal(true, MsGpDestinationBase.ExecuteEconnect(xml, _session.Company, false));

            var rows = _session.Query("SELECT CUSTNMBR, CUSTNAME FROM taUpdateCreateCustomerRcd");
            Assert.Equal("AARONFIT0001", rows.Rows.Cast<DataRow>().Single()["CUSTNMBR"]);
            Assert.Equal("Aaron Fitz Electrical", rows.Rows[0]["CUSTNAME"]);
        }
    }
}
