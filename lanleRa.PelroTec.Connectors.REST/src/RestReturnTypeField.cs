/*
 * Represents one field in a return type's structure: its JSON token type, whether it goes into the
 * mapped source, how it is grouped, an optional select token and an optional replacement name.
 * Fields refer to their parent by FieldNo rather than by object, so parent-child links hold only
 * while numbers within one return type stay distinct. GetSelectToken picks the path used to read
 * the field. The UpdateField overloads each change a wider set of settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using lanleRa.PelroTec.Engine;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    public class RestReturnTypeField : EntityBase
    {
        #region - Variables -
        private Guid _id;
        private int _fieldNo;
        private RestReturnType _returnType;
        private string _fieldName;
        private JTokenType _fieldType;
        private bool _includeInSource;
        private int _parent;
        private RestReturnTypeGrouping _grouping;
        private string _selectToken;
        private string _overWriteName;
		private int _sequence;

        #region - Properties -

		[DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public virtual int FieldNo
        {
            get { return _fieldNo; }
            set { _fieldNo = value; }
        }

		[DataMember]
		public virtual int Sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}

        [DataMember]
        public virtual RestReturnType RestReturnType
        {
            get { return _returnType; }
            set { _returnType = value; }
        }

        [DataMember]
        public virtual string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        [DataMember]
        public virtual JTokenType FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        /// <summary>
        /// Indicates that this field is to be included in the object that maps our returns. 
        /// </summary>
        [DataMember]
        public virtual bool IncludeInSource
        {
            get { return _includeInSource; }
            set { _includeInSource = value; }
        }

        /// <summary>
        /// Defines the node to which this belongs, or 0 if at the root.
        /// </summary>
        [DataMember]
        public virtual int ParentFieldNo
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Defines the grouping used for this object based on how it is structured. 
        /// </summary>
        [DataMember]
        public virtual RestReturnTypeGrouping FieldGrouping
        {
            get { return _grouping; }
            set { _grouping = value; }
        }

        /// <summary>
        /// Defines the token that needs to be parsed to select this object.  If none
        /// supplied, use the FieldName property.
        /// </summary>
        [DataMember]
        public virtual string SelectToken
        {
            get { return _selectToken; }
            set { _selectToken = value; }
        }

        /// <summary>
        /// If field name needs to be overwritten, do so here.  
        /// </summary>
        [DataMember]
        public virtual string OverwriteName
        {
            get { return _overWriteName; }
            set { _overWriteName = value; }
        }

        #endregion

        #endregion

        #region - Constructors - 
        public RestReturnTypeField()
            : base()
        { }

        /// <summary>
        /// Numbers the field as one more than the highest existing FieldNo but does not add itself.
        /// RestReturnType.GetFieldByName appends it right after, so with fields 1 to 3 present it
        /// gets FieldNo 4, and the list holds four after the add.
        /// </summary>
        public RestReturnTypeField(RestReturnType type)
            : base()
        {
            _returnType = type;
            _fieldNo = type.ReturnTypeFields.Select(f => f.FieldNo).DefaultIfEmpty(0).Max() + 1;
            _parent = 0;
        }

        /// <summary>
        /// Same numbering, with the parent number taken from the caller. As with the other
        /// constructor, the type must already have a field list, or reading its numbers throws.
        /// </summary>
        public RestReturnTypeField(int field, RestReturnType type)
        {
            _returnType = type;
            _parent = field;
            _fieldNo = type.ReturnTypeFields.Select(f => f.FieldNo).DefaultIfEmpty(0).Max() + 1;
        }
		#endregion

        #region - Methods - 
        public override void HandleDerivedSetup()
        {
            // A placeholder name keeps CheckRequired true after setup, unlike the empty strings
            // used elsewhere.
            _fieldName = "New Field";
            _fieldType = JTokenType.String;
            _includeInSource = false;
            _parent = 0;
            // FieldNo 0 is the same value used for ParentFieldNo on root fields.
            _fieldNo = 0;
            _grouping = RestReturnTypeGrouping.element;
            _selectToken = String.Empty;
            _overWriteName = String.Empty;
        }

        public override bool CheckRequired()
        {
            return !String.IsNullOrEmpty(_fieldName);
        }

        public string GetSelectToken()
        {
            // Falls back to FieldName when SelectToken is null or empty. A field named "price"
            // with no token selects "price", while a token "data.items[0].price" overrides it.
            return (!String.IsNullOrEmpty(_selectToken)) ? _selectToken : _fieldName;
        }

        public IList<RestReturnTypeField> GetChildren()
        {
            try
            {
                // Scans the owning return type's field list, as HasChildren does, for fields whose
                // ParentFieldNo equals this FieldNo. Any exception, a missing return type link
                // included, yields an empty list instead.
                return _returnType.ReturnTypeFields.Where(t => t.ParentFieldNo == this.FieldNo).ToList();
            }
            catch
            {
                return new List<RestReturnTypeField>();
            }
        }

        public bool HasChildren()
        {
            // Scans the in-memory field list of the owning return type rather than querying, and
            // counts any field whose ParentFieldNo equals this FieldNo. The return type link must
            // be set.
            return _returnType.ReturnTypeFields.Any(t => t.ParentFieldNo == this.FieldNo);
        }


        public void UpdateField(bool includeInSource)
        {
            IncludeInSource = includeInSource;
        }

        public void UpdateField(bool includeInSource, RestReturnTypeGrouping grouping)
        {
            IncludeInSource = includeInSource;
            FieldGrouping = grouping;
        }

        /// <summary>
        /// Sets every editable setting except the name and FieldNo, including reparenting through
        /// parentFieldNo.
        /// </summary>
        public void UpdateField(int sequence, JTokenType fieldType, bool includeInSource, int parentFieldNo, RestReturnTypeGrouping group, string selectToken, string overwriteName)
        {
            Sequence = sequence;
            FieldType = fieldType;
            IncludeInSource = includeInSource;
            ParentFieldNo = parentFieldNo;
            FieldGrouping = group;
            SelectToken = selectToken;
            OverwriteName = overwriteName;
        }

        #endregion
    }
}
