/*
 * Gives the C# text template for one public field of a generated class and the type text to use
 * for it; FieldBase stores the name, value and type passed to the constructor.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// A class to help with creating C# fields
    /// </summary>
    public class CSharpField : FieldBase
    {  
        /// <summary>
        /// Creates a new instance of a CSharpField
        /// </summary>
        /// <param name="parentClass">The parent class</param>
        /// <param name="name">The name of the field</param>
        /// <param name="value">The value of the field</param>
        /// <param name="typeString">The type string of the field including namespace e.g. 'System.Boolean'</param>
        public CSharpField(CSharpClass parentClass, string name, string value, string typeString)
            : base(parentClass, name, value, typeString)   
        {

        }
        
        /// <summary>
        /// Returns the field decleration defined as value
        /// </summary>
        /// <returns></returns>
        public override string FieldDeclaration()
        {
            // Slot {1} holds the type and {0} the name, so the type comes first as C# requires.
            // Slot {2} follows the name directly, so its text must carry its own assignment, such
            // as "= 0", or be empty.
            return " public {1} {0} {2};\r\n";
        }

        /// <summary>
        /// Returns the full type as string for the field
        /// </summary>
        /// <returns>The full type as string for the field e.g. 'System.String'</returns>
        public override string FormatReturnFieldType()
        {
            // C# accepts a full type name as written, for example "System.Boolean", so it is
            // returned unchanged.
            return this.TypeString;
        }
    }
}
