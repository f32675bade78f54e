/*
 * Renders a select subquery expression for DB2 without calling the base rendering. It writes the
 * select keyword, the optional select mode, the select list and the from, where, group by, having
 * and order by clauses, then appends an optional Fetch First clause. The Fetch First node is held
 * in a field registered by name as an AST field.
 */
using System.Reflection;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SubQuerySelectExpressionExtender : AstExtender
    {
        #region Constructors/Destructors

        public DB2SubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields
        public SQLFetchFirst FetchFirst;
        #endregion

        #region Properties

        #endregion

        #region Methods

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("FetchFirst", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The cast requires a SQLSubQuerySelectExpression, the type DB2SyntaxProvider
            // registers this extender for; other nodes throw InvalidCastException.
            SQLSubQuerySelectExpression obj = (SQLSubQuerySelectExpression)n;

            builder.WriteKeyword("Select");
            // AddIndent is paired with the EndIndent after the select list. Only the select mode
            // and list items are written inside the format.IndentInPart indent; the clauses that
            // follow are written after it ends.
            builder.AddIndent(format.IndentInPart);

            if (obj.SelectMode != null)
            {
                builder.Space(3);
                obj.SelectMode.BuildSQL(builder, format);
            }

            if (format.NewLineAfterPartKeywords)
                builder.NewLine();

            obj.BuildSelectListItems(builder, format);
            builder.EndIndent();

            obj.BuildFromClause(builder, format);
            obj.BuildWhereClause(builder, format);
            obj.BuildGroupByClause(builder, format);
            obj.BuildHavingClause(builder, format);
            obj.BuildOrderByClause(builder, format);
            // Fetch First is written last, after Order By.
            BuildFetchFirst(builder, format);
        }

        public void BuildFetchFirst(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (FetchFirst != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                FetchFirst.BuildSQL(builder, format);
            }
        }
        #endregion
    }
}
