/*
 * Oracle subquery restriction: WITH READ ONLY or WITH CHECK OPTION.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleSQLSubQueryRestrictionType
	{
		WithReadOnly,
		WithCheckOption
	}
}
