/*
 * Select list entry for all columns of one object, written as prefix.*. DatabaseObject is
 * registered as an AST field, and a null object writes nothing.
 */
using System.Reflection;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLSelectItemAllTableColumns : SQLSelectItem
    {
        public SQLDatabaseObject DatabaseObject;

        public SQLSelectItemAllTableColumns(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLSelectItemAllTableColumns).GetField("DatabaseObject", Helpers.FieldFlags));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (DatabaseObject != null)
            {
                // A bound source writes its own prefix, so an alias c gives c.*, followed after
                // the star by the source's suffix. An unbound object writes its own name, as in
                // dbo.Customers.*.
                if (DatabaseObject.Datasource != null)
                {
                    DatabaseObject.Datasource.BuildColumnPrefix(builder, format);
                }
                else
                    DatabaseObject.BuildSQL(builder, format);
                builder.WriteSymbol(".*");
                if (DatabaseObject.Datasource != null)
                {
                    DatabaseObject.Datasource.BuildColumnSuffix(builder, format);
                }
            }
        }
    }
}
