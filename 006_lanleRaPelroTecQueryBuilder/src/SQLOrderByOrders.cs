namespace lanleRa.PelroTec.QueryBuilder
{

	// ---------------------------------------------
	// OrderBy directions
	public enum SQLOrderByOrders {Asc, Desc}
}
