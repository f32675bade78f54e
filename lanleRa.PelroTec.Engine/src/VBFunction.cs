/*
 * Wraps a user script as a Visual Basic function that takes a ParamArray of Object, returns Object
 * and runs inside Try/Catch. The constructor turns the function name into a readable label. The
 * Catch block puts that label in front of any error message, so a failure names the task it came
 * from.
 */
using System;

namespace lanleRa.PelroTec.Engine                              
{
  public class VBFunction : FunctionBase
  {
      /// <summary>
      /// A label built from the function name's prefix, e.g. "MapPre_Load" gives "Map pre task :
      /// Load : ".
      /// </summary>
      private string _name;
      public VBFunction(VBClass parentClass, string name, string code, string defaultReturnValue)
          : base(parentClass, name, code, defaultReturnValue)
      {
          // Prefixes are matched case-insensitively, but the label keeps the original casing.
          // Checks run in this order, so "mappre_x_restrictions" becomes a map pre task, while
          // "Orders_Restrictions" gives "Line mapping restriction : Orders : ". In the final case
          // a name with no underscore has IndexOf of -1, so Substring(0) keeps the whole name.
          if (name.ToLower().StartsWith("mappre_"))
          { _name = "Map pre task : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
          else if (name.ToLower().StartsWith("mappostsuccess_"))
          { _name = "Map post success task : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
          else if (name.ToLower().StartsWith("mappostfailure_"))
          { _name = "Map post failure task : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
          else if (name.ToLower().StartsWith("documentpre_"))
          { _name = "Document pre task : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
          else if (name.ToLower().StartsWith("documentpostsuccess_"))
          { _name = "Document post success task : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
          else if (name.ToLower().StartsWith("documentpostfailure_"))
          { _name = "Document post failure task : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
          else if (name.ToLower().EndsWith("_restrictions"))
          { _name = "Line mapping restriction : " + name.Substring(0, name.LastIndexOf("_")) + " : "; }
          else if (name.ToLower() == "destinationdefinition")
          { _name = "Map destination definition : "; }
          else
          { _name = "Calculation column : " + name.Substring(name.IndexOf("_") + 1) + " : "; }
      }

      public override string FunctionStart()
      {
       string formatString = @"
        Public Function {0} (ParamArray Parameters() As Object) As Object
            
            Try
            ";
          return formatString;
      }

      public override string FunctionEnd()
      {
     // Rethrows as a new System.Exception whose message is the label followed by the original
     // message, with the original kept as the inner exception. The doubled quotes in the verbatim
     // string produce single quotes, which make the label a VB string literal.
     string formatString = @"
            Catch ex as Exception
                Throw New System.Exception(""" + _name + @""" + ex.Message, ex)
            End Try
        End Function";
          return formatString;
      }

      public override string DefaultReturn()
      {
          // The "return {0}" template supplies the default return value at the end of the Try
          // body.
          string formatString = @"
            return {0}";
   
        return formatString;
      }
  }
}
