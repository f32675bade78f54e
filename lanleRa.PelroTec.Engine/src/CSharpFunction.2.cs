/*
 * Supplies the C# text pieces for a generated function: a public method named by {0} that returns
 * object and takes params object[] Parameters, a closing brace, and a return of {0}.
 */
namespace lanleRa.PelroTec.Engine
{
    public class CSharpFunction : FunctionBase
    {
        public CSharpFunction(CSharpClass parentClass, string name, string code, string defaultReturnValue) 
            : base(parentClass, name, code, defaultReturnValue)
        {
        }

        public override string FunctionStart()
        {
            return "\r\n        public object {0} (params object[] Parameters) \r\n        {\r\n            ";
        }

        public override string FunctionEnd()
        {
            return "\r\n        }";
        }

        public override string DefaultReturn()
        {
            return "\r\n            return {0};";
        }

    }
}
