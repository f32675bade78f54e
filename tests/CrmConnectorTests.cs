using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using CrmStub;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The CRM 4 connector loaded from a connectors folder as the engine loads it, against the CRM 4
    /// web services' stand-in (stubs/Crm4) over a copy of its example data file: organization Org
    /// with its user CORP\crmadmin and the accounts Contoso (A1) and Fabrikam (B2).
    /// </summary>
    public class CrmConnectorTests : IDisposable
    {
        readonly string dataFile = StandInData.Use("Crm4", Crm4Server.DataFileVariable);
        readonly string folder = Path.Combine(Path.GetTempPath(), "crm4-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            File.Delete(dataFile);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>The connector as its setup sets it: server, organization, Active Directory with the user's credentials.</summary>
        MsCrmConnector Connector(string password)
        {
            Directory.CreateDirectory(folder);
            File.Copy(typeof(MsCrmConnector).Assembly.Location, Path.Combine(folder, Path.GetFileName(typeof(MsCrmConnector).Assembly.Location)));
            var connectors = new ConnectorFactory(folder);
            connectors.LoadConnectors(false);
            var connector = (MsCrmConnector)connectors.Connectors.Single();
            connector.ServerAndPort = "127.0.0.1:5555";
            connector.Orginisation = "Org";
            connector.AuthenticationType = MsCrmConnector.AuthenticationTypes.ActiveDirectory;
            connector.UseCredentials = true;
            connector.Domain = "CORP";
            connector.UserName = "crmadmin";
            connector.Password = password;
            return connector;
        }

        /// <summary>
        /// On the example organization: a wrong password is refused, and with the user's password
        /// the query (as the query data source runs it) reads the account it selects.
        /// </summary>
        [Fact]
        public void QueryReadsTheOrganizationsRecords()
        {
            var connector = Connector("wrong");
            var refused = Assert.ThrowsAny<Exception>(() => connector.Helper.GetCrmResults("Org", "SELECT name FROM account"));
            Assert.Contains("401", refused.Message);
            connector.Password = "secret";

            DataTable rows = connector.Helper.GetCrmResults("Org", "SELECT name FROM account WHERE accountnumber = 'B2'");

            Assert.Equal(new[] { "Fabrikam" }, rows.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray());
        }

        /// <summary>
        /// A query that gives the entity an SQL alias reads the columns and applies the filter named
        /// by that alias (the main entity's alias is the SQL alias, not its display name).
        /// </summary>
        [Fact]
        public void AliasedQueryReadsTheSelectedRecord()
        {
            var connector = Connector("secret");

            DataTable rows = connector.Helper.GetCrmResults("Org", "SELECT a.name FROM account a WHERE a.accountnumber = 'B2'");

            Assert.Equal(new[] { "Fabrikam" }, rows.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray());
        }

        /// <summary>The destination creates the account C3, then updates it; the organization's data file keeps it.</summary>
        [Fact]
        public void DestinationCreatesThenUpdatesTheMatchingRecord()
        {
            var destination = new MsCrmDestination
            {
                DefaultOverridden = true,
                ServerAndPort = "127.0.0.1:5555",
                Orginisation = "Org",
                AuthenticationType = MsCrmConnector.AuthenticationTypes.ActiveDirectory,
                UseCredentials = true,
                Domain = "CORP",
                UserName = "crmadmin",
                Password = "secret"
            };
            Func<string, MsCrmMessage> message = name =>
            {
                var entity = new DynamicEntity { Name = "account" };
                entity["name"] = name;
                entity["accountnumber"] = "C3";
                var filter = new FilterExpression { Conditions = new[] { new ConditionExpression { AttributeName = "accountnumber", Operator = ConditionOperator.Equal, Values = new object[] { "C3" } } } };
                return new MsCrmMessage { Entity = entity, Filter = filter, UpdateIfExists = true };
            };
            var tenant = new MsCrmTenant { Name = "Org", TechnicalName = "Org" };
            // A map made without its constructor (a new Map reads the stored setup record); its log
            // flags are off.
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));

            Assert.True(destination.HandleSend(message("Crane"), new SendEventArgs(tenant), 1, map, "Org"));
            Assert.True(destination.HandleSend(message("Crane Ltd"), new SendEventArgs(tenant), 2, map, "Org"));

            var accounts = JObject.Parse(File.ReadAllText(dataFile))["Org"]["Records"]["account"];
            Assert.Equal(new[] { "Contoso", "Crane Ltd", "Fabrikam" }, accounts.Select(a => (string)a["name"]).OrderBy(n => n).ToArray());
        }

        /// <summary>
        /// For an Internet-facing deployment, whose discovery requests carry the user's password, the
        /// organizations are discovered over https, and so are the service URLs listed for them.
        /// </summary>
        [Fact]
        public void InternetFacingDeploymentDiscoversOrganizationsOverHttps()
        {
            var connector = Connector("secret");
            connector.AuthenticationType = MsCrmConnector.AuthenticationTypes.InternetFacingDeployment;

            DataTable organizations = connector.Helper.GetOrganisations().Tables[0];

            Assert.Equal("https://127.0.0.1:5555/MSCRMServices/2007/MetadataService.asmx", organizations.Select("Organization = 'Org'").Single()["Meta Url"]);
        }

        /// <summary>
        /// An entity lookup condition on a processing value (a name no column of the map has) is
        /// no column order error: the order check reports nothing instead of failing.
        /// </summary>
        [Fact]
        public void LookupConditionOnAProcessingValuePassesTheColumnOrderCheck()
        {
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));
            map.Columns = new List<ColumnBase>();
            var column = new MsCrmEntityLookupColumn(map) { Name = "ACCOUNT" };
            column.Fields.Add(new MsCrmEntityLookupField { ColumnName = "_DOCNUMBER_", EntityAttribute = "accountnumber", Operator = "Equal" });

            Assert.Equal(string.Empty, column.ValidateColumnOrder());
        }
    }
}
