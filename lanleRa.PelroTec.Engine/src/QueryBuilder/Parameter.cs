/*
 * Captures one parameter found in a parsed SQL statement as a read-only snapshot. The constructor
 * copies symbol, name, data type, comparison details and the related metadata object and field
 * from an SQLExpressionParameter, and nothing changes them afterwards. FullName joins symbol and
 * name on each read.
 */
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// Class Parameter represents single parameter in the SQL statement.
  /// </summary>
  public class Parameter
  {
    /// <summary>
    /// After construction the symbol and name fields are never null, while the remaining fields
    /// hold whatever the source node carried.
    /// </summary>
    private string _symbol;
    /// <summary>
    /// Symbol of the parameter, i.e. ':' or '@' or '?' etc.
    /// </summary>
    public string Symbol { get { return _symbol; } }
    private string _name;
    /// <summary>
    /// Parameter name.
    /// </summary>
    public string Name { get { return _name; } }
    /// <summary>
    /// Parameter full name: symbol + name, for example, :amount. 
    /// </summary>
    public string FullName { get { return GetFullName(); } }
    private DbType _dataType;
    /// <summary>
    /// Parameter data type.
    /// </summary>
    public DbType DataType { get { return _dataType; } }
    private string _compareOperator;
    /// <summary>
    /// Compare operator for this parameter,
    /// e.g. for WHERE EMPLOYEE.EXPERIENCE &gt; :years
    /// the CompareOperator is '&gt;'.
    /// </summary>
    public string CompareOperator { get { return _compareOperator; } }
    private string _comparedField;
    /// <summary>
    /// Name of the field that compares with parameter.
    /// e.g. for WHERE EMPLOYEE.EXPERIENCE &gt; :YYY
    /// the ComparedField is 'EXPERIENCE'.
    /// </summary>
    public string ComparedField { get { return _comparedField; } }
    private string _comparedObject;
    /// <summary>
    /// Name of the table whose field compares with parameter.
    /// e.g. for WHERE EMPLOYEE.EXPERIENCE &gt; :years
    /// ComparedObject is EMPLOYEE.
    /// </summary>
    public string ComparedObject { get { return _comparedObject; } }
    private MetadataObject _metadataObject;
    /// <summary>
    /// MetadataObject (field or table) corresponds to the parameter.
    /// </summary>
    public MetadataObject MetadataObject { get { return _metadataObject; } }
    private MetadataField _metadataField;
    /// <summary>
    /// MetadataField corresponds to the parameter.
    /// </summary>
    public MetadataField MetadataField { get { return _metadataField; } }

    /// <summary>
    /// Constructor of Parameter.
    /// </summary>
    /// <param name="param">SQLExpressionParameter to create Parameter from.</param>
    public Parameter(SQLExpressionParameter param)
    {
      // Symbol and name are turned into text with SimpleSQL, using the SQLContext's
      // SQLBuilderExpressionNonQuoted builder, so this class holds their text form rather than the
      // AST parts.
      if (param.Symbol != null)
        _symbol = param.Symbol.SimpleSQL(param.SQLContext.SQLBuilderExpressionNonQuoted);
      else
        _symbol = "";
      // A missing symbol or name becomes an empty string, so FullName is never null; for example,
      // a null symbol with the name id gives the FullName id.
      if (param.Name != null)
        _name = param.Name.SimpleSQL(param.SQLContext.SQLBuilderExpressionNonQuoted);
      else
        _name = "";
      // The remaining values are copied as they are, with no null checks, so CompareOperator,
      // ComparedField, ComparedObject, MetadataObject and MetadataField can be null whenever the
      // source node has none.
      _compareOperator = param.CompareOperator;
      _comparedField = param.ComparedField;
      _comparedObject = param.ComparedObject;
      _dataType = param.DataType;
      _metadataObject = param.MetadataObject;
      _metadataField = param.MetadataField;
    }

    private string GetFullName()
    {
      // Recomputed on every read rather than cached; both parts are non-null strings after
      // construction, so the concatenation cannot yield null.
      return _symbol + _name;
    }
  }
}
