/*
 * Drives the map setup screens the way a user would and checks that their edits reach the stored
 * map. Each test builds a small XML-to-XML map with NewXmlMap, opens a screen on it, and fills its
 * editors through private fields reached with Find. It clicks bar buttons and answers message
 * boxes on a WinForms timer, which ticks while modal loops pump messages. Most tests then save the
 * map and read it back from the database with Reopen, so the assertions check stored values rather
 * than the objects the screens edited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.UI;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The task and line screens of the map setup (UI), on maps saved with Map.Save in the
    /// program database (the SQL Server stand-in), shown under Xvfb.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class MapTaskScreenTests
    {
        /// <summary>
        /// Shared program database fixture; it supplies the install folder where connectors and
        /// per-test map folders are placed.
        /// </summary>
        private readonly ProgramDatabaseFixture _database;

        public MapTaskScreenTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        /// <summary>
        /// Reads a field of a form or control by name, walking up its base types because GetField
        /// does not return private fields declared on a base class. It throws MissingFieldException
        /// when no type in the chain declares the name, and the cast throws if the field holds
        /// another type.
        /// </summary>
        private static T Find<T>(object form, string name) where T : class
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>
        /// Types into the editor's text box, as a user does.
        /// </summary>
        private static void Type(TextEdit edit, string text)
        {
            // Writes to the inner text box rather than to edit.Text, so the text goes in as typed
            // input; Single requires exactly one such box.
            edit.Controls.OfType<TextBoxBase>().Single().Text = text;
        }

        /// <summary>
        /// Runs the action and answers each message box it shows; returns their texts.
        /// </summary>
        internal static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            // Texts are collected in the order the boxes appear; the list stays empty when the
            // action shows no box.
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                // The tick runs on the UI thread while the message box's modal loop pumps
                // messages, so it can see and close the box that the blocked action opened.
                timer.Tick += (s, e) =>
                {
                    // The box is recognised by its form's type name and its text is read from a
                    // private field; a tick with no box open does nothing.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Setting DialogResult before Close makes the box return the chosen answer to
                    // the code that showed it.
                    box.DialogResult = answer;
                    box.Close();
                };
                timer.Start();
                // The using block disposes the timer once the action returns, so no later tick can
                // close boxes belonging to the next step.
                action();
            }
            return texts;
        }

        /// <summary>
        /// Opens a modal screen and, while it runs, takes each step in turn on the timer until the
        /// step reports it is done; message boxes shown meanwhile are answered OK. Returns their
        /// texts.
        /// </summary>
        private static List<string> ShowDialog(Action open, params Func<bool>[] steps)
        {
            // Index of the next step to run; it only moves forward when that step returns true.
            var next = 0;
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    // Open message boxes take priority, so no step runs while a box is showing.
                    // These boxes are closed without setting a DialogResult.
                    if (box != null)
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    else if (next < steps.Length && steps[next]())
                    {
                        // A step that returns false is tried again on a later tick. This lets a
                        // step wait for a form that has not appeared yet.
                        next++;
                    }
                };
                timer.Start();
                // Unhandled, an exception in a window's message would end the application.
                var errors = new List<Exception>();
                System.Threading.ThreadExceptionEventHandler failed = (o, a) => errors.Add(a.Exception);
                Application.ThreadException += failed;
                // Blocks until the modal screen closes. The last step must therefore close it, or
                // this call does not return.
                open();
                Application.ThreadException -= failed;
                Assert.Empty(errors);
            }
            // Fails the test if the screen closed before every step had reported done.
            Assert.Equal(steps.Length, next);
            return texts;
        }

        /// <summary>
        /// A map from an XML file to an XML file with one mapped line, as the map setup makes it.
        /// </summary>
        private Map NewXmlMap(string id)
        {
            // Places the generic connector assembly in the install folder's Connectors folder,
            // overwriting any copy from an earlier test.
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            // Drops the cached session factory for this connection string, so CreateSession builds
            // a new one now that the connector is in place.
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
            var folder = Path.Combine(_database.InstallFolder, id);
            Directory.CreateDirectory(folder);
            // Two orders, each with an Id and a Customer element; the column lookups below expect
            // these two names among map.Columns.
            File.WriteAllText(Path.Combine(folder, "orders.xml"), "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order><Order><Id>1002</Id><Customer>Jones</Customer></Order></Orders>");
            var map = new Map { Id = id, MapDescription = "Orders to XML file", AllowAnyRun = true };
            map.DataSource = new XmlDataSource(map) { Path = Path.Combine(folder, "orders.xml") };
            System.Data.DataTable table;
            // Validation must succeed before columns are mapped, since the lookups by name below
            // read map.Columns.
            Assert.True(map.ValidateDataSource(out table, true));
            var destination = new XmlFileDestination
            {
                Map = map,
                Path = Path.Combine(folder, "export.xml").Replace('/', '\\'),
                OverwriteExisting = true,
                XmlFormat = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /><Name lanleRaRequired=\"false\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>"
            };
            map.Destination = destination;
            // The format has one repeating Sale element, and the test expects exactly one default
            // line from it.
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // Parameters 0 and 1 take the Id and Customer columns, in the order
            // HandleGetDefaultDestinationLineParameters returns them.
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Id"));
            line.Parameters[1].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Customer"));
            map.KeyColumns.Add(new KeyColumn { Map = map, ColumnName = "Id" });
            return map;
        }

        private static Map Reopen(string id)
        {
            // Loads a fresh copy from the database with a silent security check, so assertions see
            // what Map.Save stored.
            return Map.Get(id, Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler);
        }

        [Fact]
        public void TaskAddedThroughTheTaskScreensIsSavedWithTheMapAndReopened()
        {
            var map = NewXmlMap("TASKSCREENMAP");
            using (var tasks = new FormMapTasks(map))
            {
                tasks.Show();
                var grid = Find<FormMapTasksGrid>(tasks, "_grid");
                // Clicking the run-file button opens a new task in the grid's own editor, which is
                // read from _taskForm after the click.
                Find<BarButtonItem>(grid, "btnRunFile").PerformClick();
                var editor = Find<TaskForm>(grid, "_taskForm");
                Type(Find<TextEdit>(editor, "txtName"), "RUNREPORT");
                Type(Find<TextEdit>(editor, "txtFilePath"), "/usr/bin/report");
                Type(Find<TextEdit>(editor, "txtExitCode"), "3");
                // No message box means the task passed the screen's checks and was added to the
                // map.
                Assert.Empty(AnswerMessageBoxes(Find<BarButtonItem>(grid, "btnSave").PerformClick));
            }
            Assert.True(map.Save(true));

            var stored = Reopen("TASKSCREENMAP");
            var task = (TaskRunFile)stored.Tasks.Single();
            // Type MapPre, sequence 1 and Enable true were never typed; they come from the screens
            // and the save. The exit code is stored as the text "3".
            Assert.Equal(new object[] { "RUNREPORT", "/usr/bin/report", "3", TaskBase.TaskTypes.MapPre, 1, true }, new object[] { task.TaskName, task.FilePath, task.ExitCode, task.TaskType, task.Sequence, task.Enable });
            // Opening the screen on an existing task shows its values, and its name box is
            // disabled.
            using (var form = new FormTaskBase(stored, task.TaskType, task))
            {
                form.Show();
                var editor = Find<TaskForm>(form, "_taskForm");
                Assert.Equal("/usr/bin/report", Find<TextEdit>(editor, "txtFilePath").Text);
                Assert.False(Find<TextEdit>(editor, "txtName").Enabled);
            }
        }

        [Fact]
        public void LineRestrictionEditedFromTheLineMappingScreenIsKept()
        {
            var map = NewXmlMap("RESTRICTMAP");
            var line = map.Lines.Single();
            FormNodeMapping mapping = null;
            using (var owner = new Form())
            {
                owner.Show();
                // The open action only constructs the mapping screen. The first step waits until
                // that screen is listed among the open forms and keeps it in mapping for the later
                // steps.
                var messages = ShowDialog(() => new FormNodeMapping(line, owner),
                    () => (mapping = Application.OpenForms.OfType<FormNodeMapping>().SingleOrDefault()) != null,
                    // Posted, so the restriction screen's own modal loop runs outside this step.
                    () => { mapping.BeginInvoke((Action)Find<BarButtonItem>(mapping, "btnRestrictions").PerformClick); return true; },
                    () =>
                    {
                        // Returning false until the restriction screen exists makes ShowDialog
                        // retry this step on the next tick.
                        var restriction = Application.OpenForms.OfType<FormLineRestriction>().SingleOrDefault();
                        if (restriction == null) return false;
                        restriction.txtSyntax.Text = "if (_CUSTOMER == \"Smith\") return false;\nreturn true;";
                        restriction.btnOk.PerformClick();
                        return true;
                    },
                    () => { Find<BarButtonItem>(mapping, "btnOk").PerformClick(); return true; });
                Assert.Empty(messages);
            }
            Assert.True(map.Save(true));

            // The restriction text comes back exactly as typed, newline included.
            Assert.Equal("if (_CUSTOMER == \"Smith\") return false;\nreturn true;", Reopen("RESTRICTMAP").Lines.Single().RestrictionString);
        }

        [Fact]
        public void DestinationDefinitionEditedThroughItsScreenIsKept()
        {
            var map = NewXmlMap("DEFINITIONMAP");
            // The definition screen takes a tenants form built on the same map as its first
            // argument.
            using (var form = new FormDestinationDefinition(new FormTenants(map), map))
            {
                form.Show();
                form.txtSyntax.Text = "return \"Sales\";";
                Assert.Empty(AnswerMessageBoxes(form.btnOk.PerformClick));
                // A disposed form shows that OK accepted the definition and closed the screen.
                Assert.True(form.IsDisposed);
            }
            Assert.True(map.Save(true));

            var stored = Reopen("DEFINITIONMAP");
            Assert.Equal("return \"Sales\";", stored.DestinationDefinition);
            // Saving a definition through the screen also turns on UsesDefinedDestination in the
            // stored map.
            Assert.True(stored.UsesDefinedDestination);
        }

        [Fact]
        public void MapValueOfAGlobalVariableIsKeptWithTheMap()
        {
            // The global variable is stored before the map refers to it, with the value EU as its
            // default.
            new GlobalVariable { Name = "GBL_REGION", Value = "EU", IsUser = true }.Save();
            var map = NewXmlMap("VARIABLEMAP");
            // The definition names GBL_REGION. The map is saved and reopened so the variables
            // screen starts from the stored map.
            map.DestinationDefinition = "return GBL_REGION;";
            Assert.True(map.Save(true));
            map = Reopen("VARIABLEMAP");
            using (var form = new FormMapTasksGlobalVariables(map))
            {
                form.Show();
                var view = Find<DevExpress.XtraGrid.Views.Grid.GridView>(form, "dgvVariables");
                // Row 0 first shows the global value, EU.
                Assert.Equal("EU", view.GetRowCellValue(0, "Value"));
                view.SetRowCellValue(0, "Value", "US");
            }
            Assert.True(map.Save(true));

            var variable = Reopen("VARIABLEMAP").Variables.Single();
            // The map keeps its own value, US, marked as overridden, while still linking to the
            // global variable by name.
            Assert.Equal(new object[] { "GBL_REGION", "US", true }, new object[] { variable.Variable.Name, variable.Value, variable.IsValueOverriden });
        }

        [Fact]
        public void CommandTemplateFillsTheSqlCommandTask()
        {
            var map = NewXmlMap("TEMPLATEMAP");
            new TemplateVariable { Name = "TABLE", Prompt = "Table to clear", DataType = TemplateVariableType.FreeText }.Save();
            // The program database's server (the SQL Server stand-in) lists its databases.
            var server = new System.Data.SqlClient.SqlConnectionStringBuilder(SessionFactory.GetSetup().ConnectionString);
            // The template points at the program database's own server, database and login, so its
            // database list can be read. Its placeholder {TABLE} names the template variable saved
            // above.
            var template = new MssqlCommandTemplate { Name = "CLEARTABLE", Description = "Clears a table", Server = server.DataSource, UseWindowsAuthentication = false, Login = server.UserID, Password = server.Password, SqlDatabase = server.InitialCatalog, SqlCommand = "delete from {TABLE}", OnSuccess = 1, OnFailure = 2 };
            var task = new TaskSqlCommand(map, TaskBase.TaskTypes.MapPre);
            using (var editor = new FormMapTasksSqlCommand(map, task, true))
            {
                editor.Show();
                FormMssqlCommandTemplateSelect select = null;
                // The open action shows the template selection screen modally over the SQL command
                // editor.
                var messages = ShowDialog(() => { using (var form = new FormMssqlCommandTemplateSelect(template, editor, map)) form.ShowDialog(); },
                    () => (select = Application.OpenForms.OfType<FormMssqlCommandTemplateSelect>().SingleOrDefault()) != null,
                    () =>
                    {
                        // Filling row 0 with Orders replaces {TABLE}, which gives "delete from
                        // Orders" once OK is clicked.
                        Find<DevExpress.XtraGrid.Views.Grid.GridView>(select, "dgvVariables").SetRowCellValue(0, "Value", "Orders");
                        Find<BarButtonItem>(select, "btnOk").PerformClick();
                        return true;
                    });
                Assert.Empty(messages);
                Assert.Equal("delete from Orders", editor.txtCommand.Text);
                // Besides the command text, OK copies the template's server, database and the
                // OnSuccess and OnFailure values 1 and 2 into the task.
                Assert.Equal(new object[] { "delete from Orders", server.DataSource, server.InitialCatalog, 1, 2 }, new object[] { task.Code, task.Server, task.SqlDatabase, task.OnSuccess, task.OnFailure });
            }
        }

        [Fact]
        public void ScriptTemplateIsSavedThroughItsScreen()
        {
            var map = NewXmlMap("SCRIPTTEMPLATEMAP");
            using (var form = new FormScriptTemplate(new ScriptTemplate(), map, true))
            {
                form.Show();
                Type(form.txtName, "TRIMNAME");
                Type(Find<TextEdit>(form, "txtDescription"), "Trims the customer name");
                form.txtSyntax.Text = "return _CUSTOMER.Trim();";
                // OK stores the template at once; the map itself is never saved in this test.
                Assert.Empty(AnswerMessageBoxes(form.btnOk.PerformClick));
            }

            // Read back by its name, TRIMNAME, which shows the screen saved it as a separate
            // record.
            var stored = EntityBase.Get<ScriptTemplate>("TRIMNAME");
            Assert.Equal(new[] { "Trims the customer name", "return _CUSTOMER.Trim();" }, new[] { stored.Description, stored.Code });
        }

        [Fact]
        public void SecondTaskOfTheSameNameIsRefused()
        {
            var map = NewXmlMap("DUPLICATETASKMAP");
            using (var tasks = new FormMapTasks(map))
            {
                tasks.Show();
                var grid = Find<FormMapTasksGrid>(tasks, "_grid");
                foreach (var path in new[] { "/usr/bin/first", "/usr/bin/second" })
                {
                    Find<BarButtonItem>(grid, "btnRunFile").PerformClick();
                    var editor = Find<TaskForm>(grid, "_taskForm");
                    Type(Find<TextEdit>(editor, "txtName"), "REPORT");
                    Type(Find<TextEdit>(editor, "txtFilePath"), path);
                    var messages = AnswerMessageBoxes(Find<BarButtonItem>(grid, "btnSave").PerformClick);
                    // The first save adds the task silently. The second, with the same name
                    // REPORT, shows one message box and is refused.
                    Assert.Equal(path == "/usr/bin/first" ? 0 : 1, messages.Count);
                }
                // The refused task stays in its editor; cancelling drops it.
                Find<BarButtonItem>(grid, "btnCancel").PerformClick();
            }

            // Only the first task, with its path, reaches the map.
            Assert.Equal("/usr/bin/first", ((TaskRunFile)map.Tasks.Single()).FilePath);
        }

        [Fact]
        public void TaskListWithoutATaskOpenTakesSaveAndDelete()
        {
            var map = NewXmlMap("TASKLISTMAP");
            // Opened on the list alone, as for a stage with no task chosen: Save and Delete do nothing.
            using (var form = new FormTaskBase(map, TaskBase.TaskTypes.MapPre))
            {
                form.Show();
                // With no task open in the editor, neither button shows a message or closes the
                // screen.
                Assert.Empty(AnswerMessageBoxes(Find<BarButtonItem>(form, "btnSave").PerformClick));
                Assert.Empty(AnswerMessageBoxes(Find<BarButtonItem>(form, "btnDelete").PerformClick));
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void CopyTaskOpenedAsTheMapSetupOpensItStaysACopy()
        {
            var map = NewXmlMap("COPYTASKMAP");
            // The map setup screen opens copy, move and delete tasks through ShowMoveFileForm.
            using (var form = new FormTaskBase(map, TaskBase.TaskTypes.DocumentPre))
            {
                // The copy task is handed over before Show, as the map setup does.
                form.ShowMoveFileForm(new TaskIo(map, TaskBase.TaskTypes.DocumentPre) { Operation = TaskIo.IoTaskTypes.Copy }, true);
                form.Show();
                var editor = Find<TaskForm>(form, "_taskForm");
                Type(Find<TextEdit>(editor, "txtName"), "ARCHIVE");
                Type(Find<TextEdit>(editor, "txtFromPath"), "/data/in.xml");
                Type(Find<TextEdit>(editor, "txtToPath"), "/data/archive.xml");
                Assert.Empty(AnswerMessageBoxes(Find<BarButtonItem>(form, "btnSave").PerformClick));
            }

            var task = (TaskIo)map.Tasks.Single();
            // After saving, the operation is still Copy and the typed destination path is kept.
            Assert.Equal(new object[] { TaskIo.IoTaskTypes.Copy, "/data/archive.xml" }, new object[] { task.Operation, task.ToPath });
        }

        [Fact]
        public void RestrictionWithoutAReturnValueIsRefusedAndCancelPutsTheOldOneBack()
        {
            var map = NewXmlMap("BADRESTRICTMAP");
            var line = map.Lines.Single();
            // This is the restriction the line holds before the screen opens; Cancel must restore
            // it.
            line.RestrictionString = "return true;";
            using (var form = new FormLineRestriction(line))
            {
                form.Show();
                form.txtSyntax.Text = "var x = 1;";
                // Exactly one message refuses code with no return statement, and the screen stays
                // open for correction.
                Assert.Single(AnswerMessageBoxes(form.btnOk.PerformClick));
                Assert.False(form.IsDisposed);
                form.btnCancel.PerformClick();
            }

            // After Cancel the line again holds its earlier restriction and not the refused text.
            Assert.Equal("return true;", line.RestrictionString);
        }
    }
}
