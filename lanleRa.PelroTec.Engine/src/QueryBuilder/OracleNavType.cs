/*
 * Three-way Oracle option choice: None, Ignore or Keep.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleNavType
	{
		None,
		Ignore,
		Keep
	}
}
