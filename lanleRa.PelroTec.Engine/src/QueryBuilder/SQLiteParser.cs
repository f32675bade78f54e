/*
 * Supplies the SQLite-only syntax-tree nodes: an IN test against a table, a COLLATE clause, and
 * two extenders that add a LIMIT to sub-selects and a COLLATE to ORDER BY items. Each node lists
 * its extra child fields in GetASTFields, where they are looked up by name through reflection.
 * Each node writes itself back to SQL in BuildSQLDirect or BuildSQLForNode. The SQLite syntax
 * provider's constructor attaches the extenders to the standard node types.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLiteExpressionInTable : SQLExpressionIn
    {
        public SQLiteExpressionInTable(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLiteExpressionInTable(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
        {
        }

        /// <summary>
        /// The field is found by its string name. Renaming Table without changing this literal
        /// makes GetField return null instead of the field.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLiteExpressionInTable).GetField("Table", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
        }

        public SQLDatabaseObject Table = null;

        /// <summary>
        /// Writes the base IN expression, then a space and the table when one is set. With Table
        /// null, the output is just the base expression.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            base.BuildSQLDirect(builder, format);
            if(Table != null)
            {
                builder.Space();
                Table.BuildSQL(builder, format);
            }
        }
    }

    public class SQLiteCollate : AstNode
    {
        public SQLiteCollate(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLiteCollate).GetField("Collation", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
        }
        public AstTokenIdentifier Collation = null;

        /// <summary>
        /// Always writes the Collate keyword and then the collation name, giving for example
        /// Collate NoCase.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Collate");
            builder.Space();
            BuildASTField(Collation, builder, format);
        }

    }

    public class SQLiteSubSelectStatementExtender : AstExtender
    {
        public SQLiteSubSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLiteSubSelectStatementExtender).GetField("Limit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
        }
        public SQLLimit Limit = null;

        /// <summary>
        /// Writes the sub-select unchanged, then appends the Limit when one is set. A new line or a
        /// space separates them, depending on NewLineAfterPartKeywords.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            n.BuildSQLDirect(builder, format);
            if(Limit != null)
            {
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                Limit.BuildSQL(builder, format);
            }
        }

    }

    public class SQLOrderByItemExtender : AstExtender
    {
        public SQLOrderByItemExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLOrderByItemExtender).GetField("Collate", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
        }


        public SQLiteCollate Collate = null;

        /// <summary>
        /// Replaces the default output of an ORDER BY item so that Collate sits between the
        /// expression and the sort order, as in name Collate NoCase followed by the order. A
        /// missing expression is skipped.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            var item = (SQLOrderByItem)n;
            if(item.Expression != null)
                item.Expression.BuildSQL(builder, format);
            if(Collate != null)
            {
                builder.Space();
                Collate.BuildSQL(builder, format);
            }
            item.BuildSortOrder(builder, format);
        }
    }

}
