/*
 * Parses a DB2 SELECT statement in two matching halves. The methods ending in WayCalc walk the
 * grammar rules with a WayPointList, naming each expected token by number through Expect and
 * handing optional, repeated and alternative parts to the numbered Opt, Iter and Alt helpers. The
 * parse methods below follow the same rules in the same order, but do not test tokens: they ask
 * GetWayNode for each decision, where Data == 1 means an optional or repeated part is present and,
 * inside a switch, Data picks the zero-based alternative. Get consumes the next token, t.val holds
 * the text of the token just consumed, and the AST nodes are all built on SQLContext. DB2 is the
 * entry point, and any unexpected decision value throws an Exception with "Inadmissible value.".
 */
namespace lanleRa.PelroTec.QueryBuilder {
	using System;

	internal partial class DB2Parser: BaseParser {


		/// <summary>
		/// Way counterpart of DB2: the statement rule, then Opt1 for the trailing token that DB2
		/// skips with its final Get.
		/// </summary>
		public void DB2WayCalc(WayPointList ends){
			selectStatementWayCalc(ends);
			Opt1(ends);
		}

		/// <summary>
		/// Seven steps in the order selectStatement reads its decisions: Opt2 for the WITH part,
		/// the query expression, then Opt3 to Opt7 for the order-by, the FOR clause, the optimize
		/// clause, the isolation clause and the single trailing token.
		/// </summary>
		public void selectStatementWayCalc(WayPointList ends){
			Opt2(ends);
			queryExpressionWayCalc(ends);
			Opt3(ends);
			Opt4(ends);
			Opt5(ends);
			Opt6(ends);
			Opt7(ends);
		}

		/// <summary>
		/// Matches withClause: the Expect stands for the token withClause consumes with its first
		/// Get, and Iter1 for its loop over further items.
		/// </summary>
		public void withClauseWayCalc(WayPointList ends){
			Expect(ends, 399);
			withClauseItemWayCalc(ends);
			Iter1(ends);
		}

		public void queryExpressionWayCalc(WayPointList ends){
			subQueryExpressionWayCalc(ends);
			Iter2(ends);
		}

		/// <summary>
		/// The two Expect calls match the two Get calls at the start of orderByClause.
		/// </summary>
		public void orderByClauseWayCalc(WayPointList ends){
			Expect(ends, 270);
			Expect(ends, 60);
			orderByItemWayCalc(ends);
			Iter3(ends);
		}

		public void forUpdateClauseWayCalc(WayPointList ends){
			Expect(ends, 163);
			Expect(ends, 381);
			Opt9(ends);
		}

		public void forReadOnlyClauseWayCalc(WayPointList ends){
			Expect(ends, 163);
			Alt3(ends);
			Expect(ends, 466);
		}

		/// <summary>
		/// Matches optimizeForClause: three expected tokens, the third being the one whose text
		/// becomes the count, then Alt4 for the two-way choice that follows.
		/// </summary>
		public void optimizeForClauseWayCalc(WayPointList ends){
			Expect(ends, 267);
			Expect(ends, 163);
			Expect(ends, 1);
			Alt4(ends);
		}

		public void isolationClauseWayCalc(WayPointList ends){
			Expect(ends, 399);
			Alt5(ends);
			Opt10(ends);
		}

		/// <summary>
		/// Opt11 covers the optional qualifier parts that dbColumn checks with its nested tests
		/// before the final identifier.
		/// </summary>
		public void dbColumnWayCalc(WayPointList ends){
			Opt11(ends);
			identifierWayCalc(ends);
		}

		public void subSelectStatementWayCalc(WayPointList ends){
			queryExpressionWayCalc(ends);
			Opt15(ends);
		}

		public void subValuesStatementWayCalc(WayPointList ends){
			Expect(ends, 387);
			subValuesStatementItemWayCalc(ends);
			Iter5(ends);
		}

		public void subValuesStatementItemWayCalc(WayPointList ends){
			Alt7(ends);
		}

		public void expressionWayCalc(WayPointList ends){
			expressionAddWayCalc(ends);
		}

		/// <summary>
		/// Same order as withClauseItem: name, Opt16 for the optional column list, then two tokens,
		/// the subselect, and a closing token; the Expect pair around subSelectStatementWayCalc
		/// matches the Get pair around subSelectStatement there.
		/// </summary>
		public void withClauseItemWayCalc(WayPointList ends){
			identifierWayCalc(ends);
			Opt16(ends);
			Expect(ends, 45);
			Expect(ends, 517);
			subSelectStatementWayCalc(ends);
			Expect(ends, 518);
		}

		public void aliasExpressionListWayCalc(WayPointList ends){
			aliasExpressionWayCalc(ends);
			Iter7(ends);
		}

		public void aliasExpressionWayCalc(WayPointList ends){
			identifierWayCalc(ends);
		}

		public void identifierWayCalc(WayPointList ends){
			Alt8(ends);
		}

		public void orderByItemWayCalc(WayPointList ends){
			expressionWayCalc(ends);
			Opt17(ends);
		}

		public void subQueryExpressionWayCalc(WayPointList ends){
			Alt10(ends);
		}

		/// <summary>
		/// Mirrors querySpecification: select and from clauses, then Opt18 to Opt21 for WHERE,
		/// GROUP BY, HAVING and the fetch-first clause in that order.
		/// </summary>
		public void querySpecificationWayCalc(WayPointList ends){
			selectClauseWayCalc(ends);
			fromClauseWayCalc(ends);
			Opt18(ends);
			Opt19(ends);
			Opt20(ends);
			Opt21(ends);
		}

		public void selectClauseWayCalc(WayPointList ends){
			Expect(ends, 339);
			Alt11(ends);
			selectListWayCalc(ends);
		}

		public void fromClauseWayCalc(WayPointList ends){
			Expect(ends, 166);
			Opt22(ends);
		}

		public void expressionLogicalWayCalc(WayPointList ends){
			expressionAndWayCalc(ends);
			Iter8(ends);
		}

		public void groupByListWayCalc(WayPointList ends){
			Expect(ends, 177);
			Expect(ends, 60);
			expressionWayCalc(ends);
			Iter9(ends);
		}

		/// <summary>
		/// Two expected tokens, Alt12 for the optional count, Alt13 for the two-way choice, and a
		/// last expected token, as in fetchFirstClause.
		/// </summary>
		public void fetchFirstClauseWayCalc(WayPointList ends){
			Expect(ends, 159);
			Expect(ends, 521);
			Alt12(ends);
			Alt13(ends);
			Expect(ends, 466);
		}

		public void selectListWayCalc(WayPointList ends){
			Opt23(ends);
		}

		public void selectItemWayCalc(WayPointList ends){
			Alt14(ends);
		}

		public void dbObjectWayCalc(WayPointList ends){
			Opt25(ends);
			identifierWayCalc(ends);
		}

		public void tableSourceWayCalc(WayPointList ends){
			subTableSourceWayCalc(ends);
			Iter11(ends);
		}

		public void subTableSourceWayCalc(WayPointList ends){
			Alt16(ends);
		}

		public void joinedTableWayCalc(WayPointList ends){
			Alt19(ends);
		}

		/// <summary>
		/// Three expected tokens before the first condition value; continueHandler consumes the
		/// same three with Get.
		/// </summary>
		public void continueHandlerWayCalc(WayPointList ends){
			Expect(ends, 317);
			Expect(ends, 101);
			Expect(ends, 380);
			specificConditionValueWayCalc(ends);
			Iter12(ends);
		}

		public void aliasObjectWayCalc(WayPointList ends){
			Alt24(ends);
			identifierWayCalc(ends);
		}

		public void functionParametersListWayCalc(WayPointList ends){
			Opt37(ends);
		}

		/// <summary>
		/// The Expect pair around expressionWayCalc matches the two Get calls around the sample
		/// expression in tableSampleClause.
		/// </summary>
		public void tableSampleClauseWayCalc(WayPointList ends){
			Expect(ends, 489);
			Alt25(ends);
			Expect(ends, 517);
			expressionWayCalc(ends);
			Expect(ends, 518);
			Opt38(ends);
		}

		public void specificConditionValueWayCalc(WayPointList ends){
			Expect(ends, 525);
			Expect(ends, 482);
			Opt39(ends);
			stringLiteralWayCalc(ends);
			Opt40(ends);
		}

		public void stringLiteralWayCalc(WayPointList ends){
			Expect(ends, 7);
		}

		/// <summary>
		/// Walked only for the second choice of the joined-table target in joinedTable, where the
		/// target is a group built by tableSourceInner.
		/// </summary>
		public void tableSourceInnerWayCalc(WayPointList ends){
			subTableSourceWayCalc(ends);
			joinedTableWayCalc(ends);
			Iter15(ends);
		}
		
		public void expressionsListWayCalc(WayPointList ends){
			expressionWayCalc(ends);
			Iter16(ends);
		}

		public void expressionAndWayCalc(WayPointList ends){
			expressionNotWayCalc(ends);
			Iter17(ends);
		}

		public void expressionNotWayCalc(WayPointList ends){
			Alt26(ends);
		}

		public void expressionLogicalTermWayCalc(WayPointList ends){
			Alt27(ends);
		}

		public void comparisonOperatorWayCalc(WayPointList ends){
			Alt33(ends);
		}

		/// <summary>
		/// Alt34 picks the set operator before a bracketed subselect.
		/// </summary>
		public void expressionCompWithSetWayCalc(WayPointList ends){
			Alt34(ends);
			Expect(ends, 517);
			subSelectStatementWayCalc(ends);
			Expect(ends, 518);
		}

		public void expressionAddWayCalc(WayPointList ends){
			expressionFactorWayCalc(ends);
			Iter18(ends);
		}

		public void expressionFactorWayCalc(WayPointList ends){
			expressionUnaryWayCalc(ends);
			Iter19(ends);
		}

		public void expressionUnaryWayCalc(WayPointList ends){
			Alt37(ends);
		}

		public void expressionDurationWayCalc(WayPointList ends){
			expressionTermWayCalc(ends);
			Opt46(ends);
		}

		public void expressionTermWayCalc(WayPointList ends){
			Alt40(ends);
		}

		public void constantWayCalc(WayPointList ends){
			Alt42(ends);
		}

		public void SQLAggregateFunctionWayCalc(WayPointList ends){
			Alt44(ends);
		}

		public void SQLfunctionWayCalc(WayPointList ends){
			Alt49(ends);
		}

		public void caseFunctionWayCalc(WayPointList ends){
			Expect(ends, 67);
			Alt51(ends);
			Opt49(ends);
			Expect(ends, 142);
		}

		public void castFunctionWayCalc(WayPointList ends){
			Expect(ends, 68);
			Expect(ends, 517);
			expressionWayCalc(ends);
			Expect(ends, 45);
			SQLTypeWayCalc(ends);
			Expect(ends, 518);
		}

		public void SQLTypeUserWayCalc(WayPointList ends){
			qualifiedNameWayCalc(ends);
		}

		public void qualifiedNameWayCalc(WayPointList ends){
			Iter22(ends);
			identifierWayCalc(ends);
		}

		public void SQLTypeWayCalc(WayPointList ends){
			Alt52(ends);
		}

		public void startFieldWayCalc(WayPointList ends){
			nonSecondDatetimeFieldWayCalc(ends);
			Opt59(ends);
		}

		public void endFieldWayCalc(WayPointList ends){
			Alt59(ends);
		}

		public void singleDatetimeFieldWayCalc(WayPointList ends){
			Alt60(ends);
		}
		
		public void nonSecondDatetimeFieldWayCalc(WayPointList ends){
			Alt61(ends);
		}

		public void keywordAsIdentifierWayCalc(WayPointList ends){
			Alt62(ends);
		}

		/// <summary>
		/// The statement is built into a local and not returned from here.
		/// </summary>
		public void DB2(){
			SQLSelectStatement selStmt;
			selectStatement(out selStmt);
			//in the standalone SQL Way tree, there is the EOP token, that marks the end of query
			//it has to be skipped to add the query to the DOM
			if (GetWayNode().Data == 1) {
				Get();
			}
		}

		/// <summary>
		/// Casts stmt.Extender to the DB2 extender; the FOR, OPTIMIZE FOR and isolation clauses are
		/// stored there rather than on the statement itself.
		/// </summary>
		public void selectStatement(out SQLSelectStatement stmt) {
			stmt=new SQLSelectStatement(SQLContext);
			DB2SQLSelectStatementExtender extender=(DB2SQLSelectStatementExtender)stmt.Extender;


			if (GetWayNode().Data == 1) {
				withClause(out stmt.WithClause);
			}
			// The statement itself receives the query expressions, so SQLSelectStatement is used
			// here as an SQLSubQueryExpressions.
			queryExpression(stmt);
			if (GetWayNode().Data == 1) {
				orderByClause(out stmt.OrderBy);
			}
			// The outer test decides whether a FOR clause is present; the inner switch, a separate
			// GetWayNode call, picks between the update form and the read-only form, both stored
			// in extender.ForClause.
			if (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
					case 0: 
						forUpdateClause(out extender.ForClause);
						break;
					case 1: 
						forReadOnlyClause(out extender.ForClause);
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
			}
			if (GetWayNode().Data == 1) {
				optimizeForClause(out extender.OptimizeForClause);
			}
			if (GetWayNode().Data == 1) {
				isolationClause(out extender.IsolationClause);
			}
			// Consumes one trailing token without adding anything to the statement.
			if (GetWayNode().Data == 1) {
				Get();
			}

		}

		public void withClause(out SQLWithClause wc) {
			wc=new SQLWithClause(SQLContext);
			// Skips the keyword token that opens the clause; each later item is preceded by one
			// more consumed separator token.
			Get();
			SQLWithClauseItem item;
			withClauseItem(out item);
			wc.Add(item);
			while (GetWayNode().Data == 1) {
				Get();
				withClauseItem(out item);
				wc.Add(item);
			}
		}

		/// <summary>
		/// Appends into the collection passed in, so callers such as selectStatement and
		/// subSelectStatement collect the parts directly into their own node.
		/// </summary>
		public void queryExpression(SQLSubQueryExpressions QueryExpressions) {
			SQLSubQueryExpression subQueryExpr;
			// The first part carries no operator; only parts after an operator get UnionOperator
			// and All set.
			subQueryExpression(out subQueryExpr);	//first subQueryExpr
			if (subQueryExpr!=null) {
				QueryExpressions.Add(subQueryExpr);	//add it to SQLSubQueryExpressions that came in
			}
			while (GetWayNode().Data == 1) {			//UnionOperators loop
				// The three operator forms are only consumed here; which one was used is recovered
				// from t.val afterwards.
				switch (GetWayNode().Data) {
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
						throw new Exception("Inadmissible value.");
				}
				// Stores the operator token text as written, for example whichever of the three
				// keywords appeared, not a normalized value.
				string unionOp=t.val;	//remember Union operators
				bool all=false;
				// All is set to true only when the optional token after the operator is present;
				// otherwise it stays false.
				if (GetWayNode().Data == 1) {//Union could be distinct or all, remember it
					Get();
					all=true;
				}
				subQueryExpression(out subQueryExpr);		//take other subQueryExpr that follow the operator
				if (subQueryExpr!=null) {
					QueryExpressions.Add(subQueryExpr);
					subQueryExpr.UnionOperator=unionOp;		//store info about union and all in SQLSubQueryExpression
					subQueryExpr.All=all;
				}
			}
		}

		public void orderByClause(out SQLOrderByClause ob) {
			ob=new SQLOrderByClause(SQLContext);
			// Two tokens are consumed before the first item, matching the two Expect calls in
			// orderByClauseWayCalc.
			Get();
			Get();
			SQLOrderByItem item;
			orderByItem(out item);
			ob.Add(item);
			while (GetWayNode().Data == 1) {
				Get();
				orderByItem(out item);
				ob.Add(item);
			}
		}

		public void forUpdateClause(out AstNode u) {
			u=new DB2SQLForUpdateClause(SQLContext);
			Get();
			Get();
			// Without this optional part the clause has no columns; with it, one token is consumed
			// and then one or more columns follow, each after a separator token.
			if (GetWayNode().Data == 1) {
				Get();
				SQLObjectColumn c;
				dbColumn(out c);
				((DB2SQLForUpdateClause)u).Add(c);
				while (GetWayNode().Data == 1) {
					Get();
					dbColumn(out c);
					((DB2SQLForUpdateClause)u).Add(c);
				}
			}
		}

		/// <summary>
		/// The first and last Get consume the tokens around the choice; only the choice decides
		/// which node class r becomes.
		/// </summary>
		public void forReadOnlyClause(out AstNode r) {
			Get();
			switch (GetWayNode().Data) {
				case 0:
					Get();	//skip it
					r=new DB2SQLForReadOnlyClause(SQLContext);
					break;
				case 1:
					Get();	//skip it
					r=new DB2SQLForFetchOnlyClause(SQLContext);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			Get();
		}

		/// <summary>
		/// After three Get calls t.val is the text of the third token, which becomes the count, for
		/// example a count token "20" gives Count "20".
		/// </summary>
		public void optimizeForClause(out DB2SQLOptimizeForClause o) {
			Get();
			Get();
			Get();
			o=new DB2SQLOptimizeForClause(SQLContext);
			o.Count=new AstTokenNumber(SQLContext, t.val);
			// The trailing token is consumed in both cases and is not stored.
			switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The isolation level is stored as fixed keyword text chosen by way number, 0 to 3 giving
		/// RR, RS, CS or UR, not as the consumed token text.
		/// </summary>
		public void isolationClause(out DB2SQLIsolationClause ic) {
			ic=new DB2SQLIsolationClause(SQLContext);
			Get();
			int wayNr=GetWayNode().Data;
			switch (wayNr) {
				case 0:
					Get();
					ic.IsolationType=new AstTokenKeyword(SQLContext, "RR");
					break;
				case 1:
					Get();
					ic.IsolationType=new AstTokenKeyword(SQLContext, "RS");
					break;
				case 2:
					Get();
					ic.IsolationType=new AstTokenKeyword(SQLContext, "CS");
					break;
				case 3:
					Get();
					ic.IsolationType=new AstTokenKeyword(SQLContext, "UR");
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			// LockType stays null unless the optional lock part follows.
			ic.LockType=null;
			// The lock part consumes three tokens, one of three lock keywords stored as Share,
			// Update or Exclusive, and a closing token.
			if (GetWayNode().Data == 1) {
				Get();
				Get();
				Get();
				switch (GetWayNode().Data) {
					case 0:
						Get();
						ic.LockType=new AstTokenKeyword(SQLContext, "Share");
						break;
					case 1:
						Get();
						ic.LockType=new AstTokenKeyword(SQLContext, "Update");
						break;
					case 2:
						Get();
						ic.LockType=new AstTokenKeyword(SQLContext, "Exclusive");
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
				Get();
			}
		}

		/// <summary>
		/// Reads up to five identifier parts, with one consumed token between each pair; each
		/// nested test adds one more leading part.
		/// </summary>
		public void dbColumn(out SQLObjectColumn c) {
			c=new SQLObjectColumn(SQLContext);
			AstTokenIdentifier ident;
			if (GetWayNode().Data == 1) {
				if (GetWayNode().Data == 1) {
					if (GetWayNode().Data == 1) {
						if (GetWayNode().Data == 1) {
							identifier(out ident);
							// Each part is inserted at index 0, so the list ends up in reverse
							// source order: for parts a, b, c the column holds c, b, a, with the
							// last part read first.
							c.Insert(0, ident);
							Get();
						}
						identifier(out ident);
						c.Insert(0, ident);
						Get();
					}
					identifier(out ident);
					c.Insert(0, ident);
					Get();
				}
				identifier(out ident);
				c.Insert(0, ident);
				Get();
			}
			identifier(out ident);
			c.Insert(0, ident);
		}

		public void subSelectStatement(out SQLSubSelectStatement stmt) {
			stmt=new SQLSubSelectStatement(SQLContext);
			queryExpression(stmt);
			if (GetWayNode().Data == 1) {
				orderByClause(out stmt.OrderBy);
			}
		}

		/// <summary>
		/// Consumes the opening keyword token and records "Values" through AK and ASp instead of
		/// the token text.
		/// </summary>
		public void subValuesStatement(out AstNodeWithList il) {
			il=new AstNodeWithList(SQLContext);
			Get();
			il.AK("Values");
			il.ASp();
			AstNodeWithList item;
			subValuesStatementItem(out item);
			il.Add(item);
			while (GetWayNode().Data == 1) {
				Get();
				subValuesStatementItem(out item);
				// ASy(",") and ASp() are added only before the second and later items, so
				// separators sit between items and none follows the last one.
				il.ASy(",");
				il.ASp();
				il.Add(item);
			}
		}

		public void subValuesStatementItem(out AstNodeWithList il) {
			il=new AstNodeWithList(SQLContext);
			SQLExpressionItem item;
			// Case 0 is a single expression with no brackets; case 1 is a bracketed list whose
			// opening and closing tokens are consumed with Get and re-added as "(" and ")"
			// symbols.
			switch (GetWayNode().Data) {
				case 0:
					expression(out item);
					il.Add(item);
					break;
				case 1:
					Get();
					expression(out item);
					il.ASy("(");
					il.Add(item);
					while (GetWayNode().Data == 1) {
						Get();
						expression(out item);
						il.ASy(",");
						il.ASp();
						il.Add(item);
					}
					Get();
					il.ASy(")");
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void expression(out SQLExpressionItem ei) {
			expressionAdd(out ei);
		}

		public void withClauseItem(out SQLWithClauseItem wi) {
			wi=new SQLWithClauseItem(SQLContext);
			identifier(out wi.Name);
			// The optional column-name list is enclosed by two consumed tokens.
			if (GetWayNode().Data == 1) {
				Get();
				aliasExpressionList(out wi.ColumnNamesList);
				Get();
			}
			// Two tokens are consumed before the subselect and one after it, as in
			// withClauseItemWayCalc.
			Get();
			Get();
			subSelectStatement(out wi.SubQuery);
			Get();
		}

		public void aliasExpressionList(out AstAliasExpressionsList ael) {
			ael=new AstAliasExpressionsList(SQLContext);
			// A new SQLAliasExpression is created for every entry so no two list items share an
			// object.
			SQLAliasExpression aliasExpr=new SQLAliasExpression(SQLContext);
			aliasExpression(aliasExpr);
			ael.Add(aliasExpr);
			while (GetWayNode().Data == 1) {
				Get();
				aliasExpr=new SQLAliasExpression(SQLContext);
				aliasExpression(aliasExpr);
				ael.Add(aliasExpr);
			}
		}

		public void aliasExpression(SQLAliasExpression a) {
			AstTokenIdentifier ident;
			identifier(out ident);
			a.Alias=ident;
		}

		/// <summary>
		/// Case 0 keeps the token text as is; case 1 drops the first and last character and passes
		/// true, so a six-character token keeps its four inner characters; case 2 reads a keyword
		/// through keywordAsIdentifier and uses the text of that token.
		/// </summary>
		public void identifier(out AstTokenIdentifier id) {
			switch (GetWayNode().Data) {
				case 0:
					Get();
					id=new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				case 1:
					Get();
					id=new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length-2), true);
					break;
				case 2:
					keywordAsIdentifier();
					id=new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void orderByItem(out SQLOrderByItem obi) {
			obi=new SQLOrderByItem(SQLContext);
			expression(out obi.Expression);
			// Case 0 consumes the ascending token and leaves Sort at its default; only case 1 sets
			// Desc.
			if (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
					case 0:
						Get();
						break;
					case 1:
						Get();
						obi.Sort=SQLOrderByOrders.Desc;
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
			}
		}

		/// <summary>
		/// Case 1 recurses into queryExpression for a bracketed nested query, consuming the opening
		/// token before and the closing token after it.
		/// </summary>
		public void subQueryExpression(out SQLSubQueryExpression subExpr) {
			subExpr=null;
			switch (GetWayNode().Data) {
				case 0:
					querySpecification(out subExpr);
					break;
				case 1:
					Get();
					subExpr=new SQLSubQueryExpressions(SQLContext);
					queryExpression((SQLSubQueryExpressions)subExpr);
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The fetch-first clause goes to the DB2 extender, while WHERE, GROUP BY and HAVING go to
		/// the select expression; WHERE and HAVING each consume one keyword token before their
		/// condition.
		/// </summary>
		public void querySpecification(out SQLSubQueryExpression subExpr) {
			subExpr=new SQLSubQuerySelectExpression(SQLContext);
			DB2SubQuerySelectExpressionExtender extender=(DB2SubQuerySelectExpressionExtender)subExpr.Extender;
			selectClause((SQLSubQuerySelectExpression)subExpr);
			fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
			if (GetWayNode().Data == 1) {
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
			if (GetWayNode().Data == 1) {
				fetchFirstClause(out extender.FetchFirst);
			}
		}

		public void selectClause(SQLSubQuerySelectExpression subExpr) {
			Get();
			// Case 0 means no modifier and leaves SelectMode null; cases 1 and 2 consume the
			// modifier token.
			switch (GetWayNode().Data) {
				case 0:
					subExpr.SelectMode=null;
					break;
				case 1:
					Get();
					subExpr.SelectMode=new SQLSubQuerySelectModeAll(SQLContext);
					break;
				case 2:
					Get();
					subExpr.SelectMode=new SQLSubQuerySelectModeDistinct(SQLContext);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			selectList(out subExpr.SelectItems);
		}

		public void fromClause(out SQLFromClause fc) {
			fc=new SQLFromClause(SQLContext);
			// With no table source the FROM clause stays empty; fc is filled in place as an
			// SQLFromGroup.
			Get();
			if (GetWayNode().Data == 1) {
				tableSource(fc);
			}
		}

		/// <summary>
		/// An OR node is created only once a second operand appears: "a OR b OR c" yields one
		/// SQLExpressionOr with three items, while a lone operand is returned as the AND-level
		/// expression itself.
		/// </summary>
		public void expressionLogical(out SQLExpressionItem ei) {
			SQLExpressionOr exprOr=null;
			expressionAnd(out ei);
			while (GetWayNode().Data == 1) {
				Get();
				if (exprOr==null) {
					exprOr=new SQLExpressionOr(SQLContext);
					exprOr.Add(ei);
				}
				expressionAnd(out ei);
				exprOr.Add(ei);
			}
			if (exprOr!=null) {
				ei=exprOr;
			}
		}

		public void groupByList(out SQLGroupByList gbc) {
			gbc=new SQLGroupByList(SQLContext);
			// Two tokens are consumed before the first grouping expression, matching
			// groupByListWayCalc.
			Get();
			Get();
			SQLExpressionItem expr;
			expression(out expr);
			gbc.Add(expr);
			while (GetWayNode().Data == 1) {
				Get();
				expression(out expr);
				gbc.Add(expr);
			}
		}

		public void fetchFirstClause(out SQLFetchFirst fetchFirst) {
			fetchFirst=new SQLFetchFirst(SQLContext);
			Get();
			Get();
			// Case 0 leaves Count null when no number is given; case 1 stores the number token
			// text.
			int wayNr=GetWayNode().Data;
			switch (wayNr) {
				case 0:
					fetchFirst.Count=null;
					break;
				case 1:
					Get();
					fetchFirst.Count=new AstTokenNumber(SQLContext, t.val);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			// The two forms of the next token are consumed alike and not stored, then a final
			// token closes the clause.
			switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			Get();
		}

		public void selectList(out SQLSelectItems selectList) {
			selectList=new SQLSelectItems(SQLContext);
			// When the way says the list is absent the result is an empty SQLSelectItems, not
			// null.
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

		public void selectItem(out SQLSelectItem si) {
			si=null;
			SQLAliasExpression alias;
			int wayNr=GetWayNode().Data;
			// Case 0 is the all-columns item; case 1 reads an alias, then one consumed token, then
			// the expression; case 2 reads an object name followed by one consumed token; case 3
			// is an expression with an optional trailing alias.
			switch (wayNr) {
				case 0:
					Get();
					si=new SQLSelectItemAllColumns(SQLContext);
					break;
				case 1:
					//alias for object or column
					alias=new SQLAliasEqualsExpression(SQLContext);
					aliasExpression(alias);
					Get();
					si=new SQLSelectItemExpression(SQLContext);
					expression(out ((SQLSelectItemExpression)si).Expression);
					((SQLSelectItemExpression)si).Alias=alias;
					break;
				case 2:
					si=new SQLSelectItemAllTableColumns(SQLContext);
					dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
					Get();
					break;
				case 3:
					si=new SQLSelectItemExpression(SQLContext);	//expression=column, simple column is too
					expression(out ((SQLSelectItemExpression)si).Expression);
					if (GetWayNode().Data == 1) {
						alias=null;
						// Case 0 consumes a keyword token before the alias and yields
						// SQLAliasExpressionAsAlias; case 1 has no such token and yields
						// SQLAliasExpressionAlias.
						switch (GetWayNode().Data) {
							case 0:
								Get();
								alias=new SQLAliasExpressionAsAlias(SQLContext);
								break;
							case 1:
								alias=new SQLAliasExpressionAlias(SQLContext);
								break;
							default:
								throw new Exception("Inadmissible value.");
						}
						aliasExpression(alias);
						((SQLSelectItemExpression)si).Alias=alias;
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Same scheme as dbColumn but with up to four parts, also stored in reverse source order
		/// by inserting each at index 0.
		/// </summary>
		public void dbObject(out SQLDatabaseObject o) {
			o=new SQLDatabaseObject(SQLContext);
			AstTokenIdentifier ident;
			if (GetWayNode().Data == 1) {
				if (GetWayNode().Data == 1) {
					if (GetWayNode().Data == 1) {
						identifier(out ident);
						o.Insert(0, ident);
						Get();
					}
					identifier(out ident);
					o.Insert(0, ident);
					Get();
				}
				identifier(out ident);
				o.Insert(0, ident);
				Get();
			}
			identifier(out ident);
			o.Insert(0, ident);
		}

		/// <summary>
		/// Joined sources are appended to the same group after the first one, each carrying its own
		/// JoinKind and JoinOn rather than being nested.
		/// </summary>
		public void tableSource(SQLFromGroup fi) {
			SQLFromSource fs;
			subTableSource(out fs);
			fi.Add(fs);
			while (GetWayNode().Data == 1) {
				joinedTable(out fs);
				fi.Add(fs);
			}
		}

		public void subTableSource(out SQLFromSource fs) {
			DB2SQLFromObjectExtender extender;
			DB2SQLFromQueryExtender extenderQuery;
			AstNodeWithList qParam1, qParam2;
			int wayNr=GetWayNode().Data;
			// Six source forms: 0 a bracketed group, 1 a subquery with optional prefix, 2 a VALUES
			// list, 3 a table function, 4 a plain object with optional alias and sample, 5 an
			// object wrapped in consumed tokens.
			switch (wayNr) {
				case 0:
					fs=new SQLFromGroup(SQLContext);
					Get();
					tableSource((SQLFromGroup)fs);
					Get();
					break;
				case 1:
					fs=new SQLFromQuery(SQLContext);
					extenderQuery=(DB2SQLFromQueryExtender)fs.Extender;
					// The optional prefix is stored as keyword text "Lateral" or "Table"; a
					// continue handler may follow it, with one consumed token after it.
					if (GetWayNode().Data == 1) {
						int wayNr2=GetWayNode().Data;
						switch (wayNr2) {
							case 0:
								Get();
								extenderQuery.Lateral=new AstTokenKeyword(SQLContext, "Lateral");
								break;
							case 1:
								Get();
								extenderQuery.Lateral=new AstTokenKeyword(SQLContext, "Table");
								break;
							default:
								throw new Exception("Inadmissible value.");
						}
						if (GetWayNode().Data == 1) {
							continueHandler(out extenderQuery.ContinueHandler);
							Get();
						}
					}
					Get();
					subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
					Get();
					// In this form the alias is not optional, unlike the function and object
					// forms.
					aliasObject(out fs.Alias);
					if (GetWayNode().Data == 1) {
						Get();
						aliasExpressionList(out ((SQLFromQuery)fs).ColumnNamesList);
						Get();
					}
					break;
				case 2:
					fs=new SQLFromNodeList(SQLContext);
					qParam1=new AstNodeWithList(SQLContext);
					((SQLFromNodeList)fs).Items=qParam1;
					//not every SY has to be in the output tree, it depends on the grammar(easy for SELECT... FROM (VALUES..)...)
					qParam1.AddSymbol("(");
					Get();
					subValuesStatement(out qParam2);
					Get();
					qParam1.Add(qParam2);
					qParam1.AddSymbol(")");
					aliasObject(out fs.Alias);
					if (GetWayNode().Data == 1) {
						Get();
						aliasExpressionList(out ((SQLFromNodeList)fs).ColumnNamesList);
						Get();
					}
					break;
				case 3:
					fs=new SQLFromFunction(SQLContext);
					// Two tokens precede the function name, one separates it from the parameters,
					// and two follow the parameters.
					Get();
					Get();
					dbObject(out ((SQLFromFunction)fs).FromFunction);
					Get();
					functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
					Get();
					Get();
					if (GetWayNode().Data == 1) {
						aliasObject(out fs.Alias);
					}
					break;
				case 4:
					fs=new SQLFromObject(SQLContext);
					extender=(DB2SQLFromObjectExtender)fs.Extender;
					dbObject(out ((SQLFromObject)fs).FromObj);
					if (GetWayNode().Data == 1) {
						aliasObject(out fs.Alias);
					}
					if (GetWayNode().Data == 1) {
						tableSampleClause(out extender.TableSample);
					}
					break;
				case 5:
					fs=new SQLFromObject(SQLContext);
					// Either form of the leading token yields the same SQLFromObject.
					switch (GetWayNode().Data) {
						case 0:
							Get();
							break;
						case 1:
							Get();
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					Get();
					dbObject(out ((SQLFromObject)fs).FromObj);
					Get();
					if (GetWayNode().Data == 1) {
						aliasObject(out fs.Alias);
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void joinedTable(out SQLFromSource js) {
			SQLJoinKind joinKind;
			int wayNr=GetWayNode().Data;
			switch (wayNr) {
				case 0:
					// Case 0 consumes one separator token and leaves JoinKind null; case 1
					// consumes two tokens and marks a cross join.
					Get();
					subTableSource(out js);
					js.JoinKind=null;
					break;
				case 1:
					Get();
					Get();
					subTableSource(out js);
					js.JoinKind=new SQLJoinKindCross(SQLContext);
					break;
				case 2:
					joinKind=null;
					int wayNr2=GetWayNode().Data;
					// wayNr2 case 1 means no join-type keyword, which still yields an inner join;
					// case 0 reads an explicit inner keyword or one of left, right or full.
					switch (wayNr2) {
						case 0:
							int wayNr3=GetWayNode().Data;
							switch (wayNr3) {
								case 0:
									Get();
									joinKind=new SQLJoinKindInner(SQLContext);
									break;
								case 1:
									int wayNr4=GetWayNode().Data;
									switch (wayNr4) {
										case 0:
											Get();
											joinKind=new SQLJoinKindLeft(SQLContext);
											break;
										case 1:
											Get();
											joinKind=new SQLJoinKindRight(SQLContext);
											break;
										case 2:
											Get();
											joinKind=new SQLJoinKindFull(SQLContext);
											break;
										default:
											throw new Exception("Inadmissible value.");
									}
									// The optional outer token sets Outer through a cast to
									// SQLJoinKindOuter, which the left, right and full kinds must
									// support.
									if (GetWayNode().Data == 1) {
										Get();
										((SQLJoinKindOuter)joinKind).Outer=true;
									}
									break;
								default:
									throw new Exception("Inadmissible value.");
							}
							break;
						case 1:
							joinKind=new SQLJoinKindInner(SQLContext);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// Consumes the join keyword; the target is either a single source or a group
					// parsed by tableSourceInner.
					Get();
					switch (GetWayNode().Data) {
						case 0:
							subTableSource(out js);
							break;
						case 1:
							js=new SQLFromGroup(SQLContext);
							tableSourceInner((SQLFromGroup)js);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// Set after the target is built, because js only exists once one of the two
					// target branches has created it.
					js.JoinKind=joinKind;
					// Consumes the token before the join condition, which is parsed at the OR
					// level.
					Get();
					expressionLogical(out js.JoinOn);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void continueHandler(out AstNodeWithList nl) {
			nl=new AstNodeWithList(SQLContext);
			// The three consumed tokens are replaced in the output by fixed keyword text with
			// spaces between them.
			Get();
			Get();
			Get();
			nl.AddKeyword("Return", false, 2);
			nl.AddSpace(2);
			nl.AddKeyword("Data", false, 2);
			nl.AddSpace(2);
			nl.AddKeyword("Until", false, 2);
			nl.AddSpace(2);
			AstNodeWithList sv;
			specificConditionValue(out sv);
			nl.Add(sv);
			while (GetWayNode().Data == 1) {
				Get();
				specificConditionValue(out sv);
				// A "," symbol and a space are added before every condition value after the first.
				nl.AddSymbol(",", false, 2);
				nl.AddSpace(2);
				nl.Add(sv);
			}
		}

		public void aliasObject(out SQLAliasObjectAlias a) {
			// Case 0 consumes a keyword token and yields an AsAlias node; case 1 has none; both
			// then read the alias name.
			switch (GetWayNode().Data) {
				case 0:
					Get();
					a=new SQLAliasObjectAsAlias(SQLContext);
					break;
				case 1:
					a=new SQLAliasObjectAlias(SQLContext);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			identifier(out a.Alias);
		}

		public void functionParametersList(out AstNodeWithList parameters) {
			parameters=new AstNodeWithList(SQLContext);
			// Without parameters the result is an empty list, not null.
			if (GetWayNode().Data == 1) {
				SQLExpressionItem expr;
				expression(out expr);
				parameters.Add(expr);
				while (GetWayNode().Data == 1) {
					Get();
					expression(out expr);
					parameters.Add(expr);
				}
			}
		}

		public void tableSampleClause(out AstNodeWithList tl) {
			tl=new AstNodeWithList(SQLContext);
			Get();
			tl.AddKeyword("TableSample", false, 2);
			tl.AddSpace(2);
			// Only the Bernoulli branch adds a space after its keyword before the opening bracket.
			switch (GetWayNode().Data) {
				case 0:
					Get();
					tl.AddKeyword("Bernoulli", false, 2);
					tl.AddSpace(2);
					break;
				case 1:
					Get();
					tl.AddKeyword("System", false, 2);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			// The bracket tokens around the sample expression are consumed with Get and re-added
			// as symbols after the expression is parsed.
			Get();
			SQLExpressionItem expr;
			expression(out expr);
			Get();
			tl.AddSymbol("(", false, 2);
			tl.Add(expr);
			tl.AddSymbol(")", false, 2);
			// The optional repeatable part consumes its keyword token and a bracketed expression
			// in the same way as the sample size.
			if (GetWayNode().Data == 1) {
				Get();
				tl.AddSpace(2);
				tl.AddKeyword("Repeatable", false, 2);
				Get();
				expression(out expr);
				Get();
				tl.AddSymbol("(", false, 2);
				tl.Add(expr);
				tl.AddSymbol(")", false, 2);
			}
		}
	}
}
