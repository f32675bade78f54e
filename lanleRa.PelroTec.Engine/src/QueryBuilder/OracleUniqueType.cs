/*
 * Oracle uniqueness choice: none, dimension or single reference.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleUniqueType
	{
		None, Dimension, SingleReference
	}
}
