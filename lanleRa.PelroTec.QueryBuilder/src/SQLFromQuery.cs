/*
 * Represents a subquery used as a FROM source. It renders the subquery in parentheses using the
 * builder's subquery format, and BuildSQLDirect can add a parenthesized column-name list. Its
 * output fields come from the first plain SELECT found in the subquery's union tree.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLFromQuery : SQLFromSource
    {
        public SQLSubSelectStatement SubQuery;
        public AstAliasExpressionsList ColumnNamesList;

        public SQLFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLFromQuery).GetField("SubQuery", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            l.Add(typeof(SQLFromQuery).GetField("ColumnNamesList", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("(");
            BuildASTField(SubQuery, builder, builder.FromSubQueryFormat);
            builder.WriteSymbol(")");
        }

        /// <summary>
        /// Depth-first search for the leftmost SELECT. Nested groups are searched in order, and the
        /// first non-group item ends the search, so (A union B) union C yields A. An empty nested
        /// group yields null and the search moves on to the next item.
        /// </summary>
        private SQLSubQuerySelectExpression FindFirstUnionSubQuery(SQLSubQueryExpressions query)
        {
            SQLSubQueryExpression subquery;
            SQLSubQuerySelectExpression result = null;
            for (int i = 0; i < query.Count; i++)
            {
                subquery = query[i];
                if (subquery is SQLSubQueryExpressions)
                {
                    result = this.FindFirstUnionSubQuery((SQLSubQueryExpressions) subquery);
                    if (result != null)
                    {
                        return result;
                    }
                }
                else
                {
                    result = (SQLSubQuerySelectExpression) subquery;
                    break;
                }
            }
            return result;
        }

        public override void CalcFieldList(ArrayList cteList, ArrayList fromSourceList)
        {
            SQLSubQuerySelectExpression ssqse;
            // Clearing first means that a subquery with no SELECT leaves the list empty. Otherwise
            // the first SELECT's fields are copied, since a union takes its column names from its
            // first branch.
            this.FieldList.Clear();
            ssqse = this.FindFirstUnionSubQuery(this.SubQuery);
            if (ssqse != null)
            {
                this.FieldList.Assign(ssqse.FieldList);
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The base output comes first, then the optional column list, indented and separated
            // by a comma and a space. The helper is disposed even if building throws.
            base.BuildSQLDirect(builder, format);
            if (this.ColumnNamesList != null)
            {
                builder.WriteSymbol("(");
                builder.AddIndent(format.IndentInPart);
                AstNodeWithList helper = new AstNodeWithList(SQLContext);
                try
                {
                    helper.AddSymbol(",");
                    helper.AddSpace();
                    this.ColumnNamesList.BuildList(builder, format, helper);
                }
                finally
                {
                    helper.Dispose();
                }
                builder.EndIndent();
                builder.WriteSymbol(")");
            }
        }
    }
}
