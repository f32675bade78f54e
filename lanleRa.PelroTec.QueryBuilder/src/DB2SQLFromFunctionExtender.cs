/*
 * Renders a function used as a FROM source in DB2 form, wrapping the function expression in TABLE(
 * ... ) and writing the alias after the closing parenthesis.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class DB2SQLFromFunctionExtender : AstExtender
    {
        #region Constructors/Destructors

        public DB2SQLFromFunctionExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        #endregion

        #region Fields

        #endregion
        #region Properties
        #endregion

        #region Methods

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The cast assumes this extender is attached only to SQLFromFunction nodes, as
            // DB2SyntaxProvider registers it; any other node type throws InvalidCastException
            // here.
            SQLFromFunction obj = (SQLFromFunction)n;

            builder.WriteKeyword("TABLE");
            builder.WriteSymbol("(");

            obj.BuildExpression(builder, format);

            builder.WriteSymbol(")");
            obj.BuildAlias(builder, format);
        }
        #endregion
    }
}
