/*
 * Runs the program database tests against a real SQL Server process. ProgramDatabaseFixture starts
 * that process, writes a setup config that points at it and opens the engine session once. The
 * xUnit collection then hands that single fixture to SessionTests. The tests work through the
 * static session state in Setup, SessionFactory and EntityBase, so rows saved by one test stay in
 * the database that the others read. That is why several tests look only for their own ids or
 * messages. Dispose closes the session, stops the process and removes the temporary install
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.TaskScheduler;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free port with a temporary data folder,
    /// and opens the program database the way the console runner (RunMapConsole) does: the setup config
    /// beside the tests, pointed at that port, SetSetupStaticValues, the connection string,
    /// Setup.CreateSession. On a new install the login (UI.External) saves the current user as an admin
    /// and applies the setup again; so does this fixture. Kills the stand-in afterwards.
    /// </summary>
    public class ProgramDatabaseFixture : IDisposable
    {
        /// <summary>
        /// The server process started by the constructor; Dispose kills it.
        /// </summary>
        private readonly Process _sqlServer;
        /// <summary>
        /// Tests read this to check the install path and to find the debug log files.
        /// </summary>
        public readonly string InstallFolder;

        public ProgramDatabaseFixture()
        {
            // The "N" format gives 32 hex digits with no dashes, so each fixture gets a folder of
            // its own. Data is handed to the server as its data folder, Connectors is where
            // ConnectorPath should point, and Logs receives the debug log.
            InstallFolder = Path.Combine(Path.GetTempPath(), "PelroTecSession." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(InstallFolder, "Data"));
            Directory.CreateDirectory(Path.Combine(InstallFolder, "Connectors"));
            Directory.CreateDirectory(Path.Combine(InstallFolder, "Logs"));

            // Binding to port 0 lets the OS choose a free port, which is read back and released so
            // the server process can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it finds the folder holding
            // stubs/SqlServer.
            while (!Directory.Exists(Path.Combine(root, "stubs", "SqlServer")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // Single throws unless the net48 build folder holds exactly one exe.
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net48"), "*.exe").Single();
            _sqlServer = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", exe, port, Path.Combine(InstallFolder, "Data"))) { UseShellExecute = false });
            // Polls until the server accepts a connection. Tries counts from 0 and the throw
            // happens once tries exceeds 100, so there are 102 attempts and 101 waits of 200 ms,
            // about 20 seconds.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    // A successful connect disposes the client at once and leaves the loop; a
                    // refused one raises SocketException.
                    using (new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException)
                {
                    if (tries > 100) throw;
                    Thread.Sleep(200);
                }
            }

            var configPath = Path.Combine(InstallFolder, "lanleRa.PelroTec.Setup.config");
            // The config shipped beside the tests is copied, so the writes below change only the
            // copy inside this install folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lanleRa.PelroTec.Setup.config"), configPath);
            var writer = new AppConfigHelper(configPath);
            // CreateSessionRegistersFactorySetupAndCurrentUser expects Setup.SetupInstallPath to
            // equal this folder.
            writer.SetAppSettingsValue("ScEngineLocation", InstallFolder);
            // DebugLogEntryIsWrittenWhenDebugIsOn depends on this setting.
            writer.SetAppSettingsValue("Debug", "true");
            // True selects the production section, as the login tests show. The value is the host
            // and port in SQL Server's "host,port" form.
            writer.SetEncryptedValue(true, "SqlServer", "127.0.0.1," + port);
            // Must be saved before the second helper reads the file back.
            writer.SaveConfig();

            // A fresh helper reads the saved file, as the console runner does: static values
            // first, then the connection string, then CreateSession.
            var appConfigHelper = new AppConfigHelper(configPath);
            appConfigHelper.SetSetupStaticValues();
            // Only the server address comes from this fixture; the database name, user and
            // password come from the copied config.
            var connectionString = string.Format("data source={0};initial catalog={1};User={2};Password={3};packet size=4096",
                appConfigHelper.GetEncryptedValue("SqlServer"), appConfigHelper.GetEncryptedValue("ScDatabaseName"),
                appConfigHelper.GetEncryptedValue("ScUserName"), appConfigHelper.GetEncryptedValue("ScUserPassword"));
            Setup.CreateSession(Setup.SetupConnectorPath, connectionString);

            // An empty User table marks a new install, and only then is the current user saved as
            // admin and the setup applied.
            if (EntityBase.ReturnSQLResults("Select * from [User]").Count == 0)
            {
                var user = Setup.User;
                user.IsAdmin = true;
                user.DisplayingExistingRecord = true;
                user.Save();
                // The first test checks what ApplySetup stores: the ScriptOption default and the
                // user's AdUser.
                SessionFactory.GetSetup().ApplySetup(null);
            }
        }

        public void Dispose()
        {
            // The session is closed while the server process is still running.
            SessionFactory.DisposeSession(Guid.Empty);
            try
            {
                // Kill throws InvalidOperationException when the process has already exited; that
                // case is ignored. WaitForExit gives it up to 5 seconds.
                _sqlServer.Kill();
                _sqlServer.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            try
            {
                // An IOException, for example from a file still held open, leaves the folder
                // behind rather than failing teardown.
                Directory.Delete(InstallFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// xUnit creates one fixture for every class in this collection and disposes it after the last
    /// test. Tests in one collection do not run in parallel with each other.
    /// </summary>
    [CollectionDefinition("ProgramDatabase")]
    public class ProgramDatabaseCollection : ICollectionFixture<ProgramDatabaseFixture>
    {
    }

    [Collection("ProgramDatabase")]
    public class SessionTests
    {
        private readonly ProgramDatabaseFixture _database;

        /// <summary>
        /// xUnit passes in the shared fixture.
        /// </summary>
        public SessionTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        [Fact]
        public void CreateSessionRegistersFactorySetupAndCurrentUser()
        {
            Assert.Equal(_database.InstallFolder, Setup.SetupInstallPath);
            Assert.NotNull(SessionFactory.GetSession());
            // The expected path uses '/' as its separator.
            Assert.Equal(_database.InstallFolder + "/Connectors", SessionFactory.GetSetup().ConnectorPath);
            // ApplySetup stores the settings record with its defaults and finds the user by Windows login.
            Assert.Equal("VisualBasic", EntityBase.Get<Setup>(1).ScriptOption);
            Assert.Equal(WindowsIdentity.GetCurrent().Name.ToLower(), SessionFactory.GetSetup().User.AdUser);
        }

        [Fact]
        public void MapSavedThroughEntityBaseIsFoundByGet()
        {
            // SaveStateless returns false when the save fails.
            var map = new Map { Id = "SESSIONTEST", MapDescription = "Customers to file", AllowAnyRun = true, DestinationType = string.Empty };
            Assert.True(map.SaveStateless(1));

            // Get loads a map by id and records the run type it is given. NOSUCHMAP shows that an
            // unknown id gives null rather than an exception.
            var loaded = Map.Get("SESSIONTEST", Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler);

            Assert.True(loaded.DisplayingExistingRecord);
            Assert.Equal("Customers to file", loaded.MapDescription);
            Assert.Equal(Map.MapRunType.Scheduler, loaded.RunType);
            Assert.Null(Map.Get("NOSUCHMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler));
        }

        [Fact]
        public void DeserialiseDecryptsEachMarkedPropertyPastOneThatDoesNotDecrypt()
        {
            // The server name is plain text and does not decrypt; the login and password after it do.
            var written = new MssqlDefaults { ConnectionName = "Sales", MssqlServer = "localhost", Login = EncryptionHelper.EncryptText("sa"), Password = EncryptionHelper.EncryptText("secret") };

            // Round-trips through Serialise and Deserialise, so only Deserialise's decryption
            // turns the encrypted login and password back into text.
            var read = EntityBase.Deserialise<MssqlDefaults>(written.Serialise());

            Assert.Equal("localhost", read.MssqlServer);
            Assert.Equal("sa", read.Login);
            Assert.Equal("secret", read.Password);
        }

        [Fact]
        public void DebugLogEntryIsWrittenWhenDebugIsOn()
        {
            Setup.CreateDebugLogEntry("Calling Setup.CreateSession completed");

            // Single requires exactly one file matching Log_Service_*.txt, and the entry is
            // expected as the last line, ending " : " plus the message.
            var log = Directory.GetFiles(Path.Combine(_database.InstallFolder, "Logs"), "Log_Service_*.txt").Single();
            Assert.EndsWith(" : Calling Setup.CreateSession completed", File.ReadAllLines(log).Last());
        }

        [Fact]
        public void EventLogEntryIsStoredAsRow()
        {
            // Entry is expected to store a LogEventLog row. The query narrows to rows mentioning
            // SESSIONLOG because other tests share this database.
            EventLogHelper.Entry("PelroTec RunMapConsole : Map SESSIONLOG does not exist.", EventLogEntryType.Error);

            var rows = EntityBase.GetByQuery<LogEventLog>("from LogEventLog where EventType = 'Error'").Where(x => x.Message.Contains("SESSIONLOG")).ToList();

            Assert.Single(rows);
            // The row carries the signed-in user's AdUserName.
            Assert.Equal(Setup.User.AdUserName, rows[0].UserName);
        }

        [Fact]
        public void UserSavedIsReadBackByIdAndLogin()
        {
            var user = new User { AdUser = "corp\\mapper", AdUserName = "Map Runner", Email = "mapper@example.com" };
            Assert.True(user.Save());

            var loaded = EntityBase.Get<User>(user.Id);

            Assert.Equal("Map Runner", loaded.AdUserName);
            // The lookup is given a different case from the saved "corp\\mapper" and still finds
            // the same Id, so login matching ignores case.
            Assert.Equal(user.Id, User.GetByAdUser("CORP\\Mapper").Id);
        }

        [Fact]
        public void SchedulerFindsActiveServerAndDueSchedules()
        {
            // As the Windows service's CreateScheduleServer and scheduler tick do.
            new ScheduleServer { Id = Environment.MachineName, ServerActive = true }.Save();
            // Due because NextRunDateTime is an hour in the past; LATERMAP, an hour ahead, must
            // not match the query below.
            new ScheduleMaster { Id = "DUEMAP", Active = true, NextRunDateTime = DateTime.Now.AddHours(-1), Trigger = new DailyTrigger(8, 0, 1) }.Save();
            new ScheduleMaster { Id = "LATERMAP", Active = true, NextRunDateTime = DateTime.Now.AddHours(1), Trigger = new DailyTrigger(9, 0, 1) }.Save();

            // Doubling each quote keeps a machine name that contains an apostrophe a valid SQL
            // literal.
            var server = EntityBase.ReturnSQLResults("Select * from ScheduleServer where ScheduleServerId = '" + Environment.MachineName.Replace("'", "''") + "' and ServerActive = 1");
            var due = EntityBase.GetByQuery<ScheduleMaster>(string.Format("from ScheduleMaster where Active = 1 and NextRunDateTime < getdate()"));

            Assert.Equal(1, server.Count);
            Assert.Equal(new[] { "DUEMAP" }, due.Select(x => x.Id).ToArray());
            // Re-reading the schedule checks that the trigger's start hour of 8 survives the save.
            Assert.Equal(8, ((DailyTrigger)EntityBase.Get<ScheduleMaster>("DUEMAP").Trigger).StartHourData);
        }

        // The web app's session of a client, under a configuration without the web app's settings:
        // each request for the client gets the error; none waits on the one that failed before it.
        [Fact]
        public void WebSessionThatFailsIsTriedAgainByTheNextRequest()
        {
            // A new client id, so no earlier session exists for it.
            var client = Guid.NewGuid();
            Assert.ThrowsAny<Exception>(() => lanleRa.PelroTec.Web.Engine.Configuration.MultiSession.CreateSession(client, "web.user@example.com"));
            // The second request runs on another thread. If its assertion fails, Wait rethrows
            // that failure.
            var again = System.Threading.Tasks.Task.Run(() =>
                Assert.ThrowsAny<Exception>(() => lanleRa.PelroTec.Web.Engine.Configuration.MultiSession.CreateSession(client, "web.user@example.com")));
            // Wait returns false after 10 seconds, which fails the test with the message given.
            Assert.True(again.Wait(TimeSpan.FromSeconds(10)), "The second request still waits on the first");
        }
    }
}
