namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>PostgreSQLPositionalParam</summary>
    public class PostgreSQLPositionalParam: SQLExpressionItem
    {
        /// <summary>Initializes a new instance of the <see cref="PostgreSQLPositionalParam" /> class.</summary>
        /// <param name="sqlContext">SqlContext.</param>
        public PostgreSQLPositionalParam(BaseSQLContext sqlContext) : base(sqlContext) {
        }
        /// <summary>Assigns the value of the specified PostgreSQLPositionalParam</summary>
        /// <param name="source">Source.</param>
        public override void Assign(object source) {
            // The parameter number is copied only when source is a PostgreSQLPositionalParam;
            // other sources copy base state only.
            base.Assign(source);
            if (source is PostgreSQLPositionalParam) {
                PostgreSQLPositionalParam src = (PostgreSQLPositionalParam)(source);
                ParamNum = src.ParamNum;
            }
        }
        /// <summary>Builds the SQL</summary>
        /// <param name="builder">The builder.</param>
        /// <param name="format">Format</param>
        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            // Emits $ followed by the number, so ParamNum 2 builds as $2.
            builder.WriteSymbol("$");
            builder.WriteNumber(ParamNum.ToString());
        }
        #region Public Properties
        /// <summary>ParamNum.</summary>
        public int ParamNum;
        #endregion
    }
}
