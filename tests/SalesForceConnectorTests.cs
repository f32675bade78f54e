using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using lanleRa.PelroTec.Connectors.SalesForce;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Entities;
using lanleRa.PelroTec.Engine.Security;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The example data file of an in-process stand-in (stubs/{folder}/example.json), copied for the
    /// tests and named by the stand-in's environment variable, as a program started on its own finds it.
    /// </summary>
    public static class StandInData
    {
        public static string Use(string folder, string variable, string directory = null)
        {
            var file = Path.Combine(directory ?? Path.GetTempPath(), folder + "-" + Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Stub(folder, "example.json"), file);
            Environment.SetEnvironmentVariable(variable, file);
            return file;
        }

        /// <summary>A file of the stand-in's folder.</summary>
        public static string Stub(string folder, string name)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", folder)))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(root, "stubs", folder, name);
        }
    }

    /// <summary>
    /// The session these tests run in: the SalesForce connector loaded from a connectors folder as
    /// the engine loads it, with its single login set, and the Salesforce stand-in's org read from a
    /// copy of its example data file (that user, and an Account object with a few records).
    /// </summary>
    public class SalesForceSessionFixture : IDisposable
    {
        public readonly Guid Key = Guid.NewGuid();
        public readonly SalesForceConnector Connector;
        public readonly string DataFile = StandInData.Use("SalesForce", LocalOrg.DataFileVariable);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "salesforce-" + Guid.NewGuid().ToString("N"));

        public SalesForceSessionFixture()
        {
            Directory.CreateDirectory(_folder);
            File.Copy(typeof(SalesForceConnector).Assembly.Location, Path.Combine(_folder, "lanleRa.PelroTec.Connectors.SalesForce.dll"));
            Connector = Load(Key, "secret");
        }

        /// <summary>The connector loaded from the folder into the session of the key, its single login set with the password.</summary>
        public SalesForceConnector Load(Guid key, string password)
        {
            var connectors = new ConnectorFactory(_folder);
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(key, connectors);
            var connector = (SalesForceConnector)connectors.Connectors.Single();
            connector.ServiceUrl = "https://127.0.0.1/services/Soap/u/39.0";
            connector.DefineSingleLogin = true;
            connector.ServiceUsername = "integration@example.org";
            connector.ServicePassword = password;
            connector.ServiceToken = "TOKEN";
            return connector;
        }

        public IPrincipal Enter()
        {
            return Enter(Key);
        }

        public IPrincipal Enter(Guid key)
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("salesforce-tests")) { ClientId = key };
            return previous;
        }

        public void Dispose()
        {
            File.Delete(DataFile);
            try { Directory.Delete(_folder, true); }
            catch (IOException) { }
        }
    }

    public class SalesForceConnectorTests : IClassFixture<SalesForceSessionFixture>, IDisposable
    {
        private readonly SalesForceSessionFixture _session;
        private readonly IPrincipal _previous;

        public SalesForceConnectorTests(SalesForceSessionFixture session)
        {
            _session = session;
            _previous = _session.Enter();
        }

        public void Dispose()
        {
            Thread.CurrentPrincipal = _previous;
        }

        /// <summary>A map made without its constructor (a new Map reads the stored setup record).</summary>
        private static Map NewMap(string id)
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Id = id;
            map.Columns = new List<ColumnBase>();
            map.Lines = new List<MapLine>();
            map.KeyColumns = new List<KeyColumn>();
            map.Variables = new List<MapVariable>();
            return map;
        }

        private static Map MapReading(string id, string sql, out DataTable table)
        {
            var map = NewMap(id);
            var source = new SalesForceQueryDataSource(map);
            source.HandleDerivedSetup();
            source.QueryText = sql;
            map.DataSource = source;
            Assert.True(map.ValidateDataSource(out table, true));
            return map;
        }

        /// <summary>
        /// On the example org: a connector started with a wrong password is refused its login, and
        /// with the example user's password its query data source reads the Accounts.
        /// </summary>
        [Fact]
        public void QueryDataSourceReadsTheRecordsItsQuerySelects()
        {
            DataTable table;
            var wrong = Guid.NewGuid();
            _session.Load(wrong, "wrong");
            _session.Enter(wrong);
            var refused = Assert.Throws<Exception>(() => MapReading("SFIN", "SELECT Account.Name FROM Account", out table));
            Assert.StartsWith("INVALID_LOGIN", refused.Message);
            _session.Enter();

            MapReading("SFIN", "SELECT Account.Name, Account.City__c FROM Account WHERE Account.City__c = 'Leeds'", out table);

            Assert.Equal(new[] { "Acme", "Crane" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n).ToArray());

            // an undotted condition on a line of its own filters too
            MapReading("SFIN", "SELECT Account.Name\r\nFROM Account\r\nWHERE\r\nCity__c = 'Leeds'", out table);
            Assert.Equal(new[] { "Acme", "Crane" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n).ToArray());
        }
    
        /// <summary>
        /// Reads the prospects through a map whose destination creates Accounts with update-if-exists
        /// (an upsert line keyed on the external id Code__c), maps Name and Code__c, and makes the
        /// destination calls a map run makes, record by record.
        /// </summary>
        [Fact]
        public void DestinationUpsertsRecordsByTheirExternalId()
        {
            DataTable table;
            var map = MapReading("SFOUT", "SELECT Prospect__c.Name, Prospect__c.Code__c FROM Prospect__c", out table);
            var destination = new SalesForceDestination(map) { SalesForceObject = "Account" };
            map.Destination = destination;
            var line = new MapLine(map) { Description = "Account", TechnicalName = "Account_createable", LineNumber = 1, Sequence = 1, Allowed = true, UpdateIfExists = true };
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            var mapped = line.Parameters.Where(p => p.TechnicalName == "Name" || p.TechnicalName == "Code__c").ToList();
            foreach (var parameter in mapped)
                parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == parameter.TechnicalName));

            Assert.True(destination.HandleMapBegin());
            var tenant = destination.CreateDefinedDestinationTenant("Account");
            for (var record = 0; record < table.Rows.Count; record++)
            {
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                destination.HandleLineParametersBegin(line, record + 1, tenant.Name);
                foreach (var parameter in mapped)
                    destination.HandleParamterColumnValue(parameter, table.Rows[record], record + 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                destination.HandleLineParametersEnd(line, record + 1, tenant.Name);
                var result = destination.Send(tenant, record + 1, map);
                Assert.True(result.Success, result.Error);
            }

            // the org's data file keeps them
            var accounts = JObject.Parse(File.ReadAllText(_session.DataFile))["Objects"].Single(o => (string)o["Name"] == "Account")["Records"];
            Assert.Equal(4, accounts.Count());
            Assert.Equal("Bolt Ltd", (string)accounts.Single(a => (string)a["Code__c"] == "B2")["Name"]);
            Assert.Equal("York", (string)accounts.Single(a => (string)a["Code__c"] == "B2")["City__c"]);
            Assert.Equal("Dove", (string)accounts.Single(a => (string)a["Code__c"] == "D4")["Name"]);
        }

        /// <summary>
        /// A create line whose update-if-exists is switched on after its fields were listed (as the
        /// mapping screen's check box does) upserts by the external id Code__c.
        /// </summary>
        [Fact]
        public void CreateLineSwitchedToUpdateIfExistsUpsertsByTheExternalId()
        {
            DataTable table;
            var map = MapReading("SFSWITCH", "SELECT Prospect__c.Name, Prospect__c.Code__c FROM Prospect__c WHERE Prospect__c.Code__c = 'B2'", out table);
            var destination = new SalesForceDestination(map) { SalesForceObject = "Account" };
            map.Destination = destination;
            var line = new MapLine(map) { Description = "Account", TechnicalName = "Account_createable", LineNumber = 1, Sequence = 1, Allowed = true };
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            line.UpdateIfExists = true;
            destination.HandleSetUpdateIfExits(line);
            var mapped = line.Parameters.Where(p => p.TechnicalName == "Name" || p.TechnicalName == "Code__c").ToList();
            foreach (var parameter in mapped)
                parameter.ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == parameter.TechnicalName));

            Assert.True(destination.HandleMapBegin());
            var tenant = destination.CreateDefinedDestinationTenant("Account");
            destination.HandleLineBegin(line, new[] { table.Rows[0] });
            destination.HandleLineParametersBegin(line, 1, tenant.Name);
            foreach (var parameter in mapped)
                destination.HandleParamterColumnValue(parameter, table.Rows[0], 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
            destination.HandleLineParametersEnd(line, 1, tenant.Name);
            var result = destination.Send(tenant, 1, map);

            Assert.True(result.Success, result.Error);
            var accounts = JObject.Parse(File.ReadAllText(_session.DataFile))["Objects"].Single(o => (string)o["Name"] == "Account")["Records"];
            Assert.Equal("Bolt Ltd", (string)accounts.Single(a => (string)a["Code__c"] == "B2")["Name"]);
        }

        /// <summary>
        /// A file destination sent the prospects as one document writes each record to its own file,
        /// with the record's update type as the UpdateType element's text.
        /// </summary>
        [Fact]
        public void FileDestinationWritesEachRecordToItsOwnFile()
        {
            DataTable table;
            var map = MapReading("SFFILE", "SELECT Prospect__c.Name, Prospect__c.Code__c FROM Prospect__c", out table);
            var folder = Path.Combine(Path.GetTempPath(), "salesforce-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var destination = new SalesForceFileDestination(map) { SalesForceObject = "Account", Path = folder };
            map.Destination = destination;
            var line = new MapLine(map) { Description = "Account", TechnicalName = "Account_createable", LineNumber = 1, Sequence = 1, Allowed = true };
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line).Where(p => p.TechnicalName == "Name").ToList();
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Name"));
            map.Lines.Add(line);

            var tenant = destination.CreateDefinedDestinationTenant("Account");
            for (var record = 0; record < table.Rows.Count; record++)
            {
                destination.HandleLineBegin(line, new[] { table.Rows[record] });
                destination.HandleLineParametersBegin(line, 1, tenant.Name);
                destination.HandleParamterColumnValue(line.Parameters[0], table.Rows[record], 1, tenant.Name, null, new List<KeyValuePair<string, object>>());
                destination.HandleLineParametersEnd(line, 1, tenant.Name);
            }
            destination.Send(tenant, 1, map);

            var files = Directory.GetFiles(folder).Select(f => System.Xml.Linq.XDocument.Load(f).Root).ToList();
            Directory.Delete(folder, true);
            Assert.Equal(new[] { "Bolt Ltd", "Dove" }, files.Select(f => (string)f.Element("Entity").Element("Properties").Element("Property").Element("Value")).OrderBy(n => n).ToArray());
            Assert.All(files, f => Assert.Equal("create", (string)f.Element("UpdateType")));
        }

        /// <summary>
        /// A lookup column finds the Account by the row's code and a local constant town; a row whose
        /// code belongs to an Account in another town finds none.
        /// </summary>
        [Fact]
        public void LookupColumnMatchesOnEveryField()
        {
            DataTable table;
            var map = MapReading("SFLOOK", "SELECT Account.Code__c FROM Account", out table);
            var destination = new SalesForceDestination(map) { SalesForceObject = "Account" };
            map.Destination = destination;
            var town = new LocalConstantColumn(map) { Name = "Town", ReturnValue = "Leeds", Sequence = 1 };
            var lookup = new SalesForceLookupColumn(map) { Name = "AccountId", Entity = "Account", EntityColumn = "Id", Sequence = 2 };
            lookup.Fields.Add(new SalesForceLookupField(lookup) { SourceField = "Code__c", TargetField = "Code__c", Operator = "=" });
            lookup.Fields.Add(new SalesForceLookupField(lookup) { SourceField = "Town", TargetField = "City__c", Operator = "=" });
            map.Columns.Add(town);
            map.Columns.Add(lookup);
            var line = new MapLine(map) { Description = "Account", TechnicalName = "Account_updateable", LineNumber = 1, Sequence = 1, Allowed = true };
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            var id = line.Parameters.Single(p => p.TechnicalName == "Id");
            id.ColumnSetting = new ColumnSetting(line, lookup);
            var tenant = destination.CreateDefinedDestinationTenant("Account");

            var ids = table.Rows.Cast<DataRow>().OrderBy(r => (string)r["Code__c"])
                .Select(r => lookup.GetColumnValue(id, r, null, new List<KeyValuePair<string, object>>(), tenant.Name)).ToArray();

            Assert.Equal(new object[] { "a01000000000001AAA", "", "a01000000000003AAA" }, ids);
        }

        /// <summary>
        /// A real-time log records the outcome of a map run that has no entry in it yet.
        /// </summary>
        [Fact]
        public void RealTimeLogRecordsTheRunOfAMapWithoutAnEntry()
        {
            var log = new SalesForceRealTimeDataSourceLog("001A", "Update") { Entity = "Account" };

            log.UpdateMapStatus("SFMAP", "Timeout", false);

            var status = Assert.Single(log.Maps);
            Assert.Equal("SFMAP", status.MapId);
            Assert.Equal("Timeout", status.RunError);
            Assert.Same(log, status.SalesForceRealTimeDataSourceLog);
            Assert.False(log.Successful);
        }
    }
}
