/*
 * Prefix for an aggregate's argument: ALL, DISTINCT or UNIQUE.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum SQLAggregateParamPrefix
	{
		All, Distinct, Unique
	}
}
