/*
 * Wraps a script body in a public VB function that takes ParamArray Parameters() As Object and
 * returns Object, inside Try/Catch. The catch rethrows with a label the constructor derives from
 * the name. Its Public Function line is what AssemblyBase.Compile searches for when it maps
 * compiler errors to tasks.
 */
namespace lanleRa.PelroTec.Scripting
{
    public class VBFunction : FunctionBase
    {
        private string _name;
        public VBFunction(VBClass parentClass, string name, string code, string defaultReturnValue)
            : base(parentClass, name, code, defaultReturnValue)
        {
            // Labels follow the same order as in CSharpFunction: prefixes first, then the
            // _restrictions suffix, then DestinationDefinition, otherwise calculation column. For
            // DocumentPre_Header this gives Document pre task : Header : .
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
            return "\r\n        Public Function {0} (ParamArray Parameters() As Object) As Object\r\n            \r\n            Try\r\n            ";
        }

        public override string FunctionEnd()
        {
            // Unlike the C# version, the original exception is passed on as the inner exception,
            // so its details survive.
            return "\r\n            Catch ex as Exception\r\n                Throw New System.Exception(\"" + _name + "\" + ex.Message, ex)\r\n            End Try\r\n        End Function";
        }

        public override string DefaultReturn()
        {
            // DefaultReturnValue is inserted as is, so it must be valid VB, such as string.Empty.
            return "\r\n            return {0}";
        }
    }
}
