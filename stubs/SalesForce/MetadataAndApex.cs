/*
 * Stands in for the Salesforce Metadata API and Apex API SOAP proxies (namespaces
 * SalesForceMetaDataService and Apex, web references the first commit lacks), written from the
 * connector's calls. MetadataService keeps custom objects, their fields and profile field
 * permissions in the local org (LocalOrg); createMetadata of a CustomObject/CustomField adds the
 * object/field there, so later describes and queries see it. ApexService keeps compiled class and
 * trigger sources in the org's ApexClass/ApexTrigger tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;

namespace lanleRa.PelroTec.Connectors.SalesForce.SalesForceMetaDataService
{
    public class SessionHeader { public string sessionId { get; set; } }

    public class Metadata { public string fullName { get; set; } }

    public enum FieldType { AutoNumber, Lookup, MasterDetail, Checkbox, Currency, Date, DateTime, Email, EncryptedText, Number, Percent, Phone, Picklist, MultiselectPicklist, Text, TextArea, LongTextArea, Html, Url }
    public enum SharingModel { Private, Read, ReadWrite, ReadWriteTransfer, FullAccess, ControlledByParent }
    public enum DeploymentStatus { InDevelopment, Deployed }
    public enum EncryptedFieldMaskType { all, creditCard, ssn, lastFour, sin, nino }
    public enum EncryptedFieldMaskChar { asterisk, X }

    public class CustomValue : Metadata
    {
        public string description { get; set; }
        public bool isActive { get; set; }
        public bool isActiveSpecified { get; set; }
        public string label { get; set; }
    }

    public class ValueSetValuesDefinition { public CustomValue[] value { get; set; } }
    public class ValueSet { public ValueSetValuesDefinition valueSetDefinition { get; set; } }

    public class CustomField : Metadata
    {
        public string label { get; set; }
        public string description { get; set; }
        public FieldType type { get; set; }
        public bool typeSpecified { get; set; }
        public int length { get; set; }
        public bool lengthSpecified { get; set; }
        public string defaultValue { get; set; }
        public string displayFormat { get; set; }
        public int startingNumber { get; set; }
        public bool startingNumberSpecified { get; set; }
        public EncryptedFieldMaskType maskType { get; set; }
        public bool maskTypeSpecified { get; set; }
        public EncryptedFieldMaskChar maskChar { get; set; }
        public bool maskCharSpecified { get; set; }
        public int visibleLines { get; set; }
        public bool visibleLinesSpecified { get; set; }
        public ValueSet valueSet { get; set; }
        public string referenceTo { get; set; }
        public string relationshipName { get; set; }
        public string relationshipLabel { get; set; }
        public bool externalId { get; set; }
        public bool externalIdSpecified { get; set; }
        public bool unique { get; set; }
        public bool uniqueSpecified { get; set; }
        public bool isNameField { get; set; }
        public bool isNameFieldSpecified { get; set; }

        // The connector holds the describe Field it looked up and the CustomField it writes in one
        // variable; the describe side carries the CustomField it was made from.
        public static implicit operator Field(CustomField field) => field == null ? null : new Field { name = field.fullName, label = field.label, Source = field };
        public static implicit operator CustomField(Field field) => field == null ? null : field.Source as CustomField ?? new CustomField { fullName = field.name, label = field.label };
    }

    public class CustomObject : Metadata
    {
        public string label { get; set; }
        public string pluralLabel { get; set; }
        public string description { get; set; }
        public CustomField nameField { get; set; }
        public SharingModel sharingModel { get; set; }
        public bool sharingModelSpecified { get; set; }
        public DeploymentStatus deploymentStatus { get; set; }
        public bool deploymentStatusSpecified { get; set; }
        public bool enableActivities { get; set; }
        public bool enableActivitiesSpecified { get; set; }
        public bool enableDivisions { get; set; }
        public bool enableDivisionsSpecified { get; set; }
        public bool enableHistory { get; set; }
        public bool enableHistorySpecified { get; set; }
        public bool enableReports { get; set; }
        public bool enableReportsSpecified { get; set; }
    }

    public class ProfileFieldLevelSecurity
    {
        public string field { get; set; }
        public bool editable { get; set; }
        public bool readable { get; set; }
        public bool readableSpecified { get; set; }
    }

    public class Profile : Metadata { public ProfileFieldLevelSecurity[] fieldPermissions { get; set; } }

    public class ListMetadataQuery { public string type { get; set; } public string folder { get; set; } }

    public class FileProperties
    {
        public string fullName { get; set; }
        public string id { get; set; }
        public string type { get; set; }
    }

    public class ExtendedErrorDetails
    {
        public string extendedErrorCode { get; set; }
        public XmlElement[] Any { get; set; }
    }

    public class Error
    {
        public string message { get; set; }
        public StatusCode statusCode { get; set; }
        public string[] fields { get; set; }
        public ExtendedErrorDetails[] extendedErrorDetails { get; set; }
    }

    public class SaveResult
    {
        public string fullName { get; set; }
        public bool success { get; set; }
        public Error[] errors { get; set; }
    }

    public class MetadataService
    {
        /// <summary>
        /// Url and Timeout are kept but never read. Every call goes straight to LocalOrg in this
        /// process, where the real proxy sends a SOAP request to Url.
        /// </summary>
        public string Url { get; set; }
        public int Timeout { get; set; }
        public SessionHeader SessionHeaderValue { get; set; }

        public SaveResult[] createMetadata(Metadata[] metadata)
        {
            LocalOrg.CheckSession(SessionHeaderValue?.sessionId);
            var results = metadata.Select(m => Save(m, true)).ToArray();
            LocalOrg.Save();
            return results;
        }

        public SaveResult[] updateMetadata(Metadata[] metadata)
        {
            LocalOrg.CheckSession(SessionHeaderValue?.sessionId);
            var results = metadata.Select(m => Save(m, false)).ToArray();
            LocalOrg.Save();
            return results;
        }

        public SaveResult[] deleteMetadata(string type, string[] fullNames)
        {
            LocalOrg.CheckSession(SessionHeaderValue?.sessionId);
            var results = fullNames.Select(n =>
            {
                // Only CustomObject names are deleted here, and every other type gives a failure,
                // whereas the Metadata API also deletes fields and other component types.
                bool found = type == "CustomObject" ? LocalOrg.Objects.Remove(n) : false;
                return new SaveResult { fullName = n, success = found, errors = found ? null : new[] { new Error { statusCode = StatusCode.INVALID_CROSS_REFERENCE_KEY, message = "no " + type + " named " + n } } };
            }).ToArray();
            LocalOrg.Save();
            return results;
        }

        public FileProperties[] listMetadata(ListMetadataQuery[] queries, double asOfVersion)
        {
            // asOfVersion and each query's folder are ignored, and only Profile and CustomObject
            // queries give results here, while the Metadata API lists other types too.
            LocalOrg.CheckSession(SessionHeaderValue?.sessionId);
            var result = new List<FileProperties>();
            foreach (var query in queries)
            {
                if (query.type == "Profile")
                    result.AddRange(LocalOrg.Profiles.Select(p => new FileProperties { fullName = p.Value, id = p.Key, type = "Profile" }));
                else if (query.type == "CustomObject")
                    result.AddRange(LocalOrg.Objects.Values.Where(o => o.Custom).Select(o => new FileProperties { fullName = o.Name, id = o.Name, type = "CustomObject" }));
            }
            return result.ToArray();
        }

        private static SaveResult Save(Metadata metadata, bool create)
        {
            string name = metadata.fullName ?? string.Empty;
            Func<string, SaveResult> fail = m => new SaveResult { fullName = name, success = false, errors = new[] { new Error { statusCode = StatusCode.FIELD_INTEGRITY_EXCEPTION, message = m } } };
            if (metadata is CustomObject customObject)
            {
                if (create && LocalOrg.Objects.ContainsKey(name))
                    return fail("There is already a custom object named " + name);
                // On update this returns the existing table and leaves its label as it was,
                // whereas Salesforce's updateMetadata changes the label.
                var table = LocalOrg.AddObject(name, customObject.label ?? name);
                table.Custom = true;
                if (customObject.nameField != null)
                    table.AddField("Name", customObject.nameField.label, fieldType.@string);
            }
            else if (metadata is CustomField customField)
            {
                int dot = name.IndexOf('.');
                LocalOrg.SObjectTable table;
                if (dot < 0 || !LocalOrg.Objects.TryGetValue(name.Substring(0, dot), out table))
                    return fail("no object for field " + name);
                // A field that already exists is left unchanged and the call still succeeds, and
                // the name need not end in __c. Salesforce reports the duplicate and rejects such
                // a custom field name.
                table.AddField(name.Substring(dot + 1), customField.label, TypeOf(customField.type), customField.externalId, customField.referenceTo);
            }
            else if (metadata is Profile profile)
            {
                if (!LocalOrg.Profiles.ContainsValue(name))
                    return fail("no profile named " + name);
                foreach (var permission in profile.fieldPermissions ?? new ProfileFieldLevelSecurity[0])
                    LocalOrg.FieldPermissions[name + "|" + permission.field] = permission;
            }
            return new SaveResult { fullName = name, success = true };
        }

        private static fieldType TypeOf(FieldType type)
        {
            switch (type)
            {
                case FieldType.Checkbox: return fieldType.boolean;
                case FieldType.Date: return fieldType.date;
                case FieldType.DateTime: return fieldType.datetime;
                case FieldType.Number: return fieldType.@double;
                case FieldType.Currency: return fieldType.currency;
                case FieldType.Picklist: return fieldType.picklist;
                case FieldType.Lookup:
                case FieldType.MasterDetail: return fieldType.reference;
                case FieldType.LongTextArea:
                case FieldType.TextArea: return fieldType.textarea;
                default: return fieldType.@string;
            }
        }
    }
}

namespace lanleRa.PelroTec.Connectors.SalesForce.Apex
{
    public class SessionHeader { public string sessionId { get; set; } }

    public class CompileAndTestRequest
    {
        public bool checkOnly { get; set; }
        public string[] classes { get; set; }
        public string[] triggers { get; set; }
    }

    public class CompileClassResult { public string name { get; set; } public bool success { get; set; } public string problem { get; set; } public int line { get; set; } public int column { get; set; } }
    public class CompileTriggerResult { public string name { get; set; } public bool success { get; set; } public string problem { get; set; } public int line { get; set; } public int column { get; set; } }

    public class CompileAndTestResult
    {
        public bool success { get; set; }
        public CompileClassResult[] classes { get; set; }
        public CompileTriggerResult[] triggers { get; set; }
    }

    public class ApexService
    {
        public string Url { get; set; }
        public int Timeout { get; set; }
        public SessionHeader SessionHeaderValue { get; set; }

        /// <summary>Checks only that each source names its class/trigger and has balanced braces, then stores it.</summary>
        public CompileAndTestResult compileAndTest(CompileAndTestRequest request)
        {
            LocalOrg.CheckSession(SessionHeaderValue?.sessionId);
            // No code is compiled and no tests are run, so line and column stay 0 in every result.
            var classes = (request.classes ?? new string[0]).Select(c => Compile(c, "class", "ApexClass", request.checkOnly)).ToArray();
            var triggers = (request.triggers ?? new string[0]).Select(c => Compile(c, "trigger", "ApexTrigger", request.checkOnly)).ToArray();
            LocalOrg.Save();
            return new CompileAndTestResult
            {
                success = classes.All(r => r.success) && triggers.All(r => r.success),
                classes = classes,
                triggers = triggers.Select(t => new CompileTriggerResult { name = t.name, success = t.success, problem = t.problem }).ToArray()
            };
        }

        private static CompileClassResult Compile(string code, string keyword, string table, bool checkOnly)
        {
            var words = code.Split(new[] { ' ', '\t', '\r', '\n', '{', '(' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            int at = words.IndexOf(keyword);
            string name = at >= 0 && at + 1 < words.Count ? words[at + 1] : null;
            if (name == null || code.Count(c => c == '{') != code.Count(c => c == '}'))
                return new CompileClassResult { name = name, success = false, problem = "Compile error: unbalanced or unnamed " + keyword };
            if (!checkOnly)
            {
                var apex = LocalOrg.AddObject(table, table);
                apex.AddField("Name", "Name", fieldType.@string);
                apex.AddField("Body", "Body", fieldType.textarea);
                apex.Records.RemoveAll(r => string.Equals(r.Get("Name"), name, StringComparison.OrdinalIgnoreCase));
                apex.Insert(new Dictionary<string, string> { { "Name", name }, { "Body", code } });
            }
            return new CompileClassResult { name = name, success = true };
        }
    }

    public class wsdlToApexCompletedEventArgs : EventArgs { }
    public class compileClassesCompletedEventArgs : EventArgs { }
    public class compileTriggersCompletedEventArgs : EventArgs { }
    public class runTestsCompletedEventArgs : EventArgs { }
    public class executeAnonymousCompletedEventArgs : EventArgs { }
    public class compileAndTestCompletedEventArgs : EventArgs { }
}
