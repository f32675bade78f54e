/*
 * Creates C# fields and functions for a class and frames it as a serializable class implementing
 * IRemoteInterface.
 */
namespace lanleRa.PelroTec.Scripting
{
    using System;

    public class CSharpClass : ClassBase
    {
        public CSharpClass(CSharpAssembly parentAssembly, string name)
            : base(parentAssembly, name)
        {
        }

        public override FunctionBase AddFunction(string name, string code, string defaultReturnValue)
        {
            var result = new CSharpFunction(this, name, code, defaultReturnValue);
            this.Functions.Add(result);
            return result;
        }

        public override FieldBase AddField(string name, string value, string typeString)
        {
            var result = new CSharpField(this, name, value, typeString);
            this.Fields.Add(result);
            return result;
        }

        public override string ClassStart()
        {
            // IRemoteInterface is not declared in the generated source, so it must be reachable
            // through an included namespace and a referenced assembly.
            return "    [Serializable]   \r\n    public class {0} : IRemoteInterface\r\n    {\r\n        ";
        }

        public override string ClassEnd()
        {
            // Adds Invoke, which calls any member of this class by name through reflection with
            // the given arguments.
            return "\r\n\r\n        public object Invoke(string lcMethod, object[] parameters)\r\n        {\r\n            return this.GetType().InvokeMember(lcMethod, BindingFlags.InvokeMethod, null, this, parameters);\r\n        }\r\n\r\n    }\r\n\r\n";
        }
    }
}
