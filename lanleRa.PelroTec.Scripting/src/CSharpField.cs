/*
 * Emits one public C# field line for a generated class.
 */
namespace lanleRa.PelroTec.Scripting
{
    public class CSharpField : FieldBase
    {
        public CSharpField(CSharpClass parentClass, string name, string value, string typeString)
            : base(parentClass, name, value, typeString)
        {
        }

        public override string FieldDeclaration()
        {
            // {2} directly follows the name, so the value must be an initializer or empty, e.g.
            // public int count = 5;
            return " public {1} {0} {2};\r\n";
        }

        /// <summary>
        /// Format return field type for c#
        /// </summary>
        public override string FormatReturnFieldType()
        {
            return this.TypeString;
        }
    }
}
