namespace lanleRa.PelroTec.QueryBuilder
{
	public class SQLExpressionOperation : SQLExpressionExpressionItem
	{
		public SQLExpressionOperation(BaseSQLContext sqlContext) : base(sqlContext){}
		public SQLExpressionOperation(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression){}
		/// <summary>
		/// Removes left part of this expression if it is equal to e.
		/// </summary>
		public override void RemoveLExpression(SQLExpressionItem e)
		{
			if(Helpers.IsExpressionsEqual(LExpression, e))
				LExpression = null;
		}
		/// <summary>
		/// Restores left part of this expression to e if it is not assigned.
		/// </summary>
		public override void RestoreLExpression(SQLExpressionItem e)
		{
			// Only fills an empty left part; an assigned one is kept. The stored value is a clone
			// bound to this SQLContext, not e itself.
			if(LExpression == null)
				LExpression = e.Clone(SQLContext);
		}
		/// <summary>
		/// Returns this expression object. ei receives its left part.
		/// </summary>
		public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			// ei may be null after RemoveLExpression has run.
			ei = LExpression;
			return this;
		}
	}
}
