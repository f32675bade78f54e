namespace lanleRa.PelroTec.Engine.QueryBuilder
{

	// ---------------------------------------------
	// OrderBy directions
	public enum SQLOrderByOrders {Asc, Desc}
}
