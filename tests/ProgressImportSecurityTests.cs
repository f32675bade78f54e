/*
 * Drives the program's WinForms screens against the shared program database. SaveMap copies the
 * Generic connector into the install folder and rebuilds the session so the connector is loaded.
 * It then saves an XML-file-to-XML-file map with one parameter mapped from Id and one key column,
 * and each test starts from that map. Tests reach private controls and fields by reflection
 * through Field. AnswerMessageBoxes closes message boxes from a timer while an action runs, and
 * WaitFor pumps the message loop until a condition holds. The screens covered are progress, View
 * Log, process errors, export and import, security and the Excel template wizard.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.UI;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share ProgramDatabaseFixture and do not run in parallel with
    /// each other, so the database and install folder are never used by two tests at once.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class ProgressImportSecurityTests
    {
        private readonly ProgramDatabaseFixture _database;

        public ProgressImportSecurityTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        /// <summary>
        /// Looks up an instance field by name, public or not. An unknown name makes GetField return
        /// null and GetValue throw, and a wrong T makes the cast throw, so either mistake fails the
        /// test.
        /// </summary>
        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Saves an XML-file-to-XML-file map through the program's classes, as RunMapTests does.
        /// </summary>
        internal Map SaveMap(string id)
        {
            // Overwrite is set because every test calls SaveMap and the file may already be there.
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            // Removing the cached session factory for this connection makes CreateSession build a
            // new one. The new session loads the connectors folder, the copied assembly included.
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
            // Each map id gets its own folder, so the source and export files of different tests
            // do not clash.
            var folder = Path.Combine(_database.InstallFolder, id);
            Directory.CreateDirectory(folder);
            // A single Order (Id 1001, Smith), so a run reads one record; the progress test
            // expects a record count of "1".
            File.WriteAllText(Path.Combine(folder, "orders.xml"), "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order></Orders>");
            var map = new Map { Id = id, MapDescription = "Orders to XML file", AllowAnyRun = true, LogEnabled = true };
            map.DataSource = new XmlDataSource(map) { Path = Path.Combine(folder, "orders.xml") };
            DataTable table;
            // Reading fills map.Columns, which the lookup of "Id" below depends on.
            Assert.True(map.ValidateDataSource(out table, true));
            var destination = new XmlFileDestination
            {
                Map = map,
                Path = Path.Combine(folder, "export.xml").Replace('/', '\\'),
                OverwriteExisting = true,
                XmlFormat = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>"
            };
            map.Destination = destination;
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // The first default parameter is mapped from the source's Id column; imported maps are
            // later checked for this same mapping.
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Id"));
            map.KeyColumns.Add(new KeyColumn { Map = map, ColumnName = "Id" });
            // Saves the map with its data source, destination, line and key column; the tests load
            // it back with Map.Get.
            Assert.True(map.Save(true));
            return map;
        }

        /// <summary>
        /// Runs the action and closes each message box it shows; returns their texts.
        /// </summary>
        private static System.Collections.Generic.List<string> AnswerMessageBoxes(Action action)
        {
            // Texts are added in the order the boxes appear; an action that shows no box gives an
            // empty list.
            var texts = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on the UI thread while a message loop is pumping,
            // including the modal loop of an open message box. It can therefore close a box while
            // the action is still blocked inside the MessageBox call.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The box is found by its form type's name, and its text is read from a
                    // private field.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static void WaitFor(Func<bool> done)
        {
            // Gives up after 60 seconds. DoEvents lets form handlers and worker completions run
            // between checks, and the final assert fails the test if the condition never held.
            var end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void SavedMapRunShowsItsProgressAndStopsAtTheRegistrationCheck()
        {
            // The run fails at the registration check, so nothing is exported; see the comment
            // below.
            SaveMap("PROGRESSMAP");
            // As FormMapSetup's Run button opens it.
            var form = new FormProgressMulti("PROGRESSMAP", false, Map.MapRunType.Normal);
            // A run for a single map opens exactly one tab page.
            var tab = (MapProgressTab)Field<DevExpress.XtraTab.XtraTabControl>(form, "tcRuns").TabPages.Single();
            // The tab completes before the Done button is enabled, so the two waits run in that
            // order.
            WaitFor(() => tab.IsComplete);
            WaitFor(() => Field<Control>(form, "btnDone").Enabled);
            // The run shows its steps up to "Processing Records" (start time, record count, run
            // number 1) and stops at the registration module check: no registration is stored,
            // so the run is not successful and nothing is written.
            Assert.Null(RegistrationObject.Instance);
            // The tab title gives the map id and the run number, which is 1 for a newly saved map.
            Assert.Equal("PROGRESSMAP, Run Number 1", tab.Text);
            Assert.Equal("Processing Records........", Field<Control>(tab, "lblMessage").Text);
            Assert.Equal("1", Field<Control>(tab, "lblRecordCountValue").Text);
            Assert.NotEqual(string.Empty, Field<Control>(tab, "lblStartTimeValue").Text);
            Assert.False(tab.WasSuccessful);
            // The stored map records run number 1, even though the run did not succeed.
            Assert.Equal(1, Map.Get("PROGRESSMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Setup).RunNumber);
            Assert.False(File.Exists(Path.Combine(_database.InstallFolder, "PROGRESSMAP", "export.xml")));
            // Pending messages are processed before Close so the form is not closed in the middle
            // of handling them.
            Application.DoEvents();
            form.Close();
        }

        [Fact]
        public void ViewLogOpenedForARunSelectsThatRun()
        {
            // As the progress screen's View Log button opens it: the map and the run's number.
            var map = SaveMap("VIEWLOGMAP");
            // Two runs are saved, the newer as run 2; opening the form for run 1 shows whether the
            // form picks the requested run or the newest one.
            var first = new LogMaster { MapId = "VIEWLOGMAP", RunNumber = 1, RunDate = DateTime.Now.AddHours(-1) };
            Assert.True(first.Save());
            Assert.True(new LogMaster { MapId = "VIEWLOGMAP", RunNumber = 2, RunDate = DateTime.Now }.Save());
            using (var form = new FormViewLog(map, 1))
            {
                // Showing the form raises no message box.
                Assert.Empty(AnswerMessageBoxes(form.Show));
                // Run 1 is chosen, not the newest run, and is the log shown.
                Assert.Equal(first.Id.ToString(), Field<LookUpEdit>(form, "cmbRun").EditValue);
                Assert.Equal(first.Id, Field<LogMaster>(form, "_log").Id);
            }
        }

        [Fact]
        public void ProcessErrorsScreenListsTheRowsARunLogged()
        {
            var map = SaveMap("ERRORSMAP");
            // Loaded again with a Manual run type, so the destination is loaded and ready to give
            // its default tenant.
            map = Map.Get("ERRORSMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Manual);
            var tenant = map.Destination.HandleGetDefaultTenants(1)[0];
            var failed = new DataTable("Orders");
            failed.Columns.Add("Id");
            failed.Columns.Add("Customer");
            failed.Rows.Add("1001", "Smith");
            // The row error should come back with the stored row when the screen shows it.
            failed.Rows[0].RowError = "Customer Smith is on hold";
            // The run's own logging of failed rows (DestinationBase.SaveErrorFiles).
            Assert.True(map.SaveErrorFile(new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<TenantBase, DataTable>> { new System.Collections.Generic.KeyValuePair<TenantBase, DataTable>(tenant, failed) }));

            // As the management window opens it for a selected run.
            using (var form = new FormProcessErrors("ERRORSMAP", map.RunNumber, Map.MapRunType.Unknown))
            {
                form.Show();
                var grid = Field<DevExpress.XtraGrid.GridControl>(form, "gridControl1");
                // The grid is bound to a DataSet whose first table holds the logged rows.
                var shown = ((DataSet)grid.DataSource).Tables[0];
                // The description comes from the saved map, not from the error data.
                Assert.Equal("Orders to XML file", Field<Control>(form, "txtDescription").Text);
                Assert.Equal(new[] { "Id", "Customer" }, shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal("Smith", shown.Rows.Cast<DataRow>().Single()["Customer"]);
                Assert.Equal("Customer Smith is on hold", shown.Rows[0].RowError);
            }
        }

        [Fact]
        public void ProcessErrorsScreenDeletesTheSelectedRowOfASortedGrid()
        {
            var map = SaveMap("SORTERRORSMAP");
            map = Map.Get("SORTERRORSMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Manual);
            var tenant = map.Destination.HandleGetDefaultTenants(1)[0];
            var failed = new DataTable("Orders");
            failed.Columns.Add("Id");
            failed.Columns.Add("Customer");
            failed.Rows.Add("1001", "Smith");
            failed.Rows.Add("1002", "Jones");
            Assert.True(map.SaveErrorFile(new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<TenantBase, DataTable>> { new System.Collections.Generic.KeyValuePair<TenantBase, DataTable>(tenant, failed) }));

            using (var form = new FormProcessErrors("SORTERRORSMAP", map.RunNumber, Map.MapRunType.Unknown))
            {
                form.Show();
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "dgvData");
                // Sorted by customer, Jones (1002) is the first row shown; the user deletes it.
                view.Columns["Customer"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                view.ClearSelection();
                // Row 0 is the first row on screen, which after sorting is Jones (1002). The
                // remaining 1001 shows the screen deleted the row on screen rather than row 0 of
                // the data table.
                view.SelectRow(0);
                Field<SimpleButton>(form, "ButtonDeleteRows").PerformClick();
                var shown = ((DataSet)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl1").DataSource).Tables[0];
                Assert.Equal(new[] { "1001" }, shown.Rows.Cast<DataRow>().Select(r => (string)r["Id"]));

                // The run's errors are deleted elsewhere meanwhile, so saving the edit on close
                // (answered Yes) fails: the window says why and stays open with the edit.
                EntityBase.GetByQuery<ProcessErrors>("from ProcessErrors where MapId = 'SORTERRORSMAP'").Single().Delete();
                // Answering Yes raises two boxes, the save question and the failure; the form
                // stays visible.
                var messages = MapTaskScreenTests.AnswerMessageBoxes(form.Close, DialogResult.Yes);
                Assert.Equal(2, messages.Count);
                Assert.True(form.Visible);
                // Answered No this time, so the using block can dispose the form.
                MapTaskScreenTests.AnswerMessageBoxes(form.Close, DialogResult.No);
            }
        }
    
        [Fact]
        public void ExportedMapImportsUnderNewIdsAndOtherFilesAreRefused()
        {
            var original = SaveMap("EXPORTMAP");
            // The export file is written into the map's own folder, which also holds the
            // orders.xml used as a non-export file below.
            var file = Path.Combine(_database.InstallFolder, "EXPORTMAP", "maps.sce");
            using (var export = new FormExport())
            {
                export.Show();
                var tree = Field<DevExpress.XtraTreeList.TreeList>(export, "treeExport");
                // The export tree fills after Show, so the test waits for the map's node before
                // ticking it.
                WaitFor(() => tree.Nodes[0].Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Any(n => ((Map)n.Tag).Id == "EXPORTMAP"));
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tree.Nodes[0].Nodes)
                    node.Checked = ((Map)node.Tag).Id == "EXPORTMAP";
                Field<Control>(export, "txtFile").Text = file;
                // Export raises a single message box.
                Assert.Equal(new[] { "Export completed" }, AnswerMessageBoxes(Field<DevExpress.XtraBars.BarButtonItem>(export, "btnExport").PerformClick));
            }

            using (var import = new FormImport())
            {
                import.Show();
                // Private node under which the import form lists the maps it found in the chosen
                // files.
                var mapNode = Field<DevExpress.XtraTreeList.Nodes.TreeListNode>(import, "_mapNode");
                Action<string> choose = path =>
                {
                    // As the file box's dialog hands the chosen file over.
                    typeof(FormImport).GetField("_files", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, new[] { path });
                    typeof(FormImport).GetMethod("ReadFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(import, null);
                };

                // A plain XML file holds no exported entities: the form says so and adds no map
                // node.
                Assert.Equal(new[] { "No importable entities were found within selected files" },
                    AnswerMessageBoxes(() => choose(Path.Combine(_database.InstallFolder, "EXPORTMAP", "orders.xml"))));
                Assert.Equal(0, mapNode.Nodes.Count);

                // The exported file is read without any message and lists the one exported map.
                Assert.Empty(AnswerMessageBoxes(() => choose(file)));
                Assert.Equal("EXPORTMAP", ((Map)mapNode.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single().Tag).Id);
                Assert.Equal(new[] { "Import completed" }, AnswerMessageBoxes(() =>
                {
                    Field<DevExpress.XtraBars.BarButtonItem>(import, "btnImport").PerformClick();
                    // Import runs on a BackgroundWorker. DoEvents after it finishes lets the
                    // completion message appear while the timer is still running.
                    WaitFor(() => !Field<System.ComponentModel.BackgroundWorker>(import, "_worker").IsBusy);
                    Application.DoEvents();
                }));
            }
            // The stored map was replaced by the imported one, whose records have new ids.
            var imported = Map.Get("EXPORTMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Setup);
            Assert.Equal("Orders to XML file", imported.MapDescription);
            // The imported records get new ids, so the data source and line ids differ from those
            // of the saved map.
            Assert.NotEqual(original.DataSource.Id, imported.DataSource.Id);
            Assert.NotEqual(original.Lines.Single().Id, imported.Lines.Single().Id);
            // The line's parameter is still mapped to the Id column after the import.
            Assert.Equal("Id", imported.Lines.Single().Parameters[0].ColumnSetting.Column.Name);
        }
    
        /// <summary>
        /// Clicks a grid's cell with the mouse, as a user ticks a check box.
        /// </summary>
        private static void ClickCell(DevExpress.XtraGrid.GridControl grid, int row, string column)
        {
            var view = grid.DataGridView;
            // Pumping messages first lets the grid finish layout before its cell rectangle is
            // read.
            Application.DoEvents();
            // The column is found by header text. The rectangle is empty if the cell is not on
            // screen, which the next assert rules out.
            var cell = view.GetCellDisplayRectangle(view.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == column).Index, row, true);
            Assert.False(cell.IsEmpty);
            // OnMouseDown, OnMouseUp and OnMouseClick are protected on Control, so they are called
            // by reflection at the cell's centre, in the order a real click raises them.
            foreach (var mouse in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            {
                typeof(Control).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
            }
        }

        /// <summary>
        /// Opens the security screen with no message box and focuses the row of the given AdUser;
        /// Single fails if that user is missing or listed twice. The caller disposes the form.
        /// </summary>
        private static FormSecurity OpenSecurity(string adUser)
        {
            var form = new FormSecurity();
            Assert.Empty(AnswerMessageBoxes(form.Show));
            // The user's row is chosen; the right-hand grids follow it.
            var users = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "userDataGridView");
            users.FocusedRowHandle = Enumerable.Range(0, users.RowCount).Single(i => (string)users.GetRowCellValue(i, "AdUser") == adUser);
            return form;
        }

        private static int RowOf(DevExpress.XtraGrid.Views.Grid.GridView view, string column, string text)
        {
            // Finds the row by displayed text; Single fails if no row, or more than one, shows
            // that text.
            return Enumerable.Range(0, view.RowCount).Single(i => view.GetRowCellDisplayText(i, column) == text);
        }

        [Fact]
        public void SecurityScreenSavesTickedPermissionsAndMarkAllTicksThemAll()
        {
            // A map, then a user who is not an admin: the new map is granted to the admins only.
            SaveMap("SECURITYMAP");
            const string adUser = @"corp\security";
            // A new user who is not an admin, so no map or permission is granted yet.
            Assert.True(new User { AdUser = adUser, AdUserName = "Security Tester" }.Save());
            SystemPermission.SecurityPermission ticked;
            using (var form = OpenSecurity(adUser))
            {
                var maps = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "userMapAccessDataGridView");
                var permissions = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "permissionDataGridView");
                var map = RowOf(maps, "Map", "SECURITYMAP");
                // The permission in row 0 is kept so the saved record can be checked after the
                // form is closed.
                ticked = ((SystemPermission)permissions.GetRow(0)).Permissions;
                Assert.Equal(false, maps.GetRowCellValue(map, "Access"));
                Assert.Equal(false, permissions.GetRowCellValue(0, "Enabled"));

                // Ticked in the Allow columns with the mouse; OK saves and closes.
                ClickCell(Field<DevExpress.XtraGrid.GridControl>(form, "gridMapAccess"), map, "Allow");
                ClickCell(Field<DevExpress.XtraGrid.GridControl>(form, "gridPermission"), 0, "Allow");
                // OK shows no message box and closes the form.
                Assert.Empty(AnswerMessageBoxes(Field<Button>(form, "btnOk").PerformClick));
                Assert.False(form.Visible);
            }
            var user = User.GetByAdUser(adUser);
            Assert.True(user.UserMapPermissions.Single(p => p.Map == "SECURITYMAP").Access);
            Assert.True(SystemPermission.GetByUserAndPermission(user, ticked).Enabled);
            // RunMaps stays off, which shows only the clicked row was saved. This check relies on
            // row 0 being a permission other than RunMaps.
            Assert.False(SystemPermission.GetByUserAndPermission(user, SystemPermission.SecurityPermission.RunMaps).Enabled);

            using (var form = OpenSecurity(adUser))
            {
                // Shown again on reopening.
                var maps = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "userMapAccessDataGridView");
                var permissions = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "permissionDataGridView");
                Assert.Equal(true, maps.GetRowCellValue(RowOf(maps, "Map", "SECURITYMAP"), "Access"));
                Assert.Equal(true, permissions.GetRowCellValue(0, "Enabled"));

                // Mark All opens its menu; Permissions ticks every permission.
                var markAll = Field<DevExpress.XtraEditors.DropDownButton>(form, "btnMarkAll");
                // OnMouseUp is protected, so it is called by reflection to open the drop-down's
                // menu.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(markAll, new object[] { new MouseEventArgs(MouseButtons.Left, 1, markAll.Width / 2, markAll.Height / 2, 0) });
                var menu = Field<DevExpress.XtraBars.PopupMenu>(form, "popupMark");
                Assert.True(menu.Visible);
                // The popup keeps its items in a private ContextMenuStrip; the "Permissions" item
                // is clicked directly.
                Field<ContextMenuStrip>(menu, "_menu").Items.Cast<ToolStripItem>().Single(i => i.Text == "Permissions").PerformClick();
                Assert.All(Enumerable.Range(0, permissions.RowCount), i => Assert.Equal(true, permissions.GetRowCellValue(i, "Enabled")));
                Assert.Empty(AnswerMessageBoxes(Field<Button>(form, "btnOk").PerformClick));
            }
            // Every stored permission of the user is enabled after OK.
            Assert.All(User.GetByAdUser(adUser).SystemPermission, p => Assert.True(p.Enabled));
        }

        [Fact]
        public void ExcelTemplateWizardWalksItsPagesUpToTheRegisteredDestinations()
        {
            using (var form = new FormExcelTemplateWizard())
            {
                form.Show();
                Application.DoEvents();
                var wizard = Field<DevExpress.XtraWizard.WizardControl>(form, "wizardControl");
                // The navigation buttons sit in the wizard's single FlowLayoutPanel and are found
                // by their text.
                var buttons = wizard.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
                var next = buttons.Single(b => b.Text == "Next >");
                var back = buttons.Single(b => b.Text == "< Back");
                var finish = buttons.Single(b => b.Text == "Finish");

                // The welcome page shows its title and introduction, with Next and no Finish.
                var welcome = Field<DevExpress.XtraWizard.WelcomeWizardPage>(form, "welcomeWizardPage");
                Assert.Same(welcome, wizard.SelectedPage);
                // Only visible labels count, so hidden labels on the page cannot satisfy the
                // checks below.
                var texts = welcome.Controls.OfType<Label>().Where(l => l.Visible).Select(l => l.Text).ToList();
                Assert.Contains("Welcome to the Excel Template wizard", texts);
                Assert.Contains(welcome.IntroductionText, texts);
                Assert.True(next.Visible && next.Enabled);
                Assert.False(finish.Visible);

                // Next shows the configuration; a file and the details are chosen, but no destination is offered:
                // the registration check registers no connector, so Next stays off there.
                next.PerformClick();
                Assert.Same(Field<DevExpress.XtraWizard.WizardPage>(form, "wizardPageConfiguration"), wizard.SelectedPage);
                Field<ButtonEdit>(form, "buttonEditFileName").Text = Path.Combine(_database.InstallFolder, "template.xlsm");
                Field<CheckEdit>(form, "checkEditIncludeDetails").Checked = true;
                // The destination list has no items, which is why Next stays disabled on this
                // page.
                Assert.Empty(Field<RadioGroup>(form, "radioGroupDestination").Properties.Items);
                Assert.False(next.Enabled);
                Assert.False(finish.Visible);

                // Back returns from the configuration page to the welcome page.
                back.PerformClick();
                Assert.Same(welcome, wizard.SelectedPage);
            }
        }
    }
}
