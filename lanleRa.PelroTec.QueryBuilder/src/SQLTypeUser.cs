/*
 * Renders a user-defined data type through its qualified TypeName, leaving all output to
 * BuildASTField. TypeName is the only field this class adds to the base list.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLTypeUser : SQLType
    {
        public SQLQualifiedName TypeName;

        public SQLTypeUser(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildASTField(this.TypeName, builder, format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLTypeUser).GetField("TypeName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
