/*
 * Renders an Informix constructor expression: Name written as a keyword, followed by the inherited
 * list output inside parentheses. Assign copies Name along with the base state, so copies render
 * the same constructor.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class InformixSQLConctructorExpression : SQLExpressionItemWithList
    {
        public string Name;

        #region Constructors

        public InformixSQLConctructorExpression(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion
        #region Assign

        public override void Assign(object source)
        {
            base.Assign(source);

            if (source is InformixSQLConctructorExpression)
            {
                Name = ((InformixSQLConctructorExpression)source).Name;
            }
        }

        #endregion

        #region BuildSQLDirect

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword(Name);
            builder.WriteSymbol("(");
            // The list itself comes from the base class. This method adds only the name and the
            // surrounding parentheses.
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol(")");
        }

        #endregion

    }
}
