/*
 * Models one generated class: its name, owning assembly model, and the ordered fields and
 * functions that AssemblyBase later turns into source. Subclasses create the language-specific
 * field and function objects and supply the text that opens and closes the class, with {0}
 * standing for the class name.
 */
namespace lanleRa.PelroTec.Scripting
{
    using System.Collections.Generic;

    public abstract class ClassBase
    {
        private string _className;
        private AssemblyBase _parentAssembly;
        private List<FunctionBase> _functions;
        private List<FieldBase> _fields;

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

        public ClassBase(AssemblyBase parentAssembly, string className)
        {
            _className = className;
            _parentAssembly = parentAssembly;
            // Both lists start empty and are emitted in insertion order, fields before functions.
            _functions = new List<FunctionBase>();
            _fields = new List<FieldBase>();
        }

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract FunctionBase AddFunction(string name, string code, string defaultReturnValue);

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract FieldBase AddField(string name, string value, string typeString);

        /// <summary>
        /// Override to handle
        /// </summary>
        public abstract string ClassStart();

        /// <summary>
        /// Override  to handle
        /// </summary>
        public abstract string ClassEnd();
    }
}
