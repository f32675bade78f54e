using System;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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

        // Job 1: the GP host loads the add-in and calls Initialize; the dictionary's real-time trigger
        // window then gets a GP trigger event, which the add-in handles and queries through the GP
        // connection. The registration check refuses the key, so that connection is never opened and the
        // handler stops there; the host reports it and goes on.
        [Fact]
        public void HostLoadsAddInAndTriggerStopsAtRegistrationCheck()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "Dexterity")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var host = Path.Combine(root, "stubs", "Dexterity", "GpHost", "bin", "Debug", "net48", "GpHost.exe");
            var addIn = Path.Combine(root, "004_lanleRa", "bin", "Debug", "net48", "lanleRa.PelroTec.GpAddin2010.dll");
            var xml = "<?xml version=\"1.0\" encoding=\"utf-16\"?><GpTriggerEvent><TableName>RM00101</TableName><TempTableName>##RM00101</TempTableName><Operation>1</Operation></GpTriggerEvent>";
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" --global \"User ID=sa\" --global \"Intercompany ID=TWO\" --set '3835:SC_RealTime_Object/Trigger/Text Field={2}'", host, addIn, xml))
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
            }
        }

        // Job 2: the add-in's menu (the dictionary opens its dummy window with the number of the screen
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
        public GpAddInScreenTests(ProgramDatabaseFixture database)
        {
            GpAddInTests.Initialize();
        }

        private static T Find<T>(Form form, string name) where T : class
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Job 3: the menu's translation table setup saves a table with its lines, and lists it.
        [Fact]
        public void MenuOpensTranslationTableSetupThatSavesTables()
        {
            GpAddInTests.ChooseMenu(12);
            var form = Application.OpenForms.OfType<FormTranslationTable>().Single();
            try
            {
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
            }
            finally
            {
                form.Dispose();
            }
        }

        // Job 4: the menu's real-time data source list shows the sources the database holds.
        [Fact]
        public void MenuOpensRealTimeDataSourceList()
        {
            GpAddInTests.ChooseMenu(13);
            var form = Application.OpenForms.OfType<FormRealTimeDataSourceList>().Single();
            try
            {
                var sources = (DataTable)Find<DataGridView>(form, "dgvSources").DataSource;
                Assert.Equal(EntityBase.GetList<RealTimeDataSourceBase>().Count, sources.Rows.Count);
                Assert.Equal("Registered", sources.Columns[4].ColumnName);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
