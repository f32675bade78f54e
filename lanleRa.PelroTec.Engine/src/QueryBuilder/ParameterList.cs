/*
 * Keeps the parameters of the QueryBuilder's generated query as Parameter objects, with a validity
 * flag that drives lazy rebuilding. SetParametersInvalid marks the list stale and clears it; Count
 * and the indexer then call QueryBuilder.GenerateResultQueryAST before reading Items.
 * ReloadParameterListFromAST refills Items from an AST by depth-first traversal and marks the list
 * valid again.
 */
using System.Collections.Generic;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// Represents the list of SQL parameters that query contains.
  /// </summary>
  public class ParameterList
  {
    private QueryBuilder _queryBuilder;
    /// <summary>
    /// Items keep the depth-first traversal order with one entry per parameter node, so a parameter
    /// used twice in the query appears twice.
    /// </summary>
    internal readonly List<Parameter> Items = new List<Parameter>();
    /// <summary>
    /// A scratch list filled by the traversal callback; it is cleared at the start of each reload
    /// that has a non-null AST.
    /// </summary>
    private ArrayList _astParamList = new ArrayList();
    /// <summary>
    /// Reference to QueryBuilder.
    /// </summary>
    public QueryBuilder QueryBuilder { get { return _queryBuilder; } }
    /// <summary>
    /// Count of the parameters.
    /// </summary>
    public int Count { get { return GetCount(); } }
    /// <summary>
    /// Parameters (zero-based values).
    /// </summary>
    /// <param name="index">Parameter index.</param>
    public Parameter this[int index] { get { return GetItem(index); } }
	  /// <summary>
	  /// Starts true, so a new list reports a Count of 0 without generating anything.
	  /// </summary>
	  private bool _parametersValid = true;

    /// <summary>
    /// The parameters are valid.
    /// </summary>
    public bool ParametersValid { get { return _parametersValid; } }

    /// <summary>
    /// Creates the parameter list for the given QueryBuilder.
    /// </summary>
    public ParameterList(QueryBuilder queryBuilder)
    {
      _queryBuilder = queryBuilder;
    }

    private int GetCount()
    {
      if (!ParametersValid)
        QueryBuilder.GenerateResultQueryAST();
      return Items.Count;
    }

    private Parameter GetItem(int AIndex)
    {
      if (!ParametersValid)
        QueryBuilder.GenerateResultQueryAST();
      // An index outside 0 to Count-1 throws from List<T>.
      return Items[AIndex];
    }

    private void AddNodeToListIfParameter(AstNodeBase ast)
    {
      // Only SQLExpressionParameter nodes are collected; null and all other node types are
      // skipped.
      if ((ast != null) && (ast is SQLExpressionParameter))
        _astParamList.Add(ast);
    }

    /// <summary>
    /// Reloads parameter list from AST.
    /// </summary>
    public void ReloadParameterListFromAST(AstNode ast)
    {
      Items.Clear();
      // With a null AST the list is left empty but is still marked valid.
      if (ast != null)
      {
        _astParamList.Clear();
        ast.TraverseASTTreeDepthFirst(new AstTraverseProc(AddNodeToListIfParameter));
        for (int a = 0; a < _astParamList.Count; a++)
          Items.Add(new Parameter((SQLExpressionParameter)_astParamList[a]));
      }
      SetParametersValid();
    }

    /// <summary>
    /// Can be overridden.
    /// </summary>
    protected virtual void SetParametersInvalidInternal()
    {
      Items.Clear();
    }

    /// <summary>
    /// Internal.
    /// </summary>
    public void SetParametersInvalid()
    {
      _parametersValid = false;
      // The flag is set first, then the virtual hook runs, which by default empties Items.
      SetParametersInvalidInternal();
    }

    /// <summary>
    /// Internal.
    /// </summary>
    public void SetParametersValid()
    {
      _parametersValid = true;
    }
  }
}
