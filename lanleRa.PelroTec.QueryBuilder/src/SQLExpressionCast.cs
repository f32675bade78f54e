/*
 * Three node types render a type conversion. SQLExpressionTypeCast holds the target type and
 * registers it as an AST field. Its two subclasses write it either as a Cast(... As type) call or
 * in the :: operator form, and both emit CastToType through BuildASTField.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionTypeCast: SQLExpressionOperation
	{		
		public SQLType CastToType;

		public SQLExpressionTypeCast(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionTypeCast(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			// The name string must match the field exactly; otherwise GetField returns null.
			l.Add(typeof(SQLExpressionTypeCast).GetField("CastToType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
		}
	}

	public class SQLExpressionCast: SQLExpressionTypeCast
	{
		public SQLExpressionCast(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionCast(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Cast");
			builder.WriteSymbol("(");
			// The operand goes between the opening parenthesis and As, giving Cast(<operand> As
			// <type>).
			base.BuildSQLDirect(builder, format);
			builder.Space();
			builder.WriteKeyword("As");
			builder.Space();
			BuildASTField(this.CastToType, builder, format);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionCastOperator: SQLExpressionTypeCast
	{
		public SQLExpressionCastOperator(BaseSQLContext sqlContext): base(sqlContext)
		{
		}

		public SQLExpressionCastOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression): base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			BuildSQLExpression(builder, format);			
			// No spaces are written around ::, giving <operand>::<type>.
			builder.WriteSymbol("::");
			BuildASTField(this.CastToType, builder, format);
		}
	}

}	
