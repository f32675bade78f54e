/*
 * Serves a copy of the MVC web app over HTTP on the shared program database and drives it as a
 * browser would. WebSiteFixture.Start first saves a user, two maps, a process errors record and a
 * trace through the program's own classes. It then copies the app to a temp folder, points its
 * config files at that folder and at the test connection, and launches the web host under mono on
 * a free port. Each WebSignInTests constructor calls Start, and only the first call does the work.
 * Send keeps the test's cookies and does not follow redirects, so tests can read both the 302
 * status and its Location.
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
using System.Web.Script.Serialization;
using System.Xml.Linq;
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    /// <summary>
    /// Serves a copy of the MVC web app (Web, with its bin/Connectors) through stubs/WebHost on the
    /// program database of the ProgramDatabase fixture, after saving there, through the program's own
    /// classes, a web user with a password, two maps, a process errors record and a run trace.
    /// </summary>
    public class WebSiteFixture : IDisposable
    {
        /// <summary>
        /// The password is stored encrypted with EncryptionHelper.EncryptText. Tests sign in with
        /// the plain text, and any test that changes the password or the lock restores it
        /// afterwards.
        /// </summary>
        public const string Email = "web.user@example.com", Password = "Secret-1";
        /// <summary>
        /// Base address with no page; Send appends the path. It is set only at the end of Start,
        /// once the host has been launched.
        /// </summary>
        public string Url;
        /// <summary>
        /// Id of the saved ProcessErrors record, which the grid test posts as its id field.
        /// </summary>
        public Guid ErrorsId;
        private string _site;
        /// <summary>
        /// Stays null until Start launches the host, so it guards both a second Start and Dispose.
        /// </summary>
        private Process _webHost;

        public void Start(ProgramDatabaseFixture database)
        {
            // Later calls return here, so the data is seeded and the site copied once per fixture.
            if (_webHost != null)
                return;

            // the maps' data source and destination come from the Generic connector
            File.Copy(typeof(GenericConnector).Assembly.Location, Path.Combine(database.InstallFolder, "Connectors", "lanleRa.PelroTec.Connectors.Generic.dll"), true);
            // The cached session factory for this connection is dropped and a new session is
            // created after the connector copy above, rather than reusing the earlier one.
            var connection = SessionFactory.GetSetup().ConnectionString;
            SessionFactoryContainer.SessionFactoryCache.Remove(connection);
            Setup.CreateSession(Setup.SetupConnectorPath, connection);
            // An existing user with this email is reused and updated, so repeated runs on the same
            // database do not add duplicates. The fields below reset it to an active admin with no
            // forced password change.
            var user = User.GetByEmail(Email) ?? new User();
            user.AdUser = "webuser";
            user.AdUserName = "Web User";
            user.FirstName = "Web";
            user.LastName = "User";
            user.Email = Email;
            user.LoginPassword = EncryptionHelper.EncryptText(Password);
            user.IsActive = true;
            user.IsAdmin = true;
            user.ChangePassAtLogon = false;
            Assert.True(user.Save());
            SaveMap(database, "WEBMAP1", "Orders to XML file");
            SaveMap(database, "WEBMAP2", "Customers to XML file");

            // Four error rows: three are in Oslo (Anna, Carl, Dora), and three names contain "r"
            // (Bert, Carl, Dora). The grid test's totals and orders depend on exactly these
            // values.
            var errors = new DataSet("Errors");
            var table = errors.Tables.Add("Error");
            foreach (var column in new[] { "EONERUNIDENT", "EONERUNERRORS", "Name", "City" })
                table.Columns.Add(column);
            table.Rows.Add("1", "Missing", "Anna", "Oslo");
            table.Rows.Add("2", "Missing", "Bert", "Rome");
            table.Rows.Add("3", "Missing", "Carl", "Oslo");
            table.Rows.Add("4", "Missing", "Dora", "Oslo");
            // MapId and RunNumber match the ViewErrors and trace queries, and ErrorCount matches
            // the four rows.
            var processErrors = new ProcessErrors { MapId = "WEBMAP1", RunNumber = 3, RunDate = DateTime.Now, RunUser = "webuser", ErrorCount = 4 };
            using (var writer = new StringWriter())
            {
                // Written with its schema, so the stored XML carries the column definitions as
                // well as the rows.
                errors.WriteXml(writer, XmlWriteMode.WriteSchema);
                processErrors.DataTableXml = writer.ToString();
            }
            Assert.True(processErrors.Save());
            // Read after Save, which is when the record holds the Id the grid test posts.
            ErrorsId = processErrors.Id;

            // One success and one error over two records for run 3. The trace test expects the
            // status "Run Failed" and this run as the only one listed.
            var header = new TraceHeader { MapId = "WEBMAP1", RunNumber = 3, RecordCount = 2, SuccessCount = 1, ErrorCount = 1, StartDate = DateTime.Now.AddMinutes(-1), EndDate = DateTime.Now, Username = "webuser" };
            Assert.True(header.Save());
            Assert.True(new TraceLine { TraceHeader = header, MessageId = "1001", KeyLong = "Order 1001", Message = "Record sent", Success = true }.Save());
            Assert.True(new TraceLine { TraceHeader = header, MessageId = "1002", KeyLong = "Order 1002", Message = "Customer not found", Success = false }.Save());

            // Walks up from the test output folder until it finds a folder holding stubs/WebHost.
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "WebHost")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            var app = Path.Combine(root, "lanleRa.PelroTec.Web");
            // A fresh folder for each fixture, named with a GUID, so parallel or leftover copies
            // never collide.
            _site = Path.Combine(Path.GetTempPath(), "PelroTecWeb." + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(app, "*", SearchOption.AllDirectories))
            {
                var relative = file.Substring(app.Length + 1);
                // Source, obj and project files are skipped; every other file is copied under the
                // same relative path.
                if (relative.StartsWith("src") || relative.StartsWith("obj") || relative.EndsWith(".csproj"))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_site, relative)));
                File.Copy(file, Path.Combine(_site, relative));
            }
            var bin = Path.Combine(_site, "bin");
            // Points the copy's install path at its own bin folder and its connector path at
            // bin/Connectors.
            File.WriteAllText(Path.Combine(bin, "InstallPaths.config"), new XElement("appSettings",
                new XElement("add", new XAttribute("key", "InstallPath"), new XAttribute("value", bin)),
                new XElement("add", new XAttribute("key", "ConnectorPath"), new XAttribute("value", Path.Combine(bin, "Connectors")))).ToString());
            var webConfig = XDocument.Load(Path.Combine(_site, "web.config"));
            // Single throws unless web.config holds exactly one add element whose key is
            // ConnectionString. That value is replaced by the fixture's connection.
            webConfig.Descendants("add").Single(a => (string)a.Attribute("key") == "ConnectionString").SetAttributeValue("value", connection);
            webConfig.Save(Path.Combine(_site, "web.config"));

            // Binding port 0 lets the OS choose a free port, which is read and released before the
            // host takes it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var exe = Directory.GetFiles(Path.Combine(root, "stubs", "WebHost", "bin", "Debug", "net48"), "*.exe").Single();
            // UseShellExecute is false so mono is started directly with the exe path, the site
            // root and the port.
            _webHost = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --root \"{1}\" --port {2}", exe, _site, port)) { UseShellExecute = false });
            Url = "http://127.0.0.1:" + port;
        }

        /// <summary>
        /// Each map gets its own folder, with orders.xml (one order, Id 1001) as its source and
        /// export.xml as its destination.
        /// </summary>
        private static void SaveMap(ProgramDatabaseFixture database, string id, string description)
        {
            var folder = Path.Combine(database.InstallFolder, id);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "orders.xml"), "<Orders><Order><Id>1001</Id><Customer>Smith</Customer></Order></Orders>");
            var map = new Map { Id = id, MapDescription = description, AllowAnyRun = true };
            map.DataSource = new XmlDataSource(map) { Path = Path.Combine(folder, "orders.xml") };
            DataTable table;
            // The Id column looked up below must be in map.Columns by the time the line is bound,
            // and Single throws otherwise.
            Assert.True(map.ValidateDataSource(out table, true));
            var destination = new XmlFileDestination
            {
                Map = map,
                Path = Path.Combine(folder, "export.xml"),
                XmlFormat = "<Export lanleRaXmlNodeType=\"Element\"><Sale lanleRaXmlNodeType=\"Element\"><Number lanleRaRequired=\"true\" lanleRaXmlContent=\"String\" lanleRaXmlNodeType=\"Element\" /></Sale></Export>"
            };
            map.Destination = destination;
            // Single requires the destination's XML format to yield exactly one default line; here
            // that is the Sale element.
            var line = destination.HandleGetDefaultDestinationLines().Single();
            line.Parameters = destination.HandleGetDefaultDestinationLineParameters(line);
            map.Lines.Add(line);
            // Binds the line's first parameter (Number in the format) to the source's Id column.
            line.Parameters[0].ColumnSetting = new ColumnSetting(line, map.Columns.Single(c => c.Name == "Id"));
            Assert.True(map.Save(true));
        }

        /// <summary>
        /// Does nothing if Start never ran. Otherwise it kills the host, waits for it to exit, then
        /// deletes the copied site.
        /// </summary>
        public void Dispose()
        {
            if (_webHost == null)
                return;
            if (!_webHost.HasExited)
                _webHost.Kill();
            _webHost.WaitForExit();
            Directory.Delete(_site, true);
        }
    }

    /// <summary>
    /// Sharing the ProgramDatabase collection keeps these tests from running in parallel with other
    /// classes on the same database.
    /// </summary>
    [Collection("ProgramDatabase")]
    public class WebSignInTests : IClassFixture<WebSiteFixture>
    {
        private readonly WebSiteFixture _site;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts signed out and signs in
        /// itself.
        /// </summary>
        private readonly CookieContainer _cookies = new CookieContainer();

        public WebSignInTests(ProgramDatabaseFixture database, WebSiteFixture site)
        {
            _site = site;
            site.Start(database);
        }

        // Job: sign in with the program's own user and password (a wrong one, or empty fields, which
        // the first login's user has, are refused with the login's message, as is a locked user; a user who must change the
        // password is sent to do so first, and an empty new password is refused), and out again;
        // [Authorize] pages send a signed-out user to the sign-in.
        [Fact]
        public void SignInChecksThePasswordAndSignOutEndsIt()
        {
            // A signed-out request to an [Authorize] page gets a 302 to the sign-in page, carrying
            // the return URL.
            var signedOut = Send("GET", "/Maps/Index");
            Assert.Equal(HttpStatusCode.Found, signedOut.Item1);
            Assert.StartsWith("/Account/SignIn?ReturnUrl=", signedOut.Item3);

            var refused = Send("POST", "/Account/SignIn", "email", WebSiteFixture.Email, "password", "wrong");
            Assert.Equal(HttpStatusCode.OK, refused.Item1);
            Assert.Contains("Your login failed. Please contact your system administrator.", refused.Item2);
            // An empty email and password get the same refusal as a wrong password.
            var empty = Send("POST", "/Account/SignIn", "email", "", "password", "");
            Assert.Equal(HttpStatusCode.OK, empty.Item1);
            Assert.Contains("Your login failed. Please contact your system administrator.", empty.Item2);

            // The flag is set in the database directly, so the next sign-in must detour through
            // ChangePassword.
            var user = User.GetByEmail(WebSiteFixture.Email);
            user.ChangePassAtLogon = true;
            Assert.True(user.Save());
            SignIn(WebSiteFixture.Password);
            Assert.Equal("/Account/ChangePassword", Send("GET", "/Home/Index").Item3);
            // An empty new password is refused, and the stored encrypted password is checked to be
            // still the original one.
            var unchanged = Send("POST", "/Account/ChangePassword", "current", WebSiteFixture.Password, "update", "");
            Assert.Contains("The password was not changed: you must enter a password.", unchanged.Item2);
            Assert.Equal(EncryptionHelper.EncryptText(WebSiteFixture.Password), User.GetByEmail(WebSiteFixture.Email).LoginPassword);
            // A 302 here is the accepted change; the home page then answers 200 with the user's
            // name.
            Assert.Equal(HttpStatusCode.Found, Send("POST", "/Account/ChangePassword", "current", WebSiteFixture.Password, "update", "Changed-2").Item1);
            var home = Send("GET", "/Home/Index");
            Assert.Equal(HttpStatusCode.OK, home.Item1);
            Assert.Contains("Web User", home.Item2);

            // After sign-out the session cookie no longer authorizes, so Settings redirects to the
            // sign-in page.
            Assert.Equal(HttpStatusCode.Found, Send("GET", "/Account/SignOut").Item1);
            Assert.StartsWith("/Account/SignIn", Send("GET", "/Settings/Index").Item3);
            // A successful sign-in with Changed-2 proves the change was stored. The original
            // password is then restored so the other tests' SignIn still works.
            SignIn("Changed-2");
            user = User.GetByEmail(WebSiteFixture.Email);
            user.LoginPassword = EncryptionHelper.EncryptText(WebSiteFixture.Password);
            Assert.True(user.Save());

            // a user locked a moment ago is refused, even with the right password
            user.LoginLockedDateTime = DateTime.Now;
            // Saving the lock time now makes the right password fail with the login message.
            Assert.True(user.Save());
            Assert.Contains("Your login failed. Please contact your system administrator.", Send("POST", "/Account/SignIn", "email", WebSiteFixture.Email, "password", WebSiteFixture.Password).Item2);
            // Setting the lock to 1900-01-01 releases the lock for later tests.
            user.LoginLockedDateTime = new DateTime(1900, 1, 1);
            Assert.True(user.Save());
        }

        // Job: the maps list shows the maps saved in the program database, and a map opens in the
        // setup page with its data source and destination loaded from the site's connectors.
        [Fact]
        public void MapsListShowsTheSavedMapsAndOneOpens()
        {
            SignIn();
            var list = Send("GET", "/Maps/Index");
            Assert.Equal(HttpStatusCode.OK, list.Item1);
            Assert.Contains("WEBMAP1", list.Item2);
            Assert.Contains("WEBMAP2", list.Item2);

            Assert.Equal(HttpStatusCode.OK, Send("GET", "/Setup/Edit?mapId=WEBMAP1").Item1);
            // GetMap returns JSON. The type names come from the Generic connector classes loaded
            // by the site.
            var map = Json(Send("GET", "/Setup/GetMap?mapId=WEBMAP1").Item2);
            Assert.Equal("Orders to XML file", map["mapDescription"]);
            Assert.Equal("xmldatasource", map["dataSourceType"]);
            Assert.Equal("xmlfiledestination", map["destinationType"]);
        }

        // Job: the process errors list, and its grid read a page at a time, sorted and filtered (on
        // two columns, joined as the page joins them, just the rows that match both).
        [Fact]
        public void ProcessErrorsGridReadsAPageSortedAndFiltered()
        {
            SignIn();
            var list = Send("GET", "/ProcessErrors/Index");
            Assert.Equal(HttpStatusCode.OK, list.Item1);
            Assert.Contains("Orders to XML file", list.Item2);
            Assert.Equal(HttpStatusCode.OK, Send("GET", "/ProcessErrors/ViewErrors?mapId=WEBMAP1&runNumber=3").Item1);

            var grid = Json(Send("POST", "/ProcessErrors/Get", "id", _site.ErrorsId.ToString(), "page", "1", "pageSize", "2",
                "sort", "Name-desc", "filter", "City~eq~'Oslo'").Item2);
            // Filtering City eq Oslo leaves Anna, Carl and Dora, so Total is 3. Sorted by Name
            // descending, page 1 of size 2 holds Dora, then Carl.
            Assert.Equal(3, grid["Total"]);
            // JavaScriptSerializer turns JSON arrays into ArrayList and objects into
            // Dictionary<string, object>.
            var rows = ((System.Collections.ArrayList)grid["Data"]).Cast<Dictionary<string, object>>().ToList();
            Assert.Equal(new[] { "Dora", "Carl" }, rows.Select(r => r["Name"]));

            grid = Json(Send("POST", "/ProcessErrors/Get", "id", _site.ErrorsId.ToString(), "page", "1", "pageSize", "10",
                "sort", "Name-asc", "filter", "City~contains~'Oslo'~and~Name~contains~'r'").Item2);
            Assert.Equal(2, grid["Total"]);
            // Empty entries in Data are dropped before the names are compared.
            rows = ((System.Collections.ArrayList)grid["Data"]).Cast<Dictionary<string, object>>().Where(r => r.Count > 0).ToList();
            Assert.Equal(new[] { "Carl", "Dora" }, rows.Select(r => r["Name"]));
        }

        // Job: the trace log of a map run, its lines and the runs to choose from.
        [Fact]
        public void TraceLogListsTheRunsLines()
        {
            SignIn();
            Assert.Equal(HttpStatusCode.OK, Send("GET", "/Logs/TraceLog?id=WEBMAP1&runNumber=3").Item1);
            var log = Json(Send("GET", "/Logs/GetTraceLog?id=WEBMAP1&runNumber=3").Item2);
            Assert.Equal("", log["processingError"]);
            Assert.Equal("Run Failed", log["status"]);
            // Ordering by messageid puts 1001 before 1002, whatever order the server returns.
            var lines = ((System.Collections.ArrayList)log["lines"]).Cast<Dictionary<string, object>>().OrderBy(l => l["messageid"]).ToList();
            Assert.Equal(new[] { "Record sent", "Customer not found" }, lines.Select(l => l["message"]));
            // runNumber comes back as the string "3", not a number.
            Assert.Equal("3", ((System.Collections.ArrayList)log["runs"]).Cast<Dictionary<string, object>>().Single()["runNumber"]);
        }

        // Job: a change on the settings page is saved to the user.
        [Fact]
        public void SettingsSaveTheUsersName()
        {
            SignIn();
            var user = User.GetByEmail(WebSiteFixture.Email);
            // The form names match the settings model's fields. The first name is set back to Web
            // at the end of the test.
            var saved = Send("POST", "/Settings/Index", "Id", user.Id.ToString(), "Email", WebSiteFixture.Email, "FirstName", "Webster", "LastName", "User");
            Assert.Equal(HttpStatusCode.OK, saved.Item1);
            Assert.Contains("value=\"Webster\"", Send("GET", "/Settings/Index").Item2);
            Assert.Equal("Webster", User.GetByEmail(WebSiteFixture.Email).FirstName);
            user.FirstName = "Web";
            Assert.True(user.Save());
        }

        /// <summary>
        /// A 302 is a successful sign-in; a refused one answers 200 with the message.
        /// </summary>
        private void SignIn(string password = WebSiteFixture.Password)
        {
            Assert.Equal(HttpStatusCode.Found, Send("POST", "/Account/SignIn", "email", WebSiteFixture.Email, "password", password).Item1);
        }

        private static Dictionary<string, object> Json(string text)
        {
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
        }

        // status, body and redirect location of one request, with this test's cookies
        private Tuple<HttpStatusCode, string, string> Send(string method, string path, params string[] fields)
        {
            // Fields arrive as name/value pairs and only the values are escaped; a trailing
            // unpaired name is ignored. The body is built once, before the loop, so each retry
            // sends the same bytes.
            var form = new StringBuilder();
            for (int i = 0; i + 1 < fields.Length; i += 2)
                form.AppendFormat("{0}{1}={2}", form.Length == 0 ? "" : "&", fields[i], Uri.EscapeDataString(fields[i + 1]));
            var body = Encoding.UTF8.GetBytes(form.ToString());
            // While the host is still starting and no response comes back, the request is retried
            // every 200 ms, about 20 s at most. After the 100th try the exception propagates.
            for (var tries = 0; ; tries++)
            {
                var request = (HttpWebRequest)WebRequest.Create(_site.Url + path);
                request.Method = method;
                request.CookieContainer = _cookies;
                // Redirects are not followed, so callers see the 302 and its Location header.
                request.AllowAutoRedirect = false;
                // 300000 ms, five minutes per request.
                request.Timeout = 300000;
                try
                {
                    if (method == "POST")
                    {
                        request.ContentType = "application/x-www-form-urlencoded";
                        using (var stream = request.GetRequestStream())
                            stream.Write(body, 0, body.Length);
                    }
                    using (var response = (HttpWebResponse)request.GetResponse())
                        return Tuple.Create(response.StatusCode, new StreamReader(response.GetResponseStream()).ReadToEnd(), response.Headers["Location"]);
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // Error statuses such as 500 come back as a result with their body instead of
                    // throwing.
                    var response = (HttpWebResponse)ex.Response;
                    return Tuple.Create(response.StatusCode, new StreamReader(response.GetResponseStream()).ReadToEnd(), response.Headers["Location"]);
                }
                catch (WebException) when (tries < 100)
                {
                    Thread.Sleep(200);
                }
            }
        }
    }
}
