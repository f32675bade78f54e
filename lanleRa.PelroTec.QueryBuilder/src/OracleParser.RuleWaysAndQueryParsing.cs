/*
 * Builds a tree of SQL node objects from an Oracle SELECT statement by recursive descent, and
 * holds WayCalc routines that walk the same rules over one WayPointList through the Alt, Opt, Iter
 * and Expect helpers. The node builders choose branches from GetWayNode().Data: in if and while
 * tests 1 takes the optional part or another round, and in a switch the value picks the case.
 * Get() consumes a token, and t.val holds the text of the last one consumed. Oracle() starts at
 * selectStatement, and every node is built with the shared SQLContext. Each test makes its own
 * GetWayNode call, so the order of GetWayNode and Get calls must be kept, and an unlisted choice
 * value throws.
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder {
internal partial class OracleParser :BaseParser {

	/// <summary>
	/// Handles the leading unary part first, then Iter17; the same ends list goes to every step, so
	/// each step works on the list the earlier steps left behind.
	/// </summary>
	public void expressionFactorWayCalc(WayPointList ends){
		expressionUnaryWayCalc(ends);
		Iter17(ends);
	}

	public void expressionUnaryWayCalc(WayPointList ends){
		Alt34(ends);
	}

	/// <summary>
	/// Like most WayCalc methods here, this only delegates, so the rule's work happens in the
	/// numbered helper.
	/// </summary>
	public void expressionTermWayCalc(WayPointList ends){
		Alt36(ends);
	}

	public void constantWayCalc(WayPointList ends){
		Alt38(ends);
	}

	public void SQLAggregateFunctionWayCalc(WayPointList ends){
		Alt39(ends);
	}

	public void SQLfunctionWayCalc(WayPointList ends){
		Alt44(ends);
	}

	/// <summary>
	/// The steps run in a fixed order: Alt46, two Expect calls, two optional parts, then a closing
	/// Expect. Moving a call changes the order in which the steps act on ends.
	/// </summary>
	public void analyticExpressionWayCalc(WayPointList ends){
		Alt46(ends);
		Expect(ends,163);
		Expect(ends,127);
		Opt41(ends);
		Opt42(ends);
		Expect(ends,128);
	}

	public void caseFunctionWayCalc(WayPointList ends){
		Expect(ends,218);
		Alt49(ends);
		Opt44(ends);
		Expect(ends,220);
	}

	/// <summary>
	/// Nested rules are walked by calling their own WayCalc methods with the same list, between the
	/// Expect steps.
	/// </summary>
	public void castFunctionWayCalc(WayPointList ends){
		Expect(ends,201);
		Expect(ends,127);
		expressionWayCalc(ends);
		Expect(ends,24);
		SQLTypeWayCalc(ends);
		Expect(ends,128);
	}

	public void windowingItemWayCalc(WayPointList ends){
		Alt50(ends);
	}

	/// <summary>
	/// A user type name is walked exactly as a qualified name.
	/// </summary>
	public void SQLTypeUserWayCalc(WayPointList ends){
		qualifiedNameWayCalc(ends);
	}

	/// <summary>
	/// Iter21 runs before the final identifier, matching a name made of repeated prefixes followed
	/// by one last identifier.
	/// </summary>
	public void qualifiedNameWayCalc(WayPointList ends){
		Iter21(ends);
		identifierWayCalc(ends);
	}

	public void SQLTypeWayCalc(WayPointList ends){
		Alt53(ends);
	}

	public void startFieldWayCalc(WayPointList ends){
		nonSecondDatetimeFieldWayCalc(ends);
		Opt61(ends);
	}

	public void endFieldWayCalc(WayPointList ends){
		Alt62(ends);
	}

	public void singleDatetimeFieldWayCalc(WayPointList ends){
		Alt63(ends);
	}

	public void nonSecondDatetimeFieldWayCalc(WayPointList ends){
		Alt64(ends);
	}

	public void selectItemWayCalc(WayPointList ends){
		Alt65(ends);
	}

	/// <summary>
	/// Opt67 is walked before the identifier that every object name ends with.
	/// </summary>
	public void dbObjectWayCalc(WayPointList ends){
		Opt67(ends);
		identifierWayCalc(ends);
	}

	public void tableSourceWayCalc(WayPointList ends){
		subTableSourceWayCalc(ends);
		Iter22(ends);
	}

	public void subTableSourceWayCalc(WayPointList ends){
		Alt67(ends);
	}

	public void joinedTableWayCalc(WayPointList ends){
		Alt68(ends);
	}

	public void subTableSourceSimpleWayCalc(WayPointList ends){
		Alt72(ends);
	}

	public void aliasObjectWayCalc(WayPointList ends){
		Alt73(ends);
		identifierWayCalc(ends);
	}

	public void functionParametersListWayCalc(WayPointList ends){
		Opt75(ends);
	}

	public void partitionClauseWayCalc(WayPointList ends){
		Alt74(ends);
		Expect(ends,127);
		identifierWayCalc(ends);
		Expect(ends,128);
	}

	public void sampleClauseWayCalc(WayPointList ends){
		Expect(ends,207);
		Opt76(ends);
		Expect(ends,127);
		Alt75(ends);
		Expect(ends,128);
		Alt76(ends);
	}

	/// <summary>
	/// Unlike tableSourceWayCalc, this calls joinedTableWayCalc once before Iter24, so the inner
	/// form always walks one joined table.
	/// </summary>
	public void tableSourceInnerWayCalc(WayPointList ends){
		subTableSourceWayCalc(ends);
		joinedTableWayCalc(ends);
		Iter24(ends);
	}

	public void builtInFunctionNameWayCalc(WayPointList ends){
		Alt78(ends);
	}

	public void keywordAsIdentifierWayCalc(WayPointList ends){
		Alt79(ends);
	}

	/// <summary>
	/// A string literal is one Expect step with no alternatives.
	/// </summary>
	public void stringLiteralWayCalc(WayPointList ends){
		Expect(ends,7);
	}

	//Oracle = SelectStatement.
	public void Oracle(){
		// The statement is parsed into a local; when the next choice is 1, one more token is
		// consumed after it and no node is built for that token.
		SQLSelectStatement stmt;
		selectStatement(out stmt);
		if(GetWayNode().Data == 1){
			Get();
		}
	}

	//SelectStatement = [WithClause] QueryExpression [OrderByClause] [ForUpdateClause] [SubQueryRestriction].
	public void selectStatement(out SQLSelectStatement stmt){
		// The Oracle-only clauses go into the extender, and the general ones (WITH, ORDER BY) go
		// into the statement. The cast throws InvalidCastException if the extender has another
		// type.
		stmt = new SQLSelectStatement(SQLContext);
		OracleSQLSelectStatementExtender extender = (OracleSQLSelectStatementExtender)stmt.Extender;
		// Choice 1 parses the WITH clause and then jumps into case 0, so both forms share the
		// query body. Any other value throws.
		switch(GetWayNode().Data){
			case 1:
				withClause(out stmt.WithClause);
				goto case 0;
			case 0:
				queryExpression(stmt);
				if(GetWayNode().Data == 1){
					orderByClause(out stmt.OrderBy);
				}
				if(GetWayNode().Data == 1){
					forUpdateClause(out extender.ForUpdate);
				}
				if(GetWayNode().Data == 1){
					subQueryRestriction(out extender.SubQueryRestriction);
				}
				// A final optional token is consumed with nothing stored for it.
				if(GetWayNode().Data == 1){
					Get();
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//WithClause = "with" WithClauseItem {"," WithClauseItem}.
	public void withClause(out SQLWithClause wc){
		// The leading Get consumes "with". Each loop round consumes a comma and adds one more
		// item, so "with a as (...), b as (...)" gives two items.
		wc = new SQLWithClause(SQLContext);
		Get();
		SQLWithClauseItem wci;
		withClauseItem(out wci);
		wc.Add(wci);
		while(GetWayNode().Data == 1){
			Get();
			withClauseItem(out wci);
			wc.Add(wci);
		}
	}

	//QueryExpression = ( SubQueryExpression | "(" QueryExpression ")" ) { QueryOperator ( SubQueryExpression | "(" QueryExpression ")" ) }.
	public void queryExpression(SQLSubQueryExpressions QueryExpressions){ //extended
		// The first operand has no set operator. Each later operand stores the operator that came
		// before it.
		SQLSubQueryExpression expr;
		subQueryExpression(out expr);
		if(expr != null){
			QueryExpressions.Add(expr);
		}
		// The loop test and the switch make separate GetWayNode calls, so the switch reads its own
		// choice and can return 0.
		while(GetWayNode().Data == 1){
			// isAll is reset on every round, so only a UNION that is directly followed by ALL is
			// marked All.
			bool isAll = false;
			string unionOperator;
			switch(GetWayNode().Data){
				case 0:
					Get();
					unionOperator = "Union";
					if(GetWayNode().Data == 1){
						Get();
						isAll = true;
					}
					break;
				case 1:
					Get();
					unionOperator = "Intersect";
					break;
				case 2:
					Get();
					unionOperator = "Minus";
					break;
				default: throw new Exception("Inadmissible value.");
			}
			// Trace of "q1 union all q2 minus q3": q2 gets Union with All true, q3 gets Minus with
			// All false, and q1 keeps its defaults.
			subQueryExpression(out expr);
			if(expr != null){
				QueryExpressions.Add(expr);
				expr.UnionOperator = unionOperator;
				expr.All = isAll;
			}
		}
	}

	//OrderByClause = "order" "by" OrderByItem {"," OrderByItem}.
	public void orderByClause(out SQLOrderByClause ob){
		// The two Gets consume "order" and "by". At least one item follows, then one more for each
		// comma.
		ob = new SQLOrderByClause(SQLContext);
		Get();
		Get();
		SQLOrderByItem obi;
		orderByItem(out obi);
		ob.Add(obi);
		while(GetWayNode().Data == 1){
			Get();
			orderByItem(out obi);
			ob.Add(obi);
		}
	}

	//ForUpdateClause = "for" "update" [ "of" DbColumn {"," DbColumn} ] [ "nowait" | "wait" NUMERIC_LITERAL ].
	public void forUpdateClause(out OracleSQLForUpdateClause fuc){ //extended
		// The first two Gets consume "for" and "update". When the next choice is 1, "of" is
		// consumed and a comma-separated column list follows.
		fuc = new OracleSQLForUpdateClause(SQLContext);
		Get();
		Get();
		if(GetWayNode().Data == 1){
			Get();
			SQLObjectColumn col;
			dbColumn(out col);
			fuc.Add(col);
			while(GetWayNode().Data == 1){
				Get();
				dbColumn(out col);
				fuc.Add(col);
			}
		}
		if(GetWayNode().Data == 1){
			switch(GetWayNode().Data){
				case 0:
					Get();
					fuc.WaitMode = OracleSQLForUpdateWaitMode.NoWait;
					break;
				case 1:
					Get();
					Get();
					fuc.WaitMode = OracleSQLForUpdateWaitMode.Wait;
					// t.val is the numeric token just consumed. Int32.Parse throws FormatException
					// for text such as "2.5" and OverflowException for values beyond Int32.
					fuc.WaitTime = Int32.Parse(t.val);
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}
	}

	//SubQueryRestriction = "with" ( "read" "only" | "check" "option" [ "constraint" Expression_logical ] ).
	public void subQueryRestriction(out OracleSQLSubQueryRestrictionClause sr){ //extended
		// The leading Get consumes "with". Each branch then consumes two keyword tokens, and only
		// the optional constraint expression is stored on sr.
		sr = new OracleSQLSubQueryRestrictionClause(SQLContext);
		Get();
		switch(GetWayNode().Data){
			case 0:
				Get();
				Get();
				break;
			case 1:
				Get();
				Get();
				if(GetWayNode().Data == 1){
					Get();
					expressionLogical(out sr.Constraint);
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//SubSelectStatement = [WithClause] QueryExpression [OrderByClause].
	public void subSelectStatement(out SQLSubSelectStatement stmt){
		// Parses the same WITH, query and ORDER BY parts as selectStatement, without the
		// for-update and restriction clauses. It is used for nested queries: WITH items, IN,
		// EXISTS, set comparisons and model references.
		stmt = new SQLSubSelectStatement(SQLContext);
		switch(GetWayNode().Data){
			case 1:
				withClause(out stmt.WithClause);
				goto case 0;
			case 0:
				queryExpression(stmt);
				if(GetWayNode().Data == 1){
					orderByClause(out stmt.OrderBy);
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//WithClauseItem = Identifier "as" "(" SubSelectStatement ")".
	public void withClauseItem(out SQLWithClauseItem wi){
		// After the name, the two Gets consume "as" and "(", and the last Get consumes ")".
		wi = new SQLWithClauseItem(SQLContext);
		identifier(out wi.Name);
		Get();
		Get();
		subSelectStatement(out wi.SubQuery);
		Get();
	}
	
	//Identifier = IdentifierClass | String | KeywordAsIdentifier.
	public void identifier(out AstTokenIdentifier id){
		switch(GetWayNode().Data){
			case 0:
				Get();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			case 1:
				Get();
				// For a quoted token the first and last characters are removed, so "Emp" in double
				// quotes becomes Emp with the quoted flag set. A token shorter than two characters
				// makes Substring throw ArgumentOutOfRangeException.
				id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
				break;
			case 2:
				// keywordAsIdentifier consumes the keyword, so t.val then holds its text as the
				// identifier name.
				keywordAsIdentifier();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//OrderByItem = Expression [ "asc" | "desc" ].
	public void orderByItem(out SQLOrderByItem obi){
		obi = new SQLOrderByItem(SQLContext);
		expression(out obi.Expression);
		if(GetWayNode().Data == 1){
			// An ascending marker is consumed without setting Sort, so Sort keeps whatever value
			// the constructor gave it. Only a descending marker is recorded.
			switch(GetWayNode().Data){
				case 0:
					Get();
					break;
				case 1:
					Get();
					obi.Sort = SQLOrderByOrders.Desc;
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}
	}

	//Expression = Expression_Add.
	public void expression(out SQLExpressionItem ei){
		expressionAdd(out ei);
	}

	//SubQueryExpression = QuerySpecification | "(" QueryExpression ")".
	public void subQueryExpression(out SQLSubQueryExpression subExpr){ //extended
		// Both branches assign subExpr. A parenthesised query becomes a nested
		// SQLSubQueryExpressions, with the brackets consumed around it.
		subExpr = null;
		switch(GetWayNode().Data){
			case 0:
				querySpecification(out subExpr);
				break;
			case 1:
				Get();
				subExpr = new SQLSubQueryExpressions(SQLContext);
				queryExpression((SQLSubQueryExpressions)subExpr);
				Get();
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//{/Oracle} QuerySpecification = SelectClause [ FromClause ] [ "where" Expression_logical ] [ HierarchicalQueryClause ] [ GroupByList ] [ "having" Expression_logical ] [ ModelClause ].
	public void querySpecification(out SQLSubQueryExpression subExpr){ //extended
		// The general parts (FROM, WHERE, GROUP BY, HAVING) go on the select expression. The
		// hierarchical and model clauses go on the Oracle extender.
		subExpr = new SQLSubQuerySelectExpression(SQLContext);
		OracleSQLSubQueryExtender extender = (OracleSQLSubQueryExtender)subExpr.Extender;
		selectClause((SQLSubQuerySelectExpression)subExpr);
		if(GetWayNode().Data == 1){
			fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
		}
		if(GetWayNode().Data == 1){
			Get();
			expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
		}
		// Choice 1 parses CONNECT BY first and then joins case 0. GROUP BY, HAVING and MODEL are
		// then read in that order.
		switch(GetWayNode().Data){
			case 1:
				hierarchicalQueryClause(out extender.HierarchicalQueryClause);
				goto case 0;
			case 0:
				if(GetWayNode().Data == 1){
					groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
				}
				if(GetWayNode().Data == 1){
					Get();
					expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
				}
				if(GetWayNode().Data == 1){
					// modelClause fills the existing extender.ModelClause object. It cannot
					// replace it, because the parameter is passed by value and not as out.
					modelClause(extender.ModelClause);
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//SelectClause = "select" [ "all" | "distinct" | "unique" ] SelectList.
	public void selectClause(SQLSubQuerySelectExpression subExpr){ //extended
		// Consumes "select". Choice 0 leaves SelectMode null; the other choices consume one
		// modifier and store ALL, DISTINCT or UNIQUE.
		Get();
		switch(GetWayNode().Data){
			case 0:
				subExpr.SelectMode = null;
				break;
			case 1:
				Get();
				subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
				break;
			case 2:
				Get();
				subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
				break;
			case 3:
				Get();
				subExpr.SelectMode = new SQLSubQuerySelectModeUnique(SQLContext);
				break;
			default: throw new Exception("Inadmissible value.");
		}
		selectList(out subExpr.SelectItems);
	}

	//FromClause = "from" [ TableSource ].
	public void fromClause(out SQLFromClause fc){ //extended
		// Consumes "from". The table source is optional, so an empty clause node can be returned,
		// and the table source fills fc directly.
		fc = new SQLFromClause(SQLContext);
		Get();
		if(GetWayNode().Data == 1){
			tableSource(fc);
		}
	}

	//Expression_logical = Expression_logicalTerm { "or" Expression_logicalTerm }.
	public void expressionLogical(out SQLExpressionItem ei){
		// The OR node is created lazily, on the first "or" only, so one term comes back unwrapped.
		// "a or b or c" gives one flat OR node with three children, not nested ones.
		SQLExpressionOr expr = null;
		expressionAnd(out ei);
		while(GetWayNode().Data == 1){
			Get();
			if(expr == null){
				expr = new SQLExpressionOr(SQLContext);
				expr.Add(ei);
			}
			expressionAnd(out ei);
			expr.Add(ei);
		}
		if(expr != null){
			ei = expr;
		}
	}

	//HierarchicalQueryClause = [ "start" "with" Expression_logical ] "connect" "by" [ "no" "cycle" ] Expression_logical.
	public void hierarchicalQueryClause(out OracleSQLHierarchicalQueryClause h){ //extended
		// An optional START WITH, with two keywords and a condition, comes first. The next two
		// Gets consume "connect" and "by".
		h = new OracleSQLHierarchicalQueryClause(SQLContext);
		if(GetWayNode().Data == 1){
			Get();
			Get();
			expressionLogical(out h.StartWith);
		}
		Get();
		Get();
		switch(GetWayNode().Data){
			// Case 1 consumes one token and sets NoCycle, then falls into case 0. CONNECT BY's
			// condition is parsed either way.
			case 1:
				Get();
				h.NoCycle = true;
				goto case 0;
			case 0:
				expressionLogical(out h.ConnectBy);
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//GroupByList = "group" "by" Expression {"," Expression}.
	public void groupByList(out SQLGroupByList gbc){
		gbc = new SQLGroupByList(SQLContext);
		Get();
		Get();
		SQLExpressionItem ei;
		expression(out ei);
		gbc.Add(ei);
		while(GetWayNode().Data == 1){
			Get();
			expression(out ei);
			gbc.Add(ei);
		}
	}

	//ModelClause = "model" [ CellReferenceOptions ] [ ReturnRowsClause ] { ModelReference } [ MainModel ].
	public void modelClause(OracleSQLModelClause m){ //extended
		// Consumes "model". Cell options and return rows are optional, any number of references
		// follow, and a main model is always parsed.
		Get();
		if(GetWayNode().Data == 1){
			modelCellReferenceOptions(out m.CellReferenceOptions);
		}
		if(GetWayNode().Data == 1){
			modelReturnRowsClause(out m.ReturnRows);
		}
		while(GetWayNode().Data == 1){
			OracleSQLModelReference mr;
			modelReference(out mr);
			m.Add(mr);
		}
		modelMain(out m.MainModel);
	}

	//CellReferenceOptions = ( "ignore" | "keep" | ) ( "unique" "dimension" |  "unique" "single" "reference" | ).
	public void modelCellReferenceOptions(out OracleSQLModelCellReferenceOptions mcr){ //extended
		// The navigation and uniqueness choices are made independently. Each can be None, and then
		// it consumes nothing, so an options node may stand for no tokens at all.
		mcr = new OracleSQLModelCellReferenceOptions(SQLContext);
		switch(GetWayNode().Data){
			case 0:
				Get();
				Get();
				mcr.NavType = OracleNavType.Ignore;
				break;
			case 1:
				Get();
				Get();
				mcr.NavType = OracleNavType.Keep;
				break;
			case 2:
				mcr.NavType = OracleNavType.None;
				break;
			default: throw new Exception("Inadmissible value.");
		}
		switch(GetWayNode().Data){
			case 0:
				Get();
				Get();
				mcr.UniqueType = OracleUniqueType.Dimension;
				break;
			// The single-reference form consumes three tokens. The dimension form consumes two.
			case 1:
				Get();
				Get();
				Get();
				mcr.UniqueType = OracleUniqueType.SingleReference;
				break;
			case 2:
				mcr.UniqueType = OracleUniqueType.None;
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//ReturnRowsClause = "return" ( "all" | "updated" ) "rows".
	public void modelReturnRowsClause(out OracleSQLModelReturnRowsClause mrr){ //extended
		// Three tokens in all: the leading keyword, one of two keywords, and the closing keyword.
		// Which of the two keywords appeared is not stored on mrr.
		mrr = new OracleSQLModelReturnRowsClause(SQLContext);
		Get();
		switch(GetWayNode().Data){
			case 0:
				Get();
				break;
			case 1:
				Get();
				break;
			default: throw new Exception("Inadmissible value.");
		}
		Get();
	}

	//{/Oracle} ModelReference = "reference" Identifier "on" "(" SubSelectStatement ")" ModelColumnClauses [ CellReferenceOptions ].
	public void modelReference(out OracleSQLModelReference mr){
		// Token order: the reference keyword, the name, two tokens before the subquery, one
		// closing token, then the column clauses and optional options.
		mr = new OracleSQLModelReference(SQLContext);
		Get();
		identifier(out mr.Name);
		Get();
		Get();
		subSelectStatement(out mr.SubQuery);
		Get();
		modelColumnClauses(out mr.ColumnClauses);
		if(GetWayNode().Data == 1){
			modelCellReferenceOptions(out mr.CellReferenceOptions);
		}
	}

	//{/Oracle} MainModel = [ "main" Identifier ] ModelColumnClauses [ CellReferenceOptions ] ModelRulesClause.
	public void modelMain(out OracleSQLModelMain mm){
		mm = new OracleSQLModelMain(SQLContext);
		// Without the leading keyword, no name is parsed and mm.Name keeps its initial value.
		if(GetWayNode().Data == 1){
			Get();
			identifier(out mm.Name);
		}
		modelColumnClauses(out mm.ColumnClauses);
		if(GetWayNode().Data == 1){
			modelCellReferenceOptions(out mm.CellReferenceOptions);
		}
		modelRulesClause(out mm.RulesClause);
	}

	//ModelColumnClauses = [ "partition" QueryPartitionClause [ Identifier ] ] "dimension" "by" "(" ModelColumnsList ")" "measures" "(" ModelColumnsList ")".
	public void modelColumnClauses(out OracleSQLModelColumnClauses mc){
		mc = new OracleSQLModelColumnClauses(SQLContext);
		if(GetWayNode().Data == 1){
			// queryPartitionClause consumes its own two leading keywords. An alias identifier may
			// follow it.
			queryPartitionClause(out mc.Partition);
			if(GetWayNode().Data == 1){
				identifier(out mc.PartitionAlias);
			}
		}
		// Three tokens are consumed before each list and one after each. Columns1 receives the
		// first list, and Columns2 the list after "measures".
		Get();
		Get();
		Get();
		modelColumnsList(out mc.Columns1);
		Get();
		Get();
		Get();
		modelColumnsList(out mc.Columns2);
		Get();
	}

	//{/Oracle} ModelRulesClause = [ ( "update" | "upsert" [ "all" ] | ) ( "automatic" "order" | "sequential" "order" | ) ] [ "iterate" "(" NUMERIC_LITERAL ")" [ "until" "(" Expression_logical ")" ] ] "rules" "(" ModelRuleItem {"," ModelRuleItem} ")".
	public void modelRulesClause(out OracleSQLModelRulesClause mr){ //extended
		mr = new OracleSQLModelRulesClause(SQLContext);
		// One token is consumed before the update-type choice. The token before the first rule
		// item and the one after the last are consumed separately below.
		Get();
		OracleSQLModelRuleItem mri;
		switch(GetWayNode().Data){
			case 0:
				mr.UpdateType = OracleSQLModelUpdateType.None;
				break;
			case 1:
				Get();
				mr.UpdateType = OracleSQLModelUpdateType.Update;
				break;
			case 2:
				Get();
				mr.UpdateType = OracleSQLModelUpdateType.Upsert;
				if(GetWayNode().Data == 1){
					Get();
					mr.UpdateType = OracleSQLModelUpdateType.UpsertAll;
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
		switch(GetWayNode().Data){
			case 0:
				mr.OrderType = OracleSQLModelOrderType.None;
				break;
			case 1:
				// After AUTOMATIC or SEQUENTIAL is consumed, the shared Get below consumes the
				// token that follows it.
				switch(GetWayNode().Data){
					case 0:
						Get();
						mr.OrderType = OracleSQLModelOrderType.Automatic;
						break;
					case 1:
						Get();
						mr.OrderType = OracleSQLModelOrderType.Sequental;
						break;
					default: throw new Exception("Inadmissible value.");
				}
				Get();
				break;
			default: throw new Exception("Inadmissible value.");
		}
		if(GetWayNode().Data == 1){
			// The three Gets reach the numeric literal, so t.val holds the iteration count. The
			// next Get consumes the closing bracket.
			Get();
			Get();
			Get();
			mr.IterateCount = new AstTokenNumber(SQLContext, t.val);
			Get();
			if(GetWayNode().Data == 1){
				// An UNTIL part consumes two tokens before its condition and one after it.
				Get();
				Get();
				expressionLogical(out mr.IterateUntil);
				Get();
			}
		}
		Get();
		modelRuleItem(out mri);
		mr.Add(mri);
		while(GetWayNode().Data == 1){
			Get();
			modelRuleItem(out mri);
			mr.Add(mri);
		}
		Get();
	}

	//ModelRuleItem = [ ( "update" | "upsert" [ "all" ] | ) ] ModelCellAssignment [ OrderByClause ] "=" Expression.
	public void modelRuleItem(out OracleSQLModelRuleItem mri){ //extended
		mri = new OracleSQLModelRuleItem(SQLContext);
		// Each rule may carry its own update type, chosen the same way as the clause-level type in
		// modelRulesClause.
		switch(GetWayNode().Data){
			case 0:
				mri.UpdateType = OracleSQLModelUpdateType.None;
				break;
			case 1:
				Get();
				mri.UpdateType = OracleSQLModelUpdateType.Update;
				break;
			case 2:
				Get();
				mri.UpdateType = OracleSQLModelUpdateType.Upsert;
				if(GetWayNode().Data == 1){
					Get();
					mri.UpdateType = OracleSQLModelUpdateType.UpsertAll;
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
		modelCellAssignment(out mri.CellAssignment);
		if(GetWayNode().Data == 1){
			orderByClause(out mri.OrderByClause);
		}
		// Consumes the assignment token between the cell reference and the value expression.
		Get();
		expression(out mri.Expression);
	}

	//ModelCellAssignment = DbColumn "[" ( Expression_logical | Expression ) {"," ( Expression_logical | Expression ) } "]".
	public void modelCellAssignment(out OracleSQLModelCellAssignment mca){ //extended
		mca = new OracleSQLModelCellAssignment(SQLContext);
		// The measure column is followed by one opening token, one or more comma-separated items
		// and one closing token.
		dbColumn(out mca.MeasureColumn);
		Get();
		AstNode astNode;
		modelCellAssignmentItem(out astNode);
		mca.Add(astNode);
		while(GetWayNode().Data == 1){
			Get();
			modelCellAssignmentItem(out astNode);
			mca.Add(astNode);
		}
		Get();
	}

	//DbColumn = { Identifier "." } ( Identifier | "rownum" ) [ "(" "+" ")" ].
	public void dbColumn(out SQLObjectColumn c){
		c = new SQLObjectColumn(SQLContext);
		AstTokenIdentifier i;
		while(GetWayNode().Data == 1){
			identifier(out i);
			// Each part is inserted at index 0, so parts end up in reverse source order. For
			// "s.t.c": [s], then [t, s], then [c, t, s]. The last name sits first.
			c.Insert(0, i);
			// Consumes the dot after each prefix part.
			Get();
		}
		switch(GetWayNode().Data){
			case 0:
				identifier(out i);
				c.Insert(0, i);
				break;
			case 1:
				Get();
				// Marks ROWNUM as a keyword part at the front of the column instead of an
				// identifier.
				c.InsertKeyword(0, "RowNum", false, 2);
				break;
			default: throw new Exception("Inadmissible value.");
		}
		if(GetWayNode().Data == 1){
			// The three Gets consume the bracketed plus sign, and the column is flagged as an
			// outer-join reference.
			Get();
			Get();
			Get();
			c.OuterJoin = true;
		}
	}

	//ModelCellAssignmentItem = ( Expression_logical | Expression ).
	public void modelCellAssignmentItem(out AstNode o){
		SQLExpressionItem ei;
		// Both forms return an SQLExpressionItem. Only the grammar route differs: a full logical
		// expression or a plain expression.
		switch(GetWayNode().Data){
			case 0:
				expressionLogical(out ei);
				o = ei;
				break;
			case 1:
				expression(out ei);
				o = ei;
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//QueryPartitionClause = "partition" "by" "(" Expression {"," Expression} ")".
	public void queryPartitionClause(out OracleSQLQueryPartitionClause qpc){ //extended
		qpc = new OracleSQLQueryPartitionClause(SQLContext);
		// Consumes "partition" and "by". At least one expression follows, then one more for each
		// comma.
		Get();
		Get();
		SQLExpressionItem ei;
		expression(out ei);
		qpc.Add(ei);
		while(GetWayNode().Data == 1){
			Get();
			expression(out ei);
			qpc.Add(ei);
		}
	}

	//ModelColumnsList = ModelColumn {"," ModelColumn}.
	public void modelColumnsList(out OracleSQLModelColumnsList mcl){ //extended
		mcl = new OracleSQLModelColumnsList(SQLContext);
		OracleSQLModelColumn mc;
		modelColumn(out mc);
		mcl.Add(mc);
		while(GetWayNode().Data == 1){
			Get();
			modelColumn(out mc);
			mcl.Add(mc);
		}
	}

	//ModelColumn = Expression [ ( "as" | ) AliasExpression ].
	public void modelColumn(out OracleSQLModelColumn mc){ //extended
		mc = new OracleSQLModelColumn(SQLContext);
		expression(out mc.Expression);
		if(GetWayNode().Data == 1){
			// With "as", the keyword is consumed and an AS-style alias node is made; otherwise a
			// plain alias node is made. In both cases aliasExpression then fills its Alias.
			switch(GetWayNode().Data){
				case 0:
					Get();
					mc.Alias = new SQLAliasExpressionAsAlias(SQLContext);
					break;
				case 1:
					mc.Alias = new SQLAliasExpressionAlias(SQLContext);
					break;
				default: throw new Exception("Inadmissible value.");
			}
			aliasExpression(mc.Alias);
		}
	}

	//AliasExpression = ( Identifier | String ).
	public void aliasExpression(SQLAliasExpression a){
		// The alias is either an identifier or a string literal node; both are stored in the same
		// Alias property.
		switch(GetWayNode().Data){
			case 0:
				AstTokenIdentifier id;
				identifier(out id);
				a.Alias = id;
				break;
			case 1:
				AstTokenString str;
				stringLiteral(out str);
				a.Alias = str;
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//SelectList = [ SelectItem { "," SelectItem} ].
	public void selectList(out SQLSelectItems selectList){ //extended
		selectList = new SQLSelectItems(SQLContext);
		// The list is optional, so a select clause can produce an empty SQLSelectItems.
		if(GetWayNode().Data == 1){
			SQLSelectItem item;
			selectItem(out item);
			selectList.Add(item);
			while(GetWayNode().Data == 1){
				Get();
				selectItem(out item);
				selectList.Add(item);
			}
		}
	}

	//ExpressionsList = Expression {"," Expression}.
	public void expressionsList(out SQLExpressionList el){
		// Always has at least one expression, plus one more for each comma consumed.
		el = new SQLExpressionList(SQLContext);
		SQLExpressionItem ei;
		expression(out ei);
		el.Add(ei);
		while(GetWayNode().Data == 1){
			Get();
			expression(out ei);
			el.Add(ei);
		}
	}

	//Expression_logicalTerm = Expression_logicalNot {"and" Expression_logicalNot}.
	public void expressionAnd(out SQLExpressionItem ei){
		// Builds AND the same way expressionLogical builds OR: the node is created lazily, its
		// children stay flat, and a single term comes back unwrapped.
		SQLExpressionAnd expr = null;
		expressionNot(out ei);
		while(GetWayNode().Data == 1){
			Get();
			if(expr == null){
				expr = new SQLExpressionAnd(SQLContext);
				expr.Add(ei);
			}
			expressionNot(out ei);
			expr.Add(ei);
		}
		if(expr != null){
			ei = expr;
		}
	}

	//Expression_logicalNot = [ "not" ] Expression_logicalTerm.
	public void expressionNot(out SQLExpressionItem ei){
		switch(GetWayNode().Data){
			case 0:
				// Recursion lets NOT repeat. "not not x" gives a Not node wrapping another Not
				// node around x.
				Get();
				expressionNot(out ei);
				ei = new SQLExpressionNot(SQLContext, ei);
				break;
			case 1:
				expressionLogicalTerm(out ei);
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//Expression_logicalTerm = TermCB | TermL.
	public void expressionLogicalTerm(out SQLExpressionItem ei){
		SQLExpressionLikeTemplate like;
		SQLExpressionBetween between;
		SQLExpressionIn inExpr;
		SQLOperator op;
		bool isNot;
		SQLExpressionConstant sqlConst;
		switch(GetWayNode().Data){
			// A bracketed logical expression is kept as a SQLExpressionBrackets node, so the
			// brackets remain in the tree.
			case 0:
				Get();
				expressionLogical(out ei);
				Get();
				ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
			case 1:
				// Choice 0 skips the left operand, and the null in ei is then passed on as the
				// left side of whichever predicate follows.
				switch(GetWayNode().Data){
					case 0:
						ei = null;
						break;
					case 1:
						expression(out ei);
						break;
					default: throw new Exception("Inadmissible value.");
				}
				isNot = false;
				switch(GetWayNode().Data){
					case 0:
						// One token is consumed and an "=" operator is built, whatever that
						// token's text was. The right side is a True or False keyword constant.
						Get();
						op = new SQLOperator(SQLContext, "=");
						sqlConst = new SQLExpressionConstant(SQLContext);
						switch(GetWayNode().Data){
							case 0:
								Get();
								sqlConst.AddKeyword("True", false, 2);
								break;
							case 1:
								Get();
								sqlConst.AddKeyword("False", false, 2);
								break;
							default: throw new Exception("Inadmissible value.");
						}
						ei = new SQLExpressionOperatorBinary(SQLContext, ei, op, sqlConst);
						break;
					case 1:
						comparisonOperator(out op);
						// Choice 0 takes a plain right-hand expression. Choice 1 compares against
						// a subquery with ALL, ANY or SOME.
						switch(GetWayNode().Data){
							case 0:
								ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
								expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
								break;
							case 1:
								expressionCompWithSet(ei, op, out ei);
								break;
							default: throw new Exception("Inadmissible value.");
						}
						break;
					case 2:
						// Consumes "is", an optional "not", then "null". HaveNot is set through
						// the SQLExpressionIs type.
						Get();
						if(GetWayNode().Data == 1){
							Get();
							isNot = true;
						}
						Get();
						ei = new SQLExpressionIsNull(SQLContext, ei);
						((SQLExpressionIs)ei).HaveNot = isNot;
						break;
					case 3:
						// The optional "not" comes before "like". The pattern is required and the
						// escape expression is optional.
						like = new SQLExpressionLikeTemplate(SQLContext, ei);
						ei = like;
						if(GetWayNode().Data == 1){
							Get();
							like.HaveNot = true;
						}
						Get();
						like.LikeOperator = "Like";
						expression(out like.Like);
						if(GetWayNode().Data == 1){
							Get();
							expression(out like.Escape);
						}
						break;
					case 4:
						// Token order: optional "not", the keyword, Min, the separator token, Max.
						between = new SQLExpressionBetween(SQLContext, ei);
						between.LExpression = ei;
						ei = between;
						if(GetWayNode().Data == 1){
							Get();
							between.HaveNot = true;
						}
						Get();
						expression(out between.Min);
						Get();
						expression(out between.Max);
						break;
					case 5:
						if(GetWayNode().Data == 1){
							Get();
							isNot = true;
						}
						// Consumes "in" and the opening bracket. After the subquery or value list,
						// the final Get consumes the closing bracket.
						Get();
						Get();
						inExpr = null;
						switch(GetWayNode().Data){
							case 0:
								inExpr = new SQLExpressionInSubQuery(SQLContext, ei);
								subSelectStatement(out ((SQLExpressionInSubQuery)inExpr).SubQuery);
								break;
							case 1:
								inExpr = new SQLExpressionInSet(SQLContext, ei);
								expressionsList(out ((SQLExpressionInSet)inExpr).SetItems);
								break;
							default: throw new Exception("Inadmissible value.");
						}
						inExpr.HaveNot = isNot;
						ei = inExpr;
						Get();
						break;
					default: throw new Exception("Inadmissible value.");
				}
				break;
			case 2:
				// Consumes "exists" and the opening bracket, then parses the subquery, then
				// consumes the closing bracket.
				Get();
				Get();
				ei = new SQLExpressionExists(SQLContext);
				subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
				Get();
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	//ComparisonOperator = ( "=" | "<" | ">" | "<=" | ">=" | "<>" | "!=" | "~=" | "^=" ).
	public void comparisonOperator(out SQLOperator o){
		// Each of the nine choices consumes one token. The operator keeps the exact text from
		// t.val, so "!=" and "<>" stay distinct.
		switch(GetWayNode().Data){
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
			default: throw new Exception("Inadmissible value.");
		}
		o = new SQLOperator(SQLContext, t.val);
	}

	//ExpressionCompWithSet = ( "ALL" | "ANY" | "SOME" ) "(" SubSelectStatement ")".
	public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei){ //extended
		// Choice 1 maps to Some and choice 2 to Any. The brackets around the subquery are consumed
		// with a Get on each side.
		SQLCompareWithSet compareType = SQLCompareWithSet.All;
		switch(GetWayNode().Data){
			case 0:
				Get();
				compareType = SQLCompareWithSet.All;
				break;
			case 1:
				Get();
				compareType = SQLCompareWithSet.Some;
				break;
			case 2:
				Get();
				compareType = SQLCompareWithSet.Any;
				break;
			default: throw new Exception("Inadmissible value.");
		}
		Get();
		ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
		subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
		Get();
		((SQLExpressionCompWithSet)ei).CompareType = compareType;
	}

	//Expression_Add = Expression_Factor {( "+" | "-" | "||" ) Expression_Factor}.
	public void expressionAdd(out SQLExpressionItem ei){
		// Left-associative: each round wraps the tree built so far as the left side. "a - b + c"
		// becomes ((a - b) + c).
		expressionFactor(out ei);//Left Expression_Factor.
		while(GetWayNode().Data == 1){//Iteration.
			switch(GetWayNode().Data){
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				default: throw new Exception("Inadmissible value.");
			}
			// t.val is the operator token consumed by the switch above, so "+", "-" or "||" is
			// kept as written.
			SQLOperator op = new SQLOperator(SQLContext, t.val);
			ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
			expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);//Right Expression_Factor.
		}
	}

	//Expression_Factor = Expression_Unary {( "*" | "/" ) Expression_Unary}.
	public void expressionFactor(out SQLExpressionItem ei){
		// Calls expressionUnary for both operands, so "*" and "/" bind tighter than the additive
		// operators in expressionAdd.
		expressionUnary(out ei);//Left Expression_Unary.
		while(GetWayNode().Data == 1){//Iteration.
			switch(GetWayNode().Data){
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				default: throw new Exception("Inadmissible value.");
			}
			SQLOperator op = new SQLOperator(SQLContext, t.val);
			ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
			expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);//Right Expression_Unary.
		}
	}

	//Expression_Unary = ( "+" | "-" ) Expression_Unary | Expression_Term.
	public void expressionUnary(out SQLExpressionItem ei){
		switch(GetWayNode().Data){//Expression_Unary.
			case 0:
				switch(GetWayNode().Data){
					case 0:
						Get();
						break;
					case 1:
						Get();
						break;
					default: throw new Exception("Inadmissible value.");
				}
				// The sign's text comes from t.val. The operand is parsed recursively into
				// LExpression, so "- -x" nests two prefix nodes.
				ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
				expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
				break;
			case 1:
				expressionTerm(out ei);
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

}
}// namespace
