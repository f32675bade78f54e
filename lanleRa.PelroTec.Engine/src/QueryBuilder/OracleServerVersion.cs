/*
 * Oracle server versions, declared in ascending order from 7 to 10.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleServerVersion {Oracle7, Oracle8, Oracle8i, Oracle9, Oracle10}
}
