/*
 * Supplies the Visual Basic pieces of a generated script assembly: composite-format templates for
 * the Namespace block and Imports lines, a factory that adds VBClass instances to the inherited
 * Classes list, and a VB compiler. The {0} placeholders are left for the caller to fill.
 */
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using lanleRa.PelroTec.Engine.Std;

namespace lanleRa.PelroTec.Engine                              
{
    public class VBAssembly : AssemblyBase
    {
        public VBAssembly(string nameSpace, List<string> includedNameSpaces, List<string> referencedAssemblies) 
                    :base(nameSpace,includedNameSpaces,referencedAssemblies)
        {
        }

        /// <summary>
        /// The new class is stored in Classes before it is returned, so the caller only has to add
        /// members to it.
        /// </summary>
        public override ClassBase AddClass(string name)
        {
            VBClass newClass = new VBClass(this, name);
            Classes.Add(newClass);
            return newClass;
        }

        public override string NameSpaceStart()
        {
            string nameSpaceString = @"

Namespace {0}
            ";
            return nameSpaceString;
        }

        public override string NameSpaceEnd()
        {
            string nameSpaceString = @"

End Namespace";

            return nameSpaceString;
        }

        public override string IncludeStatement()
        {
            string nameSpaceString = @"
Imports {0}";

            return nameSpaceString;
        }

        public override ICodeCompiler HandleCreateCompiler()
        {
            return (new Microsoft.VisualBasic.VBCodeProvider()).CreateCompiler();
        }
    }
    
}
