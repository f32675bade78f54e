/*
 * Nodes for the row-limit clauses that follow Select: Top n, Top n Percent, Starting At and With
 * Ties. SQLSubQueryTopPart holds the optional With Ties node that all of them share.
 * SQLSubQueryTopRows adds a count expression and a starting number. SQLSubQueryTopPercent reuses
 * those fields but writes Percent in place of a start. Each class registers its fields through
 * GetASTFields so the common AST code can find them.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Top (Rows) or Top % part.
    /// </summary>
    public class SQLSubQueryTopPart : AstNode
    {
        public SQLSubQueryTopWithTies WithTies;

        public SQLSubQueryTopPart(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // The name is resolved on the runtime type, so subclasses must keep this field name. A
            // missing field makes GetField return null.
            l.Add(this.GetType().GetField("WithTies", Helpers.FieldFlags));
        }
    }



    /// <summary>
    /// Top % part of the SQLSelectStatement.
    /// </summary>
    public class SQLSubQueryTopPercent : SQLSubQueryTopRows
    {
        public SQLSubQueryTopPercent(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Top");
            builder.Space();
            // Only Count, Percent and the optional With Ties are written. Count 10 with ties gives
            // Top 10 Percent With Ties.
            this.BuildASTField(this.Count, builder, format);
            builder.Space();
            builder.WriteKeyword("Percent");

            if (this.WithTies != null)
            {
                builder.Space();
                this.WithTies.BuildSQL(builder, format);
            }
        }
    }


    /// <summary>
    /// Top (Rows) part of the SQLSelectStatement.
    /// </summary>
    public class SQLSubQueryTopRows : SQLSubQueryTopPart
    {
        /// <summary>
        /// Count is a full expression, while Starting is a number token.
        /// </summary>
        public SQLExpressionItem Count;
        public AstTokenNumber Starting;

        public SQLSubQueryTopRows(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("Count", Helpers.FieldFlags));
            l.Add(this.GetType().GetField("Starting", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Top");
            builder.Space();
            this.BuildASTField(this.Count, builder, format);

            // The optional parts follow in a fixed order. Count 5, Starting 3 and With Ties give
            // Top 5 Starting At 3 With Ties.
            if (this.Starting != null)
            {
                builder.Space();
                builder.WriteKeyword("Starting");
                builder.Space();
                builder.WriteKeyword("At");
                builder.Space();
                this.Starting.BuildSQL(builder, format);
            }

            if (this.WithTies != null)
            {
                builder.Space();
                this.WithTies.BuildSQL(builder, format);
            }
        }
    }



    /// <summary>
    /// Starting At - part of Top expression.
    /// </summary>
    public class SQLSubQueryTopStartingAt : AstNode
    {
        public SQLSubQueryTopStartingAt(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        /// <summary>
        /// Holds the number after Starting At when the clause is its own node rather than
        /// SQLSubQueryTopRows.Starting.
        /// </summary>
        public AstTokenNumber StartingAt;

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("StartingAt", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder Builder, SQLBuilderSelectFormat Format)
        {
            Builder.WriteKeyword("Starting");
            Builder.Space();
            Builder.WriteKeyword("At");
            Builder.Space();
            this.BuildASTField(this.StartingAt, Builder, Format);
        }
    }

    /// <summary>
    /// With Ties - part of Top expression.
    /// </summary>
    public class SQLSubQueryTopWithTies : AstNode
    {
        public SQLSubQueryTopWithTies(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Writes only the two keywords. The option is on whenever this node is set on a
            // TopPart.
            builder.WriteKeyword("With");
            builder.Space();
            builder.WriteKeyword("Ties");
        }
    }
}
