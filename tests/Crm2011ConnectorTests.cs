using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CrmStub;
using lanleRa.PelroTec.Connectors.Crm2011;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using Xunit;
using ServerConnection = Microsoft.Crm.Sdk.ServerConnection;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// The CRM 2011 connector's Helper against the CRM stand-in (stubs/Crm): its organization
    /// service proxy hands each call to an in-memory organization (the proxy's own connection to a
    /// server is never opened).
    /// </summary>
    public class Crm2011ConnectorTests
    {
        /// <summary>An organization service proxy whose calls go to the in-memory organization.</summary>
        internal class StubProxy : OrganizationServiceProxy
        {
            public OrganizationService Organization;
            StubProxy() : base((IServiceConfiguration<IOrganizationService>)null, (System.ServiceModel.Description.ClientCredentials)null) { }
            protected override Guid CreateCore(Entity entity) { return Organization.Create(entity); }
            protected override void UpdateCore(Entity entity) { Organization.Update(entity); }
            protected override void DeleteCore(string entityName, Guid id) { Organization.Delete(entityName, id); }
            protected override Entity RetrieveCore(string entityName, Guid id, ColumnSet columnSet) { return Organization.Retrieve(entityName, id, columnSet); }
            protected override EntityCollection RetrieveMultipleCore(QueryBase query) { return Organization.RetrieveMultiple(query); }
            protected override OrganizationResponse ExecuteCore(OrganizationRequest request) { return Organization.Execute(request); }
        }

        internal static Helper Connect(OrganizationService organization)
        {
            var configuration = new ServerConnection().GetServerConfiguration("127.0.0.1:5555", false, AuthenticationProviderType.ActiveDirectory, "user", "pass", "domain", "Org");
            var helper = new Helper(configuration, "Default");
            helper.OrganizationName = "Org";
            var proxy = (StubProxy)FormatterServices.GetUninitializedObject(typeof(StubProxy));
            proxy.Organization = organization;
            typeof(Helper).GetField("_organizationProxy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, proxy);
            return helper;
        }

        [Fact]
        public void QueryReadsTheOrganizationsRecords()
        {
            var organization = new OrganizationService();
            // Attribute metadata as CRM returns it, with a requirement level.
            foreach (var attribute in organization.DefineEntity("account", "name").Attributes)
                attribute.RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None);
            organization.Execute(new CreateAttributeRequest { EntityName = "account", Attribute = new StringAttributeMetadata("accountnumber") { LogicalName = "accountnumber", RequiredLevel = new AttributeRequiredLevelManagedProperty(AttributeRequiredLevel.None) } });
            organization.Create(new Entity("account") { ["name"] = "Contoso", ["accountnumber"] = "A1" });
            organization.Create(new Entity("account") { ["name"] = "Fabrikam", ["accountnumber"] = "B2" });

            DataTable rows = Connect(organization).GetResultsFromQueryExpression("Org", "SELECT name FROM account WHERE accountnumber = 'B2'", false);

            Assert.Equal(new[] { "Fabrikam" }, rows.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToArray());
        }

        [Fact]
        public void DestinationCreatesTheRecord()
        {
            var organization = new OrganizationService();
            organization.DefineEntity("account", "name");
            var message = new MsCrm2011Message { Entity = new Entity("account") { ["name"] = "Contoso", ["accountnumber"] = "A1" } };

            Connect(organization).CreateEntity("Org", message);

            Assert.Equal(new[] { "Contoso" }, organization.Records("account").Select(r => (string)r["name"]).ToArray());
        }
    }
}
