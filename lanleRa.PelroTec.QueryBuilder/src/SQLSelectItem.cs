/*
 * Represents the items of a select list and renders them. The list joins items with a comma and a
 * space. The subclasses cover "*", all columns of one table, and an expression with an optional
 * alias. Each subclass writes its own SQL, and the table and expression items register their child
 * nodes by reflection so generic AST handling can reach them.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Adds nothing to AstNode; it serves as the common type that SQLSelectItems casts and accepts.
    /// </summary>
    public class SQLSelectItem : AstNode
    {
        public SQLSelectItem(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
    }


    public class SQLSelectItems : AstNodeWithList
    {
        public SQLSelectItems(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Read-only indexer; items go in through the typed Add, which returns whatever the base
        /// Add returns.
        /// </summary>
        public SQLSelectItem this[int index]
        {
            get { return GetItem(index); }
        }
        /// <summary>
        /// The cast assumes every element is an SQLSelectItem, which the typed Add keeps for
        /// additions made through this class.
        /// </summary>
        private SQLSelectItem GetItem(int index)
        {
            return (SQLSelectItem)Items[index];
        }

        public int Add(SQLSelectItem selectItem)
        {
            return base.Add(selectItem);
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Unlike group and order lists, no format setting can turn the separator into a line
            // break here.
            AstNodeWithList zeroSpan = new AstNodeWithList(SQLContext);
            zeroSpan.AddSymbol(",");
            zeroSpan.AddSpace();
            BuildList(builder, format, zeroSpan);
            zeroSpan.Dispose();
        }
    }


    public class SQLSelectItemAllColumns : SQLSelectItem
    {
        public SQLSelectItemAllColumns(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("*");
        }
    }

    /// <summary>
    /// Writes "table.*". The prefix comes from the datasource when one is attached, and otherwise
    /// from the database object's own SQL. A null DatabaseObject writes nothing at all.
    /// </summary>
    public class SQLSelectItemAllTableColumns : SQLSelectItem
    {
        public SQLDatabaseObject DatabaseObject;

        public SQLSelectItemAllTableColumns(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLSelectItemAllTableColumns).GetField("DatabaseObject",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (DatabaseObject != null)
            {
                if (DatabaseObject.Datasource != null)
                    DatabaseObject.Datasource.BuildColumnPrefix(builder, format);
                else
                    DatabaseObject.BuildSQL(builder, format);
                // The column suffix is written only in the datasource case, matching the prefix
                // written above.
                builder.WriteSymbol(".*");
                if (DatabaseObject.Datasource != null)
                    DatabaseObject.Datasource.BuildColumnSuffix(builder, format);
            }
        }
    }











    public class SQLSelectItemExpression : SQLSelectItem
    {
        public SQLAliasExpression Alias;
        public SQLExpressionItem Expression;

        public SQLSelectItemExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLSelectItemExpression).GetField("Alias",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
            l.Add(typeof(SQLSelectItemExpression).GetField("Expression",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        /// <summary>
        /// Alias placement depends on its type. An equals-style alias is written first, as "alias =
        /// expr". Any other alias follows the expression after a space, as "expr alias". With no
        /// alias only the expression is written.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Alias != null && Alias is SQLAliasEqualsExpression)
            {
                Alias.BuildSQL(builder, format);
                builder.Space();
                builder.WriteSymbol("=");
                builder.Space();
            }
            BuildASTField(Expression, builder, format);
            if (Alias != null && !(Alias is SQLAliasEqualsExpression))
            {
                builder.Space();
                Alias.BuildSQL(builder, format);
            }
        }

    }
}
