/*
 * Holds one web service call and the tree of fields its request body is built from. The fields
 * form a tree by number: each field's ParentFieldNo names another field's FieldNo, and 0 means top
 * level, so every lookup scans MethodFields instead of following object links. The find-or-create
 * helpers add fields, parameters and group links only when no match by name exists. Nested fields
 * get their ancestors' names joined with "___", so their names stay unique. GetJsonString walks
 * the fields in FieldNo order and, with GetJsonStringRecursive, turns them into a JSON template
 * whose values are "{FieldName}" placeholders; the two share the _added list so each field is
 * written once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestMethod : EntityBase
    {
        private Guid _id;
        /// <summary>
        /// Owning provider; RestSuccessDefinition returns null while this is unset.
        /// </summary>
        private RestProvider _provider;
        private string _methodName;
        private string _methodUrl;
        private string _methodVerb;
        private string _methodAccepts;
        private IList<RestMethodField> _methodFields;
        private string _methodContentType;
        private string _methodBody;
        private RestReturnType _returnType;
        private bool _showAsSource;
        private bool _showAsDestination;
        private IList<RestMethodParameter> _usedParameters;
        private IList<RestGroupMethodAssociation> _associations;
        private string _successDefinitionName;
        /// <summary>
        /// Cache of the definition matched to _successDefinitionName; it is cleared whenever the
        /// name changes.
        /// </summary>
        private RestSuccessDefinition _definition;
        /// <summary>
        /// Fields already written into the JSON template during one GetJsonString run. It is reset
        /// at the start of each run and shared with GetJsonStringRecursive, which reaches the same
        /// fields again through the tree.
        /// </summary>
        private List<RestMethodField> _added = new List<RestMethodField>();

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        [DataMember]
        public virtual string MethodUrl
        {
            get { return _methodUrl; }
            set { _methodUrl = value; }
        }

        [DataMember]
        public virtual string MethodVerb
        {
            get { return _methodVerb; }
            set { _methodVerb = value; }
        }

        [DataMember]
        public virtual string MethodAccepts
        {
            get { return _methodAccepts; }
            set { _methodAccepts = value; }
        }

        [DataMember]
        public virtual string MethodContentType
        {
            get { return _methodContentType; }
            set { _methodContentType = value; }
        }

        [DataMember]
        public virtual string MethodBody
        {
            get { return _methodBody; }
            set { _methodBody = value; }
        }

        public virtual IList<RestMethodField> MethodFields
        {
            get { return _methodFields; }
            set { _methodFields = value; }
        }

        [DataMember]
        public virtual RestReturnType RestReturnType
        {
            get { return _returnType; }
            set { _returnType = value; }
        }

        [DataMember]
        public virtual bool ShowAsSource
        {
            get { return _showAsSource; }
            set { _showAsSource = value; }
        }

        [DataMember]
        public virtual bool ShowAsDestination
        {
            get { return _showAsDestination; }
            set { _showAsDestination = value; }
        }

        [DataMember]
        public virtual IList<RestMethodParameter> RestMethodParameters
        {
            get { return _usedParameters; }
            set { _usedParameters = value; }
        }

        [DataMember]
        public virtual RestProvider RestProvider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        [DataMember]
        public virtual IList<RestGroupMethodAssociation> RestGroupMethodAssociations
        {
            get { return _associations; }
            set { _associations = value; }
        }

        [DataMember]
        public virtual string SuccessDefinitionName
        {
            get { return _successDefinitionName; }
            set
            {
                // Clearing the cache makes the next RestSuccessDefinition read look up the new
                // name.
                _successDefinitionName = value;
                _definition = null;
            }
        }

        /// <summary>
        /// Not written to XML; it is resolved on demand from SuccessDefinitionName and the
        /// provider's definitions.
        /// </summary>
        [XmlIgnore]
        public virtual RestSuccessDefinition RestSuccessDefinition
        {
            get
            {
                if (_provider == null)
                    return null;
                if (string.IsNullOrEmpty(_successDefinitionName))
                    return null;
                // First throws InvalidOperationException when the provider has no definition with
                // this name; a match is cached until the name is set again.
                return _definition ?? (_definition = RestProvider.ProviderSuccessDefinitions.First(x => x.DefinitionName == SuccessDefinitionName));
            }
        }

        public RestMethod()
        { }

        public RestMethod(RestProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// Default state for a new method: empty texts and lists, POST as the verb, and hidden as
        /// both source and destination. The provider and the return type are left as they are.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _methodName = string.Empty;
            _methodUrl = string.Empty;
            _methodVerb = "POST";
            _methodAccepts = string.Empty;
            _methodBody = string.Empty;
            _methodContentType = string.Empty;
            _methodFields = new List<RestMethodField>();
            _showAsSource = false;
            _showAsDestination = false;
            _usedParameters = new List<RestMethodParameter>();
            _associations = new List<RestGroupMethodAssociation>();
            _successDefinitionName = string.Empty;
        }

        public override bool CheckRequired()
        {
            // Valid only with name, address, verb and content type filled in, a return type set
            // and at least one group link; the association list must exist, as HandleDerivedSetup
            // creates it.
            return !string.IsNullOrEmpty(_methodName) && !string.IsNullOrEmpty(_methodUrl) && !string.IsNullOrEmpty(_methodVerb) && !string.IsNullOrEmpty(_methodContentType) && _returnType != null && _associations.Count != 0;
        }

        /// <summary>
        /// Sets all editable settings in one call; because it goes through SuccessDefinitionName,
        /// it also drops the cached definition.
        /// </summary>
        public void UpdateMethod(string body, string contentType, string url, RestReturnType returnType,
            string verb, bool showAsSource, bool showAsDest, string accepts, string successDefinition)
        {
            MethodBody = body;
            MethodContentType = contentType;
            MethodUrl = url;
            RestReturnType = returnType;
            MethodVerb = verb;
            ShowAsSource = showAsSource;
            ShowAsDestination = showAsDest;
            MethodAccepts = accepts;
            SuccessDefinitionName = successDefinition;
        }

        public RestMethodParameter GetParameter(RestParameter parameter)
        {
            // Parameters are matched by ParameterName only, so a second call with the same name
            // returns the existing entry unchanged.
            if (!RestMethodParameters.Any(t => t.RestParameter.ParameterName == parameter.ParameterName))
            {
                RestMethodParameters.Add(new RestMethodParameter(this, parameter));
            }

            return RestMethodParameters.First(t => t.RestParameter.ParameterName == parameter.ParameterName);
        }

        public RestMethodParameter GetParameter(RestQueryParameter parameter)
        {
            // The same find-or-create for a query parameter; the match compares the stored
            // RestParameter's name with this parameter's name.
            if (!RestMethodParameters.Any(t => t.RestParameter.ParameterName == parameter.ParameterName))
            {
                RestMethodParameters.Add(new RestMethodParameter(this, parameter));
            }

            return RestMethodParameters.First(t => t.RestParameter.ParameterName == parameter.ParameterName);
        }

        public RestMethodField GetFieldByName(string fieldName)
        {
            // Finds the top-level field (ParentFieldNo 0) with exactly this name and adds one when
            // it is absent; the new field's FieldNo is one past the highest FieldNo in the list.
            if (!MethodFields.Any(t => t.FieldName == fieldName && t.ParentFieldNo == 0))
            {
                MethodFields.Add(new RestMethodField(this) { FieldName = fieldName });
            }

            return MethodFields.First(t => t.FieldName == fieldName && t.ParentFieldNo == 0);
        }

        public RestMethodField GetFieldByNameByParent(string fieldName, int parent)
        {
            var parentField = MethodFields.FirstOrDefault(x => x.FieldNo == parent);
            var storedName = parent == 0 || parentField == null || fieldName.Contains(parentField.FieldName + "___") ? fieldName : parentField.FieldName + "___" + fieldName;
            if (!MethodFields.Any(t => t.FieldName == storedName && t.ParentFieldNo == parent))
            {
                // The new field is numbered before it is added, so with fields 1 to 5 it becomes
                // FieldNo 6 under the given parent.
                var newMethodField = new RestMethodField(parent, this);
                // The stored name is prefixed with its ancestors' names, so the search that
                // returns it uses that prefixed name and not fieldName.
                newMethodField.FieldName = SetFieldName(newMethodField, fieldName);
                MethodFields.Add(newMethodField);
                return MethodFields.First(t => t.FieldName == newMethodField.FieldName && t.ParentFieldNo == parent);
            }
            

            return MethodFields.First(t => t.FieldName == storedName && t.ParentFieldNo == parent);
        }

        public List<RestMethodField> GetChildrenMethodFields(int parent)
        {
            var methodFields = new List<RestMethodField>();

            if (MethodFields.Any(t => t.ParentFieldNo == parent))
            {
                // Leaves out a field whose FieldNo equals the parent number, so a field recorded
                // as its own parent is not returned as its own child; with no match the empty list
                // is returned.
                methodFields = MethodFields.Where(t => t.ParentFieldNo == parent && (t.FieldNo != parent)).ToList();
            }
            return methodFields;
        }

        public void SetGroupAssociation(RestProviderGroup group)
        {
            // Groups are compared by GroupName, so linking the same group twice adds only one
            // association.
            if (RestGroupMethodAssociations.All(t => t.RestProviderGroup.GroupName != group.GroupName))
            {
                RestGroupMethodAssociations.Add(new RestGroupMethodAssociation(group, this));
            }
        }
        /// <summary>
        /// Get list of fields that are parents
        /// </summary>
        public List<RestMethodField> GetParentsList()
        {
            var parentMethodFields = new List<RestMethodField>();
            // Max throws on an empty MethodFields, so this needs at least one field.
            var fieldNo = MethodFields.Max(x => x.FieldNo);
            for (int i = 0; i < fieldNo; i++)
            {
                // A number counts as a parent when some field has it as FieldNo and some field has
                // it as ParentFieldNo; the first field with that FieldNo is taken.
                if (MethodFields.Any(t => t.FieldNo == i) && MethodFields.Any(t => t.ParentFieldNo == i))
                {
                    var parentMethod = MethodFields.Where(t => t.FieldNo == i).First();
                    if (!parentMethodFields.Contains(parentMethod))
                        parentMethodFields.Add(parentMethod);
                }
            }
            return parentMethodFields;
        }

        /// <summary>
        /// Builds a one-entry dictionary that maps field.DisplayName to the JSON for its children.
        /// Each jproperty child becomes a "{FieldName}" placeholder, and object children become
        /// nested objects or arrays of one object. When a caller passes jToken in, it carries the
        /// object being filled across calls. Every field written goes on _added, so neither this
        /// loop nor GetJsonString writes it again.
        /// </summary>
        private Dictionary<string, object> GetJsonStringRecursive(RestMethodField field, JToken jToken = null)
        {
            var fieldName = field.DisplayName;
            var body = new Dictionary<string, object>();
            var childBody = new Dictionary<string, object>();
            // Children are taken in FieldNo order, which sets the key order in the output.
            foreach (var childField in field.GetChildren().OrderBy(x => x.FieldNo))
            {
                if (!_added.Contains(childField))
                {
                    var array = new JArray();
                    if (childField.ValueType == JObjectType.jobject ||
                        childField.ValueType == JObjectType.jobjectArray)
                    {
                        // The properties of an object child are added straight into jToken, so one
                        // JObject is started if none was passed in or an array child left a JArray.
                        if (!(jToken is JObject))
                            jToken = new JObject();
                        foreach (var newfield in childField.GetChildren().OrderBy(x => x.FieldNo))
                        {
                            if (newfield.ValueType == JObjectType.jobject)
                            {
                                // The recursion builds the nested object, which is added to jToken
                                // under its display name.
                                var nested = GetJsonStringRecursive(newfield);
                                ((JObject)jToken).Add(nested.Keys.First(), (JToken)nested.Values.First());
                                if (childField.ValueType == JObjectType.jobjectArray)
                                    array = new JArray(jToken);
                            }
                            else
                            {
                                ((JObject)jToken).Add(newfield.DisplayName,
                                    string.Format("{{{0}}}", newfield.FieldName));
                                if
                                    (childField.ValueType == JObjectType.jobjectArray)
                                {
                                    // For an object array, the wrapping array is rebuilt after
                                    // each added property, so the last rebuild contains all of
                                    // them.
                                    array = new JArray(jToken);
                                }
                                _added.Add(newfield);
                            }
                        }
                        // A sibling with the same display name that was already stored is replaced
                        // by this child's object.
                        if (childBody.ContainsKey(childField.DisplayName))
                        {
                            childBody[childField.DisplayName] = jToken;
                            _added.Add(childField);
                            // A fresh JObject for the next object child, so siblings don't share
                            // properties.
                            jToken = new JObject();
                        }
                        else if (!_added.Contains(childField))
                        {
                            // A jobject child is stored as the object itself and a jobjectArray
                            // child as an array around it; e.g. child "Lines" with one property
                            // "qty" whose FieldName is "Lines___qty" gives "Lines": [{"qty":
                            // "{Lines___qty}"}].
                            if (childField.ValueType == JObjectType.jobject) childBody.Add(childField.DisplayName, jToken);
                            else childBody.Add(childField.DisplayName, array);
                            _added.Add(childField);
                            jToken = new JObject();
                            array = new JArray();
                        }
                    }
                    else if (childField.ValueType == JObjectType.jproperty)
                    {
                        // A plain property becomes its placeholder, e.g. FieldName
                        // "customer___name" gives "{customer___name}"; Add throws
                        // ArgumentException if a sibling already used this display name.
                        childBody.Add(childField.DisplayName, string.Format("{{{0}}}", childField.FieldName));
                        _added.Add(childField);
                    }
                    else if (childField.ValueType == JObjectType.jarray ||
                             childField.ValueType == JObjectType.jobjectArray)
                    {
                        if (jToken is JObject && !jToken.HasValues)
                            jToken = null;
                        foreach (var grandchildField in childField.GetChildren().OrderBy(x => x.FieldNo))
                        {
                            if (grandchildField.ValueType == JObjectType.jobject)
                            {
                                // Called for its effect on _added and on jToken; the result is
                                // discarded.
                                GetJsonStringRecursive(grandchildField, jToken);
                            }
                            else
                            {
                                GetJsonStringRecursive(grandchildField, jToken);
                                // Leaf children also go into childBody as placeholders, and the
                                // first one starts jToken as a JArray when none was passed in.
                                childBody.Add(grandchildField.DisplayName, string.Format("{{{0}}}", grandchildField.FieldName));
                                _added.Add(grandchildField);
                                if (jToken == null)
                                {
                                    jToken = new JArray();
                                }
                            }
                        }
                        if (jToken != null && childBody.Count > 0)
                        {
                            ((JArray)jToken).Add(new JArray(JObject.Parse(JsonConvert.SerializeObject(childBody))));
                        }
                        if (childBody.ContainsKey(childField.DisplayName))
                        {
                            childBody[childField.DisplayName] = jToken;
                            _added.Add(childField);
                            jToken = new JObject();
                        }
                        else
                        {
                            // A child already written by the steps above is not stored again.
                            if (_added.Contains(childField))
                                continue;
                            childBody.Add(childField.DisplayName, jToken);
                            _added.Add(childField);
                            jToken = new JObject();
                        }

                        // The recursion's result is discarded here as well; the call marks this
                        // child and its subtree on _added.
                        GetJsonStringRecursive(childField);

                        if (childBody.ContainsKey(childField.DisplayName))
                        {
                            childBody[childField.DisplayName] = jToken;
                            _added.Add(childField);
                            jToken = new JArray();
                        }
                        else if (!_added.Contains(childField))
                        {
                            childBody.Add(childField.DisplayName, jToken);
                            _added.Add(childField);
                            jToken = new JArray();
                        }
                    }
                }
            }
            // The field itself is marked before its result is shaped, so the top-level loop in
            // GetJsonString skips it.
            _added.Add(field);
            // Shapes the output as an array around one object when the field is an object array or
            // jToken ended as an array, and as a plain object otherwise; the children dictionary
            // becomes a JObject by serializing and then parsing it.
            if (jToken == null || jToken is JObject)
            {
                if (field.ValueType == JObjectType.jobjectArray)
                {
                    body.Add(fieldName,
                        new JArray(JObject.Parse(JsonConvert.SerializeObject(childBody))));
                }
                else
                {
                    body.Add(fieldName,
                        new JObject(JObject.Parse(JsonConvert.SerializeObject(childBody))));
                }
            }
            else if (jToken is JArray)
            {
                body.Add(fieldName, new JArray(JObject.Parse(JsonConvert.SerializeObject(childBody))));
            }

            return body;
        }

        /// <summary>
        /// Strips the "___" ancestor prefixes from a name, first doing the same for every
        /// descendant (children whose parent is this FieldNo, highest numbers first) and storing
        /// their stripped names. Only the descendants are changed; the stripped name of methodField
        /// itself is returned for the caller to assign. Example: "customer___address___city"
        /// becomes "city".
        /// </summary>
        public string ResetFieldName(RestMethodField methodField, string fieldName)
        {
            foreach (var childField in methodField.RestMethod.MethodFields.OrderByDescending(x => x.FieldNo))
            {
                if (childField.ParentFieldNo == methodField.FieldNo)
                {
                    childField.FieldName = ResetFieldName(childField, childField.FieldName);
                }
            }
            var strippedName = fieldName;

            if (fieldName.Contains("___"))
            {
                // Everything after the last separator is kept; the +3 skips the separator itself.
                strippedName = fieldName.Substring(fieldName.LastIndexOf("___", StringComparison.Ordinal) + 3);
            }
            return strippedName;
        }

        /// <summary>
        /// Prefixes fieldName with the names of the field's ancestors, walking up the ParentFieldNo
        /// links to a top-level field. Example: "city" under top-level "address" gives
        /// "address___city". Under "customer___address" it gives "customer___address___city", and
        /// the step for customer adds nothing because that prefix is already present.
        /// </summary>
        public string SetFieldName(RestMethodField methodField, string fieldName)
        {
            if (methodField.ParentFieldNo == 0)
            {
                return fieldName;
            }
            var item = methodField.RestMethod.MethodFields.FirstOrDefault(x => x.FieldNo == methodField.ParentFieldNo);
            if (item != null)
            {
                if (!fieldName.Contains(item.FieldName + "___"))
                {
                    fieldName = item.FieldName + "___" + fieldName;
                }
                return SetFieldName(item, fieldName);
            }
            // When the parent number matches no field, the name is returned as built so far.
            return fieldName;
        }

        /// <summary>
        /// Builds the request body template from restMethod's fields, which need not be this
        /// method's own; _added is reset so a previous run does not hide any fields.
        /// </summary>
        public string GetJsonString(RestMethod restMethod)
        {
            var body = new Dictionary<string, object>();
            _added = new List<RestMethodField>();
            var addToRemove = new List<string>();

            // FieldNo and then Sequence set the order of the keys; nested fields show up here too
            // but are skipped once their parent has written them.
            foreach (var field in restMethod.MethodFields.OrderBy(x => x.FieldNo).ThenBy(x => x.Sequence))
            {
                if (!_added.Contains(field))
                {
                    if (field.ValueType == JObjectType.jproperty)
                    {
                        // A second top-level property with a display name already taken gets the
                        // key Id+DisplayName so the dictionary accepts it, with its
                        // ancestor-prefixed name as the placeholder. The Id text is cut out of the
                        // JSON afterwards, which leaves two keys with the same name in the output.
                        if (body.ContainsKey(field.DisplayName))
                        {
                            var fieldname = SetFieldName(field, field.FieldName);
                            body.Add(field.Id+field.DisplayName, string.Format("{{{0}}}", fieldname));
                            addToRemove.Add(field.Id.ToString());
                        }
                        else
                            body.Add(field.DisplayName, string.Format("{{{0}}}", field.FieldName));
                        _added.Add(field);
                    }
                    else if (field.ValueType == JObjectType.jobject)
                    {
                        var keyValues = GetJsonStringRecursive(field);
                        // Only the single entry of the recursive result is copied in; a display
                        // name already used at this level makes Add throw ArgumentException.
                        body.Add(keyValues.Keys.First(),
                            keyValues.Values.First());
                        _added.Add(field);
                    }
                    else if (field.ValueType == JObjectType.jarray)
                    {
                        var keyValues = new Dictionary<string, object>();
                        // A plain array field becomes an array holding one placeholder, e.g.
                        // ["{tags}"], and it replaces any entry with the same display name.
                        keyValues.Add(field.DisplayName, new JArray(string.Format("{{{0}}}", field.FieldName)));
                        body.Remove(field.DisplayName);
                        if (!_added.Contains(field))
                        {
                            body.Add(keyValues.Keys.First(),
                                keyValues.Values.First());
                        }
                        _added.Add(field);
                    }
                    else if (field.ValueType == JObjectType.jobjectArray)
                    {
                        var keyValues = GetJsonStringRecursive(field);
                        body.Add(keyValues.Keys.First(),
                            keyValues.Values.First());
                        _added.Add(field);
                    }
                }
            }
            var result = JsonConvert.SerializeObject(body);
            
            // Removes each recorded Id text anywhere in the serialized string, turning "<Id>name"
            // keys back into "name".
            foreach (var remove in addToRemove)
            {
                result = result.Replace(remove, string.Empty);
            }
            return result;
        }
    }
}
