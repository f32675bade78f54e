/*
 * Sybase server kind: SybaseASA or SybaseASE.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum SybaseServerVersion {SybaseASA, SybaseASE}
}
