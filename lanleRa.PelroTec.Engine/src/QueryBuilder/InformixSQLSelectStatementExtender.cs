/*
 * Renders a whole Informix select statement inside a global indent: the With clause, the selects,
 * Order By, and then an optional trailing clause held in forClause. GetASTFields exposes that
 * clause to the AST by its field name.
 */
using System.ComponentModel.Design;
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class InformixSQLSelectStatementExtender : AstExtender
    {
        public AstNode forClause;
        public InformixSQLSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {

        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("forClause", Helpers.FieldFlags));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {

            SQLSubSelectStatement ss = (SQLSubSelectStatement)n;
            builder.AddIndent(format.IndentGlobal);
            ss.BuildWithClause(builder, format);
            ss.BuildSelects(builder, format);
            ss.BuildOrderByClause(builder, format);
            if (forClause != null)
            {
                // The trailing clause starts on a new line when MainPartsFromNewLine is set. The
                // EndIndent that follows closes the IndentGlobal opened at the start, so the two
                // calls must stay paired.
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                forClause.BuildSQL(builder, format);
            }
            builder.EndIndent();         
        }
    }
}
