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
    /// The management UI (021): the program's Main from the login to the dashboard, and the maps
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

        [Fact]
        public void MainOpensTheDashboardAfterTheLogin()
        {
            // The login reads the setup config beside the exe (here the test run's copy of it): it
            // must name that folder and point at the stand-in the fixture started.
            var folder = Path.GetDirectoryName(typeof(FormLogin).Assembly.Location);
            var configPath = Path.Combine(folder, "lanleRa.PelroTec.Setup.config");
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

            string shown = null;
            var clicked = false;
            var runs = new List<string>();
            var logins = new List<string>();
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
                        var dashboard = Open<FormManagement>();
                        if (dashboard != null && shown == null)
                        {
                            shown = dashboard.Text;
                            var history = Find<BindingSource>(dashboard, "bindingSourceLoginHistory");
                            logins.AddRange(history.Cast<LoginHistory>().Select(x => x.Username + " " + x.UiType));
                            runs.AddRange(((IEnumerable<MapList>)Find<GridControl>(dashboard, "gridMapRuns").DataSource).Select(x => x.MapId + " " + x.RunNumber + " " + x.Status));
                            dashboard.Close();
                        }
                        if ((DateTime.Now - started).TotalSeconds > 60)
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
            Assert.Equal("Management Consol", shown);
            // The dashboard's recent logins list the login that just opened it.
            // Its recent map runs list the stored runs, newest first.
            Assert.Equal(new[] { "UIRUNTWO 4 Failed", "UIRUNONE 1 Successful" }, runs.Take(2));
            Assert.Contains(Setup.User.AdUser + " " + lanleRa.PelroTec.Common.CommonUiProperties.UiType.External, logins);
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
