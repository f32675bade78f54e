/*
 * Renders a subquery SELECT node as SQL and adds a Top part to that node through an extender
 * object. BuildSQLForNode writes the keyword, the optional mode and Top, and the select list
 * inside an indent, then closes the indent before the node emits its own FROM through ORDER BY
 * clauses. GetASTFields registers Top by reflection.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class SybaseSubQuerySelectExpressionExtender : AstExtender
    {
        public SQLSubQueryTopPart Top;

        public SybaseSubQuerySelectExpressionExtender(BaseSQLContext sqlContext) : 
            base(sqlContext)
        { }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // The name "Top" must match the field. If the field is renamed, GetField returns null
            // and a null entry is added.
            l.Add(
                GetType().
                    GetField("Top", BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public)
                    );
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            SQLSubQuerySelectExpression e = (SQLSubQuerySelectExpression)n;

            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);

            if (e.SelectMode != null)
            {
                builder.Space();
                e.SelectMode.BuildSQL(builder, format);
            }

            if (Top != null)
            {
                builder.Space();
                Top.BuildSQL(builder, format);
            }

            if (format.NewLineAfterPartKeywords)
            {
                builder.NewLine();
            }
            e.BuildSelectListItems(builder, format);
            // Closing the indent here puts the FROM and later clauses back at the SELECT keyword's
            // level.
            builder.EndIndent();
            
            e.BuildFromClause(builder, format);
            e.BuildWhereClause(builder, format);
            e.BuildGroupByClause(builder, format);
            e.BuildHavingClause(builder, format);
            e.BuildOrderByClause(builder, format);
        }
    }
}
