/*
 * Field of a VBClass that supplies a VB-style declaration template and a VB rendering of its type
 * name.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class VBField : FieldBase
    {
        public VBField(VBClass parentClass, String name, String value, Type type)
            : base(parentClass, name, value, type)
        {

        }

        public override string FieldDeclaration()
        {
            // Format template with three placeholders that a caller fills in; the line ends with
            // CRLF.
            return "   Public {0} As {1} {2}\r\n";

        }

        public override string FormatReturnFieldType()
        {
            // Array brackets become parentheses, e.g. System.String[] becomes System.String().
            return this.Type.FullName.Replace("[", "(").Replace("]", ")");
        }
    }
}
