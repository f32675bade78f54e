namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	// what kind of grouping should we use in the object tree
	public enum ObjectsGroupingType
	{
		/// <summary>
		/// None is 0 and therefore the default; each other name lists the tree levels from
		/// outermost to innermost.
		/// </summary>
		None, Database, Type, DatabaseSchema, DatabaseType, TypeDatabase, DatabaseSchemaType, DatabaseTypeSchema, TypeDatabaseSchema 
	}
}
