namespace lanleRa.PelroTec.QueryBuilder {
	/// <summary>
	/// Retrieves metadata objects from named query.
	/// </summary>
	public class MySQLMetadataObjectFetcherFromQuery : MetadataObjectFetcherFromQuery {
		// Constructors and destructors.
		/// <summary>
		/// Constructor.
		/// </summary>
		public MySQLMetadataObjectFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext) {}


		#region Functions.
		/// <summary>
		/// Resets the object to it's initial state.
		/// </summary>
		public override void Init() {
			base.Init();
			// The object name is read from the first column of the named query's result. base.Init
			// runs first so that this setting is not overwritten.
			NameField = 0;
		}
		#endregion
	}	//MySQLMetadataObjectFetcherFromQuery
}	//lanleRa.PelroTec.QueryBuilder
