namespace lanleRa.PelroTec.QueryBuilder
{

	// ---------------------------------------------------------------------------------
	// Expression
	public enum SQLCompareWithSet {All, Some, Any}


}
