/*
 * Writes a conditional expression as If, condition, Then, result, an optional Else branch and a
 * closing EndIf. GetASTFields registers the three branch fields with the shared node code, and
 * BuildSQLDirect emits them in that fixed order.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class SQLExpressionIfExpression : SQLExpressionItem
	{
		public SQLExpressionItem Condition;
		public SQLExpressionItem ThenExpression;
		public SQLExpressionItem ElseExpression;
		
		public SQLExpressionIfExpression(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Condition", Helpers.FieldFlags));
			l.Add(GetType().GetField("ThenExpression", Helpers.FieldFlags));
			l.Add(GetType().GetField("ElseExpression", Helpers.FieldFlags));
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("If");
			builder.Space();
			BuildASTField(Condition, builder, format, true);
			builder.WriteKeyword("Then");
			builder.Space();
			BuildASTField(ThenExpression, builder, format, true);
			// The Else keyword and branch are written only when an else branch exists, so a null
			// ElseExpression gives If … Then … EndIf.
			if (ElseExpression != null)
			{
				builder.WriteKeyword("Else");
				builder.Space();
				BuildASTField(ElseExpression, builder, format, true);
			}
			builder.WriteKeyword("EndIf");
		}
	}
}
