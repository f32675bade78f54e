/*
 * Supplies SQL Server output pieces that plug into the shared AST builder as extenders. One
 * rewrites a GROUP BY list with an optional ALL prefix and a WITH CUBE or WITH ROLLUP suffix. One
 * appends a COMPUTE clause after a finished SELECT, and one appends a join hint after a FROM
 * source. Each BuildSQLForNode writes straight into the SQLBuilder it is given, so the order of
 * writes inside a method is the order of the SQL text.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class MSSQLGroupByListExtender : AstExtender
    {
        public bool All;
        public MSSQLGroupByWith GroupWith;

        public MSSQLGroupByListExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Copies the two value flags only when the source is the same extender type; any other
        /// source gets just the base copy.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is MSSQLGroupByListExtender)
            {
                All = ((MSSQLGroupByListExtender)source).All;
                GroupWith = ((MSSQLGroupByListExtender)source).GroupWith;
            }
        }

        /// <summary>
        /// Writes the list itself through BuildSQLDirect rather than the base method and wraps it:
        /// with All set and GroupWith Rollup, a list a, b comes out as All a, b With Rollup.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (All)
            {
                builder.WriteKeyword("All");
                builder.Space();
            }
            ((SQLGroupByList)n).BuildSQLDirect(builder, format);
            if (GroupWith != MSSQLGroupByWith.None)
            {
                builder.Space();
                builder.WriteKeyword("With");
                builder.Space();
                switch (GroupWith)
                {
                    case MSSQLGroupByWith.Cube:
                        builder.WriteKeyword("Cube");
                        break;
                    case MSSQLGroupByWith.Rollup:
                        builder.WriteKeyword("Rollup");
                        break;
                }
            }
        }
    }

    public class MSSQLSelectStatementExtender : AstExtender
    {
        public SQLComputeClause Compute;

        public MSSQLSelectStatementExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            // The string must match the field name exactly, since GetField returns null otherwise;
            // renaming Compute means changing this string too.
            l.Add(GetType().GetField("Compute", Helpers.FieldFlags));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // SELECT
            base.BuildSQLForNode(n, builder, format);

            // COMPUTE
            if (Compute != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                Compute.BuildSQL(builder, format);
            }
        }
    }

    public class MSSQLFromSourceExtender : AstExtender
    {
        public AstNodeWithList ObjectJoinHint;

        public MSSQLFromSourceExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("ObjectJoinHint", Helpers.FieldFlags));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLForNode(n, builder, format);

            // The hint follows the base output after one space and is written only when present.
            if (ObjectJoinHint != null)
            {
                builder.Space();
                ObjectJoinHint.BuildSQL(builder, format);
            }
        }
    }
}
