/*
 * Supplies the C# pieces for AssemblyBase: it creates CSharpClass members, wraps the source in a
 * namespace block after using lines, and compiles with the C# CodeDOM provider.
 */
namespace lanleRa.PelroTec.Scripting
{
    using Microsoft.CSharp;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    public class CSharpAssembly : AssemblyBase
    {
        public CSharpAssembly(string nameSpace, List<string> includedNameSpaces, List<string> referencedAssemblies)
            : base(nameSpace, includedNameSpaces, referencedAssemblies)
        {
        }

        public override ClassBase AddClass(string name)
        {
            var result = new CSharpClass(this, name);
            this.Classes.Add(result);
            return result;
        }

        public override string NameSpaceStart()
        {
            // The literal opening brace here is why AssemblyBase fills {0} with Replace instead of
            // string.Format.
            return "\r\n\r\nnamespace {0}\r\n{            \r\n";
        }

        public override string NameSpaceEnd()
        {
            return "\r\n\r\n}";
        }

        public override string IncludeStatement()
        {
            return "\r\nusing {0};";
        }

        public override ICodeCompiler HandleCreateCompiler()
        {
            return new CSharpCodeProvider().CreateCompiler();
        }
    }
}
