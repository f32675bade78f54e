/*
 * Supplies the Visual Basic forms of the code pieces AssemblyBase asks for: namespace opening and
 * closing text, the Imports line, new classes of type VBClass and a VB compiler.
 */
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class VBAssembly:AssemblyBase
    {
        public VBAssembly(string nameSpace, List<string> includedNameSpaces, List<string> referencedAssemblies):base(nameSpace,includedNameSpaces,referencedAssemblies) { }

        public override ClassBase AddClass(string name)
        {
            // The new class is added to this assembly's Classes list before it is returned, so the
            // caller gets the same instance that is registered.
            ClassBase cb = new VBClass(this, name);
            Classes.Add(cb);
            return cb;
        }
        public override string NameSpaceStart()
        {
            // The {0} placeholder takes the namespace name, and End Namespace closes the block.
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
            // Gets its compiler from VBCodeProvider, so the generated source is compiled as Visual
            // Basic.
            return new Microsoft.VisualBasic.VBCodeProvider().CreateCompiler();

        }
    }
}
