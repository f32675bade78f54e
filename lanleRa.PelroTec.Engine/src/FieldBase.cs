/*
 * Abstract description of one field in a generated class: its name, its owning ClassBase, a type
 * text and a value text. Subclasses turn these into text through FieldDeclaration and
 * FormatReturnFieldType.
 */
using System;

namespace lanleRa.PelroTec.Engine
{

    public abstract class FieldBase
    {
        #region Members

        private string _fieldName;
        /// <summary>
        /// The String.Empty initializer is always overwritten by the constructor, which stores
        /// whatever value it is given, including null.
        /// </summary>
        private string _value = String.Empty;
        private string _typeString;
        private ClassBase _parentClass;

        #endregion

        #region Public Methods

        public abstract string FieldDeclaration();
        public abstract string FormatReturnFieldType();

        #endregion

        #region Properties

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
        /// <summary>
        /// TypeString and Value stay settable after construction, while FieldName and ParentClass
        /// are fixed by the constructor.
        /// </summary>
        public string TypeString
        {
            get { return _typeString; }
            set { _typeString = value; }
        }

        #endregion

        #region Constructors

        public FieldBase(ClassBase parentClass, string name, string value, string typeString)
        {
            _parentClass = parentClass;
            _fieldName = name;
            _value = value;
            _typeString = typeString;
        }

        #endregion
    }
}
