/*
 * Describes how a provider's response is shaped: its format, an optional special processing rule
 * with the fields it needs, the script language used when parsing, and a flat list of fields.
 * Nesting is expressed by field numbers: each field names its parent's FieldNo, or 0 for the root.
 * The two lookups find or create fields by name within one parent. HandleDerivedSetup must have
 * created the field list before those lookups run, since they enumerate it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.PelroTec.Engine;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Defines the structure for a return type.  
    /// 
    /// A return type is translated based on rules into a data set for mapping. 
    /// </summary>
	public class RestReturnType : EntityBase
	{

        #region - Variables -

        private Guid _id;
        private RestProvider _provider;
        private string _returnTypeName;
        private ReturnFormat _returnType;
        private string _specialProcessing;
        private string _specialProcessingField;
        private ScriptOption _scriptOption;
        private IList<RestReturnTypeField> _fields;

        #region - Properties -

        [DataMember]
        public virtual Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        
        [DataMember]
        public virtual RestProvider RestProvider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        /// <summary>
        /// The name of the Type.  
        /// </summary>
        [DataMember]
        public virtual string ReturnTypeName
        {
            get { return _returnTypeName; }
            set { _returnTypeName = value; }
        }
        
        [DataMember]
        public virtual ReturnFormat ReturnType
        {
            get { return _returnType; }
            set { _returnType = value; }
        }

        /// <summary>
        /// The business logic used to provide special processing, if any, on the contents.
        /// 
        /// empty or null - none required. 
        /// </summary>
		[DataMember]
		public virtual string SpecialProcessing
		{
			get { return _specialProcessing; }
			set { _specialProcessing = value; }
		}

        /// <summary>
        /// When SpecialProcessing requires certain fields, this is where they are defined.  The format
        /// field1Name;field2Name;field3Name;
        /// </summary>
		[DataMember]
		public virtual string SpecialProcessingValues
		{
			get { return _specialProcessingField; }
			set { _specialProcessingField = value; }
		}

        /// <summary>
        /// The script option to use when parsing the return type. 
        /// </summary>
		[DataMember]
        public virtual ScriptOption ScriptOption
		{
			get { return _scriptOption; }
			set { _scriptOption = value; }
		}

		[DataMember]
		public virtual IList<RestReturnTypeField> ReturnTypeFields
		{
			get { return _fields; }
			set { _fields = value; }
		}

        [XmlIgnore]
        public virtual bool UsesSpecialProcessing
        {
            // Null or the cleared value from HandleDerivedSetup reads as false, while any other
            // value reads as true.
            get { return !String.IsNullOrEmpty(_specialProcessing); }
        }

        [XmlIgnore]
        public virtual bool UsesSpecialProcessingValues
        {
            // Same comparison as UsesSpecialProcessing, applied to SpecialProcessingValues.
            get { return !String.IsNullOrEmpty(_specialProcessingField); }
        }


        public RestReturnType()
            : base()
        { }

        public RestReturnType(RestProvider provider)
            : base()
        {
            _provider = provider;
        }

        public override void HandleDerivedSetup()
        {
            _returnTypeName = String.Empty;
            _returnType = ReturnFormat.json;
            _fields = new List<RestReturnTypeField>();
            _specialProcessing = String.Empty;
            _specialProcessingField = String.Empty;

            // Reads the configured script language from the setup. Only the exact text
            // "VisualBasic" selects Visual Basic; any other value selects C#.
            try
            {
                _scriptOption =  (SessionFactory.GetSetup().ScriptOption == "VisualBasic") ? ScriptOption.visualbasic : ScriptOption.csharp;
            }
            catch
            {
                // Any exception from the setup read falls back to Visual Basic. That is the
                // opposite of what happens when a setup is read but names something else.
                _scriptOption = ScriptOption.visualbasic;
            }
        }

        public override bool CheckRequired()
        {
            return !String.IsNullOrEmpty(_returnTypeName);
        }

        #endregion

        #endregion

        #region - Methods -
        public void UpdateReturnType(ReturnFormat format)
        {
            ReturnType = format;
        }

        /// <summary>
        /// Returns the requested RequestTypeField by name - if it does not exist, it will create the field on demand.
        /// </summary>
		public RestReturnTypeField GetFieldByName(string fieldName)
		{
            // Looks only among root fields (ParentFieldNo 0). A nested field named "id" under
            // field 3 never matches GetFieldByName("id"), so a root "id" is created alongside it.
            if (!ReturnTypeFields.Any(t => t.FieldName == fieldName && t.ParentFieldNo == 0))
			{
                // The field constructor numbers the new field one past the highest FieldNo, so it
                // must be built before it is added: with fields 1 to 4 present it gets FieldNo 5.
                RestReturnTypeField rtf = new RestReturnTypeField(this)
                {
                    FieldName = fieldName
                };
                this.ReturnTypeFields.Add(rtf);
			}
            return this.ReturnTypeFields.First(t => t.FieldName == fieldName && t.ParentFieldNo == 0);

		}

        /// <summary>
        /// Same get-or-create rule as GetFieldByName but scoped to one parent number; passing 0
        /// behaves like GetFieldByName.
        /// </summary>
        public RestReturnTypeField GetFieldByNameByParent(string fieldName, int parent)
        {
            if (!ReturnTypeFields.Any(t => t.FieldName == fieldName && t.ParentFieldNo == parent))
            {
                RestReturnTypeField rtf = new RestReturnTypeField(parent, this)
                {
                    FieldName = fieldName
                };
                this.ReturnTypeFields.Add(rtf);
            }
            return this.ReturnTypeFields.First(t => t.FieldName == fieldName && t.ParentFieldNo == parent);
        }
		#endregion

	}
}
