/*
 * Builds the C# source text of a class: the add methods create C# members with this class as
 * parent and store them in the inherited collections, while ClassStart and ClassEnd give the
 * opening and closing text.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class CSharpClass : ClassBase
    {
        public CSharpClass(CSharpAssembly parentAssembly, string name)
            : base(parentAssembly, name)
        { }

        public override FunctionBase AddFunction(string name, string code, string defaultReturnValue)
        {
            CSharpFunction f = new CSharpFunction(this, name, code, defaultReturnValue);
            Functions.Add(f);
            return f;
        }

        public override FieldBase AddField(string name, string value, Type type)
        {
            CSharpField f = new CSharpField(this, name, value, type);
            Fields.Add(f);
            return f;
        }

        /// <summary>
        /// The returned text keeps the {0} placeholder unfilled and ends with indentation for the
        /// first member.
        /// </summary>
        public override string ClassStart()
        {
            return "    \r\n    public class {0}\r\n    {\r\n        ";
        }

        public override string ClassEnd()
        {
            return "\r\n    }";
        }
    }
}
