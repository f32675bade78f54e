/*
 * Creates VB fields and functions for a class and frames it as serializable and implementing
 * IRemoteInterface.
 */
namespace lanleRa.PelroTec.Scripting
{
    public class VBClass : ClassBase
    {
        public VBClass(VBAssembly parentAssembly, string name)
            : base(parentAssembly, name)
        {
        }

        public override FunctionBase AddFunction(string name, string code, string defaultReturnValue)
        {
            var result = new VBFunction(this, name, code, defaultReturnValue);

            this.Functions.Add(result);

            return result;
        }

        public override FieldBase AddField(string name, string value, string typeString)
        {
            var result = new VBField(this, name, value, typeString);

            this.Fields.Add(result);

            return result;
        }

        public override string ClassStart()
        {
            // The trailing underscore is a line continuation that joins the Serializable attribute
            // to the class line below it.
            return "    <Serializable>    _\r\n    Public Class {0} \r\n           Implements IRemoteInterface\r\n";
        }

        public override string ClassEnd()
        {
            // Invoke implements IRemoteInterface.Invoke and calls any member by name through
            // reflection. Its Public Function line is also a stop point for the error walk in
            // AssemblyBase.Compile.
            return "\r\n        Public Function Invoke(ByVal lcMethod As String, ByVal parameters As Object()) As Object Implements IRemoteInterface.Invoke\r\n\t\t\tReturn Me.[GetType]().InvokeMember(lcMethod, BindingFlags.InvokeMethod, Nothing, Me, parameters)\r\n\t\tEnd Function\r\n    End Class\r\n\r\n";
        }
    }
}
