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
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The session these tests run in: the SalesForce connector loaded from a connectors folder as
    /// the engine loads it, with its single login set, and the local org of the Salesforce stand-in
    /// holding that user and an Account object with a few records.
    /// </summary>
    public class SalesForceSessionFixture : IDisposable
    {
        public readonly Guid Key = Guid.NewGuid();
        public readonly SalesForceConnector Connector;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "salesforce-" + Guid.NewGuid().ToString("N"));

        public SalesForceSessionFixture()
        {
            Directory.CreateDirectory(_folder);
            File.Copy(typeof(SalesForceConnector).Assembly.Location, Path.Combine(_folder, "lanleRa.PelroTec.Connectors.SalesForce.dll"));
            var connectors = new ConnectorFactory(_folder);
            connectors.LoadConnectors(false);
            SessionFactoryContainer.Current.AddConnectors(Key, connectors);
            Connector = (SalesForceConnector)connectors.Connectors.Single();
            Connector.ServiceUrl = "https://127.0.0.1/services/Soap/u/39.0";
            Connector.DefineSingleLogin = true;
            Connector.ServiceUsername = "integration@example.org";
            Connector.ServicePassword = "secret";
            Connector.ServiceToken = "TOKEN";

            LocalOrg.Reset();
            LocalOrg.AddProfile("00e000000000001AAA", "System Administrator");
            LocalOrg.AddUser("integration@example.org", "secret", "TOKEN", "00e000000000001AAA");
            var account = LocalOrg.AddObject("Account", "Account");
            account.AddField("Name", "Account Name", fieldType.@string).nillable = false;
            account.AddField("City__c", "City", fieldType.@string);
            account.AddField("Code__c", "Code", fieldType.@string, true);
            account.Insert(new Dictionary<string, string> { { "Name", "Acme" }, { "City__c", "Leeds" }, { "Code__c", "A1" } });
            account.Insert(new Dictionary<string, string> { { "Name", "Bolt" }, { "City__c", "York" }, { "Code__c", "B2" } });
            account.Insert(new Dictionary<string, string> { { "Name", "Crane" }, { "City__c", "Leeds" }, { "Code__c", "C3" } });
            var prospect = LocalOrg.AddObject("Prospect__c", "Prospect");
            prospect.AddField("Name", "Name", fieldType.@string);
            prospect.AddField("Code__c", "Code", fieldType.@string);
            prospect.Insert(new Dictionary<string, string> { { "Name", "Bolt Ltd" }, { "Code__c", "B2" } });
            prospect.Insert(new Dictionary<string, string> { { "Name", "Dove" }, { "Code__c", "D4" } });
        }

        public IPrincipal Enter()
        {
            var previous = Thread.CurrentPrincipal;
            Thread.CurrentPrincipal = new PelroTecPrincipal(new GenericIdentity("salesforce-tests")) { ClientId = Key };
            return previous;
        }

        public void Dispose()
        {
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

        [Fact]
        public void QueryDataSourceReadsTheRecordsItsQuerySelects()
        {
            DataTable table;
            MapReading("SFIN", "SELECT Account.Name, Account.City__c FROM Account WHERE Account.City__c = 'Leeds'", out table);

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

            var accounts = LocalOrg.Table("Account").Records;
            Assert.Equal(4, accounts.Count);
            Assert.Equal("Bolt Ltd", accounts.Single(a => a.Get("Code__c") == "B2").Get("Name"));
            Assert.Equal("York", accounts.Single(a => a.Get("Code__c") == "B2").Get("City__c"));
            Assert.Equal("Dove", accounts.Single(a => a.Get("Code__c") == "D4").Get("Name"));
        }
    }
}
