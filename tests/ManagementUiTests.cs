using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI;
using lanleRa.PelroTec.UI.External;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The management UI (UI.External): the program's Main from the login to the dashboard, and the maps
    /// list, on the program database of the SQL Server stand-in.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class ManagementUiTests
    {
        private readonly ProgramDatabaseFixture _database;

        public ManagementUiTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        private static T Find<T>(object form, string name) where T : class
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>
        /// Runs the action with a timer that calls onTick every 100 ms while it runs (the action
        /// may show modal windows).
        /// </summary>
        private static void WhileRunning(Action action, Action onTick)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) => onTick();
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// The open message box's text, answered with the given button; null when none is open.
        /// </summary>
        private static string AnswerMessageBox(DialogResult answer)
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return null;
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.DialogResult = answer;
            return text;
        }

        private static void SaveMap(string id, string description)
        {
            Assert.True(new Map { Id = id, MapDescription = description, AllowAnyRun = true, DataSourceType = "lanleRa.PelroTec.Connectors.Generic.XmlDataSource", DestinationType = "lanleRa.PelroTec.Connectors.Generic.XmlFileDestination" }.SaveStateless(1));
        }

        /// <summary>
        /// Selects the map's row as a click does.
        /// </summary>
        private static void SelectMap(FormMaps form, string mapId)
        {
            var view = Find<GridView>(form, "gridView1");
            var row = Enumerable.Range(0, view.RowCount).Single(x => ((MapList)view.GetRow(x)).MapId == mapId);
            view.ClearSelection();
            view.SelectRow(row);
        }

        private static List<MapList> Rows(FormMaps form)
        {
            return ((IEnumerable<MapList>)Find<GridControl>(form, "gridControl1").DataSource).ToList();
        }

        /// <summary>
        /// Clicks an item of a menu of the main window's bar.
        /// </summary>
        private static void Click(FormMain main, string menu, string item)
        {
            var items = Find<BarManager>(main, "barManager1").Items.Cast<BarItem>();
            items.OfType<BarSubItem>().Single(m => m.Caption == menu).ItemLinks.Single(l => l.Item.Caption == item).Item.PerformClick();
        }

        /// <summary>
        /// Runs the action, answers each message box it shows and returns their texts.
        /// </summary>
        private static List<string> Answer(Action action, DialogResult answer)
        {
            var texts = new List<string>();
            WhileRunning(action, () => texts.Add(AnswerMessageBox(answer)));
            return texts.Where(x => x != null).ToList();
        }

        /// <summary>
        /// Types into the grid's find box from a cleared one, so the focused row follows the rows
        /// shown.
        /// </summary>
        private static void Search(GridView view, string text)
        {
            view.FindFilterText = string.Empty;
            view.FindFilterText = text;
        }

        private static void WaitFor(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static System.Drawing.Rectangle OnScreen(Control control)
        {
            return control.RectangleToScreen(new System.Drawing.Rectangle(System.Drawing.Point.Empty, control.Size));
        }

        [Fact]
        public void MainRunsTheMainWindowThatHostsTheDashboardMapsAndProcessErrorsAndOpensTheScreens()
        {
            // The login reads the setup config beside the exe (here the test run's copy of it): it
            // must name that folder and point at the stand-in the fixture started.
            var folder = Path.GetDirectoryName(typeof(FormLogin).Assembly.Location);
            var configPath = Path.Combine(folder, "lanleRa.PelroTec.Setup.config");
            // An XML file to XML file map, and the failed rows of one of its runs.
            var map = new ProgressImportSecurityTests(_database).SaveMap("UIMAINMAP");
            map = Map.Get("UIMAINMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Manual);
            var failed = new System.Data.DataTable("Orders");
            failed.Columns.Add("Id");
            failed.Columns.Add("Customer");
            failed.Rows.Add("1001", "Smith");
            failed.Rows[0].RowError = "Customer Smith is on hold";
            Assert.True(map.SaveErrorFile(new List<KeyValuePair<TenantBase, System.Data.DataTable>> { new KeyValuePair<TenantBase, System.Data.DataTable>(map.Destination.HandleGetDefaultTenants(1)[0], failed) }));
            File.Copy(Path.Combine(_database.InstallFolder, "lanleRa.PelroTec.Setup.config"), configPath, true);
            var config = new AppConfigHelper(configPath);
            config.SetAppSettingsValue("ScEngineLocation", folder);
            config.SaveConfig();
            // As the build makes it beside the exe, with the connectors the database names.
            Directory.CreateDirectory(Path.Combine(folder, "Connectors"));
            foreach (var file in Directory.GetFiles(Path.Combine(_database.InstallFolder, "Connectors")))
                File.Copy(file, Path.Combine(folder, "Connectors", Path.GetFileName(file)), true);
            var connection = SessionFactory.GetSetup().ConnectionString;

            // Two maps that have run, one run failed.
            SaveMap("UIRUNONE", "Ran well");
            SaveMap("UIRUNTWO", "Ran badly");
            Assert.True(new MapRunActivity { MapId = "UIRUNONE", RunNumber = 1, Successful = true, StartTime = DateTime.Now.AddMinutes(-2), EndTime = DateTime.Now.AddMinutes(-1) }.Save());
            Assert.True(new MapRunActivity { MapId = "UIRUNTWO", RunNumber = 4, Successful = false, StartTime = DateTime.Now.AddMinutes(-1), EndTime = DateTime.Now }.Save());

            var clicked = false;
            FormMain shown = null;
            var errors = new List<Exception>();
            var started = DateTime.Now;
            System.Threading.ThreadExceptionEventHandler thrown = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += thrown;
            try
            {
                WhileRunning(() => typeof(FormLogin).Assembly.EntryPoint.Invoke(null, new object[0]), () =>
                {
                    try
                    {
                        var login = Open<FormLogin>();
                        if (login != null && !clicked)
                        {
                            clicked = true;
                            Find<SimpleButton>(login, "btnOk").PerformClick();
                        }
                        var main = Open<FormMain>();
                        if (main != null && shown == null)
                        {
                            shown = main;
                            UseMainWindow(main);
                            main.Close();
                        }
                        if ((DateTime.Now - started).TotalSeconds > 300)
                        {
                            errors.Add(new TimeoutException(string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text)) + " " + AnswerMessageBox(DialogResult.OK)));
                            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                        foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                    }
                });
            }
            finally
            {
                Application.ThreadException -= thrown;
                File.Delete(configPath);
                new AppConfigHelper(Path.Combine(_database.InstallFolder, "lanleRa.PelroTec.Setup.config")).SetSetupStaticValues();
                Setup.CreateSession(Setup.SetupConnectorPath, connection);
            }

            Assert.Empty(errors);
            // Closing the main window closed the windows it hosts and ended Main.
            Assert.NotNull(shown);
            Assert.True(shown.IsDisposed);
            Assert.True(Find<FormMaps>(shown, "_formMaps").IsDisposed);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FormMain || f is FormManagement || f is FormMaps);
        }

        /// <summary>
        /// Works through the main window as a user does: the dashboard, the maps list and the
        /// process errors list it hosts, and the screens its bar opens.
        /// </summary>
        private static void UseMainWindow(FormMain main)
        {
            Assert.Equal("PelroTec", main.Text);
            var dashboard = Find<FormManagement>(main, "_formManagement");
            var maps = Find<FormMaps>(main, "_formMaps");
            var errors = Find<UI.External.FormProcessErrors>(main, "_formProcessErrors");
            Assert.All(new Form[] { dashboard, maps, errors }, f => Assert.Same(main, f.TopLevelControl));

            // The dashboard: its recent logins list the login that just opened it, its recent map
            // runs the stored runs, newest first.
            var logins = Find<BindingSource>(dashboard, "bindingSourceLoginHistory").Cast<LoginHistory>().Select(x => x.Username + " " + x.UiType);
            Assert.Contains(Setup.User.AdUser + " " + lanleRa.PelroTec.Common.CommonUiProperties.UiType.External, logins);
            var runs = Find<GridControl>(dashboard, "gridMapRuns");
            Assert.Equal(new[] { "UIRUNTWO 4 Failed", "UIRUNONE 1 Successful" }, ((IEnumerable<MapList>)runs.DataSource).Take(2).Select(x => x.MapId + " " + x.RunNumber + " " + x.Status));
            // Its panels as the designer docks them: the menu on top, the recent map runs in the
            // document area beside the left panels and above the process errors.
            var menu = OnScreen(Find<BarDockControl>(dashboard, "barDockControlTop"));
            var document = OnScreen(Find<DevExpress.XtraBars.Docking.DockPanel>(dashboard, "dockPanel3"));
            Assert.True(menu.Height > 0 && document.Width > 0 && document.Height > 0);
            foreach (var panel in new[] { "panelContainer1", "dockPanelScheduleServers", "dockPanelProcessErrors" })
                Assert.False(document.IntersectsWith(OnScreen(Find<Control>(dashboard, panel))), panel);
            Assert.False(document.IntersectsWith(menu));
            // Settings... saves the counts and refreshes the dashboard.
            WhileRunning(Find<BarButtonItem>(dashboard, "barButtonItemSettings").PerformClick, () =>
            {
                var settings = Open<FormManagementSetting>();
                if (settings == null) return;
                Find<SpinEdit>(settings, "spinRecentMapNumber").Value = 1;
                Find<SimpleButton>(settings, "btnOk").PerformClick();
            });
            Assert.Equal(1, Convert.ToInt32(EntityBase.ReturnSQLResults("select RecentMapNumber from ManagementSetting")[0]));
            Assert.Single((IEnumerable<MapList>)Find<GridControl>(dashboard, "gridMapRuns").DataSource);

            // The maps list: Delete right after it opens asks for the first map.
            Assert.Equal(new[] { "Are you sure you would like to delete this record." }, Answer(() => Click(main, "Maps", "Delete"), DialogResult.No));
            Assert.True(maps.Visible);
            Assert.Contains(Rows(maps), x => x.MapId == "UIMAINMAP" && x.MapDescription == "Orders to XML file");
            // Add opens the map setup screen on a new map.
            Assert.Empty(Answer(() => Click(main, "Maps", "Add"), DialogResult.OK));
            var setup = Open<FormMapSetup>();
            Assert.True(string.IsNullOrEmpty(setup.MapId));
            Answer(setup.Close, DialogResult.No);
            // Edit opens it on the selected map.
            var view = Find<GridView>(maps, "gridView1");
            Search(view, "UIMAINMAP");
            Assert.Empty(Answer(() => Click(main, "Maps", "Edit"), DialogResult.OK));
            setup = Open<FormMapSetup>();
            Assert.Equal("UIMAINMAP", setup.MapId);
            Answer(setup.Close, DialogResult.No);
            // Run asks, then shows the run's progress: it stops at the registration check.
            Assert.Single(Answer(() => Click(main, "Maps", "Run"), DialogResult.Yes));
            var progress = Open<FormProgressMulti>();
            var tab = (MapProgressTab)Find<DevExpress.XtraTab.XtraTabControl>(progress, "tcRuns").TabPages.Single();
            WaitFor(() => tab.IsComplete);
            WaitFor(() => Find<Control>(progress, "btnDone").Enabled);
            Assert.Equal("Processing Records........", Find<Control>(tab, "lblMessage").Text);
            Assert.False(tab.WasSuccessful);
            progress.Close();
            // Duplicate copies it under a new id, which the list shows.
            Click(main, "Maps", "Duplicate");
            var duplicate = Open<FormDuplicateMap>();
            Find<TextBox>(duplicate, "txtNewName").Text = "UIMAINCOPY";
            Assert.Empty(Answer(Find<Button>(duplicate, "btnRun").PerformClick, DialogResult.OK));
            Open<FormDuplicateMap>().Close();
            Assert.Contains(Rows(maps), x => x.MapId == "UIMAINCOPY");
            // Delete deletes the selected map once asked.
            Search(view, "UIMAINCOPY");
            Assert.Single(Answer(() => Click(main, "Maps", "Delete"), DialogResult.Yes));
            Assert.Null(EntityBase.Get<Map>("UIMAINCOPY"));
            Assert.NotNull(EntityBase.Get<Map>("UIMAINMAP"));
            // With no map selected it says so.
            Search(view, "NOSUCHMAP");
            Assert.Equal(new[] { "Please select a line item." }, Answer(() => Click(main, "Maps", "Delete"), DialogResult.OK));

            // The process errors list: the run's stored errors are listed, opened and deleted.
            Click(main, "Process Errors", "Refresh");
            Assert.True(errors.Visible);
            var errorsView = Find<GridView>(errors, "gridView");
            Search(errorsView, "UIMAINMAP");
            Assert.Equal("UIMAINMAP", ((ProcessErrors)errorsView.GetRow(errorsView.FocusedRowHandle)).MapId);
            Assert.Empty(Answer(() => Click(main, "Process Errors", "Open"), DialogResult.OK));
            var run = Open<UI.FormProcessErrors>();
            Assert.Equal("Orders to XML file", Find<Control>(run, "txtDescription").Text);
            Assert.Equal("Smith", ((System.Data.DataSet)Find<GridControl>(run, "gridControl1").DataSource).Tables[0].Rows[0]["Customer"]);
            Answer(run.Close, DialogResult.No);
            Search(errorsView, "UIMAINMAP");
            Assert.Single(Answer(() => Click(main, "Process Errors", "Delete"), DialogResult.Yes));
            Assert.DoesNotContain(EntityBase.GetList<ProcessErrors>(), x => x.MapId == "UIMAINMAP");

            // The screens nothing else opens, each on the program's data.
            foreach (var screen in new[] { Tuple.Create("Security", typeof(FormSecurity)), Tuple.Create("Web Service Security", typeof(FormWebSecurity)),
                Tuple.Create("Activity Log", typeof(FormActivityLog)), Tuple.Create("Request Log", typeof(FormRequestLog)), Tuple.Create("Script Template", typeof(FormScriptTemplate)),
                Tuple.Create("Excel Template Wizard", typeof(FormExcelTemplateWizard)), Tuple.Create("Import", typeof(FormImport)), Tuple.Create("Export", typeof(FormExport)) })
            {
                Assert.Empty(Answer(() => Click(main, "Screens", screen.Item1), DialogResult.OK));
                var form = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == screen.Item2 && f.Visible);
                Answer(form.Close, DialogResult.No);
            }

            // The registered Generic connector's setup buttons: MSSQL Defaults opens the list its Tag
            // names, once; its Edit window adds and saves a default, which the list shows reopened.
            Assert.Equal(8, Find<BarManager>(main, "barManager1").Items.OfType<BarSubItem>().Single(m => m.Caption == "PelroTec Generic Connector").ItemLinks.Count());
            Click(main, "PelroTec Generic Connector", "MSSQL Defaults");
            Click(main, "PelroTec Generic Connector", "MSSQL Defaults");
            var list = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormMssqlDefaultsList");
            Press(list, "Edit");
            var defaults = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormMssqlDefaults");
            Press(defaults, "Add");
            Fill(defaults, "UISALES", "Sales database", "127.0.0.1,14330", "Sales");
            Press(defaults, "Save");
            defaults.Close();
            list.Close();
            Click(main, "PelroTec Generic Connector", "MSSQL Defaults");
            list = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormMssqlDefaultsList");
            Assert.Contains("UISALES", list.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            list.Close();
            // Global Constants' own handler opens its window centred on the main window.
            Click(main, "PelroTec Generic Connector", "Global Constants");
            var constants = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormGlobalConstants");
            Assert.True(OnScreen(main).Contains(OnScreen(constants)));
            Press(constants, "Add");
            Fill(constants, "UICOMPANY", "ACME");
            Press(constants, "Save");
            constants.Close();
            Assert.Contains(EntityBase.GetList<GlobalConstantColumn>(), c => c.Name == "UICOMPANY" && c.ReturnValue == "ACME");
            // Script Name Spaces: file mode makes the box a read-only path; in name mode a typed
            // assembly's namespaces are listed when the box is left, and one is added and saved.
            Click(main, "PelroTec Generic Connector", "Script Name Spaces");
            var namespaces = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormScriptNamespace");
            var assembly = Find<ButtonEdit>(namespaces, "txtAssembly");
            Assert.Equal("Assembly Name", Find<Control>(namespaces, "lblAssembly").Text);
            Find<RadioGroup>(namespaces, "radioGroup").SelectedIndex = 1;
            Assert.Equal("Assembly", Find<Control>(namespaces, "lblAssembly").Text);
            Assert.True(assembly.Properties.ReadOnly);
            Find<RadioGroup>(namespaces, "radioGroup").SelectedIndex = 0;
            assembly.Controls.OfType<TextBox>().Single().Text = "System.Core";
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(assembly, new object[] { EventArgs.Empty });
            Find<ListBox>(namespaces, "lbNamespace").SelectedItem = "System.Linq";
            Find<SimpleButton>(namespaces, "buttonAdd").PerformClick();
            Find<BarButtonItem>(namespaces, "barButtonOK").PerformClick();
            Assert.Contains(EntityBase.GetList<ScriptNamespace>(), n => n.NamespaceString == "System.Linq" && n.AssemblyPath == "System.Core");
            // Removed and added again from another assembly name, it is kept with the new path.
            Click(main, "PelroTec Generic Connector", "Script Name Spaces");
            namespaces = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FormScriptNamespace");
            var rows = Find<GridView>(namespaces, "gridView");
            rows.ClearSelection();
            rows.SelectRow(Enumerable.Range(0, rows.RowCount).Single(x => ((ScriptNamespace)rows.GetRow(x)).NamespaceString == "System.Linq"));
            Answer(Find<SimpleButton>(namespaces, "buttonRemove").PerformClick, DialogResult.Yes);
            assembly = Find<ButtonEdit>(namespaces, "txtAssembly");
            assembly.Controls.OfType<TextBox>().Single().Text = typeof(Enumerable).Assembly.FullName;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(assembly, new object[] { EventArgs.Empty });
            Find<ListBox>(namespaces, "lbNamespace").SelectedItem = "System.Linq";
            Find<SimpleButton>(namespaces, "buttonAdd").PerformClick();
            Find<BarButtonItem>(namespaces, "barButtonOK").PerformClick();
            Assert.Contains(EntityBase.GetList<ScriptNamespace>(), n => n.NamespaceString == "System.Linq" && n.AssemblyPath == typeof(Enumerable).Assembly.FullName);
            // The scripts of later runs reference the stored path with ".dll" appended, so the short name goes back.
            var linq = EntityBase.Get<ScriptNamespace>("System.Linq");
            linq.AssemblyPath = "System.Core";
            linq.Save();
            SessionFactory.GetSetup().ClearNameSpaces();
        }

        private static void Press(Form form, string button)
        {
            form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Types the values into the cells of the last row of the window's grid.
        /// </summary>
        private static void Fill(Form form, params string[] values)
        {
            var grid = form.Controls.OfType<DataGridView>().Single();
            for (var i = 0; i < values.Length; i++)
            {
                grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells[i];
                grid.BeginEdit(true);
                grid.EditingControl.Text = values[i];
                grid.EndEdit();
            }
        }

        [Fact]
        public void MapsListShowsTheStoredMapsAndDeletesOnlyAConfirmedSelection()
        {
            SaveMap("UIMAPONE", "Customers to file");
            SaveMap("UIMAPTWO", "Orders to file");
            using (var form = new FormMaps())
            {
                form.Show();
                var rows = Rows(form);
                Assert.Contains(rows, x => x.MapId == "UIMAPONE" && x.MapDescription == "Customers to file");
                Assert.Contains(rows, x => x.MapId == "UIMAPTWO" && x.MapDescription == "Orders to file");
                var view = Find<GridView>(form, "gridView1");

                // A map was selected, then the find text matches no map: nothing is selected now
                // and the delete is refused.
                SelectMap(form, "UIMAPONE");
                view.FindFilterText = "NOSUCHMAP";
                var texts = new List<string>();
                WhileRunning(form.DeleteMap, () => texts.Add(AnswerMessageBox(DialogResult.OK)));
                Assert.Equal(new[] { "Please select a line item." }, texts.Where(x => x != null));
                Assert.NotNull(EntityBase.Get<Map>("UIMAPONE"));

                // A selected map is deleted only once the question is answered Yes.
                view.FindFilterText = "UIMAPONE";
                Assert.Equal("UIMAPONE", form.SelectedMap.MapId);
                texts.Clear();
                WhileRunning(form.DeleteMap, () => texts.Add(AnswerMessageBox(DialogResult.No)));
                Assert.Equal(new[] { "Are you sure you would like to delete this record." }, texts.Where(x => x != null));
                Assert.NotNull(EntityBase.Get<Map>("UIMAPONE"));
                WhileRunning(form.DeleteMap, () => AnswerMessageBox(DialogResult.Yes));
                Assert.Null(EntityBase.Get<Map>("UIMAPONE"));
                Assert.DoesNotContain(Rows(form), x => x.MapId == "UIMAPONE");
                Assert.NotNull(EntityBase.Get<Map>("UIMAPTWO"));
            }
        }

        [Fact]
        public void DeleteOfALockedMapOpensTheActivityWindowWhichUnlocksIt()
        {
            SaveMap("UIMAPLOCKED", "Held by another user");
            Assert.True(new MapActivity { Id = "UIMAPLOCKED", AdUser = "corp\\other", CheckType = Map.SecurityCheck.MapAccess, DateTime = DateTime.Now }.Save());
            using (var form = new FormMaps())
            {
                form.Show();
                SelectMap(form, "UIMAPLOCKED");
                Find<GridView>(form, "gridView1").FindFilterText = "UIMAPLOCKED";
                var texts = new List<string>();
                var locks = new List<string>();
                WhileRunning(form.DeleteMap, () =>
                {
                    texts.Add(AnswerMessageBox(DialogResult.Yes));
                    var activity = Open<FormActivity>();
                    if (activity == null) return;
                    var view = Find<GridView>(activity, "gridView1");
                    for (var row = 0; row < view.RowCount; row++)
                    {
                        var item = (MapActivity)view.GetRow(row);
                        locks.Add(item.Id + " " + item.AdUser);
                        if (item.Id == "UIMAPLOCKED") view.FocusedRowHandle = row;
                    }
                    Find<SimpleButton>(activity, "btnRemove").PerformClick();
                    activity.Close();
                });

                Assert.Equal(new[] { "Are you sure you would like to delete this record.", "This record is currently being edited by another user.Would you like to view the map activity?" }, texts.Where(x => x != null));
                Assert.Contains("UIMAPLOCKED corp\\other", locks);
                // Once the window removed the lock, the map loads again and is deleted.
                Assert.Null(EntityBase.Get<Map>("UIMAPLOCKED"));
            }
        }

        [Fact]
        public void MapsGridLayoutIsKeptInTheUsersOptions()
        {
            SaveMap("UIMAPLAYOUT", "Layout");
            using (var form = new FormMaps())
            {
                form.Show();
                var owner = Find<GridView>(form, "gridView1").Columns["Owner"];
                owner.VisibleIndex = 0;
                owner.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                form.Close();
            }
            // Saved with the user's form options and read back by the next window.
            Setup.User = User.GetByAdUser(Setup.User.AdUser);
            using (var form = new FormMaps())
            {
                form.Show();
                var owner = Find<GridView>(form, "gridView1").Columns["Owner"];
                Assert.Equal(0, owner.VisibleIndex);
                Assert.Equal(DevExpress.Data.ColumnSortOrder.Descending, owner.SortOrder);
            }
        }
        [Fact]
        public void EditOpensTheMapSetupScreenOnTheSelectedMap()
        {
            SaveMap("UIMAPEDIT", "Edited");
            using (var form = new FormMaps())
            {
                form.Show();
                SelectMap(form, "UIMAPEDIT");
                Find<GridView>(form, "gridView1").FindFilterText = "UIMAPEDIT";
                // The saved map's XML source names no file: the setup screen says its connection
                // is not valid, and opens on the map all the same.
                WhileRunning(form.EditMap, () =>
                {
                    AnswerMessageBox(DialogResult.OK);
                    foreach (var detail in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == typeof(XtraForm)).ToList()) detail.Close();
                });
                var setup = Open<FormMapSetup>();
                Assert.NotNull(setup);
                Assert.Equal("UIMAPEDIT", setup.MapId);
                WhileRunning(setup.Close, () => AnswerMessageBox(DialogResult.No));
                Assert.Null(Open<FormMapSetup>());
            }
        }
    }
}
