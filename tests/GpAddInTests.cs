using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.GpAddin2010;
using lanleRa.PelroTec.UI;
using Microsoft.Dexterity.Bridge;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class GpAddInTests
    {
        // GP creates the add-in once and calls Initialize once.
        private static readonly Lazy<bool> initialized = new Lazy<bool>(() => { new GPAddIn().Initialize(); return true; });

        public GpAddInTests()
        {
            Initialize();
        }

        internal static void Initialize()
        {
            Assert.True(initialized.Value);
        }

        // The dictionary's menu opens the add-in's dummy window with the number of the screen to open.
        internal static void ChooseMenu(int screen)
        {
            var opener = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScOpenDummy.DummyOpener;
            opener.Open();
            ((Field<string>)opener.LocalFormToOpen).Value = screen.ToString();
            opener.LocalFormToOpen.RunValidate();
            Application.DoEvents();
            Assert.False(opener.IsOpen);
        }

        // The GP host loads the add-in and calls Initialize; the dictionary's real-time trigger
        // window then gets a GP trigger event, which the add-in handles and queries through the GP
        // connection. The registration check refuses the key, so that connection is never opened and the
        // handler stops there; the host reports it and goes on, as it does for a trigger text too short
        // for the handler to read.
        [Fact]
        public void HostLoadsAddInAndTriggerStopsAtRegistrationCheck()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "Dexterity")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var host = Path.Combine(root, "stubs", "Dexterity", "GpHost", "bin", "Debug", "net48", "GpHost.exe");
            var addIn = Path.Combine(root, "lanleRa.PelroTec.GpAddin2010", "bin", "Debug", "net48", "lanleRa.PelroTec.GpAddin2010.dll");
            var xml = "<?xml version=\"1.0\" encoding=\"utf-16\"?><GpTriggerEvent><TableName>RM00101</TableName><TempTableName>##RM00101</TempTableName><Operation>1</Operation></GpTriggerEvent>";
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" --global \"User ID=sa\" --global \"Intercompany ID=TWO\" --set '3835:SC_RealTime_Object/Trigger/Text Field={2}' --set '3835:SC_RealTime_Object/Trigger/Text Field=<Short/>'", host, addIn, xml))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                Assert.Contains("Initialize lanleRa.PelroTec.GpAddin2010.GPAddIn", output);
                Assert.Contains("Unhandled exception in the add-in: System.Data.Odbc.OdbcException", output);
                Assert.Contains("Unhandled exception in the add-in: System.ArgumentOutOfRangeException", output);
            }
        }

        // The add-in's menu (the dictionary opens its dummy window with the number of the screen
        // to open) opens the run screen, once: a second choice brings the open one forward.
        [Fact]
        public void MenuOpensRunScreen()
        {
            try
            {
                ChooseMenu(3);
                ChooseMenu(3);
                Assert.Single(Application.OpenForms.OfType<FormRunMap>());
            }
            finally
            {
                foreach (var form in Application.OpenForms.OfType<FormRunMap>().ToList())
                    form.Dispose();
            }
        }

        // The extender's trigger events take the same way in: the add-in queries the changed row through
        // the connection the registration check left closed.
        [Fact]
        public void ExtenderTriggerStopsAtRegistrationCheck()
        {
            var trigger = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScRealTimeObject.Trigger.TextField;
            ((Field<string>)trigger).Value = "<?xml version=\"1.0\" encoding=\"utf-16\"?><ExtenderTriggerEvent><TableName>EXT00100</TableName><Operation>2</Operation><ExtFormID>F1</ExtFormID></ExtenderTriggerEvent>";
            Assert.Throws<OdbcException>(() => trigger.RunValidate());
            Assert.Equal(ConnectionState.Closed, GPAddIn.Helper.DexConnection.State);
        }
    }

    [Collection("ProgramDatabase")]
    public class GpAddInScreenTests
    {
        private readonly ProgramDatabaseFixture _database;

        public GpAddInScreenTests(ProgramDatabaseFixture database)
        {
            _database = database;
            GpAddInTests.Initialize();
            // The installer's messages, so the screens' numbered messages have their texts.
            if (EntityBase.Get<PelroTecMessage>(231) == null) InstallMessages.CreateMessages();
        }

        private static T Find<T>(object form, string name) where T : class
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs the menu as in GP just started, with no program session: the setup config and the
        /// connectors beside the add-in as the build puts them (GpAddin2010's output), the config pointed at
        /// the fixture's stand-in or at a port where nothing answers. The fixture's session comes back after.
        /// </summary>
        private void InGp(bool databaseAnswers, Action action)
        {
            var built = Path.Combine(WebServiceTests.Root(), "lanleRa.PelroTec.GpAddin2010", "bin", "Debug", "net48");
            var folder = Path.GetDirectoryName(typeof(GPAddIn).Assembly.Location);
            var configPath = Path.Combine(folder, "lanleRa.PelroTec.Setup.config");
            File.Copy(Path.Combine(built, "lanleRa.PelroTec.Setup.config"), configPath, true);
            // A free port, where nothing answers once the listener is stopped.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            listener.Stop();
            var config = new AppConfigHelper(configPath);
            config.SetAppSettingsValue("ScEngineLocation", folder);
            config.SetEncryptedValue(true, "SqlServer", databaseAnswers ? new AppConfigHelper(Path.Combine(_database.InstallFolder, "lanleRa.PelroTec.Setup.config")).GetEncryptedValue("SqlServer") : "127.0.0.1," + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
            config.SaveConfig();
            // The connectors the build puts beside the add-in.
            Directory.CreateDirectory(Path.Combine(folder, "Connectors"));
            foreach (var file in Directory.GetFiles(Path.Combine(built, "Connectors")))
                File.Copy(file, Path.Combine(folder, "Connectors", Path.GetFileName(file)), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            SessionFactory.DisposeSession(Guid.Empty);
            // GP's process holds no factory of another program's session (UI.External's login runs in this test process).
            foreach (var cached in SessionFactoryContainer.SessionFactoryCache.Keys.Where(k => k != connection).ToList())
                SessionFactoryContainer.SessionFactoryCache.Remove(cached);
            try
            {
                action();
            }
            finally
            {
                foreach (var form in Application.OpenForms.OfType<PelroTecXtraForm>().ToList())
                    form.Dispose();
                new AppConfigHelper(Path.Combine(_database.InstallFolder, "lanleRa.PelroTec.Setup.config")).SetSetupStaticValues();
                Setup.CreateSession(Setup.SetupConnectorPath, connection);
            }
        }

        /// <summary>
        /// Runs the action; each modal window it opens is handed to the next answer, a message box
        /// is read and closed. Returns the messages.
        /// </summary>
        private static List<string> Modal(Action action, params Action<Form>[] answers)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            var next = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                    if (open == null) return;
                    seen.Add(open);
                    if (open.GetType().Name != "MessageBoxForm")
                    {
                        answers[next++](open);
                        return;
                    }
                    texts.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                    open.Close();
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static void WaitFor(Func<bool> done)
        {
            for (var end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }

        // Entry 2 first opens the program session from the setup config beside the add-in, as the
        // account running GP; map setup then saves an XML file to XML file map on it. Entry 7 exports
        // that map and entry 8 reads the file and imports it.
        [Fact]
        public void MenuOpensTheSessionAndMapSetupSavesAMapThatExportAndImportTake()
        {
            var folder = Path.Combine(_database.InstallFolder, "GpAddIn");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "orders.xml"), "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order></Orders>");
            File.WriteAllText(Path.Combine(folder, "template.xml"), "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>");
            var file = Path.Combine(folder, "maps.sce");
            InGp(true, () =>
            {
                GpAddInTests.ChooseMenu(2);
                var form = Application.OpenForms.OfType<FormMapSetup>().Single();
                Assert.Equal(System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToLower(), SessionFactory.GetSetup().User.AdUser);
                Assert.Equal(Path.GetDirectoryName(typeof(GPAddIn).Assembly.Location), Setup.SetupInstallPath);

                // A new map from the Generic connector's XML file to its XML file destination, with a
                // key field and a mapped line, saved with the screen's Save.
                var id = Find<ButtonEdit>(form, "txtMapID");
                id.Controls.OfType<TextBox>().Single().Text = "GPADDINMAP";
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(id, new object[] { new KeyEventArgs(Keys.Return) });
                Find<TextEdit>(form, "txtMapDescription").Controls.OfType<TextBox>().Single().Text = "Orders from GP";
                Find<LookUpEdit>(form, "cmbDataSourceType").EditValue = "Bulk Data Load";
                var sources = Find<LookUpEdit>(form, "cmbDataSource");
                sources.EditValue = ((IEnumerable<ConnectorDataSource>)sources.Properties.DataSource).Single(x => x.Name == "XML File");
                Descendants(Find<Control>(form, "pnlDataSource")).OfType<TextBox>().Single().Text = Path.Combine(folder, "orders.xml");
                Find<DevExpress.XtraNavBar.NavBarGroup>(form, "nbgDestination").Expanded = true;
                var destinations = Find<LookUpEdit>(form, "cmbDestination");
                destinations.EditValue = ((IEnumerable<ConnectorDestination>)destinations.Properties.DataSource).Single(x => x.Name == "Xml File");
                Descendants(Find<Control>(form, "pnlDestination")).OfType<TextBox>().First().Text = Path.Combine(folder, "export.xml");
                Assert.Empty(Modal(Descendants(Find<Control>(form, "pnlDestination")).OfType<Button>().Single(b => b.Text == "Load template ...").PerformClick, f =>
                {
                    Descendants(f).OfType<ComboBox>().Single(c => c.Text == string.Empty).Text = Path.Combine(folder, "template.xml");
                    Descendants(f).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                }));
                Assert.Empty(Modal(Find<SimpleButton>(form, "btnAddKeyField").PerformClick, f =>
                {
                    var rows = Find<GridView>(f, "dgvSelect");
                    rows.FocusedRowHandle = Enumerable.Range(0, rows.RowCount).Single(x => rows.GetDataRow(x)[0].ToString() == "Id");
                    Find<SimpleButton>(f, "btnSelect").PerformClick();
                }));
                // The line's parameter mapped by dragging the source column onto it.
                Find<GridView>(form, "dgvNodes").FocusedRowHandle = 0;
                Assert.Empty(Modal(Find<SimpleButton>(form, "btnMapNode").PerformClick, f =>
                {
                    var grid = Find<DevExpress.XtraGrid.GridControl>(f, "gridDestination");
                    var rows = Find<GridView>(f, "dgvDestination");
                    var point = grid.PointToScreen(Enumerable.Range(0, grid.Height).Select(y => new System.Drawing.Point(grid.Width / 3, y)).First(p => rows.CalcHitInfo(p).InRowCell));
                    var data = new DataObject();
                    data.SetData(typeof(ColumnSetting), Enumerable.Range(0, Find<GridView>(f, "dgvSource").RowCount).Select(x => Find<GridView>(f, "dgvSource").GetRow(x)).OfType<ColumnSetting>().Single(c => c.ColumnName == "Id"));
                    f.GetType().GetMethod("gridDestination_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { grid, new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
                    Find<BarButtonItem>(f, "btnOk").PerformClick();
                }));
                Assert.Empty(Modal(Find<BarButtonItem>(form, "btnSave").PerformClick));
                var map = Map.Get("GPADDINMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Setup);
                Assert.Equal(Path.Combine(folder, "orders.xml"), Assert.IsType<Connectors.Generic.XmlDataSource>(map.DataSource).Path);
                Assert.Equal(Path.Combine(folder, "export.xml"), Assert.IsType<Connectors.Generic.XmlFileDestination>(map.Destination).Path);

                GpAddInTests.ChooseMenu(7);
                var export = Application.OpenForms.OfType<FormExport>().Single();
                var tree = Find<DevExpress.XtraTreeList.TreeList>(export, "treeExport");
                WaitFor(() => tree.Nodes[0].Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Any(n => ((Map)n.Tag).Id == "GPADDINMAP"));
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tree.Nodes[0].Nodes)
                    node.Checked = ((Map)node.Tag).Id == "GPADDINMAP";
                Find<Control>(export, "txtFile").Text = file;
                Assert.Equal(new[] { "Export completed" }, Modal(Find<BarButtonItem>(export, "btnExport").PerformClick));

                GpAddInTests.ChooseMenu(8);
                var import = Application.OpenForms.OfType<FormImport>().Single();
                typeof(FormImport).GetField("_files", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, new[] { file });
                typeof(FormImport).GetMethod("ReadFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(import, null);
                Assert.Equal("GPADDINMAP", ((Map)Find<DevExpress.XtraTreeList.Nodes.TreeListNode>(import, "_mapNode").Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single().Tag).Id);
                Assert.Equal(new[] { "Import completed" }, Modal(() =>
                {
                    Find<BarButtonItem>(import, "btnImport").PerformClick();
                    WaitFor(() => !Find<System.ComponentModel.BackgroundWorker>(import, "_worker").IsBusy);
                    Application.DoEvents();
                }));
            });
        }

        // With the program database not answering, entry 2 shows the program's message instead of
        // map setup, and the menu goes on.
        [Fact]
        public void MenuShowsTheProgramsMessageWhereTheDatabaseDoesNotAnswer()
        {
            InGp(false, () =>
            {
                var texts = Modal(() => GpAddInTests.ChooseMenu(2));
                Assert.StartsWith("Could not log into the SQL Server", texts.Single());
                Assert.Empty(Application.OpenForms.OfType<FormMapSetup>());
                Assert.Null(SessionFactory.GetSetup());
            });
        }

        // The menu's translation table setup saves a table with its lines, and lists it.
        [Fact]
        public void MenuOpensTranslationTableSetupThatSavesTables()
        {
            InGp(true, () =>
            {
                GpAddInTests.ChooseMenu(12);
                var form = Application.OpenForms.OfType<FormTranslationTable>().Single();
                Find<TextBox>(form, "txtId").Text = "gpcountry";
                Find<TextBox>(form, "txtDisplayName").Text = "Countries";
                Find<DataTable>(form, "_lines").Rows.Add("ZA", "South Africa");
                Find<Button>(form, "btnSave").PerformClick();

                Assert.Equal("South Africa", EntityBase.Get<TranslationTable>("GPCOUNTRY").Lines.Single().ToValue);
                Assert.Contains("GPCOUNTRY", Find<ListBox>(form, "lstTables").Items.Cast<string>());

                // Saved again with other lines, the table keeps only those.
                Find<ListBox>(form, "lstTables").SelectedItem = "GPCOUNTRY";
                var lines = Find<DataTable>(form, "_lines");
                lines.Rows.Clear();
                lines.Rows.Add("NA", "Namibia");
                Find<Button>(form, "btnSave").PerformClick();
                Assert.Equal("NA", EntityBase.Get<TranslationTable>("GPCOUNTRY").Lines.Single().FromValue);
            });
        }

        // The menu's process errors, map activity, duplicate map and real-time data source
        // screens open on the session the add-in opened and show the rows the database holds.
        [Fact]
        public void MenuOpensTheListsOnTheDatabasesRows()
        {
            InGp(true, () =>
            {
                // Process errors passes its check of the session user's access.
                GpAddInTests.ChooseMenu(4);
                Assert.True(Application.OpenForms.OfType<FormProcessErrors>().Single().Visible);

                GpAddInTests.ChooseMenu(10);
                var locks = (IEnumerable<MapActivity>)Find<DevExpress.XtraGrid.GridControl>(Application.OpenForms.OfType<FormActivity>().Single(), "gridControl1").DataSource;
                Assert.Equal(EntityBase.GetList<MapActivity>().Count, locks.Count());

                GpAddInTests.ChooseMenu(11);
                var maps = (DataTable)Find<ComboBox>(Application.OpenForms.OfType<FormDuplicateMap>().Single(), "cmbMap").DataSource;
                Assert.Equal(EntityBase.ReturnSQLResults("SELECT MapId FROM Map").Count, maps.Rows.Count);

                GpAddInTests.ChooseMenu(13);
                var sources = (DataTable)Find<DataGridView>(Application.OpenForms.OfType<FormRealTimeDataSourceList>().Single(), "dgvSources").DataSource;
                Assert.Equal(EntityBase.GetList<RealTimeDataSourceBase>().Count, sources.Rows.Count);
                Assert.Equal("Registered", sources.Columns[4].ColumnName);
            });
        }
    }
}
