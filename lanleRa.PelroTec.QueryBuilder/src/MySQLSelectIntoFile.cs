using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder {
	/// <summary>
	/// Represents Select Into File.
	/// </summary>
	public class MySQLSelectIntoFile : AstNode {
		/// <summary>
		/// Target file name.
		/// </summary>
		public AstTokenString FileName;


		/// <summary>
		/// Constructs a Select Into File object.
		/// </summary>
		/// <param name="sqlContext">SQL context for the AST object.</param>
		public MySQLSelectIntoFile(BaseSQLContext sqlContext)
			: base(sqlContext) {
		}


		/// <summary>
		/// Returns list of fields including derived classes' fields.
		/// </summary>
		/// <param name="l">List where the fields infos will be added</param>
		protected override void GetASTFields(AstFieldList l) {
			base.GetASTFields(l);
			// The field is looked up by its name string, so renaming FileName without updating
			// this literal makes GetField return null, and the field is not listed.
			l.Add(GetType().GetField("FileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
		}
	}
}
