/*
 * Stands in for the Salesforce SOAP partner API proxy (namespace SalesForceEnterpriseService, a web
 * reference the first commit lacks beyond a few enums), written from the connector's calls:
 * login, getUserInfo, describeGlobal/describeSObject, query/queryMore, create, update, upsert and
 * delete. The work is done on the local org (LocalOrg.cs): a login must match a user registered
 * there (password followed by security token) and every other call needs the session id it gave;
 * create, update, upsert and delete write the org back to its data file.
 * Records travel as partner-API sObjects: type, Id and one XmlElement per field in Any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;

namespace lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService
{
    public class SessionHeader { public string sessionId { get; set; } }
    public class QueryOptions { public int batchSize { get; set; } public bool batchSizeSpecified { get; set; } }

    public enum fieldType { @string, picklist, multipicklist, combobox, reference, base64, boolean, currency, textarea, @int, @double, percent, phone, id, date, datetime, time, url, email, encryptedstring, datacategorygroupreference, location, address, anyType, complexvalue, @long }

    public class sObject
    {
        public string type { get; set; }
        public string[] fieldsToNull { get; set; }
        public string Id { get; set; }
        public XmlElement[] Any { get; set; }
    }

    public class QueryResult
    {
        public bool done { get; set; }
        public string queryLocator { get; set; }
        public sObject[] records { get; set; }
        public int size { get; set; }
    }

    public class PicklistEntry { public bool active { get; set; } public string label { get; set; } public string value { get; set; } public bool defaultValue { get; set; } }

    public enum StatusCode { UNKNOWN_EXCEPTION, DUPLICATE_EXTERNAL_ID, ENTITY_IS_DELETED, FIELD_INTEGRITY_EXCEPTION, INVALID_CROSS_REFERENCE_KEY, INVALID_FIELD, INVALID_FIELD_FOR_INSERT_UPDATE, INVALID_TYPE, REQUIRED_FIELD_MISSING }

    public class Field
    {
        internal object Source;
        public string name { get; set; }
        public string label { get; set; }
        public fieldType type { get; set; }
        public bool externalId { get; set; }
        public bool idLookup { get; set; }
        public bool nillable { get; set; }
        public bool updateable { get; set; }
        public bool createable { get; set; }
        public bool calculated { get; set; }
        public bool nameField { get; set; }
        public bool defaultedOnCreate { get; set; }
        public int length { get; set; }
        public string relationshipName { get; set; }
        public string[] referenceTo { get; set; }
        public PicklistEntry[] picklistValues { get; set; }
    }

    public class ChildRelationship
    {
        public string childSObject { get; set; }
        public string field { get; set; }
        public string relationshipName { get; set; }
    }

    public class DescribeSObjectResult
    {
        public string name { get; set; }
        public string label { get; set; }
        public bool createable { get; set; }
        public bool updateable { get; set; }
        public bool deletable { get; set; }
        public bool queryable { get; set; }
        public bool custom { get; set; }
        public Field[] fields { get; set; }
        public ChildRelationship[] childRelationships { get; set; }
    }

    public class DescribeGlobalSObjectResult
    {
        public string name { get; set; }
        public string label { get; set; }
        public bool createable { get; set; }
        public bool updateable { get; set; }
        public bool deletable { get; set; }
        public bool queryable { get; set; }
        public bool triggerable { get; set; }
        public bool custom { get; set; }
    }

    public class DescribeGlobalResult { public DescribeGlobalSObjectResult[] sobjects { get; set; } }

    public class LoginResult
    {
        public string sessionId { get; set; }
        public string serverUrl { get; set; }
        public bool passwordExpired { get; set; }
        public string userId { get; set; }
    }

    public class GetUserInfoResult
    {
        public string userId { get; set; }
        public string userName { get; set; }
        public string profileId { get; set; }
        public string organizationId { get; set; }
        public string organizationName { get; set; }
    }

    public class ExtendedErrorDetails { public string extendedErrorCode { get; set; } public XmlElement[] Any { get; set; } }

    public class Error
    {
        public string message { get; set; }
        public StatusCode statusCode { get; set; }
        public string[] fields { get; set; }
        public ExtendedErrorDetails[] extendedErrorDetails { get; set; }
    }

    public class SaveResult { public string id { get; set; } public bool success { get; set; } public Error[] errors { get; set; } }
    public class UpsertResult { public string id { get; set; } public bool created { get; set; } public bool success { get; set; } public Error[] errors { get; set; } }
    public class DeleteResult { public string id { get; set; } public bool success { get; set; } public Error[] errors { get; set; } }

    public class SforceService : IDisposable
    {
        public string Url { get; set; }
        /// <summary>
        /// Timeout is stored but never read, since no call here goes over the network; the real
        /// proxy applies it to each HTTP request.
        /// </summary>
        public int Timeout { get; set; }
        public SessionHeader SessionHeaderValue { get; set; }
        public QueryOptions QueryOptionsValue { get; set; }

        private LocalOrg.User User => LocalOrg.CheckSession(SessionHeaderValue?.sessionId);

        public LoginResult login(string username, string password)
        {
            LocalOrg.Refresh();
            var user = LocalOrg.Users.FirstOrDefault(u => string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase));
            if (user == null || user.Password + user.Token != password)
                throw new SoapException("INVALID_LOGIN: Invalid username, password, security token; or user locked out.", SoapException.ClientFaultCode);
            string session = Guid.NewGuid().ToString("N");
            LocalOrg.Sessions[session] = user;
            // serverUrl echoes back whatever Url the client set, whereas the real login returns
            // the instance endpoint that later calls must be sent to.
            return new LoginResult { sessionId = session, serverUrl = Url, passwordExpired = user.PasswordExpired, userId = user.Id };
        }

        public GetUserInfoResult getUserInfo()
        {
            var user = User;
            // organizationId is left null in this stub, unlike the real service, which fills it
            // in.
            return new GetUserInfoResult { userId = user.Id, userName = user.Username, profileId = user.ProfileId, organizationName = LocalOrg.OrganizationName };
        }

        public DescribeGlobalResult describeGlobal()
        {
            User.ToString();
            // Every object is reported createable, updateable, deletable, queryable and
            // triggerable; the real describeGlobal reports each of these flags per object and per
            // user.
            return new DescribeGlobalResult
            {
                sobjects = LocalOrg.Objects.Values.Select(o => new DescribeGlobalSObjectResult { name = o.Name, label = o.Label, createable = true, updateable = true, deletable = true, queryable = true, triggerable = true, custom = o.Custom }).ToArray()
            };
        }

        public DescribeSObjectResult describeSObject(string name)
        {
            User.ToString();
            // Child relationship names are built as the child object's name plus s, and the object
            // flags are fixed at true, whereas the real describe takes both from the org's
            // metadata.
            var table = LocalOrg.Table(name);
            return new DescribeSObjectResult
            {
                name = table.Name, label = table.Label, createable = true, updateable = true, deletable = true, queryable = true, custom = table.Custom,
                fields = table.Fields.ToArray(),
                childRelationships = LocalOrg.Objects.Values.SelectMany(o => o.Fields.Where(f => f.referenceTo != null && f.referenceTo.Contains(table.Name, StringComparer.OrdinalIgnoreCase))
                    .Select(f => new ChildRelationship { childSObject = o.Name, field = f.name, relationshipName = o.Name + "s" })).ToArray()
            };
        }

        public QueryResult query(string queryString)
        {
            User.ToString();
            var rows = Soql.Run(queryString, out string type, out List<string> fields);
            var records = rows.Select(r => LocalOrg.ToSObject(type, r, fields)).ToList();
            // A batch size is used exactly as given, with 500 when none is set; the real service
            // treats it as a request and keeps it between 200 and 2000.
            return Page(records, QueryOptionsValue != null && QueryOptionsValue.batchSizeSpecified ? QueryOptionsValue.batchSize : 500);
        }

        public QueryResult queryMore(string queryLocator)
        {
            User.ToString();
            if (queryLocator == null || !LocalOrg.Cursors.TryGetValue(queryLocator, out var rest))
                throw new SoapException("INVALID_QUERY_LOCATOR: invalid query locator", SoapException.ClientFaultCode);
            LocalOrg.Cursors.Remove(queryLocator);
            return Page(rest, QueryOptionsValue != null && QueryOptionsValue.batchSizeSpecified ? QueryOptionsValue.batchSize : 500);
        }

        private static QueryResult Page(List<sObject> records, int batch)
        {
            // size counts only the records not yet handed out, so it shrinks on each queryMore;
            // the real QueryResult.size keeps the total row count of the query.
            var result = new QueryResult { records = records.Take(batch).ToArray(), size = records.Count, done = records.Count <= batch };
            if (!result.done)
            {
                result.queryLocator = Guid.NewGuid().ToString("N");
                LocalOrg.Cursors[result.queryLocator] = records.Skip(batch).ToList();
            }
            return result;
        }

        public SaveResult[] create(sObject[] sObjects)
        {
            User.ToString();
            return Saved(sObjects.Select(o =>
            {
                try { return new SaveResult { id = LocalOrg.Table(o.type).Insert(LocalOrg.Values(o)), success = true }; }
                catch (Exception e) { return new SaveResult { success = false, errors = LocalOrg.Errors(e) }; }
            }).ToArray());
        }

        public SaveResult[] update(sObject[] sObjects)
        {
            User.ToString();
            return Saved(sObjects.Select(o =>
            {
                try { LocalOrg.Table(o.type).Update(o.Id, LocalOrg.Values(o), o.fieldsToNull); return new SaveResult { id = o.Id, success = true }; }
                catch (Exception e) { return new SaveResult { id = o.Id, success = false, errors = LocalOrg.Errors(e) }; }
            }).ToArray());
        }

        public UpsertResult[] upsert(string externalIDFieldName, sObject[] sObjects)
        {
            User.ToString();
            return Saved(sObjects.Select(o =>
            {
                try
                {
                    var table = LocalOrg.Table(o.type);
                    var values = LocalOrg.Values(o);
                    var field = table.Field(externalIDFieldName);
                    if (field == null || !(field.externalId || field.idLookup))
                        throw new InvalidOperationException("INVALID_FIELD: " + externalIDFieldName + " is not an external id field of " + table.Name);
                    values.TryGetValue(field.name, out string key);
                    var matches = key == null ? new List<LocalOrg.Record>() : table.Records.Where(r => r.Get(field.name) == key).ToList();
                    if (matches.Count > 1)
                        throw new InvalidOperationException("DUPLICATE_EXTERNAL_ID: more than one record has " + field.name + " = " + key);
                    if (matches.Count == 1)
                    {
                        table.Update(matches[0].Get("Id"), values, o.fieldsToNull);
                        return new UpsertResult { id = matches[0].Get("Id"), created = false, success = true };
                    }
                    return new UpsertResult { id = table.Insert(values), created = true, success = true };
                }
                catch (Exception e) { return new UpsertResult { success = false, errors = LocalOrg.Errors(e) }; }
            }).ToArray());
        }

        public DeleteResult[] delete(string[] ids)
        {
            User.ToString();
            return Saved(ids.Select(id =>
            {
                var table = LocalOrg.Objects.Values.FirstOrDefault(t => t.Records.Any(r => r.Get("Id") == id));
                if (table == null)
                    return new DeleteResult { id = id, success = false, errors = new[] { new Error { statusCode = StatusCode.ENTITY_IS_DELETED, message = "entity is deleted or does not exist" } } };
                table.Records.RemoveAll(r => r.Get("Id") == id);
                return new DeleteResult { id = id, success = true };
            }).ToArray());
        }

        /// <summary>Writes the org back to its data file once a call has changed it.</summary>
        private static T Saved<T>(T results)
        {
            LocalOrg.Save();
            return results;
        }

        public void Dispose()
        {
        }
    }
}
