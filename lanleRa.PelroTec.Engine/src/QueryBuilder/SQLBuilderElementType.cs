namespace lanleRa.PelroTec.Engine.QueryBuilder
{

	// ---------------------------------------------
	// SQL Builder data structure

	public enum SQLBuilderElementType {String, Space, NewLinePoint, AddIndent, EndIndent}

}
