using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// An abstract base clas for a field
    /// All fields should inherit from this
    /// </summary>
    public abstract class FieldBase
    {
        //-------------------------------
        // Private Variables
        //-------------------------------
        private string _fieldName; //Name of the field
        /// <summary>
        /// Starts as an empty string, but the constructor always overwrites it with whatever value
        /// is passed, including null.
        /// </summary>
        private string _value = string.Empty; //The value of the field
        private Type _type; //Type of data this field is. eg String, DateTime, Boolean
        private ClassBase _parentClass; //The class to which the field belongs

        //-------------------------------
        // Abstract Methods
        //-------------------------------
        public abstract string FieldDeclaration();
        /// <summary>
        /// Each concrete field decides how its return type is written out.
        /// </summary>
        public abstract string FormatReturnFieldType();

        //-------------------------------
        // Getters
        //-------------------------------
        public ClassBase ParentClass
        {
            get { return _parentClass; }
        }
        public string FieldName
        {
            get{return _fieldName;}
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Field name and parent class can only be set here; value and type can be changed later
        /// through their setters.
        /// </summary>
        public FieldBase(ClassBase parentClass, string name,string value ,Type type)
        {
            _parentClass = parentClass;
            _fieldName = name;
            _value = value;
            _type = type;
        }

    }
}
