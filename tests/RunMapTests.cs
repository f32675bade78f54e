/*
 * Integration tests that run engine objects against the program database and install folder shared
 * through the fixture. One test copies a file with a date-time suffix. One saves an
 * orders-to-XML-file map and expects its scheduled run to throw before any output exists. Two run
 * SQL commands in which an underscore-prefixed column name takes the value from the supplied row.
 * OrdersToXmlFileMap builds the map by writing the input file and then setting the data source,
 * destination, line parameters and key column.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Every test class in this xUnit collection gets the same ProgramDatabaseFixture instance, and
    /// tests in one collection do not run in parallel with each other.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class RunMapTests
    {
        private readonly ProgramDatabaseFixture _database;

        public RunMapTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        [Fact]
        public void CopyTaskStampsADestinationWithoutExtensionAndKeepsItsPath()
        {
            var folder = Path.Combine(_database.InstallFolder, "TaskIo");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "in.txt"), "x");
            // The target name has no extension, so the date-time is appended to the bare name
            // "out".
            var task = new TaskIo { Operation = TaskIo.IoTaskTypes.Copy, FromPath = Path.Combine(folder, "in.txt"), ToPath = Path.Combine(folder, "out"), AppendDateTime = true };
            string error;
            Assert.True(task.RunTask(out error), error);
            // The task leaves ToPath as it was given, so the stamped name exists only on disk.
            Assert.Equal(Path.Combine(folder, "out"), task.ToPath);
            // Assert.Single requires exactly one file in the folder whose name starts with "out_".
            Assert.Single(Directory.GetFiles(folder, "out_*"));
        }

        [Fact]
        public void StoredXmlMapRunStopsAtTheRegistrationCheck()
        {
            // The connectors folder that the setup config names holds the Generic connector when
            // the session's factory is built (as in the runner's install folder), so its data
            // sources and destinations are mapped and their tables made.
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            // Dropping the cached factory for this connection string makes the next call build a
            // new one, and that build sees the connector just copied.
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
            var folder = Path.Combine(_database.InstallFolder, "RunMap");
            Directory.CreateDirectory(folder);
            var map = OrdersToXmlFileMap("RUNXMLMAP", folder);
            map.LogDebugMapDetails = true;
            map.LogDebugDocDetails = true;
            // The map must be saved before Map.Get can load it by its id.
            Assert.True(map.Save(true));

            // As RunMapConsole's RunMap does.
            var stored = Map.Get("RUNXMLMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler);
            Assert.True(stored.IsSchedulable());
            // No registration is stored (the registration server's stand-in refuses and no key is
            // made), so the run goes through the data source and stops at the registration module
            // check in DestinationBase.ProcessMasterTable, before any record is sent.
            Assert.Null(RegistrationObject.Instance);
            // Any exception type passes the check, not only a registration error.
            Assert.ThrowsAny<Exception>(() => stored.Run());
            // The missing export file shows that the throw came before the destination wrote
            // anything.
            Assert.False(File.Exists(Path.Combine(folder, "export.xml")));
        }

        [Fact]
        public void SqlCommandTaskReturnsTheNumericScalarOfEachRunsRow()
        {
            // The builder splits the setup connection string so the task gets the same server,
            // login, password and database as separate values.
            var server = new System.Data.SqlClient.SqlConnectionStringBuilder(SessionFactory.GetSetup().ConnectionString);
            var task = new TaskSqlCommand { Server = server.DataSource, Login = server.UserID, Password = server.Password, SqlDatabase = server.InitialCatalog, Code = "select _N * 2" };
            var rows = new System.Data.DataTable();
            rows.Columns.Add("N");
            rows.Rows.Add("21");
            string error, value;
            // Row N is "21", so "select _N * 2" becomes 21 * 2 and returns "42".
            Assert.True(task.RunTask(out error, out value, rows.Select()), error);
            Assert.Equal("42", value);
            // The same task object runs again with the changed row, so the value comes from the
            // row of each run: 5 * 2 gives "10".
            rows.Rows[0]["N"] = "5";
            Assert.True(task.RunTask(out error, out value, rows.Select()), error);
            Assert.Equal("10", value);
        }

        [Fact]
        public void SqlCommandTaskReadsARowValueOutsideQuotesAsAValue()
        {
            var server = new System.Data.SqlClient.SqlConnectionStringBuilder(SessionFactory.GetSetup().ConnectionString);
            var task = new TaskSqlCommand { Server = server.DataSource, Login = server.UserID, Password = server.Password, SqlDatabase = server.InitialCatalog, Code = "select _Name" };
            var rows = new System.Data.DataTable();
            rows.Columns.Add("Name");
            // The apostrophe would end a SQL string literal if it were copied in unchanged.
            rows.Rows.Add("O'Brien");
            string error, value;
            // Outside quotes, _Name stands for the whole value, so the row value comes back as it
            // was stored.
            Assert.True(task.RunTask(out error, out value, rows.Select()), error);
            Assert.Equal("O'Brien", value);
            // Inside the quoted literal, the name is replaced in place, so "Mr _Name" returns "Mr
            // O'Brien".
            task.Code = "select 'Mr _Name'";
            Assert.True(task.RunTask(out error, out value, rows.Select()), error);
            Assert.Equal("Mr O'Brien", value);
        }

        /// <summary>
        /// Built through the program's own classes: two orders read by the Generic XML data source,
        /// written by the XML file destination (its path joined with '\' as on Windows, which
        /// MONO_IOMAP=all maps), Id and Customer mapped, Id the key. Not saved yet.
        /// </summary>
        internal static Map OrdersToXmlFileMap(string id, string folder)
        {
            // Two Order elements give two rows, each with Id and Customer values.
            File.WriteAllText(Path.Combine(folder, "orders.xml"), "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order><Order><Id>1002</Id><Customer>Jones</Customer></Order></Orders>");
            var map = new Map { Id = id, MapDescription = "Orders to XML file", AllowAnyRun = true };
            map.DataSource = new XmlDataSource(map) { Path = Path.Combine(folder, "orders.xml") };
            System.Data.DataTable table;
            // Reading the source must succeed first, because the Single lookups below throw unless
            // map.Columns holds exactly one Id and one Customer.
            if (!map.ValidateDataSource(out table, true))
                throw new InvalidOperationException("The orders were not read");
            var destination = new XmlFileDestination
            {
                Map = map,
                Path = Path.Combine(folder, "export.xml").Replace('/', '\\'),
                OverwriteExisting = true,
                XmlFormat = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /><Name lanleRaRequired=\"false\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>"
            };
            map.Destination = destination;
            // Single throws unless the destination offers exactly one default line.
            var line = destination.HandleGetDefaultDestinationLines().Single();
            // The line's parameters must be filled before they are indexed below.
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // Parameter 0 takes the Id column and parameter 1 takes Customer.
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Id"));
            line.Parameters[1].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Customer"));
            map.KeyColumns.Add(new KeyColumn { Map = map, ColumnName = "Id" });
            return map;
        }
    }
}
