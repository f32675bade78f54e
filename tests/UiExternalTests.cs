/*
 * Tests the external UI's login window. Each test writes its own setup config, creates FormLogin
 * and, before the form is shown, swaps the form's private _configHelper for one that reads that
 * file. Private controls are reached through reflection. Message boxes raised while the form is
 * shown or a button is clicked are closed by a timer that records their text. Dispose removes the
 * test's folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.UI.External;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The login window of the external UI (UI.External), opened as the exe opens it: before anyone has
    /// signed in, with its setup configuration read from a file of the test's own.
    /// </summary>
    public class UiExternalTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "PelroTecUiExternal." + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static T Find<T>(Form form, string name) where T : class
        {
            // Reads a private instance field by name. A wrong name gives a null FieldInfo and a
            // NullReferenceException, and a wrong type fails the cast.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// A login window whose setup configuration names the given install folder and servers.
        /// </summary>
        private FormLogin NewLogin(string engineLocation, string productionServer, string testServer)
        {
            // CreateDirectory does nothing if the folder exists, so one test can build two logins.
            Directory.CreateDirectory(_folder);
            var path = Path.Combine(_folder, "lanleRa.PelroTec.Setup.config");
            // A minimal config with both encrypted sections declared as AppSettingsSection,
            // holding each key the writer fills below.
            File.WriteAllText(path,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"EncryptedProductionSection\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "<section name=\"EncryptedTestSection\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />" +
                "</configSections><appSettings><add key=\"ScEngineLocation\" value=\"\" /></appSettings>" +
                "<EncryptedProductionSection><add key=\"SqlServer\" value=\"\" /><add key=\"ScDatabaseName\" value=\"\" /></EncryptedProductionSection>" +
                "<EncryptedTestSection><add key=\"SqlServer\" value=\"\" /><add key=\"ScDatabaseName\" value=\"\" /></EncryptedTestSection></configuration>");
            var writer = new AppConfigHelper(path);
            writer.SetAppSettingsValue("ScEngineLocation", engineLocation);
            // True writes the production section and false the test section; the first test checks
            // this through IsProduction.
            writer.SetEncryptedValue(true, "SqlServer", productionServer);
            writer.SetEncryptedValue(true, "ScDatabaseName", "PelroTec");
            writer.SetEncryptedValue(false, "SqlServer", testServer);
            writer.SetEncryptedValue(false, "ScDatabaseName", "PelroTecTest");
            writer.SaveConfig();

            var form = new FormLogin();
            // Must be set before Show, since the form reads its configuration while loading.
            typeof(FormLogin).GetField("_configHelper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new AppConfigHelper(path));
            return form;
        }

        private static string ExeFolder
        {
            // The folder of the assembly holding FormLogin. A config naming this folder counts as
            // set up for this instance.
            get { return Path.GetDirectoryName(typeof(FormLogin).Assembly.Location); }
        }

        /// <summary>
        /// Runs the action and closes each message box it shows; returns their texts.
        /// </summary>
        private static List<string> AnswerMessageBoxes(Action action)
        {
            var texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and those ticks still run while a
            // modal message box holds the thread. That lets each box be found and closed every 100
            // ms.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Matched by type name, and the text is read from the private field
                    // msgbox_text. Returns when no box is open.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                };
                timer.Start();
                // The list is empty if the action showed no box.
                action();
            }
            return texts;
        }

        [Fact]
        public void LoginOffersTheProductionServerFirstAndTheTestServerWhenOneIsSet()
        {
            using (var form = NewLogin(ExeFolder, "127.0.0.1,1433", "127.0.0.1,1434"))
            {
                Assert.Empty(AnswerMessageBoxes(form.Show));
                var combo = Find<LookUpEdit>(form, "cmbSqlServer");
                var servers = (IList<LoginSqlServer>)combo.Properties.DataSource;
                // Each entry is shown as "server - database name", production first.
                Assert.Equal(new[] { "127.0.0.1,1433 - PelroTec", "127.0.0.1,1434 - PelroTecTest" }, servers.Select(x => x.DisplayName));
                Assert.Equal(new[] { true, false }, servers.Select(x => x.IsProduction));
                // The production entry is preselected.
                Assert.Same(servers[0], combo.EditValue);
            }

            // An empty test server leaves only the production entry.
            using (var form = NewLogin(ExeFolder, "127.0.0.1,1433", string.Empty))
            {
                form.Show();
                var servers = (IList<LoginSqlServer>)Find<LookUpEdit>(form, "cmbSqlServer").Properties.DataSource;
                Assert.Equal(new[] { "127.0.0.1,1433 - PelroTec" }, servers.Select(x => x.DisplayName));
            }
        }

        [Fact]
        public void LoginOffersNoServerUntilTheConfigurationNamesThisFolderAndAsksForOne()
        {
            // The engine location points to a subfolder of the exe folder, so the configuration
            // does not count as done for this instance.
            using (var form = NewLogin(Path.Combine(ExeFolder, "elsewhere"), "127.0.0.1,1433", string.Empty))
            {
                Assert.Equal(new[] { "Please run the PelroTec configuration tool for this instance before logging in." }, AnswerMessageBoxes(form.Show));
                var combo = Find<LookUpEdit>(form, "cmbSqlServer");
                // No data source is bound, so no server can be chosen.
                Assert.Null(combo.Properties.DataSource);

                // OK with no instance starts no login: the button stays enabled.
                var ok = Find<SimpleButton>(form, "btnOk");
                // Clicking OK with nothing chosen only shows the prompt.
                Assert.Equal(new[] { "Please select the instance you want to log into" }, AnswerMessageBoxes(ok.PerformClick));
                Assert.True(ok.Enabled);

                // Closed before a session was made, the window reports Cancel to its caller.
                form.Close();
                // The form sets Cancel on close when no session was made.
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
