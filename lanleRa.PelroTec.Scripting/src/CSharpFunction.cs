/*
 * Wraps a script body in a public C# method that takes params object[] Parameters and returns
 * object, inside a try block. Its catch rethrows the error with a readable label in front. The
 * constructor derives that label from the function name, so run-time errors name their task,
 * restriction or column.
 */
namespace lanleRa.PelroTec.Scripting
{
    using System;

    public class CSharpFunction : FunctionBase
    {
        private string _name;
        public CSharpFunction(CSharpClass parentClass, string name, string code, string defaultReturnValue)
            : base(parentClass, name, code, defaultReturnValue)
        {
            // Prefix checks run first and ignore case. MapPostSuccess_Send gives Map post success
            // task : Send : and Lines_Restrictions gives Line mapping restriction : Lines : . A
            // name without an underscore, such as processMain, stays whole, because IndexOf
            // returns -1 and the substring starts at 0.
            if (name.ToLower().StartsWith("mappre_"))
                _name = "Map pre task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            else if (name.ToLower().StartsWith("mappostsuccess_"))
                _name = "Map post success task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            else if (name.ToLower().StartsWith("mappostfailure_"))
                _name = "Map post failure task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            else if (name.ToLower().StartsWith("documentpre_"))
                _name = "Document pre task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            else if (name.ToLower().StartsWith("documentpostsuccess_"))
                _name = "Document post success task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            else if (name.ToLower().StartsWith("documentpostfailure_"))
                _name = "Document post failure task : " + name.Substring(name.IndexOf("_") + 1) + " : ";
            else if (name.ToLower().EndsWith("_restrictions"))
                _name = "Line mapping restriction : " + name.Substring(0, name.LastIndexOf("_")) + " : ";
            else if (name.ToLower() == "destinationdefinition")
                _name = "Map destination definition : ";
            else
                _name = "Calculation column : " + name.Substring(name.IndexOf("_") + 1) + " : ";
        }

        public override string FunctionStart()
        {
            return "\r\n        public object {0} (params object[] Parameters) \r\n        {\r\n            try{";
        }

        public override string FunctionEnd()
        {
            // The label is written into a string literal of the generated catch, and only the
            // original message is kept, not the exception itself.
            return "\r\n                }\r\n                catch(Exception scEx)\r\n                {\r\n                    throw new Exception(\"" + _name + "\" + scEx.Message);\r\n                }\r\n            }";
        }

        public override string DefaultReturn()
        {
            return "\r\n            return {0};";
        }
    }
}
