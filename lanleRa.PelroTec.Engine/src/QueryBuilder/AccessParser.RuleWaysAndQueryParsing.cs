/*
 * Turns a token stream in the Access SQL dialect into a tree of SQL nodes, in two passes that
 * share a record of way nodes. The *WayCalc methods walk the grammar over a WayPointList of
 * possible positions. Expect matches one numbered token, and the Alt, Opt and Iter helpers branch
 * on the lookahead, record each choice with AddWayNode and merge every surviving path back into
 * the list. The construction methods then replay those choices: each reads GetWayNode().Data to
 * pick a branch, consumes tokens with Get, reads the last token's text from t.val and builds nodes
 * bound to SQLContext. A construction method reads its choices in the same order that its WayCalc
 * counterpart records them.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Parser for Access dialect
	/// </summary>
	partial class AccessParser : lanleRa.PelroTec.Engine.QueryBuilder.BaseParser
	{
		#region Implementation
		#region EBNF and ASTs
		#region Access
		/// Access = selectStatement | qualifiedName ;
		public void AccessWayCalc(WayPointList ends) {
			// Access() reads the choice made here as way node 0 for a select statement and 1 for a
			// bare qualified name.
			Alt1(ends);
		}

		#endregion

		#region selectStatement
		/// selectStatement = queryExpression [orderByClause] ;
		public void selectStatementWayCalc(WayPointList ends) {
			// ends is extended in place, so after queryExpression it holds every position where a
			// query expression can end. Opt2 then adds the optional ORDER BY to those positions,
			// and selectStatement() reads a 1 for it as ORDER BY being present.
			queryExpressionWayCalc(ends); //queryExpression
			Opt2(ends); //[orderByClause]
		}
		#endregion

		#region qualifiedName
		/// qualifiedName = { identifier ( '.' | '!') } identifier ;
		public void qualifiedNameWayCalc(WayPointList ends) {
			// Iter1 covers the repeated identifier-plus-separator prefix. qualifiedName() loops
			// while the node reads 1 and consumes one identifier and one separator on each pass,
			// so each repetition recorded here matches one pass of that loop.
			Iter1(ends); //{ identifier ( '.' | '!') }
			identifierWayCalc(ends); //identifier
		}
		#endregion

		#region queryExpression
		/// queryExpression = subQueryExpression { 'UNION' ['ALL'] subQueryExpression } ;
		public void queryExpressionWayCalc(WayPointList ends) {
			// queryExpression() replays each UNION repetition from Iter2 as a way node of 1, and
			// reads the optional ALL as a further choice inside that loop.
			subQueryExpressionWayCalc(ends); //subQueryExpression
			Iter2(ends); //{ 'UNION' ['ALL'] subQueryExpression }
		}
		#endregion

		#region orderByClause
		/// orderByClause = 'ORDER' 'BY' orderByItem { ',' orderByItem } ;
		public void orderByClauseWayCalc(WayPointList ends) {
			// orderByClause() consumes these two fixed keywords with two plain Get calls and reads
			// no way node for them.
			Expect(ends, 306); //'ORDER'
			Expect(ends, 47); //'BY'
			orderByItemWayCalc(ends); //orderByItem
			Iter3(ends); //{ ',' orderByItem }
		}
		#endregion

		#region subSelectStatement
		/// subSelectStatement = queryExpression [ orderByClause ] ;
		public void subSelectStatementWayCalc(WayPointList ends) {
			// Has the same shape as selectStatementWayCalc but uses its own helper, Opt4, so
			// subSelectStatement() reads the ORDER BY choice of a nested query apart from that of
			// the outer statement.
			queryExpressionWayCalc(ends); //queryExpression
			Opt4(ends); //[ orderByClause ]
		}
		#endregion

		#region orderByItem
		/// orderByItem = expression [ 'ASC' | 'DESC' ] ;
		public void orderByItemWayCalc(WayPointList ends) {
			expressionWayCalc(ends); //expression
			// orderByItem() reads a 1 from Opt5 as a sort keyword being present.
			Opt5(ends); //[ 'ASC' | 'DESC' ]
		}
		#endregion

		#region expression
		/// expression = expressionAnd { 'OR' expressionAnd } ;
		public void expressionWayCalc(WayPointList ends) {
			// The precedence chain starts here. OR binds loosest, then AND, NOT, comparison, the
			// additive operators, the multiplicative operators and the unary prefix, and each
			// level calls the next tighter one first.
			expressionAndWayCalc(ends); //expressionAnd
			Iter4(ends); //{ 'OR' expressionAnd }
		}
		#endregion

		#region subQueryExpression
		/// subQueryExpression = querySpecification | '(' queryExpression ')' ;
		public void subQueryExpressionWayCalc(WayPointList ends) {
			// subQueryExpression() reads branch 0 as a query specification and branch 1 as a
			// parenthesized query expression.
			Alt4(ends); //querySpecification | '(' queryExpression ')'
		}
		#endregion

		#region querySpecification
		/// querySpecification = selectClause [ intoClause ] [ fromClause ] [ 'WHERE' expressionLogical ] [ groupByList ] [ 'HAVING' expressionLogical ] ;
		public void querySpecificationWayCalc(WayPointList ends) {
			// The calls follow clause order, and querySpecification() reads the five choices in
			// that same order. INTO goes through an alternative helper, not an optional one, so
			// its absence is recorded too: querySpecification() takes node 0 as INTO, node 1 as no
			// INTO, and throws on any other value.
			selectClauseWayCalc(ends); //selectClause
			Alt5(ends); //[ intoClause ]
			Opt6(ends); //[ fromClause ]
			Opt7(ends); //[ 'WHERE' expressionLogical ]
			Opt8(ends); //[ groupByList ]
			Opt9(ends); //[ 'HAVING' expressionLogical ]
		}
		#endregion

		#region selectClause
		/// selectClause = 'SELECT' [ 'ALL' | 'DISTINCT' | 'DISTINCTROW' ]  [ top ] selectList ;
		public void selectClauseWayCalc(WayPointList ends) {
			// selectClause() reads branch 0 of Alt6 as no select mode and 1, 2 and 3 as ALL,
			// DISTINCT and DISTINCTROW. It reads a 1 from Opt10 as TOP being present.
			Expect(ends, 240); //'SELECT'
			Alt6(ends); //[ 'ALL' | 'DISTINCT' | 'DISTINCTROW' ] 
			Opt10(ends); //[ top ]
			selectListWayCalc(ends); //selectList
		}
		#endregion

		#region intoClause
		/// intoClause = 'INTO' qualifiedName
		public void intoClauseWayCalc(WayPointList ends) {
			// intoClause() consumes INTO with a plain Get and then parses the qualified name.
			Expect(ends, 163); //'INTO'
			qualifiedNameWayCalc(ends); //qualifiedName
		}
		#endregion

		#region fromClause
		/// fromClause = 'FROM' [tableSource] ;
		public void fromClauseWayCalc(WayPointList ends) {
			Expect(ends, 129); //'FROM'
			// Opt11 lets FROM stand alone, and fromClause() then leaves its SQLFromClause with no
			// sources.
			Opt11(ends); //[tableSource]
		}
		#endregion

		#region expressionLogical
		/// expressionLogical = expression ;
		public void expressionLogicalWayCalc(WayPointList ends) {
			expressionWayCalc(ends); //expression
		}
		#endregion

		#region groupByList
		/// groupByList = 'GROUP' 'BY' expression { ',' expression } ;
		public void groupByListWayCalc(WayPointList ends) {
			// As with ORDER BY, groupByList() consumes the two fixed keywords with plain Get
			// calls. Iter5 covers the comma-separated repeats.
			Expect(ends, 137); //'GROUP'
			Expect(ends, 47); //'BY'
			expressionWayCalc(ends); //expression
			Iter5(ends); //{ ',' expression }
		}
		#endregion

		#region selectList
		/// selectList = [ selectItem { ',' selectItem } ];
		public void selectListWayCalc(WayPointList ends) {
			// Opt12 lets the select list be empty. selectList() still creates an SQLSelectItems in
			// that case, so the list is never null.
			Opt12(ends); //[ selectItem { ',' selectItem } ]
		}
		#endregion

		#region selectItem
		/// selectItem = '*' | dbObject '.' '*' | expression [ 'AS' aliasExpression ] ;
		public void selectItemWayCalc(WayPointList ends) {
			// selectItem() reads 0 for a bare star, 1 for a star qualified by a table and 2 for an
			// expression with an optional alias.
			Alt8(ends); //'*' | dbObject '.' '*' | expression [ 'AS' aliasExpression ]
		}
		#endregion

		#region dbObject
		/// dbObject = [ [ identifier '.'] identifier '.' ] identifier ;
		public void dbObjectWayCalc(WayPointList ends) {
			// Opt14 covers up to two leading qualifiers, so a dbObject has one, two or three
			// identifiers.
			Opt14(ends); //[ [ identifier '.'] identifier '.' ]
			identifierWayCalc(ends); //identifier
		}
		#endregion

		#region aliasExpression
		/// aliasExpression = identifier | stringLiteral ;
		public void aliasExpressionWayCalc(WayPointList ends) {
			// aliasExpression() reads 0 as an identifier and 1 as a string literal.
			Alt9(ends); //identifier | stringLiteral
		}
		#endregion

		#region tableSource
		/// tableSource = subTableSource | joinedtable { joinedtable } ;
		public void tableSourceWayCalc(WayPointList ends) {
			subTableSourceWayCalc(ends); //subTableSource
			// Iter7 repeats joined tables, and tableSource() appends each one to the same group
			// while the node reads 1.
			Iter7(ends); //{ joinedtable }
		}
		#endregion

		#region subTableSource
		/// subTableSource = '(' tableSource ')' | '(' subSelectStatement ')' [aliasObject] | functionName '(' functionParametersList ')' | dbObject  [ aliasObject ] ;
		public void subTableSourceWayCalc(WayPointList ends) {
			// subTableSource() reads 0 for both parenthesized forms and then reads 0 for a nested
			// table source or 1 for a subquery. It reads 1 for a function call and 2 for a plain
			// object.
			Alt10(ends); //'(' tableSource ')' | '(' subSelectStatement ')' [aliasObject] | functionName '(' functionParametersList ')' | dbObject  [ aliasObject ]
		}
		#endregion

		#region joinedTable
		/// joinedTable = ( 'LEFT' [ 'OUTER' ] 'JOIN' | 'RIGHT' [ 'OUTER' ] 'JOIN' | 'INNER' 'JOIN' | 'JOIN' ) subTableSource [ 'ON' expressionLogical ] | ( 'LEFT' [ 'OUTER' ] 'JOIN' | 'RIGHT' [ 'OUTER' ] 'JOIN' | 'INNER' 'JOIN' | 'JOIN' ) '(' joinedTable ')' 'ON' expressionLogical | ( 'LEFT' [ 'OUTER' ] 'JOIN' | 'RIGHT' [ 'OUTER' ] 'JOIN' | 'INNER' 'JOIN' | 'JOIN' ) subTableSource 'RIGHT' [ 'OUTER' ] 'JOIN' subTableSource [ 'ON' expressionLogical ] ;
		public void joinedTableWayCalc(WayPointList ends) {
			Alt12(ends); //( 'LEFT' [ 'OUTER' ] 'JOIN' | 'RIGHT' [ 'OUTER' ] 'JOIN' | 'INNER' 'JOIN' | 'JOIN' ) subTableSource [ 'ON' expressionLogical ] | ( 'LEFT' [ 'OUTER' ] 'JOIN' | 'RIGHT' [ 'OUTER' ] 'JOIN' | 'INNER' 'JOIN' | 'JOIN' ) '(' joinedTable ')' 'ON' expressionLogical | ( 'LEFT' [ 'OUTER' ] 'JOIN' | 'RIGHT' [ 'OUTER' ] 'JOIN' | 'INNER' 'JOIN' | 'JOIN' ) subTableSource 'RIGHT' [ 'OUTER' ] 'JOIN' subTableSource [ 'ON' expressionLogical ]
		}
		#endregion

		#region aliasObject
		/// aliasObject = [ 'AS' ] identifier ;
		public void aliasObjectWayCalc(WayPointList ends) {
			// Opt20 makes only AS optional. The identifier after it is always required.
			Opt20(ends); //[ 'AS' ]
			identifierWayCalc(ends); //identifier
		}
		#endregion

		#region functionParametersList
		/// functionParametersList = [ expressionsList ];
		public void functionParametersListWayCalc(WayPointList ends) {
			Opt21(ends); //[ expressionsList ]
		}
		#endregion

		#region identifier
		/// identifier = ( '['  ident '[' | '"' ident '"' | ident | keywordAsIdentifier );
		public void identifierWayCalc(WayPointList ends) {
			// keywordAsIdentifier is the branch that lets listed keywords such as GROUP or MONTH
			// serve as names.
			Alt16(ends); //( '['  ident '[' | '"' ident '"' | ident | keywordAsIdentifier )
		}
		#endregion

		#region stringLiteral
		/// stringLiteral = stringValue;
		public void stringLiteralWayCalc(WayPointList ends) {
			Expect(ends, 6); //stringValue
		}
		#endregion

		#region expressionsList
		/// expressionsList = expression { ',' expression } ;
		public void expressionsListWayCalc(WayPointList ends) {
			expressionWayCalc(ends); //expression
			Iter10(ends); //{ ',' expression }
		}
		#endregion

		#region expressionAnd
		/// expressionAnd = expressionNot { 'AND' expressionNot } ;
		public void expressionAndWayCalc(WayPointList ends) {
			expressionNotWayCalc(ends); //expressionNot
			// Iter11 repeats AND operands at the level just below OR, so AND groups before OR.
			Iter11(ends); //{ 'AND' expressionNot }
		}
		#endregion

		#region expressionNot
		/// expressionNot = [ 'NOT' ] expressionCompare ;
		public void expressionNotWayCalc(WayPointList ends) {
			// The optional NOT and its operand are handled together inside one alternative helper,
			// not as an optional followed by a separate call.
			Alt17(ends); //[ 'NOT' ] expressionCompare
		}
		#endregion

		#region expressionCompare
		/// expressionCompare =  expressionAdd [ expressionCompareRightPart ] ;
		public void expressionCompareWayCalc(WayPointList ends) {
			Alt18(ends); //expressionAdd [ expressionCompareRightPart ]
		}
		#endregion

		#region expressionCompareRightPart
		/// expressionCompareRightPart = comparisonOperator  ( 'ALL' | 'ANY' | expressionAdd )  
		///                      | 'BETWEEN' expressionAdd 'AND' expressionAdd
		///                      | [ 'NOT' ] ( 'IN' '(' ( subSelectStatement | expressionsList ) ')' |  'LIKE' expressionAdd [ 'ESCAPE' expressionAdd ] |  'REGEXP' expressionAdd )
		///                      | 'IS' [ 'NOT' ] 'NULL' ;
		public void expressionCompareRightPartWayCalc(WayPointList ends) {
			// Every right-hand form of a comparison sits in this one alternative helper, and
			// expressionCompare parses the left operand before any of them is chosen.
			Alt19(ends); //comparisonOperator  ( 'ALL' | 'ANY' | expressionAdd )  | 'BETWEEN' expressionAdd 'AND' expressionAdd | [ 'NOT' ] ( 'IN' '(' ( subSelectStatement | expressionsList ) ')' |  'LIKE' expressionAdd [ 'ESCAPE' expressionAdd ] |  'REGEXP' expressionAdd ) | 'IS' [ 'NOT' ] 'NULL'
		}
		#endregion

		#region comparisonOperator
		/// comparisonOperator = '=' | '<' | '<=' | '>' | '>=' | '<>' | '!=' | '!<' | '!>' ;
		public void comparisonOperatorWayCalc(WayPointList ends) {
			Alt21(ends); //'=' | '<' | '<=' | '>' | '>=' | '<>' | '!=' | '!<' | '!>'
		}
		#endregion

		#region expressionAdd
		/// expressionAdd = expressionFactor { ( '+' | '-' | '&' | '|' | '^' ) expressionFactor } ;
		public void expressionAddWayCalc(WayPointList ends) {
			expressionFactorWayCalc(ends); //expressionFactor
			// Iter12 repeats the additive and bitwise operators at the same level, so they group
			// left to right with equal precedence.
			Iter12(ends); //{ ( '+' | '-' | '&' | '|' | '^' ) expressionFactor }
		}
		#endregion

		#region expressionFactor
		/// expressionFactor = expressionUnary { ( '*' | '/' | '%' ) expressionUnary} ;
		public void expressionFactorWayCalc(WayPointList ends) {
			expressionUnaryWayCalc(ends); //expressionUnary
			Iter13(ends); //{ ( '*' | '/' | '%' ) expressionUnary}
		}
		#endregion

		#region expressionUnary
		/// expressionUnary = [ ( '+' | '-' | '~' ) ] expressionTerm ;
		public void expressionUnaryWayCalc(WayPointList ends) {
			Alt24(ends); //[ ( '+' | '-' | '~' ) ] expressionTerm
		}
		#endregion

		#region expressionTerm
		/// expressionTerm =  '(' expression ')' | SQLFunction | dbColumn | constant  ;
		public void expressionTermWayCalc(WayPointList ends) {
			Alt26(ends); //'(' expression ')' | SQLFunction | dbColumn | constant
		}
		#endregion

		#region constant
		/// constant = null | numeric | binary | integer | money | bool ;
		public void constantWayCalc(WayPointList ends) {
			Alt27(ends); //null | numeric | binary | integer | money | bool
		}
		#endregion

		#region dbColumn
		/// dbColumn = [ dbTableRef ]
		///   ( identifier
		///   | 'ALIAS'
		///   ) ;
		public void dbColumnWayCalc(WayPointList ends) {
			Opt28(ends); //[ dbTableRef ]
			Alt32(ends); //identifier | 'ALIAS'
		}
		#endregion

		#region SQLFunction
		/// SQLFunction = ( functionName | builtInFunctionName ) '(' [ 'DISTINCT' | 'ALL' ] ( '*'  | functionParametersList)  ')' ;
		public void SQLFunctionWayCalc(WayPointList ends) {
			// Alt33 chooses between a built-in name and a qualified name. Its two lookahead sets
			// share tokens, so both branches may be followed, and the parentheses are then matched
			// by Expect on every surviving path.
			Alt33(ends); //functionName | builtInFunctionName
			Expect(ends, 308); //'('
			// Alt34 covers the optional DISTINCT or ALL prefix together with the argument part.
			Alt34(ends); //[ 'DISTINCT' | 'ALL' ] ( '*'  | functionParametersList)
			Expect(ends, 309); //')'
		}
		#endregion

		#region builtInFunctionName
		/// builtInFunctionName = 'CHAR_LENGTH' | 'CHARACTER_LENGTH' | 'DIFFERENCE' | 'LEN' | 'LENGTH' | 'SOUNDEX' | 'SPACE '
		///                        |  'ACOS' | 'ASIN' | 'ATAN' | 'ATAN2' | 'COS' | 'COT' | 'DEGREES' |'LOG' | 'LOG10' |  'LOGN' | 'PI' | 'POWER' | 'RADIANS' | 'SIN' | 'SQRT' | 'TAN'
		///                        |  'COUNT' | 'MAX' | 'MIN' | 'SUM' | 'STDDEV' | 'STDDEV_SAMP' | 'VAR' | 'VAR_SAMP' | 'AVG'
		///                        |  'DATEADD' | 'MDY' | 'MONTHNAME' | 'QUARTERNAME' | 'WEEKDAY' | 'WEEKDAYNAME'
		///                        |  'FORMAT' | 'LCASE' | 'LEFT' | 'LTRIM' | 'MID' | 'RIGHT' | 'RTRIM' | 'STR' | 'UCASE'
		///                        ;
		public void builtInFunctionNameWayCalc(WayPointList ends) {
			// Alt36 tests each built-in name as its own single-token alternative.
			Alt36(ends);
		}
		#endregion

		#region keywordAsIdentifier
		/// keywordAsIdentifier = 'DATA' | 'DAY' | 'END' | 'GROUP' | 'MONTH' | 'QUARTER' | 'RESULT' | 'XLOCK'  ;
		public void keywordAsIdentifierWayCalc(WayPointList ends) {
			// Alt37 tests each keyword that may act as an identifier as its own single-token
			// alternative.
			Alt37(ends);
		}
		#endregion

		#endregion

		#region AST-Construction

		#region Access
		/// <summary>
		/// Access = selectStatement | qualifiedName;
		///
		/// </summary>
		public void Access()
		{
			SQLSelectStatement qq;
			SQLQualifiedName qn;
			// Choice 0 parses a full statement and then checks for an optional trailing ';', which
			// Get consumes and nothing stores. Choice 1 parses a bare qualified name.
			switch(GetWayNode().Data) {
			case 0 : //selectStatement
				selectStatement(out qq);
				switch(GetWayNode().Data) {
				case 1 : //';'
					Get();
					break;
				default : 
					break;
				}
				break;
			case 1 : //qualifiedName
				qualifiedName(out qn);
				break;
			default :
				// Any other value means the recorded way node does not fit this production's
				// choices, and the exception stops construction.
				throw new System.Exception("Inadmissible value.");
			}

		}
		#endregion

		#region selectStatement
		/// <summary>
		/// selectStatement = queryExpression [orderByClause] ;
		/// </summary>
		/// <param name="stmt">OCLASS: SQLSelectStatement</param>
		public void selectStatement(out SQLSelectStatement stmt) {

			// create main select statement
			stmt = new SQLSelectStatement(SQLContext);


			// parse query expression added to select statement
			queryExpression(stmt);


			// Do we have an order by clause ?
			switch(GetWayNode().Data) {
			// Way node 1 means the chosen path includes ORDER BY. orderByClause writes straight
			// into stmt.OrderBy, which otherwise keeps whatever SQLSelectStatement set it to.
			case 1 : // 'ORDER'
				// parse and assign order by clause
				orderByClause(out stmt.OrderBy);
				break;
			default : 
				break;
			}
		}
		#endregion

		#region qualifiedName
		/// <summary>
		/// qualifiedName = { identifier ( '.' | '!' ) } identifier ;
		/// </summary>
		/// <param name="qn">OCLASS: SQLQualifiedName</param>
		public void qualifiedName(out SQLQualifiedName qn) {
			// Parts are inserted at index 0, so they come out in reverse order. For a.b!c, a is
			// inserted first, then b goes in front of it and then c, which gives [c, b, a].
			qn = new SQLQualifiedName(SQLContext);

			AstTokenIdentifier ai;
			while(GetWayNode().Data == 1) {
				identifier(out ai);
				switch(GetWayNode().Data) {
				// Both separators are consumed the same way and neither is stored, so a.b and a!b
				// build the same name.
				case 0 : // '.'
					Get();
					break;
				case 1 : // '!'
					Get();
					break;
				default : 
					throw new System.Exception("Inadmissible value.");
				}

				qn.Insert(0, ai);
			}

			// The last identifier is required and is inserted at the front like the others, so the
			// list always holds at least one part.
			identifier(out ai);
			qn.Insert(0, ai);
		}
		#endregion

		#region queryExpression
		/// <summary>
		/// queryExpression = subQueryExpression { 'UNION' ['ALL'] subQueryExpression } ;
		/// </summary>
		/// <param name="QueryExpressions">OCLASS: SQLSubQueryExpressions</param>
		public void queryExpression(SQLSubQueryExpressions QueryExpressions) {
			SQLSubQueryExpression sqe;

			// The first operand gets no union operator and no All flag. Only operands that follow
			// a UNION are marked.
			subQueryExpression(out sqe);
			if (sqe != null) {
				QueryExpressions.Add(sqe);
			}
			
			while(GetWayNode().Data == 1) {
				// Get consumes the UNION keyword, so t.val on the next line holds its text as
				// scanned.
				Get();

				string sUnionOperator=t.val; // required for or grammar with different symtax e.q. UNION ALL=DISTINCT (sql,mysql,access) and UNION ALL or UNION DISTINCT (oracle)
				bool   bAllExplicitly=false;
				switch(GetWayNode().Data) {
				case 1 : // 'ALL'
					Get();
					// All is true only when ALL was written. A plain UNION leaves it false.
					bAllExplicitly=true;
					break;
				default : 
					break;
				}
				
				subQueryExpression(out sqe);
				if (sqe != null) {
					QueryExpressions.Add(sqe);
					// The operator text and the flag go on the operand to the right of the UNION,
					// so for "A UNION ALL B" the node for B carries both and the node for A
					// carries neither.
					sqe.UnionOperator=sUnionOperator;
					sqe.All=bAllExplicitly;
				}
				
			}
		}
		#endregion

		#region orderByClause
		/// <summary>
		/// orderByClause = 'ORDER' 'BY' orderByItem { ',' orderByItem } ;
		/// </summary>
		/// <param name="ob">OCLASS: SQLOrderByClause</param>
		public void orderByClause(out SQLOrderByClause ob) {
			SQLOrderByItem obi;
			ob = new SQLOrderByClause(SQLContext);

			// The two Get calls consume ORDER and BY.
			Get();
			Get();

			orderByItem(out obi);
			ob.Add(obi);

			
			// Each comma, consumed by Get, starts another item, and the items land in ob in source
			// order.
			while(GetWayNode().Data == 1) {
				Get();

				orderByItem(out obi);
				ob.Add(obi);
			}
		}
		#endregion

		#region subSelectStatement
		/// <summary>
		/// subSelectStatement = queryExpression [ orderByClause ] ;
		/// </summary>
		/// <param name="stmt">OCLASS: SQLSubSelectStatement</param>
		public void subSelectStatement(out SQLSubSelectStatement stmt) {

			// create main select statement
			stmt = new SQLSubSelectStatement(SQLContext);

			// parse query expression added to select statement
			queryExpression(stmt);

			// Do we have an order by clause ?
			switch(GetWayNode().Data) {
			// Same check as in selectStatement: node 1 means the nested query has its own ORDER
			// BY, stored on the SQLSubSelectStatement.
			case 1 : // 'ORDER'
				// parse and assign order by clause
				orderByClause(out stmt.OrderBy);
				break;
			default : 
				break;
			}
		}
		#endregion

		#region orderByItem
		/// <summary>
		/// orderByItem = expression [ 'ASC' | 'DESC' ] ;
		/// </summary>
		/// <param name="obi">OCLASS: SQLOrderByItem</param>
		public void orderByItem(out SQLOrderByItem obi) {
			obi = new SQLOrderByItem(SQLContext);

			expression(out obi.Expression);

			// Only DESC changes Sort. ASC is consumed and leaves the value that SQLOrderByItem was
			// created with.
			if (GetWayNode().Data == 1) {
				switch(GetWayNode().Data) {
				case 0 : // 'ASC'
					Get();
					break;
				case 1 : // 'DESC'
					Get();
					obi.Sort = SQLOrderByOrders.Desc;

					break;
				default : 
					throw new System.Exception("Inadmissible value.");
				}
			}
		}
		#endregion

		#region expression
		/// <summary>
		/// expression = expressionAnd { 'OR' expressionAnd } ;
		/// </summary>
		/// <param name="ei">OCLASS: SQLExpressionItem</param>
		public void expression(out SQLExpressionItem ei) {
			// The OR node is created only at the first OR and takes the operand already parsed. So
			// "a OR b OR c" gives one flat SQLExpressionOr with three items, while a lone "a"
			// comes back as whatever expressionAnd built, with no wrapper.
			SQLExpressionOr expOr = null;

			expressionAnd(out ei);
			while(GetWayNode().Data == 1) {
				Get();

				if (expOr == null)
				{
					expOr = new SQLExpressionOr(SQLContext);
					expOr.Add(ei);
				}

				expressionAnd(out ei);

				expOr.Add(ei);
			}
			if (expOr != null)
			{
				ei = expOr;
			}
		}
		#endregion

		#region subQueryExpression
		/// <summary>
		/// subQueryExpression = querySpecification | '(' queryExpression ')' ;
		/// </summary>
		/// <param name="subExpr">OCLASS: SQLSubQueryExpression</param>
		public void subQueryExpression(out SQLSubQueryExpression subExpr) {
			// Starts as null so the out parameter is assigned on every path, including the one
			// that throws.
			subExpr = null;
			switch(GetWayNode().Data) {
			case 0 : //querySpecification
				querySpecification(out subExpr);
				break;
			case 1 : // '('
				// The parenthesized form wraps its inner union chain in a new
				// SQLSubQueryExpressions. This Get consumes '(' and the one after queryExpression
				// consumes ')'.
				Get();
				subExpr = new SQLSubQueryExpressions(SQLContext);
				queryExpression( (SQLSubQueryExpressions)subExpr );
				Get();
				break;
			default :
				throw new System.Exception("Inadmissible value.");
			}
		}
		#endregion

		#region querySpecification
		/// <summary>
		/// querySpecification = selectClause [ intoClause ] [ fromClause ] [ 'WHERE' expressionLogical ] [ groupByList ] [ 'HAVING' expressionLogical ] ;
		/// </summary>
		/// <param name="subExpr">OCLASS: SQLSubQueryExpression</param>
		public void querySpecification(out SQLSubQueryExpression subExpr) {
			// The node is created before any clause is parsed, so its Extender exists for the INTO
			// and TOP parts.
			subExpr = new SQLSubQuerySelectExpression(SQLContext);

			// The Access-only parts, INTO and TOP, are stored on this extender, while FROM, WHERE,
			// GROUP BY and HAVING go on the shared SQLSubQuerySelectExpression. An explicit cast
			// like this throws InvalidCastException if the extender is a non-null object of
			// another type.
			AccessSubQuerySelectExpressionExtender sqse = (AccessSubQuerySelectExpressionExtender)subExpr.Extender;


			// parse select clause
			selectClause( (SQLSubQuerySelectExpression)subExpr);

			// parse option of select clause
			switch(GetWayNode().Data) {
			// Node 0 means INTO was taken and node 1 means it was recorded as absent. The other
			// clauses use 1 for present.
			case 0 : // 'INTO'
				intoClause(out sqse.Into);
				break;
			case 1 :
				break;
			default : 
				throw new System.Exception("Inadmissible value.");
			}

			switch(GetWayNode().Data) {
			case 1 : // 'FROM'
				fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
				break;
			default : 
				break;
			}

			switch(GetWayNode().Data) {
			// Get consumes WHERE before the condition, because expressionLogical starts on the
			// expression itself. HAVING below follows the same pattern.
			case 1 : // 'WHERE'
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
				break;
			default : 
				break;
			}
			switch(GetWayNode().Data) {
			case 1 : // 'GROUP'
				groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
				break;
			default : 
				break;
			}
			switch(GetWayNode().Data) {
			case 1 : // 'HAVING'
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
				break;
			default : 
				break;
			}
		}
		#endregion

		#region selectClause
		/// <summary>
		/// selectClause = 'SELECT' [ 'ALL' | 'DISTINCT' | 'DISTINCTROW' ] [ top ] selectList ;
		/// </summary>
		/// <param name="subExpr">OCLASS: SQLSubQuerySelectExpression</param>
		public void selectClause(SQLSubQuerySelectExpression subExpr) {
			// Consumes SELECT.
			Get();

			switch(GetWayNode().Data) {
			case 0 : // no select mode
				// Node 0 sets SelectMode to null explicitly, so no mode is recorded when none was
				// written.
				subExpr.SelectMode = null;
				break;
			case 1 : // 'ALL'
				Get();

				subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
				break;
			case 2 : // 'DISTINCT'
				Get();

				subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
				break;
			case 3 : // 'DISTINCTROW'
				Get();

				subExpr.SelectMode = new SQLSubQuerySelectModeDistinctRow(SQLContext);
				break;
			default : 
				throw new System.Exception("Inadmissible value.");
			}

			switch(GetWayNode().Data) {
			case 1 : // 'TOP'
				// Consumes TOP. The count is then parsed as a full expression before its unit is
				// known.
				Get();
				AccessSubQuerySelectExpressionExtender sqse = (AccessSubQuerySelectExpressionExtender)subExpr.Extender;

				SQLExpressionItem topExpr;
				expression(out topExpr);
				// Node 0 consumes no further token and gives a row count, while node 1 consumes
				// PERCENT. For example, "TOP 10 PERCENT" gives SQLSubQueryTopPercent whose Count
				// holds the expression for 10, and "TOP 10" alone gives SQLSubQueryTopRows.
				switch(GetWayNode().Data) {
				case 0 : // 'ROWS'
					sqse.Top = new SQLSubQueryTopRows(SQLContext); 
					((SQLSubQueryTopRows)sqse.Top).Count = topExpr;
											
					break;
				case 1 : // 'PERCENT'
					Get();
					sqse.Top = new SQLSubQueryTopPercent(SQLContext);
					((SQLSubQueryTopPercent)sqse.Top).Count = topExpr;
								
					break;

				default : 
					throw new System.Exception("Inadmissible value.");
				}

				break;
			default : 
				break;
			}

			// selectList always assigns a fresh SQLSelectItems to SelectItems.
			selectList(out subExpr.SelectItems);
		}
		#endregion

		#region intoClause
		/// <summary>
		/// intoClause = 'INTO' qualifiedName
		/// </summary>
		/// <param name="qn">OCLASS: SQLQualifiedName</param>
		public void intoClause(out SQLQualifiedName qn) {
			// Consumes INTO, so qualifiedName starts on the first identifier.
			Get();

			qualifiedName(out qn);
		}
		#endregion

		#region fromClause
		/// <summary>
		/// fromClause = 'FROM' [tableSource] ;
		/// </summary>
		/// <param name="fc">OCLASS: SQLFromClause</param>
		public void fromClause(out SQLFromClause fc) {
			// fc is created before FROM is consumed, so a FROM with no table source still yields
			// an empty clause rather than null.
			fc = new SQLFromClause(SQLContext);

			Get();


			// Parse table source
			switch(GetWayNode().Data) {
			case 1 : //tableSource
				// tableSource fills fc directly, because SQLFromClause is passed where an
				// SQLFromGroup is expected.
				tableSource(fc);
				break;
			default : 
				break;
			}
		}
		#endregion

		#region expressionLogical
		/// <summary>
		/// expressionLogical = expression ;
		/// </summary>
		/// <param name="ei">OCLASS: SQLExpressionItem</param>
		public void expressionLogical(out SQLExpressionItem ei) {
			expression(out ei);
		}
		#endregion

		#region groupByList
		/// <summary>
		/// groupByList = 'GROUP' 'BY' expression { ',' expression } ;
		/// </summary>
		/// <param name="gbc">OCLASS: SQLGroupByList</param>
		public void groupByList(out SQLGroupByList gbc) {
			gbc = new SQLGroupByList(SQLContext);

			// The two Get calls consume GROUP and BY.
			Get();
			Get();

			SQLExpressionItem ei;
			expression(out ei);
			gbc.Add(ei);


			// Each comma starts another grouping expression, and the expressions are added in
			// source order.
			while(GetWayNode().Data == 1) {
				Get();

				expression(out ei);
				gbc.Add(ei);

			}
		}
		#endregion

		#region selectList
	/// <summary>
	/// selectList = [ selectItem { ',' selectItem } ];
	/// </summary>
	/// <param name="selectList">OCLASS: SQLSelectItems</param>
	public void selectList(out SQLSelectItems selectList) {
	selectList = new SQLSelectItems(SQLContext);

	switch(GetWayNode().Data) {
	// Node 1 means at least one item follows. Otherwise the empty list created above is returned.
	case 1 : // selectItem
		SQLSelectItem si;

		selectItem(out si);
		selectList.Add(si);

					
		// Each comma, consumed by Get, leads to another item.
		while(GetWayNode().Data == 1) {
			Get();

			selectItem(out si);
			selectList.Add(si);
		}

		break;
	default : 
		break;
	}
	}
	#endregion

		#region selectItem
		/// <summary>
		/// selectItem = '*' | dbObject '.' '*' | expression [ 'AS' aliasExpression ] ;
		/// </summary>
		/// <param name="si">OCLASS: SQLSelectItem</param>
		public void selectItem(out SQLSelectItem si) {

			// Starts as null so the out parameter is assigned before the switch, which throws on
			// an unknown branch.
			si = null;

			switch(GetWayNode().Data) {
			case 0 : // '*' 
				Get();
				si = new SQLSelectItemAllColumns(SQLContext);
				break;
			case 1 : // dbObject '.' '*'
				// The node is created before dbObject fills its DatabaseObject field, and the Get
				// after dbObject consumes one more token.
				si = new SQLSelectItemAllTableColumns(SQLContext);
				dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
				Get();
				break;
			case 2 : // expression [ 'AS' aliasExpression ]
				si = new SQLSelectItemExpression(SQLContext);

				expression(out ((SQLSelectItemExpression)si).Expression);
				switch(GetWayNode().Data) {
				// An alias is recognized only after AS, and AsKeyword is set to record that the
				// keyword was written.
				case 1 : // 'AS'
					Get();
					SQLAliasExpression aliasExpr = new SQLAliasExpressionAlias(SQLContext);
					((SQLAliasExpressionAlias)aliasExpr).AsKeyword = true;
					aliasExpression(aliasExpr);
					((SQLSelectItemExpression)si).Alias = aliasExpr;
					break;
				default : 
					break;
				}

				break;
			default : 
				throw new System.Exception("Inadmissible value.");
			}
		}
		#endregion

		#region dbObject
		/// <summary>
		/// dbObject = [ [ identifier '.'] identifier '.' ] identifier ;
		/// </summary>
		/// <param name="o">OCLASS: SQLDatabaseObject</param>
		public void dbObject(out SQLDatabaseObject o) {
			o = new SQLDatabaseObject(SQLContext);
			AstTokenIdentifier ai;			

			// The nested checks let one or two qualifiers come before the last identifier. Each
			// qualifier is followed by a Get that consumes its '.' token.
			switch(GetWayNode().Data) {
			case 1 : // identifier '.'
				switch(GetWayNode().Data) {
				case 1 : // identifier '.'
					switch(GetWayNode().Data) {
					case 1 : // identifier
						identifier(out ai);
						o.Insert(0, ai);

						Get();
						break;
					default : 
						break;
					}
					identifier(out ai);
					o.Insert(0, ai);
					Get();
					break;
				default : 
					break;
				}
				identifier(out ai);
				o.Insert(0, ai);

				Get();
				break;
			default : 
				break;
			}

			// Every part goes in at index 0, so the order is reversed. For "x.y.z", x is inserted
			// first and then y and z in front of it, which gives [z, y, x].
			identifier(out ai);
			o.Insert(0, ai);
		}
		#endregion

		#region aliasExpression
		/// <summary>
		/// aliasExpression = identifier | stringLiteral ;
		/// </summary>
		/// <param name="a">OCLASS: SQLAliasExpression</param>
		public void aliasExpression(SQLAliasExpression a) {
			// Both branches store their token in the same Alias field, so callers have to check
			// its type to tell a name from a quoted string.
			switch(GetWayNode().Data) {
			case 0 : // identifier
				AstTokenIdentifier ai;

				identifier(out ai);
				a.Alias = ai;
				break;
			case 1 : // stringLiteral
				AstTokenString stringLit;

				stringLiteral(out stringLit);
				a.Alias = stringLit;
				break;
			default : 
				throw new System.Exception("Inadmissible value.");
			}
		}
		#endregion

		#region tableSource
		/// <summary>
		/// tableSource = subTableSource | joinedtable { joinedtable } ;
		/// </summary>
		/// <param name="fi">OCLASS: SQLFromGroup</param>
		public void tableSource(SQLFromGroup fi) {
			SQLFromSource fs;

			// The first source is always parsed. Joined tables follow in order and share the group
			// fi.
			subTableSource(out fs);
			fi.Add(fs);


			while(GetWayNode().Data == 1) {
				// Each joined table is added after the source it follows, so the group keeps
				// left-to-right join order.
				joinedTable(out fs);
				fi.Add(fs);
			}
		}
		#endregion

		#region subTableSource
		/// <summary>
		/// subTableSource = '(' tableSource ')' | '(' subSelectStatement ')' [aliasObject] | functionName '(' functionParametersList ')' | dbObject  [ aliasObject ] ;
		/// </summary>
		/// <param name="fs">OCLASS: SQLFromSource</param>
		public void subTableSource(out SQLFromSource fs) {
			switch(GetWayNode().Data) {
			// Get consumes '(' before the way node decides between a nested table source and a
			// subquery.
			case 0 : // '('
				Get();
				switch(GetWayNode().Data) {
				case 0 : // tableSource
					fs = new SQLFromGroup(SQLContext);

					tableSource((SQLFromGroup)fs);
					// Consumes the closing ')' of the nested table source.
					Get();
	
			    			break;
				case 1 : // subSelectStatement
					fs = new SQLFromQuery(SQLContext);
					subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
					// Consumes the ')' that closes the subquery, and aliasObject is then parsed
					// straight after it.
					Get();


					aliasObject(out fs.Alias);

					break;
				default : 
					throw new System.Exception("Inadmissible value.");
				}

				break;

			case 1 : // functionName '(' functionParametersList ')'
				// The function name is parsed with dbObject, so it may carry qualifiers. The first
				// Get consumes '(' and the second consumes ')'.
				fs = new SQLFromFunction(SQLContext);
				dbObject(out ((SQLFromFunction)fs).Name);
				Get();




				functionParametersList(out ((SQLFromFunction)fs).Params);

					
				Get();
				break;


			case 2 : // dbObject    
				fs = new SQLFromObject(SQLContext);
				dbObject(out ((SQLFromObject)fs).FromObj);


				// Node 1 means an alias follows the object. Otherwise Alias keeps its default.
				switch(GetWayNode().Data) {
				case 1 : // aliasObject
					aliasObject(out fs.Alias);



					break;
				default : 
					break;
				}

				break;
			default : 
				throw new System.Exception("Inadmissible value.");
			}
		}
		#endregion

		#endregion

		#endregion Implementation

		#region Alternatives
		/// Alternative 33 for production 'SQLFunction'
		protected void Alt33(WayPointList ends) {
			// With no live positions there is nothing to extend, so ends stays empty and the
			// caller sees no paths.
			if (ends.Count == 0) {
				return;
			}
			// Working lists come from Helpers.WayPointListCache and go back through Put in finally
			// blocks, so they are returned even when a nested call throws.
			WayPointList remember = Helpers.WayPointListCache.Get();
			try {
				// remember keeps the incoming positions, and each alternative starts again from a
				// CopyFrom of them, so one branch's extension never feeds the next.
				remember.MoveFrom(ends);
				WayPointList tempWPs = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(remember);
					// The lookahead set for the built-in name branch is exactly the 21 single
					// tokens that Alt36 tests one by one.
					if (CheckLAToken(ends, new[]{89, 187, 24, 256, 184, 104, 171, 87, 43, 169, 264, 238, 156, 251, 194, 32, 122, 233, 140, 275, 301}) == true) {
				
						AddWayNode(ends, 0); // alternative Alt33Opt0
						builtInFunctionNameWayCalc(ends); //builtInFunctionName
						// The positions reached by this branch are collected in tempWPs, and ends
						// is reset for the next branch.
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					// The qualified-name branch. Its set shares 87, 171 and 233 with the first
					// set, so for those tokens both branches run and tempWPs holds both results
					// until later tokens settle the choice.
					if (CheckLAToken(ends, new[]{14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13}) == true) {
				
						AddWayNode(ends, 1); // alternative Alt33Opt1
						qualifiedNameWayCalc(ends); //qualifiedName
						tempWPs.AddFrom(ends);
					}
					// Only positions reached by some branch survive. If the lookahead is in
					// neither set, ends ends up empty.
					ends.MoveFrom(tempWPs);
				} finally {
					Helpers.WayPointListCache.Put(tempWPs);
				}
			} finally {
				Helpers.WayPointListCache.Put(remember);
			}
		}
		/// Alternative 34 for production 'SQLFunction'
		protected void Alt34(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList remember = Helpers.WayPointListCache.Get();
			try {
				remember.MoveFrom(ends);
				WayPointList tempWPs = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(remember);
					// Branch 0 accepts the single token 311 and records choice 0.
					if (CheckLAToken(ends, new[]{311}) == true) {
				
						AddWayNode(ends, 0); // alternative Alt34Opt0
						Expect(ends, 311);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					// Branch 1 tests a wide lookahead set before running the optional prefix and
					// then the parameter list, recording choice 1.
					if (CheckLAToken(ends, new[]{221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 106, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 183, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 13, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 232, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 255, 318, 244, 142, 242, 309, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 140, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126}) == true) {
				
						AddWayNode(ends, 1); // alternative Alt34Opt1
						Opt32(ends);
						functionParametersListWayCalc(ends); //functionParametersList
						tempWPs.AddFrom(ends);
					}
					ends.MoveFrom(tempWPs);
				} finally {
					Helpers.WayPointListCache.Put(tempWPs);
				}
			} finally {
				Helpers.WayPointListCache.Put(remember);
			}
		}
		/// Optional Opt32 for production 'SQLFunction'
		protected void Opt32(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList remember = Helpers.WayPointListCache.Get();
			try {
				// Unlike the alternatives, the optional keeps ends and takes a copy of it, because
				// the skip path and the taken path are both built from the same start.
				remember.CopyFrom(ends);
				// If the lookahead can start what follows, choice 0 (skipped) is recorded on the
				// copy.
				if (CheckLAToken(remember, new[]{221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 232, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 183, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 106, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 13, 255, 318, 244, 142, 242, 309, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 140, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126}) == true) {
					AddWayNode(remember, 0);
				}
				// Choice 1 (taken) is recorded on ends. Both 104 and 24 also appear in the skip
				// set above, so when the lookahead is one of them both paths survive and later
				// tokens decide.
				if (CheckLAToken(ends, new[]{104, 24}) == true) {
		
					AddWayNode(ends, 1); // optional Opt32Opt1
					Alt35(ends);
				}
				// Merges the skip path into ends after the taken path. If neither test matched,
				// ends holds no positions.
				ends.AddFrom(remember);
			} finally {
				Helpers.WayPointListCache.Put(remember);
			}
		}
		/// Alternative 35 for production 'SQLFunction'
		protected void Alt35(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList remember = Helpers.WayPointListCache.Get();
			try {
				remember.MoveFrom(ends);
				WayPointList tempWPs = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(remember);
					// Branch 0 accepts token 24 and records choice 0.
					if (CheckLAToken(ends, new[]{24}) == true) {
				
						AddWayNode(ends, 0); // alternative Alt35Opt0
						Expect(ends, 24);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					// Branch 1 accepts token 104 and records choice 1. These are the two tokens
					// that Opt32 lets in.
					if (CheckLAToken(ends, new[]{104}) == true) {
				
						AddWayNode(ends, 1); // alternative Alt35Opt1
						Expect(ends, 104);
						tempWPs.AddFrom(ends);
					}
					ends.MoveFrom(tempWPs);
				} finally {
					Helpers.WayPointListCache.Put(tempWPs);
				}
			} finally {
				Helpers.WayPointListCache.Put(remember);
			}
		}
		/// Alternative 36 for production 'builtInFunctionName'
		protected void Alt36(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList remember = Helpers.WayPointListCache.Get();
			try {
				remember.MoveFrom(ends);
				WayPointList tempWPs = Helpers.WayPointListCache.Get();
				try {
					// Each built-in name is its own alternative with its own choice index, 0
					// through 20, so a maximum of one branch fires for any single lookahead token.
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{24}) == true) {
				
						AddWayNode(ends, 0); // alternative Alt36Opt0
						Expect(ends, 24);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{32}) == true) {
				
						AddWayNode(ends, 1); // alternative Alt36Opt1
						Expect(ends, 32);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{43}) == true) {
				
						AddWayNode(ends, 2); // alternative Alt36Opt2
						Expect(ends, 43);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{87}) == true) {
				
						AddWayNode(ends, 3); // alternative Alt36Opt3
						Expect(ends, 87);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{89}) == true) {
				
						AddWayNode(ends, 4); // alternative Alt36Opt4
						Expect(ends, 89);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{104}) == true) {
				
						AddWayNode(ends, 5); // alternative Alt36Opt5
						Expect(ends, 104);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{122}) == true) {
				
						AddWayNode(ends, 6); // alternative Alt36Opt6
						Expect(ends, 122);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{140}) == true) {
				
						AddWayNode(ends, 7); // alternative Alt36Opt7
						Expect(ends, 140);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{156}) == true) {
				
						AddWayNode(ends, 8); // alternative Alt36Opt8
						Expect(ends, 156);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{169}) == true) {
				
						AddWayNode(ends, 9); // alternative Alt36Opt9
						Expect(ends, 169);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{171}) == true) {
				
						AddWayNode(ends, 10); // alternative Alt36Opt10
						Expect(ends, 171);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{184}) == true) {
				
						AddWayNode(ends, 11); // alternative Alt36Opt11
						Expect(ends, 184);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{187}) == true) {
				
						AddWayNode(ends, 12); // alternative Alt36Opt12
						Expect(ends, 187);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{194}) == true) {
				
						AddWayNode(ends, 13); // alternative Alt36Opt13
						Expect(ends, 194);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{233}) == true) {
				
						AddWayNode(ends, 14); // alternative Alt36Opt14
						Expect(ends, 233);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{238}) == true) {
				
						AddWayNode(ends, 15); // alternative Alt36Opt15
						Expect(ends, 238);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{251}) == true) {
				
						AddWayNode(ends, 16); // alternative Alt36Opt16
						Expect(ends, 251);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{256}) == true) {
				
						AddWayNode(ends, 17); // alternative Alt36Opt17
						Expect(ends, 256);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{264}) == true) {
				
						AddWayNode(ends, 18); // alternative Alt36Opt18
						Expect(ends, 264);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{275}) == true) {
				
						AddWayNode(ends, 19); // alternative Alt36Opt19
						Expect(ends, 275);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{301}) == true) {
				
						AddWayNode(ends, 20); // alternative Alt36Opt20
						Expect(ends, 301);
						tempWPs.AddFrom(ends);
					}
					// ends is left with the positions after the one matching name, or with none if
					// the token is not a built-in name.
					ends.MoveFrom(tempWPs);
				} finally {
					Helpers.WayPointListCache.Put(tempWPs);
				}
			} finally {
				Helpers.WayPointListCache.Put(remember);
			}
		}
		/// Alternative 37 for production 'keywordAsIdentifier'
		protected void Alt37(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList remember = Helpers.WayPointListCache.Get();
			try {
				remember.MoveFrom(ends);
				WayPointList tempWPs = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(remember);
					// The 14 tokens tested here are all in Alt33's qualified-name lookahead set.
					// Since 87, 171 and 233 also appear in Alt36, a function name made of one of
					// them can follow both of Alt33's branches.
					if (CheckLAToken(ends, new[]{11}) == true) {
				
						AddWayNode(ends, 0); // alternative Alt37Opt0
						Expect(ends, 11);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{13}) == true) {
				
						AddWayNode(ends, 1); // alternative Alt37Opt1
						Expect(ends, 13);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{12}) == true) {
				
						AddWayNode(ends, 2); // alternative Alt37Opt2
						Expect(ends, 12);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{14}) == true) {
				
						AddWayNode(ends, 3); // alternative Alt37Opt3
						Expect(ends, 14);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{15}) == true) {
				
						AddWayNode(ends, 4); // alternative Alt37Opt4
						Expect(ends, 15);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{16}) == true) {
				
						AddWayNode(ends, 5); // alternative Alt37Opt5
						Expect(ends, 16);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{17}) == true) {
				
						AddWayNode(ends, 6); // alternative Alt37Opt6
						Expect(ends, 17);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{18}) == true) {
				
						AddWayNode(ends, 7); // alternative Alt37Opt7
						Expect(ends, 18);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{19}) == true) {
				
						AddWayNode(ends, 8); // alternative Alt37Opt8
						Expect(ends, 19);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{87}) == true) {
				
						AddWayNode(ends, 9); // alternative Alt37Opt9
						Expect(ends, 87);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{171}) == true) {
				
						AddWayNode(ends, 10); // alternative Alt37Opt10
						Expect(ends, 171);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{233}) == true) {
				
						AddWayNode(ends, 11); // alternative Alt37Opt11
						Expect(ends, 233);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{54}) == true) {
				
						AddWayNode(ends, 12); // alternative Alt37Opt12
						Expect(ends, 54);
						tempWPs.AddFrom(ends);
					}
					ends.CopyFrom(remember);
					if (CheckLAToken(ends, new[]{191}) == true) {
				
						AddWayNode(ends, 13); // alternative Alt37Opt13
						Expect(ends, 191);
						tempWPs.AddFrom(ends);
					}
					// ends is left with the positions after the matching keyword, or with none if
					// the lookahead is not one of these tokens.
					ends.MoveFrom(tempWPs);
				} finally {
					Helpers.WayPointListCache.Put(tempWPs);
				}
			} finally {
				Helpers.WayPointListCache.Put(remember);
			}
		}
		#endregion Alternatives

	}
}
