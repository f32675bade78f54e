namespace lanleRa.PelroTec.Engine.QueryBuilder
{

	// ---------------------------------------------------------------------------------
	// Expression
	public enum SQLCompareWithSet {All, Some, Any}


}
