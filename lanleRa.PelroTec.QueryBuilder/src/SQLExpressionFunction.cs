/*
 * Holds two function-call expression nodes. SQLExpressionParameterlessFunction writes only its
 * Name token, with no parentheses. SQLExpressionFunction delegates the whole call to its
 * SQLFunction node. Each class registers its single field in GetASTFields.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionParameterlessFunction : SQLExpressionItem
    {
        public AstTokenIdentifier Name;

        public SQLExpressionParameterlessFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder Builder, SQLBuilderSelectFormat Format)
        {
            // No brackets are written around or after the name, so output from this node never has
            // an argument list.
            this.BuildASTField(this.Name, Builder, Format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionParameterlessFunction).GetField("Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }

    public class SQLExpressionFunction : SQLExpressionItem
    {
        public SQLFunction SQLFunction;

        public SQLExpressionFunction(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // Name, parentheses and arguments all come from the SQLFunction node; this class
            // writes nothing around it.
            this.BuildASTField(this.SQLFunction, builder, format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionFunction).GetField("SQLFunction", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
