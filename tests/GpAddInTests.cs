using System;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.GpAddin2010;
using Microsoft.Dexterity.Bridge;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class GpAddInTests
    {
        // GP creates the add-in once and calls Initialize once.
        static GpAddInTests()
        {
            new GPAddIn().Initialize();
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
            var opener = Microsoft.Dexterity.Applications.SmartConnect.Forms.ScOpenDummy.DummyOpener;
            try
            {
                for (var i = 0; i < 2; i++)
                {
                    opener.Open();
                    ((Field<string>)opener.LocalFormToOpen).Value = "3";
                    opener.LocalFormToOpen.RunValidate();
                    Application.DoEvents();
                    Assert.False(opener.IsOpen);
                }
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
}
