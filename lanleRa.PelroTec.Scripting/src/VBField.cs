/*
 * Emits one public VB field line, e.g. Public count As Integer = 5.
 */
namespace lanleRa.PelroTec.Scripting
{
    public class VBField : FieldBase
    {
        public VBField(VBClass parentClass, string name, string value, string typeString)
            : base(parentClass, name, value, typeString)
        {
        }

        public override string FieldDeclaration()
        {
            return "   Public {0} As {1} {2}\r\n";
        }

        /// <summary>
        /// Format return field type for Visual Basic
        /// </summary>
        public override string FormatReturnFieldType()
        {
            // Turns C#-style array brackets into VB parentheses, so string[] becomes string().
            return this.TypeString.Replace("[", "(").Replace("]", ")");
        }
    }
}
