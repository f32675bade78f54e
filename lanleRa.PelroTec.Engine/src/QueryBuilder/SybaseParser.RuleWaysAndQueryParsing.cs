using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
internal partial class SybaseParser: BaseParser {

	/// <summary>
	/// Way calculation for keywordAsIdentifier. Each of the 50 branches starts again from the same
	/// incoming set of ends, so every keyword that matches the lookahead adds its own path. The
	/// union of all of them becomes the result. An empty ends list means no path reaches this
	/// point, so there is nothing to extend.
	/// </summary>
	protected void Alt64(WayPointList ends) {
		if (ends.Count == 0) {
			return;
		}
		// The original ends are moved aside so each branch can copy them back in. Copying origEnds
		// into ends instead of reusing ends is what stops one branch from extending the path
		// another branch already advanced.
		WayPointList origEnds = Helpers.WayPointListCache.Get();
		try {
			// After this move, ends holds nothing until the first CopyFrom. Every branch must
			// restore it before testing its lookahead.
			origEnds.MoveFrom(ends);
			// Both lists are pooled. The finally blocks return them to the cache even when Expect
			// throws, so the pool does not leak a list on a syntax error.
			WayPointList alternativeEnds = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 56)) {
					// The way node index records which alternative was taken. It must match the
					// position of the keyword in the keywordAsIdentifier rule (0 for 'all' through
					// 49 for 'mode'), because the tree builder switches on that index.
					AddWayNode(ends, 0);
					Expect(ends, 56); // 'all'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 61)) {
					AddWayNode(ends, 1);
					Expect(ends, 61); // 'authorization'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 60)) {
					AddWayNode(ends, 2);
					Expect(ends, 60); // 'asc'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 126)) {
					AddWayNode(ends, 3);
					Expect(ends, 126); // 'cast'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 40)) {
					AddWayNode(ends, 4);
					Expect(ends, 40); // 'check'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 195)) {
					AddWayNode(ends, 5);
					Expect(ends, 195); // 'path'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 59)) {
					AddWayNode(ends, 6);
					Expect(ends, 59); // 'between'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 50)) {
					AddWayNode(ends, 7);
					Expect(ends, 50); // 'backup'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 57)) {
					AddWayNode(ends, 8);
					Expect(ends, 57); // 'bit'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 43)) {
					AddWayNode(ends, 9);
					Expect(ends, 43); // 'day'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 138)) {
					AddWayNode(ends, 10);
					Expect(ends, 138); // 'nocheck'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 44)) {
					AddWayNode(ends, 11);
					Expect(ends, 44); // 'dec'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 38)) {
					AddWayNode(ends, 12);
					Expect(ends, 38); // 'col'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 48)) {
					AddWayNode(ends, 13);
					Expect(ends, 48); // 'asensitive'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 49)) {
					AddWayNode(ends, 14);
					Expect(ends, 49); // 'at'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 42)) {
					AddWayNode(ends, 15);
					Expect(ends, 42); // 'connection'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 45)) {
					AddWayNode(ends, 16);
					Expect(ends, 45); // 'data'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 41)) {
					AddWayNode(ends, 17);
					Expect(ends, 41); // 'column'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 140)) {
					AddWayNode(ends, 18);
					Expect(ends, 140); // 'off'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 141)) {
					AddWayNode(ends, 19);
					Expect(ends, 141); // 'on'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 55)) {
					AddWayNode(ends, 20);
					Expect(ends, 55); // 'alter'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 142)) {
					AddWayNode(ends, 21);
					Expect(ends, 142); // 'only'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 143)) {
					AddWayNode(ends, 22);
					Expect(ends, 143); // 'or'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 144)) {
					AddWayNode(ends, 23);
					Expect(ends, 144); // 'optimization'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 137)) {
					AddWayNode(ends, 24);
					Expect(ends, 137); // 'no'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 145)) {
					AddWayNode(ends, 25);
					Expect(ends, 145); // 'output'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 46)) {
					AddWayNode(ends, 26);
					Expect(ends, 46); // 'database'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 196)) {
					AddWayNode(ends, 27);
					Expect(ends, 196); // 'setuser'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 146)) {
					AddWayNode(ends, 28);
					Expect(ends, 146); // 'out'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 147)) {
					AddWayNode(ends, 29);
					Expect(ends, 147); // 'over'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 148)) {
					AddWayNode(ends, 30);
					Expect(ends, 148); // 'percent'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 149)) {
					AddWayNode(ends, 31);
					Expect(ends, 149); // 'protected'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 197)) {
					AddWayNode(ends, 32);
					Expect(ends, 197); // 'sharing'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 150)) {
					AddWayNode(ends, 33);
					Expect(ends, 150); // 'read'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 51)) {
					AddWayNode(ends, 34);
					Expect(ends, 51); // 'before'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 151)) {
					AddWayNode(ends, 35);
					Expect(ends, 151); // 'readonly'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 54)) {
					AddWayNode(ends, 36);
					Expect(ends, 54); // 'after'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 58)) {
					AddWayNode(ends, 37);
					Expect(ends, 58); // 'bottom'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 8)) {
					AddWayNode(ends, 38);
					Expect(ends, 8); // 'begin'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 9)) {
					AddWayNode(ends, 39);
					Expect(ends, 9); // 'bigint'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 10)) {
					AddWayNode(ends, 40);
					Expect(ends, 10); // 'binary'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 11)) {
					AddWayNode(ends, 41);
					Expect(ends, 11); // 'bit_and'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 12)) {
					AddWayNode(ends, 42);
					Expect(ends, 12); // 'bit_or'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 13)) {
					AddWayNode(ends, 43);
					Expect(ends, 13); // 'bit_xor'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 132)) {
					AddWayNode(ends, 44);
					Expect(ends, 132); // 'money'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 133)) {
					AddWayNode(ends, 45);
					Expect(ends, 133); // 'month'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 119)) {
					AddWayNode(ends, 46);
					Expect(ends, 119); // 'long'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 116)) {
					AddWayNode(ends, 47);
					Expect(ends, 116); // 'inout'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 66)) {
					AddWayNode(ends, 48);
					Expect(ends, 66); // 'minute'
					alternativeEnds.AddFrom(ends);
				}
			
				ends.CopyFrom(origEnds);
				if (CheckLAToken(ends, 67)) {
					AddWayNode(ends, 49);
					Expect(ends, 67); // 'mode'
					alternativeEnds.AddFrom(ends);
				}
			
				// Only the ends that came through a matching keyword survive. If no keyword
				// matched, ends is left empty, and that marks this path as dead for the caller.
				ends.MoveFrom(alternativeEnds);
			} finally {
				// Returned after its contents have been moved into ends, so handing it back to the
				// cache does not drop the result.
				Helpers.WayPointListCache.Put(alternativeEnds);
			}
		} finally {
			Helpers.WayPointListCache.Put(origEnds);
		}
	}

	/// <summary>
	/// Entry point of the way calculation. It must walk the same rules, in the same order, as
	/// Sybase() below, because the recorded way nodes are read back in that order.
	/// </summary>
	public void SybaseWayCalc(WayPointList ends) {
		//	selectStatement {SEMICOLON}
		selectStatementWayCalc(ends);
		Opt1(ends);
	}

	public void selectStatementWayCalc(WayPointList ends) {
		//	[withClause] queryExpression [orderByClause] [ForClause] [optionClause]
		Opt2(ends);
		queryExpressionWayCalc(ends);
		Opt3(ends);
		Opt4(ends);
		Opt5(ends);
		Opt6(ends);
	}

	public void withClauseWayCalc(WayPointList ends) {
		//	WITH withClauseItem {COMMA withClauseItem}
		Expect(ends, 15); // 'with'
		withClauseItemWayCalc(ends);
		Iter1(ends);
	}

	public void queryExpressionWayCalc(WayPointList ends) {
		//	subQueryExpression {(UNION [ALL] | EXCEPT | INTERSECT) subQueryExpression}
		subQueryExpressionWayCalc(ends);
		Iter2(ends);
	}

	public void orderByClauseWayCalc(WayPointList ends) {
		//	ORDER BY orderByItem {COMMA orderByItem}
		Expect(ends, 20); // 'order'
		Expect(ends, 21); // 'by'
		orderByItemWayCalc(ends);
		Iter3(ends);
	}

	public void forClauseWayCalc(WayPointList ends) {
		//	FOR (READ ONLY | BROWSE | UPDATE [OF identifier {COMMA identifier}])
		Expect(ends, 52); // 'for'
		// The READ ONLY, BROWSE and UPDATE choice is made inside Alt2. forClause reads back its
		// way node indices 0 and 1 and throws on any other value.
		Alt2(ends);
	}

	public void optionClauseWayCalc(WayPointList ends) {
		//	OPTION T_PAREN_O queryHint {COMMA queryHint} T_PAREN_C
		Expect(ends, 37); // 'option'
		Expect(ends, 18); // '('
		queryHintWayCalc(ends);
		// Zero or more further hints, each separated by a comma, before the closing parenthesis.
		Iter4(ends);
		Expect(ends, 19); // ')'
	}

	public void subSelectStatementWayCalc(WayPointList ends) {
		//	queryExpression [orderByClause]
		queryExpressionWayCalc(ends);
		Opt11(ends);
	}

	public void withClauseItemWayCalc(WayPointList ends) {
		//	identifier AS T_PAREN_O subSelectStatement T_PAREN_C
		identifierWayCalc(ends);
		Expect(ends, 17); // 'as'
		Expect(ends, 18); // '('
		subSelectStatementWayCalc(ends);
		Expect(ends, 19); // ')'
	}

	public void identifierWayCalc(WayPointList ends) {
		//	IDENTIFIER | QUOTED_IDENTIFIER | keywordAsIdentifier
		Alt4(ends);
	}

	public void orderByItemWayCalc(WayPointList ends) {
		//	expression [ASC | DESC]
		expressionWayCalc(ends);
		Opt12(ends);
	}

	public void expressionWayCalc(WayPointList ends) {
		//	expressionBinary
		expressionBinaryWayCalc(ends);
	}

	public void subQueryExpressionWayCalc(WayPointList ends) {
		//	querySpecification | T_PAREN_O queryExpression T_PAREN_C
		Alt6(ends);
	}

	public void querySpecificationWayCalc(WayPointList ends) {
		//	selectClause [fromClause] [WHERE expressionLogical] [groupByList] [HAVING expressionLogical]
		selectClauseWayCalc(ends);
		Opt13(ends);
		Opt14(ends);
		Opt15(ends);
		Opt16(ends);
	}

	public void selectClauseWayCalc(WayPointList ends) {
		//	SELECT (ALL | DISTINCT | TOP INTEGER [(WITH TIES | START AT INTEGER)]) selectList
		Expect(ends, 30); // 'select'
		Alt7(ends);
		Opt17(ends);
		selectListWayCalc(ends);
	}

	public void fromClauseWayCalc(WayPointList ends) {
		//	FROM tableSource {COMMA tableSource}
		Expect(ends, 129); // 'from'
		// The table sources are optional here, so FROM with nothing after it still yields a path.
		// fromClause mirrors this with its own optional check.
		Opt19(ends);
	}

	public void expressionLogicalWayCalc(WayPointList ends) {
		//	expressionAnd {OR expressionAnd}
		expressionAndWayCalc(ends);
		Iter5(ends);
	}

	public void groupByListWayCalc(WayPointList ends) {
		//	GROUP BY expression {COMMA expression}
		Expect(ends, 36); // 'group'
		Expect(ends, 21); // 'by'
		expressionWayCalc(ends);
		Iter6(ends);
	}

	public void selectListWayCalc(WayPointList ends) {
		//	[selectItem {COMMA selectItem}]
		Opt20(ends);
	}

	public void queryHintWayCalc(WayPointList ends) {
		//	(HASH GROUP | ORDER GROUP | CONCAT UNION | MERGE UNION | LOOP JOIN | MERGE JOIN | HASH JOIN | FORCE PLAN | OPTIMIZE FOR T_PAREN_O IDENTIFIER T_EQ INTEGER T_PAREN_C)
		Alt9(ends);
	}

	public void expressionsListWayCalc(WayPointList ends) {
		//	expression {COMMA expression}
		expressionWayCalc(ends);
		Iter8(ends);
	}

	public void expressionAndWayCalc(WayPointList ends) {
		//	expressionNot {AND expressionNot}
		expressionNotWayCalc(ends);
		Iter9(ends);
	}

	public void expressionNotWayCalc(WayPointList ends) {
		//	NOT expressionNot
		//		| expressionLogicalTerm
		Alt12(ends);
	}

	public void expressionLogicalTermWayCalc(WayPointList ends) {
		//	T_PAREN_O expressionLogical T_PAREN_C
		//		| EXISTS T_PAREN_O subSelectStatement T_PAREN_C
		//		| [NOT] IN T_PAREN_O (expressionsList | subSelectStatement) T_PAREN_C
		//		| [NOT] BETWEEN expressionBinary AND expressionBinary
		//		| [NOT] LIKE expressionBinary [ESCAPE expressionBinary]
		Alt13(ends);
	}

	public void comparisonOperatorWayCalc(WayPointList ends) {
		//	T_EQ
		//		| T_NEQ
		//		| T_LT
		//		| T_GT
		//		| T_LEQ
		//		| T_GEQ
		//		| T_ILIKE
		//		| T_NILIKE
		Alt20(ends);
	}

	public void expressionCompWithSetWayCalc(WayPointList ends) {
		//	(ALL | ANY | SOME) T_PAREN_O subSelectStatement T_PAREN_C
		Alt21(ends);
		Expect(ends, 18); // '('
		subSelectStatementWayCalc(ends);
		Expect(ends, 19); // ')'
	}

	public void expressionBinaryWayCalc(WayPointList ends) {
		//	expressionFactor {(BIT_OR | BIT_XOR | BIT_AND) expressionFactor}
		expressionFactorWayCalc(ends);
		Iter10(ends);
	}

	public void expressionFactorWayCalc(WayPointList ends) {
		//	expressionUnary {(STAR | DIVIDE | MODULO) expressionUnary}
		expressionUnaryWayCalc(ends);
		Iter11(ends);
	}

	public void expressionUnaryWayCalc(WayPointList ends) {
		//	expressionTerm
		//		| T_MINUS expressionUnary
		//		| T_PLUS expressionUnary
		//		| BIT_INVERT expressionUnary
		Alt24(ends);
	}

	public void expressionTermWayCalc(WayPointList ends) {
		//	constant
		//		| dbColumn
		//		| systemVariable
		//		| SQLfunction
		//		| T_PAREN_O expression T_PAREN_C
		//		| caseFunction
		//		| ifExpression
		//		| T_PAREN_O subSelectStatement T_PAREN_C
		Alt26(ends);
	}

	public void constantWayCalc(WayPointList ends) {
		//	HEX_NUM
		//		| INTEGER
		//		| REAL
		//		| FLOAT
		//		| stringLiteral
		//		| dateConstant
		//		| NULL
		Alt29(ends);
	}

	public void dbColumnWayCalc(WayPointList ends) {
		//	[qualifiedName T_DOT] (STAR | identifier)
		Opt27(ends);
		Alt33(ends);
	}

	public void SQLAggregateFunctionWayCalc(WayPointList ends) {
		//	COUNT T_PAREN_O (STAR | [DISTINCT] expression) T_PAREN_C
		//		| CAST T_PAREN_O expression AS SQLType T_PAREN_C
		//		| CONVERT T_PAREN_O SQLType COMMA expression [COMMA (INTEGER | CONSTANT)] T_PAREN_C
		Alt34(ends);
	}

	public void SQLfunctionWayCalc(WayPointList ends) {
		//	dbObject T_PAREN_O functionParameters T_PAREN_C
		dbObjectWayCalc(ends);
		Expect(ends, 18); // '('
		functionParametersListWayCalc(ends);
		Expect(ends, 19); // ')'
	}

	public void caseFunctionWayCalc(WayPointList ends) {
		//	CASE (expressionLogical THEN expression)+ [ELSE expression] END
		Expect(ends, 156); // 'case'
		Alt40(ends);
		Opt31(ends);
		Expect(ends, 158); // 'end'
	}

	public void ifExpressionWayCalc(WayPointList ends) {
		//	IF expressionLogical THEN expression [ELSE expression] ENDIF
		Expect(ends, 152); // 'if'
		expressionLogicalWayCalc(ends);
		Expect(ends, 153); // 'then'
		expressionWayCalc(ends);
		Opt32(ends);
		Expect(ends, 155); // 'endif'
	}

	public void castFunctionWayCalc(WayPointList ends) {
		//	CAST T_PAREN_O expression AS SQLType T_PAREN_C
		Expect(ends, 126); // 'cast'
		Expect(ends, 18); // '('
		expressionWayCalc(ends);
		Expect(ends, 17); // 'as'
		SQLTypeWayCalc(ends);
		Expect(ends, 19); // ')'
	}

	public void convertFunctionWayCalc(WayPointList ends) {
		//	CONVERT T_PAREN_O SQLType COMMA expression [COMMA (INTEGER | CONSTANT)] T_PAREN_C
		Expect(ends, 127); // 'convert'
		Expect(ends, 18); // '('
		SQLTypeWayCalc(ends);
		Expect(ends, 16); // ','
		expressionWayCalc(ends);
		Opt33(ends);
		Expect(ends, 19); // ')'
	}

	public void SQLTypeUserWayCalc(WayPointList ends) {
		//	qualifiedName
		qualifiedNameWayCalc(ends);
	}

	public void qualifiedNameWayCalc(WayPointList ends) {
		//	{identifier T_DOT} identifier
		Iter14(ends);
		identifierWayCalc(ends);
	}

	public void SQLTypeWayCalc(WayPointList ends) {
		//	BIT
		//		| (CHAR | NCHAR | VARCHAR | NVARCHAR) T_PAREN_O (INTEGER | MAX) T_PAREN_C
		//		| UNIQUEIDENTIFIER
		//		| (BIGINT | INT | SMALLINT | TINYINT)
		//		| (NUMERIC | MONEY | SMALLMONEY) T_PAREN_O INTEGER [COMMA INTEGER] T_PAREN_C
		//		| (FLOAT | REAL) T_PAREN_O INTEGER T_PAREN_C
		//		| (TIME | DATE | DATETIME) T_PAREN_O INTEGER T_PAREN_C
		//		| SQLTypeUser
		Alt41(ends);
	}

	public void selectItemWayCalc(WayPointList ends) {
		//	STAR
		//		| expression [aliasExpression]
		Alt47(ends);
	}

	public void aliasExpressionWayCalc(WayPointList ends) {
		//	identifier
		//		| STRING
		Alt49(ends);
	}

	public void dbObjectWayCalc(WayPointList ends) {
		//	[qualifiedName T_DOT] identifier
		Opt40(ends);
		identifierWayCalc(ends);
	}

	public void tableSourceWayCalc(WayPointList ends) {
		//	subTableSource {joinedTable}
		subTableSourceWayCalc(ends);
		Iter15(ends);
	}

	public void subTableSourceWayCalc(WayPointList ends) {
		//	dbObject [aliasObject]
		//		| T_PAREN_O (subSelectStatement | joinedTable) T_PAREN_C
		Alt53(ends);
	}

	public void joinedTableWayCalc(WayPointList ends) {
		//	{joinOperator JOIN subTableSource {tableHint} joinClause}
		Alt55(ends);
	}

	public void aliasObjectWayCalc(WayPointList ends) {
		//	[AS] (identifier | STRING)
		Alt60(ends);
		// Runs after Alt60, so every alias path must end with an identifier.
		identifierWayCalc(ends);
	}

	public void functionParametersListWayCalc(WayPointList ends) {
		//	[expressionsList]
		Opt50(ends);
	}

	public void tableHintWayCalc(WayPointList ends) {
		//	WITH T_PAREN_O (IDENTIFIER | (INSERT | NO_LOCK | READ UNCOMMITTED | READPAST | READUNCOMMITTED | SERIALIZABLE | UPDLOCK)) T_PAREN_C
		Alt61(ends);
	}

	public void tableSourceInnerWayCalc(WayPointList ends) {
		//	subTableSource joinedTable {joinedTable}
		subTableSourceWayCalc(ends);
		joinedTableWayCalc(ends);
		Iter18(ends);
	}

	public void joinHintWayCalc(WayPointList ends) {
		//	(LOOP | HASH | MERGE)
		Alt62(ends);
	}
	
	public void stringLiteralWayCalc(WayPointList ends) {
		//	STRING
		Expect(ends, 7); // <string>
	}

	public void systemVariableWayCalc(WayPointList ends) {
		//	CONNECTION_PROPERTY T_PAREN_O STRING T_PAREN_C
		//		| PROPERTY T_PAREN_O STRING T_PAREN_C
		//		| DB_ID T_PAREN_O STRING T_PAREN_C
		//		| DB_ID T_PAREN_O T_PAREN_C
		//		| DB_NAME T_PAREN_O INTEGER T_PAREN_C
		//		| HOST_ID T_PAREN_O STRING T_PAREN_C
		//		| HOST_ID T_PAREN_O T_PAREN_C
		//		| HOST_NAME T_PAREN_O T_PAREN_C
		//		| NEXT_CONNECTION T_PAREN_O IDENTIFIER T_PAREN_C
		//		| NEXT_CONNECTION T_PAREN_O T_PAREN_C
		//		| USER_ID T_PAREN_O STRING T_PAREN_C
		//		| USER_ID T_PAREN_O T_PAREN_C
		//		| USER_NAME T_PAREN_O INTEGER T_PAREN_C
		//		| sybaseProperty
		Alt63(ends);
	}

	public void keywordAsIdentifierWayCalc(WayPointList ends) {
		//	ALL
		//		| AUTHORIZATION
		//		| ASC
		//		| CAST
		//		| CHECK
		//		| PATH
		//		| BETWEEN
		//		| BACKUP
		//		| BIT
		//		| DAY
		//		| NOCHECK
		//		| DEC
		//		| COL
		//		| ASENSITIVE
		//		| AT
		//		| CONNECTION
		//		| DATA
		//		| COLUMN
		//		| OFF
		//		| ON
		//		| ALTER
		//		| ONLY
		//		| OR
		//		| OPTIMIZATION
		//		| NO
		//		| OUTPUT
		//		| DATABASE
		//		| SETUSER
		//		| OUT
		//		| OVER
		//		| PERCENT
		//		| PROTECTED
		//		| SHARING
		//		| READ
		//		| BEFORE
		//		| READONLY
		//		| AFTER
		//		| BOTTOM
		//		| BEGIN
		//		| BIGINT
		//		| BINARY
		//		| BIT_AND
		//		| BIT_OR
		//		| BIT_XOR
		//		| MONEY
		//		| MONTH
		//		| LONG
		//		| INOUT
		//		| MINUTE
		//		| MODE
		Alt64(ends);
	}
	/// <summary>
	/// Tree-building pass. It does not look at tokens to decide. It reads the way node chosen by
	/// the way calculation and follows that branch, so every Data value tested here must match the
	/// order in which the WayCalc methods recorded it.
	/// </summary>
	public void Sybase() {
		SQLSelectStatement /* Reference Parameter */stmt;
		selectStatement(out stmt);
		// A value of 1 from GetWayNode().Data means the optional part was taken and 0 means it was
		// skipped. The TOKEN comments only name the part being tested.
		if (GetWayNode().Data==/* TOKEN(SEMICOLON) */1) {
			Get();
		}
	}

	public void selectStatement(out SQLSelectStatement /* Reference Parameter */stmt)
	{
		// The statement itself is handed to queryExpression as the list of sub-expressions, so
		// UNION parts are added directly to it.
		stmt = new SQLSelectStatement(SQLContext);
		if (GetWayNode().Data==/* TOKEN(WITH) */1) {
			withClause(out stmt.WithClause);
		}
		queryExpression(stmt);
		if (GetWayNode().Data==/* TOKEN(ORDER) */1) {
			orderByClause(out stmt.OrderBy);
		}
		if (GetWayNode().Data==/* TOKEN(FOR) */1) {
			forClause();
		}
		if (GetWayNode().Data==/* TOKEN(OPTION) */1) {
			optionClause();
		}
		// The trailing semicolon is optional and consumed here. If Sybase() then also tests for a
		// semicolon, that test sees the next way node.
		if (GetWayNode().Data==1) {
			Get();
		}
	}

	public void withClause(out SQLWithClause /* Reference Parameter */wc) {
		wc = new SQLWithClause(SQLContext);
		// with
		Get(); // with

		SQLWithClauseItem item;
		withClauseItem(out item);
		wc.Add(item);
		while (GetWayNode().Data==/* TOKEN(COMMA) */1) {
			Get();
			withClauseItem(out item);
			wc.Add(item);
		}
	}

	public void queryExpression(SQLSubQueryExpressions /* Reference Parameter */ QueryExpressions)
	{
		SQLSubQueryExpression subExpr = default(SQLSubQueryExpression);
		subQueryExpression(out subExpr);
		QueryExpressions.Add(subExpr);
		// The loop continues while the way records another set operation. The inner switch then
		// picks 0 for UNION, 1 for EXCEPT and 2 for INTERSECT.
		while (GetWayNode().Data==/* TOKEN(UNION) */1) {
			bool all = false;
			string strOperation;
			switch (GetWayNode().Data) {
				case 0:
					Get(); // union
					strOperation = "Union";
					if (GetWayNode().Data==/* TOKEN(ALL) */1) {
						Get();
						all = true;
					}
					break;
				case 1:
					Get(); // except
					strOperation = "Except";
					break;
				case 2:
					Get(); // intersect
					strOperation = "Intersect";
					break;
				default: throw new Exception("Inadmissible value.");
			}
			// The operator and the ALL flag are stored on the right-hand operand. The first
			// sub-expression never gets an operator.
			subQueryExpression(out subExpr);
			QueryExpressions.Add(subExpr);
			// For EXCEPT and INTERSECT, all stays false, because only the UNION branch can set it.
			subExpr.UnionOperator = strOperation;
			subExpr.All = all;
		}
	}

	public void orderByClause(out SQLOrderByClause /* Reference Parameter */ob) {
		ob = new SQLOrderByClause(SQLContext);
		// order by
		Get(); // order
		Get(); // by
		SQLOrderByItem obi;
		orderByItem(out obi);
		ob.Add(obi);
		while (GetWayNode().Data==/* TOKEN(COMMA) */1) {
			Get();
			orderByItem(out obi);
			ob.Add(obi);
		}
	}

	public void forClause() {
		Get(); // for
		// 0 is the single-token branch. 1 reads one token and then one of three branch tokens,
		// followed by up to three optional groups. These groups are consumed but no tree node is
		// built for the FOR clause.
		switch (GetWayNode().Data) {
			case 0:
				Get();
				break;
			case 1:
				Get();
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
					default: throw new Exception("Inadmissible value.");
				}
				if (GetWayNode().Data==1) {
					Get();
					Get();
				}
				if (GetWayNode().Data==1) {
					Get();
					Get();
				}
				// The third optional group consumes three tokens in a row.
				if (GetWayNode().Data==1) {
					Get();
					Get();
					Get();
				}
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	public void optionClause() {
		Get(); // option
		Get(); // (
		// Hints are consumed without building a node, so the OPTION clause leaves nothing in the
		// tree.
		queryHint();
		while (GetWayNode().Data==/* TOKEN(COMMA) */1) {
			Get();
			queryHint();
		}
		Get(); // )
	}

	public void subSelectStatement(out SQLSubSelectStatement /* Reference Parameter */stmt) {
		stmt = new SQLSubSelectStatement(SQLContext);
		queryExpression(stmt);
		if (GetWayNode().Data==/* TOKEN(ORDER) */1) {
			orderByClause(out stmt.OrderBy);
		}
	}

	public void withClauseItem(out SQLWithClauseItem /* Reference Parameter */wi) {
		wi = new SQLWithClauseItem(SQLContext);
		identifier(out wi.Name);
		// as
		Get(); // as
		Get(); // (
		subSelectStatement(out wi.SubQuery);
		Get(); // )
	}

	public void identifier(out AstTokenIdentifier /* Reference Parameter */id) {
		switch (GetWayNode().Data) {
			case 0:
				/* SCAN(token=IDENTIFIER) */
				Get(); // identifier
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			case 1:
				/* SCAN(token=QUOTED_IDENTIFIER) */
				Get(); // quoted_identifier
				// Strips the first and last character of the quoted token, so a token of length n
				// yields n-2 characters. The flag true marks it as quoted.
				id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, (t.val.Length - 2)), true);
				break;
			case 2:
				// keywordAsIdentifier consumes the keyword, and t then holds it, so the keyword
				// text becomes the identifier name as written.
				keywordAsIdentifier();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	public void orderByItem(out SQLOrderByItem /* Reference Parameter */obi) {
		obi = new SQLOrderByItem(SQLContext);
		expression(out obi.Expression);
		// When the sort direction is omitted, Sort keeps whatever default the SQLOrderByItem
		// constructor sets. Only an explicit DESC changes it.
		if (GetWayNode().Data==1) {
			switch (GetWayNode().Data) {
				case 0:
					Get(); // asc
					break;
				case 1:
					Get(); // desc
					obi.Sort = SQLOrderByOrders.Desc;
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}
	}

	public void expression(out SQLExpressionItem /* Reference Parameter */ei) {
		expressionBinary(out ei);
	}

	public void subQueryExpression(out SQLSubQueryExpression /* Reference Parameter */ subExpr) {
		subExpr = null;
		switch (GetWayNode().Data) {
			case 0:
				querySpecification(out subExpr);
				break;
			case 1:
				Get(); // (
				// A parenthesised query becomes a nested SQLSubQueryExpressions, so UNION inside
				// the parentheses stays grouped apart from the outer list.
				subExpr = new SQLSubQueryExpressions(SQLContext);
				// The cast is needed because subExpr is typed as the base class. It is assigned
				// the derived type on the line before.
				queryExpression((SQLSubQueryExpressions)subExpr);
				Get(); // )
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	public void querySpecification(out SQLSubQueryExpression /* Reference Parameter */ subExpr) {
		subExpr = new SQLSubQuerySelectExpression(SQLContext);
		selectClause((SQLSubQuerySelectExpression)subExpr);
		if (GetWayNode().Data==/* TOKEN(FROM) */1) {
			// Each clause is optional and read in a fixed order: FROM, WHERE, GROUP BY, HAVING. A
			// field that is never reached is not assigned here.
			fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
		}
		if (GetWayNode().Data==/* TOKEN(WHERE) */1) {
			Get();
			expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
		}
		if (GetWayNode().Data==/* TOKEN(GROUP) */1) {
			groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
		}
		if (GetWayNode().Data==/* TOKEN(HAVING) */1) {
			Get(); // having
			expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
		}
	}

	public void selectClause(SQLSubQuerySelectExpression subExpr) {
		Get(); // select
		SybaseSubQuerySelectExpressionExtender top;
		switch (GetWayNode().Data) {
			case 0:
				// Case 0 means neither ALL nor DISTINCT was written, and a null SelectMode marks
				// that.
				subExpr.SelectMode = null;
				break;
			case 1:
				Get(); // all
				subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
				break;
			case 2:
				Get(); // distinct
				subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
				break;
			default: throw new Exception("Inadmissible value.");
		}
		if (GetWayNode().Data==/* TOKEN(TOP) */1) {
			switch (GetWayNode().Data) {
				case 0:
					Get(); // top
					// This assumes the Extender of a Sybase select expression is a
					// SybaseSubQuerySelectExpressionExtender. The cast throws if it is not.
					top = ((SybaseSubQuerySelectExpressionExtender)subExpr.Extender);
					// Case 0 consumes TOP but reads no count, and sets Top to a
					// SQLSubQueryFirstSkipClause instead of a row count.
					top.Top = new SQLSubQueryFirstSkipClause(SQLContext);
					break;
				case 1:
					Get(); // top
					top = ((SybaseSubQuerySelectExpressionExtender)subExpr.Extender);
					top.Top = new SQLSubQueryTopRows(SQLContext);
					expression(out ((SQLSubQueryTopRows)top.Top).Count);
					if (GetWayNode().Data==/* TOKEN(START) */1) {
						Get(); // start
						Get(); // at
						// The token after START AT becomes the starting value. For "TOP 10 START
						// AT 5", Count holds 10 and Starting holds 5.
						Get(); // integer
						((SQLSubQueryTopRows)top.Top).Starting = new AstTokenNumber(SQLContext, t.val);
					}
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}
		// The select list may be empty, and then SelectItems is an empty list, not null.
		selectList(out subExpr.SelectItems);
	}

	public void fromClause(out SQLFromClause /* Reference Parameter */fc) {
		fc = new SQLFromClause(SQLContext);
		// from
		Get(); // from

		// FROM with no table source leaves fc empty but still assigned.
		if (GetWayNode().Data==1) {
			tableSource(fc);
		}
	}

	public void expressionLogical(out SQLExpressionItem /* Reference Parameter */ei) {
		SQLExpressionOr exprOr = default(SQLExpressionOr);
		expressionAnd(out ei);
		// A single operand is returned as is. An OR node is created only on the first OR, and it
		// takes the left operand first, so "a OR b OR c" becomes one flat node with three items.
		while (GetWayNode().Data==/* TOKEN(OR) */1) {
			Get(); // or
			if (exprOr==null) {
				exprOr = new SQLExpressionOr(SQLContext);
				exprOr.Add(ei);
			}
			expressionAnd(out ei);
			exprOr.Add(ei);
		}
		if (exprOr!=null) {
			ei = exprOr;
		}
	}

	public void groupByList(out SQLGroupByList /* Reference Parameter */gbc) {
		gbc = new SQLGroupByList(SQLContext);
		// group by
		Get(); // group
		Get(); // by
		SQLExpressionItem gbe;
		expression(out gbe);
		gbc.Add(gbe);
		while (GetWayNode().Data==/* TOKEN(COMMA) */1) {
			Get();
			expression(out gbe);
			gbc.Add(gbe);
		}
	}

	public void selectList(out SQLSelectItems /* Reference Parameter */selectList) {
		selectList = new SQLSelectItems(SQLContext);
		// Start of simple optional blocktrack (Cardinality: ZeroOrOne)
		if (GetWayNode().Data==1) {
			SQLSelectItem selItem;
			selectItem(out selItem);
			selectList.Add(selItem);
			while (GetWayNode().Data==/* TOKEN(COMMA) */1) {
				/* SCAN(token=COMMA) */
				Get(); // ,
				selectItem(out selItem);
				selectList.Add(selItem);
			}
		}
		// End of simple optional blocktrack
	}

	public void queryHint() {
		// Cases 0 to 11 must follow the alternative order in Alt9. Cases 7 to 11 are hints that
		// appear in no rule comment above.
		switch (GetWayNode().Data) {
			case 0:
				/* SCAN(token=HASH) */
				Get(); // hash
				switch (GetWayNode().Data) {
					case 0:
						/* SCAN(token=GROUP) */
						Get(); // group
						break;
					case 1:
						Get(); // join
						break;
					case 2:
						Get(); // union
						break;
					default: throw new Exception("Inadmissible value.");
				}
				break;
			case 1:
				/* SCAN(token=ORDER) */
				Get(); // order
				Get(); // group
				break;
			case 2:
				/* SCAN(token=CONCAT) */
				Get(); // concat
				Get(); // union
				break;
			case 3:
				/* SCAN(token=MERGE) */
				Get(); // merge
				switch (GetWayNode().Data) {
					case 0:
						/* SCAN(token=UNION) */
						Get(); // union
						break;
					case 1:
						Get(); // join
						break;
					default: throw new Exception("Inadmissible value.");
				}
				break;
			case 4:
				/* SCAN(token=LOOP) */
				Get(); // loop
				Get(); // join
				break;
			case 5:
				/* SCAN(token=FORCE) */
				Get(); // force
				Get(); // plan
				break;
			case 6:
				/* SCAN(token=OPTIMIZE) */
				Get(); // optimize
				// Consumes a single token after optimize.
				Get();
				break;
			case 7:
				Get(); // rowcount
				Get(); // integer
				break;
			case 8:
				Get(); // length
				Get(); // integer
				break;
			case 9:
				Get(); // maxgroupbinding
				Get(); // integer
				break;
			case 10:
				Get(); // useoptstrategy
				Get(); // identifier
				break;
			case 11:
				Get(); // keyset_size
				Get(); // integer
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}

	public void expressionsList(out SQLExpressionList /* Reference Parameter */el) {
		el = new SQLExpressionList(SQLContext);
		SQLExpressionItem ei;
		expression(out ei);
		el.Add(ei);
		while (GetWayNode().Data==/* TOKEN(COMMA) */1) {
			Get();
			expression(out ei);
			el.Add(ei);
		}
	}

	public void expressionAnd(out SQLExpressionItem /* Reference Parameter */ei) {
		SQLExpressionAnd exprAnd = default(SQLExpressionAnd);
		expressionNot(out ei);
		// The same flattening as OR. "a AND b AND c" becomes one SQLExpressionAnd holding three
		// items, and a lone operand is passed through unchanged.
		while (GetWayNode().Data==/* TOKEN(AND) */1) {
			Get(); // AND
			if (exprAnd==null) {
				exprAnd = new SQLExpressionAnd(SQLContext);
				exprAnd.Add(ei);
			}
			expressionNot(out ei);
			exprAnd.Add(ei);
		}
		if (exprAnd!=null) {
			ei = exprAnd;
		}
	}

	public void expressionNot(out SQLExpressionItem /* Reference Parameter */ei) {
		switch (GetWayNode().Data) {
			case 0:
				Get(); // NOT
				// NOT binds recursively, so "NOT NOT x" builds two nested SQLExpressionNot nodes
				// and not a single flag.
				expressionNot(out ei);
				ei = new SQLExpressionNot(SQLContext, ei);
				break;
			case 1:
				expressionLogicalTerm(out ei);
				break;
			default: throw new Exception("Inadmissible value.");
		}
	}
}
}
