/*
 * Represents one node of a web service call's field tree, with its display name, value kind,
 * default, options and position. Position is by number only: FieldNo identifies the field within
 * the owning method's MethodFields, ParentFieldNo names its parent's FieldNo, and 0 means top
 * level. Children are found by scanning the owner's list for a matching ParentFieldNo, so the
 * field must belong to a method, and its numbers must stay in step with its children's. Each
 * UpdateField overload sets one group of values from an edit, and GetOption finds or creates an
 * option by its description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using lanleRa.PelroTec.Engine;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestMethodField : EntityBase
    {
        private Guid _id;
        private RestMethod _method;
        private string _fieldName;
        private string _fieldType;
        private bool _required;
        /// <summary>
        /// Number of this field within the owner's list; children point at it through
        /// ParentFieldNo.
        /// </summary>
        private int _fieldNo;
        /// <summary>
        /// FieldNo of the parent field, or 0 for a top-level field.
        /// </summary>
        private int _parentFieldNo;
        private string _fieldBody;
        private int _currentCount;
        private bool _showAsLine;
        private string _lineDescription;
        private int _sequence;
        private string _displayName;
        private string _defaultValue;
        /// <summary>
        /// Decides how the field is written into the JSON template: as a property, an object, an
        /// array or an array of objects.
        /// </summary>
        private JObjectType _valueType;
        private IList<RestMethodFieldOption> _fieldOptions;
        private IList<RestMethodField> _childrenFieldList;

        [DataMember]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int FieldNo
        {
            get { return _fieldNo; }
            set { _fieldNo = value; }
        }

        [DataMember]
        public int ParentFieldNo
        {
            get { return _parentFieldNo; }
            set { _parentFieldNo = value; }
        }

        [DataMember]
        public virtual RestMethod RestMethod
        {
            get { return _method; }
            set { _method = value; }
        }

        [DataMember]
        public virtual string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        [DataMember]
        public virtual string FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        [DataMember]
        public virtual bool IsRequired
        {
            get { return _required; }
            set { _required = value; }
        }

        [DataMember]
        public virtual string FieldBody
        {
            get { return _fieldBody; }
            set { _fieldBody = value; }
        }

        [DataMember]
        public virtual bool ShowAsLine
        {
            get { return _showAsLine; }
            set { _showAsLine = value; }
        }

        [XmlIgnore]
        public virtual int CurrentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }

        [DataMember]
        public virtual string LineDescription
        {
            get { return _lineDescription; }
            set { _lineDescription = value; }
        }

        [DataMember]
        public virtual int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        [DataMember]
        public virtual string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        [DataMember]
        public virtual string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        [DataMember]
        public virtual IList<RestMethodFieldOption> FieldOptions
        {
            get { return _fieldOptions; }
            set { _fieldOptions = value; }
        }
        [DataMember]
        public virtual JObjectType ValueType
        {
            get { return _valueType; }
            set { _valueType = value; }
        }
        public virtual IList<RestMethodField> ChildrenFields
        {
            get { return _childrenFieldList; }
            set { _childrenFieldList = value; }
        }

        public RestMethodField()
        { }

        /// <summary>
        /// Numbers the field one past the highest FieldNo in the owner's list before it is added,
        /// e.g. a highest FieldNo of 3 gives FieldNo 4; RestMethod's helpers add it to MethodFields
        /// right after.
        /// </summary>
        public RestMethodField(RestMethod method)
        {
            _method = method;
            _fieldNo = method.MethodFields.Select(x => x.FieldNo).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Uses the same numbering and places the field under the field whose FieldNo is the given
        /// number.
        /// </summary>
        public RestMethodField(int field, RestMethod method)
        {
            _method = method;
            _parentFieldNo = field;
            _fieldNo = method.MethodFields.Select(x => x.FieldNo).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Defaults for a new field: a placeholder name and display name, a top-level position with
        /// FieldNo 0, and the plain property kind. If run after a numbered constructor, it sets
        /// FieldNo and ParentFieldNo back to 0.
        /// </summary>
        public override void HandleDerivedSetup()
        {
            _fieldName = "New Field";
            _fieldType = string.Empty;
            _required = false;
            _fieldNo = 0;
            _parentFieldNo = 0;
            _fieldBody = string.Empty;
            _currentCount = 0;
            _showAsLine = false;
            _lineDescription = string.Empty;
            _sequence = 0;
            _displayName = "New Field";
            _defaultValue = string.Empty;
            _fieldOptions = new List<RestMethodFieldOption>();
            _valueType = JObjectType.jproperty;
        }

        public override bool CheckRequired()
        {
            // Valid when both the name and the type text are filled in.
            return !string.IsNullOrEmpty(_fieldName) && !string.IsNullOrEmpty(_fieldType);
        }

        /// <summary>
        /// Reads the children from the store with a query text built from FieldNo and the owning
        /// method's Id, not from the loaded list; any exception gives null.
        /// </summary>
        public IList<RestMethodField> GetChildren1()
        {
            try
            {
                return
                    GetByQuery<RestMethodField>(
                        string.Format("from RestMethodField where ParentFieldNo = '{0}' AND RestMethodId = '{1}'", FieldNo, RestMethod.Id));
            }
            catch { return null; }
        }

        public IList<RestMethodField> GetChildren()
        {
            try
            {
                // Scans the owner's loaded list; any exception, such as one raised with no owning
                // method, gives null rather than an empty list.
                return _method.MethodFields.Where(x => x.ParentFieldNo == FieldNo).ToList();
            }
            catch { return null; }
        }

        public bool HasChildren()
        {
           // Not wrapped like GetChildren, so this throws when there is no owning method.
           return _method.MethodFields.Any(t => t.ParentFieldNo == FieldNo);
        }

        /// <summary>
        /// Each overload sets one group of values; the overloads that take no JObjectType keep the
        /// current value kind.
        /// </summary>
        public void UpdateField(string display, bool required, int sequence, string defaultValue)
        {
            DisplayName = display;
            IsRequired = required;
            Sequence = sequence;
            DefaultValue = defaultValue;
        }

        public void UpdateField(string display, JObjectType objectType)
        {
            DisplayName = display;
            ValueType = objectType;
        }

        /// <summary>
        /// Changing FieldNo does not update the children: those still holding the old number as
        /// ParentFieldNo are no longer found as its children.
        /// </summary>
        public void UpdateField(string display, bool required, int sequence, string defaultValue, int fieldNumber)
        {
            DisplayName = display;
            IsRequired = required;
            Sequence = sequence;
            DefaultValue = defaultValue;
            FieldNo = fieldNumber;
        }

        /// <summary>
        /// Also moves the field: a new ParentFieldNo puts it under a different parent, and a new
        /// FieldNo needs the same care with existing children.
        /// </summary>
        public void UpdateField(string display, JObjectType objectType, int fieldNumber, int parentFieldNo, int sequence, bool required)
        {
            DisplayName = display;
            ValueType = objectType;
            FieldNo = fieldNumber;
            ParentFieldNo = parentFieldNo;
            IsRequired = required;
            Sequence = sequence;
        }

        public void UpdateField(string display, JObjectType objectType, int sequence, string defaultValue, bool required)
        {
            DisplayName = display;
            ValueType = objectType;
            IsRequired = required;
            Sequence = sequence;
            DefaultValue = defaultValue;
        }

        public void UpdateField(string display, bool required, int sequence, string defaultValue, JObjectType objectType)
        {
            DisplayName = display;
            IsRequired = required;
            Sequence = sequence;
            DefaultValue = defaultValue;
            ValueType = objectType;
        }

        /// <summary>
        /// Options are matched by description. The value and the default flag are always
        /// overwritten, so a repeat call updates the option instead of adding another.
        /// </summary>
        public RestMethodFieldOption GetOption(string optionName, string optionValue, bool isDefault)
        {
            if (!FieldOptions.Any(t => t.Description == optionName))
            {
                FieldOptions.Add(new RestMethodFieldOption(this, optionValue, optionName, isDefault));
            }

            var item = FieldOptions.First(t => t.Description == optionName);
            item.OptionValue = optionValue;
            item.IsDefault = isDefault;
            return item;
        }
    }
}
