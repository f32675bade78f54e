/*
 * Abstract model of one class inside a generated assembly. It holds the class name, the owning
 * AssemblyBase and two lists of FunctionBase and FieldBase objects. Subclasses decide how new
 * functions and fields are created and what text ClassStart and ClassEnd return.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public abstract class ClassBase
    {
        #region Members

        private string _className;
        private AssemblyBase _parentAssembly;
        private List<FunctionBase> _functions;
        private List<FieldBase> _fields;

        #endregion

        #region Public Methods

        /// <summary>
        /// These are abstract factories that return the new FunctionBase or FieldBase. This base
        /// class never adds the result to Functions or Fields itself; that is left to the subclass
        /// or the caller.
        /// </summary>
        public abstract FunctionBase AddFunction(string name, string code, string defaultReturnValue);
        public abstract FieldBase AddField(string name, string value, string typeString);
        public abstract string ClassStart();
        public abstract string ClassEnd();

        #endregion

        #region Properties

        public string Name
        {
            get { return _className; }
        }
        public List<FunctionBase> Functions
        {
            get { return _functions; }
        }
        public List<FieldBase> Fields
        {
            get { return _fields; }
        }
        public AssemblyBase ParentAssembly
        {
            get { return _parentAssembly; }
        }

        #endregion

        #region Constructors

        public ClassBase(AssemblyBase parentAssembly, string className)
        {
            _className = className;
            _parentAssembly = parentAssembly;

            // Both lists start empty and are never replaced afterwards. The getters therefore
            // always return the same live instances, and anything added through them stays with
            // this class.
            _functions = new List<FunctionBase>();
            _fields = new List<FieldBase>();
        }

        #endregion
    }
}
