/*
 * Builds Visual Basic classes: it creates VBFunction and VBField members, stores each in the
 * inherited Functions or Fields list, and supplies the "Public Class {0}" and "End Class"
 * templates that surround them.
 */
namespace lanleRa.PelroTec.Engine                                
{
    public class VBClass : ClassBase
    {
        public VBClass(VBAssembly parentAssembly, string name)
                        : base(parentAssembly, name)
        {

        }

        /// <summary>
        /// The returned object is the same instance stored in Functions, so later changes to it are
        /// seen through the list.
        /// </summary>
        public override FunctionBase AddFunction(string name, string code, string defaultReturnValue)
        {
            VBFunction newFunction = new VBFunction(this, name, code, defaultReturnValue);
            Functions.Add(newFunction);
            return newFunction;
        }

        public override FieldBase AddField(string name, string value, string typeString)
        {
            VBField newField = new VBField(this, name, value, typeString);
            Fields.Add(newField);
            return newField;
        }

        public override string ClassStart()
        {
            string classString = @"    
    Public Class {0}
";
            return classString;
        }

        public override string ClassEnd()
        {
            string classString = @"
    End Class";
        
            return classString;
        }
    }
}
