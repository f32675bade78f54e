/*
 * Tab alignment, either Left or Right.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum TabsAlignment {Left, Right}

}
