using System;
using System.Xml.Serialization;

namespace lanleRa.PelroTec.Engine
{
  /// <summary>
  /// Base for generated function source. Subclasses supply the language-specific start,
  /// default-return and end text, which wrap Code.
  /// </summary>
  public abstract class FunctionBase
  {
    private string _functionName;
    private string _code;
    private ClassBase _parentClass;
    private string _defaultReturnValue;

    /// <summary>
    /// Gets the parent Class
    /// </summary>
    public ClassBase ParentClass
    {
      get { return _parentClass; }
    }

    /// <summary>
    /// Gets the name of the function
    /// </summary>
    public string FunctionName
    {
      get { return _functionName; }
    }

    /// <summary>
    /// Gets/Sets the Soruce code
    /// </summary>
    public string Code
    {
      get { return _code; }
      set { _code = value; }
    }

    /// <summary>
    /// Gets/Sets the default return value
    /// </summary>
    public string DefaultReturnValue
    {
      get { return _defaultReturnValue; }
      set { _defaultReturnValue = value; }
    }

    /// <summary>
    /// Gets the function start
    /// </summary>
    /// <returns></returns>
    public abstract string FunctionStart();
    /// <summary>
    /// Gets the default return
    /// </summary>
    /// <returns></returns>
    public abstract string DefaultReturn();
    /// <summary>
    /// Gets the End of Function
    /// </summary>
    /// <returns></returns>
    public abstract string FunctionEnd();

    /// <summary>
    /// The parent and name are fixed at construction; Code and the default return value can be
    /// changed later.
    /// </summary>
    public FunctionBase(ClassBase parentClass, string name, string code, string defaultReturnValue)
    {
      _parentClass = parentClass;
      _functionName = name;
      _code = code;
      _defaultReturnValue = defaultReturnValue;
    }
  }

  /// <summary>
  /// VB Specific Function
  /// </summary>
  public class VBFunction : FunctionBase
  {
    /// <summary>
    /// Only a VBClass is accepted, so a VBFunction's parent is always a VBClass.
    /// </summary>
    public VBFunction(VBClass parentClass, string name, string code, string defaultReturnValue)
      : base(parentClass, name, code, defaultReturnValue)
    {
    }

    public override string FunctionStart()
    {
      // {0} is the placeholder for the function name in string.Format; any literal brace would
      // need doubling. The trailing spaces indent the body that follows.
      return "\r\n        Public Function {0} (ParamArray Parameters() As Object) As Object\r\n            ";
    }

    public override string FunctionEnd()
    {
      // The leading line break puts End Function on its own line after the body.
      return "\r\n        End Function";
    }

    public override string DefaultReturn()
    {
      // {0} receives the default return value. Visual Basic ignores keyword case, so lowercase
      // return is valid.
      return "\r\n            return {0}";
    }
  }
}
