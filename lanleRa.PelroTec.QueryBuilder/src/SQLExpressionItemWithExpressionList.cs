/*
 * Typed view over a node list whose items are expressions. The indexer, Add and both Extract
 * overloads pass through to the base list and cast results to SQLExpressionItem.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Runtime.CompilerServices;

    public class SQLExpressionItemWithExpressionList : SQLExpressionItemWithList
    {
        public SQLExpressionItemWithExpressionList(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLExpressionItem this[int index]
        {
            get
            {
                // The cast throws if an item added through the base list is not an
                // SQLExpressionItem.
                return (SQLExpressionItem) this.Items[index];
            }
            set
            {
                this.Items[index] = value;
            }
        }

        public int Add(SQLExpressionItem item)
        {
            return base.Add(item);
        }

        public SQLExpressionItem Extract(AstNode item)
        {
            return (SQLExpressionItem) base.Extract(item);
        }

        public SQLExpressionItem Extract(int i)
        {
            return (SQLExpressionItem) base.Extract(i);
        }
    }
}
