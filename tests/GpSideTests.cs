using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CrmStub;
using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.Crm.CrmSdk;
using Newtonsoft.Json.Linq;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Crm, the CRM 4 helper library, against the CRM 4 services stand-in (stubs/Crm4) over a copy of
    /// its example data file: organization Org, its user CORP\crmadmin, the accounts Contoso and Fabrikam.
    /// </summary>
    public class Crm4HelperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own copy of the data
        /// file, and Dispose deletes it afterwards.
        /// </summary>
        private readonly string _dataFile = StandInData.Use("Crm4", Crm4Server.DataFileVariable);

        public Crm4HelperTests()
        {
            // Config is a process-wide singleton, so these values are set again before every test;
            // a test that changes them leaves that change for the tests that run after it.
            Config.Instance.ServerName = "crm4";
            Config.Instance.OrganizationName = "Org";
            Config.Instance.AuthenticationType = Config.AuthenticationTypes.AD;
            Config.Instance.Domain = "CORP";
            Config.Instance.UserName = "crmadmin";
            Config.Instance.UserPasswd = "secret";
        }

        public void Dispose()
        {
            File.Delete(_dataFile);
        }

        [Fact]
        public void FetchXmlBuiltByTheQueryHelperReturnsTheMatchingRecords()
        {
            var query = new QueryExpressionHelper("account");
            query.Columns.AddColumn("name");
            query.Criteria.Conditions.AddCondition("name", ConditionOperator.Equal, "Contoso");

            string result = HelperBase.RetrieveFetchXmlResults(query.FetchXmlQuery.OuterXml);

            Assert.Contains("<name>Contoso</name>", result);
            Assert.DoesNotContain("Fabrikam", result);
        }

        [Fact]
        public void FetchXmlBuiltByTheQueryHelperKeepsItsSortOrder()
        {
            var query = new QueryExpressionHelper("account");
            query.Columns.AddColumn("name");
            query.Orders.Add("name", OrderType.Descending);

            string result = HelperBase.RetrieveFetchXmlResults(query.FetchXmlQuery.OuterXml);

            // With descending order by name, Fabrikam sorts before Contoso because F comes after
            // C.
            Assert.True(result.IndexOf("Fabrikam") < result.IndexOf("Contoso"), result);
        }

        [Fact]
        public void QueryExpressionIsTurnedIntoFetchXmlByTheServer()
        {
            var query = new QueryExpressionHelper("account");
            query.Columns.AddColumn("name");
            // With Or, a row matches when either condition holds: Fabrikam matches "Fab%", while
            // Contoso matches neither condition and is left out.
            query.Criteria.FilterOperator = LogicalOperator.Or;
            query.Criteria.Conditions.AddCondition("name", ConditionOperator.Like, "Fab%");
            query.Criteria.Conditions.AddCondition("name", ConditionOperator.Null);

            // RetrieveFetchXml has the server turn the QueryExpression into FetchXML, and that
            // FetchXML is then run in the same way as the helper's own FetchXML.
            string result = HelperBase.RetrieveFetchXmlResults(HelperBase.RetrieveFetchXml(query.Query));

            Assert.Contains("<name>Fabrikam</name>", result);
            Assert.DoesNotContain("Contoso", result);
        }

        [Fact]
        public void EntityAttributesAreListedWithTheirCrmTypes()
        {
            // The first table holds one row for each attribute, and the Attribute and Type columns
            // are queried with DataTable.Select filter syntax.
            DataTable attributes = HelperBase.RetrieveEntityAttributes("http://crm4/MSCRMServices/2007/MetadataService.asmx", "account").Tables[0];

            Assert.Equal("PrimaryKey", attributes.Select("Attribute = 'accountid'")[0]["Type"]);
            Assert.Equal("String", attributes.Select("Attribute = 'name'")[0]["Type"]);
        }

        [Fact]
        public void OrganizationsComeFromTheDiscoveryService()
        {
            DataTable organizations = HelperBase.RetrieveOrganizations().Tables[0];

            // Single fails when Org is listed more than once, as well as when it is missing.
            DataRow row = organizations.Select("Organization = 'Org'").Single();
            Assert.Equal("http://crm4/MSCRMServices/2007/MetadataService.asmx", row["Meta Url"]);
        }

        /// <summary>SPLA discovery requests carry the user's password, so its organizations are discovered over https.</summary>
        [Fact]
        public void SplaOrganizationsAreDiscoveredOverHttps()
        {
            Config.Instance.AuthenticationType = Config.AuthenticationTypes.SPLA;
            // Cleared before the lookup so that RetrieveOrganizations does not reuse a proxy built
            // under Active Directory by an earlier test.
            HelperBase.DiscoveryADProxy = null;
            try
            {
                DataTable organizations = HelperBase.RetrieveOrganizations().Tables[0];

                DataRow row = organizations.Select("Organization = 'Org'").Single();
                Assert.Equal("https://crm4/MSCRMServices/2007/MetadataService.asmx", row["Meta Url"]);
            }
            finally
            {
                // the other cases discover with Active Directory
                HelperBase.DiscoveryADProxy = null;
            }
        }

        [Fact]
        public void DuplicateDetectionRuleIsReplacedNotRepeated()
        {
            HelperBase.CreateEnableDuplicateDetection("http://crm4/MSCRMServices/2007/MetadataService.asmx", "Org", "account", new[] { "name" }, "M1");
            HelperBase.CreateEnableDuplicateDetection("http://crm4/MSCRMServices/2007/MetadataService.asmx", "Org", "account", new[] { "name" }, "M1");

            // the organization's data file keeps the rule and the entity's setting
            var organization = JObject.Parse(File.ReadAllText(_dataFile))["Org"];
            Assert.Equal("Map M1 entity account", (string)organization["Records"]["duplicaterule"].Single()["name"]);
            Assert.True((bool)organization["Entities"]["account"]["DuplicateDetection"]);
        }
    }

    /// <summary>The eConnect helpers (eConnect, eConnect2010); sending a document for real needs a SQL Server.</summary>
    public class EconnectHelperTests
    {
        [Fact]
        public void FirstHelperWrapsEconnectFailuresUnderItsOwnSource()
        {
            var ex = Assert.Throws<Exception>(() => new lanleRa.PelroTec.eConnect.eConnect().Execute("<notEconnect/>", "data source=127.0.0.1;initial catalog=TWO"));

            Assert.Equal("econnect", ex.Source);
            // The eConnect message sits two levels down, so the failure is wrapped twice before it
            // reaches the caller.
            Assert.Contains("eConnect", ex.InnerException.InnerException.Message);
        }

        [Fact]
        public void Gp2010HelperRethrowsAFailureThatIsNotTransient()
        {
            var ex = Assert.Throws<Exception>(() => new lanleRa.PelroTec.eConnect2010.eConnect().Execute("<notEconnect/>", "data source=127.0.0.1;initial catalog=TWO", false));

            // Only the message prefix is checked, because the text after it comes from the failing
            // call.
            Assert.StartsWith("eConnect error", ex.Message);
        }
    }

    /// <summary>MSSQLServerRealTime, the SQL CLR procedure that posts a row change to the program's real-time service.</summary>
    public class MssqlRealTimeProcedureTests
    {
        [Theory]
        [InlineData("<row id=\"1\"/>")]
        [InlineData("<row name=\"M\u00fcller\"/>")]
        public void ProcedurePostsTheXmlToTheDataSourceEventAddress(string xml)
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so that HttpListener can use that number.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            int number = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + number + "/");
                listener.Start();
                // The wait for a request starts before the procedure is called, so the request is
                // caught as soon as it arrives.
                Task<HttpListenerContext> request = listener.GetContextAsync();

                StoredProcedures.lanleRaMssqlRealTimeStoredProcedure("http://127.0.0.1:" + number, "user", Encrypt("secret"), "DOMAIN", "ds1", "insert", xml);

                // Waits at most 10 seconds for the request; a false result means no request
                // reached the listener.
                Assert.True(request.Wait(10000));
                HttpListenerContext context = request.Result;
                Assert.Equal("POST", context.Request.HttpMethod);
                // The path is built from the data source id and the operation: "ds1" and "insert"
                // give /mssql/ds1/insert.
                Assert.Equal("/mssql/ds1/insert", context.Request.Url.AbsolutePath);
                Assert.Equal(xml, new StreamReader(context.Request.InputStream).ReadToEnd());
                // Closing the response ends the exchange before the listener is disposed.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Produces the password in the form the procedure is given it: the UTF-16 bytes of the
        /// text, RC2-encrypted with the same bytes used as key and IV, then Base64-encoded.
        /// </summary>
        private static string Encrypt(string text)
        {
            byte[] key = Encoding.ASCII.GetBytes("PLACEHLD");
            using (var rc2 = new RC2CryptoServiceProvider())
            using (ICryptoTransform encryptor = rc2.CreateEncryptor(key, key))
            {
                byte[] plain = Encoding.Unicode.GetBytes(text);
                // TransformFinalBlock adds the padding, so any text length encrypts in a single
                // call.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
