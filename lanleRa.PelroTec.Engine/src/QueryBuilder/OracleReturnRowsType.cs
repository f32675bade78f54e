/*
 * Chooses whether an Oracle statement returns all rows or only updated ones.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleReturnRowsType
	{
		All,
		Updated
	}
}
