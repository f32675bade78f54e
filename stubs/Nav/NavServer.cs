/*
 * Stands in for the Dynamics NAV SOAP web services on 127.0.0.1, over companies kept in memory.
 * Under any base path (e.g. /DynamicsNAV/WS) it serves:
 *   GET  {base}/Services                   the services list (disco), one contractRef per page
 *   POST {base}/SystemService              SystemService.Companies
 *   GET  {base}[/{company}]/Page/{page}    the page's WSDL (document/literal, as NAV writes it)
 *   POST {base}/{company}/Page/{page}      Read, ReadMultiple, Create, Update, Delete, IsUpdated
 * A page has fields (Text, Code, Decimal, Integer, Boolean, Date, Option) and key fields; each
 * record carries a Key (its id and version). ReadMultiple filters take NAV criteria: a|b, a..b,
 * <>a, * wildcards. Pages have no sub-pages (lines). Data comes from a file or from code:
 *   <Nav><Page Name="Customer"><Field Name="No" Key="true" /><Field Name="Balance" Type="Decimal" /></Page>
 *        <Company Name="CRONUS"><Customer No="C1" Balance="10" /></Company></Nav>
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace NavStandIn
{
    public class NavPage
    {
        public string Name;
        /// <summary>Field name, type and (Option) the option values, in page order.</summary>
        public readonly List<Tuple<string, string, string[]>> Fields = new List<Tuple<string, string, string[]>>();
        public readonly List<string> KeyFields = new List<string>();

        public string Namespace
        {
            get { return "urn:microsoft-dynamics-schemas/page/" + Name.ToLowerInvariant(); }
        }

        public string TypeOf(string field)
        {
            return Fields.Where(f => f.Item1 == field).Select(f => f.Item2).FirstOrDefault();
        }
    }

    public class NavServer : IDisposable
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SystemNamespace = "urn:microsoft-dynamics-schemas/nav/system/";
        public readonly Dictionary<string, NavPage> Pages = new Dictionary<string, NavPage>();
        /// <summary>company -> page -> records (field -> text, with "Key")</summary>
        public readonly Dictionary<string, Dictionary<string, List<Dictionary<string, string>>>> Companies =
            new Dictionary<string, Dictionary<string, List<Dictionary<string, string>>>>();
        private readonly HttpListener _listener = new HttpListener();
        private int _nextId;

        public NavServer(int port)
        {
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        /// <summary>Reads pages and companies from the data file's form (see the top of this file).</summary>
        public void Load(XElement data)
        {
            foreach (var element in data.Elements("Page"))
            {
                var page = new NavPage { Name = (string)element.Attribute("Name") };
                foreach (var field in element.Elements("Field"))
                {
                    var name = (string)field.Attribute("Name");
                    page.Fields.Add(Tuple.Create(name, (string)field.Attribute("Type") ?? "Text", ((string)field.Attribute("Options") ?? string.Empty).Split(',')));
                    if ((bool?)field.Attribute("Key") == true)
                        page.KeyFields.Add(name);
                }
                Pages[page.Name] = page;
            }
            foreach (var element in data.Elements("Company"))
            {
                var company = Company((string)element.Attribute("Name"));
                foreach (var record in element.Elements())
                    Insert(company, record.Name.LocalName, record.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value));
            }
        }

        public Dictionary<string, List<Dictionary<string, string>>> Company(string name)
        {
            if (!Companies.ContainsKey(name))
                Companies[name] = new Dictionary<string, List<Dictionary<string, string>>>();
            return Companies[name];
        }

        public List<Dictionary<string, string>> Records(string company, string page)
        {
            var records = Company(company);
            if (!records.ContainsKey(page))
                records[page] = new List<Dictionary<string, string>>();
            return records[page];
        }

        private Dictionary<string, string> Insert(Dictionary<string, List<Dictionary<string, string>>> company, string page, Dictionary<string, string> values)
        {
            if (!company.ContainsKey(page))
                company[page] = new List<Dictionary<string, string>>();
            var record = Pages[page].Fields.Where(f => values.ContainsKey(f.Item1)).ToDictionary(f => f.Item1, f => values[f.Item1]);
            // Keys here are a running id and a version joined by a semicolon, for example "7;1"
            // for the seventh record inserted. Update raises the version by one. Keys from NAV
            // itself are opaque strings instead.
            record["Key"] = string.Format("{0};1", Interlocked.Increment(ref _nextId));
            company[page].Add(record);
            return record;
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                var status = 200;
                string answer;
                try
                {
                    lock (Companies)
                        answer = Answer(context.Request);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = Envelope(new XElement(XName.Get("Fault", Soap), new XElement("faultcode", "a:Microsoft.Dynamics.Nav.Service.WebServices.ServiceBrokerException"),
                        new XElement("faultstring", ex.Message)));
                }
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(HttpListenerRequest request)
        {
            var path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimEnd('/');
            var address = request.Url.GetLeftPart(UriPartial.Path);
            var pageAt = path.IndexOf("/Page/", StringComparison.Ordinal);
            if (request.HttpMethod == "GET" && path.EndsWith("/Services"))
            {
                var root = address.Substring(0, address.Length - "/Services".Length);
                XNamespace disco = "http://schemas.xmlsoap.org/disco/", scl = "http://schemas.xmlsoap.org/disco/scl/";
                return new XElement(disco + "discovery", Pages.Keys.Select(p => root + "/Page/" + p).Concat(new[] { root + "/SystemService" })
                    .Select(r => new XElement(scl + "contractRef", new XAttribute("ref", r), new XAttribute("docRef", r)))).ToString();
            }
            if (pageAt < 0 && !path.EndsWith("/SystemService"))
                throw new Exception("No service at " + path);
            var page = pageAt < 0 ? null : Pages[path.Substring(pageAt + "/Page/".Length)];
            if (request.HttpMethod == "GET" && page != null)
                return Wsdl(page, address);

            XElement call;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                call = XElement.Parse(reader.ReadToEnd()).Element(XName.Get("Body", Soap)).Elements().First();
            if (page == null)
                return Envelope(new XElement(XName.Get("Companies_Result", SystemNamespace),
                    Companies.Keys.Select(c => new XElement(XName.Get("return_value", SystemNamespace), c))));

            var before = path.Substring(0, pageAt);
            var records = Records(before.Substring(before.LastIndexOf('/') + 1), page.Name);
            XNamespace ns = page.Namespace;
            var operation = call.Name.LocalName;
            object result;
            switch (operation)
            {
                case "Read":
                    result = Write(page, records.FirstOrDefault(r => page.KeyFields.All(k => Value(r, k) == ((string)call.Element(ns + k) ?? string.Empty))));
                    break;
                case "ReadMultiple":
                    var filters = call.Elements(ns + "filter").Select(f => Tuple.Create((string)f.Element(ns + "Field"), (string)f.Element(ns + "Criteria") ?? string.Empty)).ToList();
                    IEnumerable<Dictionary<string, string>> found = records.Where(r => filters.All(f => Matches(page, f.Item1, Value(r, f.Item1), f.Item2)))
                        .OrderBy(r => string.Join("\u0001", page.KeyFields.Select(k => Value(r, k))), StringComparer.Ordinal);
                    var bookmark = (string)call.Element(ns + "bookmarkKey");
                    if (!string.IsNullOrEmpty(bookmark))
                        found = found.SkipWhile(r => r["Key"] != bookmark).Skip(1);
                    var size = (int?)call.Element(ns + "setSize") ?? 0;
                    result = new XElement(ns + "ReadMultiple_Result", (size > 0 ? found.Take(size) : found).Select(r => Write(page, r)));
                    break;
                case "Create":
                    // Create stores only the fields sent, as text, and checks only the key fields
                    // for a duplicate. No triggers run, no default values are filled, and Code
                    // fields keep their case. NAV would run the page's and table's insert and
                    // validation logic and store Code values in upper case.
                    var values = Read(page, call.Element(ns + page.Name));
                    if (records.Any(r => page.KeyFields.All(k => Value(r, k) == Value(values, k))))
                        throw new Exception(string.Format("The record in table {0} already exists. Identification fields and values: {1}", page.Name,
                            string.Join(",", page.KeyFields.Select(k => string.Format("{0}='{1}'", k, Value(values, k))))));
                    result = Write(page, Insert(Company(before.Substring(before.LastIndexOf('/') + 1)), page.Name, values));
                    break;
                case "Update":
                    var changes = Read(page, call.Element(ns + page.Name));
                    var record = Find(records, changes.ContainsKey("Key") ? changes["Key"] : string.Empty);
                    if (record["Key"] != changes["Key"])
                        throw new Exception(string.Format("Another user has modified the record for this {0} after you retrieved it from the database.", page.Name));
                    // Values are copied as sent, with no type check or field validation, so a
                    // Decimal or Date field accepts any text here. NAV would reject such a value.
                    foreach (var change in changes.Where(c => c.Key != "Key"))
                        record[change.Key] = change.Value;
                    record["Key"] = record["Key"].Split(';')[0] + ";" + (int.Parse(record["Key"].Split(';')[1]) + 1);
                    result = Write(page, record);
                    break;
                case "Delete":
                    result = new XElement(ns + "Delete_Result", records.Remove(Find(records, (string)call.Element(ns + "Key"))));
                    break;
                case "IsUpdated":
                    var key = (string)call.Element(ns + "Key");
                    result = new XElement(ns + "IsUpdated_Result", Find(records, key)["Key"] != key);
                    break;
                default:
                    throw new Exception("Unknown operation " + operation);
            }
            return Envelope(new XElement(ns + (operation + "_Result"), result));
        }

        private static string Value(Dictionary<string, string> record, string field)
        {
            string value;
            return record.TryGetValue(field, out value) ? value : string.Empty;
        }

        private static Dictionary<string, string> Find(List<Dictionary<string, string>> records, string key)
        {
            var id = (key ?? string.Empty).Split(';')[0];
            var record = records.FirstOrDefault(r => r["Key"].Split(';')[0] == id);
            if (record == null)
                throw new Exception("The record does not exist.");
            return record;
        }

        private static Dictionary<string, string> Read(NavPage page, XElement element)
        {
            return element.Elements().Where(e => e.Name.LocalName == "Key" || page.TypeOf(e.Name.LocalName) != null).ToDictionary(e => e.Name.LocalName, e => e.Value);
        }

        private static XElement Write(NavPage page, Dictionary<string, string> record)
        {
            XNamespace ns = page.Namespace;
            if (record == null)
                return null;
            return new XElement(ns + page.Name, new XElement(ns + "Key", record["Key"]),
                page.Fields.Where(f => record.ContainsKey(f.Item1)).Select(f => new XElement(ns + f.Item1, record[f.Item1])));
        }

        /// <summary>NAV filter criteria on one field: alternatives a|b, ranges a..b, &lt;&gt;a, * wildcards.</summary>
        private static bool Matches(NavPage page, string field, string value, string criteria)
        {
            var type = page.TypeOf(field);
            Func<string, string, int> compare = (a, b) =>
            {
                decimal x, y;
                if ((type == "Decimal" || type == "Integer") && decimal.TryParse(a, NumberStyles.Any, CultureInfo.InvariantCulture, out x)
                    && decimal.TryParse(b, NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                    return x.CompareTo(y);
                return string.CompareOrdinal(a, b);
            };
            // Only the |, .., <> and * forms are handled here, unlike NAV, which also reads &, <,
            // >, <=, >=, @ and parentheses. A part such as "<5" falls through to the exact
            // comparison below, so it matches only a value that is the literal text "<5".
            return criteria.Split('|').Any(part =>
            {
                var range = part.IndexOf("..", StringComparison.Ordinal);
                if (range >= 0)
                    return (range == 0 || compare(value, part.Substring(0, range)) >= 0)
                        && (range + 2 == part.Length || compare(value, part.Substring(range + 2)) <= 0);
                if (part.StartsWith("<>"))
                    return compare(value, part.Substring(2)) != 0;
                if (part.Contains("*"))
                    return Regex.IsMatch(value, "^" + Regex.Escape(part).Replace("\\*", ".*") + "$");
                return compare(value, part) == 0;
            });
        }

        private static string Envelope(XElement body)
        {
            return new XElement(XName.Get("Envelope", Soap), new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(XName.Get("Body", Soap), body)).ToString(SaveOptions.DisableFormatting);
        }

        private static string Wsdl(NavPage page, string address)
        {
            XNamespace wsdl = "http://schemas.xmlsoap.org/wsdl/", soap = "http://schemas.xmlsoap.org/wsdl/soap/", xsd = "http://www.w3.org/2001/XMLSchema";
            var tns = page.Namespace;
            Func<string, IEnumerable<object>, XElement> sequence = (name, elements) =>
                new XElement(xsd + "element", new XAttribute("name", name), new XElement(xsd + "complexType", new XElement(xsd + "sequence", elements)));
            Func<string, string, int, string, XElement> element = (name, type, min, max) =>
                new XElement(xsd + "element", new XAttribute("minOccurs", min), new XAttribute("maxOccurs", max), new XAttribute("name", name), new XAttribute("type", type));
            Func<string, IEnumerable<string>, XElement> enumeration = (name, values) =>
                new XElement(xsd + "simpleType", new XAttribute("name", name), new XElement(xsd + "restriction", new XAttribute("base", "xsd:string"),
                    values.Select(v => new XElement(xsd + "enumeration", new XAttribute("value", v)))));
            var types = new Dictionary<string, string> { { "Text", "xsd:string" }, { "Code", "xsd:string" }, { "Decimal", "xsd:decimal" }, { "Integer", "xsd:int" }, { "Boolean", "xsd:boolean" }, { "Date", "xsd:date" } };
            var record = element(page.Name, "tns:" + page.Name, 1, "1");
            // Only these six operations are described and served. A page's WSDL from NAV also has
            // others, such as CreateMultiple, UpdateMultiple and ReadByRecId.
            var operations = new Dictionary<string, Tuple<object[], object[]>>
            {
                { "Read", Tuple.Create(page.KeyFields.Select(k => (object)element(k, "xsd:string", 1, "1")).ToArray(), new object[] { element(page.Name, "tns:" + page.Name, 0, "1") }) },
                { "ReadMultiple", Tuple.Create(new object[] { element("filter", "tns:" + page.Name + "_Filter", 1, "unbounded"), element("bookmarkKey", "xsd:string", 0, "1"), element("setSize", "xsd:int", 1, "1") },
                    new object[] { element("ReadMultiple_Result", "tns:" + page.Name + "_List", 0, "1") }) },
                { "Create", Tuple.Create(new object[] { record }, new object[] { record }) },
                { "Update", Tuple.Create(new object[] { record }, new object[] { record }) },
                { "Delete", Tuple.Create(new object[] { element("Key", "xsd:string", 1, "1") }, new object[] { element("Delete_Result", "xsd:boolean", 1, "1") }) },
                { "IsUpdated", Tuple.Create(new object[] { element("Key", "xsd:string", 1, "1") }, new object[] { element("IsUpdated_Result", "xsd:boolean", 1, "1") }) }
            };
            var schema = new XElement(xsd + "schema", new XAttribute(XNamespace.Xmlns + "xsd", xsd), new XAttribute(XNamespace.Xmlns + "tns", tns),
                new XAttribute("elementFormDefault", "qualified"), new XAttribute("targetNamespace", tns),
                page.Fields.Where(f => f.Item2 == "Option").Select(f => enumeration(f.Item1, f.Item3)),
                new XElement(xsd + "complexType", new XAttribute("name", page.Name), new XElement(xsd + "sequence", element("Key", "xsd:string", 0, "1"),
                    page.Fields.Select(f => element(f.Item1, f.Item2 == "Option" ? "tns:" + f.Item1 : types[f.Item2], 0, "1")))),
                new XElement(xsd + "complexType", new XAttribute("name", page.Name + "_List"), new XElement(xsd + "sequence", element(page.Name, "tns:" + page.Name, 1, "unbounded"))),
                enumeration(page.Name + "_Fields", page.Fields.Select(f => f.Item1)),
                new XElement(xsd + "complexType", new XAttribute("name", page.Name + "_Filter"), new XElement(xsd + "sequence",
                    element("Field", "tns:" + page.Name + "_Fields", 1, "1"), element("Criteria", "xsd:string", 1, "1"))),
                operations.SelectMany(o => new[] { sequence(o.Key, o.Value.Item1), sequence(o.Key + "_Result", o.Value.Item2) }));
            return new XElement(wsdl + "definitions", new XAttribute(XNamespace.Xmlns + "soap", soap), new XAttribute(XNamespace.Xmlns + "tns", tns), new XAttribute("targetNamespace", tns),
                new XElement(wsdl + "types", schema),
                operations.Keys.SelectMany(o => new[] { o, o + "_Result" }).Select(m => new XElement(wsdl + "message", new XAttribute("name", m),
                    new XElement(wsdl + "part", new XAttribute("name", "parameters"), new XAttribute("element", "tns:" + m)))),
                new XElement(wsdl + "portType", new XAttribute("name", page.Name + "_Port"), operations.Keys.Select(o => new XElement(wsdl + "operation", new XAttribute("name", o),
                    new XElement(wsdl + "input", new XAttribute("name", o), new XAttribute("message", "tns:" + o)),
                    new XElement(wsdl + "output", new XAttribute("name", o + "_Result"), new XAttribute("message", "tns:" + o + "_Result"))))),
                new XElement(wsdl + "binding", new XAttribute("name", page.Name + "_Binding"), new XAttribute("type", "tns:" + page.Name + "_Port"),
                    new XElement(soap + "binding", new XAttribute("transport", "http://schemas.xmlsoap.org/soap/http")),
                    operations.Keys.Select(o => new XElement(wsdl + "operation", new XAttribute("name", o),
                        new XElement(soap + "operation", new XAttribute("soapAction", tns + ":" + o), new XAttribute("style", "document")),
                        new XElement(wsdl + "input", new XAttribute("name", o), new XElement(soap + "body", new XAttribute("use", "literal"))),
                        new XElement(wsdl + "output", new XAttribute("name", o + "_Result"), new XElement(soap + "body", new XAttribute("use", "literal")))))),
                new XElement(wsdl + "service", new XAttribute("name", page.Name + "_Service"), new XElement(wsdl + "port", new XAttribute("name", page.Name + "_Port"),
                    new XAttribute("binding", "tns:" + page.Name + "_Binding"), new XElement(soap + "address", new XAttribute("location", address))))).ToString();
        }
    }
}
