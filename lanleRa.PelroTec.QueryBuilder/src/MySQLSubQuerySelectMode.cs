namespace lanleRa.PelroTec.QueryBuilder {
	/// <summary>
	/// Represents a select mode of a subquery.
	/// </summary>
	public class SQLSubQuerySelectMode : AstNode {
		/// <summary>
		/// Constructs a select mode object.
		/// </summary>
		/// <param name="sqlContext">SQL context for the AST object.</param>
		public SQLSubQuerySelectMode(BaseSQLContext sqlContext)
			: base(sqlContext) {
		}
	}


	/// <summary>
	/// Represents distinctrow mode.
	/// </summary>
	public class MySQLSubQuerySelectModeDistinctRow : SQLSubQuerySelectMode {
		/// <summary>
		/// Constructs a distinctrow mode object.
		/// </summary>
		/// <param name="sqlContext">SQL context for the AST object.</param>
		public MySQLSubQuerySelectModeDistinctRow(BaseSQLContext sqlContext)
			: base(sqlContext) {
		}


		/// <summary>
		/// Sends information about each data member to the SQL writer.
		/// </summary>
		/// <param name="builder">The SQL writer object that gets information about each data member.</param>
		/// <param name="format">Hints about how the query should be written.</param>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
			// The leading space separates the keyword from the preceding SELECT text, because the
			// builder does not insert one itself.
			builder.Space();
			builder.WriteKeyword("DistinctRow");
		}
	}
}
