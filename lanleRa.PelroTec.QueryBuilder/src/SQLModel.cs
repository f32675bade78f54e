namespace lanleRa.PelroTec.QueryBuilder
{
	/*
	 * Oracle SQL Reference: SELECT, 18c, Oracle Database
	 */

	/// <summary>
	/// The MODEL clause is Oracle-specific extension to SQL. It optionally defines named dimensional arrays, which can be referenced in expressions.
	/// </summary>
	public class OracleSQLModelMain : AstNode
	{
		// Optional

		/// <summary>
		/// MODEL clause name
		/// </summary>
		public AstTokenIdentifier Name;

		// Required

		/// <summary>
		/// MODEL column clauses
		/// </summary>
		public OracleSQLModelColumnClauses ColumnClauses;
        
		// Optional

		/// <summary>
		/// In the cell_reference_options clause, you can specify the following options to be used with cell references.
		/// </summary>
		public OracleSQLModelCellReferenceOptions CellReferenceOptions;

		// Required

		/// <summary>
		/// In the rules_clause, you specify the optional qualifiers UPDATE and UPSERT, followed by a series of formulas. Each formula assigns a value to an object on the left side, which here is called a cell reference. The right side contains expressions and array aggregates.
		/// </summary>
		public OracleSQLModelRulesClause RulesClause;

		public OracleSQLModelMain(BaseSQLContext sqlContext): base(sqlContext)
		{}

		/// <summary>
		/// Registers the child nodes held by reference; scalar members are copied in Assign
		/// instead, so a new node field must go in one place or the other.
		/// </summary>
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Name"));
			l.Add(GetType().GetField("ColumnClauses"));
			l.Add(GetType().GetField("CellReferenceOptions"));
			l.Add(GetType().GetField("RulesClause"));
		}

		/// <summary>
		/// Writes the optional MAIN name, then the column clauses, the optional cell reference
		/// options and the rules clause, in that fixed order.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if (Name != null)
			{
				builder.WriteKeyword("MAIN");
				// Space(3) is used around the name here, while the other clauses in this file use
				// Space().
				builder.Space(3);
				Name.BuildSQL(builder, format);
				builder.Space(3);
			}

			// The last argument of BuildASTField differs between ColumnClauses (true) and
			// RulesClause (false); keep each as written when reordering.
			BuildASTField(ColumnClauses, builder, format, true);

			if (CellReferenceOptions != null)
			{
				CellReferenceOptions.BuildSQL(builder, format);
				builder.Space(3);
			}            

			BuildASTField(RulesClause, builder, format, false);
		}
	}

	/// <summary>
	/// Return Rows Clause
	/// </summary>
	public class OracleSQLModelReturnRowsClause : AstNode
	{
		/// <summary>
		/// Return Rows
		/// </summary>
		public OracleReturnRowsType ReturnRows;

		public OracleSQLModelReturnRowsClause(BaseSQLContext sqlContext): base(sqlContext)
		{}

		/// <summary>
		/// ReturnRows is an enum and is not listed as an AST field, so it is carried over only by
		/// this copy.
		/// </summary>
		public override void Assign(object source)
		{
			base.Assign(source);
			var clause=source as OracleSQLModelReturnRowsClause;
			if (clause != null)
			{
				ReturnRows=clause.ReturnRows;
			}
		}	            

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Return");
			builder.Space();
			// An enum value other than All or Updated writes nothing between the keywords, which
			// gives "Return  Rows".
			switch (ReturnRows)
			{
				case OracleReturnRowsType.All:
					builder.WriteKeyword("All");
					break;
				case OracleReturnRowsType.Updated:
					builder.WriteKeyword("Updated");
					break;
			}
			builder.Space();
			builder.WriteKeyword("Rows");
		}
	}

	/// <summary>
	/// Model Clause
	/// </summary>
	public class OracleSQLModelClause : AstNodeWithList
	{
		/// <summary>
		/// In the cell_reference_options clause, you can specify the following options to be used with cell references.
		/// </summary>
		public OracleSQLModelCellReferenceOptions CellReferenceOptions;

		/// <summary>
		/// Specify whether to return all rows or only updated rows.
		/// </summary>
		public OracleSQLModelReturnRowsClause ReturnRows;

		/// <summary>
		/// MODEL clause name
		/// </summary>
		public OracleSQLModelMain MainModel;

		public OracleSQLModelClause(BaseSQLContext sqlContext): base(sqlContext)
		{}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("CellReferenceOptions"));
			l.Add(GetType().GetField("ReturnRows"));
			l.Add(GetType().GetField("MainModel"));
		}

		/// <summary>
		/// Writes MODEL, then the cell reference options, the return rows clause, each list item in
		/// order and finally the main model.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Model");
			builder.Space();
			BuildASTField(CellReferenceOptions, builder, format, true);
			BuildASTField(ReturnRows, builder, format, true);

			// Count is read once before the loop; items added while building would not be written.
			var count=Count;
			for (var i=0; i < count; i++)
			{
				BuildASTField(this[i], builder, format, true);
			}

			BuildASTField(MainModel, builder, format);
		}
	}

	/*
	 * Oracle SQL Reference: FROM Clause, 18c, Oracle Database
	 */

	/// <summary>
	/// Oracle FROM-clause table Only
	/// </summary>
	/// <remarks>
	/// The ONLY keyword causes Oracle Database to return data only from the superclass, excluding subclass data. If you omit the ONLY keyword, then the statement returns data from any subclasses as well as the superclass.
	/// </remarks>
	public class OracleSQLFromObjectOnly : SQLFromObject
	{
		public OracleSQLFromObjectOnly(BaseSQLContext sqlContext): base(sqlContext)
		{}

		/// <summary>
		/// Wraps the base object text as ONLY(...), with no space before the parenthesis.
		/// </summary>
		public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Only");
			builder.WriteSymbol("(");
			base.BuildExpression(builder, format);
			builder.WriteSymbol(")");
		}
	}

	/// <summary>
	/// Specify a partition type.
	/// </summary>
	public class OracleSQLPartitionClause : AstNode
	{
		/// <summary>
		/// Specify a partition type.
		/// </summary>
		public OraclePartitionType PartitionType;

		/// <summary>
		/// Search partition name 
		/// </summary>
		public AstTokenIdentifier Partition;

		public OracleSQLPartitionClause(BaseSQLContext sqlContext): base(sqlContext)
		{}

		/// <summary>
		/// PartitionType is an enum and is copied in Assign rather than listed here.
		/// </summary>
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Partition"));
		}

		public override void Assign(object source)
		{
			base.Assign(source);
			var sample=source as OracleSQLPartitionClause;
			if (sample != null)
			{
				PartitionType=sample.PartitionType;
			}
		}        

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// With any other PartitionType no keyword is written and only "(name)" is emitted.
			switch (PartitionType)
			{
				case OraclePartitionType.Partition:
					builder.WriteKeyword("Partition");
					break;
				case OraclePartitionType.SubPartition:
					builder.WriteKeyword("SubPartition");
					break;
			}
			
			builder.WriteSymbol("(");
			BuildASTField(Partition, builder, format);
			builder.WriteSymbol(")");
		}
	}
    
	/// <summary>
	/// Specify a sample operating numbers.
	/// </summary>
	public class OracleSQLSampleClause : AstNode
	{   
		/// <summary>
		/// sample operating numbers flag
		/// </summary>
		public bool Block;

		/// <summary>
		/// sample rates
		/// </summary>
		public string Percent;

		/// <summary>
		/// seed is positive integer that controls the set of blocks returned by SAMPLE BLOCK
		/// </summary>
		public string Seed;

		public OracleSQLSampleClause(BaseSQLContext sqlContext): base(sqlContext)
		{}

		/// <summary>
		/// All three members are plain values, so nothing is registered in GetASTFields and the
		/// copy here is the only way they reach a clone.
		/// </summary>
		public override void Assign(object source)
		{
			base.Assign(source);
			var sample=source as OracleSQLSampleClause;
			if (sample != null)
			{
				Block=sample.Block;
				Percent=sample.Percent;
				Seed=sample.Seed;
			}
		}        
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Sample");
			if (Block)
			{
				builder.Space();
				builder.WriteKeyword("Block");
			}
			
			builder.Space();

			builder.WriteSymbol("(");			
			// Percent is written as given, so a null or empty string still produces the
			// parentheses.
			builder.WriteNumber(Percent);
			builder.WriteSymbol(")");

			// The SEED part is emitted only for a non-empty Seed; an empty string counts as
			// absent.
			if (!string.IsNullOrEmpty(Seed))
			{
				builder.Space();
				builder.WriteKeyword("Seed");

				builder.Space();
				builder.WriteSymbol("(");			
				builder.WriteNumber(Seed);
				builder.WriteSymbol(")");
			}
		}
	}

    /*
     * Oracle SQL Reference: FROM_Clause, 18c, Oracle Database
     */

	/// <summary>
	/// Oracle FROM Table Clause Collection 
	/// </summary>
	public class OracleSQLFromCollection: SQLFromSource
	{
		/// <summary>
		///  Calls a table function to create a collection from the specified column. If the column is of abstract type, then it must reference a concrete subtype. This function must take and return values of type expr
		/// </summary>
		public SQLExpressionItem Expression;

		public OracleSQLFromCollection(BaseSQLContext sqlContext): base(sqlContext)
		{}
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(GetType().GetField("Expression"));
		}

		/// <summary>
		/// An empty TABLE() is written when Expression is null.
		/// </summary>
		public override void BuildExpression(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Table");
			builder.WriteSymbol("(");
			if (Expression != null)
			{
				Expression.BuildSQL(builder, format);
			}
			builder.WriteSymbol(")");
		}
	}
}
