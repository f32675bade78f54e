/*
 * Parses a SELECT statement into a syntax tree using two sets of methods that follow the same
 * grammar. The methods ending in WayCalc walk the grammar over a WayPointList: Expect takes a
 * fixed token code, and the numbered Alt, Opt and Iter helpers handle choices, optional parts and
 * repetitions. The parse methods without that suffix build the tree. Each GetWayNode().Data read
 * either picks a case of a switch or yields 1 to enter an optional part or repeat a loop, while
 * Get consumes a token and t holds the last one consumed. Each parse method mirrors its WayCalc
 * partner step for step, so their token counts and branch order must change together.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
using System;
	using System.Linq;



internal partial class OracleParser : BaseParser 
{ 
	/// <summary>
	/// Alt1 pairs with the switch on the optional leading clause in selectStatement, and Opt2 to
	/// Opt5 pair with its four trailing if tests in the same order.
	/// </summary>
	public void selectStatementWayCalc(WayPointList ends) 
	{ 
		Alt1(ends);
		queryExpressionWayCalc(ends);
		Opt2(ends);
		Opt3(ends);
		Opt4(ends);
		Opt5(ends);
	} 

	/// <summary>
	/// One Expect, one required item, then Iter1 for more items. withClause consumes the expected
	/// token with a single Get before its first item and one Get per extra item.
	/// </summary>
	public void withClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 127);
		withClauseItemWayCalc(ends);
		Iter1(ends);
	} 

	/// <summary>
	/// Iter2 is the repeated set-operator part that queryExpression handles in its while loop.
	/// </summary>
	public void queryExpressionWayCalc(WayPointList ends) 
	{ 
		subQueryExpressionWayCalc(ends);
		Iter2(ends);
	} 

	/// <summary>
	/// Two fixed tokens come before the first item, and orderByClause consumes them with exactly
	/// two Get calls, so adding or removing an Expect here must be matched there.
	/// </summary>
	public void orderByClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 90);
		Expect(ends, 31);
		orderByItemWayCalc(ends);
		Iter3(ends);
	} 

	/// <summary>
	/// Opt7 and Opt8 correspond to the optional column list and the optional wait choice in
	/// forUpdateClause.
	/// </summary>
	public void forUpdateClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 53);
		Expect(ends, 118);
		Opt7(ends);
		Opt8(ends);
	} 

	public void subQueryRestrictionWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 127);
		Alt4(ends);
	} 

	/// <summary>
	/// Unlike selectStatementWayCalc, only one optional part follows the query expression, matching
	/// the single if test in subSelectStatement.
	/// </summary>
	public void subSelectStatementWayCalc(WayPointList ends) 
	{ 
		Alt5(ends);
		queryExpressionWayCalc(ends);
		Opt10(ends);
	} 

	/// <summary>
	/// The name, two fixed tokens, a nested sub-select and one closing token. withClauseItem
	/// consumes the fixed tokens with Get calls in the same positions.
	/// </summary>
	public void withClauseItemWayCalc(WayPointList ends) 
	{ 
		identifierWayCalc(ends);
		Expect(ends, 27);
		Expect(ends, 130);
		subSelectStatementWayCalc(ends);
		Expect(ends, 131);
	} 

	public void identifierWayCalc(WayPointList ends) 
	{ 
		Alt6(ends);
	} 

	public void orderByItemWayCalc(WayPointList ends) 
	{ 
		expressionWayCalc(ends);
		Opt11(ends);
		Opt12(ends);
	} 

	/// <summary>
	/// Expressions start at the additive level. The OR, AND and NOT levels are reached only through
	/// expressionLogicalWayCalc.
	/// </summary>
	public void expressionWayCalc(WayPointList ends) 
	{ 
		expressionAddWayCalc(ends);
	} 

	public void subQueryExpressionWayCalc(WayPointList ends) 
	{ 
		Alt9(ends);
	} 

	/// <summary>
	/// Opt13 and Opt14 pair with the two if tests for the from and where parts, Alt10 with the
	/// hierarchical switch, and Opt15 to Opt17 with the last three if tests in querySpecification.
	/// </summary>
	public void querySpecificationWayCalc(WayPointList ends) 
	{ 
		selectClauseWayCalc(ends);
		Opt13(ends);
		Opt14(ends);
		Alt10(ends);
		Opt15(ends);
		Opt16(ends);
		Opt17(ends);
	} 

	/// <summary>
	/// Alt11 is the four-way select mode choice that selectClause switches on.
	/// </summary>
	public void selectClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 101);
		Alt11(ends);
		selectListWayCalc(ends);
	} 

	public void fromClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 54);
		Opt18(ends);
	} 

	public void expressionLogicalWayCalc(WayPointList ends) 
	{ 
		expressionAndWayCalc(ends);
		Iter5(ends);
	} 

	public void hierarchicalQueryClauseWayCalc(WayPointList ends) 
	{ 
		Alt12(ends);
	} 

	public void groupByListWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 56);
		Expect(ends, 31);
		expressionWayCalc(ends);
		Iter6(ends);
	} 

	/// <summary>
	/// Opt20 and Opt21 are the two optional option blocks, and Iter7 is the zero-or-more model
	/// references read by the while loop in modelClause.
	/// </summary>
	public void modelClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 136);
		Opt20(ends);
		Opt21(ends);
		Iter7(ends);
		modelMainWayCalc(ends);
	} 

	public void modelCellReferenceOptionsWayCalc(WayPointList ends) 
	{ 
		Alt15(ends);
		Alt16(ends);
	} 

	public void modelReturnRowsClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 151);
		Alt17(ends);
		Expect(ends, 100);
	} 

	public void modelReferenceWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 147);
		identifierWayCalc(ends);
		Expect(ends, 86);
		Expect(ends, 130);
		subSelectStatementWayCalc(ends);
		Expect(ends, 131);
		modelColumnClausesWayCalc(ends);
		Opt22(ends);
	} 

	public void modelMainWayCalc(WayPointList ends) 
	{ 
		Opt23(ends);
		modelColumnClausesWayCalc(ends);
		Opt24(ends);
		modelRulesClauseWayCalc(ends);
	} 

	/// <summary>
	/// modelColumnClauses mirrors this with three Gets, a list, three Gets, a list and one closing
	/// Get, so each Expect here has a matching Get there.
	/// </summary>
	public void modelColumnClausesWayCalc(WayPointList ends) 
	{ 
		Opt25(ends);
		Expect(ends, 148);
		Expect(ends, 31);
		Expect(ends, 130);
		modelColumnsListWayCalc(ends);
		Expect(ends, 131);
		Expect(ends, 149);
		Expect(ends, 130);
		modelColumnsListWayCalc(ends);
		Expect(ends, 131);
	} 

	/// <summary>
	/// Alt18 and Alt19 are the update-type and order-type switches, and Opt28 is the iterate part.
	/// The rule items sit between the last Expect pair.
	/// </summary>
	public void modelRulesClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 138);
		Alt18(ends);
		Alt19(ends);
		Opt28(ends);
		Expect(ends, 130);
		modelRuleItemWayCalc(ends);
		Iter8(ends);
		Expect(ends, 131);
	} 

	public void modelRuleItemWayCalc(WayPointList ends) 
	{ 
		Alt21(ends);
		modelCellAssignmentWayCalc(ends);
		Opt31(ends);
		Expect(ends, 144);
		expressionWayCalc(ends);
	} 

	public void modelCellAssignmentWayCalc(WayPointList ends) 
	{ 
		dbColumnWayCalc(ends);
		Expect(ends, 145);
		modelCellAssignmentItemWayCalc(ends);
		Iter9(ends);
		Expect(ends, 146);
	} 

	/// <summary>
	/// Iter10 covers the qualifier parts that dbColumn inserts in its loop, Alt22 the final name or
	/// keyword, and Opt32 the three-token outer join marker.
	/// </summary>
	public void dbColumnWayCalc(WayPointList ends) 
	{ 
		Iter10(ends);
		Alt22(ends);
		Opt32(ends);
	} 

	public void modelCellAssignmentItemWayCalc(WayPointList ends) 
	{ 
		Alt23(ends);
	} 

	public void queryPartitionClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 150);
		Expect(ends, 31);
		expressionWayCalc(ends);
		Iter11(ends);
	} 

	public void modelColumnsListWayCalc(WayPointList ends) 
	{ 
		modelColumnWayCalc(ends);
		Iter12(ends);
	} 

	public void modelColumnWayCalc(WayPointList ends) 
	{ 
		expressionWayCalc(ends);
		Opt33(ends);
	} 

	public void aliasExpressionWayCalc(WayPointList ends) 
	{ 
		Alt24(ends);
	} 

	/// <summary>
	/// The whole select list is optional, so a parse can yield an empty SQLSelectItems.
	/// </summary>
	public void selectListWayCalc(WayPointList ends) 
	{ 
		Opt35(ends);
	} 

	public void expressionsListWayCalc(WayPointList ends) 
	{ 
		expressionWayCalc(ends);
		Iter14(ends);
	} 

	public void expressionAndWayCalc(WayPointList ends) 
	{ 
		expressionNotWayCalc(ends);
		Iter15(ends);
	} 

	public void expressionNotWayCalc(WayPointList ends) 
	{ 
		Alt25(ends);
	} 

	public void expressionLogicalTermWayCalc(WayPointList ends) 
	{ 
		Alt26(ends);
	} 

	public void comparisonOperatorWayCalc(WayPointList ends) 
	{ 
		Alt32(ends);
	} 

	/// <summary>
	/// After the Alt33 choice, a sub-select is required between two fixed tokens.
	/// </summary>
	public void expressionCompWithSetWayCalc(WayPointList ends) 
	{ 
		Alt33(ends);
		Expect(ends, 130);
		subSelectStatementWayCalc(ends);
		Expect(ends, 131);
	} 

	public void expressionAddWayCalc(WayPointList ends) 
	{ 
		expressionFactorWayCalc(ends);
		Iter16(ends);
	} 

	public void expressionFactorWayCalc(WayPointList ends) 
	{ 
		expressionUnaryWayCalc(ends);
		Iter17(ends);
	} 

	public void expressionUnaryWayCalc(WayPointList ends) 
	{ 
		Alt36(ends);
	} 

	public void expressionTermWayCalc(WayPointList ends) 
	{ 
		Alt38(ends);
	} 

	public void constantWayCalc(WayPointList ends) 
	{ 
		Alt39(ends);
	} 

	public void SQLFunctionWayCalc(WayPointList ends) 
	{ 
		Alt40(ends);
		Expect(ends, 130);
		Alt41(ends);
		Expect(ends, 131);
	} 

	/// <summary>
	/// An analytic expression is a full SQLFunction followed by one fixed token and a bracketed
	/// part whose two inner sections are both optional.
	/// </summary>
	public void analyticExpressionWayCalc(WayPointList ends) 
	{ 
		SQLFunctionWayCalc(ends);
		Expect(ends, 176);
		Expect(ends, 130);
		Opt42(ends);
		Opt43(ends);
		Expect(ends, 131);
	} 

	public void caseFunctionWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 225);
		Alt45(ends);
		Opt45(ends);
		Expect(ends, 227);
	} 

	public void castFunctionWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 208);
		Expect(ends, 130);
		expressionWayCalc(ends);
		Expect(ends, 27);
		SQLTypeWayCalc(ends);
		Expect(ends, 131);
	} 

	public void substringFunctionWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 224);
		Expect(ends, 130);
		expressionWayCalc(ends);
		Expect(ends, 54);
		expressionWayCalc(ends);
		Opt46(ends);
		Expect(ends, 131);
	} 

	public void extractExpressionWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 167);
		Expect(ends, 130);
		extractFieldWayCalc(ends);
		Expect(ends, 54);
		expressionWayCalc(ends);
		Expect(ends, 131);
	} 

	public void extractFieldWayCalc(WayPointList ends) 
	{ 
		Alt46(ends);
	} 

	public void datetimeFieldWayCalc(WayPointList ends) 
	{ 
		Alt47(ends);
	} 

	public void timeZoneFieldWayCalc(WayPointList ends) 
	{ 
		Alt48(ends);
	} 

	public void nonSecondDatetimeFieldWayCalc(WayPointList ends) 
	{ 
		Alt49(ends);
	} 

	public void windowingItemWayCalc(WayPointList ends) 
	{ 
		Alt50(ends);
	} 

	public void SQLTypeUserWayCalc(WayPointList ends) 
	{ 
		qualifiedNameWayCalc(ends);
	} 

	/// <summary>
	/// Iter21 takes any number of leading qualifier parts before the required final identifier.
	/// </summary>
	public void qualifiedNameWayCalc(WayPointList ends) 
	{ 
		Iter21(ends);
		identifierWayCalc(ends);
	} 

	public void SQLTypeWayCalc(WayPointList ends) 
	{ 
		Alt53(ends);
	} 

	public void startFieldWayCalc(WayPointList ends) 
	{ 
		nonSecondDatetimeFieldWayCalc(ends);
		Opt63(ends);
	} 

	public void endFieldWayCalc(WayPointList ends) 
	{ 
		Alt62(ends);
	} 

	public void singleDatetimeFieldWayCalc(WayPointList ends) 
	{ 
		Alt63(ends);
	} 

	public void selectItemWayCalc(WayPointList ends) 
	{ 
		Alt64(ends);
	} 

	public void dbObjectWayCalc(WayPointList ends) 
	{ 
		Opt70(ends);
		identifierWayCalc(ends);
	} 

	public void tableSourceWayCalc(WayPointList ends) 
	{ 
		subTableSourceWayCalc(ends);
		Iter22(ends);
	} 

	public void subTableSourceWayCalc(WayPointList ends) 
	{ 
		Alt65(ends);
	} 

	public void joinedTableWayCalc(WayPointList ends) 
	{ 
		Alt66(ends);
	} 

	public void subTableSourceSimpleWayCalc(WayPointList ends) 
	{ 
		Alt69(ends);
	} 

	public void aliasObjectWayCalc(WayPointList ends) 
	{ 
		Opt79(ends);
		identifierWayCalc(ends);
	} 

	public void functionParametersListWayCalc(WayPointList ends) 
	{ 
		Opt80(ends);
	} 

	public void partitionClauseWayCalc(WayPointList ends) 
	{ 
		Alt70(ends);
		Expect(ends, 130);
		identifierWayCalc(ends);
		Expect(ends, 131);
	} 

	public void sampleClauseWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 214);
		Opt81(ends);
		Expect(ends, 130);
		Alt71(ends);
		Expect(ends, 131);
		Alt72(ends);
	} 

	public void builtInFunctionNameWayCalc(WayPointList ends) 
	{ 
		Alt74(ends);
	} 

	public void keywordAsIdentifierWayCalc(WayPointList ends) 
	{ 
		Alt75(ends);
	} 

	public void stringLiteralWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 7);
	} 

	/// <summary>
	/// One fixed token, an optional part, a string literal and then the qualifier, in that order.
	/// </summary>
	public void intervalLiteralWayCalc(WayPointList ends) 
	{ 
		Expect(ends, 207);
		Opt82(ends);
		stringLiteralWayCalc(ends);
		intervalQualifierWayCalc(ends);
	} 

	public void intervalQualifierWayCalc(WayPointList ends) 
	{ 
		Alt77(ends);
	} 

	/// <summary>
	/// Entry point. It parses one statement, then consumes one optional trailing token when the
	/// recorded choice is 1.
	/// </summary>
	public void Oracle() { 
		SQLSelectStatement stmt;
		selectStatement(out stmt);
		if (GetWayNode().Data == 1) {
			Get();
		}
	}

	/// <summary>
	/// The cast requires the statement's Extender to be an OracleSQLSelectStatementExtender and
	/// throws InvalidCastException otherwise. Case 0 leaves WithClause unset.
	/// </summary>
	public void selectStatement( out SQLSelectStatement stmt) {
		stmt = new SQLSelectStatement(SQLContext); OracleSQLSelectStatementExtender ex = (OracleSQLSelectStatementExtender)stmt.Extender; 
		switch (GetWayNode().Data) {
		case 0: 
			break;
		case 1: 
			withClause(out stmt.WithClause);
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		// The statement itself is handed to queryExpression, which appends each set-operator
		// operand to it.
		queryExpression(stmt);
		if (GetWayNode().Data == 1) {
			orderByClause(out stmt.OrderBy);
		}
		// These two optional clauses are stored on the Oracle extender, not on the statement.
		if (GetWayNode().Data == 1) {
			forUpdateClause(out ex.ForUpdate);
		}
		if (GetWayNode().Data == 1) {
			subQueryRestriction(out ex.SubQueryRestriction);
		}
		if (GetWayNode().Data == 1) {
			Get();
		}
	}

	/// <summary>
	/// The first Get consumes the leading token. Each further item is preceded by one separator
	/// token, consumed by the Get inside the loop, so at least one item is always added.
	/// </summary>
	public void withClause( out SQLWithClause wc) {
		wc = new SQLWithClause(SQLContext); 
		Get();
		SQLWithClauseItem wi; 
		withClauseItem(out wi);
		wc.Add(wi); 
		while (GetWayNode().Data == 1) {
			Get();
			withClauseItem(out wi);
			wc.Add(wi); 
		}
	}

	/// <summary>
	/// Operands are appended in source order. For "q1 UNION ALL q2 MINUS q3" the list holds three
	/// entries: q1 gets no operator, q2 gets Union with All true, and q3 gets Minus with All false.
	/// </summary>
	public void queryExpression( SQLSubQueryExpressions QueryExpressions) {
		SQLSubQueryExpression se; 
		subQueryExpression(out se);
		if (se != null)
		QueryExpressions.Add(se); 
		while (GetWayNode().Data == 1) {
			// All is reset for every operand, so it is true only when the optional token after the
			// case-0 operator is present.
			bool All = false; string UnionOperator;
			// The loop test and this switch read separate choices: first 1 to continue, then 0, 1
			// or 2 to pick the operator.
			switch (GetWayNode().Data) {
			case 0: 
				Get();
				UnionOperator = "Union";
				if (GetWayNode().Data == 1) {
					Get();
					All = true;
				}
				break;
			case 1: 
				Get();
				UnionOperator = "Intersect";
				break;
			case 2: 
				Get();
				UnionOperator = "Minus";
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
			subQueryExpression(out se);
			// The operator and All flag are recorded on the operand that follows them, never on
			// the one before.
			if (se != null) {
				QueryExpressions.Add(se);
				se.UnionOperator = UnionOperator;
				se.All = All;
			}
		}
	}

	/// <summary>
	/// The two Gets consume the two fixed tokens that orderByClauseWayCalc expects before the first
	/// item. Each later item follows one separator.
	/// </summary>
	public void orderByClause( out SQLOrderByClause ob) {
		ob = new SQLOrderByClause(SQLContext); 
		Get();
		Get();
		SQLOrderByItem obi; 
		orderByItem(out obi);
		ob.Add(obi); 
		while (GetWayNode().Data == 1) {
			Get();
			orderByItem(out obi);
			ob.Add(obi); 
		}
	}

	/// <summary>
	/// Two fixed tokens open the clause. The column list starts after one more token, and each
	/// further column follows a separator. WaitMode is set only when the optional wait part is
	/// present.
	/// </summary>
	public void forUpdateClause( out OracleSQLForUpdateClause fuc) {
		fuc = new OracleSQLForUpdateClause(SQLContext); 
		Get();
		Get();
		if (GetWayNode().Data == 1) {
			Get();
			SQLObjectColumn oc;
			dbColumn(out oc);
			fuc.Add(oc); 
			while (GetWayNode().Data == 1) {
				Get();
				dbColumn(out oc);
				fuc.Add(oc); 
			}
		}
		if (GetWayNode().Data == 1) {
			switch (GetWayNode().Data) {
			case 0: 
				Get();
				fuc.WaitMode = OracleSQLForUpdateWaitMode.NoWait;
				break;
			case 1: 
				Get();
				Get();
				fuc.WaitMode = OracleSQLForUpdateWaitMode.Wait;
				// t holds the second token just consumed. For example, a value of "5" gives
				// WaitTime 5. Int32.Parse throws FormatException or OverflowException when that
				// text is not an integer within Int32 range.
				fuc.WaitTime = Int32.Parse(t.val);
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
		}
	}

	/// <summary>
	/// Both branches consume two tokens after the shared first one. Only case 1 can fill
	/// Constraint, parsed as a full logical expression after one more token; otherwise it stays
	/// unset.
	/// </summary>
	public void subQueryRestriction( out OracleSQLSubQueryRestrictionClause sr) {
		sr = new OracleSQLSubQueryRestrictionClause(SQLContext); 
		Get();
		switch (GetWayNode().Data) {
		case 0: 
			Get();
			Get();
			break;
		case 1: 
			Get();
			Get();
			if (GetWayNode().Data == 1) {
				Get();
				expressionLogical(out sr.Constraint);
			}
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Same shape as the start of selectStatement, but it stops after the optional order-by clause,
	/// so no extender clauses are read for a nested query.
	/// </summary>
	public void subSelectStatement( out SQLSubSelectStatement stmt) {
		stmt = new SQLSubSelectStatement(SQLContext); 
		switch (GetWayNode().Data) {
		case 0: 
			break;
		case 1: 
			withClause(out stmt.WithClause);
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		queryExpression(stmt);
		if (GetWayNode().Data == 1) {
			orderByClause(out stmt.OrderBy);
		}
	}

	/// <summary>
	/// The two Gets after the name and the final Get match the three fixed tokens around the nested
	/// sub-select in withClauseItemWayCalc.
	/// </summary>
	public void withClauseItem( out SQLWithClauseItem wi) {
		wi = new SQLWithClauseItem(SQLContext); 
		identifier(out wi.Name);
		Get();
		Get();
		subSelectStatement(out wi.SubQuery);
		Get();
	}

	/// <summary>
	/// Case 1 drops the first and last characters of the token and marks the identifier as quoted.
	/// For example, a seven-character token such as "Emp_No" wrapped in quote marks yields Emp_No.
	/// Case 2 takes its text from the token left in t by keywordAsIdentifier.
	/// </summary>
	public void identifier( out AstTokenIdentifier id) {
		switch (GetWayNode().Data) {
		case 0: 
			Get();
			id = new AstTokenIdentifier(SQLContext, t.val, false); 
			break;
		case 1: 
			Get();
			id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length-2), true); 
			break;
		case 2: 
			keywordAsIdentifier();
			id = new AstTokenIdentifier(SQLContext, t.val, false); 
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// In the first optional part, case 0 consumes a token but leaves Sort at its default, and only
	/// case 1 sets Desc.
	/// </summary>
	public void orderByItem( out SQLOrderByItem obi) {
		obi = new SQLOrderByItem(SQLContext); 
		expression(out obi.Expression);
		if (GetWayNode().Data == 1) {
			switch (GetWayNode().Data) {
			case 0: 
				Get();
				break;
			case 1: 
				Get();
				obi.Sort = SQLOrderByOrders.Desc;
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
		}
		// One token opens the null-ordering part, and the next token decides between NullsFirst
		// and NullsLast.
		if (GetWayNode().Data == 1) {
			Get();
			switch (GetWayNode().Data) {
			case 0: 
				Get();
				obi.NullOrdering = SQLOrderByNullOrdering.NullsFirst;
				break;
			case 1: 
				Get();
				obi.NullOrdering = SQLOrderByNullOrdering.NullsLast;
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
		}
	}

	public void expression( out SQLExpressionItem ei) {
		expressionAdd(out ei);
	}

	/// <summary>
	/// Case 1 is a nested query expression between two consumed tokens. It is built as a
	/// SQLSubQueryExpressions so that its own set operators collect inside it.
	/// </summary>
	public void subQueryExpression( out SQLSubQueryExpression subExpr) {
		subExpr = null; 
		switch (GetWayNode().Data) {
		case 0: 
			querySpecification(out subExpr);
			break;
		case 1: 
			Get();
			subExpr = new SQLSubQueryExpressions(SQLContext);
			queryExpression((SQLSubQueryExpressions)subExpr);
			Get();
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// The cast requires the Extender to be an OracleSQLSubQueryExtender. subExpr is always a
	/// SQLSubQuerySelectExpression here, which is why the repeated casts succeed.
	/// </summary>
	public void querySpecification( out SQLSubQueryExpression subExpr) {
		subExpr = new SQLSubQuerySelectExpression(SQLContext); OracleSQLSubQueryExtender ex = (OracleSQLSubQueryExtender)subExpr.Extender; 
		selectClause((SQLSubQuerySelectExpression)subExpr);
		if (GetWayNode().Data == 1) {
			fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
		}
		// The Get consumes the token before the where condition. The condition is a full logical
		// expression, so OR and AND are allowed.
		if (GetWayNode().Data == 1) {
			Get();
			expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
		}
		// Case 0 leaves HierarchicalQueryClause unset.
		switch (GetWayNode().Data) {
		case 0: 
			break;
		case 1: 
			hierarchicalQueryClause(out ex.HierarchicalQueryClause);
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		if (GetWayNode().Data == 1) {
			groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
		}
		if (GetWayNode().Data == 1) {
			Get();
			expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
		}
		// modelClause fills the existing ex.ModelClause object in place instead of creating one,
		// so that object must already exist.
		if (GetWayNode().Data == 1) {
			modelClause(ex.ModelClause);
		}
	}

	/// <summary>
	/// The first Get consumes the leading token. Case 0 means no mode qualifier and sets SelectMode
	/// to null.
	/// </summary>
	public void selectClause( SQLSubQuerySelectExpression subExpr) {
		Get();
		switch (GetWayNode().Data) {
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
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		selectList(out subExpr.SelectItems);
	}

	/// <summary>
	/// When the optional part is absent, the clause is returned empty, with no table source.
	/// </summary>
	public void fromClause( out SQLFromClause fc) {
		fc = new SQLFromClause(SQLContext); 
		Get();
		if (GetWayNode().Data == 1) {
			tableSource(fc);
		}
	}

	/// <summary>
	/// The OR node is created lazily. A single operand is returned as is, while "a OR b OR c"
	/// yields one SQLExpressionOr holding a, b and c as a flat list, not nested pairs.
	/// </summary>
	public void expressionLogical( out SQLExpressionItem ei) {
		SQLExpressionOr seo = null; 
		expressionAnd(out ei);
		while (GetWayNode().Data == 1) {
			Get();
			if (seo == null) {
				seo = new SQLExpressionOr(SQLContext);
				seo.Add(ei);
			}
			expressionAnd(out ei);
			seo.Add(ei);
		}
		if (seo != null) ei = seo; 
	}

	/// <summary>
	/// Two source orders are accepted. Case 0 has an optional start part before the connect part,
	/// and case 1 has the connect part first and a required start part after it. Both fill the same
	/// StartWith and ConnectBy fields.
	/// </summary>
	public void hierarchicalQueryClause( out OracleSQLHierarchicalQueryClause h) {
		h = new OracleSQLHierarchicalQueryClause(SQLContext); 
		switch (GetWayNode().Data) {
		case 0: 
			// Two tokens precede the StartWith condition, and two more precede the optional
			// NoCycle token and ConnectBy.
			if (GetWayNode().Data == 1) {
				Get();
				Get();
				expressionLogical(out h.StartWith);
			}
			Get();
			Get();
			switch (GetWayNode().Data) {
			case 0: 
				break;
			case 1: 
				Get();
				h.NoCycle = true;
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
			expressionLogical(out h.ConnectBy);
			break;
		case 1: 
			Get();
			Get();
			switch (GetWayNode().Data) {
			case 0: 
				break;
			case 1: 
				Get();
				h.NoCycle = true;
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
			expressionLogical(out h.ConnectBy);
			Get();
			Get();
			expressionLogical(out h.StartWith);
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Two fixed tokens are consumed, then one or more expressions, each later one after a
	/// separator.
	/// </summary>
	public void groupByList( out SQLGroupByList gbc) {
		gbc = new SQLGroupByList(SQLContext); 
		Get();
		Get();
		SQLExpressionItem e;
		expression(out e);
		gbc.Add(e); 
		while (GetWayNode().Data == 1) {
			Get();
			expression(out e);
			gbc.Add(e);
		}
	}

	/// <summary>
	/// One leading token, then two optional option blocks, then zero or more model references, and
	/// finally the required main model.
	/// </summary>
	public void modelClause( OracleSQLModelClause m) {
		Get();
		if (GetWayNode().Data == 1) {
			modelCellReferenceOptions(out m.CellReferenceOptions);
		}
		if (GetWayNode().Data == 1) {
			modelReturnRowsClause(out m.ReturnRows);
		}
		while (GetWayNode().Data == 1) {
			OracleSQLModelReference mr;
			modelReference(out mr);
			m.Add(mr); 
		}
		modelMain(out m.MainModel);
	}

	/// <summary>
	/// The two choices are independent. In each, case 2 consumes nothing and records None, and the
	/// other cases consume two or three tokens.
	/// </summary>
	public void modelCellReferenceOptions( out OracleSQLModelCellReferenceOptions mcr) {
		mcr = new OracleSQLModelCellReferenceOptions(SQLContext); 
		switch (GetWayNode().Data) {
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
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		switch (GetWayNode().Data) {
		case 0: 
			Get();
			Get();
			mcr.UniqueType = OracleUniqueType.Dimension;
			break;
		case 1: 
			Get();
			Get();
			Get();
			mcr.UniqueType = OracleUniqueType.SingleReference;
			break;
		case 2: 
			mcr.UniqueType = OracleUniqueType.None;
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Consumes three tokens in all: a leading one, one of two alternatives and a closing one.
	/// </summary>
	public void modelReturnRowsClause( out OracleSQLModelReturnRowsClause mrr) {
		mrr = new OracleSQLModelReturnRowsClause(SQLContext); 
		Get();
		switch (GetWayNode().Data) {
		case 0: 
			Get();
			break;
		case 1: 
			Get();
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		Get();
	}

	/// <summary>
	/// The fixed tokens are one before the name, two before the sub-select and one after it,
	/// matching the four Expect calls in modelReferenceWayCalc.
	/// </summary>
	public void modelReference( out OracleSQLModelReference mr) {
		mr = new OracleSQLModelReference(SQLContext); 
		Get();
		identifier(out mr.Name);
		Get();
		Get();
		subSelectStatement(out mr.SubQuery);
		Get();
		modelColumnClauses(out mr.ColumnClauses);
		if (GetWayNode().Data == 1) {
			modelCellReferenceOptions(out mr.CellReferenceOptions);
		}
	}

	/// <summary>
	/// The name is optional and follows one token. The column clauses and rules clause are
	/// required, and the cell reference options between them are optional.
	/// </summary>
	public void modelMain( out OracleSQLModelMain mm) {
		mm = new OracleSQLModelMain(SQLContext); 
		if (GetWayNode().Data == 1) {
			Get();
			identifier(out mm.Name);
		}
		modelColumnClauses(out mm.ColumnClauses);
		if (GetWayNode().Data == 1) {
			modelCellReferenceOptions(out mm.CellReferenceOptions);
		}
		modelRulesClause(out mm.RulesClause);
	}

	/// <summary>
	/// The partition alias can appear only after a partition clause. The fixed Get calls match the
	/// Expect codes in modelColumnClausesWayCalc one for one.
	/// </summary>
	public void modelColumnClauses( out OracleSQLModelColumnClauses mc) {
		mc = new OracleSQLModelColumnClauses(SQLContext); 
		if (GetWayNode().Data == 1) {
			queryPartitionClause(out mc.Partition);
			if (GetWayNode().Data == 1) {
				identifier(out mc.PartitionAlias);
			}
		}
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

	/// <summary>
	/// Update type, order type and iterate part are read in that fixed order. Case 0 of each switch
	/// consumes nothing and records None.
	/// </summary>
	public void modelRulesClause( out OracleSQLModelRulesClause mr) {
		mr = new OracleSQLModelRulesClause(SQLContext); 
		Get();
		OracleSQLModelRuleItem mri;
		switch (GetWayNode().Data) {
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
			// An optional extra token after the case-2 token upgrades Upsert to UpsertAll.
			if (GetWayNode().Data == 1) {
				Get();
				mr.UpdateType = OracleSQLModelUpdateType.UpsertAll;
			}
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		switch (GetWayNode().Data) {
		case 0: 
			mr.OrderType = OracleSQLModelOrderType.None;
			break;
		case 1: 
			// The inner switch chooses Automatic or Sequental, and both are followed by one shared
			// token.
			switch (GetWayNode().Data) {
			case 0: 
				Get();
				mr.OrderType = OracleSQLModelOrderType.Automatic;
				break;
			case 1: 
				Get();
				mr.OrderType = OracleSQLModelOrderType.Sequental;
				break;
			default: 
				throw new System.Exception("Inadmissible value.");
			}
			Get();
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		// The count is taken from the third token consumed and kept as an AstTokenNumber built
		// from its text, not converted to an integer here. The until condition sits between two
		// leading tokens and one closing token.
		if (GetWayNode().Data == 1) {
			Get();
			Get();
			Get();
			mr.IterateCount = new AstTokenNumber(SQLContext, t.val);
			Get();
			if (GetWayNode().Data == 1) {
				Get();
				Get();
				expressionLogical(out mr.IterateUntil);
				Get();
			}
		}
		// Rule items are enclosed by an opening and a closing token, with one separator before
		// each item after the first.
		Get();
		modelRuleItem(out mri);
		mr.Add(mri); 
		while (GetWayNode().Data == 1) {
			Get();
			modelRuleItem(out mri);
			mr.Add(mri); 
		}
		Get();
	}

	/// <summary>
	/// Each rule can carry its own update type, read with the same three cases as the clause-level
	/// choice in modelRulesClause.
	/// </summary>
	public void modelRuleItem( out OracleSQLModelRuleItem mri) {
		mri = new OracleSQLModelRuleItem(SQLContext); 
		switch (GetWayNode().Data) {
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
			if (GetWayNode().Data == 1) {
				Get();
				mri.UpdateType = OracleSQLModelUpdateType.UpsertAll;
			}
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		modelCellAssignment(out mri.CellAssignment);
		if (GetWayNode().Data == 1) {
			orderByClause(out mri.OrderByClause);
		}
		// This Get consumes the fixed token between the assignment target and its value
		// expression.
		Get();
		expression(out mri.Expression);
	}

	/// <summary>
	/// The measure column is followed by an opening token, one or more cell items with a separator
	/// between each, and a closing token.
	/// </summary>
	public void modelCellAssignment( out OracleSQLModelCellAssignment mca) {
		mca = new OracleSQLModelCellAssignment(SQLContext); 
		dbColumn(out mca.MeasureColumn);
		Get();
		AstNode o;
		modelCellAssignmentItem(out o);
		mca.Add(o); 
		while (GetWayNode().Data == 1) {
			Get();
			modelCellAssignmentItem(out o);
			mca.Add(o); 
		}
		Get();
	}

	/// <summary>
	/// Each part is inserted at index 0, so parts end up last-first. For a.b.c the loop gives [a],
	/// then [b, a], and the final name gives [c, b, a].
	/// </summary>
	public void dbColumn( out SQLObjectColumn c) {
		c = new SQLObjectColumn(SQLContext); 
		AstTokenIdentifier id;
		while (GetWayNode().Data == 1) {
			identifier(out id);
			c.Insert(0, id); 
			Get();
		}
		switch (GetWayNode().Data) {
		case 0: 
			identifier(out id);
			c.Insert(0, id);
			break;
		case 1: 
			Get();
			c.InsertKeyword(0, "RowNum", false, Indent.Row);
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
		// Three consumed tokens form the outer join marker, which sets OuterJoin.
		if (GetWayNode().Data == 1) {
			Get();
			Get();
			Get();
			c.OuterJoin = true;
		}
	}

	/// <summary>
	/// Case 0 allows a full logical expression, and case 1 only an additive-level expression. Both
	/// are returned through the common AstNode type.
	/// </summary>
	public void modelCellAssignmentItem( out AstNode o) {
		switch (GetWayNode().Data) {
		case 0: 
			SQLExpressionItem eli1;
			expressionLogical(out eli1);
			o = eli1;
			break;
		case 1: 
			SQLExpressionItem eli2;
			expression(out eli2);
			o = eli2;
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	public void queryPartitionClause( out OracleSQLQueryPartitionClause qpc) {
		qpc = new OracleSQLQueryPartitionClause(SQLContext); 
		Get();
		Get();
		SQLExpressionItem e;
		expression(out e);
		qpc.Add(e); 
		while (GetWayNode().Data == 1) {
			Get();
			expression(out e);
			qpc.Add(e);
		}
	}

	public void modelColumnsList( out OracleSQLModelColumnsList mcl) {
		mcl = new OracleSQLModelColumnsList(SQLContext); 
		OracleSQLModelColumn mc;
		modelColumn(out mc);
		mcl.Add(mc); 
		while (GetWayNode().Data == 1) {
			Get();
			modelColumn(out mc);
			mcl.Add(mc); 
		}
	}

	/// <summary>
	/// Two separate choices are read: the first decides whether an alias exists, and the second
	/// whether a token precedes it, which sets AsKeyword.
	/// </summary>
	public void modelColumn( out OracleSQLModelColumn mc) {
		mc = new OracleSQLModelColumn(SQLContext); 
		expression(out mc.Expression);
		if (GetWayNode().Data == 1) {
			mc.Alias = new SQLAliasExpressionAlias(SQLContext);
			if (GetWayNode().Data == 1) {
				Get();
				((SQLAliasExpressionAlias)mc.Alias).AsKeyword = true;
			}
			aliasExpression(mc.Alias);
		}
	}

	/// <summary>
	/// The alias is either an identifier or a string literal, and both are stored in the same Alias
	/// property.
	/// </summary>
	public void aliasExpression( SQLAliasExpression a) {
		switch (GetWayNode().Data) {
		case 0: 
			AstTokenIdentifier id;
			identifier(out id);
			a.Alias = id;
			break;
		case 1: 
			AstTokenString s;
			stringLiteral(out s);
			a.Alias = s;
			break;
		default: 
			throw new System.Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// When the optional part is absent, the list stays empty. Otherwise items are separated by one
	/// consumed token each.
	/// </summary>
	public void selectList( out SQLSelectItems selectList) {
		selectList = new SQLSelectItems(SQLContext); 
		if (GetWayNode().Data == 1) {
			SQLSelectItem i;
			selectItem(out i);
			selectList.Add(i); 
			while (GetWayNode().Data == 1) {
				Get();
				selectItem(out i);
				selectList.Add(i); 
			}
		}
	}

	public void expressionsList( out SQLExpressionList el) {
		el = new SQLExpressionList(SQLContext); 
		SQLExpressionItem e;
		expression(out e);
		el.Add(e); 
		while (GetWayNode().Data == 1) {
			Get();
			expression(out e);
			el.Add(e);
		}
	}
} // end OracleParser 
}
