/*
 * Stands in for a Salesforce org behind the partner/metadata/Apex SOAP stand-ins: users (the
 * login check), sessions, security profiles, object definitions (describe) and records, held in
 * memory for the process. The org is read from the JSON data file that the environment variable
 * SALESFORCESTANDIN_DATA names (e.g. stubs/SalesForce/example.json), again whenever that file or
 * the variable changes, and each call that changes the org writes it back there. Organization and
 * Profile are tables like any other, so SOQL reads them too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService
{
    public static class LocalOrg
    {
        public const string SObjectNamespace = "urn:sobject.partner.soap.sforce.com";

        public class User
        {
            public string Id, Username, Password, Token, ProfileId;
            public bool PasswordExpired;
        }

        public class Record
        {
            public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public string Get(string name) => Values.TryGetValue(name, out string value) ? value : null;
        }

        public class SObjectTable
        {
            public string Name, Label;
            public bool Custom;
            public readonly List<Field> Fields = new List<Field>();
            public readonly List<Record> Records = new List<Record>();
            private int _next;
            private readonly string _prefix;

            public SObjectTable(string name, string label)
            {
                Name = name;
                Label = label;
                // Each object here gets a key prefix of "a" and two digits taken from a hash of
                // its name, so two objects can share one, whereas in Salesforce each object type
                // has its own fixed three-character prefix.
                _prefix = ("a" + Math.Abs(name.ToLowerInvariant().GetHashCode() % 100).ToString("00")).Substring(0, 3);
                AddField("Id", name + " ID", fieldType.id).idLookup = true;
            }

            public Field Field(string name) => Fields.FirstOrDefault(f => string.Equals(f.name, name, StringComparison.OrdinalIgnoreCase));

            public Field AddField(string name, string label, fieldType type, bool externalId = false, string referenceTo = null)
            {
                var field = Field(name);
                if (field != null)
                    return field;
                field = new Field
                {
                    name = name, label = label ?? name, type = type, externalId = externalId, idLookup = externalId,
                    nillable = name != "Id", createable = name != "Id", updateable = name != "Id", nameField = name == "Name",
                    referenceTo = referenceTo == null ? null : new[] { referenceTo },
                    relationshipName = referenceTo == null ? null : (name.EndsWith("Id") ? name.Substring(0, name.Length - 2) : name.EndsWith("__c") ? name.Substring(0, name.Length - 1) + "r" : name)
                };
                Fields.Add(field);
                return field;
            }

            private void Check(IDictionary<string, string> values)
            {
                foreach (var name in values.Keys)
                {
                    var field = Field(name);
                    if (field == null)
                        throw new InvalidOperationException("INVALID_FIELD: No such column '" + name + "' on entity '" + Name + "'");
                    if (field.name == "Id" || !field.createable)
                        throw new InvalidOperationException("INVALID_FIELD_FOR_INSERT_UPDATE: Unable to create/update field: " + name);
                }
            }

            public string Insert(IDictionary<string, string> values)
            {
                Check(values);
                var record = new Record();
                string id;
                // Ids here always end in AAA, whereas in Salesforce the last three characters of
                // an 18-character Id are derived from the letter case of the first fifteen.
                do
                    id = (_prefix + "000000" + (++_next).ToString("D6")).PadRight(15, '0').Substring(0, 15) + "AAA";
                while (Records.Any(r => r.Get("Id") == id));
                record.Values["Id"] = id;
                // Values are stored as the strings given, with no check of field type, length or
                // required fields, all of which Salesforce enforces.
                foreach (var value in values)
                    record.Values[Field(value.Key).name] = value.Value;
                Records.Add(record);
                return id;
            }

            public void Update(string id, IDictionary<string, string> values, string[] fieldsToNull)
            {
                var record = Records.FirstOrDefault(r => r.Get("Id") == id);
                if (record == null)
                    throw new InvalidOperationException("ENTITY_IS_DELETED: entity is deleted or does not exist (" + id + ")");
                Check(values);
                foreach (var value in values)
                    record.Values[Field(value.Key).name] = value.Value;
                foreach (var name in fieldsToNull ?? new string[0])
                    if (Field(name) != null)
                        record.Values.Remove(Field(name).name);
            }
        }

        public static readonly List<User> Users = new List<User>();
        public static readonly Dictionary<string, User> Sessions = new Dictionary<string, User>();
        public static readonly Dictionary<string, string> Profiles = new Dictionary<string, string>();
        public static readonly Dictionary<string, object> FieldPermissions = new Dictionary<string, object>();
        public static readonly Dictionary<string, SObjectTable> Objects = new Dictionary<string, SObjectTable>(StringComparer.OrdinalIgnoreCase);
        public static readonly Dictionary<string, List<sObject>> Cursors = new Dictionary<string, List<sObject>>();
        public static string OrganizationName = "Local Org";
        public const string DataFileVariable = "SALESFORCESTANDIN_DATA";
        private static string _file;
        private static DateTime _fileTime;

        /// <summary>The data file's form: the users, the field permissions set and every object with its fields and records.</summary>
        private class OrgFile
        {
            public List<User> Users = new List<User>();
            public Dictionary<string, object> FieldPermissions = new Dictionary<string, object>();
            public List<ObjectFile> Objects = new List<ObjectFile>();
        }

        private class ObjectFile
        {
            public string Name, Label;
            public bool Custom;
            public List<Field> Fields;
            public List<Dictionary<string, string>> Records;
        }

        private static readonly JsonSerializerSettings FileSettings = new JsonSerializerSettings
        {
            Formatting = Newtonsoft.Json.Formatting.Indented, NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore,
            Converters = { new StringEnumConverter() }
        };

        static LocalOrg()
        {
            Reset();
        }

        /// <summary>Empties the org, leaving the Organization record and the Profile table.</summary>
        public static void Reset()
        {
            Users.Clear(); Sessions.Clear(); Profiles.Clear(); FieldPermissions.Clear(); Objects.Clear(); Cursors.Clear();
            var organization = AddObject("Organization", "Organization");
            organization.AddField("Name", "Name", fieldType.@string);
            organization.AddField("OrganizationType", "Edition", fieldType.picklist);
            // The Organization record here always has this fixed Id and edition, whatever the data
            // file's users or objects are.
            organization.Records.Add(new Record { Values = { { "Id", "00D000000000001AAA" }, { "Name", OrganizationName }, { "OrganizationType", "Developer Edition" } } });
            AddObject("Profile", "Profile").AddField("Name", "Name", fieldType.@string);
        }

        /// <summary>Reads the org from the data file SALESFORCESTANDIN_DATA names when another file is named or the file changed since.</summary>
        public static void Refresh()
        {
            string file = Environment.GetEnvironmentVariable(DataFileVariable);
            if (string.IsNullOrEmpty(file) || (file == _file && File.GetLastWriteTimeUtc(file) == _fileTime))
                return;
            var data = JsonConvert.DeserializeObject<OrgFile>(File.ReadAllText(file), FileSettings);
            Reset();
            Objects.Clear();
            Users.AddRange(data.Users);
            foreach (var permission in data.FieldPermissions)
                FieldPermissions[permission.Key] = permission.Value;
            foreach (var o in data.Objects)
            {
                var table = AddObject(o.Name, o.Label);
                table.Custom = o.Custom;
                table.Fields.Clear();
                table.Fields.AddRange(o.Fields);
                foreach (var values in o.Records)
                {
                    var record = new Record();
                    foreach (var value in values)
                        record.Values[value.Key] = value.Value;
                    table.Records.Add(record);
                }
            }
            foreach (var profile in Objects["Profile"].Records)
                Profiles[profile.Get("Id")] = profile.Get("Name");
            OrganizationName = Objects["Organization"].Records[0].Get("Name");
            _file = file;
            _fileTime = File.GetLastWriteTimeUtc(file);
        }

        /// <summary>Writes the org back to the data file it was read from.</summary>
        public static void Save()
        {
            if (_file == null)
                return;
            var data = new OrgFile { Users = Users, FieldPermissions = FieldPermissions };
            data.Objects.AddRange(Objects.Values.Select(o => new ObjectFile { Name = o.Name, Label = o.Label, Custom = o.Custom, Fields = o.Fields, Records = o.Records.Select(r => r.Values).ToList() }));
            File.WriteAllText(_file, JsonConvert.SerializeObject(data, FileSettings));
            _fileTime = File.GetLastWriteTimeUtc(_file);
        }

        public static SObjectTable AddObject(string name, string label)
        {
            if (!Objects.TryGetValue(name, out SObjectTable table))
                Objects[name] = table = new SObjectTable(name, label);
            return table;
        }

        public static SObjectTable Table(string name)
        {
            if (name == null || !Objects.TryGetValue(name, out SObjectTable table))
                throw new SoapException("INVALID_TYPE: sObject type '" + name + "' is not supported.", SoapException.ClientFaultCode);
            return table;
        }

        public static User CheckSession(string sessionId)
        {
            Refresh();
            // Sessions here never expire. Any Id in Sessions passes until Reset clears it, unlike
            // Salesforce, where sessions time out.
            if (sessionId == null || !Sessions.TryGetValue(sessionId, out User user))
                throw new SoapException("INVALID_SESSION_ID: Invalid Session ID found in SessionHeader: Illegal Session", SoapException.ClientFaultCode);
            return user;
        }

        /// <summary>The value of path on record: a field, or Relationship.Field through a reference field.</summary>
        public static string Resolve(SObjectTable table, Record record, string path)
        {
            int dot = path.IndexOf('.');
            if (dot < 0)
            {
                if (table.Field(path) == null)
                    throw new InvalidOperationException("INVALID_FIELD: No such column '" + path + "' on entity '" + table.Name + "'");
                return record.Get(path);
            }
            var reference = table.Fields.FirstOrDefault(f => f.referenceTo != null && string.Equals(f.relationshipName, path.Substring(0, dot), StringComparison.OrdinalIgnoreCase));
            // a field may be named after the queried object itself: Account.Name from Account
            if (reference == null && string.Equals(path.Substring(0, dot), table.Name, StringComparison.OrdinalIgnoreCase))
                return Resolve(table, record, path.Substring(dot + 1));
            if (reference == null)
                throw new InvalidOperationException("INVALID_FIELD: Didn't understand relationship '" + path.Substring(0, dot) + "' on entity '" + table.Name + "'");
            var parent = Table(reference.referenceTo[0]);
            var parentRecord = parent.Records.FirstOrDefault(r => r.Get("Id") == record.Get(reference.name));
            return parentRecord == null ? null : Resolve(parent, parentRecord, path.Substring(dot + 1));
        }

        public static sObject ToSObject(string type, Record record, List<string> fields)
        {
            var document = new XmlDocument();
            var table = Table(type);
            var elements = new List<XmlElement>();
            foreach (var path in fields)
            {
                string[] parts = path.Split('.');
                var element = document.CreateElement("sf", parts.Last(), SObjectNamespace);
                string value = Resolve(table, record, path);
                if (value == null)
                    element.SetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
                else
                    element.InnerText = value;
                // Relationship.Field comes back nested in the related object's element
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    var parent = document.CreateElement("sf", parts[i], SObjectNamespace);
                    parent.AppendChild(element);
                    element = parent;
                }
                elements.Add(element);
            }
            return new sObject { type = table.Name, Id = record.Get("Id"), Any = elements.ToArray() };
        }

        /// <summary>The field values an sObject carries (nil elements give null).</summary>
        public static Dictionary<string, string> Values(sObject o)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var element in o.Any ?? new XmlElement[0])
            {
                if (element == null || element.LocalName == "Id")
                    continue;
                values[element.LocalName] = element.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true" ? null : element.InnerText;
            }
            return values;
        }

        public static Error[] Errors(Exception e)
        {
            string message = e.Message;
            int colon = message.IndexOf(": ", StringComparison.Ordinal);
            StatusCode code;
            if (colon < 0 || !Enum.TryParse(message.Substring(0, colon), out code))
                return new[] { new Error { statusCode = StatusCode.UNKNOWN_EXCEPTION, message = message } };
            return new[] { new Error { statusCode = code, message = message.Substring(colon + 2) } };
        }
    }
}
