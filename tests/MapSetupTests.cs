// The map setup screen (UI FormMapSetup) as a user drives it, on the program database of the SQL
// Server stand-in: a map from the Generic connector's XML file to its XML file destination with
// lines, key and task, saved and reopened; the query builder on an ODBC (SQLite) source; and the
// save refusals; the scheduler it opens; the web service security screen.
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
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.UI;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The xUnit collection attribute keeps these tests from running in parallel with the other
    /// tests of the "ProgramDatabase" collection, which also use the same program database and
    /// install folder.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class MapSetupTests
    {
        /// <summary>
        /// XmlToXml asserts that the loaded destination format equals this string character for
        /// character, so the template file written by the constructor must hold exactly this text.
        /// </summary>
        private const string Template = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /><Name lanleRaRequired=\"false\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>";

        /// <summary>
        /// The fixture supplies the install folder; every path below is built under it.
        /// </summary>
        private readonly ProgramDatabaseFixture _database;
        private readonly string _folder;
        /// <summary>
        /// The source file holds two Order records whose Id and Customer children become the column
        /// names that the key picker, Drop and the reopen checks select by.
        /// </summary>
        private readonly string _orders;
        private readonly string _template;

        /// <summary>
        /// xUnit builds a new instance for each test, so the folder and both files are rewritten
        /// before every test and a test never sees another test's edits to them.
        /// </summary>
        public MapSetupTests(ProgramDatabaseFixture database)
        {
            _database = database;
            // As the install does: the Generic connector in the connectors folder when the
            // session's factory is built.
            var connector = Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll");
            // The connector is copied only when it is absent, so only the first construction
            // against an install folder pays for the rebuild; later ones skip the whole block.
            if (!File.Exists(connector))
            {
                File.Copy(typeof(GenericConnector).Assembly.Location, connector);
                var connection = SessionFactory.GetSetup().ConnectionString;
                // The cached factory for the setup connection string is dropped so that
                // CreateSession builds a fresh one, which then finds the newly copied connector; a
                // cached factory would keep its old connector list.
                SessionFactoryContainer.SessionFactoryCache.Remove(connection);
                Setup.CreateSession(Setup.SetupConnectorPath, connection);
            }
            _folder = Path.Combine(_database.InstallFolder, "MapSetup");
            Directory.CreateDirectory(_folder);
            _orders = Path.Combine(_folder, "orders.xml");
            File.WriteAllText(_orders, "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order><Order><Id>1002</Id><Customer>Jones</Customer></Order></Orders>");
            _template = Path.Combine(_folder, "template.xml");
            File.WriteAllText(_template, Template);
        }

        /// <summary>
        /// Reads a private instance field by name through reflection; only fields are searched, not
        /// properties. A misspelt name makes GetField return null and the call fail with a
        /// NullReferenceException, and a field of another type fails the cast.
        /// </summary>
        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Walks the whole control tree depth first, listing each control before its children, so
        /// screens hosted inside panels are searched too.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Types into an editor's text box, as a user does.
        /// </summary>
        private static void TypeInto(Control edit, string text)
        {
            // Single fails the test unless the editor holds exactly one TextBox among its direct
            // child controls.
            edit.Controls.OfType<TextBox>().Single().Text = text;
        }

        /// <summary>
        /// Raises the protected Control.OnKeyUp through reflection with the Return key, so the
        /// editor's KeyUp handlers run as if Enter had been released over it.
        /// </summary>
        private static void PressEnter(Control edit)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>
        /// Runs the action; each modal window it opens gets the next answer: a message box is
        /// recorded and closed, any other window is handed to an action. Returns the messages.
        /// </summary>
        private static List<string> Dialogs(Action action, params Action<Form>[] answers)
        {
            // Every message box text, and the type name of every window left without an answer,
            // ends up here, so Assert.Empty on the result means the action raised neither.
            var texts = new List<string>();
            // A form handled once is never handled again, even if an answer leaves it open over
            // several ticks.
            var seen = new HashSet<Form>();
            var next = 0;
            // A Windows Forms timer ticks through the message loop, so it keeps firing while
            // action() is blocked inside a modal dialog's own loop; that is what lets a window be
            // answered while it is open.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only modal, visible forms count, and the last match in OpenForms is taken,
                    // so a window that stays open but was already handled is skipped.
                    var open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                    if (open == null) return;
                    seen.Add(open);
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        // The message box's text is read from its private field before it is
                        // closed.
                        texts.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                        open.Close();
                    }
                    else if (next < answers.Length)
                    {
                        // Answers are used strictly in order: the first unhandled window that is
                        // not a message box gets answers[0], the next gets answers[1], and so on.
                        answers[next++](open);
                    }
                    else
                    {
                        // A window beyond the supplied answers is recorded by type name and
                        // closed, so the test fails on its assertion instead of hanging.
                        texts.Add(open.GetType().Name);
                        open.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>
        /// The screen is shown without a modal loop and DoEvents lets its load finish before any
        /// editor is touched; pressing Enter in the id box is what commits the id, which the first
        /// test checks through map.Id.
        /// </summary>
        private static FormMapSetup OpenNewMap(string mapId, string description)
        {
            var form = new FormMapSetup();
            form.Show();
            Application.DoEvents();
            var id = Field<ButtonEdit>(form, "txtMapID");
            TypeInto(id, mapId);
            PressEnter(id);
            TypeInto(Field<TextEdit>(form, "txtMapDescription"), description);
            return form;
        }

        private static void PickSource(FormMapSetup form, string name)
        {
            // The source type is set first because the named source is looked up in the source
            // list's DataSource; Single fails unless exactly one entry has that name.
            Field<LookUpEdit>(form, "cmbDataSourceType").EditValue = "Bulk Data Load";
            var sources = Field<LookUpEdit>(form, "cmbDataSource");
            sources.EditValue = ((IEnumerable<ConnectorDataSource>)sources.Properties.DataSource).Single(s => s.Name == name);
        }

        /// <summary>
        /// The Generic connector's XML source and XML file destination, set up on their own screens
        /// hosted in the map setup screen.
        /// </summary>
        private void XmlToXml(FormMapSetup form, string export)
        {
            // The map object is read once here; the source and destination the screen creates are
            // then checked on it, not on the controls.
            var map = Field<Map>(form, "_map");
            PickSource(form, "XML File");
            var source = Assert.IsType<XmlDataSource>(map.DataSource);
            // The source screen is a Form hosted as a child control of the panel, and typing into
            // its only TextBox updates the source's Path at once, as the next assertion checks.
            var sourceScreen = Field<Control>(form, "pnlDataSource").Controls.OfType<Form>().Single();
            Assert.Equal("FormXmlDataSource", sourceScreen.GetType().Name);
            Descendants(sourceScreen).OfType<TextBox>().Single().Text = _orders;
            Assert.Equal(_orders, source.Path);

            // The destination group is opened, its screen takes the file and loads the template,
            // which gives the line its parameters.
            Field<DevExpress.XtraNavBar.NavBarGroup>(form, "nbgDestination").Expanded = true;
            var destinations = Field<LookUpEdit>(form, "cmbDestination");
            destinations.EditValue = ((IEnumerable<ConnectorDestination>)destinations.Properties.DataSource).Single(d => d.Name == "Xml File");
            var destination = Assert.IsType<XmlFileDestination>(map.Destination);
            var destinationScreen = Field<Control>(form, "pnlDestination").Controls.OfType<Form>().Single();
            Assert.Equal("FormXmlFileDestination", destinationScreen.GetType().Name);
            // The first TextBox of the destination screen takes the export path.
            Descendants(destinationScreen).OfType<TextBox>().First().Text = export;
            // The Load template button opens a file dialog, answered by ChooseFile with the
            // template; an empty result means no message box and no unexpected window came up.
            Assert.Empty(Dialogs(Descendants(destinationScreen).OfType<Button>().Single(b => b.Text == "Load template ...").PerformClick, f => ChooseFile(f, _template)));
            Assert.Equal(export, destination.Path);
            Assert.Equal(Template, destination.XmlFormat);
        }

        /// <summary>
        /// Picks a file in the file dialog as a user does: its name typed and Open pressed.
        /// </summary>
        private static void ChooseFile(Form dialog, string file)
        {
            // The file name box is taken to be the single empty ComboBox in the dialog; Single
            // fails if there are none or several.
            Descendants(dialog).OfType<ComboBox>().Single(c => c.Text == string.Empty).Text = file;
            Descendants(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        }

        /// <summary>
        /// Drops a source column of the line mapping screen on a destination parameter.
        /// </summary>
        private static void Drop(Form mapping, string column, string parameter)
        {
            // The dragged row is the ColumnSetting whose ColumnName matches, found by reading
            // every row of the source grid.
            var source = Field<GridView>(mapping, "dgvSource");
            var setting = Enumerable.Range(0, source.RowCount).Select(i => source.GetRow(i)).OfType<ColumnSetting>().Single(c => c.ColumnName == column);
            var grid = Field<GridControl>(mapping, "gridDestination");
            var rows = Field<GridView>(mapping, "dgvDestination");
            // The destination grid is probed one pixel row at a time down a vertical line at a
            // third of its width until a hit lands in a row cell whose parameter name ends with "|
            // " plus the wanted name; for "Number" that is the first cell whose name ends in "|
            // Number". First fails if no such cell is visible.
            var point = Enumerable.Range(0, grid.Height).Select(y => new System.Drawing.Point(grid.Width / 3, y))
                .First(p => { var hit = rows.CalcHitInfo(p); return hit.InRowCell && ((MapLineParameter)rows.GetRow(hit.RowHandle)).Name.EndsWith("| " + parameter); });
            // The hit point is converted to screen coordinates because DragEventArgs carries
            // screen coordinates and the handler maps them back onto the grid.
            var screen = grid.PointToScreen(point);
            var data = new DataObject();
            data.SetData(typeof(ColumnSetting), setting);
            // The drop handler is invoked directly through reflection, with the setting stored
            // under the ColumnSetting type as its data format, instead of running a real mouse
            // drag.
            mapping.GetType().GetMethod("gridDestination_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mapping, new object[] { grid, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
        }

        /// <summary>
        /// Lists every node of the tree, each one before its children, so nested nodes can be found
        /// by text.
        /// </summary>
        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        private static string[] KeyFields(FormMapSetup form)
        {
            return Field<ListBoxControl>(form, "listBoxKeys").Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// Creates a full map through the screen, saves it, then loads it by id in a new window and
        /// compares every part.
        /// </summary>
        [Fact]
        public void NewMapFromXmlFileToXmlFileIsSavedAndReopened()
        {
            var export = Path.Combine(_folder, "export.xml");
            var form = OpenNewMap("UIXMLMAP", "Orders to XML file");
            var map = Field<Map>(form, "_map");
            Assert.Equal("UIXMLMAP", map.Id);
            XmlToXml(form, export);
            // The loaded template yields exactly one line; Single fails otherwise.
            var line = map.Lines.Single();

            // The key column, picked from the source's columns.
            Assert.Empty(Dialogs(Field<SimpleButton>(form, "btnAddKeyField").PerformClick, f =>
            {
                var rows = Field<GridView>(f, "dgvSelect");
                // The picker's row whose first column reads "Id" is focused before Select is
                // pressed, and that focused row is what becomes the key.
                rows.FocusedRowHandle = Enumerable.Range(0, rows.RowCount).Single(i => rows.GetDataRow(i)[0].ToString() == "Id");
                Field<SimpleButton>(f, "btnSelect").PerformClick();
            }));
            Assert.Equal(new[] { "Id" }, KeyFields(form));

            // The line's parameters mapped by dragging the source columns onto them.
            Field<GridView>(form, "dgvNodes").FocusedRowHandle = 0;
            // Row 0 is the only line and is focused above, so the mapping screen opens for it;
            // both parameters are dropped before OK.
            Assert.Empty(Dialogs(Field<SimpleButton>(form, "btnMapNode").PerformClick, f =>
            {
                Drop(f, "Id", "Number");
                Drop(f, "Customer", "Name");
                Field<BarButtonItem>(f, "btnOk").PerformClick();
            }));
            Assert.True(line.Mapped);

            // A task before the map: a file copy added from the task tree's menu.
            var tabs = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtraTabControl1");
            tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(form, "tabTasks");
            var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "TreeListTasks");
            // The task tree's nodes are searched through the TreeView it hosts, and the node is
            // found by the start of its text.
            var node = Flatten(tree.Controls.OfType<TreeView>().Single().Nodes).Single(n => n.Text.StartsWith("Tasks that run before the map"));
            // A right click is raised through the protected OnMouseClick at a point just inside
            // the node's bounds, so the menu item pressed next acts on that node.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 5, node.Bounds.Y + 3, 0) });
            // The enabled state is captured inside the answer and asserted after Dialogs returns,
            // so the check runs in the test's own flow and not inside the timer's handler.
            var takesInput = false;
            Assert.Empty(Dialogs(Field<BarButtonItem>(form, "barButtonItemCopyFile").PerformClick, f =>
            {
                var editor = Descendants(f).OfType<Form>().Single();
                takesInput = Field<TextEdit>(editor, "txtName").Enabled;
                TypeInto(Field<TextEdit>(editor, "txtName"), "Keep a copy");
                TypeInto(Field<TextEdit>(editor, "txtFromPath"), _orders);
                TypeInto(Field<TextEdit>(editor, "txtToPath"), Path.Combine(_folder, "copy.xml"));
                Field<BarButtonItem>(f, "btnSave").PerformClick();
            }));
            Assert.True(takesInput);
            Assert.Equal("Keep a copy", map.Tasks.Single().TaskName);
            // The source and destination tab is selected again before the save.
            tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(form, "tabSourceDestination");

            // Saved through the screen's own Save button; the window starts over on a blank map.
            Assert.Empty(Dialogs(Field<BarButtonItem>(form, "btnSave").PerformClick));
            // An empty id box after saving shows the window has started over on a blank map.
            Assert.Equal(string.Empty, Field<ButtonEdit>(form, "txtMapID").Text);
            form.Dispose();

            // Reopened by id, as the maps list does: the same map comes back.
            using (var reopened = new FormMapSetup("UIXMLMAP"))
            {
                reopened.Show();
                Application.DoEvents();
                var stored = Field<Map>(reopened, "_map");
                Assert.Equal("Orders to XML file", Field<TextEdit>(reopened, "txtMapDescription").Text);
                Assert.Equal(_orders, Assert.IsType<XmlDataSource>(stored.DataSource).Path);
                Assert.Equal("FormXmlDataSource", Field<Control>(reopened, "pnlDataSource").Controls.OfType<Form>().Single().GetType().Name);
                Assert.Equal(export, Assert.IsType<XmlFileDestination>(stored.Destination).Path);
                Assert.Equal(new[] { "Id" }, KeyFields(reopened));
                // The parameters come back in the order they were dropped, Id onto Number and then
                // Customer onto Name.
                Assert.Equal(new[] { "Id", "Customer" }, stored.Lines.Single().Parameters.Select(p => p.ColumnSettingColumnName));
                Assert.Equal("Keep a copy", stored.Tasks.Single().TaskName);
                stored.UnlockRecord();
            }
        }

        [Fact]
        public void ScheduleSavesTheMapAndItsDailyRepeatWithTheEndTimeTheUserChose()
        {
            var form = OpenNewMap("UISCHEDULED", "Orders on a schedule");
            XmlToXml(form, Path.Combine(_folder, "scheduled.xml"));
            var enabled = new List<bool>();
            // The scheduler opens once the program has said whether a schedule server is running.
            var messages = Dialogs(Field<BarButtonItem>(form, "btnSchedule").PerformClick, f =>
            {
                // enabled collects the end time's state before the radio pick, then the end time's
                // and the duration's states after it; the expected result is false, true, false.
                var endTime = Field<TimeEdit>(f, "timeEditEndTime");
                var duration = Field<SpinEdit>(f, "numericUpDownRepeatDuration");
                enabled.Add(endTime.Enabled);
                // 'End Time' picked: the end time is typed and the duration follows it.
                Descendants(Field<RadioGroup>(f, "radioGroup1")).OfType<RadioButton>().Last().PerformClick();
                enabled.AddRange(new[] { endTime.Enabled, duration.Enabled });
                Field<CheckEdit>(f, "chkRepeat").Checked = true;
                Field<SpinEdit>(f, "numericUpDownRepeatMinutes").Value = 30;
                Field<TimeEdit>(f, "dateTimePickerStartTime").Time = DateTime.Today.AddHours(8);
                // Start 08:00 and end 09:30 give 90 minutes, which is what the saved daily trigger
                // must hold as its duration.
                endTime.Time = DateTime.Today.AddHours(9.5);
                // Saved after this answer, so a message the save raises is answered in turn; a
                // scheduler that a refused save leaves open is closed.
                f.BeginInvoke(new Action(() =>
                {
                    Field<BarButtonItem>(f, "btnSave").PerformClick();
                    if (f.DialogResult == DialogResult.None) f.Close();
                }));
            });
            Assert.Equal(new[] { false, true, false }, enabled);
            var schedule = EntityBase.Get<ScheduleMaster>("UISCHEDULED");
            // Any messages raised during the save form the failure text, so a refused save shows
            // why.
            Assert.True(schedule != null, string.Join(" | ", messages));
            Assert.Equal("Orders on a schedule", EntityBase.Get<Map>("UISCHEDULED").MapDescription);
            var trigger = Assert.IsType<lanleRa.PelroTec.Engine.TaskScheduler.DailyTrigger>(schedule.Trigger);
            Assert.Equal(90, trigger.DurationMinutes);
            // Other tests read the maps list, whose first map must not be scheduled.
            Assert.True(schedule.Delete());
            form.Dispose();
        }

        [Fact]
        public void QueryBuilderOnAnOdbcSourceHandsItsSqlBackAndKeepsTheQueryOnAParseError()
        {
            // A SQLite database reached through Debian's SQLite ODBC driver.
            var database = Path.Combine(_folder, "sales.db");
            // The table is created only if it does not exist, so the database file survives
            // reruns.
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + database))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "create table if not exists Orders (Id integer, Customer text, Total real)";
                    command.ExecuteNonQuery();
                }
            }

            var form = OpenNewMap("UIQUERYMAP", "Orders by query");
            var map = Field<Map>(form, "_map");
            PickSource(form, "ODBC Connection");
            var source = Assert.IsType<OdbcDataSource>(map.DataSource);
            // The connection string is set directly on the source object, not through its screen.
            source.ConnectionString = "Driver={SQLite3};Database=" + database;
            var modify = Field<SimpleButton>(form, "btnModify");
            // The Modify button is expected to be visible once an ODBC source is picked.
            Assert.True(modify.Visible);

            // Typed, formatted from the database's tables and handed back.
            Assert.Empty(Dialogs(modify.PerformClick, f =>
            {
                TypeInto(Field<MemoEdit>(f, "txtSql"), "select Id, Customer from Orders where Total > 10");
                Field<BarButtonItem>(f, "btnFormat").PerformClick();
                Field<BarButtonItem>(f, "btnOK").PerformClick();
            }));
            // The formatter spreads the query over several lines, so the stored text is compared
            // after its lines are joined by single spaces.
            const string built = "Select \"Orders\".\"Id\", \"Orders\".\"Customer\" From \"Orders\" Where \"Orders\".\"Total\" > 10";
            Assert.Equal(built, string.Join(" ", source.QueryText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
            var sourceScreen = Field<Control>(form, "pnlDataSource").Controls.OfType<Form>().Single();
            // The source screen's query box shows the same text; carriage returns are removed from
            // both sides so only line-end style can differ.
            Assert.Equal(source.QueryText.Replace("\r", string.Empty), Field<Control>(sourceScreen, "txtQuery").Text.Replace("\r", string.Empty));

            // SQL that does not parse is refused with the parser's message; the query stays.
            var refused = Dialogs(modify.PerformClick, f =>
            {
                TypeInto(Field<MemoEdit>(f, "txtSql"), "select Id from Orders where");
                // Run after this answer, so the message box OK raises is answered in turn.
                f.BeginInvoke(new Action(() =>
                {
                    Field<BarButtonItem>(f, "btnOK").PerformClick();
                    Field<BarButtonItem>(f, "btnCancel").PerformClick();
                }));
            });
            // Exactly one message is expected: the parser's refusal.
            Assert.Single(refused);
            // The refused SQL did not replace the stored query; it still matches the earlier
            // formatted text.
            Assert.Equal(built, string.Join(" ", source.QueryText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
            form.Dispose();
        }

        [Fact]
        public void SaveWithoutMapIdOrKeyIsRefusedWithTheProgramsMessages()
        {
            // No map id: Enter in the empty id box and Save are both refused.
            using (var form = new FormMapSetup())
            {
                form.Show();
                Application.DoEvents();
                TypeInto(Field<TextEdit>(form, "txtMapDescription"), "No id yet");
                // Enter in the empty id box is refused with its own message before Save is tried.
                Assert.Equal(new[] { "Please enter a Map ID before continuing." }, Dialogs(() => PressEnter(Field<ButtonEdit>(form, "txtMapID"))));
                Assert.Equal(new[] { "Please enter all required Fields." }, Dialogs(Field<BarButtonItem>(form, "btnSave").PerformClick));
                // No map row with an empty id was written.
                Assert.Empty(EntityBase.ReturnSQLResults("Select MapId from Map where MapId = ''"));
            }

            // A complete map without a key column.
            var keyless = OpenNewMap("UINOKEYMAP", "Orders without a key");
            XmlToXml(keyless, Path.Combine(_folder, "nokey.xml"));
            Assert.Empty(KeyFields(keyless));
            Assert.Equal(new[] { "You must select at least one key field." }, Dialogs(Field<BarButtonItem>(keyless, "btnSave").PerformClick));
            // The keyless map was refused and so never stored under its id.
            Assert.Null(Map.Get("UINOKEYMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Setup));
            Field<Map>(keyless, "_map").IsDirty = false;
            keyless.Dispose();
        }

        [Fact]
        public void DestinationChangeAnsweredNoKeepsTheMapsDestination()
        {
            var form = OpenNewMap("UIKEEPDEST", "Orders kept to XML file");
            var map = Field<Map>(form, "_map");
            var export = Path.Combine(_folder, "kept.xml");
            XmlToXml(form, export);
            // The destination object is kept so that the test can check later that the map still
            // holds the same instance.
            var destination = map.Destination;
            // The defined destination, as its own screen sets it.
            map.DestinationDefinition = "return \"Sales\";";

            // Another destination type is picked and the change prompt is answered No.
            var destinations = Field<LookUpEdit>(form, "cmbDestination");
            var asked = 0;
            // This timer answers No to every visible message box and counts each tick that found
            // one; setting DialogResult on a modal form closes it, so one prompt answered on its
            // first tick gives a count of one.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box == null) return;
                    asked++;
                    box.DialogResult = DialogResult.No;
                };
                timer.Start();
                // Changing the destination type raises the change prompt while EditValue is being
                // set, and the timer answers it.
                destinations.EditValue = ((IEnumerable<ConnectorDestination>)destinations.Properties.DataSource).Single(d => d.Name == "Export to File");
            }
            Assert.Equal(1, asked);
            // Answering No puts the list back on the XML file destination, and the map keeps its
            // path, template and defined destination.
            Assert.Equal("Xml File", ((ConnectorDestination)destinations.EditValue).Name);
            Assert.Same(destination, map.Destination);
            Assert.Equal(export, ((XmlFileDestination)map.Destination).Path);
            Assert.Equal(Template, ((XmlFileDestination)map.Destination).XmlFormat);
            Assert.Equal("return \"Sales\";", map.DestinationDefinition);
            map.IsDirty = false;
            form.Dispose();
        }

        [Fact]
        public void WebSecurityScreenSavesTheAllowedOperations()
        {
            using (var form = new FormWebSecurity())
            {
                // Showing the screen inside Dialogs means any message raised while it loads is
                // caught and fails the empty check.
                Assert.Empty(Dialogs(() => { form.Show(); Application.DoEvents(); }));
                // Each of the twelve operations shows its stored security.
                var operations = typeof(FormWebSecurity).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(ComboBoxEdit) && !f.Name.StartsWith("cmbLog")).Select(f => (ComboBoxEdit)f.GetValue(form)).ToList();
                Assert.Equal(12, operations.Count);
                // A SelectedIndex of -1 would mean the box shows no stored value.
                Assert.All(operations, c => Assert.NotEqual(-1, c.SelectedIndex));
                Field<CheckEdit>(form, "chkGetMaps").Checked = true;
                // Checking the Get Maps box enables its security choice.
                Assert.True(Field<ComboBoxEdit>(form, "cmbGetMaps").Enabled);
                Assert.Empty(Dialogs(Field<BarButtonItem>(form, "btnOK").PerformClick));
            }
            // After OK, the saved security record with id 1 allows the Get Maps operation.
            Assert.True(EntityBase.Get<WebServiceSecurity>(1).GetMaps);
        }
    }
}
