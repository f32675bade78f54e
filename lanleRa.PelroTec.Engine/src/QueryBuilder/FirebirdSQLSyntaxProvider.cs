/*
 * Adds Firebird-only clauses to the generic select AST through extenders. One extender appends a
 * FOR UPDATE clause after the whole statement, and the other writes the Transaction, First/Skip
 * and Plan parts of each single select. Each extender's BuildSQLForNode replaces the standard
 * rendering for its node: it calls the node's own Build methods in dialect order and inserts its
 * extra parts between them. GetASTFields exposes the extra fields to the AST by reflection, so the
 * names given there must match the declared field names exactly.
 */
using System.Reflection;
using System.ComponentModel.Design;
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    #region FirebirdSQLSelectStatementExtender

    public class FirebirdSQLSelectStatementExtender : AstExtender
    {
        public FirebirdSQLForUpdateClause ForUpdate;

        #region Constructors

        public FirebirdSQLSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        /// <summary>
        /// Writes only when a ForUpdate clause is present. The clause starts on a new line when
        /// MainPartsFromNewLine is set and after a space otherwise.
        /// </summary>
        public void BuildForUpdate(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (ForUpdate != null) {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                ForUpdate.BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// The order is fixed: With, the select parts, Order By, and For Update last, because FOR
        /// UPDATE follows everything else in the statement.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {

            SQLSelectStatement ss = (SQLSelectStatement)n;

            ss.BuildWithClause(builder, format);

            ss.BuildSelects(builder, format);

            ss.BuildOrderByClause(builder, format);

            BuildForUpdate(builder, format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // GetField returns null when the string no longer matches a field name, so renaming
            // ForUpdate requires changing this string too.
            l.Add(GetType().GetField("ForUpdate", Helpers.FieldFlags));
        }
    }

    #endregion

    #region FirebirdSQLSubQuerySelectExpressionExtender
    public class FirebirdSQLSubQuerySelectExpressionExtender : AstExtender
    {
        public AstTokenIdentifier Transaction;
        public SQLSubQueryFirstSkipClause First;
        public AstNodeWithList Plan;

        #region Constructors

        public FirebirdSQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        /// <summary>
        /// Writes the Plan keyword, then puts its content on a new line or after a space according
        /// to NewLineAfterPartKeywords. The content is indented by IndentInPart until EndIndent.
        /// </summary>
        public void BuildPlan(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Plan != null) {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                builder.WriteKeyword("Plan");
                builder.AddIndent(format.IndentInPart);
                if (format.NewLineAfterPartKeywords) {
                    builder.NewLine();
                } 
                else {
                    builder.Space();
                }
                Plan.BuildSQL(builder, format);
                builder.EndIndent();
            }
        }

        /// <summary>
        /// Output order is Select, Transaction name, First/Skip, select mode, list items, then
        /// From, Where, Group By, Having, Plan and Order By. Plan therefore sits between Having and
        /// Order By.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {

            SQLSubQuerySelectExpression sqe = (SQLSubQuerySelectExpression)n;
            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);
            if (Transaction != null) {
                builder.Space();
                builder.WriteKeyword("Transaction");
                builder.Space();
                Transaction.BuildSQL(builder, format);
            }
            if (First != null) {
                builder.Space();
                First.BuildSQL(builder, format);
            }
            if (sqe.SelectMode != null) {
                builder.Space();
                sqe.SelectMode.BuildSQL(builder, format);
            }
            if (format.NewLineAfterPartKeywords) {
                builder.NewLine();
            }
            sqe.BuildSelectListItems(builder, format);
            // The indent opened after Select covers only the head and the select list. It must
            // close before From so that the later clauses start at the outer level.
            builder.EndIndent();
            sqe.BuildFromClause(builder, format);
            sqe.BuildWhereClause(builder, format);
            sqe.BuildGroupByClause(builder, format);
            sqe.BuildHavingClause(builder, format);
            BuildPlan(builder, format);
            sqe.BuildOrderByClause(builder, format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("Transaction", Helpers.FieldFlags));
            l.Add(GetType().GetField("First", Helpers.FieldFlags));
            l.Add(GetType().GetField("Plan", Helpers.FieldFlags));
        }
    }
    #endregion
}
