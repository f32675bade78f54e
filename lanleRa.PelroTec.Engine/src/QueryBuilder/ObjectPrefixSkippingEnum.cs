namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	// how should the SQLBuilder skip the sub-objects (object's prefix: TABLE: DB.TABLE, COLUMN: DB.TABLE.COLUMN)

	public enum ObjectPrefixSkippingEnum
	{
		/// <summary>
		/// Declared order gives SkipAll the value 0, so it is what a default-initialised field
		/// holds.
		/// </summary>
		SkipAll,
		SkipDatabase,
		SkipNothing,
		SkipObject
	}
}
