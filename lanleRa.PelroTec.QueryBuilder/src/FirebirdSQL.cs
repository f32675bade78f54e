using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
    #region Extenders for SQLSelectStatement

    //new forms
    //select x from t for update of x
    public class FirebirdSQLForUpdateClause : AstNodeWithList
    {
        /// <summary>
        /// Create FirebirdSQLForUpdateClause.
        /// </summary>
        /// <param name="sqlContext">The <see cref="BaseSQLContext"/>.</param>
        public FirebirdSQLForUpdateClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Writes For Update and, only when items exist, Of with the items separated by a comma and
        /// a space, e.g. For Update Of a, b.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("For");
            builder.Space();
            builder.WriteKeyword("Update");
            if (Count > 0)
            {
                builder.Space();
                builder.WriteKeyword("Of");
                builder.Space();
                for (int i = 0; i < Count; i++)
                {
                    if (i > 0)
                    {
                        builder.WriteSymbol(",");
                        builder.Space();
                    }
                    Items[i].BuildSQL(builder, format);
                }
            }
        }
    }

    /// <summary>
    /// Builds the outer statement so for update follows ORDER BY, which is where Firebird expects
    /// it.
    /// </summary>
    public class FirebirdSQLSelectStatementExtender : AstExtender
    {
        //for update of <list of column reference>
        public FirebirdSQLForUpdateClause ForUpdate = null;
        /// <summary>
        /// Create FirebirdSQLSelectStatementExtender.
        /// </summary>
        /// <param name="sqlContext">The <see cref="BaseSQLContext"/>.</param>
        public FirebirdSQLSelectStatementExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Null ForUpdate writes nothing, not even the separating space or newline.
        /// </summary>
        public void BuildForUpdate(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            //Firebird feature!
            if (ForUpdate != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                ForUpdate.BuildSQL(builder, format);
            }
        }

        //select * from t order by fld (asc, desc)
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            SQLSelectStatement select = (SQLSelectStatement)n;
            
            //select <list of fields> from <list of tables>	[where <search condition>]	[group by <list of columns>]
            //					[having <search condition>]	[order by <list of columns>]	[for update of <list of column reference>]

            select.BuildWithClause(builder, format);
            select.BuildSelects(builder, format);
            select.BuildOrderByClause(builder, format);
            
            // for update [of <list of columns>]
            BuildForUpdate(builder, format);
        }

        /// <summary>
        /// Only ForUpdate is registered as an AST child; renaming the field breaks the lookup by
        /// name.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("ForUpdate"));
        }
    }
    #endregion

    #region Extenders for SQLSubQuerySelectExpression

    /// <summary>
    /// Replaces the subquery head so Transaction and First sit right after Select, and Plan goes
    /// before ORDER BY.
    /// </summary>
    public class FirebirdSQLSubQuerySelectExpressionExtender : AstExtender
    {
        // Transaction Part Cluase. If it's not null, then we don't have rest parts of
        // SELECT statement, because we have "Transcation <identifier>"
        public AstTokenIdentifier Transaction;
        // First Clause
        public SQLSubQueryFirstSkipClause First = null;
        // Plan Clause
        public AstNodeWithList Plan;

        public FirebirdSQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// The Plan keyword is followed by a newline or a space depending on the format, and its
        /// content is indented within the part.
        /// </summary>
        public void BuildPlan(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Plan != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                builder.WriteKeyword("Plan");
                builder.AddIndent(format.IndentInPart);
                if (format.NewLineAfterPartKeywords)
                {
                    builder.NewLine();
                }
                else
                {
                    builder.Space();
                }
                Plan.BuildSQL(builder, format);
                builder.EndIndent();
            }
        }

        //normal select statement or transaction name
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            SQLSubQuerySelectExpression subQuerySelect = (SQLSubQuerySelectExpression)n;
            
            //Select <SELECT Mode>?
            //    <SELECT List>
            //    From <FROM Clause>
            //    [Where <Boolean Expression>]
            //    [Group By <Grouping Column List>]
            //    [Having <Boolean Expression>]
            //    [Plan <PLAN Expression>]
            //    [Order By <Order List>]
            //    | [Shaped Hierarchy] 
            //    | Transaction Name

            builder.WriteKeyword("Select");

            // This indent covers only the head and the select list and is closed before the FROM
            // clause.
            builder.AddIndent(format.IndentInPart);
            
            // Transaction Cluase
            if (Transaction != null)
            {
                builder.Space();
                builder.WriteKeyword("Transaction");
                builder.Space();
                Transaction.BuildSQL(builder, format);
            }
            // First Clause
            if (First != null)
            {
                builder.Space();
                First.BuildSQL(builder, format);
            }
            // SelectMode
            if (subQuerySelect.SelectMode != null)
            {
                builder.Space();
                subQuerySelect.SelectMode.BuildSQL(builder, format);
            }
            if (format.NewLineAfterPartKeywords)
            {
                builder.NewLine();
            }
            subQuerySelect.BuildSelectListItems(builder, format);
            
            builder.EndIndent();
            
            subQuerySelect.BuildFromClause(builder, format);
            subQuerySelect.BuildWhereClause(builder, format);
            subQuerySelect.BuildGroupByClause(builder, format);
            subQuerySelect.BuildHavingClause(builder, format);

            // Plan is written after HAVING and before ORDER BY; moving this call changes the
            // clause order in the output.
            BuildPlan(builder, format);
            
            subQuerySelect.BuildOrderByClause(builder, format);
        }

        /// <summary>
        /// Registration order here matches the order in which the clauses are written.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("Transaction"));
            l.Add(GetType().GetField("First"));
            l.Add(GetType().GetField("Plan"));
        }
    }
    #endregion
}
