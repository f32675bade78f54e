/*
 * Adds SQLite-only SQL output to the query tree. It defines a COLLATE node plus two extenders,
 * which the SQLite syntax provider attaches to sub-select and order-by nodes. Each class registers
 * its extra field by name through reflection in GetASTFields, so that string must match the field
 * name exactly.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLiteCollate : AstNode
	{
		
		public AstTokenIdentifier Collation;
		
		public SQLiteCollate(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Collation"));
		}
		
		/// <summary>
		/// Writes the keyword, one space, then the collation identifier.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Collate");
			builder.Space();
			BuildASTField(Collation, builder, format);
		}
		
	}
	
	public class SQLiteSubSelectStatementExtender : AstExtender
	{
		
		public SQLLimit Limit;
		
		public SQLiteSubSelectStatementExtender(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Limit"));
		}
		
		/// <summary>
		/// The extended node writes its own SQL first. The optional LIMIT follows, either on a new
		/// line or after a space, as the format's NewLineAfterPartKeywords setting decides.
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			n.BuildSQLDirect(builder, format);
			if (Limit != null)
			{
				builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
				Limit.BuildSQL(builder, format);
			}
		}
		
	}
	
	public class SQLOrderByItemExtender : AstExtender
	{
		
		public SQLiteCollate Collate;
		
		public SQLOrderByItemExtender(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Collate"));
		}
		
		/// <summary>
		/// Rebuilds the item itself so that the COLLATE clause lands between the expression and
		/// whatever BuildSortOrder writes. A missing expression is simply skipped.
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			SQLOrderByItem obi = (SQLOrderByItem)n;
			if (obi.Expression != null)
			{
				obi.Expression.BuildSQL(builder, format);
			}
			if (Collate != null)
			{
				builder.Space();
				Collate.BuildSQL(builder, format);
			}
			obi.BuildSortOrder(builder, format);
		}
	}
}
