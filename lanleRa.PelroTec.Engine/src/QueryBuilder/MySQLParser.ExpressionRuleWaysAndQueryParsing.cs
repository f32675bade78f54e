/*
 * Turns a MySQL SELECT token stream into a tree of SQL* nodes by recursive descent. Each rule
 * method reads the next branch choice from GetWayNode().Data and calls Get() to consume a token,
 * then reads that token's text from t.val, so the calls must run in grammar order. Expressions go
 * down one precedence chain: expression, expressionAnd, expressionNot, expressionLogicalTerm,
 * expressionAdd, expressionFactor, expressionUnary, expressionTerm. Every node is built on the
 * shared SQLContext, and every switch throws System.Exception("Inadmissible value.") when Data
 * falls outside its cases. The *WayCalc methods follow the same rules over a WayPointList, passing
 * one ends list through each step in rule order.
 */
using System;
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
internal partial class MySQLParser: BaseParser {
	/// <summary>
	/// Same shape as expressionsList: one expression step, then Iter10 for any further list items.
	/// </summary>
	public void expressionsListWayCalc(WayPointList ends)
	{
		expressionWayCalc(ends);
		Iter10(ends);
	}
	
	/// <summary>
	/// Same shape as expressionAnd: one expressionNot step, then Iter11 for the repeated part.
	/// </summary>
	public void expressionAndWayCalc(WayPointList ends)
	{
		expressionNotWayCalc(ends);
		Iter11(ends);
	}
	
	public void expressionNotWayCalc(WayPointList ends)
	{
		Alt21(ends);
	}
	
	public void expressionLogicalTermWayCalc(WayPointList ends)
	{
		Alt22(ends);
	}
	
	/// <summary>
	/// Same shape as expressionAdd: a factor step, then Iter12 for any further operator and factor
	/// pairs.
	/// </summary>
	public void expressionAddWayCalc(WayPointList ends)
	{
		expressionFactorWayCalc(ends);
		Iter12(ends);
	}
	
	public void comparisonOperatorWayCalc(WayPointList ends)
	{
		Alt29(ends);
	}
	
	/// <summary>
	/// Same layout as expressionCompWithSet: Alt30 picks the quantifier, then token kinds 257 and
	/// 258 surround the subselect, as they do around the inner rule in extractExpressionWayCalc and
	/// castFunctionWayCalc.
	/// </summary>
	public void expressionCompWithSetWayCalc(WayPointList ends)
	{
		Alt30(ends);
		Expect(ends, 257);
		subSelectStatementWayCalc(ends);
		Expect(ends, 258);
	}
	
	public void expressionFactorWayCalc(WayPointList ends)
	{
		expressionUnaryWayCalc(ends);
		Iter13(ends);
	}
	
	public void expressionUnaryWayCalc(WayPointList ends)
	{
		Alt32(ends);
	}
	
	public void expressionTermWayCalc(WayPointList ends)
	{
		Alt34(ends);
	}
	
	public void constantWayCalc(WayPointList ends)
	{
		Alt35(ends);
	}
	
	/// <summary>
	/// Opt48 runs before the identifier step, so a column name may carry an optional leading part.
	/// </summary>
	public void dbColumnWayCalc(WayPointList ends)
	{
		Opt48(ends);
		identifierWayCalc(ends);
	}
	
	/// <summary>
	/// The fixed sequence is token 350, token 257, the field, token 99, an expression and token
	/// 258. Each step depends on the one before it, so reordering them changes the rule.
	/// </summary>
	public void extractExpressionWayCalc(WayPointList ends)
	{
		Expect(ends, 350);
		Expect(ends, 257);
		extractFieldWayCalc(ends);
		Expect(ends, 99);
		expressionWayCalc(ends);
		Expect(ends, 258);
	}
	
	/// <summary>
	/// After token 44, Alt37 chooses the body, Opt50 adds an optional part, and token 289 always
	/// closes the rule.
	/// </summary>
	public void caseFunctionWayCalc(WayPointList ends)
	{
		Expect(ends, 44);
		Alt37(ends);
		Opt50(ends);
		Expect(ends, 289);
	}
	
	public void castFunctionWayCalc(WayPointList ends)
	{
		Expect(ends, 305);
		Expect(ends, 257);
		expressionWayCalc(ends);
		Expect(ends, 32);
		SQLTypeWayCalc(ends);
		Expect(ends, 258);
	}
	
	/// <summary>
	/// Opt51 may come before the first expression and Iter16 repeats after it. Opt52 and Opt53 are
	/// optional trailing parts, and both sit inside the closing token 258.
	/// </summary>
	public void groupConcatFunctionWayCalc(WayPointList ends)
	{
		Expect(ends, 12);
		Expect(ends, 257);
		Opt51(ends);
		expressionWayCalc(ends);
		Iter16(ends);
		Opt52(ends);
		Opt53(ends);
		Expect(ends, 258);
	}
	
	/// <summary>
	/// Alt38 sits between the converted expression and the target identifier and chooses the token
	/// that joins them.
	/// </summary>
	public void convertFunctionWayCalc(WayPointList ends)
	{
		Expect(ends, 54);
		Expect(ends, 257);
		expressionWayCalc(ends);
		Alt38(ends);
		identifierWayCalc(ends);
		Expect(ends, 258);
	}
	
	/// <summary>
	/// Token 123 and an expression come first, and Alt39 then chooses what follows the expression.
	/// </summary>
	public void intervalExpressionWayCalc(WayPointList ends)
	{
		Expect(ends, 123);
		expressionWayCalc(ends);
		Alt39(ends);
	}
	
	public void SQLTypeUserWayCalc(WayPointList ends)
	{
		qualifiedNameWayCalc(ends);
	}
	
	/// <summary>
	/// Iter17 runs before the final identifier, so any leading name parts are walked before the
	/// last one.
	/// </summary>
	public void qualifiedNameWayCalc(WayPointList ends)
	{
		Iter17(ends);
		identifierWayCalc(ends);
	}
	
	public void SQLTypeWayCalc(WayPointList ends)
	{
		Alt40(ends);
	}
	
	public void builtInFunctionNameWayCalc(WayPointList ends)
	{
		Alt47(ends);
	}
	
	public void systemVariableWayCalc(WayPointList ends)
	{
		Alt48(ends);
	}
	
	public void keywordAsIdentifierWayCalc(WayPointList ends)
	{
		Alt49(ends);
	}
	
	public void extractFieldWayCalc(WayPointList ends)
	{
		Alt50(ends);
	}
	
	public void datetimeFieldWayCalc(WayPointList ends)
	{
		Alt51(ends);
	}
	
	public void timeZoneFieldWayCalc(WayPointList ends)
	{
		Alt52(ends);
	}
	
	public void nonSecondDatetimeFieldWayCalc(WayPointList ends)
	{
		Alt53(ends);
	}
	
	/// <summary>
	/// Top-level rule. It parses one select statement into stmt0, then consumes one more token when
	/// the way node's Data is 1.
	/// </summary>
	public void MySQL()
	{
		SQLSelectStatement stmt0;
		selectStatement(out stmt0);
		
		if (this.GetWayNode().Data == 1)
		{
			Get();
		}
		
	}
	
	/// <summary>
	/// The statement object is itself the list of union parts: queryExpression fills it directly.
	/// The optional trailing token is consumed only here and not in subSelectStatement.
	/// </summary>
	public void selectStatement(out lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectStatement stmt)
	{
		stmt = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectStatement(this.SQLContext);
		queryExpression(stmt);
		if (this.GetWayNode().Data == 1)
		{
			Get();
		}
		
	}
	
	/// <summary>
	/// Collects the UNION-connected parts of a query in the order they are read. The first part
	/// gets no union fields set. Each later part gets UnionOperator from the keyword token and All
	/// from an optional second token. For example, in a query where a second part follows UNION ALL
	/// and a third follows UNION, the second part has All true and the third has All false. A null
	/// part from subQueryExpression is skipped and its operator is dropped with it.
	/// </summary>
	public void queryExpression(lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQueryExpressions QueryExpressions)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQueryExpression SubQueryExpr0;
		subQueryExpression(out SubQueryExpr0);
		
		if (SubQueryExpr0 != null)
		{
			QueryExpressions.Add(SubQueryExpr0);
		}
		
		while (this.GetWayNode().Data == 1)
		{
			Get();
			// The union keyword text is captured right after its Get, before the optional ALL
			// token replaces t.
			String UnionOperator = t.val;
			bool All = false;
			if (this.GetWayNode().Data == 1)
			{
				Get();
				All = true;
			}
			
			subQueryExpression(out SubQueryExpr0);
			
			if (SubQueryExpr0 != null)
			{
				QueryExpressions.Add(SubQueryExpr0);
				// UnionOperator and All are assigned after the Add, on the same object that is now
				// in the list.
				SubQueryExpr0.UnionOperator = UnionOperator;
				SubQueryExpr0.All = All;
			}
			
		}
	}
	
	/// <summary>
	/// Same as selectStatement but builds an SQLSubSelectStatement and consumes no trailing token.
	/// Subqueries use it, and their closing tokens are consumed by the caller.
	/// </summary>
	public void subSelectStatement(out lanleRa.PelroTec.Engine.QueryBuilder.SQLSubSelectStatement stmt)
	{
		stmt = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSubSelectStatement(this.SQLContext);
		queryExpression(stmt);
	}
	
	/// <summary>
	/// The two Gets consume the two-word ORDER BY keyword. At least one item is required, and each
	/// further item follows one separator token.
	/// </summary>
	public void orderByClause(out lanleRa.PelroTec.Engine.QueryBuilder.SQLOrderByClause ob)
	{
		ob = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOrderByClause(this.SQLContext);
		Get();
		Get();
		lanleRa.PelroTec.Engine.QueryBuilder.SQLOrderByItem OrderByItem0;
		orderByItem(out OrderByItem0);
		ob.Add(OrderByItem0);
		
		while (this.GetWayNode().Data == 1)
		{
			Get();
			orderByItem(out OrderByItem0);
			ob.Add(OrderByItem0);
		}
	}
	
	/// <summary>
	/// Sort keeps its constructor default unless the descending branch runs. Case 0 consumes the
	/// other sort keyword without changing Sort.
	/// </summary>
	public void orderByItem(out lanleRa.PelroTec.Engine.QueryBuilder.SQLOrderByItem obi)
	{
		obi = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOrderByItem(this.SQLContext);
		expression(out obi.Expression);
		
		if (this.GetWayNode().Data == 1)
		{
			switch (this.GetWayNode().Data)
			{
				case 0:
					Get();
					break;
				case 1:
					Get();
					obi.Sort = lanleRa.PelroTec.Engine.QueryBuilder.SQLOrderByOrders.Desc;
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		
	}
	
	/// <summary>
	/// OR level. Operands are collected into one flat SQLExpressionOr, not nested pairs, so a OR b
	/// OR c gives one node with three children. With no OR, the single operand is returned as it is
	/// and no Or node is created.
	/// </summary>
	public void expression(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOr exprTree0 = null;
		expressionAnd(out ei);
		
		while (this.GetWayNode().Data == 1)
		{
			Get();
			
			// The Or node is created only on the first OR, and it receives the already-parsed left
			// operand first so operand order is kept.
			if (exprTree0 == null)
			{
				exprTree0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOr(this.SQLContext);
				exprTree0.Add(ei);
			}
			
			expressionAnd(out ei);
			exprTree0.Add(ei);
		}
		
		if (exprTree0 != null)
		{
			ei = exprTree0;
		}
		
	}
	
	/// <summary>
	/// subExpr starts as null. Case 0 is a plain query specification. Case 1 consumes an opening
	/// token, recurses into queryExpression on a nested SQLSubQueryExpressions, and consumes the
	/// closing token, so parenthesized unions nest as their own groups.
	/// </summary>
	public void subQueryExpression(out lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQueryExpression subExpr)
	{
		subExpr = null;
		switch (this.GetWayNode().Data)
		{
			case 0:
				querySpecification(out subExpr);
				break;
			case 1:
				Get();
				subExpr = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQueryExpressions(this.SQLContext);
				queryExpression((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQueryExpressions)subExpr);
				Get();
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Clauses are tried once each in a fixed order: select, FROM, WHERE, GROUP BY, HAVING, ORDER
	/// BY, then the MySQL-only LIMIT, PROCEDURE and lock parts. The MySQL-only parts are stored on
	/// the MySQL extender, so the cast must succeed before any clause is parsed. A clause that is
	/// absent leaves its field as the constructor set it.
	/// </summary>
	public void querySpecification(out lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQueryExpression subExpr)
	{
		subExpr = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression(this.SQLContext);
		lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectExpressionExtender Extender0 = (lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectExpressionExtender)subExpr.Extender;
		selectClause((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression)subExpr);
		
		if (this.GetWayNode().Data == 1)
		{
			fromClause(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression)subExpr).From);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			// WHERE and HAVING consume their keyword here. fromClause, groupByList and
			// orderByClause consume their own keywords.
			Get();
			expressionLogical(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression)subExpr).Where);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			groupByList(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression)subExpr).GroupBy);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			Get();
			expressionLogical(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression)subExpr).Having);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			orderByClause(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression)subExpr).OrderBy);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			limitClause(out Extender0.Limit);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			procedureClause(out Extender0.Proc);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			lockClause(Extender0);
		}
		
	}
	
	/// <summary>
	/// Consumes the SELECT token, then sets the select mode. Case 3 consumes nothing and sets
	/// SelectMode to null, which means no mode word was written. Modifier tokens then accumulate in
	/// the Options flags. The select list and the optional INTO target follow, in that order.
	/// </summary>
	public void selectClause(lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectExpression subExpr)
	{
		Get();
		lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectExpressionExtender Extender0 = (lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectExpressionExtender)subExpr.Extender;
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				subExpr.SelectMode = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectModeAll(this.SQLContext);
				break;
			case 1:
				Get();
				subExpr.SelectMode = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSubQuerySelectModeDistinct(this.SQLContext);
				break;
			case 2:
				Get();
				subExpr.SelectMode = new lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectModeDistinctRow(this.SQLContext);
				break;
			case 3:
				subExpr.SelectMode = null;
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
		
		while (this.GetWayNode().Data == 1)
		{
			switch (this.GetWayNode().Data)
			{
				case 0:
					Get();
					// The flags are combined with |=, so several modifiers can be set together,
					// and repeating one leaves the value unchanged.
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.HighPriority;
					break;
				case 1:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.StraightJoin;
					break;
				case 2:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.SQLSmallResult;
					break;
				case 3:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.SQLBigResult;
					break;
				case 4:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.SQLBufferResult;
					break;
				case 5:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.SQLCache;
					break;
				case 6:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.SQLNoCache;
					break;
				case 7:
					Get();
					Extender0.Options |= lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectOption.SQLCalcFoundRows;
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		
		selectList(out subExpr.SelectItems);
		
		// Case 0 consumes two tokens, reads the file name, then optionally reads a FIELDS group
		// and a LINES group. Their sub-options are read in a fixed order: terminated, enclosed,
		// escaped, then starting, terminated. Each sub-option consumes two keyword tokens before
		// its string literal. Case 1 (DUMPFILE) reads only a file name into a
		// MySQLSelectIntoDumpFile, which has none of these options.
		if (this.GetWayNode().Data == 1)
		{
			switch (this.GetWayNode().Data)
			{
				case 0:
					Get();
					Get();
					Extender0.IntoFile = new lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile(this.SQLContext);
					stringLiteral(out Extender0.IntoFile.FileName);
					
					if (this.GetWayNode().Data == 1)
					{
						Get();
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Get();
							stringLiteral(out ((lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile)Extender0.IntoFile).FieldsTerminatedBy);
						}
					
						if (this.GetWayNode().Data == 1)
						{
						
							// The OPTIONALLY flag is set before the two keyword tokens that lead
							// into the enclosing string.
							if (this.GetWayNode().Data == 1)
							{
								Get();
								((lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile)Extender0.IntoFile).FieldsEnclosedByOptionally = true;
							}
						
							Get();
							Get();
							stringLiteral(out ((lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile)Extender0.IntoFile).FieldsEnclosedBy);
						}
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Get();
							stringLiteral(out ((lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile)Extender0.IntoFile).FieldsEscapedBy);
						}
					
					}
					
					if (this.GetWayNode().Data == 1)
					{
						Get();
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Get();
							stringLiteral(out ((lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile)Extender0.IntoFile).LinesStartingBy);
						}
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Get();
							stringLiteral(out ((lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoOutfile)Extender0.IntoFile).LinesTerminatedBy);
						}
					
					}
					
					break;
				case 1:
					Get();
					Get();
					Extender0.IntoFile = new lanleRa.PelroTec.Engine.QueryBuilder.MySQLSelectIntoDumpFile(this.SQLContext);
					stringLiteral(out Extender0.IntoFile.FileName);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
		}
		
	}
	
	/// <summary>
	/// Consumes the FROM keyword. The table source is optional, so the returned clause can hold no
	/// sources at all.
	/// </summary>
	public void fromClause(out lanleRa.PelroTec.Engine.QueryBuilder.SQLFromClause fc)
	{
		fc = new lanleRa.PelroTec.Engine.QueryBuilder.SQLFromClause(this.SQLContext);
		Get();
		
		if (this.GetWayNode().Data == 1)
		{
			tableSource(fc);
		}
		
	}
	
	public void expressionLogical(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		expression(out ei);
	}
	
	/// <summary>
	/// Two Gets consume the two-word keyword, and at least one grouping expression is required. A
	/// trailing two-token WITH ROLLUP sets WithRollup on the MySQL extender and is not stored as a
	/// list item.
	/// </summary>
	public void groupByList(out lanleRa.PelroTec.Engine.QueryBuilder.SQLGroupByList gbc)
	{
		gbc = new lanleRa.PelroTec.Engine.QueryBuilder.SQLGroupByList(this.SQLContext);
		Get();
		Get();
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ExprItem0;
		expression(out ExprItem0);
		gbc.Add(ExprItem0);
		
		while (this.GetWayNode().Data == 1)
		{
			Get();
			expression(out ExprItem0);
			gbc.Add(ExprItem0);
		}
		
		if (this.GetWayNode().Data == 1)
		{
			Get();
			Get();
			((lanleRa.PelroTec.Engine.QueryBuilder.MySQLGroupByListExtender)gbc.Extender).WithRollup = true;
		}
		
	}
	
	/// <summary>
	/// Case 0 reads the limit, consumes a keyword, then reads the offset, so LIMIT 5 OFFSET 10
	/// gives limit 5 and offset 10. Case 1 reads the offset first, then a separator, then the
	/// limit, so LIMIT 10, 5 gives offset 10 and limit 5. Case 2 is a bare limit. Int32.Parse
	/// throws on text that is not an integer or that exceeds the int range.
	/// </summary>
	public void limitClause(out lanleRa.PelroTec.Engine.QueryBuilder.SQLLimit Limit)
	{
		Get();
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				Limit = new lanleRa.PelroTec.Engine.QueryBuilder.SQLLimitOffset(this.SQLContext);
				Limit.Limit = Int32.Parse(t.val);
				Get();
				Get();
				((lanleRa.PelroTec.Engine.QueryBuilder.SQLOffsetLimit)Limit).Offset = Int32.Parse(t.val);
				break;
			case 1:
				Get();
				Limit = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOffsetLimit(this.SQLContext);
				((lanleRa.PelroTec.Engine.QueryBuilder.SQLOffsetLimit)Limit).Offset = Int32.Parse(t.val);
				Get();
				Get();
				Limit.Limit = Int32.Parse(t.val);
				break;
			case 2:
				Get();
				Limit = new lanleRa.PelroTec.Engine.QueryBuilder.SQLLimit(this.SQLContext);
				Limit.Limit = Int32.Parse(t.val);
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Consumes the PROCEDURE keyword and parses the rest as a function call, so Proc is whatever
	/// SQLFunction builds.
	/// </summary>
	public void procedureClause(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem Proc)
	{
		Get();
		SQLFunction(out Proc);
	}
	
	/// <summary>
	/// Case 0 consumes two tokens and sets ForUpdate. Case 1 consumes four tokens and sets
	/// LockInShare. No other token content is checked here.
	/// </summary>
	public void lockClause(lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQuerySelectExpressionExtender ex)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				Get();
				ex.Lock = lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQueryLockMode.ForUpdate;
				break;
			case 1:
				Get();
				Get();
				Get();
				Get();
				ex.Lock = lanleRa.PelroTec.Engine.QueryBuilder.MySQLSubQueryLockMode.LockInShare;
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// The name comes from the built-in list or from a qualified name, and then the opening token
	/// is consumed. In case 0, a single token stands in for the parameters and yields an aggregate
	/// with only a name. In case 1, an optional ALL or DISTINCT prefix is read, then the
	/// parameters. The node type is then chosen by the SQLContext name checks. The final Get
	/// consumes the closing token.
	/// </summary>
	public void SQLFunction(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLQualifiedName Name0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionList Params0;
		// All is the prefix used when no prefix keyword is written.
		lanleRa.PelroTec.Engine.QueryBuilder.SQLAggregateParamPrefix AggrPrefix0 = lanleRa.PelroTec.Engine.QueryBuilder.SQLAggregateParamPrefix.All;
		switch (this.GetWayNode().Data)
		{
			case 0:
				builtInFunctionName(out Name0);
				break;
			case 1:
				qualifiedName(out Name0);
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
		
		Get();
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate(this.SQLContext);
				((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate)ei).Name = Name0;
				break;
			case 1:
				if (this.GetWayNode().Data == 1)
				{
					switch (this.GetWayNode().Data)
					{
						case 0:
							Get();
							break;
						case 1:
							Get();
							AggrPrefix0 = lanleRa.PelroTec.Engine.QueryBuilder.SQLAggregateParamPrefix.Distinct;
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					}
				}
				
				functionParametersList(out Params0);
				
				// A match in any of the three name checks makes an aggregate, whose name is
				// normalized in place by AggregateNormalize. Otherwise a plain function node is
				// built, and the prefix read above is not stored on it.
				if (SQLContext.IsNameOfPrefixedAggregate(Name0) || SQLContext.IsNameOfAggregate(Name0) || SQLContext.IsNameOfCustomAggregate(Name0))
				{
					ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate(this.SQLContext);
					((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate)ei).Name = Name0;
					SQLContext.AggregateNormalize(((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate)ei).Name);
					((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate)ei).Prefix = AggrPrefix0;
					((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAggregate)ei).Params = Params0;
				}
				else
				{
					ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionFunction(this.SQLContext);
					((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionFunction)ei).Name = Name0;
					((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionFunction)ei).Params = Params0;
				}
				
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
		
		Get();
	}
	
	/// <summary>
	/// Returns an empty SelectItems when the first check fails. Otherwise it reads one item, then
	/// more items each after a separator token.
	/// </summary>
	public void selectList(out lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItems selectList)
	{
		selectList = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItems(this.SQLContext);
		
		if (this.GetWayNode().Data == 1)
		{
			lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItem SelectItem0;
			selectItem(out SelectItem0);
			selectList.Add(SelectItem0);
			
			while (this.GetWayNode().Data == 1)
			{
				Get();
				selectItem(out SelectItem0);
				selectList.Add(SelectItem0);
			}
			
		}
		
	}
	
	/// <summary>
	/// An optional charset identifier may come before the string token, and an optional collation,
	/// read after one more token, may follow it. Both go on the MySQL extender. The string token
	/// text is stored unchanged in Token.
	/// </summary>
	public void stringLiteral(out lanleRa.PelroTec.Engine.QueryBuilder.AstTokenString sl)
	{
		sl = new lanleRa.PelroTec.Engine.QueryBuilder.AstTokenString(this.SQLContext);
		lanleRa.PelroTec.Engine.QueryBuilder.MySQLastTokenStringExtender Extender0 = (lanleRa.PelroTec.Engine.QueryBuilder.MySQLastTokenStringExtender)sl.Extender;
		
		if (this.GetWayNode().Data == 1)
		{
			identifier(out Extender0.Charset);
		}
		
		Get();
		sl.Token = t.val;
		
		if (this.GetWayNode().Data == 1)
		{
			Get();
			identifier(out Extender0.Collation);
		}
		
	}
	
	/// <summary>
	/// Three forms. The all-columns marker is a single token. The table-wide all-columns form is a
	/// database object followed by one token. An expression may take an optional alias, which is a
	/// SQLAliasExpressionAlias whose AsKeyword flag records whether the AS token was written.
	/// </summary>
	public void selectItem(out lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItem si)
	{
		si = null;
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				si = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItemAllColumns(this.SQLContext);
				break;
			case 1:
				si = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItemAllTableColumns(this.SQLContext);
				dbObject(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItemAllTableColumns)si).DatabaseObject);
				Get();
				break;
			case 2:
				si = new lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItemExpression(this.SQLContext);
				expression(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItemExpression)si).Expression);
			
				if (this.GetWayNode().Data == 1)
				{
					lanleRa.PelroTec.Engine.QueryBuilder.SQLAliasExpression AliasExpr0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLAliasExpressionAlias(this.SQLContext);
				
					if (this.GetWayNode().Data == 1)
					{
						Get();
						((lanleRa.PelroTec.Engine.QueryBuilder.SQLAliasExpressionAlias)AliasExpr0).AsKeyword = true;
					}
				
					aliasExpression(AliasExpr0);
					((lanleRa.PelroTec.Engine.QueryBuilder.SQLSelectItemExpression)si).Alias = AliasExpr0;
				}
				
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Each name part is inserted at index 0, so parts end up in reverse reading order. Tracing a
	/// qualifier q then a name n: Insert(0, q) gives [q], then Insert(0, n) gives [n, q], and index
	/// 0 always holds the last-read name. Case 1 adds an entry through InsertIdentifier without
	/// reading a name token. Either way, one separator token is then consumed.
	/// </summary>
	public void dbObject(out lanleRa.PelroTec.Engine.QueryBuilder.SQLDatabaseObject o)
	{
		o = new lanleRa.PelroTec.Engine.QueryBuilder.SQLDatabaseObject(this.SQLContext);
		lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier Identifier0;
		
		if (this.GetWayNode().Data == 1)
		{
			switch (this.GetWayNode().Data)
			{
				case 0:
					identifier(out Identifier0);
					o.Insert(0, Identifier0);
					break;
				case 1:
					o.InsertIdentifier(0, "", false, Indent.Row);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
			
			Get();
		}
		
		identifier(out Identifier0);
		o.Insert(0, Identifier0);
	}
	
	/// <summary>
	/// An alias may be an identifier or a string literal, and both are stored in the same Alias
	/// field.
	/// </summary>
	public void aliasExpression(lanleRa.PelroTec.Engine.QueryBuilder.SQLAliasExpression a)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier Identifier0;
				identifier(out Identifier0);
				a.Alias = Identifier0;
				break;
			case 1:
				lanleRa.PelroTec.Engine.QueryBuilder.AstTokenString StringLiteral0;
				stringLiteral(out StringLiteral0);
				a.Alias = StringLiteral0;
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// The first source and every following joined table are added to the same group in reading
	/// order. Null sources are skipped.
	/// </summary>
	public void tableSource(lanleRa.PelroTec.Engine.QueryBuilder.SQLFromGroup fi)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLFromSource src0;
		subTableSource(out src0);
		
		if (src0 != null)
		{
			fi.Add(src0);
		}
		
		while (this.GetWayNode().Data == 1)
		{
			joinedTable(out src0);
			
			if (src0 != null)
			{
				fi.Add(src0);
			}
			
		}
	}
	
	/// <summary>
	/// In case 0, after the opening token, the source is either a nested group, which needs a
	/// closing token, or a derived-table subquery, where aliasObject always runs, so an alias is
	/// required. Case 1 is a function source: name, opening token, parameters (which may be null),
	/// closing token, and an optional alias. Case 2 is a plain object with an optional alias.
	/// </summary>
	public void subTableSource(out lanleRa.PelroTec.Engine.QueryBuilder.SQLFromSource fs)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				switch (this.GetWayNode().Data)
				{
					case 0:
						fs = new lanleRa.PelroTec.Engine.QueryBuilder.SQLFromGroup(this.SQLContext);
						tableSource((lanleRa.PelroTec.Engine.QueryBuilder.SQLFromGroup)fs);
						Get();
						break;
					case 1:
						fs = new lanleRa.PelroTec.Engine.QueryBuilder.SQLFromQuery(this.SQLContext);
						subSelectStatement(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLFromQuery)fs).SubQuery);
						Get();
						aliasObject(out fs.Alias);
						break;
					default:
						throw new System.Exception("Inadmissible value.");
				}
				
				break;
			case 1:
				fs = new lanleRa.PelroTec.Engine.QueryBuilder.SQLFromFunction(this.SQLContext);
				dbObject(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLFromFunction)fs).Name);
				Get();
				functionParametersList(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLFromFunction)fs).Params);
				Get();
			
				if (this.GetWayNode().Data == 1)
				{
					aliasObject(out fs.Alias);
				}
				
				break;
			case 2:
				fs = new lanleRa.PelroTec.Engine.QueryBuilder.SQLFromObject(this.SQLContext);
				dbObject(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLFromObject)fs).FromObj);
			
				if (this.GetWayNode().Data == 1)
				{
					aliasObject(out fs.Alias);
				}
				
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Case 0 consumes one token and sets JoinKind to null. Case 1 consumes two tokens and marks a
	/// cross join. Neither takes an ON condition. Case 2 reads the join kind, consumes the join
	/// keyword, reads the right source, groups any nested joins, and then requires ON and a
	/// condition.
	/// </summary>
	public void joinedTable(out lanleRa.PelroTec.Engine.QueryBuilder.SQLFromSource js)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKind Kind0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLFromGroup src0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLFromSource src1;
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				subTableSource(out js);
				js.JoinKind = null;
				break;
			case 1:
				Get();
				Get();
				subTableSource(out js);
				js.JoinKind = new lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindCross(this.SQLContext);
				break;
			case 2:
				Kind0 = null;
				switch (this.GetWayNode().Data)
				{
					case 0:
						switch (this.GetWayNode().Data)
						{
							case 0:
								Get();
								Kind0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindInner(this.SQLContext);
								break;
							case 1:
								switch (this.GetWayNode().Data)
								{
									case 0:
										Get();
										Kind0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindLeft(this.SQLContext);
										break;
									case 1:
										Get();
										Kind0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindRight(this.SQLContext);
										break;
									case 2:
										Get();
										Kind0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindFull(this.SQLContext);
										break;
									default:
										throw new System.Exception("Inadmissible value.");
								}
								
								if (this.GetWayNode().Data == 1)
								{
									Get();
									((lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindOuter)Kind0).Outer = true;
								}
								
								break;
							default:
								throw new System.Exception("Inadmissible value.");
						}
						
						break;
					case 1:
						Kind0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindInner(this.SQLContext);
						((lanleRa.PelroTec.Engine.QueryBuilder.SQLJoinKindInner)Kind0).Inner = false;
						break;
					default:
						throw new System.Exception("Inadmissible value.");
				}
				
				Get();
				subTableSource(out js);
			
				// When more joins follow before ON, the right source and those joins are wrapped
				// in a new SQLFromGroup, and that group replaces js. For example, in JOIN b JOIN c
				// ON p ON q, the inner call consumes JOIN c ON p, and the group [b, c] then
				// receives the outer kind and ON q.
				if (this.GetWayNode().Data == 1)
				{
					src0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLFromGroup(this.SQLContext);
					src0.Add(js);
					js = src0;
					joinedTable(out src1);
					src0.Add(src1);
				
					while (this.GetWayNode().Data == 1)
					{
						joinedTable(out src1);
						src0.Add(src1);
					}
				}
				
				// JoinKind and JoinOn are assigned after the grouping, so they attach to the group
				// when one was made and not to the inner source.
				js.JoinKind = Kind0;
				Get();
				expressionLogical(out js.JoinOn);
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// AsKeyword records whether the optional AS token was present. An identifier is always
	/// required after it.
	/// </summary>
	public void aliasObject(out lanleRa.PelroTec.Engine.QueryBuilder.SQLAliasObjectAlias a)
	{
		a = new lanleRa.PelroTec.Engine.QueryBuilder.SQLAliasObjectAlias(this.SQLContext);
		
		if (this.GetWayNode().Data == 1)
		{
			Get();
			a.AsKeyword = true;
		}
		
		identifier(out a.Alias);
	}
	
	/// <summary>
	/// Returns null, not an empty list, when no parameters are present, so the Params of functions
	/// and of function sources can be null.
	/// </summary>
	public void functionParametersList(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionList parameters)
	{
		parameters = null;
		
		if (this.GetWayNode().Data == 1)
		{
			lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ExprItem0;
			expression(out ExprItem0);
			parameters = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionList(this.SQLContext);
			parameters.Add(ExprItem0);
			
			while (this.GetWayNode().Data == 1)
			{
				Get();
				expression(out ExprItem0);
				parameters.Add(ExprItem0);
			}
			
		}
		
	}
	
	/// <summary>
	/// Case 0 keeps the token text as it is. Case 1 drops the first and last characters and marks
	/// the identifier as quoted, so a token six characters long keeps its middle four. A token
	/// shorter than two characters would make Substring throw. Case 2 lets keywordAsIdentifier
	/// consume a keyword token and uses its text as a plain name.
	/// </summary>
	public void identifier(out lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier id)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				id = new lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier(this.SQLContext, t.val, false);
				break;
			case 1:
				Get();
				id = new lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier(this.SQLContext, t.val.Substring(1, t.val.Length - 2), true);
				break;
			case 2:
				keywordAsIdentifier();
				id = new lanleRa.PelroTec.Engine.QueryBuilder.AstTokenIdentifier(this.SQLContext, t.val, false);
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Requires at least one expression, and each further expression follows one separator token.
	/// Used for IN value sets.
	/// </summary>
	public void expressionsList(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionList el)
	{
		el = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionList(this.SQLContext);
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ExprItem0;
		expression(out ExprItem0);
		el.Add(ExprItem0);
		
		while (this.GetWayNode().Data == 1)
		{
			Get();
			expression(out ExprItem0);
			el.Add(ExprItem0);
		}
	}
	
	/// <summary>
	/// AND level. Operands are flattened into one SQLExpressionAnd exactly as expression does for
	/// OR, so AND binds tighter because each OR operand is parsed here.
	/// </summary>
	public void expressionAnd(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAnd exprTree0 = null;
		expressionNot(out ei);
		
		while (this.GetWayNode().Data == 1)
		{
			Get();
			
			if (exprTree0 == null)
			{
				exprTree0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionAnd(this.SQLContext);
				exprTree0.Add(ei);
			}
			
			expressionNot(out ei);
			exprTree0.Add(ei);
		}
		
		if (exprTree0 != null)
		{
			ei = exprTree0;
		}
		
	}
	
	/// <summary>
	/// Each NOT token adds one wrapper through recursion, so NOT NOT a gives Not(Not(a)).
	/// </summary>
	public void expressionNot(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				expressionNot(out ei);
				ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionNot(this.SQLContext, ei);
				break;
			case 1:
				expressionLogicalTerm(out ei);
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Case 0 is a plain additive expression. Case 1 reads a left operand, or null in the inner
	/// case 0, and then one predicate: IS TRUE or IS FALSE, a comparison, IS [NOT] NULL, [NOT]
	/// LIKE, [NOT] BETWEEN or [NOT] IN. Case 2 is EXISTS with a subquery. Every predicate node
	/// takes the current ei as its left side.
	/// </summary>
	public void expressionLogicalTerm(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionLikeTemplate LikeTmpl0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionBetween Between0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionIn InExpr0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator Operator0;
		bool Have0;
		lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionConstant BoolValue0;
		switch (this.GetWayNode().Data)
		{
			case 0:
				expressionAdd(out ei);
				break;
			case 1:
				switch (this.GetWayNode().Data)
				{
					case 0:
						// A null left operand is passed unchanged into whichever predicate node is
						// built below.
						ei = null;
						break;
					case 1:
						expressionAdd(out ei);
						break;
					default:
						throw new System.Exception("Inadmissible value.");
				}
				
				Have0 = false;
				switch (this.GetWayNode().Data)
				{
					// Written as a binary "=" against a keyword constant, so an IS TRUE test is
					// stored as an equality with True. Only the two keyword values are accepted.
					case 0:
						Get();
						Operator0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator(this.SQLContext, "=");
						BoolValue0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionConstant(this.SQLContext);
						switch (this.GetWayNode().Data)
						{
							case 0:
								Get();
								BoolValue0.AddKeyword("True", false, Indent.Row);
								break;
							case 1:
								Get();
								BoolValue0.AddKeyword("False", false, Indent.Row);
								break;
							default:
								throw new System.Exception("Inadmissible value.");
						}
						
						ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary(this.SQLContext, ei, Operator0, BoolValue0);
						break;
					case 1:
						comparisonOperator(out Operator0);
						switch (this.GetWayNode().Data)
						{
							case 0:
								ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary(this.SQLContext, ei, Operator0);
								expressionAdd(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary)ei).RExpression);
								break;
							case 1:
								expressionCompWithSet(ei, Operator0, out ei);
								break;
							default:
								throw new System.Exception("Inadmissible value.");
						}
						
						break;
					// Consumes IS, an optional NOT that sets HaveNot, and the NULL token, in that
					// order.
					case 2:
						Get();
						
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Have0 = true;
						}
						
						Get();
						ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionIsNull(this.SQLContext, ei);
						((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionIs)ei).HaveNot = Have0;
						break;
					// LikeOperator is always set to the fixed text "Like", whatever the token's
					// case. The pattern and the optional ESCAPE value are additive expressions.
					case 3:
						LikeTmpl0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionLikeTemplate(this.SQLContext, ei);
						ei = LikeTmpl0;
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							LikeTmpl0.HaveNot = true;
						}
					
						Get();
						LikeTmpl0.LikeOperator = "Like";
						expressionAdd(out LikeTmpl0.Like);
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							expressionAdd(out LikeTmpl0.Escape);
						}
					
						break;
					// The bounds are parsed with expressionAdd rather than expression, so the
					// separating AND is not taken as a logical AND. The Get between the bounds
					// consumes that token.
					case 4:
						Between0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionBetween(this.SQLContext, ei);
						Between0.LExpression = ei;
						ei = Between0;
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Between0.HaveNot = true;
						}
					
						Get();
						expressionAdd(out Between0.Min);
						Get();
						expressionAdd(out Between0.Max);
						break;
					// After an optional NOT, two tokens are consumed: the keyword and the opening
					// token. The body is either a subquery or a value list, and the closing token
					// is consumed after HaveNot is applied.
					case 5:
					
						if (this.GetWayNode().Data == 1)
						{
							Get();
							Have0 = true;
						}
					
						Get();
						Get();
						InExpr0 = null;
						switch (this.GetWayNode().Data)
						{
							case 0:
								InExpr0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionInSubQuery(this.SQLContext, ei);
								subSelectStatement(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionInSubQuery)InExpr0).SubQuery);
								break;
							case 1:
								InExpr0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionInSet(this.SQLContext, ei);
								expressionsList(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionInSet)InExpr0).SetItems);
								break;
							default:
								throw new System.Exception("Inadmissible value.");
						}
						
						InExpr0.HaveNot = Have0;
						ei = InExpr0;
						Get();
						break;
					default:
						throw new System.Exception("Inadmissible value.");
				}
				
				break;
			// Two tokens come before the subquery and one closing token after it. No left operand
			// is used here.
			case 2:
				Get();
				Get();
				ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionExists(this.SQLContext);
				subSelectStatement(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionExists)ei).SubQuery);
				Get();
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
	
	/// <summary>
	/// Left-associative. Each operator wraps the tree built so far, so a op1 b op2 c becomes
	/// Binary(Binary(a, op1, b), op2, c). The operator node takes its text from the token just
	/// consumed.
	/// </summary>
	public void expressionAdd(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		expressionFactor(out ei);
		
		while (this.GetWayNode().Data == 1)
		{
			switch (this.GetWayNode().Data)
			{
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
			
			lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator Operator0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator(this.SQLContext, t.val);
			ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary(this.SQLContext, ei, Operator0);
			expressionFactor(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary)ei).RExpression);
		}
	}
	
	/// <summary>
	/// Every alternative only consumes its token. The shared final line builds the operator from
	/// that token's text, so the cases differ only in which token they accept.
	/// </summary>
	public void comparisonOperator(out lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator o)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				break;
			case 1:
				Get();
				break;
			case 2:
				Get();
				break;
			case 3:
				Get();
				break;
			case 4:
				Get();
				break;
			case 5:
				Get();
				break;
			case 6:
				Get();
				break;
			case 7:
				Get();
				break;
			case 8:
				Get();
				break;
			case 9:
				Get();
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
		
		o = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator(this.SQLContext, t.val);
	}
	
	/// <summary>
	/// CompType0 is overwritten by every valid branch. One token comes before the subquery and one
	/// after it. CompareType is set last through the SQLExpressionCompWithSet view of the same
	/// node.
	/// </summary>
	public void expressionCompWithSet(lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem e, lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator o, out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		lanleRa.PelroTec.Engine.QueryBuilder.SQLCompareWithSet CompType0 = lanleRa.PelroTec.Engine.QueryBuilder.SQLCompareWithSet.All;
		switch (this.GetWayNode().Data)
		{
			case 0:
				Get();
				CompType0 = lanleRa.PelroTec.Engine.QueryBuilder.SQLCompareWithSet.All;
				break;
			case 1:
				Get();
				CompType0 = lanleRa.PelroTec.Engine.QueryBuilder.SQLCompareWithSet.Some;
				break;
			case 2:
				Get();
				CompType0 = lanleRa.PelroTec.Engine.QueryBuilder.SQLCompareWithSet.Any;
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
		
		Get();
		ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionCompWithSubQuery(this.SQLContext, e, o);
		subSelectStatement(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionCompWithSubQuery)ei).SubQuery);
		Get();
		((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionCompWithSet)ei).CompareType = CompType0;
	}
	
	/// <summary>
	/// Builds a left-associative tree over five operator alternatives, as expressionAdd does. Its
	/// operands are unary expressions, so these operators bind tighter than the additive ones: a op
	/// b with a factor operator on the right becomes Binary(a, op, Binary(...)).
	/// </summary>
	public void expressionFactor(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		expressionUnary(out ei);
		
		while (this.GetWayNode().Data == 1)
		{
			switch (this.GetWayNode().Data)
			{
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				case 3:
					Get();
					break;
				case 4:
					Get();
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			}
			
			lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator Operator0 = new lanleRa.PelroTec.Engine.QueryBuilder.SQLOperator(this.SQLContext, t.val);
			ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary(this.SQLContext, ei, Operator0);
			expressionUnary(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorBinary)ei).RExpression);
		}
	}
	
	/// <summary>
	/// Case 0 takes one of three prefix tokens and recurses, so repeated prefixes nest as
	/// Prefix(Prefix(x)). Case 1 hands off to expressionTerm for the operand itself.
	/// </summary>
	public void expressionUnary(out lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionItem ei)
	{
		switch (this.GetWayNode().Data)
		{
			case 0:
				switch (this.GetWayNode().Data)
				{
					case 0:
						Get();
						break;
					case 1:
						Get();
						break;
					case 2:
						Get();
						break;
					default:
						throw new System.Exception("Inadmissible value.");
				}
				
				ei = new lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionOperatorPrefix(this.SQLContext, t.val);
				expressionUnary(out ((lanleRa.PelroTec.Engine.QueryBuilder.SQLExpressionExpressionItem)ei).LExpression);
				break;
			case 1:
				expressionTerm(out ei);
				break;
			default:
				throw new System.Exception("Inadmissible value.");
		}
	}
}
}
