/*
 * Renders an Informix collection subquery by writing Name as a keyword directly before the
 * inherited select output, with no separator added here. Assign copies Name after the base state,
 * so a copied node renders the same prefix in front of its select.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class InformixSQLCollectionSubquery : SQLExpressionSelect
    {
        public string Name;

        #region Constructors

        public InformixSQLCollectionSubquery(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion
        #region Assign

        public override void Assign(object source)
        {
            base.Assign(source);

            if (source is InformixSQLCollectionSubquery)
            {
                Name = ((InformixSQLCollectionSubquery)source).Name;
            }
        }

        #endregion

        #region BuildSQLDirect

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword(Name);
            base.BuildSQLDirect(builder, format);
        }

        #endregion

    }
}
