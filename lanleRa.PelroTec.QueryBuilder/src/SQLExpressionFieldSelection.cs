/*
 * Renders a member access on an expression. It writes the base output, then a dot and FieldName,
 * or .* when no field name is set, as in t.col versus t.*.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionFieldSelection: SQLExpressionExpressionItem
	{
		public AstToken FieldName;

		public SQLExpressionFieldSelection(BaseSQLContext sqlContext): base(sqlContext) 
		{
		}

		public SQLExpressionFieldSelection(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionFieldSelection).GetField("FieldName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect(builder, format);
			if (this.FieldName != null)
			{
				builder.WriteSymbol(".");
				this.FieldName.BuildSQL(builder, format);
			}
			else
			{
				// A null FieldName means all fields are selected, so the dot and star are written
				// as one symbol.
				builder.WriteSymbol(".*");
			}
		}
	}
}
