/*
 * Provides Visual Basic field templates: a "Public {0} As {1} {2}" declaration line, and array
 * types rewritten from brackets to VB parentheses.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class VBField : FieldBase
    {
        public VBField(VBClass parentClass, string name, string value, string typeString)
                        : base(parentClass, name, value, typeString)
        {
        }

        public override string FieldDeclaration()
        {
            return "   Public {0} As {1} {2}" + Environment.NewLine;
        }
        /// <summary>
        /// For example, "String[]" becomes "String()".
        /// </summary>
        public override string FormatReturnFieldType()
        {
            return TypeString.Replace("[", "(").Replace("]", ")");
        }
    }
}
