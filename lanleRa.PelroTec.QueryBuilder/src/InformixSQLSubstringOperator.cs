/*
 * Writes the base operation's SQL followed by a bracketed "[First,Last]" suffix, and copies both
 * bounds when assigned from another instance of this type.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class InformixSQLSubstringOperator : SQLExpressionOperation
	{
		public InformixSQLSubstringOperator(BaseSQLContext sqlContext) : base(sqlContext)	{}
		public InformixSQLSubstringOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression) {}

		public override void Assign(object source)
		{
			base.Assign (source);
			// Other source types keep only what the base Assign copied; First and Last stay
			// unchanged.
			if(source is InformixSQLSubstringOperator)
			{
				First = ((InformixSQLSubstringOperator)source).First;
				Last = ((InformixSQLSubstringOperator)source).Last;
			}
		}
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			// The suffix follows the base output, e.g. bounds "2" and "5" give "[2,5]".
			builder.WriteSymbol("[");
			builder.WriteNumber(First);
			builder.WriteSymbol(",");
			builder.WriteNumber(Last);
			builder.WriteSymbol("]");
		}
		public string First ;
		public string Last;
	}
}
