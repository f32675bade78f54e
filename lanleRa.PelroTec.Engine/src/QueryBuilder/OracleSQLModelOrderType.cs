/*
 * Row order for an Oracle MODEL clause: None, Automatic or Sequental.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OracleSQLModelOrderType
	{ 
		None,
		Automatic,
		Sequental
	}
}
