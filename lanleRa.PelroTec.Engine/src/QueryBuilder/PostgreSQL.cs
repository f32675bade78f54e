/*
 * Extends the generic SQL tree with PostgreSQL-only syntax: array subscripts and slices,
 * LIMIT/OFFSET after a sub-select, and SELECT ... INTO [TEMPORARY] TABLE. The two extenders take
 * over SQL generation for an existing node through BuildSQLForNode. They call back into that
 * node's own clause builders and splice their extra clauses in at a fixed place. Each class
 * registers its child nodes in GetASTFields by field name, so the tree machinery can reach them.
 */
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class PostgreSQLExpressionArraySelection : SQLExpressionExpressionItem
    {

        /// <summary>
        /// Required, because BuildSQLDirect writes it without a null check, so it must be set
        /// before SQL is built.
        /// </summary>
        public SQLExpressionItem BeginIndex;

        /// <summary>
        /// Optional upper bound. When null, only a single subscript is written, e.g. arr[3] rather
        /// than arr[3:7].
        /// </summary>
        public SQLExpressionItem EndIndex;
        public PostgreSQLExpressionArraySelection(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
        public PostgreSQLExpressionArraySelection(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // GetField looks fields up by exact name, so renaming BeginIndex or EndIndex without
            // changing these strings adds null to the list.
            l.Add(GetType().GetField("BeginIndex", Helpers.FieldFlags));
            l.Add(GetType().GetField("EndIndex", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The array expression comes first, then the bracketed subscript. For example, base a,
            // BeginIndex 2 and EndIndex 5 give a[2:5].
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol("[");
            BeginIndex.BuildSQL(builder, format);
            if (EndIndex != null)
            {
                builder.WriteSymbol(":");
                EndIndex.BuildSQL(builder, format);
            }
            builder.WriteSymbol("]");
        }
    }

    public class PostgreSQLSubSelectStatementExtender : AstExtender
    {

        public SQLLimit Limit;

        public SQLOffset Offset;
        public PostgreSQLSubSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <summary>
        /// Emits the sub-select through its own BuildSQLDirect, then appends LIMIT and then OFFSET.
        /// With both set, OFFSET always follows LIMIT.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            ((SQLSubSelectStatement)n).BuildSQLDirect(builder, format);
            BuildLimit(builder, format);
            BuildOffset(builder, format);
        }

        public void BuildLimit(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Limit != null)
            {
                // MainPartsFromNewLine decides whether the clause starts on a new line or after
                // one space, matching the other main parts.
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                Limit.BuildSQL(builder, format);
            }
        }

        public void BuildOffset(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Offset != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                Offset.BuildSQL(builder, format);
            }
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("Limit", Helpers.FieldFlags));
            l.Add(GetType().GetField("Offset", Helpers.FieldFlags));
        }
    }

    public class PostgreSQLSelectIntoClause : AstNode
    {

        /// <summary>
        /// A plain flag, not a tree node, so it is absent from GetASTFields and Assign copies it by
        /// hand.
        /// </summary>
        public bool Temporary;

        public SQLQualifiedName TableName;
        public PostgreSQLSelectIntoClause(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("TableName", Helpers.FieldFlags));
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            // The flag is copied only when the source is the same clause type; any other source
            // leaves Temporary unchanged.
            if (source is PostgreSQLSelectIntoClause)
            {
                Temporary = ((PostgreSQLSelectIntoClause)source).Temporary;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Into");
            // The indent opened here is closed by EndIndent at the end, so the table name sits
            // indented under INTO when parts are split across lines.
            builder.AddIndent(format.IndentInPart);
            builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
            if (Temporary)
            {
                builder.WriteKeyword("Temporary");
                builder.Space();
            }
            builder.WriteKeyword("Table");
            builder.Space();
            BuildASTField(TableName, builder, format);
            builder.EndIndent();
        }
    }

    public class PostgreSQLSubQuerySelectExpressionExtender : AstExtender
    {

        public PostgreSQLSelectIntoClause IntoClause;
        public PostgreSQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("IntoClause", Helpers.FieldFlags));
        }

        /// <summary>
        /// Rebuilds the select in the node's usual clause order but puts INTO between the select
        /// list and FROM. Without BuildIntoClause here, the target table would not appear in the
        /// output.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            SQLSubQuerySelectExpression subQuery;
            subQuery = (SQLSubQuerySelectExpression)n;
            subQuery.BuildSelectList(builder, format);
            BuildIntoClause(builder, format);
            subQuery.BuildFromClause(builder, format);
            subQuery.BuildWhereClause(builder, format);
            subQuery.BuildGroupByClause(builder, format);
            subQuery.BuildHavingClause(builder, format);
            subQuery.BuildOrderByClause(builder, format);
        }

        public void BuildIntoClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (IntoClause != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                IntoClause.BuildSQL(builder, format);
            }
        }
    }
}
