/*
 * Pages of the SQL builder options: MainQuery, DerievedQueries and ExpressionSubqueries.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal enum SqlBuilderOptionsPages
	{
		MainQuery,
		DerievedQueries,
		ExpressionSubqueries
	}
}
