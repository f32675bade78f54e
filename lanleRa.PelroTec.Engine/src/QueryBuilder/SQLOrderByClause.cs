/*
 * Holds the items of an ORDER BY clause and writes them as a delimited list. BuildSQLDirect writes
 * only the items, so callers must write the keywords themselves through BuildOrderByKeywords
 * before the list. Siblings turns those keywords into "Order Siblings By".
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLOrderByClause : AstNodeWithList
    {
        #region fields

        public bool Siblings;

        #endregion

        #region props

        new public SQLOrderByItem this[int index]
        {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        #endregion

        #region ctors

        public SQLOrderByClause(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        #region public

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is SQLOrderByClause)
                Siblings = ((SQLOrderByClause) source).Siblings;
        }

        public SQLOrderByItem GetItem(int index)
        {
            return (SQLOrderByItem) Items[index];
        }

        public void SetItem(int index, SQLOrderByItem value)
        {
            Items[index] = value;
        }

        /// <summary>
        /// With no list format, the items are joined by a comma and a space.
        /// </summary>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildOrderByList(builder, format, null);
        }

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
        /// Builds a temporary delimiter node and passes it to BuildList, then disposes it. The
        /// delimiter is a comma followed by a new line when the list format asks for a line break
        /// after each item, and a comma followed by a space otherwise.
        /// </summary>
        public void BuildOrderByList(SQLBuilder builder, SQLBuilderSelectFormat format, SQLBuilderItemListFormat listFormat)
        {
            var delim = new AstNodeWithList(SQLContext);
            delim.AddSymbol(",");
            if (listFormat != null && listFormat.NewLineAfterItem)
                delim.AddNewLine();
            else
                delim.AddSpace();

            BuildList(builder, format, delim);
            delim.Dispose();
        }

        #endregion
    }
}
