/*
 * Adds MySQL-only text around generic AST nodes while SQL is written. One extender appends a
 * rollup modifier after a GROUP BY list. The other surrounds a string token with an optional
 * character set before it and a collation after it. Both let the node write itself through
 * BuildSQLDirect and add only their own keywords around that output.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	// --------------------------------------------------
	// MySQLGroupByListExtender
	// --------------------------------------------------
	public class MySQLGroupByListExtender : AstExtender
	{
		#region Variables
		/// <summary>
		/// When true, BuildSQLForNode writes " With Rollup" after the grouping list, and Assign
		/// copies the flag so cloned nodes keep the modifier.
		/// </summary>
		public bool WithRollup = false;
		#endregion

		#region Constructors
		public MySQLGroupByListExtender(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		public override void Assign(object source)
		{
			base.Assign(source);
			if (source is MySQLGroupByListExtender)
				WithRollup = ((MySQLGroupByListExtender)source).WithRollup;
		}

		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			n.BuildSQLDirect(builder, format);
			if (WithRollup)
			{
				builder.Space();
				builder.WriteKeyword("With"); builder.Space(); builder.WriteKeyword("Rollup");
			}
		}
		#endregion
	}

	// --------------------------------------------------
	// MySQLastTokenStringExtender
	// --------------------------------------------------
	public class MySQLastTokenStringExtender : AstExtender
	{
		#region Variables
		public AstTokenIdentifier Charset = null;
		public AstTokenIdentifier Collation = null;
		#endregion

		#region Constructors
		public MySQLastTokenStringExtender(BaseSQLContext sqlContext)
			: base(sqlContext)
		{
		}
		#endregion

		#region Methods
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);

			l.Add(GetType().GetField("Charset", Helpers.FieldFlags));
			l.Add(GetType().GetField("Collation", Helpers.FieldFlags));
		}

		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// Charset goes before the string text and Collation after it, so a string with both
			// becomes the charset token, the literal, then " Collate" and the collation name.
			BuildASTField(Charset, builder, format, false);
			n.BuildSQLDirect(builder, format);
			if (Collation != null)
			{
				builder.Space();
				builder.WriteKeyword("Collate");
				builder.Space();
				Collation.BuildSQL(builder, format);
			}
		}
		#endregion
	}
}
