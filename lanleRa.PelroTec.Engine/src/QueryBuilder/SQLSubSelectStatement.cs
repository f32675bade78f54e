/*
 * Builds a whole select statement around a union list, all under one global indent. It writes an
 * optional With clause, then the union operands through the inherited list builder, then an
 * optional trailing Order By. Statistics are gathered recursively: the With clause first, then the
 * other children, then this node itself.
 */
using System.Collections.Generic;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Union of select expressions, optionally preceded by a With clause
    /// (common table expressions) and followed by an Order By clause.
    /// </summary>
    public class SQLSubSelectStatement : SQLSubQueryExpressions
    {
        // CONSTRUCTORS ********************************************************

        public SQLSubSelectStatement(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }


        // VARIABLES ***********************************************************

        public SQLWithClause WithClause;
        public SQLOrderByClause OrderBy;

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLSubSelectStatement).GetField("WithClause", Helpers.FieldFlags));
            l.Add(typeof(SQLSubSelectStatement).GetField("OrderBy", Helpers.FieldFlags));
        }


        // SQL BUILD ***********************************************************

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // IndentGlobal applies to the With clause, the selects and the Order By together.
            builder.AddIndent(format.IndentGlobal);

            this.BuildWithClause(builder, format);

            this.BuildSelects(builder, format);

            this.BuildOrderByClause(builder, format);

            builder.EndIndent();
        }

        public void BuildWithClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.WithClause != null)
            {
                this.WithClause.BuildSQL(builder, format);
                // A line break or space per MainPartsFromNewLine separates the With clause from
                // the first select.
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
            }
        }

        public void BuildSelects(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Calls the list builder explicitly to write the operands and union operators without
            // re-entering this override.
            base.BuildSQLDirect(builder, format);
        }

        public void BuildOrderByClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (this.OrderBy != null)
            {
                // This Order By applies to the whole union, after the last operand.
                builder.NewLineOrSpace(format.MainPartsFromNewLine);

                OrderBy.BuildOrderByKeywords(builder, format);
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);

                OrderBy.BuildOrderByList(builder, format, format.OrderByFormat);
                builder.EndIndent();
            }
        }

        public override int CalcStatisticsRecursive()
        {
            int reads = 0;
            ArrayList l = new ArrayList();

            if (this.WithClause != null)
                reads = this.WithClause.CalcStatisticsRecursive();

            this.GetMyChildren(l);

            // The With clause was counted first. It is taken out of the child list so it is not
            // counted twice if GetMyChildren returned it.
            if (this.WithClause != null)
                l.Remove(this.WithClause);

            for (int i = 0; i < l.Count; i++)
                reads += ((AstNodeBase)l[i]).CalcStatisticsRecursive();

            reads += this.CalcStatistics();

            return reads;
        }
    }
}
