/*
 * Holds the expressions of a select list as an ordered node list and writes them back as SQL. The
 * indexer and Add type the items as SQLSelectItem.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Expressions in select list.
    /// </summary>
    public class SQLSelectItems : AstNodeWithList
    {
        public SQLSelectItems(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public SQLSelectItem this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
        }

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
            // A temporary separator node holding a comma and a space is passed to BuildList, so
            // items are written on one line. The node is disposed afterwards.
            AstNodeWithList separatorItem = new AstNodeWithList(this.SQLContext);
            separatorItem.AddSymbol(",");
            separatorItem.AddSpace();

            this.BuildList(builder, format, separatorItem);

            separatorItem.Dispose();
        }

    }

}
