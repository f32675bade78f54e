/*
 * Wait mode for Oracle FOR UPDATE: default, NOWAIT or WAIT.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleSQLForUpdateWaitMode
	{
		Default,
		NoWait,
		Wait
	}
}
