/*
 * Holds MySQL-specific syntax tree nodes and extenders that write their parts of a SELECT through
 * an SQLBuilder. The INTO OUTFILE and INTO DUMPFILE nodes write the file target. The extenders
 * wrap a node's own output: the subquery extender writes the whole SELECT with MySQL options and
 * trailing clauses, and the others add WITH ROLLUP, a character set and a collation. Each class
 * copies plain fields in Assign and registers child nodes by name in GetASTFields.
 */
#region Using directives
using System;
using System.Reflection ;
#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
	public class MySQLSelectIntoOutfile : MySQLSelectIntoFile
	{
		public AstTokenString FieldsTerminatedBy;
		public bool FieldsEnclosedByOptionally;
		public AstTokenString FieldsEnclosedBy;
		public AstTokenString FieldsEscapedBy;
		public AstTokenString LinesStartingBy;
		public AstTokenString LinesTerminatedBy;

		public MySQLSelectIntoOutfile(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		/// <summary>
		/// Only the bool is copied here; the token members are the ones registered in GetASTFields.
		/// </summary>
		public override void Assign(Object source)
		{
			base.Assign(source) ;

			if(source is MySQLSelectIntoOutfile)
			{
				FieldsEnclosedByOptionally = ((MySQLSelectIntoOutfile)source).FieldsEnclosedByOptionally ;
			}
		}

		/// <summary>
		/// The fields are found by name through reflection, so each string must match a declared
		/// field name or GetField adds null.
		/// </summary>
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields (l);

			l.Add(GetType ().GetField ("FieldsTerminatedBy", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("FieldsEnclosedBy", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("FieldsEscapedBy", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("LinesStartingBy", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("LinesTerminatedBy", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat	format) 
		{
			builder.Space() ;

			builder.WriteKeyword("Into") ;
			builder.Space() ;
			builder.WriteKeyword("Outfile") ;
			builder.Space() ;

			builder.AddIndent(format.IndentInPart) ;
			BuildASTField(FileName, builder, format, false) ;

			// The Fields keyword is written once when any of the three options is set. Example:
			// only FieldsEscapedBy set gives "Fields Escaped By" and its token.
			if((FieldsTerminatedBy != null) || (FieldsEnclosedBy != null) || (FieldsEscapedBy != null))
			{
				builder.Space() ;
				builder.WriteKeyword("Fields") ;
				if(FieldsTerminatedBy != null)
				{
					builder.Space() ;
					builder.WriteKeyword("Terminated") ;
					builder.Space() ;
					builder.WriteKeyword("By") ;
					builder.Space() ;
					FieldsTerminatedBy.BuildSQL(builder, format) ;
				}
				if(FieldsEnclosedBy != null)
				{
					// Optionally is written only together with Enclosed By; the flag alone writes
					// nothing.
					if(FieldsEnclosedByOptionally)
					{
						builder.Space() ;
						builder.WriteKeyword("Optionally") ;
					}
					builder.Space() ;
					builder.WriteKeyword("Enclosed") ;
					builder.Space() ;
					builder.WriteKeyword("By") ;
					builder.Space() ;
					FieldsEnclosedBy.BuildSQL(builder, format) ;
				}
				if(FieldsEscapedBy != null)
				{
					builder.Space() ;
					builder.WriteKeyword("Escaped") ;
					builder.Space() ;
					builder.WriteKeyword("By") ;
					builder.Space() ;
					FieldsEscapedBy.BuildSQL(builder, format) ;
				}
			}

			// Lines follows the Fields part, with Starting By before Terminated By.
			if((LinesStartingBy != null) || (LinesTerminatedBy != null))
			{
				builder.Space() ;
				builder.WriteKeyword("Lines") ;
				if(LinesStartingBy != null)
				{
					builder.Space() ;
					builder.WriteKeyword("Starting") ;
					builder.Space() ;
					builder.WriteKeyword("By") ;
					builder.Space() ;
					LinesStartingBy.BuildSQL(builder, format) ;
				}
				if(LinesTerminatedBy != null)
				{
					builder.Space() ;
					builder.WriteKeyword("Terminated") ;
					builder.Space() ;
					builder.WriteKeyword("By") ;
					builder.Space() ;
					LinesTerminatedBy.BuildSQL(builder, format) ;
				}
			}
			// Closes the indent opened before the file name, for every combination of options.
			builder.EndIndent() ;
		}
	}

	/// <summary>
	/// Writes only the file target; unlike INTO OUTFILE it has no Fields or Lines options.
	/// </summary>
	public class MySQLSelectIntoDumpFile : MySQLSelectIntoFile
	{
		public MySQLSelectIntoDumpFile(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat	format) 
		{
			builder.Space() ;

			builder.WriteKeyword("Into") ;
			builder.Space() ;
			builder.WriteKeyword("Dumpfile") ;
			builder.Space() ;

			builder.AddIndent(format.IndentInPart) ;
			BuildASTField(FileName, builder, format, false) ;
			builder.EndIndent() ;
		}
	}

	public class MySQLSubQuerySelectExpressionExtender : AstExtender
	{
		public MySQLSubQuerySelectOption Options;
		public MySQLSelectIntoFile IntoFile;
		public SQLLimit Limit;
		public SQLFunction Proc;
		public MySQLSubQueryLockMode Lock;

		public MySQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		/// <summary>
		/// Only the node-valued members are registered; Options and Lock are enum values copied in
		/// Assign.
		/// </summary>
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields (l);

			l.Add(GetType ().GetField ("IntoFile", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("Limit", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("Proc", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
		}

		public override void Assign(Object source)
		{
			base.Assign (source) ;

			if(source is MySQLSubQuerySelectExpressionExtender)
			{
				Options = ((MySQLSubQuerySelectExpressionExtender)source).Options ;
				Lock = ((MySQLSubQuerySelectExpressionExtender)source).Lock ;
			}
		}

		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			// The node must be an SQLSubQuerySelectExpression, otherwise the cast throws.
			SQLSubQuerySelectExpression d = (SQLSubQuerySelectExpression)n ;

			builder.WriteKeyword("Select") ;
			builder.AddIndent(format.IndentInPart) ;
			if(d.SelectMode != null)
			{
				builder.Space() ;
				d.SelectMode.BuildSQL(builder, format) ;
			}

			// Each option flag whose bits are all set in Options is written, in the order
			// Enum.GetValues returns them.
			foreach(MySQLSubQuerySelectOption e in Enum.GetValues(typeof(MySQLSubQuerySelectOption)))
			{
				if((this.Options & e) == e)
				{
					builder.Space() ;
					switch(e)
					{
						case MySQLSubQuerySelectOption.HighPriority: builder.WriteKeyword("High_Priority") ; break ;
						case MySQLSubQuerySelectOption.StraightJoin: builder.WriteKeyword("Straight_Join") ; break ;
						case MySQLSubQuerySelectOption.SQLSmallResult: builder.WriteKeyword("SQL_Small_Result") ; break ;
						case MySQLSubQuerySelectOption.SQLBigResult: builder.WriteKeyword("SQL_Big_Result") ; break ;
						case MySQLSubQuerySelectOption.SQLBufferResult: builder.WriteKeyword("SQL_Buffer_Result") ; break ;
						case MySQLSubQuerySelectOption.SQLCache: builder.WriteKeyword("SQL_Cache") ; break ;
						case MySQLSubQuerySelectOption.SQLNoCache: builder.WriteKeyword("SQL_No_Cache") ; break ;
						case MySQLSubQuerySelectOption.SQLCalcFoundRows: builder.WriteKeyword("SQL_Calc_Found_Rows") ; break ;
					}
				}
			}

			if(format.NewLineAfterPartKeywords)
			{
				builder.NewLine() ;
			}

			// The indent opened after Select covers the mode, options and select list, and closes
			// before INTO.
			d.BuildSelectListItems(builder, format) ;
			builder.EndIndent() ;

			// INTO comes between the select list and FROM. Limit, Procedure and lock come after
			// ORDER BY, in that order.
			BuildIntoFile(builder, format) ;
			d.BuildFromClause(builder, format) ;
			d.BuildWhereClause(builder, format) ;
			d.BuildGroupByClause(builder, format) ;
			d.BuildHavingClause(builder, format) ;
			d.BuildOrderByClause(builder, format) ;
			BuildLimit(builder, format) ;
			BuildProc(builder, format) ;
			BuildLock(builder, format) ;
		}

		/// <summary>
		/// A null Limit, IntoFile or Proc means that clause is left out.
		/// </summary>
		public void BuildLimit(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if(Limit != null)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine) ;
				Limit.BuildSQL(builder, format) ;
			}
		}

		public void BuildIntoFile(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if(IntoFile != null)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine, 1) ;
				IntoFile.BuildSQL(builder, format) ;
			}
		}

		public void BuildProc(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if(Proc != null)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine) ;
				builder.WriteKeyword("Procedure");
				builder.Space() ;
				builder.AddIndent(format.IndentInPart);
				Proc.BuildSQL(builder, format) ;
				builder.EndIndent() ;
			}
		}

		/// <summary>
		/// None writes nothing. ForUpdate gives "For Update" and LockInShare gives "Lock In Share
		/// Mode".
		/// </summary>
		public void BuildLock(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if(this.Lock != MySQLSubQueryLockMode.None)
			{
				builder.NewLineOrSpace(format.MainPartsFromNewLine, 1) ;
				builder.AddIndent(format.IndentInPart);
				if(Lock == MySQLSubQueryLockMode.ForUpdate)
				{
					builder.WriteKeyword("For") ;
					builder.Space() ;
					builder.WriteKeyword("Update") ;
				}
				else if(Lock == MySQLSubQueryLockMode.LockInShare)
				{
					builder.WriteKeyword("Lock") ;
					builder.Space() ;
					builder.WriteKeyword("In") ;
					builder.Space() ;
					builder.WriteKeyword("Share") ;
					builder.Space() ;
					builder.WriteKeyword("Mode") ;
				}
				builder.EndIndent() ;
			}
		}
	}

	/// <summary>
	/// Adds WITH ROLLUP after the node's own GROUP BY output when WithRollup is set.
	/// </summary>
	public class MySQLGroupByListExtender : AstExtender
	{
		public bool WithRollup ;

		public MySQLGroupByListExtender(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		public override void Assign(Object source)
		{
			base.Assign (source) ;

			if(source is MySQLGroupByListExtender)
			{
				WithRollup = ((MySQLGroupByListExtender)source).WithRollup ;
			}
		}

		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{			
			n.BuildSQLDirect(builder, format) ;

			if(WithRollup)
			{
				builder.Space() ;
				builder.WriteKeyword("With");
				builder.Space() ;
				builder.WriteKeyword("Rollup");
			}
		}
	}

	public class MySQLastTokenStringExtender : AstExtender
	{
		public AstTokenIdentifier Charset ;
		public AstTokenIdentifier Collation ;

		public MySQLastTokenStringExtender(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields (l);

			l.Add(GetType ().GetField ("Charset", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
			l.Add(GetType ().GetField ("Collation", BindingFlags.Instance | BindingFlags.NonPublic  | BindingFlags.Public)) ;
		}

		/// <summary>
		/// Charset goes before the string through BuildASTField. Collation is checked here and
		/// written after it as "Collate &lt;name&gt;".
		/// </summary>
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
		{			
			BuildASTField (Charset, builder, format, false) ;

			n.BuildSQLDirect(builder, format) ;

			if(Collation != null)
			{
				builder.Space() ;
				builder.WriteKeyword("Collate") ;
				builder.Space() ;
				Collation.BuildSQL(builder, format) ;
			}
		}
	}

}
