/*
 * Builds a syntax tree for SQL Server SELECT statements by replaying a recorded path of parse
 * decisions instead of looking ahead at tokens. The WayCalc methods describe which tokens may come
 * next: each one appends to the shared WayPointList, in grammar order, through Expect and the Alt,
 * Opt and Iter helpers. The tree-building methods descend from MSSQL through selectStatement, set
 * operators, clauses, conditions and arithmetic down to single terms. At every choice point they
 * read GetWayNode().Data: 1 takes an optional part or repeats a loop, a switch index picks an
 * alternative, and any other value throws. Get() consumes a token, and the text is read from t.val
 * only after that call, so Get and GetWayNode calls must run in exactly the order the path was
 * recorded.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    internal partial class MSSQLParser : BaseParser {
/// <summary>
/// Adds the allowed tokens of a convert call to ends in grammar order: fixed tokens through Expect,
/// then the target SQL type, one expression, the optional part handled by Opt39 and a closing
/// token.
/// </summary>
public void convertFunctionWayCalc(WayPointList ends) {
Expect(ends, 116);
Expect(ends, 203);
SQLTypeWayCalc(ends);
Expect(ends, 202);
expressionWayCalc(ends);
Opt39(ends);
Expect(ends, 204);
}


/// <summary>
/// The function name comes from the Alt46 alternatives, and the date part is always the first
/// argument; Iter22 covers any further arguments before the closing Expect.
/// </summary>
public void dateFunctionWithDatePartParamWayCalc(WayPointList ends) {
Alt46(ends);
Expect(ends, 203);
datePartWayCalc(ends);
Iter22(ends);
Expect(ends, 204);
}


/// <summary>
/// A collation is one fixed token followed by an ordinary identifier, so every identifier form is
/// allowed as the collation name.
/// </summary>
public void collateWayCalc(WayPointList ends) {
Expect(ends, 92);
identifierWayCalc(ends);
}


public void datePartWayCalc(WayPointList ends) {
Expect(ends, 4);
}


/// <summary>
/// A type is one name from the Alt47 choices plus the optional part from Opt42, so the same type
/// name may appear with or without that part.
/// </summary>
public void SQLTypeWayCalc(WayPointList ends) {
Alt47(ends);
Opt42(ends);
}


public void selectItemWayCalc(WayPointList ends) {
Alt49(ends);
}


/// <summary>
/// The optional prefix from Opt46 comes before the identifier, so a bare identifier is also a valid
/// object.
/// </summary>
public void dbObjectWayCalc(WayPointList ends) {
Opt46(ends);
identifierWayCalc(ends);
}


/// <summary>
/// A table source is one sub-source followed by any number of repeats from Iter23, which keeps the
/// first sub-source mandatory.
/// </summary>
public void tableSourceWayCalc(WayPointList ends) {
subTableSourceWayCalc(ends);
Iter23(ends);
}


public void subTableSourceWayCalc(WayPointList ends) {
Alt53(ends);
}


public void joinedTableWayCalc(WayPointList ends) {
Alt58(ends);
}


public void aliasObjectWayCalc(WayPointList ends) {
Opt60(ends);
identifierWayCalc(ends);
}


public void functionParametersListWayCalc(WayPointList ends) {
Opt61(ends);
}


/// <summary>
/// At least one table hint is required between the fixed tokens; Iter26 adds the optional further
/// hints.
/// </summary>
public void joinObjectHintWayCalc(WayPointList ends) {
Expect(ends, 196);
Expect(ends, 203);
tableHintWayCalc(ends);
Iter26(ends);
Expect(ends, 204);
}


public void joinTypeHintWayCalc(WayPointList ends) {
Alt62(ends);
}


public void tableHintWayCalc(WayPointList ends) {
Alt63(ends);
}


public void builtInFunctionNameWayCalc(WayPointList ends) {
Alt67(ends);
}


public void systemVariableWayCalc(WayPointList ends) {
Alt68(ends);
}


public void keywordAsIdentifierWayCalc(WayPointList ends) {
Alt69(ends);
}
        /// <summary>
        /// Entry point: parses exactly one select statement, then consumes every trailing token
        /// that the path marks with 1, so trailing tokens are accepted zero or more times.
        /// </summary>
        public void MSSQL() {
		
		SQLSelectStatement stmt;
		
		selectStatement(out stmt);
		if (GetWayNode().Data == 1) {
			Get();
		}
		while (GetWayNode().Data == 1) {
			Get();
		}
	}

	/// <summary>
	/// Clauses are parsed in a fixed order, WITH, query expression, ORDER BY, COMPUTE, FOR, OPTION,
	/// and each optional clause is entered only when its path node is 1.
	/// </summary>
	public void selectStatement(out SQLSelectStatement stmt) {
		stmt = new SQLSelectStatement(SQLContext);
		
		// Case 0 means no WITH clause, so WithClause is left as the constructor set it.
		switch (GetWayNode().Data) {
		case 0: {
			break;
		}
		case 1: {
			withClause(out stmt.WithClause);
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
		// The statement itself is passed as the list of query expressions, so union operands are
		// stored directly on stmt.
		queryExpression(stmt);
		if (GetWayNode().Data == 1) {
			orderByClause(out stmt.OrderBy);
		}
		if (GetWayNode().Data == 1) {
			// COMPUTE is stored on the extender, and the cast throws if the extender is of any
			// other type.
			computeClause(out ((MSSQLSelectStatementExtender)stmt.Extender).Compute);
		}
		if (GetWayNode().Data == 1) {
			// The FOR and OPTION clauses only consume tokens; nothing from them is stored in the
			// tree.
			forClause();
		}
		if (GetWayNode().Data == 1) {
			optionClause();
		}
		if (GetWayNode().Data == 1) {
			Get();
		}
		while (GetWayNode().Data == 1) {
			Get();
		}
	}

	public void withClause(out SQLWithClause wc) {
		wc = new SQLWithClause(SQLContext);
		SQLWithClauseItem wi;
		
		// The first Get consumes the clause keyword; every later item is preceded by a separator
		// token consumed inside the loop.
		Get();
		withClauseItem(out wi);
		wc.Add(wi);
		while (GetWayNode().Data == 1) {
			Get();
			withClauseItem(out wi);
			wc.Add(wi);
		}
	}

	/// <summary>
	/// The result is a flat list: the first operand carries no operator, and each later operand
	/// stores the set operator and ALL flag that came before it. For A UNION ALL B EXCEPT C the
	/// list is A, B (Union, All = true), C (Except, All = false); no precedence is applied between
	/// operators.
	/// </summary>
	public void queryExpression(SQLSubQueryExpressions QueryExpressions) {
		SQLSubQueryExpression subExpr;
		
		subQueryExpression(out subExpr);
		QueryExpressions.Add(subExpr);
		while (GetWayNode().Data == 1) {
			// all is reset on each pass, so ALL after one UNION never carries over to the next
			// operator.
			bool all = false;
			string unOper;
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				unOper = "Union";
				if (GetWayNode().Data == 1) {
					Get();
					all = true;
				}
				break;
			}
			case 1: {
				Get();
				unOper = "Except";
				break;
			}
			case 2: {
				Get();
				unOper = "Intersect";
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			subQueryExpression(out subExpr);
			QueryExpressions.Add(subExpr);
			subExpr.UnionOperator = unOper; subExpr.All = all; 
		}
	}

	/// <summary>
	/// Two keyword tokens are consumed before the first item; the later items are each preceded by
	/// a separator.
	/// </summary>
	public void orderByClause(out SQLOrderByClause ob) {
		ob = new SQLOrderByClause(SQLContext);
		SQLOrderByItem oi;
		
		Get();
		Get();
		orderByItem(out oi);
		ob.Add(oi);
		while (GetWayNode().Data == 1) {
			Get();
			orderByItem(out oi);
			ob.Add(oi);
		}
	}

	/// <summary>
	/// Each item is added to cc before its fields are filled, so the out arguments write into the
	/// object already in the list. Every item is a function name, an opening token, an expression
	/// and a closing token.
	/// </summary>
	public void computeClause(out SQLComputeClause cc) {
		cc = new SQLComputeClause(SQLContext);
		
		Get();
		SQLComputeItem ci = new SQLComputeItem(SQLContext);
		cc.Add(ci);
		computeFunction(out ci.FuncName);
		Get();
		expression(out ci.Expression);
		Get();
		while (GetWayNode().Data == 1) {
			Get();
			ci = new SQLComputeItem(SQLContext);
			cc.Add(ci);
			
			computeFunction(out ci.FuncName);
			Get();
			expression(out ci.Expression);
			Get();
		}
		// ByPart is assigned only when the trailing grouping part is present; otherwise it keeps
		// its constructor value.
		if (GetWayNode().Data == 1) {
			Get();
			cc.ByPart = new SQLExpressionList(SQLContext);
			SQLExpressionItem ei;
			expression(out ei);
			cc.ByPart.Add(ei);
			while (GetWayNode().Data == 1) {
				Get();
				expression(out ei);
				cc.ByPart.Add(ei);
			}
		}
	}

	/// <summary>
	/// Only validates and consumes tokens: case 0 is a single token, while case 1 takes one of
	/// three tokens followed by up to three optional suffixes of two, two and three tokens.
	/// </summary>
	public void forClause() {
		Get();
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			break;
		}
		case 1: {
			Get();
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			case 2: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			if (GetWayNode().Data == 1) {
				Get();
				Get();
			}
			if (GetWayNode().Data == 1) {
				Get();
				Get();
			}
			if (GetWayNode().Data == 1) {
				Get();
				Get();
				Get();
			}
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// A keyword and an opening token, then one or more hints with separators, then the closing
	/// token; no hint is recorded in the tree.
	/// </summary>
	public void optionClause() {
		Get();
		Get();
		queryHint();
		while (GetWayNode().Data == 1) {
			Get();
			queryHint();
		}
		Get();
	}

	/// <summary>
	/// Covers the subquery form used for CTE bodies, IN, EXISTS, scalar subqueries and set
	/// comparisons, which allows ORDER BY but has no WITH, COMPUTE, FOR or OPTION clause.
	/// </summary>
	public void subSelectStatement(out SQLSubSelectStatement stmt) {
		stmt = new SQLSubSelectStatement(SQLContext); 
		
		queryExpression(stmt);
		if (GetWayNode().Data == 1) {
			orderByClause(out stmt.OrderBy);
		}
	}

	public void aliasExpressionList(out AstAliasExpressionsList ael) {
		ael = new AstAliasExpressionsList(SQLContext);
		// A new SQLAliasExpression is made for every entry, so no two list items share one object.
		SQLAliasExpression ae = new SQLAliasExpression(SQLContext);
		
		aliasExpression(ae);
		ael.Add(ae);
		while (GetWayNode().Data == 1) {
			Get();
			ae = new SQLAliasExpression(SQLContext);
			aliasExpression(ae);
			ael.Add(ae);
		}
	}

	/// <summary>
	/// An alias is either an identifier or a string literal, so Alias receives either an
	/// AstTokenIdentifier or an AstTokenString.
	/// </summary>
	public void aliasExpression(SQLAliasExpression a) {
		switch (GetWayNode().Data) {
		case 0: {
			AstTokenIdentifier id;
			
			identifier(out id);
			a.Alias = id; 
			break;
		}
		case 1: {
			AstTokenString str;
			
			stringLiteral(out str);
			a.Alias = str; 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void withClauseItem(out SQLWithClauseItem wi) {
		wi = new SQLWithClauseItem(SQLContext);
		
		identifier(out wi.Name);
		// The column name list is optional and is enclosed by the Get calls before and after it.
		if (GetWayNode().Data == 1) {
			Get();
			aliasExpressionList(out wi.ColumnNamesList);
			Get();
		}
		// Two tokens come between the name (or column list) and the subquery, and one closing
		// token follows it.
		Get();
		Get();
		subSelectStatement(out wi.SubQuery);
		Get();
	}

	/// <summary>
	/// In cases 1 and 2 the delimiters are passed to Helpers.ExtractQuotedIdentifier, and the
	/// identifier is flagged as quoted; the plain and keyword forms keep t.val as is and are
	/// flagged unquoted.
	/// </summary>
	public void identifier(out AstTokenIdentifier id) {
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			id = new AstTokenIdentifier(SQLContext, t.val, false); 
			break;
		}
		case 1: {
			Get();
			id = new AstTokenIdentifier(
			                      SQLContext,
			                      Helpers.ExtractQuotedIdentifier(t.val, "[", "]"),
			                      true); 
			break;
		}
		case 2: {
			Get();
			id = new AstTokenIdentifier(
			                      SQLContext,
			                      Helpers.ExtractQuotedIdentifier(t.val, "\"", "\""),
			                      true); 
			break;
		}
		case 3: {
			// keywordAsIdentifier consumes the keyword, so t.val already holds its text when the
			// identifier is built.
			keywordAsIdentifier();
			id = new AstTokenIdentifier(SQLContext, t.val, false); 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void orderByItem(out SQLOrderByItem obi) {
		obi = new SQLOrderByItem(SQLContext);
		
		expression(out obi.Expression);
		// Reading GetWayNode() again right after the check fetches the next decision: case 0
		// consumes an ascending marker and leaves Sort unchanged, case 1 sets Desc.
		if (GetWayNode().Data == 1) {
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				obi.Sort = SQLOrderByOrders.Desc; 
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
		}
	}

	/// <summary>
	/// Arithmetic precedence runs from lowest to highest as expressionBitwise, expressionAdd,
	/// expressionFactor, expressionUnary and expressionTerm, and each level calls the next one for
	/// its operands.
	/// </summary>
	public void expression(out SQLExpressionItem ei) {
		expressionBitwise(out ei);
	}

	public void subQueryExpression(out SQLSubQueryExpression subExpr) {
		subExpr = null;
		
		switch (GetWayNode().Data) {
		case 0: {
			querySpecification(out subExpr);
			break;
		}
		// A parenthesized operand becomes its own nested SQLSubQueryExpressions, so (A UNION B)
		// EXCEPT C keeps A UNION B together as a single operand of the outer list.
		case 1: {
			Get();
			subExpr = new SQLSubQueryExpressions(SQLContext); 
			queryExpression((SQLSubQueryExpressions)subExpr);
			Get();
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void querySpecification(out SQLSubQueryExpression subExpr) {
		subExpr = new SQLSubQuerySelectExpression(SQLContext);  
		// The extender is taken before parsing so that the INTO target can be written straight
		// into ext.Into; the cast throws if the extender is of another type.
		MSSQLSubQuerySelectExpressionExtender ext = (MSSQLSubQuerySelectExpressionExtender)subExpr.Extender;
		
		selectClause((SQLSubQuerySelectExpression)subExpr);
		switch (GetWayNode().Data) {
		case 0: {
			intoClause(out ext.Into);
			// After INTO, control falls into case 1 so that FROM, WHERE, GROUP BY and HAVING are
			// checked the same way as when INTO is absent.
			goto case 1;
		}
		case 1: {
			if (GetWayNode().Data == 1) {
				fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
			}
			if (GetWayNode().Data == 1) {
				// The Get before WHERE and HAVING consumes the clause keyword; the condition is
				// then parsed as a full OR/AND expression.
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
			}
			if (GetWayNode().Data == 1) {
				groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
			}
			if (GetWayNode().Data == 1) {
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
			}
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void selectClause(SQLSubQuerySelectExpression subExpr) {
		Get();
		switch (GetWayNode().Data) {
		case 0: {
			// Case 0 means no ALL or DISTINCT, and SelectMode is set to null explicitly.
			subExpr.SelectMode = null; 
			break;
		}
		case 1: {
			Get();
			subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext); 
			break;
		}
		case 2: {
			Get();
			subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext); 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
		// For TOP, the count is parsed as a full expression; case 0 stores it as a row count, and
		// case 1 consumes one more token and stores it as a percent.
		if (GetWayNode().Data == 1) {
			Get();
			MSSQLSubQuerySelectExpressionExtender ext = (MSSQLSubQuerySelectExpressionExtender)subExpr.Extender;
			SQLExpressionItem topExpr;
			
			expression(out topExpr);
			switch (GetWayNode().Data) {
			case 0: {
				ext.Top = new SQLSubQueryTopRows(SQLContext);
				((SQLSubQueryTopRows)ext.Top).Count = topExpr;
				
				break;
			}
			case 1: {
				Get();
				ext.Top = new SQLSubQueryTopPercent(SQLContext);
				((SQLSubQueryTopPercent)ext.Top).Count = topExpr;
				
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			// The two tokens of WITH TIES mark whichever Top object was created just above, rows
			// or percent.
			if (GetWayNode().Data == 1) {
				Get();
				Get();
				ext.Top.WithTies = new SQLSubQueryTopWithTies(SQLContext); 
			}
		}
		selectList(out subExpr.SelectItems);
	}

	public void intoClause(out SQLQualifiedName qn) {
		Get();
		qualifiedName(out qn);
	}

	public void fromClause(out SQLFromClause fc) {
		fc = new SQLFromClause(SQLContext);
		
		// The keyword is consumed even when no table source follows, so a FROM clause can come
		// back with no tables.
		Get();
		if (GetWayNode().Data == 1) {
			tableSource(fc);
		}
	}

	public void expressionLogical(out SQLExpressionItem ei) {
		SQLExpressionOr subExpr = null;
		
		// The OR node is created only when a second operand appears, so a single operand is
		// returned unwrapped. For a OR b OR c the result is one flat SQLExpressionOr holding a, b
		// and c.
		expressionAnd(out ei);
		while (GetWayNode().Data == 1) {
			Get();
			if (subExpr == null) {
			subExpr = new SQLExpressionOr(SQLContext);
			subExpr.Add(ei);
			}
			expressionAnd(out ei);
			subExpr.Add(ei);
		}
		if (subExpr != null)
		
			ei = subExpr;
	}

	public void groupByList(out SQLGroupByList gbc) {
		gbc = new SQLGroupByList(SQLContext);
		SQLExpressionItem ei;
		MSSQLGroupByListExtender ext = (MSSQLGroupByListExtender)gbc.Extender;
		
		// Two keyword tokens start the clause, and an optional ALL token sets ext.All before the
		// first grouping expression.
		Get();
		Get();
		if (GetWayNode().Data == 1) {
			Get();
			ext.All = true; 
		}
		expression(out ei);
		gbc.Add(ei);
		while (GetWayNode().Data == 1) {
			Get();
			expression(out ei);
			gbc.Add(ei);
		}
		// After the list, one token is consumed and then CUBE (case 0) or ROLLUP (case 1) is
		// recorded in GroupWith.
		if (GetWayNode().Data == 1) {
			Get();
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				ext.GroupWith = MSSQLGroupByWith.Cube; 
				break;
			}
			case 1: {
				Get();
				ext.GroupWith = MSSQLGroupByWith.Rollup; 
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
		}
	}

	public void selectList(out SQLSelectItems selectList) {
		selectList = new SQLSelectItems(SQLContext);
		SQLSelectItem si;
		
		// The select list may be empty: when the path node is not 1, SelectItems is an empty list,
		// never null.
		if (GetWayNode().Data == 1) {
			selectItem(out si);
			selectList.Add(si); 
			
			while (GetWayNode().Data == 1) {
				Get();
				selectItem(out si);
				selectList.Add(si); 
				
			}
		}
	}

	/// <summary>
	/// Every part is inserted at index 0, so the parts end up in reverse text order. For a.b.c: a
	/// gives [a], b gives [b, a], c gives [c, b, a].
	/// </summary>
	public void qualifiedName(out SQLQualifiedName qn) {
		qn = new SQLQualifiedName(SQLContext);
		AstTokenIdentifier id;
		
		while (GetWayNode().Data == 1) {
			identifier(out id);
			Get();
			qn.Insert(0, id); 
		}
		identifier(out id);
		qn.Insert(0, id);
	}

	/// <summary>
	/// Only validates and consumes the tokens of one hint; each case takes a fixed number of
	/// tokens, and nothing is recorded in the tree.
	/// </summary>
	public void queryHint() {
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			case 2: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			break;
		}
		case 1: {
			Get();
			Get();
			break;
		}
		case 2: {
			Get();
			Get();
			break;
		}
		case 3: {
			Get();
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			break;
		}
		case 4: {
			Get();
			Get();
			break;
		}
		case 5: {
			Get();
			Get();
			break;
		}
		case 6: {
			Get();
			Get();
			break;
		}
		case 7: {
			Get();
			Get();
			break;
		}
		case 8: {
			Get();
			Get();
			break;
		}
		case 9: {
			Get();
			Get();
			break;
		}
		case 10: {
			Get();
			Get();
			break;
		}
		case 11: {
			Get();
			Get();
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Each of the nine cases consumes one function token; the name is then taken from t.val and
	/// stored as a one-part qualified name.
	/// </summary>
	public void computeFunction(out SQLQualifiedName qn) {
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			break;
		}
		case 1: {
			Get();
			break;
		}
		case 2: {
			Get();
			break;
		}
		case 3: {
			Get();
			break;
		}
		case 4: {
			Get();
			break;
		}
		case 5: {
			Get();
			break;
		}
		case 6: {
			Get();
			break;
		}
		case 7: {
			Get();
			break;
		}
		case 8: {
			Get();
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
		qn = new SQLQualifiedName(SQLContext);
		qn.AddIdentifier(t.val, false, Indent.Row);
	}

	public void expressionList(out SQLExpressionList el) { 
		el = new SQLExpressionList(SQLContext);
		SQLExpressionItem ei;
		
		expression(out ei);
		el.Add(ei);
		while (GetWayNode().Data == 1) {
			Get();
			expression(out ei);
			el.Add(ei);
		}
	}

	/// <summary>
	/// Same lazy grouping as expressionLogical, one level down, so AND binds tighter than OR: a OR
	/// b AND c gives Or(a, And(b, c)).
	/// </summary>
	public void expressionAnd(out SQLExpressionItem ei) {
		SQLExpressionAnd subExpr = null;
		
		expressionNot(out ei);
		while (GetWayNode().Data == 1) {
			Get();
			if (subExpr == null) {
			subExpr = new SQLExpressionAnd(SQLContext);
			subExpr.Add(ei);
			}
			expressionNot(out ei);
			subExpr.Add(ei);
		}
		if (subExpr != null)
		
			ei = subExpr;
	}

	/// <summary>
	/// NOT is recursive, so NOT NOT x becomes two nested SQLExpressionNot nodes around x.
	/// </summary>
	public void expressionNot(out SQLExpressionItem ei) {
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			expressionNot(out ei);
			ei = new SQLExpressionNot(SQLContext, ei); 
			break;
		}
		case 1: {
			expressionLogicalTerm(out ei);
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void expressionLogicalTerm(out SQLExpressionItem ei) {
		SQLExpressionLikeTemplate subExpr;
		SQLExpressionBetween el;
		SQLExpressionIn subExprIn;
		SQLOperator oper;
		bool haveNot;
		SQLExpressionConstant constExpr;
		AstTokenString queryStr;
		AstTokenKeyword funcName;
		
		// Case 0 is a parenthesized condition, case 1 a predicate on an expression, case 2 EXISTS
		// and case 3 a full-text search.
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			expressionLogical(out ei);
			Get();
			ei = new SQLExpressionBrackets(SQLContext, ei); 
			break;
		}
		case 1: {
			switch (GetWayNode().Data) {
			case 0: {
				// The path may record no left operand, and then ei is null when the operator forms
				// below wrap it.
				ei = null; 
				break;
			}
			case 1: {
				expression(out ei);
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			haveNot = false;
			
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				// This form is stored as an equality with a keyword constant: a left operand x
				// gives the binary node x = True or x = False.
				oper = new SQLOperator(SQLContext, "=");
				constExpr = new SQLExpressionConstant(SQLContext);
				
				switch (GetWayNode().Data) {
				case 0: {
					Get();
					constExpr.AddKeyword("True", false, Indent.Row); 
					break;
				}
				case 1: {
					Get();
					constExpr.AddKeyword("False", false, Indent.Row); 
					break;
				}
				default: throw new Exception("Inadmissible value.");
				}
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper, constExpr); 
				break;
			}
			case 1: {
				comparisonOperator(out oper);
				switch (GetWayNode().Data) {
				case 0: {
					ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper); 
					expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
					break;
				}
				case 1: {
					// After the operator, case 1 hands the left side and operator to
					// expressionCompWithSet, which replaces ei with a set comparison.
					expressionCompWithSet(ei, oper, out ei);
					break;
				}
				default: throw new Exception("Inadmissible value.");
				}
				break;
			}
			case 2: {
				Get();
				// The optional NOT comes before the tested keyword; HaveNot is set after
				// construction through the shared SQLExpressionIs type.
				if (GetWayNode().Data == 1) {
					Get();
					haveNot = true; 
				}
				switch (GetWayNode().Data) {
				case 0: {
					Get();
					ei = new SQLExpressionIsNull(SQLContext, ei); 
					break;
				}
				case 1: {
					Get();
					ei = new SQLExpressionIsFalse(SQLContext, ei); 
					break;
				}
				case 2: {
					Get();
					ei = new SQLExpressionIsTrue(SQLContext, ei); 
					break;
				}
				case 3: {
					Get();
					ei = new SQLExpressionIsUnknown(SQLContext, ei); 
					break;
				}
				default: throw new Exception("Inadmissible value.");
				}
				((SQLExpressionIs)ei).HaveNot = haveNot; 
				break;
			}
			case 3: {
				subExpr = new SQLExpressionLikeTemplate(SQLContext, ei); 
				ei = subExpr;
				
				// The NOT marker comes before the LIKE token, and ESCAPE with its expression is
				// optional after the pattern.
				if (GetWayNode().Data == 1) {
					Get();
					subExpr.HaveNot = true; 
				}
				Get();
				subExpr.LikeOperator = "Like"; 
				expression(out subExpr.Like);
				if (GetWayNode().Data == 1) {
					Get();
					expression(out subExpr.Escape);
				}
				break;
			}
			case 4: {
				el = new SQLExpressionBetween(SQLContext, ei);
				el.LExpression = ei;
				ei = el;
				
				if (GetWayNode().Data == 1) {
					Get();
					el.HaveNot = true; 
				}
				// Min and Max are separated by one consumed token, and both are full expressions,
				// not conditions.
				Get();
				expression(out el.Min);
				Get();
				expression(out el.Max);
				break;
			}
			case 5: {
				if (GetWayNode().Data == 1) {
					Get();
					haveNot = true; 
				}
				// After the optional NOT, two tokens come before the subquery or value list, and
				// the closing token is consumed only after ei has been replaced.
				Get();
				Get();
				subExprIn = null;
				
				switch (GetWayNode().Data) {
				case 0: {
					subExprIn = new SQLExpressionInSubQuery(SQLContext, ei);
					subSelectStatement(out ((SQLExpressionInSubQuery)subExprIn).SubQuery);
					break;
				}
				case 1: {
					subExprIn = new SQLExpressionInSet(SQLContext, ei);
					expressionList(out ((SQLExpressionInSet)subExprIn).SetItems);
					break;
				}
				default: throw new Exception("Inadmissible value.");
				}
				subExprIn.HaveNot = haveNot;
				ei = subExprIn;
				
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			break;
		}
		case 2: {
			Get();
			Get();
			ei = new SQLExpressionExists(SQLContext); 
			subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
			Get();
			break;
		}
		case 3: {
			funcName = null;
			
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				funcName = new AstTokenKeyword(SQLContext, "Contains"); 
				break;
			}
			case 1: {
				Get();
				funcName = new AstTokenKeyword(SQLContext, "FreeText"); 
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			ei = new SQLExpressionFulltextSearchItem(SQLContext); 
			((SQLExpressionFulltextSearchItem)ei).FunctionName = funcName;
			
			// After the opening token, case 0 parses a column and case 1 consumes a single token
			// and leaves Column unset; then a separator, the search string and the closing token
			// follow.
			Get();
			switch (GetWayNode().Data) {
			case 0: {
				dbColumn(out ((SQLExpressionFulltextSearchItem)ei).Column);
				break;
			}
			case 1: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			Get();
			stringLiteral(out queryStr);
			((SQLExpressionFulltextSearchItem)ei).What = queryStr; 
			Get();
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Case 0 builds the operator from the text of whichever single token was consumed; cases 1 and
	/// 2 consume two tokens each and map them to the fixed texts *= and =*.
	/// </summary>
	public void comparisonOperator(out SQLOperator o) {
		switch (GetWayNode().Data) {
		case 0: {
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			case 2: {
				Get();
				break;
			}
			case 3: {
				Get();
				break;
			}
			case 4: {
				Get();
				break;
			}
			case 5: {
				Get();
				break;
			}
			case 6: {
				Get();
				break;
			}
			case 7: {
				Get();
				break;
			}
			case 8: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			o = new SQLOperator(SQLContext, t.val); 
			break;
		}
		case 1: {
			Get();
			Get();
			o = new SQLOperator(SQLContext, "*="); 
			break;
		}
		case 2: {
			Get();
			Get();
			o = new SQLOperator(SQLContext, "=*"); 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei) { 
		// The initial All is always replaced by one of the three cases, because any other path
		// value throws first.
		SQLCompareWithSet compareType = SQLCompareWithSet.All; 
		
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			compareType = SQLCompareWithSet.All; 
			break;
		}
		case 1: {
			Get();
			compareType = SQLCompareWithSet.Some; 
			break;
		}
		case 2: {
			Get();
			compareType = SQLCompareWithSet.Any; 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
		// The subquery sits between an opening and a closing token, and CompareType is set only
		// after the subquery has been parsed.
		Get();
		ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
		subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
		Get();
		((SQLExpressionCompWithSet)ei).CompareType = compareType;
	}

	public void dbColumn(out SQLObjectColumn c) {
		c = new SQLObjectColumn(SQLContext);
		AstTokenIdentifier id;
		
		// Each nested level adds one more qualifier before the column: up to four prefix parts,
		// all inserted at index 0 as in qualifiedName. For p1.p2.p3.p4.col the list ends as col,
		// p4, p3, p2, p1.
		if (GetWayNode().Data == 1) {
			if (GetWayNode().Data == 1) {
				if (GetWayNode().Data == 1) {
					if (GetWayNode().Data == 1) {
						// In the three outer prefix positions, case 1 inserts a Default
						// placeholder without consuming an identifier, but the separator token
						// after it is still consumed.
						switch (GetWayNode().Data) {
						case 0: {
							identifier(out id);
							c.Insert(0, id); 
							break;
						}
						case 1: {
							c.InsertIdentifier(0, "Default", false, Indent.Row); 
							break;
						}
						default: throw new Exception("Inadmissible value.");
						}
						Get();
					}
					switch (GetWayNode().Data) {
					case 0: {
						identifier(out id);
						c.Insert(0, id); 
						break;
					}
					case 1: {
						c.InsertIdentifier(0, "Default", false, Indent.Row); 
						break;
					}
					default: throw new Exception("Inadmissible value.");
					}
					Get();
				}
				switch (GetWayNode().Data) {
				case 0: {
					identifier(out id);
					c.Insert(0, id); 
					break;
				}
				case 1: {
					c.InsertIdentifier(0, "Default", false, Indent.Row); 
					break;
				}
				default: throw new Exception("Inadmissible value.");
				}
				Get();
			}
			// The prefix right before the column has no placeholder option and must be a real
			// identifier.
			identifier(out id);
			c.Insert(0, id); 
			Get();
		}
		// The last part is an identifier or one of two keywords, stored under the fixed names
		// IdentityCol and RowGUIDCol.
		switch (GetWayNode().Data) {
		case 0: {
			identifier(out id);
			c.Insert(0, id); 
			break;
		}
		case 1: {
			Get();
			c.InsertKeyword(0, "IdentityCol", false, Indent.Row); 
			break;
		}
		case 2: {
			Get();
			c.InsertKeyword(0, "RowGUIDCol", false, Indent.Row); 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Both token kinds are stored with the unchanged text of t.val.
	/// </summary>
	public void stringLiteral(out AstTokenString sl) {
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			sl = new AstTokenString(SQLContext, t.val); 
			break;
		}
		case 1: {
			Get();
			sl = new AstTokenString(SQLContext, t.val); 
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	/// <summary>
	/// Each loop pass makes the tree built so far the left operand, so the operators are
	/// left-associative: x op y op z becomes (x op y) op z.
	/// </summary>
	public void expressionBitwise(out SQLExpressionItem ei) {
		expressionAdd(out ei);
		while (GetWayNode().Data == 1) {
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			SQLOperator oper = new SQLOperator(SQLContext, t.val);
			ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper); 
			expressionAdd(out ((SQLExpressionOperatorBinary)ei).RExpression);
		}
	}

	/// <summary>
	/// Operands come from expressionFactor, so the operators there bind tighter: a + b * c becomes
	/// Binary(a, +, Binary(b, *, c)).
	/// </summary>
	public void expressionAdd(out SQLExpressionItem ei) {
		expressionFactor(out ei);
		while (GetWayNode().Data == 1) {
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			case 2: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			SQLOperator oper = new SQLOperator(SQLContext, t.val);
			ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper); 
			expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
		}
	}

	public void expressionFactor(out SQLExpressionItem ei) {
		expressionUnary(out ei);
		while (GetWayNode().Data == 1) {
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			case 2: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			SQLOperator oper = new SQLOperator(SQLContext, t.val);
			ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper); 
			expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
		}
	}

	public void expressionUnary(out SQLExpressionItem ei) {
		switch (GetWayNode().Data) {
		case 0: {
			switch (GetWayNode().Data) {
			case 0: {
				Get();
				break;
			}
			case 1: {
				Get();
				break;
			}
			case 2: {
				Get();
				break;
			}
			default: throw new Exception("Inadmissible value.");
			}
			// The prefix operator is stored with its token text, and the operand is parsed
			// recursively, so repeated prefixes nest.
			ei = new SQLExpressionOperatorPrefix(SQLContext, t.val); 
			expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
			break;
		}
		case 1: {
			expressionTerm(out ei);
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
	}

	public void expressionTerm(out SQLExpressionItem ei) {
		switch (GetWayNode().Data) {
		case 0: {
			Get();
			expression(out ei);
			Get();
			ei = new SQLExpressionBrackets(SQLContext, ei); 
			break;
		}
		// Cases 7 to 9 hand off to the convert-style and date-part function parsers, and case 5 to
		// analytic expressions.
		case 1: {
			constant(out ei);
			break;
		}
		case 2: {
			ei = new SQLExpressionColumn(SQLContext);
			dbColumn(out ((SQLExpressionColumn)ei).Column);
			break;
		}
		case 3: {
			SQLFunction(out ei);
			break;
		}
		case 4: {
			ei = new SQLExpressionSelect(SQLContext);
			
			Get();
			subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
			Get();
			break;
		}
		case 5: {
			analyticExpression(out ei);
			break;
		}
		case 6: {
			caseFunction(out ei);
			break;
		}
		case 7: {
			castFunction(out ei);
			break;
		}
		case 8: {
			convertFunction(out ei);
			break;
		}
		case 9: {
			dateFunctionWithDatePartParam(out ei);
			break;
		}
		case 10: {
			// The parameter name is the token text without its first character: @id gives
			// Substring(1, 2) = id, while a one-character token gives an empty name.
			Get();
			ei = new SQLExpressionParameter(SQLContext);
			((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
			// The length check guards Substring against an empty token; text of length one still
			// yields an empty name.
			if (t.val.Length > 0) {
			  ((SQLExpressionParameter)ei).Name = new AstToken(SQLContext, t.val.Substring(1, t.val.Length - 1));
			}
			
			break;
		}
		case 11: {
			Get();
			ei = new SQLExpressionParameter(SQLContext);
			((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
			if (t.val.Length > 0) {
			  ((SQLExpressionParameter)ei).Name = new AstToken(SQLContext, t.val.Substring(1, t.val.Length - 1));
			}
			
			break;
		}
		case 12: {
			Get();
			ei = new SQLExpressionParameter(SQLContext);
			((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
			if (t.val.Length > 0) {
			  ((SQLExpressionParameter)ei).Name = new AstToken(SQLContext, t.val.Substring(1, t.val.Length - 1));
			}
			
			break;
		}
		default: throw new Exception("Inadmissible value.");
		}
		// An optional COLLATE attaches to whatever term was just built, bracketed ones included,
		// and is stored through a cast of its extender.
		if (GetWayNode().Data == 1) {
			collate(out ((MSSQLExpressionItemExtender)ei.Extender).Collate);
		}
	}
    } // end Parser
}
