using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using CrmStub;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.CrmSdk;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The CRM 4 connector against the CRM stand-in: an in-memory organization of stubs/Crm that the
    /// stand-in CRM 4 web services (stubs/Crm4) reach by its organization name.
    /// </summary>
    public class CrmConnectorTests
    {
        static OrganizationService Organization(string name)
        {
            var organization = new OrganizationService();
            organization.DefineEntity("account", "name");
            Crm4Server.Organizations[name] = organization;
            return organization;
        }

        static MsCrmConnector Connector(string organization)
        {
            return new MsCrmConnector
            {
                ServerAndPort = "127.0.0.1:5555",
                Orginisation = organization,
                AuthenticationType = MsCrmConnector.AuthenticationTypes.ActiveDirectory
            };
        }

        [Fact]
        public void QueryReadsTheOrganizationsRecords()
        {
            var organization = Organization("QueryOrg");
            organization.Create(new Entity("account") { ["name"] = "Contoso", ["accountnumber"] = "A1" });
            organization.Create(new Entity("account") { ["name"] = "Fabrikam", ["accountnumber"] = "B2" });

            DataTable rows = Connector("QueryOrg").Helper.GetCrmResults("QueryOrg", "SELECT name FROM account WHERE accountnumber = 'B2'");

            Assert.Equal(new[] { "Fabrikam" }, rows.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray());
        }
    
        [Fact]
        public void DestinationCreatesThenUpdatesTheMatchingRecord()
        {
            var organization = Organization("DestinationOrg");
            var destination = new MsCrmDestination
            {
                DefaultOverridden = true,
                ServerAndPort = "127.0.0.1:5555",
                Orginisation = "DestinationOrg",
                AuthenticationType = MsCrmConnector.AuthenticationTypes.ActiveDirectory
            };
            Func<string, MsCrmMessage> message = name =>
            {
                var entity = new DynamicEntity { Name = "account" };
                entity["name"] = name;
                entity["accountnumber"] = "A1";
                var filter = new FilterExpression { Conditions = new[] { new ConditionExpression { AttributeName = "accountnumber", Operator = ConditionOperator.Equal, Values = new object[] { "A1" } } } };
                return new MsCrmMessage { Entity = entity, Filter = filter, UpdateIfExists = true };
            };
            var tenant = new MsCrmTenant { Name = "DestinationOrg", TechnicalName = "DestinationOrg" };
            // A map made without its constructor (a new Map reads the stored setup record); its log
            // flags are off.
            var map = (Map)FormatterServices.GetUninitializedObject(typeof(Map));

            Assert.True(destination.HandleSend(message("Contoso"), new SendEventArgs(tenant), 1, map, "DestinationOrg"));
            Assert.True(destination.HandleSend(message("Contoso Ltd"), new SendEventArgs(tenant), 2, map, "DestinationOrg"));

            Assert.Equal(new[] { "Contoso Ltd" }, organization.Records("account").Select(r => (string)r["name"]).ToArray());
        }
    }
}
