/*
 * Builds the output column list of a parsed SELECT statement from the first plain SELECT found in
 * its union tree. ReloadStatistics disposes and clears Items, adds one entry per expression item
 * or one per field for each * or t.* item, and then marks the statistics valid. Whenever the
 * statistics are not valid, the indexer and Count first ask the query builder to regenerate the
 * result query, so readers never call ReloadStatistics themselves. The entries belong to this list
 * and are disposed on reload and on Dispose.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{

  /// <summary>
  /// StatisticsOutputColumnList - list of <see cref="StatisticsOutputColumn"/>
  /// </summary>
  public class StatisticsOutputColumnList : StatisticsBase
  {
    /// <summary>
    /// Gets statistics at specified index
    /// </summary>
    public StatisticsOutputColumn this[int index]
    {
      get { return GetItem(index); }
    }

    /// <summary>
    /// Returns count of output columns
    /// </summary>
    public int Count
    {
      get { return GetCount(); }
    }

    /// <summary>
    /// Reading this list directly skips the validity check that the indexer and Count make, so it
    /// may still hold the entries from the last reload.
    /// </summary>
    internal readonly List<StatisticsOutputColumn> Items = new List<StatisticsOutputColumn>();

    public StatisticsOutputColumnList(QueryBuilder queryBuilder, BaseSQLContext sqlContext)
      : base(queryBuilder, sqlContext)
    {
    }

    /// <summary>
    /// Disposes all list
    /// </summary>
    public override void Dispose()
    {
      foreach (StatisticsOutputColumn col in Items)
        col.Dispose();
      base.Dispose();
    }

    private StatisticsOutputColumn GetItem(int index)
    {
      if (!StatisticsValid)
        QueryBuilder.GenerateResultQueryAST();
      return Items[index];
    }

    private int GetCount()
    {
      if (!StatisticsValid)
        QueryBuilder.GenerateResultQueryAST();
      return Items.Count;
    }

    /// <summary>
    /// Searches depth-first and returns the first SQLSubQuerySelectExpression in union order, or
    /// null if the group holds none. For (A UNION B) UNION C the nested group is searched first, so
    /// A is returned, and only A's items define the output columns.
    /// </summary>
    private SQLSubQuerySelectExpression GetFirstUnionSubQuery(SQLSubQueryExpressions group)
    {
      SQLSubQuerySelectExpression result = null;

      for (int i = 0; i < group.Count; i++)
      {
        SQLSubQueryExpression subQuery = group[i];
        if (subQuery is SQLSubQuerySelectExpression)
          return (SQLSubQuerySelectExpression)subQuery;
        else if (subQuery is SQLSubQueryExpressions)
        {
          // A nested group with no SELECT in it yields null, so the search goes on to the next
          // sibling.
          result = GetFirstUnionSubQuery((SQLSubQueryExpressions)subQuery);
          if (result != null)
            return result;
        }
      }

      return result;
    }

    /// <summary>
    /// Adds one entry with the item's server SQL text and its alias text, or an empty name when the
    /// item has no alias. Source details are filled only when the expression, with its brackets
    /// stripped, is a plain column. For (e.Id) AS X over a table aliased e, this gives name X,
    /// column Id, alias e, the table's full name, and its metadata field if one is found. A
    /// computed expression such as a + b keeps empty strings and null metadata.
    /// </summary>
    private void AddSelectItemExpression(SQLSelectItemExpression si)
    {
      si.Expression.SimpleSQL(SQLContext.SQLBuilderExpressionForServer);
      string name;
      if (si.Alias != null)
        name = si.Alias.Alias.SimpleSQL(SQLContext.SQLBuilderExpressionForServer);
      else
        name = "";
      
      SQLExpressionItem expr;
      SQLObjectColumn column;
      string colName = "";
      string colAlias = "";
      string objName = "";
      SQLFromSource datasource;
      MetadataField metadataField = null;
      MetadataObject metadataObject = null;

      expr = si.Expression;
      expr = Helpers.ExpressionRemoveBrackets(expr);
      if (expr is SQLExpressionColumn)
      {
        column = ((SQLExpressionColumn)expr).Column;
        colName = column.NonQualifiedNameNames;
        datasource = column.Datasource;
        if (datasource != null)
        {
          if (datasource.Alias != null)
            colAlias = datasource.Alias.Alias.Token;
          if (datasource is SQLFromObject)
            metadataObject = ((SQLFromObject)datasource).MetadataObject;
          if (metadataObject != null)
            objName = ((SQLFromObject)datasource).MetadataObject.FullNameStr;
          MetadataFieldList fields = column.Datasource.FieldList;
          // A result of -1 means the source has no field of that name, so metadataField stays
          // null.
          int fldNdx = fields.FindFieldByName(colName);
          if (fldNdx != -1)
            metadataField = fields[fldNdx];
        }
      }

      Items.Add(new StatisticsOutputColumn(QueryBuilder, SQLContext, si.Expression.SimpleSQL(SQLContext.SQLBuilderExpressionForServer), name, colName, colAlias, objName, metadataField, metadataObject));
    }

    /// <summary>
    /// Adds one entry per field of a single FROM source. The expression text is prefixed by the
    /// source alias, or failing that by the object's full name, or otherwise by nothing. For field
    /// Id, a source aliased e gives e.Id and an unaliased table named dbo.Emp gives dbo.Emp.Id. The
    /// name part of each entry is empty.
    /// </summary>
    private void LoadAllColumnsOfObject(SQLFromSource obj)
    {
      string prefix;
      MetadataFieldList flds;
      MetadataField field;
      MetadataObject metaObject;
      string name;
      string colAlias = "";
      string objName = "";

      if (obj.Alias != null && obj.Alias.Alias != null)
        colAlias = obj.Alias.Alias.Token;
      if (obj is SQLFromObject)
        metaObject = ((SQLFromObject)obj).MetadataObject;
      else
        metaObject = null;
      if (metaObject != null)
      {
        objName = ((SQLFromObject)obj).MetadataObject.FullNameStr;
        flds = metaObject.Fields;
        // Fields are loaded before they are counted, so an object whose fields were never fetched
        // still expands fully. Sources without a metadata object use their own FieldList.
        if (!metaObject.Fields.Loaded)
          metaObject.LoadFields();
      }
      else
        flds = obj.FieldList;

      for (int i = 0; i < flds.Count; i++)
      {
        field = flds[i];
        name = field.Name.QualifiedNameForServer;
        if (!String.IsNullOrEmpty(colAlias))
          prefix = colAlias + ".";
        else if (!String.IsNullOrEmpty(objName))
          prefix = objName + ".";
        else prefix = "";

        Items.Add(new StatisticsOutputColumn(QueryBuilder, SQLContext, prefix + field.NameStr, "", name, colAlias, objName, field, metaObject));
      }
    }

    private void AddSelectItemAllFromObject(SQLSelectItemAllTableColumns si)
    {
      if (si.DatabaseObject.Datasource != null)
        LoadAllColumnsOfObject(si.DatabaseObject.Datasource);
    }

    /// <summary>
    /// Walks nested join groups recursively and adds columns in FROM order.
    /// </summary>
    private void LoadAllColumnsOfGroup(SQLFromGroup group)
    {
      for (int i = 0; i < group.Count; i++)
      {
        SQLFromSource src = group[i];
        if (src is SQLFromGroup)
          LoadAllColumnsOfGroup((SQLFromGroup)src);
        else
          LoadAllColumnsOfObject(src);
      }
    }

    /// <summary>
    /// A bare * expands every source of the FROM clause, and adds nothing when there is no FROM.
    /// </summary>
    private void AddSelectItemAll(SQLSubQuerySelectExpression se)
    {
      if (se.From != null)
        LoadAllColumnsOfGroup(se.From);
    }

    /// <summary>
    /// Rebuilds statistics
    /// </summary>
    /// <param name="query"></param>
    public void ReloadStatistics(SQLSelectStatement query)
    {
      // clear all local data
      foreach (StatisticsOutputColumn col in Items)
        col.Dispose();
      Items.Clear();

      // add columns to all statistics
      SQLSubQuerySelectExpression subQuery = GetFirstUnionSubQuery(query);
      // When no plain SELECT is found, the list stays empty but is still marked valid.
      if (subQuery != null)
      {
        for (int i = 0; i < subQuery.SelectItems.Count; i++)
        {
          SQLSelectItem selItem = subQuery.SelectItems[i];
          if (selItem is SQLSelectItemExpression)
            AddSelectItemExpression((SQLSelectItemExpression)selItem);
          else if (selItem is SQLSelectItemAllTableColumns)
            AddSelectItemAllFromObject((SQLSelectItemAllTableColumns)selItem);
          else if (selItem is SQLSelectItemAllColumns)
            AddSelectItemAll(subQuery);
        }
      }

      // The statistics are marked valid only after Items is complete, so the indexer and Count
      // stop regenerating.
      SetStatisticsValid();
    }
  }
}
