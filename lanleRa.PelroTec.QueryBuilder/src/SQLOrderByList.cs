/*
 * Represents Order By items and the clause that lists them. Each item writes its expression, an
 * optional Desc and an optional trailing node list. The clause writes the keywords, with Siblings
 * inserted when that flag is set, and joins items with a comma plus a space or a line break.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLOrderByItem : AstNode
    {
        public SQLExpressionItem Expression;
        public SQLOrderByOrders Sort;
        public AstNodeWithList PostExpression;

        public SQLOrderByItem(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        /// <summary>
        /// Sort is a plain value, not an AST node, so it is not registered here. Assign copies it
        /// instead.
        /// </summary>
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLOrderByItem).GetField("Expression",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
            l.Add(typeof(SQLOrderByItem).GetField("PostExpression",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOrderByItem)
                Sort = ((SQLOrderByItem)source).Sort;
        }


        /// <summary>
        /// PostExpression is written after a single space. For example, expression x sorted
        /// descending with a trailing node p gives "x Desc p".
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Expression, builder, format);
            BuildSortOrder(builder, format);
            if (PostExpression != null)
            {
                builder.Space();
                PostExpression.BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// Anything other than Asc writes " Desc". Ascending writes nothing, which relies on
        /// ascending being the default.
        /// </summary>
        public void BuildSortOrder(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Sort != SQLOrderByOrders.Asc)
            {
                builder.Space();
                builder.WriteKeyword("Desc");
            }
        }
    }

    public class SQLOrderByClause : AstNodeWithList
    {
        public bool Siblings;

        /// <summary>
        /// Both accessors cast or store SQLOrderByItem, so the list is expected to hold only order
        /// items.
        /// </summary>
        public SQLOrderByItem this[int index]
        {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        public SQLOrderByClause(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOrderByClause)
                Siblings = ((SQLOrderByClause)source).Siblings;
        }

        public SQLOrderByItem GetItem(int index)
        {
            return (SQLOrderByItem)Items[index];
        }

        public void SetItem(int index, SQLOrderByItem value)
        {
            Items[index] = value;
        }

        /// <summary>
        /// The direct path passes a null list format, so items are always separated by a comma and
        /// a space.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildOrderByList(builder, format, null);
        }
        /// <summary>
        /// Writes "Order By", or "Order Siblings By" when Siblings is set.
        /// </summary>
        public void BuildOrderByKeywords(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword("Order");
            if (Siblings)
            {
                builder.Space();
                builder.WriteKeyword("Siblings");
            }
            builder.Space();
            builder.WriteKeyword("By");
        }

        /// <summary>
        /// A null listFormat falls back to comma plus space; a line break is used only when
        /// listFormat is given and asks for it.
        /// </summary>
        public void BuildOrderByList(SQLBuilder builder, SQLBuilderSelectFormat format,
            SQLBuilderItemListFormat listFormat)
        {
            AstNodeWithList zeroSpan = new AstNodeWithList(SQLContext);
            zeroSpan.AddSymbol(",");
            if (listFormat != null && listFormat.NewLineAfterItem)
                zeroSpan.AddNewLine();
            else
                zeroSpan.AddSpace();
            BuildList(builder, format, zeroSpan);
            zeroSpan.Dispose();
        }
    }
}
