/*
 * Renders two Oracle-specific AST nodes as SQL text: a WITH READ ONLY or WITH CHECK OPTION
 * restriction written after a subquery, and a full-text FROM source written as a function call.
 * Each node reports its child-node fields through GetASTFields, copies its remaining plain values
 * in Assign after the base copy, and writes its text through SQLBuilder calls in a fixed order.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	/*
	 * Oracle SQL Reference 18c, Oracle Database
	 */

	/// <summary>
	/// Oracle Subquery Restriction for DML operations
	/// </summary>
	public class OracleSQLSubQueryRestrictionClause: AstNode
	{
	    /// <summary>
	    /// Restriction Type
	    /// </summary>
	    public OracleSQLSubQueryRestrictionType RestrictionType;
	    
	    /// <summary>
	    /// Constraint name
	    /// </summary>
	    public SQLExpressionItem Constraint;

		public OracleSQLSubQueryRestrictionClause(BaseSQLContext sqlContext): base(sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			// Only Constraint is listed as a child node, so RestrictionType, a plain enum value,
			// has to be copied in Assign.
			l.Add(GetType().GetField("Constraint"));
		}
		
		public override void Assign(object source)
		{
			base.Assign(source);
			
			var item=source as OracleSQLSubQueryRestrictionClause;
			if (item != null)
			{
				RestrictionType=item.RestrictionType;
			}
		}        

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("With");
			builder.Space();

			// A RestrictionType that matches neither case leaves the output as just the WITH
			// keyword and a space.
			switch (RestrictionType)
			{
				case OracleSQLSubQueryRestrictionType.WithReadOnly:
					builder.WriteKeyword("Read");
					builder.Space();
					builder.WriteKeyword("Only");
					break;

				case OracleSQLSubQueryRestrictionType.WithCheckOption:
					builder.WriteKeyword("Check");
					builder.Space();
					builder.WriteKeyword("Option");

					// The constraint name is written only under CHECK OPTION, so under READ ONLY a
					// set Constraint produces no text.
					if (Constraint != null)
					{
						builder.Space();
						builder.WriteKeyword("Constraint");
						builder.Space();
						Constraint.BuildSQL(builder, format);
					}
					break;
			}
		}
	}

	/// <summary>
	/// Oracle FROM-clause Table FullText Query
	/// </summary>
	public class OracleSQLFromFullTextQuery: SQLFromObject
	{
	    /// <summary>
	    /// FullText query functionName SCORE or CTXCAT
	    /// </summary>
	    public string FuncName;	    
	    
	    /// <summary>
	    /// Score function column or CATSEARCH function column
	    /// </summary>
	    public SQLObjectColumn FromCol;

	    /// <summary>
	    /// catsearch_query
	    /// </summary>
	    public string What;

	    /// <summary>
	    /// CountSpecified flag
	    /// </summary>
	    public bool CountSpecified;
	    
	    /// <summary>
	    /// Count value
	    /// </summary>
	    public int Count;
	    
		public OracleSQLFromFullTextQuery(BaseSQLContext sqlContext): base(sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("FromCol"));
		}
		
		public override void Assign(object source)
		{
			base.Assign(source);
			
			var f=source as OracleSQLFromFullTextQuery;
			if (f != null)
			{
				FuncName=f.FuncName;
				What=f.What;
				CountSpecified=f.CountSpecified;
				Count=f.Count;
			}
		}        

		public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// FuncName is written as a keyword with no null check.
			builder.WriteKeyword(FuncName);
			builder.WriteSymbol("(");

			// The output has the argument order FromObj, then FromCol or *, then What, then the
			// optional Count; for example, a null FromCol with Count 5 specified gives
			// FuncName(FromObj,*,What,5).
			FromObj.BuildSQL(builder, format);
			
			builder.WriteSymbol(",");
			if (FromCol != null)
			{
				FromCol.BuildSQL(builder, format);
			}
			else
			{
				// A null FromCol is written as * so that the second argument position is always
				// filled.
				builder.WriteSymbol("*");
			}

			builder.WriteSymbol(",");
			builder.WriteString(What);
			
			// Count is appended only when CountSpecified is true, so a Count of 0 alone adds no
			// argument.
			if (CountSpecified)
			{
				builder.WriteSymbol(",");
				builder.WriteSymbol(Count.ToString());
			}

			builder.WriteSymbol(")");
		}
	}
}
