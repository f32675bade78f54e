/*
 * Holds one generated function: its name, body code and the expression returned when the body
 * falls through. Subclasses supply the method start with {0} as the name, the default return with
 * {0} as the value, and the method end. Code and DefaultReturnValue are read only when
 * AssemblyBase builds the source, so changes made before compiling take effect.
 */
namespace lanleRa.PelroTec.Scripting
{
    public abstract class FunctionBase
    {
        private string _functionName;
        private string _code;
        private ClassBase _parentClass;
        private string _defaultReturnValue;



        public ClassBase ParentClass
        {
            get { return _parentClass; }
        }

        public string FunctionName
        {
            get { return _functionName; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string DefaultReturnValue
        {
            get { return _defaultReturnValue; }
            set { _defaultReturnValue = value; }
        }

        public FunctionBase(ClassBase parentClass, string name, string code, string defaultReturnValue)
        {
            _parentClass = parentClass;
            _functionName = name;
            _code = code;
            _defaultReturnValue = defaultReturnValue;
        }

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract string FunctionStart();

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract string DefaultReturn();

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract string FunctionEnd();
    }
}
