/*
 * Wraps a plain node list as an expression item. The Items field is registered by reflection in
 * GetASTFields, and rendering hands it to BuildASTField.
 */
namespace lanleRa.PelroTec.QueryBuilder
{

    public class SQLExpressionNodeList : SQLExpressionItem
    {
        public AstNodeWithList Items;

        public SQLExpressionNodeList(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }
        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            // The field is looked up by its name string, so renaming Items without updating this
            // string breaks the registration.
            l.Add(typeof(SQLExpressionNodeList).GetField("Items",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            BuildASTField(Items, builder, format);
        }
    }
}
