/*
 * Adds the MySQL-only parts of a SELECT to the AST: a DISTINCTROW select mode, INTO OUTFILE and
 * INTO DUMPFILE nodes, and an extender that writes a whole subquery SELECT in MySQL clause order.
 * The extender holds the extra clauses, namely select options, the into-file target, LIMIT,
 * PROCEDURE and the lock mode. It interleaves them with the standard clauses it asks the subquery
 * node to write. Node-typed members are listed in GetASTFields by reflection, while plain flag and
 * enum values are copied in Assign. Each writer brackets its indented part with AddIndent and
 * EndIndent, which must stay paired.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class MySQLSubQuerySelectModeDistinctRow : SQLSubQuerySelectMode
    {
        public MySQLSubQuerySelectModeDistinctRow(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Writes its own leading space before the keyword.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("DistinctRow");
        }
    }

    /// <summary>
    /// Content of [INTO [OUTFILE | DUMPFILE] file_name] clause.
    /// </summary>
    public class MySQLSelectIntoFile : AstNode
    {
        /// <summary>
        /// The file name.
        /// </summary>
        public AstTokenString FileName;

        public MySQLSelectIntoFile(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // The string must match the field name, since GetField looks it up by name.
            l.Add(GetType().GetField("FileName", Helpers.FieldFlags));
        }
    }

    /// <summary>
    /// Contains information about [INTO OUTFILE '<file>' [options]] clause
    /// </summary>
    public class MySQLSelectIntoOutfile : MySQLSelectIntoFile
    {
        public AstTokenString FieldsTerminatedBy;
        public bool FieldsEnclosedByOptionally;
        public AstTokenString FieldsEnclosedBy;
        public AstTokenString FieldsEscapedBy;
        public AstTokenString LinesStartingBy;
        public AstTokenString LinesTerminatedBy;

        public MySQLSelectIntoOutfile(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Only the Optionally flag is copied here; the token fields are the ones registered in
        /// GetASTFields.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is MySQLSelectIntoOutfile)
                FieldsEnclosedByOptionally = ((MySQLSelectIntoOutfile)source).FieldsEnclosedByOptionally;
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("FieldsTerminatedBy", Helpers.FieldFlags));
            l.Add(GetType().GetField("FieldsEnclosedBy", Helpers.FieldFlags));
            l.Add(GetType().GetField("FieldsEscapedBy", Helpers.FieldFlags));
            l.Add(GetType().GetField("LinesStartingBy", Helpers.FieldFlags));
            l.Add(GetType().GetField("LinesTerminatedBy", Helpers.FieldFlags));
        }

        /// <summary>
        /// Writes the file name, then a Fields group only when at least one of its three tokens is
        /// set and a Lines group only when one of its two is; a terminator ',' with an optional
        /// enclosure gives Into Outfile 'f' Fields Terminated By ',' Optionally Enclosed By
        /// followed by the enclosure token.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("Into");
            builder.Space();
            builder.WriteKeyword("Outfile");
            builder.Space();
            builder.AddIndent(format.IndentInPart);

            BuildASTField(FileName, builder, format, false);

            if (FieldsTerminatedBy != null || FieldsEnclosedBy != null || FieldsEscapedBy != null)
            {
                builder.Space();
                builder.WriteKeyword("Fields");
                if (FieldsTerminatedBy != null)
                {
                    builder.Space();
                    builder.WriteKeyword("Terminated");
                    builder.Space();
                    builder.WriteKeyword("By");
                    builder.Space();
                    FieldsTerminatedBy.BuildSQL(builder, format);
                }
                if (FieldsEnclosedBy != null)
                {
                    // Optionally is written only together with an enclosure token; the flag alone
                    // writes nothing.
                    if (FieldsEnclosedByOptionally)
                    {
                        builder.Space();
                        builder.WriteKeyword("Optionally");
                    }
                    builder.Space();
                    builder.WriteKeyword("Enclosed");
                    builder.Space();
                    builder.WriteKeyword("By");
                    builder.Space();
                    FieldsEnclosedBy.BuildSQL(builder, format);
                }
                if (FieldsEscapedBy != null)
                {
                    builder.Space();
                    builder.WriteKeyword("Escaped");
                    builder.Space();
                    builder.WriteKeyword("By");
                    builder.Space();
                    FieldsEscapedBy.BuildSQL(builder, format);
                }
            }
            if (LinesStartingBy != null || LinesTerminatedBy != null)
            {
                builder.Space();
                builder.WriteKeyword("Lines");
                if (LinesStartingBy != null)
                {
                    builder.Space();
                    builder.WriteKeyword("Starting");
                    builder.Space();
                    builder.WriteKeyword("By");
                    builder.Space();
                    LinesStartingBy.BuildSQL(builder, format);
                }
                if (LinesTerminatedBy != null)
                {
                    builder.Space();
                    builder.WriteKeyword("Terminated");
                    builder.Space();
                    builder.WriteKeyword("By");
                    builder.Space();
                    LinesTerminatedBy.BuildSQL(builder, format);
                }
            }

            // Closes the indent opened after the Outfile keyword; every path reaches it.
            builder.EndIndent();
        }
    }

    /// <summary>
    /// Contains information about [INTO DUMPFILE 'file] clause.
    /// </summary>
    public class MySQLSelectIntoDumpFile : MySQLSelectIntoFile
    {
        public MySQLSelectIntoDumpFile(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Same shape as the outfile writer but with no Fields or Lines options.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.Space();
            builder.WriteKeyword("Into");
            builder.Space();
            builder.WriteKeyword("Dumpfile");
            builder.Space();
            builder.AddIndent(format.IndentInPart);

            BuildASTField(FileName, builder, format, false);

            builder.EndIndent();
        }
    }

    public class MySQLSubQuerySelectExpressionExtender : AstExtender
    {
        /// <summary>
        /// Bit flags; each flag that is set writes its keyword after the select mode.
        /// </summary>
        public MySQLSubQuerySelectOption Options;
        public MySQLSelectIntoFile IntoFile;
        public SQLLimit Limit;
        public SQLExpressionItem Proc;
        /// <summary>
        /// None writes no lock clause.
        /// </summary>
        public MySQLSubQueryLockMode Lock;

        public MySQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);

            l.Add(GetType().GetField("IntoFile", Helpers.FieldFlags));
            l.Add(GetType().GetField("Limit", Helpers.FieldFlags));
            l.Add(GetType().GetField("Proc", Helpers.FieldFlags));
        }

        /// <summary>
        /// Options and Lock are enum values rather than AST fields, so they are copied here.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is MySQLSubQuerySelectExpressionExtender)
            {
                Options = ((MySQLSubQuerySelectExpressionExtender)source).Options;
                Lock = ((MySQLSubQuerySelectExpressionExtender)source).Lock;
            }
        }

        /// <summary>
        /// Clause order is fixed: INTO comes between the select list and FROM, and LIMIT, PROCEDURE
        /// and the lock clause follow ORDER BY, the order MySQL's SELECT grammar expects.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The provider registers this extender for SQLSubQuerySelectExpression, which this
            // cast relies on; any other node type throws InvalidCastException.
            SQLSubQuerySelectExpression subQuery = (SQLSubQuerySelectExpression)n;
            // SELECT Select_modeMySQLSubQuerySelectOptions Select_expression
            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);

            if (subQuery.SelectMode != null)
            {
                builder.Space();
                subQuery.SelectMode.BuildSQL(builder, format);
            }
            // Walks the enum values in ascending value order and writes each one fully contained
            // in Options, so keyword order follows the enum values, not the order in which the
            // flags were set.
            foreach (MySQLSubQuerySelectOption kind in System.Enum.GetValues(typeof(MySQLSubQuerySelectOption)))
                if ((Options & kind) == kind)
                {
                    builder.Space();
                    switch (kind)
                    {
                        case MySQLSubQuerySelectOption.HighPriority:
                            builder.WriteKeyword("High_Priority");
                            break;
                        case MySQLSubQuerySelectOption.StraightJoin:
                            builder.WriteKeyword("Straight_Join");
                            break;
                        case MySQLSubQuerySelectOption.SQLSmallResult:
                            builder.WriteKeyword("SQL_Small_Result");
                            break;
                        case MySQLSubQuerySelectOption.SQLBigResult:
                            builder.WriteKeyword("SQL_Big_Result");
                            break;
                        case MySQLSubQuerySelectOption.SQLBufferResult:
                            builder.WriteKeyword("SQL_Buffer_Result");
                            break;
                        case MySQLSubQuerySelectOption.SQLCache:
                            builder.WriteKeyword("SQL_Cache");
                            break;
                        case MySQLSubQuerySelectOption.SQLNoCache:
                            builder.WriteKeyword("SQL_No_Cache");
                            break;
                        case MySQLSubQuerySelectOption.SQLCalcFoundRows:
                            builder.WriteKeyword("SQL_Calc_Found_Rows");
                            break;
                    }
                }
            // The select list starts on its own line only when the format asks for a break after
            // part keywords.
            if (format.NewLineAfterPartKeywords)
                builder.NewLine();

            // Select_expression
            subQuery.BuildSelectListItems(builder, format);
            // Ends the indent opened after Select, before the clauses that follow.
            builder.EndIndent();

            // INTO
            BuildIntoFile(builder, format);
            // FROM
            subQuery.BuildFromClause(builder, format);
            // WHERE
            subQuery.BuildWhereClause(builder, format);
            // GroupBy
            subQuery.BuildGroupByClause(builder, format);
            // HAVING
            subQuery.BuildHavingClause(builder, format);
            // ORDER
            subQuery.BuildOrderByClause(builder, format);
            // LIMIT
            BuildLimit(builder, format);
            // PROCEDURE
            BuildProc(builder, format);
            // FOR UPDATE | LOCK IN SHARE MODE
            BuildLock(builder, format);
        }

        /// <summary>
        /// Each of these Build methods writes nothing when its clause is absent, so the caller can
        /// call them unconditionally.
        /// </summary>
        public void BuildLimit(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Limit != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                Limit.BuildSQL(builder, format);
            }
        }

        public void BuildIntoFile(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (IntoFile != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                IntoFile.BuildSQL(builder, format);
            }
        }

        public void BuildProc(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Proc != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                builder.WriteKeyword("Procedure");
                builder.Space();
                // Indents the procedure call under the keyword and closes the indent straight
                // after it.
                builder.AddIndent(format.IndentInPart);
                Proc.BuildSQL(builder, format);
                builder.EndIndent();
            }
        }

        public void BuildLock(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // ForUpdate gives For Update and LockInShare gives Lock In Share Mode; the indent is
            // opened and closed for any mode other than None.
            if (Lock != MySQLSubQueryLockMode.None)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                builder.AddIndent(format.IndentInPart);
                if (Lock == MySQLSubQueryLockMode.ForUpdate)
                {
                    builder.WriteKeyword("For");
                    builder.Space();
                    builder.WriteKeyword("Update");
                }
                else
                    if (Lock == MySQLSubQueryLockMode.LockInShare)
                    {
                        builder.WriteKeyword("Lock");
                        builder.Space();
                        builder.WriteKeyword("In");
                        builder.Space();
                        builder.WriteKeyword("Share");
                        builder.Space();
                        builder.WriteKeyword("Mode");
                    }
                builder.EndIndent();
            }
        }
    }
}
