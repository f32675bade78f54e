/*
 * Supplies the C# forms that the assembly model uses: AddClass creates CSharpClass children, and
 * the namespace and using methods return format strings with a {0} placeholder.
 * HandleCreateCompiler returns a compiler from CSharpCodeProvider.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine
{
    public class CSharpAssembly : AssemblyBase
    {
        public CSharpAssembly(string nameSpace, List<string> includedNameSpaces, List<string> referencedAssemblies)
            : base(nameSpace, includedNameSpaces, referencedAssemblies)
        {
        }

        /// <summary>
        /// Adds the new class to Classes before returning it, so the assembly keeps it.
        /// </summary>
        public override ClassBase AddClass(string name)
        {
            CSharpClass cSharpClass = new CSharpClass(this, name);
            Classes.Add(cSharpClass);
            return cSharpClass;
        }

        public override string NameSpaceStart()
        {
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

        public override System.CodeDom.Compiler.ICodeCompiler HandleCreateCompiler()
        {
            return (new Microsoft.CSharp.CSharpCodeProvider()).CreateCompiler();
        }
    }
}
