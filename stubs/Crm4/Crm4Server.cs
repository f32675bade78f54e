/*
 * Stands in for a CRM 4.0 server as its web services (CrmService, MetadataService,
 * CrmDiscoveryService, proxies in CrmWebServices.cs) reach it: the organizations it hosts, each an
 * in-memory organization of stubs/Crm with the users who may sign in to it, found by organization
 * name. They are read from the JSON data file that the environment variable CRM4STANDIN_DATA names
 * (e.g. stubs/Crm4/example.json), again whenever that file or the variable changes, and written back
 * there after each change the services make (a record's createdon and modifiedon are set anew when
 * the file is read). A call whose network credentials (domain, user name and password) are not
 * those of one of the organization's users is refused as IIS refuses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrmStub
{
    public static class Crm4Server
    {
        public const string DataFileVariable = "CRM4STANDIN_DATA";
        static readonly Dictionary<string, OrganizationFile> Organizations = new Dictionary<string, OrganizationFile>(StringComparer.OrdinalIgnoreCase);
        static string file;
        static DateTime fileTime;

        public class User { public string Domain, UserName, Password; }

        /// <summary>An entity's definition in the data file: its primary name attribute and its other attributes with their types (String, Money, Picklist ...).</summary>
        class EntityFile
        {
            public string PrimaryName;
            public bool DuplicateDetection;
            public Dictionary<string, string> Attributes = new Dictionary<string, string>();
        }

        /// <summary>An organization in the data file: its users, entities and records (each its Id and attribute values).</summary>
        class OrganizationFile
        {
            public List<User> Users = new List<User>();
            public Dictionary<string, EntityFile> Entities = new Dictionary<string, EntityFile>();
            public Dictionary<string, List<Dictionary<string, JToken>>> Records = new Dictionary<string, List<Dictionary<string, JToken>>>();
            [JsonIgnore] public OrganizationService Service;
        }

        /// <summary>The organizations that the credentials sign in to; refused when they sign in to none.</summary>
        public static string[] Names(ICredentials credentials)
        {
            lock (Organizations)
            {
                Refresh();
                string[] names = Organizations.Where(o => SignsIn(o.Value, credentials)).Select(o => o.Key).ToArray();
                if (names.Length == 0) throw Unauthorized();
                return names;
            }
        }

        public static IOrganizationService Organization(string name, ICredentials credentials)
        {
            lock (Organizations)
            {
                Refresh();
                OrganizationFile organization;
                if (name == null || !Organizations.TryGetValue(name, out organization))
                    throw new InvalidOperationException("The organization " + name + " does not exist on this server.");
                if (!SignsIn(organization, credentials)) throw Unauthorized();
                return organization.Service;
            }
        }

        static bool SignsIn(OrganizationFile organization, ICredentials credentials)
        {
            NetworkCredential credential = credentials == null ? null : credentials.GetCredential(new Uri("http://127.0.0.1/"), "NTLM");
            return credential != null && organization.Users.Any(u => string.Equals(u.Domain ?? "", credential.Domain ?? "", StringComparison.OrdinalIgnoreCase)
                && string.Equals(u.UserName, credential.UserName, StringComparison.OrdinalIgnoreCase) && u.Password == credential.Password);
        }

        static WebException Unauthorized()
        {
            return new WebException("The request failed with HTTP status 401: Unauthorized.", WebExceptionStatus.ProtocolError);
        }

        /// <summary>Reads the organizations from the data file CRM4STANDIN_DATA names when another file is named or the file changed since.</summary>
        static void Refresh()
        {
            string path = Environment.GetEnvironmentVariable(DataFileVariable);
            if (string.IsNullOrEmpty(path) || (path == file && File.GetLastWriteTimeUtc(path) == fileTime)) return;
            Organizations.Clear();
            foreach (var organization in JsonConvert.DeserializeObject<Dictionary<string, OrganizationFile>>(File.ReadAllText(path)))
            {
                var service = organization.Value.Service = new OrganizationService();
                foreach (var entity in organization.Value.Entities)
                {
                    service.DefineEntity(entity.Key, entity.Value.PrimaryName).IsDuplicateDetectionEnabled = new BooleanManagedProperty(entity.Value.DuplicateDetection);
                    foreach (var attribute in entity.Value.Attributes)
                    {
                        var metadata = (AttributeMetadata)Activator.CreateInstance(typeof(AttributeMetadata).Assembly.GetType(typeof(AttributeMetadata).Namespace + "." + attribute.Value + "AttributeMetadata", true));
                        metadata.LogicalName = metadata.SchemaName = attribute.Key;
                        service.Execute(new CreateAttributeRequest { EntityName = entity.Key, Attribute = metadata });
                    }
                }
                foreach (var table in organization.Value.Records)
                    foreach (var values in table.Value)
                    {
                        var record = new Entity(table.Key) { Id = values.ContainsKey("Id") ? (Guid)values["Id"] : Guid.Empty };
                        foreach (var value in values.Where(v => v.Key != "Id")) record[value.Key] = Value(value.Value);
                        service.Create(record);
                    }
                Organizations[organization.Key] = organization.Value;
            }
            file = path;
            fileTime = File.GetLastWriteTimeUtc(path);
        }

        /// <summary>Writes the organizations back to the data file they were read from.</summary>
        public static void Save()
        {
            lock (Organizations)
            {
                if (file == null) return;
                foreach (OrganizationFile organization in Organizations.Values)
                {
                    var entities = ((RetrieveAllEntitiesResponse)organization.Service.Execute(new RetrieveAllEntitiesRequest())).EntityMetadata;
                    organization.Entities = entities.ToDictionary(e => e.LogicalName, e => new EntityFile
                    {
                        PrimaryName = e.PrimaryNameAttribute,
                        DuplicateDetection = e.IsDuplicateDetectionEnabled != null && e.IsDuplicateDetectionEnabled.Value,
                        Attributes = e.Attributes.Where(a => a.IsPrimaryId != true && a.IsPrimaryName != true).ToDictionary(a => a.LogicalName, a => a.GetType().Name.Replace("AttributeMetadata", ""))
                    });
                    organization.Records = entities.ToDictionary(e => e.LogicalName, e => organization.Service.Records(e.LogicalName).Select(r =>
                    {
                        var values = new Dictionary<string, JToken> { { "Id", r.Id } };
                        foreach (var attribute in r.Attributes.Where(a => a.Key != e.PrimaryIdAttribute)) values[attribute.Key] = Json(attribute.Value);
                        return values;
                    }).ToList());
                }
                File.WriteAllText(file, JsonConvert.SerializeObject(Organizations, Formatting.Indented));
                fileTime = File.GetLastWriteTimeUtc(file);
            }
        }

        /// <summary>A value as the data file writes it: option set values, money, references and ids as {"Option": n}, {"Money": n}, {"Reference": entity, "Id": id}, {"Guid": id}.</summary>
        static JToken Json(object value)
        {
            if (value is OptionSetValue) return new JObject { { "Option", ((OptionSetValue)value).Value } };
            if (value is Money) return new JObject { { "Money", ((Money)value).Value } };
            if (value is EntityReference) return new JObject { { "Reference", ((EntityReference)value).LogicalName }, { "Id", ((EntityReference)value).Id } };
            if (value is Guid) return new JObject { { "Guid", (Guid)value } };
            return value == null ? JValue.CreateNull() : JToken.FromObject(value);
        }

        static object Value(JToken token)
        {
            var value = token as JObject;
            if (value == null) return token.Type == JTokenType.Integer ? (int)token : token.Type == JTokenType.Float ? (decimal)token : ((JValue)token).Value;
            if (value["Option"] != null) return new OptionSetValue((int)value["Option"]);
            if (value["Money"] != null) return new Money((decimal)value["Money"]);
            if (value["Reference"] != null) return new EntityReference((string)value["Reference"], (Guid)value["Id"]);
            return (Guid)value["Guid"];
        }
    }
}
