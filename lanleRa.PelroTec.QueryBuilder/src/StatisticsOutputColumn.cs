/*
 * Describes the result columns a query produces. StatisticsOutputColumnList.ReloadStatistics finds
 * the first plain SELECT of a possibly nested union. For each of its select items, it adds one
 * entry for an expression, or one entry per field of a source for t.* and *. Each
 * StatisticsOutputColumn stores text forms of the expression, alias, column and source, plus its
 * own MetadataField when one is known. Count and the indexer regenerate the result query AST when
 * the statistics are not valid.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class StatisticsOutputColumn : StatisticsBase
    {
        private string fExpression;

        private string fExpressionAlias;

        private string fColumnName;

        private string fObjectAlias;

        private string fObjectName;

        private MetadataField fMetadataField;

        public string Expression
        {
            get { return fExpression; }
        }

        public string ExpressionAlias
        {
            get { return fExpressionAlias; }
        }

        public string ColumnName
        {
            get { return fColumnName; }
        }

        public string ObjectAlias
        {
            get { return fObjectAlias; }
        }

        public string ObjectName
        {
            get { return fObjectName; }
        }

        public DbType FieldType
        {
            get { return GetFieldType(); }
        }

        public MetadataField MetadataField
        {
            get { return fMetadataField; }
        }

        /// <summary>
        /// A new MetadataField is created and filled by Assign from metadataField, and that new
        /// object is the one this column disposes. With no field, FieldType falls back to
        /// DbType.Object.
        /// </summary>
        public StatisticsOutputColumn(QueryBuilder queryBuilder, BaseSQLContext sqlContext, string expression, string expressionAlias, string columnName, string objectAlias, string objectName, MetadataField metadataField) : base(queryBuilder, sqlContext)
        {
            fExpression = expression;
            fExpressionAlias = expressionAlias;
            fColumnName = columnName;
            fObjectAlias = objectAlias;
            fObjectName = objectName;
            if (metadataField != null)
            {
                fMetadataField = new MetadataField(null, SQLContext);
                fMetadataField.Assign(metadataField);
            }
            else
            {
                fMetadataField = null;
            }
        }

        public override void Dispose()
        {
            if (fMetadataField != null)
            {
                fMetadataField.Dispose();
            }
            base.Dispose();
        }

        private DbType GetFieldType()
        {
            if (fMetadataField == null)
            {
                return System.Data.DbType.Object;
            }
            return fMetadataField.FieldType;
        }
    }

    public class StatisticsOutputColumnList : StatisticsBase
    {
        /// <summary>
        /// Entries are owned by the list and disposed on reload or Dispose. Reading Items directly
        /// skips the regeneration done by the indexer and Count.
        /// </summary>
        internal readonly System.Collections.Generic.List<StatisticsOutputColumn> Items;

        public StatisticsOutputColumn this[int index] 
        {
            get { return this.GetItem(index); }
        }

        public int Count
        {
            get { return GetCount(); }
        }

        public StatisticsOutputColumnList(QueryBuilder queryBuilder, BaseSQLContext sqlContext)
            :
            base(queryBuilder, sqlContext)
        {
            this.Items = new System.Collections.Generic.List<StatisticsOutputColumn>();
        }

        public override void Dispose()
        {
            foreach (StatisticsOutputColumn column in this.Items)
            {
                column.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// If the statistics are not valid, the result query AST is regenerated before the entry is
        /// read.
        /// </summary>
        private StatisticsOutputColumn GetItem(int index)
        {
            if (!base.StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return this.Items[index];
        }
        private int GetCount()
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return this.Items.Count;
        }

        /// <summary>
        /// Searches depth-first and returns the first SELECT found, descending into a nested group
        /// only until it yields one. For (SELECT a ...) UNION SELECT b, the first branch is
        /// returned. Returns null when no branch is a SELECT.
        /// </summary>
        private SQLSubQuerySelectExpression GetFirstUnionSubQuery(SQLSubQueryExpressions group)
        {
            SQLSubQuerySelectExpression result = null;
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i] is SQLSubQuerySelectExpression)
                {
                    return (SQLSubQuerySelectExpression) group[i];
                }
                else if (group[i] is SQLSubQueryExpressions)
                {
                    result = GetFirstUnionSubQuery((SQLSubQueryExpressions)group[i]);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return result;
        }

        private void AddSelectItemExpression(SQLSelectItemExpression si)
        {
            si.Expression.SimpleSQL(SQLContext.SQLBuilderExpressionForServer);
            string sAlias;
            if (si.Alias != null)
            {
                sAlias = si.Alias.Alias.SimpleSQL(SQLContext.SQLBuilderExpressionForServer);
            }
            else
            {
                sAlias = "";
            }

            SQLExpressionItem Expression = si.Expression;
            // Surrounding brackets are removed so that a bracketed column reference such as (o.id)
            // is still recognised as a column. The stored expression text still comes from the
            // unstripped si.Expression.
            Expression = Helpers.ExpressionRemoveBrackets(Expression);
            
            string sColumnName = "";
            string sObjectAlias = "";
            string sObjectName = "";
            SQLFromSource ds;
            MetadataField oMetadataField = null;
            // Only column references get a column name, source alias, source name and metadata
            // field. Any other expression keeps empty strings and a null field.
            if (Expression is SQLExpressionColumn)
            {
                SQLObjectColumn column = ((SQLExpressionColumn) Expression).Column;
                sColumnName = column.NonQualifiedNameNames;
                ds = column.Datasource;
                if (ds != null)
                {
                    if (ds.Alias != null)
                    {
                        sObjectAlias = ds.Alias.Alias.Token;
                    }
                    if ((ds is SQLFromObject) && (((SQLFromObject)ds).MetadataObject != null))
                    {
                        sObjectName = ((SQLFromObject)ds).MetadataObject.FullNameStr;
                    }
                    MetadataFieldList MetadataFieldList = column.Datasource.FieldList;
                    // The field is looked up by its unqualified name in the datasource's field
                    // list; a miss leaves the metadata field null.
                    int index = MetadataFieldList.FindFieldByName(sColumnName);
                    if (index != -1)
                    {
                        oMetadataField = MetadataFieldList[index];
                    }
                }
            }

            // Each expression select item contributes exactly one entry, with empty strings for
            // the parts that could not be resolved.
            this.Items.Add(new StatisticsOutputColumn(QueryBuilder, SQLContext, si.Expression.SimpleSQL(SQLContext.SQLBuilderExpressionForServer), sAlias,
                                                    sColumnName, sObjectAlias, sObjectName, oMetadataField));
        }

        /// <summary>
        /// Adds one entry per field of the source. The expression prefix is the alias if present,
        /// else the metadata full name, else nothing. With alias o and field id the expression is
        /// o.id, and with no alias and no metadata it is just id.
        /// </summary>
        private void LoadAllColumnsOfObject(SQLFromSource obj)
        {
            string sPrefix;

            string sObjectAlias = "";
            if ((obj.Alias != null) && (obj.Alias.Alias != null))
            {
                sObjectAlias = obj.Alias.Alias.Token;
            }

            string sObjectName = "";
            if ((obj is SQLFromObject) && (((SQLFromObject)obj).MetadataObject != null))
            {
                sObjectName = ((SQLFromObject)obj).MetadataObject.FullNameStr;
            }

            MetadataFieldList oMetadataFieldList = obj.FieldList;
            for (int i = 0; i < oMetadataFieldList.Count; i++)
            {
                MetadataField oMetadataField = oMetadataFieldList[i];
                string sColumnName = oMetadataField.Name.QualifiedNameForServer;
                if (!String.IsNullOrEmpty(sObjectAlias))
                {
                    sPrefix = sObjectAlias + ".";
                }
                else if (!String.IsNullOrEmpty(sObjectName))
                {
                    sPrefix = sObjectName + ".";
                }
                else
                {
                    sPrefix = "";
                }
                // Star expansion carries the source field's metadata, so these entries report its
                // type.
                this.Items.Add(new StatisticsOutputColumn(this.QueryBuilder, SQLContext, sPrefix + oMetadataField.NameStr, "",
                    sColumnName, sObjectAlias, sObjectName, oMetadataField));
            }
        }

        /// <summary>
        /// Handles t.*. When the item's database object has no resolved datasource, nothing is
        /// added.
        /// </summary>
        private void AddSelectItemAllFromObject(SQLSelectItemAllTableColumns si)
        {
            if (si.DatabaseObject.Datasource != null)
            {
                LoadAllColumnsOfObject(si.DatabaseObject.Datasource);
            }
        }

        /// <summary>
        /// Recurses into nested FROM groups, so every leaf source contributes its fields in FROM
        /// order.
        /// </summary>
        private void LoadAllColumnsOfGroup(SQLFromGroup group)
        {
           for (int i=0; i < group.Count; i++)
           {
              SQLFromSource obj = group[i];
              if (obj is SQLFromGroup)
              {
                 LoadAllColumnsOfGroup((SQLFromGroup) obj);
              }
              else
              {
                 LoadAllColumnsOfObject(obj);
              }
           }
        }

        /// <summary>
        /// Handles *, expanding every source in the FROM clause; a select with no FROM adds
        /// nothing.
        /// </summary>
        private void AddSelectItemAll(SQLSubQuerySelectExpression se)
        {
           if (se.From != null)
           { 
             LoadAllColumnsOfGroup(se.From);
           }
        }

        /// <summary>
        /// Disposes and clears the old entries first, then rebuilds from the first SELECT only, so
        /// later union branches never contribute columns. Select item kinds other than the three
        /// handled add nothing. The statistics are marked valid even when no SELECT was found and
        /// the list is empty.
        /// </summary>
        public void ReloadStatistics(SQLSelectStatement query)
        {
            foreach (StatisticsOutputColumn outputColumn in this.Items)
            {
                outputColumn.Dispose();
            }
            this.Items.Clear();
            SQLSubQuerySelectExpression firstUnionSubQuery = GetFirstUnionSubQuery(query);
            if (firstUnionSubQuery != null)
            {
                for (int i = 0; i < firstUnionSubQuery.SelectItems.Count; i++)
                {
                    SQLSelectItem si = firstUnionSubQuery.SelectItems[i];

                    if (si is SQLSelectItemExpression)
                    {
                        AddSelectItemExpression((SQLSelectItemExpression)si);
                    }
                    else if (si is SQLSelectItemAllTableColumns)
                    {
                        AddSelectItemAllFromObject((SQLSelectItemAllTableColumns)si);
                    }
                    else if (si is SQLSelectItemAllColumns)
                    {
                        AddSelectItemAll(firstUnionSubQuery);
                    }
                }
            }
            SetStatisticsValid();
        }
    }
}
