/*
 * Registers the change-tracking and real-time plug-ins as steps on a CrmStub OrganizationService,
 * drives create, update and delete calls through it, and checks what the plug-ins wrote or sent.
 * The change tests read the eones_ch_account rows a plug-in adds for each tracked event. The web
 * service tests open an HttpListener on a free loopback port; a background thread records each
 * request and answers with a RunMapCrmEntity SOAP response. The test thread then decodes the
 * DataSet XML carried in each request. The last test runs the example executable under mono as a
 * separate process, with its configuration rewritten to point at that listener.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrmStub;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class CrmPluginTests
    {
        // A tracked entity's create and update add a change row; an update of no tracked field adds none.
        [Theory]
        [InlineData(typeof(lanleRa.PelroTec.Crm.Plugin.ChangePlugin))]
        [InlineData(typeof(lanleRa.PelroTec.Crm2016.Plugin.ChangePlugin))]
        public void ChangePluginWritesChangeRowsForTrackedChanges(Type plugin)
        {
            var crm = new OrganizationService();
            crm.DefineEntity("account", "name");
            crm.DefineEntity("eones_change_master", "eones_name");
            crm.DefineEntity("eones_ch_account", "eones_account");
            // The change master record drives the plug-in: which entity is tracked, the map name
            // copied onto each change row, whether create and update events count, and which
            // fields an update must touch to count.
            crm.Create(new Entity("eones_change_master")
            {
                ["eones_entity"] = "account", ["eones_map"] = "MAP1",
                ["eones_iscreate"] = true, ["eones_isupdate"] = true, ["eones_fieldfilter"] = "name"
            });
            crm.RegisterStep(plugin, null, "Create", "account");
            crm.RegisterStep(plugin, null, "Update", "account");

            // Traced: the create adds a row, the name update adds a second, and the telephone1
            // update adds none because the field filter lists only "name", which gives the two
            // rows asserted below.
            Guid id = crm.Create(new Entity("account") { ["name"] = "Contoso", ["telephone1"] = "1" });
            crm.Update(new Entity("account", id) { ["name"] = "Contoso Ltd" });
            crm.Update(new Entity("account", id) { ["telephone1"] = "2" });

            // Ordering by createdon puts the create row first, so the option values and names
            // below line up with the create and then the name update.
            var rows = crm.Records("eones_ch_account").OrderBy(r => r.GetAttributeValue<DateTime>("createdon")).ToList();
            // The create row carries 500000000 and the name update's row 500000001; eones_account
            // holds the name as it stood after each change.
            Assert.Equal(new[] { 500000000, 500000001 }, rows.Select(r => r.GetAttributeValue<OptionSetValue>("eones_action").Value));
            Assert.Equal(new[] { "Contoso", "Contoso Ltd" }, rows.Select(r => r.GetAttributeValue<string>("eones_account")));
            // Each change row links back to the changed account through eones_account_trackingid,
            // whatever the account's name.
            Assert.All(rows, r => Assert.Equal(id, r.GetAttributeValue<EntityReference>("eones_account_trackingid").Id));
            Assert.All(rows, r => Assert.Equal("MAP1", r["eones_map"]));
        }

        // A field filter written with spaces after the commas names the same fields, and a
        // listed field that neither image holds (never set) is no change.
        [Theory]
        [InlineData(typeof(lanleRa.PelroTec.Crm.Plugin.ChangePlugin))]
        [InlineData(typeof(lanleRa.PelroTec.Crm2016.Plugin.ChangePlugin))]
        public void ChangePluginFieldFilterAllowsSpacesAndUnsetFields(Type plugin)
        {
            var crm = new OrganizationService();
            crm.DefineEntity("account", "name");
            crm.DefineEntity("eones_change_master", "eones_name");
            crm.DefineEntity("eones_ch_account", "eones_account");
            // eones_iscreate is false, so the create below adds no row even though the entity is
            // tracked.
            crm.Create(new Entity("eones_change_master")
            {
                ["eones_entity"] = "account", ["eones_map"] = "MAP1",
                ["eones_iscreate"] = false, ["eones_isupdate"] = true, ["eones_fieldfilter"] = "name, telephone1, fax"
            });
            crm.RegisterStep(plugin, null, "Update", "account");

            Guid id = crm.Create(new Entity("account") { ["name"] = "Contoso", ["telephone1"] = "1" });
            // description is not in the filter, so this update adds no row; fax is listed but
            // neither image holds it, so its absence on both sides is not read as a change.
            crm.Update(new Entity("account", id) { ["description"] = "not tracked" });
            // telephone1 matches the filter entry " telephone1" once the spaces after the commas
            // are trimmed, so this is the single row expected.
            crm.Update(new Entity("account", id) { ["telephone1"] = "2" });

            var rows = crm.Records("eones_ch_account").ToList();
            Assert.Single(rows);
            Assert.Equal(500000001, rows[0].GetAttributeValue<OptionSetValue>("eones_action").Value);
        }

        // On create, update and delete the real-time plug-in sends the record's DataSet XML to
        // the web service of its configuration: REST POST {url}/crm/{id}/{1|2|3} for a .svc URL,
        // else the SOAP call RunMapCrmEntity(xml, id, message), which sends the configured web user
        // when the service asks for it. Accented text arrives unchanged.
        [Theory]
        [InlineData("PelroTec.svc")]
        [InlineData("PelroTec.asmx")]
        public void RealTimePluginSendsRecordToWebService(string service)
        {
            // Binding to port 0 makes the operating system pick a free port; the probe is stopped
            // so the HttpListener can claim that same port.
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var received = new List<Tuple<string, string, string>>();
            var users = new List<string>();
            // For the .asmx path Basic authentication makes the plug-in's web user arrive as an
            // HttpListenerBasicIdentity; the .svc path sends no user, so the listener accepts
            // anonymous calls.
            var listener = new HttpListener { AuthenticationSchemes = service.EndsWith("svc") ? AuthenticationSchemes.Anonymous : AuthenticationSchemes.Basic };
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            // The loop serves requests until listener.Close makes GetContext throw, and the empty
            // catch then ends the thread; IsBackground keeps it from holding the process open.
            var thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var http = listener.GetContext();
                        string body = new StreamReader(http.Request.InputStream).ReadToEnd();
                        // Each request is kept as "METHOD path", the SOAPAction header and the
                        // body; the lock is needed because the test thread reads the list.
                        lock (received) received.Add(Tuple.Create(http.Request.HttpMethod + " " + http.Request.Url.AbsolutePath, http.Request.Headers["SOAPAction"], body));
                        if (http.User != null)
                            lock (users) users.Add(((HttpListenerBasicIdentity)http.User.Identity).Name + ":" + ((HttpListenerBasicIdentity)http.User.Identity).Password);
                        // The same SOAP answer goes back for both REST and SOAP calls.
                        byte[] answer = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><RunMapCrmEntityResponse xmlns=\"http://tempuri.org\"><RunMapCrmEntityResult>done</RunMapCrmEntityResult></RunMapCrmEntityResponse></s:Body></s:Envelope>");
                        http.Response.ContentType = "text/xml; charset=utf-8";
                        http.Response.OutputStream.Write(answer, 0, answer.Length);
                        http.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true };
            thread.Start();
            try
            {
                // The schema DataSet has an account table with accountid and name columns; it is
                // serialized with XmlSerializer into the configuration's SchemaString.
                var schema = new DataSet();
                schema.Tables.Add("account");
                schema.Tables[0].Columns.Add("accountid", typeof(Guid));
                schema.Tables[0].Columns.Add("name", typeof(string));
                var schemaText = new StringWriter();
                new XmlSerializer(typeof(DataSet)).Serialize(schemaText, schema);
                string dataSourceId = Guid.NewGuid().ToString();
                // RealTimeCallBackUrl ends in the service file name, and that ending decides
                // between the REST and SOAP paths.
                string config = new XElement("MsCrm2011RealTimeDataSource",
                    new XElement("Id", dataSourceId),
                    new XElement("SchemaString", schemaText.ToString()),
                    new XElement("FetchXml", "<fetch><entity name=\"account\"><attribute name=\"accountid\" /><attribute name=\"name\" /><filter><condition attribute=\"accountid\" operator=\"eq\" value=\"00000000-0000-0000-0000-000000000000\" /></filter></entity></fetch>"),
                    new XElement("ReturnOptionSetsAsStrings", "false"),
                    new XElement("RealTimeCallBackUrl", string.Format("http://127.0.0.1:{0}/{1}", port, service)),
                    new XElement("WebUser", "crm"), new XElement("WebPass", "secret"), new XElement("WebDomain", "")).ToString();

                var crm = new OrganizationService();
                crm.DefineEntity("account", "name");
                crm.RegisterStep(typeof(lanleRa.PelroTec.Crm.Plugin.RealTimePlugin), config, "Create", "account");
                crm.RegisterStep(typeof(lanleRa.PelroTec.Crm.Plugin.RealTimePlugin), config, "Update", "account");
                // The record must still exist for the plug-in's fetch, so Delete runs at pre-operation.
                crm.RegisterStep(typeof(lanleRa.PelroTec.Crm.Plugin.RealTimePlugin), config, "Delete", "account", 20);

                // Three events in order; the update stores accented text, and the pre-operation
                // delete still reads that updated name.
                Guid id = crm.Create(new Entity("account") { ["name"] = "Contoso" });
                crm.Update(new Entity("account", id) { ["name"] = "Zo\u00eb's Caf\u00e9" });
                crm.Delete("account", id);

                // The count is checked right after Delete returns, so each plug-in call must have
                // finished its send before the CRM call returned.
                Assert.Equal(3, received.Count);
                if (!service.EndsWith("svc"))
                    Assert.Equal(new[] { "crm:secret", "crm:secret", "crm:secret" }, users);
                // The delete's record still holds the name set by the update, so the last two
                // expected names are the same.
                string[] names = { "Contoso", "Zo\u00eb's Caf\u00e9", "Zo\u00eb's Caf\u00e9" };
                string[] messages = { "Create", "Update", "Delete" };
                for (int i = 0; i < 3; i++)
                {
                    string xml;
                    if (service.EndsWith("svc"))
                    {
                        // The REST path ends in 1, 2 or 3 for Create, Update and Delete, that is i
                        // + 1 for the i-th event.
                        Assert.Equal(string.Format("POST /{0}/crm/{1}/{2}", service, dataSourceId, i + 1), received[i].Item1);
                        xml = received[i].Item3;
                    }
                    else
                    {
                        Assert.Equal("POST /" + service, received[i].Item1);
                        // The SOAPAction header may arrive quoted, so the quotes are trimmed
                        // before comparing.
                        Assert.Equal("http://tempuri.org/RunMapCrmEntity", received[i].Item2.Trim('"'));
                        XNamespace tempuri = "http://tempuri.org";
                        var call = XDocument.Parse(received[i].Item3).Descendants(tempuri + "RunMapCrmEntity").Single();
                        Assert.Equal(dataSourceId, call.Element(tempuri + "realTimeDataSourceId").Value);
                        Assert.Equal(messages[i], call.Element(tempuri + "eventType").Value);
                        xml = call.Element(tempuri + "crmEntityXml").Value;
                    }
                    var data = new DataSet();
                    // ReadSchema applies the inline schema, so accountid is typed as Guid and the
                    // cast below works.
                    data.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
                    Assert.Equal(id, (Guid)data.Tables["account"].Rows[0]["accountid"]);
                    Assert.Equal(names[i], data.Tables["account"].Rows[0]["name"]);
                }
            }
            finally
            {
                // Closing the listener also ends the server thread.
                listener.Close();
            }
        }

        // The CRM 4 plug-in (Crm.Plugin), run by the README's example command, fetches the account of
        // each event and calls RunMapCrmEntity of the service its configuration names.
        [Fact]
        public void Crm4PluginInTheExampleCallsTheServiceOnEachEvent()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var calls = new List<XElement>();
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var http = listener.GetContext();
                        XNamespace tempuri = "http://tempuri.org";
                        // Only the RunMapCrmEntity element of each SOAP body is kept; its
                        // eventType, realTimeDataSourceId and crmEntityXml children are checked
                        // after the process exits.
                        lock (calls) calls.Add(XDocument.Load(http.Request.InputStream).Descendants(tempuri + "RunMapCrmEntity").Single());
                        byte[] answer = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><RunMapCrmEntityResponse xmlns=\"http://tempuri.org\"><RunMapCrmEntityResult /></RunMapCrmEntityResponse></s:Body></s:Envelope>");
                        http.Response.ContentType = "text/xml; charset=utf-8";
                        http.Response.OutputStream.Write(answer, 0, answer.Length);
                        http.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            // The loop walks up from the test output folder to the first ancestor that holds
            // "stubs"; that folder is then used to find the example configuration and both
            // binaries.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string config = Path.GetTempFileName();
            try
            {
                File.WriteAllText(config, File.ReadAllText(Path.Combine(root, "stubs", "Crm", "Example", "Crm4Plugin.config.xml")).Replace("http://127.0.0.1:8080/", string.Format("http://127.0.0.1:{0}/", port)));
                // The example executable is run under mono with the plug-in assembly, the plug-in
                // type name and the configuration path as arguments.
                var example = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" lanleRa.PelroTec.Crm.Plugin.GenericPlugin \"{2}\"",
                    Path.Combine(root, "stubs", "Crm", "Example", "bin", "Debug", "net48", "CrmStub.Example.exe"),
                    Path.Combine(root, "lanleRa.PelroTec.Crm.Plugin", "bin", "Debug", "net48", "lanleRa.PelroTec.Crm.Plugin.dll"), config)) { UseShellExecute = false, RedirectStandardOutput = true });
                // Standard output is read to the end before WaitForExit so the child cannot block
                // on a full output pipe.
                example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                Assert.Equal(0, example.ExitCode);

                // Create, the name update and the phone update; the background calls may arrive in any order.
                XNamespace ns = "http://tempuri.org";
                // Sorting the event types makes the check independent of arrival order; "Create"
                // sorts before both "Update" calls.
                Assert.Equal(new[] { "Create", "Update", "Update" }, calls.Select(c => c.Element(ns + "eventType").Value).OrderBy(e => e));
                Assert.All(calls, c => Assert.Equal("5e1b6a2c-0d51-4c8e-9b57-2f0a7d3c9e41", c.Element(ns + "realTimeDataSourceId").Value));
                var names = calls.Select(c =>
                {
                    var data = new DataSet();
                    data.ReadXml(new StringReader(c.Element(ns + "crmEntityXml").Value), XmlReadMode.ReadSchema);
                    // The DataSet in these calls names its table "Table", not "account" as the
                    // real-time plug-in's does.
                    return (string)data.Tables["Table"].Rows[0]["name"];
                });
                Assert.Contains("Contoso", names);
                Assert.Contains("Contoso Ltd", names);
            }
            finally
            {
                listener.Close();
                // The temporary configuration is deleted even when an assertion fails.
                File.Delete(config);
            }
        }
    }
}
