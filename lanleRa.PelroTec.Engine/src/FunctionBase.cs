/*
 * Abstract description of one method in a generated class: its name, its owning ClassBase, a body
 * text and a default return value text. Subclasses produce the start, default-return and end text
 * from these through the three abstract methods.
 */
namespace lanleRa.PelroTec.Engine
{
    public abstract class FunctionBase
    {
        #region Members

        private string _functionName;
        private string _code;
        private ClassBase _parentClass;
        private string _defaultReturnValue;

        #endregion

        #region Public Methods

        public abstract string FunctionStart();
        public abstract string DefaultReturn();
        public abstract string FunctionEnd();

        #endregion

        #region Properties

        public ClassBase ParentClass
        {
            get { return _parentClass; }
        }
        public string FunctionName
        {
            get { return _functionName; }
        }
        /// <summary>
        /// Code and DefaultReturnValue can be changed after construction, unlike FunctionName and
        /// ParentClass.
        /// </summary>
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

        #endregion

        #region Constructors

        public FunctionBase(ClassBase parentClass, string name, string code, string defaultReturnValue)
        {
            _parentClass = parentClass;
            _functionName = name;
            _code = code;
            _defaultReturnValue = defaultReturnValue;
        }

        #endregion


    }
}
