/*
 * Identifier quoting: follow the query builder setting, always, or never.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum QuoteAllIdentifiersChoices
	{
		AsInQueryBuilder,
		Yes,
		No
	}
}
