/*
 * Turns one user-written code snippet into a public C# method of a generated class, with its body
 * run inside try/catch. The constructor reads the function name and builds a label saying which
 * task, restriction or calculation the code belongs to. FunctionEnd writes that label into the
 * generated catch block, so an exception thrown by the snippet is rethrown with the label in front
 * of its message.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A class to help with creating C# functions
    /// </summary>
    public class CSharpFunction : FunctionBase
    {
        /// <summary>
        /// The label ends in " : " so the caught exception's message can follow it directly.
        /// </summary>
        private string _name;

        /// <summary>
        /// Creates a new instance of a CSharp function
        /// </summary>
        /// <param name="parentClass">The parent class</param>
        /// <param name="name">The name of the function</param>
        /// <param name="code">The actual source code of the function</param>
        /// <param name="defaultReturnValue">The default value to return as a string e.g. 'new DataTable()' for a DataTable,|0| for a number, |""| for a string</param>
        public CSharpFunction(CSharpClass parentClass, string name, string code, string defaultReturnValue)
            : base(parentClass, name, code, defaultReturnValue)
        {
            // Checks run in this order and the first match wins. They compare the lower-cased
            // name, but the cut-out text keeps its own case; for example "MapPre_Load" gives "Map
            // pre task : Load : ". A null name throws NullReferenceException at ToLower.
            if (name.ToLower().StartsWith("mappre_"))
            {
                _name = "Map pre task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
            else if (name.ToLower().StartsWith("mappostsuccess_"))
            {
                _name = "Map post success task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
            else if (name.ToLower().StartsWith("mappostfailure_"))
            {
                _name = "Map post failure task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
            else if (name.ToLower().StartsWith("documentpre_"))
            {
                _name = "Document pre task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
            else if (name.ToLower().StartsWith("documentpostsuccess_"))
            {
                _name = "Document post success task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
            else if (name.ToLower().StartsWith("documentpostfailure_"))
            {
                _name = "Document post failure task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
            else if (name.ToLower().EndsWith("_restrictions"))
            {
                // The name is cut at its last underscore, so "Col_A_restrictions" gives "Col_A". A
                // name that also starts with a task prefix is caught by an earlier branch and
                // never reaches this one.
                _name = "Line mapping restriction : " + name.Substring(0, name.LastIndexOf("_")) + " : ";
            }
            else if (name.ToLower() == "destinationdefinition")
            {
                _name = "Map destination definition : ";
            }
            else
            {
                // Any unmatched name counts as a calculation column. With no underscore, IndexOf
                // returns -1 and adding one gives 0, so the whole name is kept: "Total" gives
                // "Calculation column : Total : ".
                _name = "Calculation column : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            }
        }

        /// <summary>
        /// Returns the start of the function declaration
        /// </summary>
        /// <returns></returns>
        public override string FunctionStart()
        {
            // Every generated method returns object and takes params object[] Parameters, so
            // snippets read their inputs from Parameters. The try block opened here is closed by
            // FunctionEnd.
            return "\r\n        public object {0} (params object[] Parameters) \r\n" +
                   "        {\r\n            try{";
        }

        /// <summary>
        /// Returns the end of the function declaration
        /// </summary>
        /// <returns></returns>
        public override string FunctionEnd()
        {
            // The catch names Exception unqualified, so the generated code needs System among its
            // included namespaces to compile. The caught exception's type and stack trace are not
            // kept; a new plain Exception carries only the label and the message.
            return "\r\n                }\r\n                catch(Exception scEx)\r\n                {\r\n                    throw new Exception(\"" + _name +
                   "\" + scEx.Message);\r\n                }\r\n            }";
        }
      
        /// <summary>
        /// Returns the default return code template
        /// </summary>
        /// <returns></returns>
        public override string DefaultReturn()
        {
            return "\r\n            return {0};";
        }
    }
}
