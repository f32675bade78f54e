/*
 * Update mode of an Oracle MODEL clause: none, UPDATE, UPSERT, UPSERT ALL.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleSQLModelUpdateType
	{ 
		None,
		Update,
		Upsert, 
		UpsertAll
	}
}
