using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using CrmStub;
using lanleRa.PelroTec.Connectors.Crm2011;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Connectors.SalesForce;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Security;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Every built connector loaded from one connectors folder as the engine loads it, in a session
    /// of its own whose program database (with the connectors' tables) lives in the SQL Server
    /// stand-in, which also plays GP's company databases.
    /// </summary>
    public class ConnectorScreenFixture : IDisposable
    {
        public static readonly string[] Built = { "Generic", "REST", "NAV.Odata", "SalesForce", "Microsoft.Dynamics.Crm", "Crm2011", "Microsoft.Dynamics.Gp" };
        public readonly Guid Key = Guid.NewGuid();
        public readonly ConnectorFactory Connectors;
        public readonly string Server;
        public readonly OrganizationService Crm;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N"));
        private readonly Process _sqlServer;

        public ConnectorScreenFixture()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Connectors"));
            foreach (var name in Built)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Connectors." + name + ".dll"), Path.Combine(_folder, "Connectors", "lanleRa.PelroTec.Connectors." + name + ".dll"));
            Connectors = new ConnectorFactory(Path.Combine(_folder, "Connectors"));
            Connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, Connectors);

            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "SqlServer")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48"), "*.exe").Single();
            _sqlServer = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", exe, port, Path.Combine(_folder, "data"))) { UseShellExecute = false });
            Server = "127.0.0.1," + port;
            for (var tries = 0; ; tries++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) when (tries < 100) { Thread.Sleep(200); }
            }
            var connection = string.Format("data source={0};initial catalog=PelroTec;User=sa;Password=sa;packet size=4096", Server);
            // Building the factory makes one of each mapped entity; some stamp the user, some ask the
            // session's connectors.
            Setup.User = new User { AdUser = "tester" };
            var previous = Enter();
            SessionFactoryContainer.Current.Add(Key, new WebSession(Key) { Connection = connection, ConnectorPath = Path.Combine(_folder, "Connectors") }.Create());
            SessionFactoryContainer.Current.AddSetup(Key, new SetupInstance(Key, connection, Path.Combine(_folder, "Connectors")));
            InstallMessages.CreateMessages();

            // GP: the DYNAMICS and company databases in the SQL Server stand-in.
            var gp = (MsGpConnector)Connectors.FindConnector(typeof(MsGpConnector).FullName);
            gp.Server = Server;
            gp.DynamicsDbName = "DYNAMICS";
            gp.UseCredentials = true;
            gp.UserName = "sa";
            gp.Password = "sa";
            gp.DefaultInterCompanyId = "TWO";
            gp.GpVersion = MsGpConnector.GpVersions.GP2013;
            Sql("DYNAMICS", "CREATE TABLE SY01500 (CMPANYID smallint, CMPNYNAM char(65), INTERID char(5))",
                "INSERT INTO SY01500 VALUES (1, 'Fabrikam, Inc.', 'TWO')",
                "CREATE TABLE SC9000 (PRODID smallint, PRODNAME char(31))",
                "INSERT INTO SC9000 VALUES (0, 'Microsoft Dynamics GP')",
                "CREATE TABLE SC9002 (PRODID smallint, Series_Number smallint, Series_Name char(31), Resource_Type smallint)",
                "INSERT INTO SC9002 VALUES (0, 3, 'Sales', 43)",
                "CREATE TABLE SC9001 (PRODID smallint, Series_Number smallint, TABLTECH char(79), TABLDESC char(79), TBLPHYSNM char(79))",
                "INSERT INTO SC9001 VALUES (0, 3, 'RM_Customer_MSTR', 'RM Customer Master', 'RM00101')",
                "CREATE TABLE SC9004 (PRODID smallint, TABLTECH char(79), GPENTFLDNM char(79), GPENTFLDDC char(79))",
                "INSERT INTO SC9004 VALUES (0, 'RM_Customer_MSTR', 'CUSTNMBR', 'Customer Number')",
                "INSERT INTO SC9004 VALUES (0, 'RM_Customer_MSTR', 'CUSTNAME', 'Customer Name')");

            // CRM 2011: the connector's default instance, whose helper's service proxies reach the
            // CRM stand-in's organization (the proxies' own server connections are never opened).
            Crm = new OrganizationService();
            foreach (var attribute in Crm.DefineEntity("account", "name").Attributes)
                attribute.RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None);
            var crm2011Connector = (MsCrm2011Connector)Connectors.FindConnector(typeof(MsCrm2011Connector).FullName);
            crm2011Connector.ServerAndPort = "127.0.0.1:5555";
            crm2011Connector.Organization = "Org";
            var crm2011 = (MsCrm2011Instance)crm2011Connector.GetDefaultInstance();
            crm2011.ServerAndPort = "127.0.0.1:5555";
            crm2011.AuthenticationType = AuthenticationProviderType.ActiveDirectory;
            crm2011.Organization = "Org";
            var helper = crm2011.CrmHelper;
            var discovery = (StubDiscovery)FormatterServices.GetUninitializedObject(typeof(StubDiscovery));
            typeof(Helper).GetField("_discoveryProxy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, discovery);
            var proxy = (StubProxy)FormatterServices.GetUninitializedObject(typeof(StubProxy));
            proxy.Organization = Crm;
            helper.OrganizationName = "Org";
            typeof(Helper).GetField("_organizationProxy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, proxy);

            // CRM 4: the CRM 4 web services' stand-in reaches the same organization by its name.
            Crm4Server.Organizations["Org"] = Crm;
            var crm4 = (MsCrmConnector)Connectors.FindConnector(typeof(MsCrmConnector).FullName);
            crm4.ServerAndPort = "127.0.0.1:5555";
            crm4.Orginisation = "Org";
            crm4.AuthenticationType = MsCrmConnector.AuthenticationTypes.ActiveDirectory;

            // Salesforce: the connector's single login on the Salesforce stand-in's local org.
            var salesForce = (SalesForceConnector)Connectors.FindConnector(typeof(SalesForceConnector).FullName);
            salesForce.ServiceUrl = "https://127.0.0.1/services/Soap/u/39.0";
            salesForce.DefineSingleLogin = true;
            salesForce.ServiceUsername = "integration@example.org";
            salesForce.ServicePassword = "secret";
            salesForce.ServiceToken = "TOKEN";
            LocalOrg.Reset();
            LocalOrg.AddProfile("00e000000000001AAA", "System Administrator");
            LocalOrg.AddUser("integration@example.org", "secret", "TOKEN", "00e000000000001AAA");
            LocalOrg.AddObject("Account", "Account").AddField("Name", "Account Name", fieldType.@string);
            Thread.CurrentPrincipal = previous;
        }

        /// <summary>Runs the statements in a database of the SQL Server stand-in.</summary>
        public void Sql(string database, params string[] statements)
        {
            using (var connection = new SqlConnection(string.Format("data source={0};initial catalog={1};user id=sa;password=sa", Server, database)))
            {
                connection.Open();
                foreach (var statement in statements)
                    using (var command = new SqlCommand(statement, connection))
                        command.ExecuteNonQuery();
            }
        }

        public IPrincipal Enter()
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("screen-tests")) { ClientId = Key };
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

    /// <summary>An organization service proxy whose calls go to the in-memory organization.</summary>
    public class StubProxy : OrganizationServiceProxy
    {
        public OrganizationService Organization;
        StubProxy() : base((IServiceConfiguration<IOrganizationService>)null, (System.ServiceModel.Description.ClientCredentials)null) { }
        protected override Guid CreateCore(Entity entity) { return Organization.Create(entity); }
        protected override void UpdateCore(Entity entity) { Organization.Update(entity); }
        protected override void DeleteCore(string entityName, Guid id) { Organization.Delete(entityName, id); }
        protected override Entity RetrieveCore(string entityName, Guid id, ColumnSet columnSet) { return Organization.Retrieve(entityName, id, columnSet); }
        protected override EntityCollection RetrieveMultipleCore(QueryBase query) { return Organization.RetrieveMultiple(query); }
        protected override OrganizationResponse ExecuteCore(OrganizationRequest request) { return Organization.Execute(request); }
    }

    /// <summary>A discovery service proxy that lists the stand-in's one organization.</summary>
    public class StubDiscovery : DiscoveryServiceProxy, IDiscoveryService
    {
        StubDiscovery() : base((Uri)null, null, null, null) { }
        public new DiscoveryResponse Execute(DiscoveryRequest request)
        {
            var organization = new OrganizationDetail();
            typeof(OrganizationDetail).GetProperty("UniqueName").SetValue(organization, "Org");
            typeof(OrganizationDetail).GetProperty("FriendlyName").SetValue(organization, "Organization");
            typeof(OrganizationDetail).GetProperty("OrganizationVersion").SetValue(organization, "9.0");
            organization.Endpoints.Add(EndpointType.OrganizationService, "http://127.0.0.1:5555/Org/XRMServices/2011/Organization.svc");
            var response = new RetrieveOrganizationsResponse();
            typeof(RetrieveOrganizationsResponse).GetField("_details", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(response, new OrganizationDetailCollection { organization });
            return response;
        }
    }

    public class ConnectorScreenTests : IClassFixture<ConnectorScreenFixture>, IDisposable
    {
        private readonly ConnectorScreenFixture _session;
        private readonly IPrincipal _previous;

        public ConnectorScreenTests(ConnectorScreenFixture session)
        {
            _session = session;
            _previous = session.Enter();
            Setup.User = new User { AdUser = "tester" };
        }

        public void Dispose()
        {
            Setup.User = null;
            Thread.CurrentPrincipal = _previous;
        }

        /// <summary>A map made without its constructor (a new Map reads the stored setup record).</summary>
        private static Map NewMap()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = "SCREENS";
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            map.Variables = new List<MapVariable>();
            map.Tenants = new List<TenantBase>();
            return map;
        }

        /// <summary>
        /// Shows the form and closes each message box or other window it opens; returns their texts.
        /// </summary>
        private static List<string> Show(Form form)
        {
            var texts = new List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var other in Application.OpenForms.Cast<Form>().Where(f => f != form && !before.Contains(f)).ToList())
                    {
                        var text = other.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(other) : other.GetType().Name + " " + string.Join(" ", Texts(other)));
                        other.Close();
                    }
                };
                ThreadExceptionEventHandler failed = (s, e) => texts.Add(e.Exception.ToString());
                Application.ThreadException += failed;
                timer.Start();
                form.Show();
                Application.DoEvents();
                Application.ThreadException -= failed;
            }
            return texts;
        }

        /// <summary>
        /// Screens that take the registered connector (the connector's Get(), through
        /// RegisteredConnectors). The registration check stays in force and refuses it here, so
        /// these are found and built, and their load stops there.
        /// </summary>
        private static readonly string[] BehindRegistration =
        {
            "FormMsCrm2011BulkDestination", "FormMsCrm2011Destination", "FormMsCrm2011FileDestination",
            "FormMsCrmDestination", "FormMsCrmFileDestination", "FormMsCrmRealTimeDataSource"
        };

        /// <summary>
        /// Each data source and destination type of every loaded connector opens its setup screen
        /// through GetSetupUI with the connector's assembly (and its log screen through GetLogUI
        /// where the type allows a log) and shows it without an error or a message.
        /// </summary>
        [Fact]
        public void EveryDataSourceAndDestinationOpensItsScreen()
        {
            var failures = new List<string>();
            var shown = 0;
            foreach (var connector in _session.Connectors.Connectors)
            {
                var screens = new List<KeyValuePair<Type, Func<Form>>>();
                foreach (var type in connector.DataSources.Select(d => d.Type))
                {
                    var dataSource = DataSourceBase.CreateDataSource(type);
                    Set(dataSource, "Map", NewMap());
                    screens.Add(new KeyValuePair<Type, Func<Form>>(type, () => dataSource.GetSetupUI(connector.Assembly, true)));
                    var realTime = dataSource as RealTimeDataSourceBase;
                    if (realTime != null && realTime.AllowShowLog)
                        screens.Add(new KeyValuePair<Type, Func<Form>>(type, () => dataSource.GetLogUI(connector.Assembly)));
                }
                foreach (var type in connector.Destinations.Select(d => d.Type))
                {
                    var destination = (DestinationBase)Activator.CreateInstance(type);
                    destination.Map = NewMap();
                    screens.Add(new KeyValuePair<Type, Func<Form>>(type, () => destination.GetSetupUI(connector.Assembly)));
                }
                foreach (var screen in screens)
                {
                    try
                    {
                        using (var form = screen.Value())
                        {
                            if (BehindRegistration.Contains(form.GetType().Name))
                            {
                                Assert.DoesNotContain(connector, _session.Connectors.RegisteredConnectors);
                                continue;
                            }
                            var messages = Show(form);
                            shown++;
                            if (messages.Count > 0)
                                failures.Add(screen.Key.Name + " (" + form.GetType().Name + "): " + string.Join(" | ", messages));
                        }
                    }
                    catch (Exception ex)
                    {
                        failures.Add(screen.Key.Name + ": " + (ex.InnerException ?? ex));
                    }
                }
            }
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
            Assert.NotEqual(0, shown);
        }

        private static IEnumerable<string> Texts(Control control)
        {
            return new[] { control.Text }.Concat(control.Controls.Cast<Control>().SelectMany(Texts)).Where(t => !string.IsNullOrEmpty(t));
        }

        private static void Set(object target, string property, object value)
        {
            var info = target.GetType().GetProperty(property);
            if (info != null && info.CanWrite)
                info.SetValue(target, value);
        }
    }
}
