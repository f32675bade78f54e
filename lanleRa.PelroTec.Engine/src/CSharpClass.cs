/*
 * Builds C# classes for a CSharpAssembly. AddFunction and AddField create C# member builders bound
 * to this class and append them to the inherited Functions and Fields lists. ClassStart and
 * ClassEnd give the text that wraps those members.
 */
using System.CodeDom.Compiler;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A class to help with creating C# classes
    /// </summary>
    public class CSharpClass : ClassBase
    {
        /// <summary>
        /// Creates a new instance of a CSharp class
        /// </summary>
        /// <param name="parentAssembly">The parent assembly name</param>
        /// <param name="name">The name of the class</param>
        public CSharpClass(CSharpAssembly parentAssembly, string name)
            : base(parentAssembly, name)
        {

        }

        /// <summary>
        /// Add a C# function to the class
        /// </summary>
        /// <param name="name">the name of the function</param>
        /// <param name="code">the code of the function</param>
        /// <param name="defaultReturnValue">the default return value as a string code e.g. "0" for int, "new System.Data.DataTable()" for a DataTable, "\"\"" for string, etc</param>
        /// <returns></returns>
        public override FunctionBase AddFunction(string name, string code, string defaultReturnValue)
        {
            // The builder gets this class as its parent and is appended to Functions. The returned
            // object is the same instance held in the list, so later changes to it are seen
            // through the class.
            var newFunction = new CSharpFunction(this, name, code, defaultReturnValue);
            Functions.Add(newFunction);
            return newFunction;
        }

        /// <summary>
        /// Add a C# field to the class
        /// </summary>
        /// <param name="name">the name of the variable</param>
        /// <param name="value">the value string of the variable</param>
        /// <param name="typeString">the type string of the variable e.g. "int" "System.Data.DataTable" "string"</param>
        /// <returns></returns>
        public override FieldBase AddField(string name, string value, string typeString)
        {
            // Declared as FieldBase so it fits the Fields list; no check is made for an existing
            // field with the same name.
            FieldBase newField = new CSharpField(this, name, value, typeString);
            Fields.Add(newField);
            return newField;
        }

        /// <summary>
        /// returns the class declaration
        /// </summary>
        /// <returns></returns>
        public override string ClassStart()
        {
            // The {0} slot takes the class name. The eight spaces after the opening brace indent
            // the first member written after it.
            return "    \r\n" +
                   "    public class {0}\r\n" +
                   "    {\r\n        ";
        }

        /// <summary>
        /// returns the end of the class declaration
        /// </summary>
        /// <returns></returns>
        public override string ClassEnd()
        {
            return "\r\n    }";
        }
    }
}
