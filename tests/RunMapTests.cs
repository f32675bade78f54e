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
    [Collection("ProgramDatabase")]
    public class RunMapTests
    {
        private readonly ProgramDatabaseFixture _database;

        public RunMapTests(ProgramDatabaseFixture database)
        {
            _database = database;
        }

        [Fact]
        public void StoredXmlMapRunStopsAtTheRegistrationCheck()
        {
            // The connectors folder that the setup config names holds the Generic connector when
            // the session's factory is built (as in the runner's install folder), so its data
            // sources and destinations are mapped and their tables made.
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(_database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            var connection = SessionFactory.GetSetup().ConnectionString;
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
            var folder = Path.Combine(_database.InstallFolder, "RunMap");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "orders.xml"), "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order><Order><Id>1002</Id><Customer>Jones</Customer></Order></Orders>");

            // Built and saved through the program's own classes (Map.Save).
            var map = new Map { Id = "RUNXMLMAP", MapDescription = "Orders to XML file", AllowAnyRun = true, LogDebugMapDetails = true, LogDebugDocDetails = true };
            map.DataSource = new XmlDataSource(map) { Path = Path.Combine(folder, "orders.xml") };
            System.Data.DataTable table;
            Assert.True(map.ValidateDataSource(out table, true));
            var destination = new XmlFileDestination
            {
                Map = map,
                // Joined with '\' as on Windows (MONO_IOMAP=all maps it).
                Path = Path.Combine(folder, "export.xml").Replace('/', '\\'),
                OverwriteExisting = true,
                XmlFormat = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /><Name lanleRaRequired=\"false\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>"
            };
            map.Destination = destination;
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Id"));
            line.Parameters[1].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Customer"));
            map.KeyColumns.Add(new KeyColumn { Map = map, ColumnName = "Id" });
            Assert.True(map.Save(true));

            // As RunMapConsole's RunMap does.
            var stored = Map.Get("RUNXMLMAP", Map.SecurityCheck.Silent, false, Map.MapRunType.Scheduler);
            Assert.True(stored.IsSchedulable());
            // No registration is stored (the registration server's stand-in refuses and no key is
            // made), so the run goes through the data source and stops at the registration module
            // check in DestinationBase.ProcessMasterTable, before any record is sent.
            Assert.Null(RegistrationObject.Instance);
            Assert.ThrowsAny<Exception>(() => stored.Run());
            Assert.False(File.Exists(Path.Combine(folder, "export.xml")));
        }
    }
}
