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
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Connectors.REST;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Connectors.NAV.Odata;
using lanleRa.PelroTec.Connectors.SalesForce;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Security;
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
        /// <summary>A type of each built connector's assembly (the test run loads them from its own folder first).</summary>
        public static readonly Type[] Built = { typeof(GenericConnector), typeof(RestDataSource), typeof(MsNavOdataConnector), typeof(SalesForceConnector), typeof(MsCrmConnector), typeof(MsCrm2011Connector), typeof(MsGpConnector) };
        public readonly Guid Key = Guid.NewGuid();
        public readonly ConnectorFactory Connectors;
        public readonly string Server;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N"));
        private readonly Process _sqlServer;

        public ConnectorScreenFixture()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Connectors"));
            foreach (var type in Built)
                File.Copy(type.Assembly.Location, Path.Combine(_folder, "Connectors", Path.GetFileName(type.Assembly.Location)));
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

            // CRM 4: the CRM 4 web services' stand-in over a copy of its example data file, with its user.
            StandInData.Use("Crm4", Crm4Server.DataFileVariable, _folder);
            var crm4 = (MsCrmConnector)Connectors.FindConnector(typeof(MsCrmConnector).FullName);
            crm4.ServerAndPort = "127.0.0.1:5555";
            crm4.Orginisation = "Org";
            crm4.AuthenticationType = MsCrmConnector.AuthenticationTypes.ActiveDirectory;
            crm4.UseCredentials = true;
            crm4.Domain = "CORP";
            crm4.UserName = "crmadmin";
            crm4.Password = "secret";

            // Salesforce: the connector's single login on the Salesforce stand-in's org, read from a
            // copy of its example data file.
            var salesForce = (SalesForceConnector)Connectors.FindConnector(typeof(SalesForceConnector).FullName);
            salesForce.ServiceUrl = "https://127.0.0.1/services/Soap/u/39.0";
            salesForce.DefineSingleLogin = true;
            salesForce.ServiceUsername = "integration@example.org";
            salesForce.ServicePassword = "secret";
            salesForce.ServiceToken = "TOKEN";
            StandInData.Use("SalesForce", LocalOrg.DataFileVariable, _folder);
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
            return Answering(form.Show, null);
        }

        /// <summary>
        /// Runs the action and closes each message box or other window it opens (pressing the
        /// button captioned answer where there is one); returns their texts.
        /// </summary>
        private static List<string> Answering(Action action, string answer)
        {
            var texts = new List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var other in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Modal).ToList())
                    {
                        var text = other.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(text != null ? (string)text.GetValue(other) : other.GetType().Name + " " + string.Join(" ", Texts(other)));
                        var button = other.Controls.OfType<Button>().FirstOrDefault(b => answer != null && b.Text.Replace("&", "") == answer);
                        if (button != null)
                            button.PerformClick();
                        else
                            other.Close();
                    }
                };
                ThreadExceptionEventHandler failed = (s, e) => texts.Add(e.Exception.ToString());
                Application.ThreadException += failed;
                timer.Start();
                action();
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
        /// The CRM 2011 data source screens, which ask for a set-up connector: no CRM 2011 server can be
        /// reached under Mono (README, Connectors.Crm2011), so each opens with the connector's setup message.
        /// </summary>
        private static readonly string[] CrmNotSetUp =
        {
            "FormMsCrm2011ChangeDataSource", "FormMsCrm2011QueryDataSource", "FormMsCrm2011RealTimeDataSource",
            "FormMsCrm2011RealTimeDataSourceAssociation"
        };

        /// <summary>
        /// Each data source and destination type of every loaded connector opens its setup screen
        /// through GetSetupUI with the connector's assembly (and its log screen through GetLogUI
        /// where the type allows a log) and shows it without an error or a message; so does the GP
        /// connector's own setup screen.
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
                            if (CrmNotSetUp.Contains(form.GetType().Name))
                                messages.RemoveAll(m => m.StartsWith("Please complete Microsoft Dynamics CRM") && m.Contains(" setup before selecting "));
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
            // The one connector setup screen the connectors hold opens through Connector.GetSetupForm.
            var gp = _session.Connectors.FindConnector(typeof(MsGpConnector).FullName);
            using (var form = gp.GetSetupForm(gp.Assembly))
                failures.AddRange(Show(form).Select(m => form.GetType().Name + ": " + m));
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
            Assert.NotEqual(0, shown);
        }

        private static T Find<T>(object owner, string name) where T : class
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            return null;
        }

        /// <summary>The editor on the row of a FormSetupFields screen that the caption labels.</summary>
        private static Control Row(Form form, string caption)
        {
            var layout = form.Controls.OfType<TableLayoutPanel>().Single();
            var label = layout.Controls.OfType<System.Windows.Forms.Label>().First(l => l.Text == caption);
            return layout.Controls[layout.Controls.IndexOf(label) + 1];
        }

        /// <summary>
        /// The GP query defaults window saves a named connection, and the query data source's
        /// screen then offers it among its connections.
        /// </summary>
        [Fact]
        public void GpQueryDefaultIsSavedAndOfferedToTheQueryDataSource()
        {
            using (var form = new FormMsGpQueryDefaults())
            {
                Assert.Empty(Show(form));
                // A row added with the window's Add button.
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                var added = Find<System.ComponentModel.BindingList<MsGpQueryDataSourceDefault>>(form, "_items").Last();
                added.Name = "Payables";
                added.ConnectionString = "DSN=GP;UID=sa;PWD=secret";
                Assert.True(form.SaveAll());
            }
            Assert.Equal("DSN=GP;UID=sa;PWD=secret", EntityBase.Get<MsGpQueryDataSourceDefault>("Payables").ConnectionString);
            // Its display copy hides the password under the long key and keys in any case.
            Assert.Equal("DSN=GP;uid=xxx;Password=xxx", new MsGpQueryDataSourceDefault { ConnectionString = "DSN=GP;uid=sa;Password=secret" }.ConnectionStringDisplay);

            var dataSource = new MsGPQueryDataSource { GpQueryDefaultId = "Payables" };
            dataSource.Map = NewMap();
            using (var screen = dataSource.GetSetupUI(dataSource.Connector.Assembly, false))
            {
                Assert.Empty(Show(screen));
                var connections = Find<DevExpress.XtraEditors.ComboBoxEdit>(screen, "cmbConnectionType");
                Assert.Equal(new object[] { "Custom Connection", "Payables" }, connections.Properties.Items.Cast<object>().ToArray());
                Assert.Equal("Payables", connections.SelectedItem);
                // A query edited by hand marks the map changed.
                Find<DevExpress.XtraEditors.MemoEdit>(screen, "txtParsedQuery").Text = "select CUSTNMBR from RM00101";
                Assert.True(dataSource.Map.IsDirty);
            }
            // The ribbon's list shows it too (its double-click opens the window above).
            using (var list = new FormMsGpQueryDefaultsList())
            {
                Assert.Empty(Show(list));
                Assert.Equal(new object[] { "Payables" }, list.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
            }
        }

        /// <summary>
        /// The GP change data source's filter screen lists the fields of its table and keeps the
        /// ticked ones as its filter fields.
        /// </summary>
        [Fact]
        public void GpChangeFilterScreenKeepsTheTickedFieldsOfTheTable()
        {
            var dataSource = new MsGPChangeDataSource { ProductID = 0, Series = 3, TablePhysicalName = "RM00101", FilterFields = "CUSTNAME" };
            dataSource.Map = NewMap();
            using (var form = new FormMsGpChangeDataSourceFields(dataSource, "Microsoft Dynamics GP", "Sales", "RM Customer Master"))
            {
                Assert.Empty(Show(form));
                var fields = form.Controls.OfType<CheckedListBox>().Single();
                Assert.Equal(new[] { "Customer Name (CUSTNAME)", "Customer Number (CUSTNMBR)" }, fields.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                Assert.Equal(new[] { 0 }, fields.CheckedIndices.Cast<int>().ToArray());
                fields.SetItemChecked(0, false);
                fields.SetItemChecked(1, true);
                form.Controls.OfType<Button>().Single().PerformClick();
            }
            Assert.Equal("CUSTNMBR", dataSource.FilterFields);
            Assert.True(dataSource.Map.IsDirty);
        }

        /// <summary>
        /// Picking another company on the GP change data source's screen stores its id and marks
        /// the map changed.
        /// </summary>
        [Fact]
        public void GpChangeScreenStoresThePickedCompany()
        {
            var dataSource = new MsGPChangeDataSource { InterCompanyId = "OLD" };
            dataSource.Map = NewMap();
            using (var form = dataSource.GetSetupUI(dataSource.Connector.Assembly, false))
            {
                Assert.Empty(Show(form));
                Find<DevExpress.XtraEditors.ButtonEdit>(form, "buttonEditCompany").Text = "Fabrikam, Inc.";
            }
            Assert.Equal("TWO", dataSource.InterCompanyId);
            Assert.True(dataSource.Map.IsDirty);
        }

        /// <summary>
        /// The service setup window saves a complete setup and refuses an incomplete one with the
        /// program's message.
        /// </summary>
        [Fact]
        public void GpServiceSetupIsSavedOnlyWhenComplete()
        {
            using (var form = new FormMsGpSbaSetup(null))
            {
                Assert.Empty(Show(form));
                var boxes = form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ToList();
                var values = new[] { "Main", "http://127.0.0.1:8090/GPService", "tenant", "TWO", "CORP", "gpuser", "secret" };
                for (var i = 0; i < values.Length; i++)
                    boxes[i].Text = values[i];
                var save = form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == "Save");
                boxes[2].Text = string.Empty;
                Assert.Equal(new[] { "Please enter all required Fields." }, Answering(save.PerformClick, null));
                Assert.Null(EntityBase.Get<MsGpSbaSetup>("Main"));
                boxes[2].Text = "tenant";
                Assert.Empty(Answering(save.PerformClick, null));
            }
            var saved = EntityBase.Get<MsGpSbaSetup>("Main");
            Assert.Equal("http://127.0.0.1:8090/GPService", saved.Url);
            Assert.Equal("secret", saved.Password);
        }

        /// <summary>
        /// A GP instance's password is stored encrypted, as the other credentials are, and reads
        /// back as typed.
        /// </summary>
        [Fact]
        public void GpInstancePasswordIsStoredEncrypted()
        {
            var instance = new MsGpInstance { InstanceName = "ENCRYPTED", Description = "Encrypted", Password = "secret" };
            Assert.True(instance.Save());
            Assert.DoesNotContain("secret", EntityBase.ReturnSQLResults("select Password from MsGpInstance").Cast<object>().Select(Convert.ToString));
            Assert.Equal("secret", EntityBase.Get<MsGpInstance>(instance.Id).Password);
        }

        /// <summary>
        /// The Salesforce real-time log screen lists the logged changes and removes the selected
        /// entry with its log.
        /// </summary>
        [Fact]
        public void SalesForceLogScreenListsAndRemovesTheSelectedEntry()
        {
            var log = new SalesForceRealTimeDataSourceLog("001A", "Update") { Entity = "Account", LogDate = DateTime.Now };
            log.Maps.Add(new SalesForceRealTimeDataSourceLogMapStatus(log, "SFMAP") { RunError = "Timeout" });
            Assert.True(log.Save());
            var dataSource = new SalesForceRealTimeDataSource { SObject = "Account" };
            using (var form = dataSource.GetLogUI(dataSource.Connector.Assembly))
            {
                Assert.Empty(Show(form));
                Find<DevExpress.XtraEditors.SimpleButton>(form, "btnRefresh").PerformClick();
                var grid = Find<DataGridView>(form, "dgvLog");
                Assert.Equal(new[] { "Account|Update|SFMAP|N|Timeout" }, grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells["Entity"].Value, r.Cells["Action"].Value, r.Cells["Map"].Value, r.Cells["Successful"].Value, r.Cells["Error"].Value)).ToArray());
                grid.Rows[0].Cells["Selected"].Value = true;
                var answers = Answering(Find<DevExpress.XtraEditors.SimpleButton>(form, "btnRemoveSelected").PerformClick, "Yes");
                Assert.Equal("1 log records deleted" + Environment.NewLine + "1 map records deleted.", answers.Last());
                Assert.Equal(0, grid.Rows.Count);
            }
            Assert.Empty(EntityBase.GetList<SalesForceRealTimeDataSourceLog>());
        }

        /// <summary>
        /// The Salesforce real-time log screen opens for an object with no logged changes, on the
        /// "All Entities" entry.
        /// </summary>
        [Fact]
        public void SalesForceLogScreenOpensForAnObjectWithoutLogEntries()
        {
            var log = new SalesForceRealTimeDataSourceLog("001A", "Update") { Entity = "Account", LogDate = DateTime.Now };
            Assert.True(log.Save());
            try
            {
                var dataSource = new SalesForceRealTimeDataSource { SObject = "Contact" };
                using (var form = dataSource.GetLogUI(dataSource.Connector.Assembly))
                {
                    Assert.Empty(Show(form));
                    Assert.Equal("All Entities", Find<ComboBox>(form, "cmbEntity").SelectedItem);
                }
            }
            finally
            {
                log.Delete();
            }
        }

        /// <summary>
        /// The REST data source screen picks a provider, group and method that read data, and
        /// keeps the value typed for the method's parameter as a condition.
        /// </summary>
        [Fact]
        public void RestDataSourceScreenSetsTheMethodAndItsCondition()
        {
            var provider = new RestProvider { ProviderName = "Shop" };
            var lists = provider.GetGroupByName("Lists");
            var region = provider.GetParameterByName("Region");
            var read = provider.GetMethodByName("Get Customers");
            read.UpdateMethod(string.Empty, string.Empty, "http://127.0.0.1/customers?region={region}", provider.GetReturnTypeByName("Customers"), "GET", true, false, "application/json", string.Empty);
            read.GetParameter(region);
            read.SetGroupAssociation(lists);
            Assert.True(provider.Save());

            var dataSource = new RestDataSource(NewMap());
            using (var form = dataSource.GetSetupUI(dataSource.Connector.Assembly, true))
            {
                Assert.Empty(Show(form));
                var combos = form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<ComboBox>().ToList();
                combos[0].SelectedItem = combos[0].Items.Cast<RestProvider>().Single(p => p.ProviderName == "Shop");
                combos[1].SelectedIndex = 0;
                combos[2].SelectedIndex = 0;
                var conditions = form.Controls.OfType<DataGridView>().Single();
                Assert.Equal("Region", conditions.Rows[0].Cells[0].Value);
                conditions.Rows[0].Cells[1].Value = "EU";
            }
            Assert.Equal(new[] { "Shop", "Lists", "Get Customers" }, new[] { dataSource.ProviderName, dataSource.GroupName, dataSource.MethodName });
            Assert.Equal("Region=EU", string.Join(";", dataSource.Conditions.Select(c => c.ParameterName + "=" + c.ParameterValue)));
            Assert.True(dataSource.Map.IsDirty);
        }

        /// <summary>
        /// The MSSQL table destination's screen writes its connection and table into the
        /// destination, and its add button adds the table's line to the map.
        /// </summary>
        [Fact]
        public void MssqlTableScreenAddsTheTableLine()
        {
            var map = NewMap();
            var destination = new MssqlTableDestination { Map = map };
            using (var form = destination.GetSetupUI(destination.Connector.Assembly))
            {
                Assert.Empty(Show(form));
                Row(form, "Server").Text = _session.Server;
                Row(form, "Database").Text = "Sales";
                Row(form, "Table").Text = "[dbo].[Orders]";
                form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Add table line").PerformClick();
            }
            Assert.Equal(new[] { _session.Server, "Sales", "[dbo].[Orders]" }, new[] { destination.MssqlServer, destination.MssqlDatabase, destination.MssqlTable });
            Assert.Equal(new[] { "[dbo].[Orders]" }, map.Lines.Select(l => l.TechnicalValue).ToArray());
            Assert.True(map.IsDirty);
        }

        /// <summary>
        /// A delete line whose parameters carry no key deletes no row of the table.
        /// </summary>
        [Fact]
        public void MssqlTableDeleteLineWithoutKeyKeepsTheRows()
        {
            _session.Sql("Sales", "CREATE TABLE Returns (Id int, Customer nvarchar(20))", "INSERT INTO Returns VALUES (1, 'Smith')", "INSERT INTO Returns VALUES (2, 'Jones')");
            var map = NewMap();
            var destination = new MssqlTableDestination { Map = map, MssqlServer = _session.Server, UseWindowsAuthentication = false, Login = "sa", Password = "sa" };
            var line = new MapLine(map) { TechnicalName = "Returns", ForDelete = true };
            destination.HandleMapBegin();
            destination.HandleLineParametersBegin(line, 1, "Sales");
            destination.XmlDoc.SelectSingleNode("//ROOT/Parameters").InnerXml = "<Parameter Type=\"System.String\"><Name>Customer</Name><Value>Smith</Value></Parameter>";
            destination.HandleLineParametersEnd(line, 1, "Sales");
            var sent = destination.Send(new MssqlTableTenant { Name = "Sales", ServerName = _session.Server, TechnicalName = "Sales" }, 1, map);
            Assert.True(sent.Success, sent.Error);
            using (var connection = new SqlConnection(string.Format("data source={0};initial catalog=Sales;user id=sa;password=sa", _session.Server)))
            using (var count = new SqlCommand("SELECT COUNT(*) FROM Returns", connection))
            {
                connection.Open();
                Assert.Equal(2, Convert.ToInt32(count.ExecuteScalar()));
            }
        }

        /// <summary>
        /// A row marked processed with the MSSQL change data source maintenance screen's Process
        /// Selected button is written to the tracking table when the save is answered Yes.
        /// </summary>
        [Fact]
        public void MssqlChangeMaintenanceSavesTheRowsMarkedProcessed()
        {
            _session.Sql("Changes", "CREATE TABLE sc_gen_Orders_tracking_SCREENS (sc_Sequence int, sc_MapId nvarchar(20), sc_Processed bit, sc_DateCreated datetime, sc_Action nvarchar(2), sc_DateProcessed datetime)",
                "INSERT INTO sc_gen_Orders_tracking_SCREENS VALUES (1, 'SCREENS', 0, GETDATE(), 'CR', NULL)",
                "INSERT INTO sc_gen_Orders_tracking_SCREENS VALUES (2, 'SCREENS', 0, GETDATE(), 'UP', NULL)");
            var map = NewMap();
            map.DataSource = new MssqlChangeDataSource(map) { QueryText = "select * from [dbo].[Orders]", MssqlServer = _session.Server, UseWindowsAuthentication = false, Login = "sa", Password = "sa", MssqlDatabase = "Changes", MssqlTable = "[dbo].[Orders]" };
            using (var form = new FormMssqlChangeDataSourceMaintenance(null))
            {
                Assert.Empty(Show(form));
                // The map the screen's load would read with Map.Get.
                typeof(FormChangeDataSourceMaintenanceBase).GetField("_mapId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, map.Id);
                typeof(FormChangeDataSourceMaintenanceBase).GetField("_map", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, map);
                form.SetChangeTypes();
                form.SetStatus();
                form.GetData();
                form.SetGridColumns();
                var grid = Find<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
                grid.ClearSelection();
                grid.SelectRow(1);
                form.barButtonProcessSelected(null, null);
                Assert.Single(Answering(() => form._worker_DoWork(null, null), "Yes"));
            }
            using (var connection = new SqlConnection(string.Format("data source={0};initial catalog=Changes;user id=sa;password=sa", _session.Server)))
            using (var processed = new SqlCommand("SELECT sc_Sequence FROM sc_gen_Orders_tracking_SCREENS WHERE sc_Processed = 1 AND sc_DateProcessed IS NOT NULL", connection))
            {
                connection.Open();
                Assert.Equal(2, Convert.ToInt32(processed.ExecuteScalar()));
            }
        }

        /// <summary>
        /// On the MSSQL change data source maintenance screen, a row marked processed before
        /// another row is deleted is still written as processed on save, and the deleted row is
        /// removed.
        /// </summary>
        [Fact]
        public void MssqlChangeMaintenanceKeepsTheStatusEditsWhenRowsAreDeleted()
        {
            _session.Sql("Changes", "CREATE TABLE sc_gen_Refunds_tracking_SCREENS (sc_Sequence int, sc_MapId nvarchar(20), sc_Processed bit, sc_DateCreated datetime, sc_Action nvarchar(2), sc_DateProcessed datetime)",
                "INSERT INTO sc_gen_Refunds_tracking_SCREENS VALUES (1, 'SCREENS', 0, GETDATE(), 'CR', NULL)",
                "INSERT INTO sc_gen_Refunds_tracking_SCREENS VALUES (2, 'SCREENS', 0, GETDATE(), 'UP', NULL)");
            var map = NewMap();
            map.DataSource = new MssqlChangeDataSource(map) { QueryText = "select * from [dbo].[Refunds]", MssqlServer = _session.Server, UseWindowsAuthentication = false, Login = "sa", Password = "sa", MssqlDatabase = "Changes", MssqlTable = "[dbo].[Refunds]" };
            using (var form = new FormMssqlChangeDataSourceMaintenance(null))
            {
                Assert.Empty(Show(form));
                typeof(FormChangeDataSourceMaintenanceBase).GetField("_mapId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, map.Id);
                typeof(FormChangeDataSourceMaintenanceBase).GetField("_map", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, map);
                form.SetChangeTypes();
                form.SetStatus();
                form.GetData();
                form.SetGridColumns();
                var grid = Find<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
                grid.ClearSelection();
                grid.SelectRow(0);
                form.barButtonProcessSelected(null, null);
                grid.ClearSelection();
                grid.SelectRow(1);
                Assert.Single(Answering(() => form.barButtonDeleteSelected_ItemClick(null, null), null));
                Assert.Equal(2, Answering(() => form._worker_DoWork(null, null), "Yes").Count);
            }
            using (var connection = new SqlConnection(string.Format("data source={0};initial catalog=Changes;user id=sa;password=sa", _session.Server)))
            using (var rows = new SqlCommand("SELECT sc_Sequence, sc_Processed FROM sc_gen_Refunds_tracking_SCREENS", connection))
            {
                connection.Open();
                using (var reader = rows.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("1 True", reader[0] + " " + Convert.ToBoolean(reader[1]));
                    Assert.False(reader.Read());
                }
            }
        }

        /// <summary>
        /// Cancelling the XML query data source screen's file dialogs (XML file and transform)
        /// keeps the data source's query.
        /// </summary>
        [Fact]
        public void XmlQueryScreenKeepsTheQueryWhenTheFileDialogIsCancelled()
        {
            var file = Path.Combine(Path.GetTempPath(), "orders-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<Orders><Order><Id>1001</Id></Order></Orders>");
            var dataSource = new XmlQueryDataSource(NewMap()) { Path = file, QueryText = "select [Order].[Id] from [Order]" };
            using (var form = dataSource.GetSetupUI(dataSource.Connector.Assembly, false))
            {
                Assert.Empty(Show(form));
                foreach (var box in new[] { "txtXmlPath", "txtXslPath" })
                {
                    var edit = Find<DevExpress.XtraEditors.ButtonEdit>(form, box);
                    Assert.Single(Answering(() => edit.PerformClick(edit.Properties.Buttons[0]), null));
                }
            }
            Assert.Equal("select [Order].[Id] from [Order]", dataSource.QueryText);
        }

        /// <summary>
        /// A CRM 2011 file destination sending to memory keeps the attribute values of a message
        /// without a filter, and creates no file.
        /// </summary>
        [Fact]
        public void Crm2011FileDestinationSendingToMemoryKeepsTheAttributesAndWritesNoFile()
        {
            // An instance named after its organization, whose address needs no discovery.
            Assert.True(new MsCrm2011Instance { InstanceName = "Org", ServerAndPort = "127.0.0.1:5555" }.Save());
            var folder = Path.Combine(Path.GetTempPath(), "crm2011-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var map = NewMap();
            var destination = new MsCrm2011FileDestination(map) { InstanceName = "Org", Path = folder, IsOutputToXml = true };
            var entity = new Microsoft.Xrm.Sdk.Entity("account");
            entity["name"] = "Crane";
            var args = new SendEventArgs(new MsCrm2011Tenant { Name = "Org", TechnicalName = "Org" });

            Assert.True(destination.HandleSend(new MsCrm2011Message { Entity = entity }, args, 1, map, "Org"), args.Error);

            Assert.Contains("<Properties><Property><Name>name</Name><Value>Crane</Value></Property></Properties>", destination.OutXmlStrings.Single());
            Assert.Empty(Directory.GetFiles(folder));
        }

        /// <summary>
        /// A GP file destination sending to memory leaves the file its earlier send wrote as it was.
        /// </summary>
        [Fact]
        public void GpFileDestinationSendingToMemoryKeepsTheWrittenFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "gpfile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var map = NewMap();
            var destination = new MsGpFileDestination { Map = map, Name = "Invoices", Path = folder };
            var document = new System.Xml.XmlDocument();
            document.LoadXml("<eConnect><SOPTransactionType /></eConnect>");
            Assert.True(destination.HandleSend(document, new SendEventArgs(), 1, map, "TWO"));
            var written = File.ReadAllText(Path.Combine(folder, "Invoices.xml"));

            destination.IsOutputToXml = true;
            Assert.True(destination.HandleSend(document, new SendEventArgs(), 2, map, "TWO"));

            Assert.Equal(written, File.ReadAllText(Path.Combine(folder, "Invoices.xml")));
            Assert.Single(destination.OutXmlStrings);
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
