/*
 * Holds one generated field's name, value text and type text for its class. Subclasses give the
 * declaration template ({0} name, {1} type, {2} value) and the type spelling for their language.
 * Value and TypeString stay settable and are read only when the source is built.
 */
namespace lanleRa.PelroTec.Scripting
{
    public abstract class FieldBase
    {
        private string _fieldName;
        private string _typeString;
        private ClassBase _parentClass;
        private string _value = string.Empty;

        public ClassBase ParentClass
        {
            get { return _parentClass; }
        }

        public string FieldName
        {
            get { return _fieldName; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string TypeString
        {
            get { return _typeString; }
            set { _typeString = value; }
        }

        public FieldBase(ClassBase parentClass, string name, string value, string typeString)
        {
            _parentClass = parentClass;
            _fieldName = name;
            _value = value;
            _typeString = typeString;
        }

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract string FieldDeclaration();

        /// <summary>
        /// Override to handle types
        /// </summary>
        public abstract string FormatReturnFieldType();
    }
}
