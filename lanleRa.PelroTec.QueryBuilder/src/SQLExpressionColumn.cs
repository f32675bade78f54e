/*
 * Renders an expression that is only a column reference by delegating all output to its Column
 * node. Column is the only field this class adds for the AST walk.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public class SQLExpressionColumn : SQLExpressionItem
    {
        /// <summary>
        /// Column reference written by BuildSQLDirect through BuildASTField.
        /// </summary>
        public SQLObjectColumn Column;

        public SQLExpressionColumn(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            this.BuildASTField(this.Column, builder, format);
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionColumn).GetField("Column", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }
    }
}
