/*
 * Holds an ordered list of SQL expression items and renders them separated by a comma and a space.
 * The separator is a temporary node list passed to the inherited BuildList and disposed
 * afterwards.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class SQLExpressionList : AstNodeWithList
    {
        public SQLExpressionList(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public SQLExpressionItem this[int index]
        {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        /// <summary>
        /// The cast assumes every stored item is an SQLExpressionItem; any other node in Items
        /// makes the indexer throw.
        /// </summary>
        private SQLExpressionItem GetItem(int i)
        {
            return (SQLExpressionItem)Items[i];
        }

        private void SetItem(int i, SQLExpressionItem value)
        {
            Items[i] = value;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            AstNodeWithList zeroSpan = new AstNodeWithList(SQLContext);
            zeroSpan.AddSymbol(",");
            zeroSpan.AddSpace();
            BuildList(builder, format, zeroSpan);
            zeroSpan.Dispose();
        }
    }
}
