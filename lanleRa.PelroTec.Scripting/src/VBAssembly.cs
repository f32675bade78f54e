/*
 * Supplies the Visual Basic pieces for AssemblyBase: it creates VBClass members, wraps the source
 * in Namespace ... End Namespace after Imports lines, and compiles with the VB CodeDOM provider.
 */
namespace lanleRa.PelroTec.Scripting
{
    using Microsoft.VisualBasic;

    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Assembly for Visual Basic
    /// </summary>
    public class VBAssembly : AssemblyBase
    {
        public VBAssembly(string nameSpace, List<string> includedNameSpaces, List<string> referencedAssemblies)
            : base(nameSpace, includedNameSpaces, referencedAssemblies)
        {
        }

        public override ClassBase AddClass(string name)
        {
            ClassBase result = new VBClass(this, name);
            Classes.Add(result);

            return result;
        }

        public override string NameSpaceStart()
        {
            // No brace here; the namespace stays open until NameSpaceEnd appends End Namespace
            // after all classes and optional code.
            return "\r\n\r\nNamespace {0}\r\n            ";
        }

        public override string NameSpaceEnd()
        {
            return "\r\n\r\nEnd Namespace";
        }

        public override string IncludeStatement()
        {
            return "\r\nImports {0}";
        }

        public override ICodeCompiler HandleCreateCompiler()
        {
            return new VBCodeProvider().CreateCompiler();
        }
    }
}
