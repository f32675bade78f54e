namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// Represents a Sub Query AST node extender.
	/// </summary>
	public class OracleSQLSubQueryExtender: AstExtender
	{
		/// <summary>
		/// hierarchical query clause means use CONNECT BY, START WITH to query tree hierarchical relationship data
		/// </summary>
		public OracleSQLHierarchicalQueryClause HierarchicalQueryClause;

		/// <summary>
		/// Specify a MODEL clause.
		/// </summary>
		public OracleSQLModelClause ModelClause;

		public OracleSQLSubQueryExtender(BaseSQLContext sqlContext): base(sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("HierarchicalQueryClause"));
			l.Add(GetType().GetField("ModelClause"));
		}
		
		/// <summary>
		/// Replaces the default subquery layout so that CONNECT BY goes after WHERE and before
		/// GROUP BY, and MODEL goes after HAVING and before ORDER BY.
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			var sq=(SQLSubQuerySelectExpression)n;

			sq.BuildSelectList(builder, format);
			sq.BuildFromClause(builder, format);
			sq.BuildWhereClause(builder, format);

			if (HierarchicalQueryClause != null)
			{
				// Each optional clause starts on a new line or after one space, depending on the
				// format.
				if (format.MainPartsFromNewLine)
				{
					builder.NewLine();
				}
				else
				{
					builder.Space(1);
				}
				HierarchicalQueryClause.BuildSQL(builder, format);
			}

			sq.BuildGroupByClause(builder, format);
			sq.BuildHavingClause(builder, format);

			if (ModelClause != null)
			{
				if (format.MainPartsFromNewLine)
				{
					builder.NewLine();
				}
				else
				{
					builder.Space(1);
				}
				ModelClause.BuildSQL(builder, format);
			}

			sq.BuildOrderByClause(builder, format);
		}
	}

	/*
	 * Oracle SQL Reference: FROM_Clause, 18c, Oracle Database
	 */

	/// <summary>
	/// Represents a From Object AST node extender.
	/// </summary>
	public class OracleSQLFromObjectExtender: AstExtender
	{
		/// <summary>
		/// Oracle FROM-clause table Partition
		/// </summary>
		public OracleSQLPartitionClause Partition;
        
		/// <summary>
		/// Oracle FROM-clause Table Sample
		/// </summary>
		public OracleSQLSampleClause Sample;

		public OracleSQLFromObjectExtender(BaseSQLContext sqlContext): base(sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Partition"));
			l.Add(GetType().GetField("Sample"));
		}

		/// <summary>
		/// Partition and sample must come after the object text and before the alias.
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			var obj=(SQLFromObject)n;
			obj.BuildExpression(builder, format);
			
			if (Partition != null)
			{
				builder.Space();
				Partition.BuildSQL(builder, format);
			}

			if (Sample != null)
			{
				builder.Space();
				Sample.BuildSQL(builder, format);
			}

			obj.BuildAlias(builder, format);
		}
	}

	/*
	 * Oracle SQL Reference: FROM Clause, 18c, Oracle Database
	 * */

	/// <summary>
	/// Represents a From Object flat query AST node extender.
	/// </summary>
	public class OracleSQLFromQueryExtender: AstExtender
	{
	    /// <summary>
     	///  With a constraint or a read-only restriction, same as DML operations
	    /// </summary>
	    public OracleSQLSubQueryRestrictionClause SubQueryRestriction;
	    
		public OracleSQLFromQueryExtender(BaseSQLContext sqlContext): base(sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("SubQueryRestriction"));
		}
		
		/// <summary>
		/// The restriction must sit inside the parentheses after the subquery, giving "(subquery
		/// WITH ...) alias".
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			var q=(SQLFromQuery)n;

			builder.WriteSymbol("(");
			
			if (q.SubQuery != null)
			{
				// The subquery is built with the builder's FromSubQueryFormat, not the format
				// passed in; the restriction below uses the passed format.
				q.SubQuery.BuildSQL(builder, builder.FromSubQueryFormat);
			}
			
			if (SubQueryRestriction != null)
			{
				builder.Space();
				SubQueryRestriction.BuildSQL(builder, format);
			}
			
			builder.WriteSymbol(")");

			q.BuildAlias(builder, format);
		}
	}

	/*
	 *  Oracle SQL Reference: SELECT, 18c, Oracle Database
	 */

	/// <summary>
	/// Represents a SELECT statement AST node extender.
	/// </summary>
	public class OracleSQLSelectStatementExtender: AstExtender
	{
	    /// <summary>
	    /// Oracle For Update Clause
	    /// </summary>
	    public OracleSQLForUpdateClause ForUpdate;

	    /// <summary>
	    /// Restriction subquery, same as DML operations
	    /// </summary>
	    public OracleSQLSubQueryRestrictionClause SubQueryRestriction;

		public OracleSQLSelectStatementExtender(BaseSQLContext sqlContext): base (sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("ForUpdate"));
			l.Add(GetType().GetField("SubQueryRestriction"));
		}

		/// <summary>
		/// The base statement text is written first, then FOR UPDATE and finally the restriction
		/// clause, each one starting on a new line or after a space.
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLForNode(n, builder, format);

			if (ForUpdate != null)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine);
				ForUpdate.BuildSQL(builder, format);
			}
            
			if (SubQueryRestriction != null)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine);
				SubQueryRestriction.BuildSQL(builder, format);
			}
		}
	}
}
