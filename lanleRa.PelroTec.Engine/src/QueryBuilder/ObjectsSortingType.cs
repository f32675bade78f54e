namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	// how the objects should be sorted in the object's tree

	public enum ObjectsSortingType
	{
		/// <summary>
		/// Name is 0, so an unset sorting field sorts by name rather than falling to None.
		/// </summary>
		Name,
		TypeName,
		SchemaTypeName,
		None		
	}
}
