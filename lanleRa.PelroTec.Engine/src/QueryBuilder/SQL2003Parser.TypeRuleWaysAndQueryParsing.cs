/*
 * Parses a SELECT query into a tree of SQL node objects by recursive descent, and adds
 * WayPointList walks for the type, function and interval rules. The parse methods never test token
 * text to choose a path. Each switch or loop reads GetWayNode().Data, where 1 usually means an
 * optional part is present or a repeat goes on. Get() steps forward, and t.val then supplies the
 * text stored in nodes. The code treats each GetWayNode() call as its own decision, so the calls
 * must keep their order. SQL2003 is the entry point, and every node is built with the shared
 * SQLContext.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Data.Common;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	internal partial class SQL2003Parser : BaseParser {
        /// <summary>
        /// Same shape as expressionFactor below: one unary step, then the Iter14 step, both given
        /// the same ends list.
        /// </summary>
        public void expressionFactorWayCalc(WayPointList ends)
        {
          expressionUnaryWayCalc(ends);
          Iter14(ends);
        }

        public void expressionUnaryWayCalc(WayPointList ends)
        {
          Alt29(ends);
        }

        public void expressionTermWayCalc(WayPointList ends)
        {
          Alt31(ends);
        }

        public void constantWayCalc(WayPointList ends)
        {
          Alt33(ends);
        }

        /// <summary>
        /// The Opt30 step runs before the identifier step, so a column walk always finishes with
        /// identifierWayCalc.
        /// </summary>
        public void dbColumnWayCalc(WayPointList ends)
        {
          Opt30(ends);
          identifierWayCalc(ends);
        }

        public void SQLAggregateFunctionWayCalc(WayPointList ends)
        {
          Alt34(ends);
        }

        public void SQLfunctionWayCalc(WayPointList ends)
        {
          Alt39(ends);
        }

        /// <summary>
        /// Expect with code 38 opens the walk and Expect with code 98 closes it, with Alt41 and
        /// then Opt35 between them; any change must keep the fixed codes at both ends.
        /// </summary>
        public void caseFunctionWayCalc(WayPointList ends)
        {
          Expect(ends, 38);
          Alt41(ends);
          Opt35(ends);
          Expect(ends, 98);
        }

        /// <summary>
        /// Mirrors the cast rule: two fixed codes, a full expression, one code, a data type, then a
        /// closing code. expressionWayCalc and dataTypeWayCalc recurse into the wider expression
        /// and type walks.
        /// </summary>
        public void castFunctionWayCalc(WayPointList ends)
        {
          Expect(ends, 39);
          Expect(ends, 300);
          expressionWayCalc(ends);
          Expect(ends, 19);
          dataTypeWayCalc(ends);
          Expect(ends, 301);
        }

        public void numericValueFunctionWayCalc(WayPointList ends)
        {
          // numericValueFunctionWayCalc has no path but this one, so every numeric value function
          // walk goes through codes 108 and 300, the extract field, code 117, an expression and
          // code 301.
          extractExpressionWayCalc(ends);
        }

        public void extractExpressionWayCalc(WayPointList ends)
        {
          Expect(ends, 108);
          Expect(ends, 300);
          extractFieldWayCalc(ends);
          Expect(ends, 117);
          expressionWayCalc(ends);
          Expect(ends, 301);
        }

        public void extractFieldWayCalc(WayPointList ends)
        {
          Alt42(ends);
        }

        public void datetimeFieldWayCalc(WayPointList ends)
        {
          Alt43(ends);
        }

        public void timeZoneFieldWayCalc(WayPointList ends)
        {
          Alt44(ends);
        }

        public void nonSecondDatetimeFieldWayCalc(WayPointList ends)
        {
          Alt45(ends);
        }

        public void dataTypeUserWayCalc(WayPointList ends)
        {
          qualifiedNameWayCalc(ends);
        }

        /// <summary>
        /// Shared by dataTypeUserWayCalc, charactedSetSpecificationWayCalc, collateClauseWayCalc
        /// and referencedTypeWayCalc, so a change here alters all four. Iter17 runs before the
        /// final identifier step, as Opt30 does in dbColumnWayCalc.
        /// </summary>
        public void qualifiedNameWayCalc(WayPointList ends)
        {
          Iter17(ends);
          identifierWayCalc(ends);
        }

        /// <summary>
        /// Reached in this file from castFunctionWayCalc and fieldDefinitionWayCalc; the choice
        /// among type forms happens in Alt46.
        /// </summary>
        public void dataTypeWayCalc(WayPointList ends)
        {
          Alt46(ends);
        }

        public void predefinedTypeWayCalc(WayPointList ends)
        {
          Alt48(ends);
        }

        public void rowTypeWayCalc(WayPointList ends)
        {
          // Code 228 comes first. rowTypeBodyWayCalc then supplies the bracketing codes and the
          // field list.
          Expect(ends, 228);
          rowTypeBodyWayCalc(ends);
        }

        /// <summary>
        /// Opt39 runs only after the closing code 301, so it follows the referenced type name
        /// instead of sitting inside the 300/301 pair.
        /// </summary>
        public void referenceTypeWayCalc(WayPointList ends)
        {
          Expect(ends, 208);
          Expect(ends, 300);
          referencedTypeWayCalc(ends);
          Expect(ends, 301);
          Opt39(ends);
        }

        public void characterStringTypeWayCalc(WayPointList ends)
        {
          Alt49(ends);
        }

        public void charactedSetSpecificationWayCalc(WayPointList ends)
        {
          qualifiedNameWayCalc(ends);
        }

        public void collateClauseWayCalc(WayPointList ends)
        {
          Expect(ends, 50);
          qualifiedNameWayCalc(ends);
        }

        public void nationalCharacterStringTypeWayCalc(WayPointList ends)
        {
          Alt50(ends);
        }

        public void binaryLargeObjectStringTypeWayCalc(WayPointList ends)
        {
          Alt51(ends);
        }

        public void numericTypeWayCalc(WayPointList ends)
        {
          Alt52(ends);
        }

        /// <summary>
        /// The only type walk here that is a single fixed code with no further steps.
        /// </summary>
        public void booleanTypeWayCalc(WayPointList ends)
        {
          Expect(ends, 31);
        }

        public void datetimeTypeWayCalc(WayPointList ends)
        {
          Alt53(ends);
        }

        public void intervalTypeWayCalc(WayPointList ends)
        {
          // Both intervalTypeWayCalc and intervalLiteralWayCalc begin with code 140 and end with
          // intervalQualifierWayCalc. The literal form adds Opt72 and a string literal between
          // them.
          Expect(ends, 140);
          intervalQualifierWayCalc(ends);
        }

        public void lengthWayCalc(WayPointList ends)
        {
          // lengthWayCalc and largeObjectLengthWayCalc both start with code 1. This one then
          // allows Opt51, while the large-object form allows Opt55 followed by Opt56.
          Expect(ends, 1);
          Opt51(ends);
        }

        public void characterLargeObjectTypeWayCalc(WayPointList ends)
        {
          Alt54(ends);
        }

        public void largeObjectLengthWayCalc(WayPointList ends)
        {
          Expect(ends, 1);
          Opt55(ends);
          Opt56(ends);
        }

        public void nationalCharacterLargeObjectTypeWayCalc(WayPointList ends)
        {
          Alt55(ends);
        }

        public void exactNumericTypeWayCalc(WayPointList ends)
        {
          Alt56(ends);
        }

        public void approximateNumericTypeWayCalc(WayPointList ends)
        {
          Alt57(ends);
        }

        public void charLengthUnitsWayCalc(WayPointList ends)
        {
          Alt58(ends);
        }

        public void multiplierWayCalc(WayPointList ends)
        {
          Alt59(ends);
        }

        public void withOrWithoutTimeZoneWayCalc(WayPointList ends)
        {
          Alt60(ends);
        }

        public void intervalQualifierWayCalc(WayPointList ends)
        {
          Alt61(ends);
        }

        /// <summary>
        /// At least one field is required, because fieldDefinitionWayCalc runs once before Iter18.
        /// Codes 300 and 301 surround the whole field list.
        /// </summary>
        public void rowTypeBodyWayCalc(WayPointList ends)
        {
          Expect(ends, 300);
          fieldDefinitionWayCalc(ends);
          Iter18(ends);
          Expect(ends, 301);
        }

        public void fieldDefinitionWayCalc(WayPointList ends)
        {
          // A field is an identifier followed by a full data type, in that order.
          identifierWayCalc(ends);
          dataTypeWayCalc(ends);
        }

        public void referencedTypeWayCalc(WayPointList ends)
        {
          qualifiedNameWayCalc(ends);
        }

        public void scopeClauseWayCalc(WayPointList ends)
        {
          // Code 232 comes first, then the qualifier that Alt62 chooses.
          Expect(ends, 232);
          localOrSchemaQualifierWayCalc(ends);
        }

        public void localOrSchemaQualifierWayCalc(WayPointList ends)
        {
          Alt62(ends);
        }

        public void singleDatetimeFieldWayCalc(WayPointList ends)
        {
          Alt63(ends);
        }

        public void nonSecondPrimaryDatetimeFieldWayCalc(WayPointList ends)
        {
          Alt64(ends);
        }

        public void startFieldWayCalc(WayPointList ends)
        {
          // The start field reuses nonSecondPrimaryDatetimeFieldWayCalc and then Opt70, while
          // endFieldWayCalc goes through Alt65 instead.
          nonSecondPrimaryDatetimeFieldWayCalc(ends);
          Opt70(ends);
        }

        public void endFieldWayCalc(WayPointList ends)
        {
          Alt65(ends);
        }

        public void builtInFunctionNameWayCalc(WayPointList ends)
        {
          Alt66(ends);
        }

        public void keywordAsIdentifierWayCalc(WayPointList ends)
        {
          Alt67(ends);
        }

        public void intervalLiteralWayCalc(WayPointList ends)
        {
          Expect(ends, 140);
          Opt72(ends);
          stringLiteralWayCalc(ends);
          intervalQualifierWayCalc(ends);
        }

// Production: SQL2003 = selectStatement EOF .
        public void SQL2003() {
			// The statement built by selectStatement stays in this local. Afterwards, a way value
			// of 1 makes Get() step past one more token; any other value reads nothing further.
			SQLSelectStatement stmt;
			
			selectStatement(out stmt);
			switch (GetWayNode().Data) {
			case 1 : {
				Get();
				break;
			}
			default: break; // nop
			} // switch
		}

// Production: selectStatement = withClause? queryExpression orderByClause? ';'? .
        public void selectStatement(out SQLSelectStatement stmt) {
			// The statement is created first because every part lands on it. withClause and
			// orderByClause fill its fields, and queryExpression adds its operands to the
			// statement itself.
			stmt = new SQLSelectStatement(SQLContext);
			switch (GetWayNode().Data) {
			case 1 : {
				withClause(out stmt.WithClause);
				break;
			}
			default: break; // nop
			}
			queryExpression(stmt);
			switch (GetWayNode().Data) {
			case 1 : {
				orderByClause(out stmt.OrderBy);
				break;
			}
			default: break; // nop
			}
			// The final optional step takes one token with Get() and stores nothing, so a trailing
			// terminator leaves no trace in the tree.
			switch (GetWayNode().Data) {
			case 1 : {
				Get();
				break;
			}
			default: break; // nop
			}
		}

// Production: withClause = "with" withClauseItem (',' withClauseItem)* .
        public void withClause(out SQLWithClause wc) {
			// The first Get() steps past WITH. One item is mandatory, and each further item needs
			// a way value of 1 and one Get() for its comma.
			wc = new SQLWithClause(SQLContext); 			Get();
			SQLWithClauseItem wi;
			
			withClauseItem(out wi);
			wc.Add(wi);
			while (GetWayNode().Data == 1) {
				Get();
				withClauseItem(out wi);
				wc.Add(wi);
			}
		}

// Production: queryExpression = (subQueryExpression | '(' queryExpression ')' ) ((  "union"|"except"|"intersect" ) "all"? (subQueryExpression |'(' queryExpression ')' ) )* .
        public void queryExpression(SQLSubQueryExpressions QueryExpressions) {
			// The first operand gets no UnionOperator. Each later operand carries the operator and
			// the ALL flag that came just before it. For A UNION ALL B EXCEPT C the list becomes
			// A, then B with the union text and All true, then C with the except text and All
			// false.
			SQLSubQueryExpression sqe;
			
			subQueryExpression(out sqe);
			// subQueryExpression either assigns sqe or throws, so this test only guards the Add.
			if (sqe!=null)	{ QueryExpressions.Add(sqe);}
			while (GetWayNode().Data == 1) {
				// This switch reads a way value of its own, separate from the loop test, to tell
				// which of the three set operators follows. All three are consumed the same way,
				// and only the text kept below differs.
				switch (GetWayNode().Data) {
				case 0 : {
					Get();
					break;
				}
				case 1 : {
					Get();
					break;
				}
				case 2 : {
					Get();
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				}
				// undir is taken from t.val right after the operator step and before the optional
				// ALL step calls Get() again. isall starts false, so a missing ALL is recorded as
				// false.
				bool isall; string undir = t.val; 				isall = false;
				switch (GetWayNode().Data) {
				case 1 : {
					Get();
					isall = true;
					break;
				}
				default: break; // nop
				}
				subQueryExpression(out sqe);
				if (sqe!=null) 				{QueryExpressions.Add(sqe); sqe.UnionOperator = undir; sqe.All = isall;}
			}
		}

// Production: orderByClause = "order" "by" orderByItem (',' orderByItem)* .
        public void orderByClause(out SQLOrderByClause ob) {
			// The two Get() calls step past ORDER and BY. As in withClause, one item is mandatory
			// and commas drive the loop.
			ob = new SQLOrderByClause(SQLContext); 			Get(); 			Get();
			SQLOrderByItem obi;
			
			orderByItem(out obi);
			ob.Add(obi);
			while (GetWayNode().Data == 1) {
				Get();
				orderByItem(out obi);
				ob.Add(obi);
			}
		}

// Production: withClauseItem = identifier ('(' aliasExpressionList ')')? "as" '(' subSelectStatement ')' .
        public void withClauseItem(out SQLWithClauseItem wi) {
			// The name comes first. The column list is optional, and the Get() calls around
			// aliasExpressionList take its brackets.
			wi = new SQLWithClauseItem(SQLContext);
			AstTokenIdentifier id;
			identifier(out id);
			wi.Name	= id;
			switch (GetWayNode().Data) {
			case 1 : {
				Get();
				AstAliasExpressionsList columnNamesList; aliasExpressionList(out columnNamesList);
				wi.ColumnNamesList = columnNamesList;
				Get();
				break;
			}
			default: break; // nop
			}
			// These two Get() calls, with the one after the subselect, take AS and the brackets,
			// so the subquery here is always bracketed.
			Get(); 			Get();
			SQLSubSelectStatement ss; subSelectStatement(out ss);
			wi.SubQuery = ss;
			Get();
		}

// Production: aliasExpressionList = aliasExpression (',' aliasExpression)* .
        public void aliasExpressionList(out AstAliasExpressionsList ael) {
			ael = new AstAliasExpressionsList(SQLContext);
	    
			// A fresh SQLAliasExpression is built for every item because aliasExpression only
			// fills the object it is given. Reusing one object would add the same instance again
			// and again.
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

// Production: aliasExpression = identifier | stringLiteral.
        public void aliasExpression(SQLAliasExpression a) {
			// The caller creates the alias object and so chooses its subclass. This method sets
			// only Alias, to either an identifier token or a string token.
			switch (GetWayNode().Data) {
			case 0 : {
				AstTokenIdentifier id;
				identifier(out id);
				a.Alias = id;
				break;
			}
			case 1 : {
				AstTokenString sl;
				stringLiteral(out sl);
				a.Alias = sl;
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: identifier = regularIdentifier | delimitedIdentifier | keywordAsIdentifier .
        public void identifier(out AstTokenIdentifier id) {
			// Only the delimited branch strips double quotes with Helpers.ExtractQuotedIdentifier
			// and passes true as the third argument. Plain identifiers, and keywords used as
			// identifiers, keep t.val unchanged with false.
			switch (GetWayNode().Data) {
			case 0 : {
				Get();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			}
			case 1 : {
				Get();
				id = new AstTokenIdentifier(SQLContext, Helpers.ExtractQuotedIdentifier(t.val,"\"","\""), true);
				break;
			}
			case 2 : {
				// keywordAsIdentifier returns nothing, so the identifier text is read from t.val
				// once it returns.
				keywordAsIdentifier();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: subSelectStatement = queryExpression orderByClause? .
        public void subSelectStatement(out SQLSubSelectStatement stmt) {
			// Works like selectStatement without the WITH clause and the trailing terminator. It
			// is used wherever a bracketed query sits inside another construct.
			stmt = new SQLSubSelectStatement(SQLContext);
			queryExpression(stmt);
			switch (GetWayNode().Data) {
			case 1 : {
				orderByClause(out stmt.OrderBy);
				break;
			}
			default: break; // nop
			}
		}

// Production: orderByItem = expression ( "asc" | "desc" )? .
        public void orderByItem(out SQLOrderByItem obi) {
			// Sort is set only for DESC. The ASC branch steps past its token and leaves Sort at
			// its initial value, which is also what happens when no direction is given.
			obi = new SQLOrderByItem(SQLContext);
			expression(out obi.Expression);
			switch (GetWayNode().Data) {
			case 1 : {
				switch (GetWayNode().Data) {
				case 0 : {
					Get();
					break;
				}
				case 1 : {
					Get(); 					obi.Sort = SQLOrderByOrders.Desc;
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				}
				break;
			}
			default: break; // nop
			}
		}

// Production: expression = expressionAdd .
        public void expression(out SQLExpressionItem ei) {
			// From here the chain runs expressionAdd, expressionFactor, expressionUnary,
			// expressionTerm. So + - || bind looser than * / %, and no logical operator can be
			// reached from expression.
			expressionAdd(out ei);
		}

// Production: subQueryExpression = querySpecification | "(" queryExpression ")" .
        public void subQueryExpression(out SQLSubQueryExpression subExpr) {
			// Branch 1 wraps a bracketed query expression in its own SQLSubQueryExpressions. A
			// nested set operation therefore becomes one element of the outer list instead of
			// being merged into it.
			subExpr = null;
			switch (GetWayNode().Data) {
			case 0 : {
				querySpecification(out subExpr);
				break;
			}
			case 1 : {
				Get();
				subExpr = new SQLSubQueryExpressions(SQLContext); 				queryExpression((SQLSubQueryExpressions)subExpr); 				Get();
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: querySpecification = selectClause fromClause? ("where" expressionLogical)? groupByList? ("having" expressionLogical)?.
        public void querySpecification(out SQLSubQueryExpression subExpr) {
			// The sections are tried in the fixed order FROM, WHERE, GROUP BY, HAVING, and each
			// may be skipped. WHERE and HAVING step past their keyword with Get() before
			// expressionLogical, while fromClause and groupByList take their own keywords.
			subExpr = new SQLSubQuerySelectExpression(SQLContext);
			selectClause((SQLSubQuerySelectExpression)subExpr);
			switch (GetWayNode().Data) {
			case 1 : {
				fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
				break;
			}
			default: break; // nop
			}
			switch (GetWayNode().Data) {
			case 1 : {
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
				break;
			}
			default: break; // nop
			}
			switch (GetWayNode().Data) {
			case 1 : {
				groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
				break;
			}
			default: break; // nop
			}
			switch (GetWayNode().Data) {
			case 1 : {
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
				break;
			}
			default: break; // nop
			}
		}

// Production: selectClause = "select" ("all" | "distinct" )? selectList .
        public void selectClause(SQLSubQuerySelectExpression subExpr) {
			// The first Get() takes SELECT. Branch 0 leaves SelectMode null when no quantifier is
			// written, so users of the tree must tell a null mode apart from an explicit ALL node.
			Get();
			switch (GetWayNode().Data) {
			case 0 : {
				subExpr.SelectMode = null;
				break;
			}
			case 1 : {
				Get(); 				subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
				break;
			}
			case 2 : {
				Get(); 				subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
			selectList(out subExpr.SelectItems);
		}

// Production: fromClause = "from" ( tableSource )? .
        public void fromClause(out SQLFromClause fc) {
			// Get() takes FROM. The table source is optional, so FROM with nothing after it leaves
			// an empty clause. fc itself is the group that tableSource fills.
			fc = new SQLFromClause(SQLContext); 			Get();
			switch (GetWayNode().Data) {
			case 1 : {
				tableSource(fc);
				break;
			}
			default: break; // nop
			}
		}

// Production: expressionLogical = expressionAnd ("or" expressionAnd)* .
        public void expressionLogical(out SQLExpressionItem ei) {
			// ore is created only when a second operand appears, so a single operand comes back
			// unwrapped. A chain is flattened: a OR b OR c gives one SQLExpressionOr holding a, b
			// and c, not nested pairs.
			SQLExpressionOr ore = null;  			expressionAnd(out ei);
			while (GetWayNode().Data == 1) {
				Get();  				if (ore == null)  				{ ore = new SQLExpressionOr(SQLContext);  				ore.Add(ei);} 				expressionAnd(out ei);
   				ore.Add(ei);
			}
			// Swaps in the OR node only if the loop ran at least once.
			if (ore!=null) {ei = ore;}
		}

// Production: groupByList = "group" "by" expression (',' expression)* .
        public void groupByList(out SQLGroupByList gbc) {
			// The two Get() calls step past GROUP and BY. Items are plain expressions, so no alias
			// or direction is accepted here.
			gbc = new SQLGroupByList(SQLContext); 			Get(); 			Get();
			SQLExpressionItem ei;
			expression(out ei);
			gbc.Add(ei);
			while (GetWayNode().Data == 1) {
				Get(); 				expression(out ei);
				gbc.Add(ei);
			}
		}

// Production: selectList = ( selectItem ( ',' selectItem)*  | "distinct"  )? .
        public void selectList(out SQLSelectItems selectList) {
			// The list is created before the test, so callers always get a non-null list, and it
			// stays empty unless the way value is 1.
			selectList = new SQLSelectItems(SQLContext);
			switch (GetWayNode().Data) {
			case 1 : {
				SQLSelectItem si;
				selectItem(out si);
				selectList.Add(si);
				while (GetWayNode().Data == 1) {
					Get();
					selectItem(out si);
					selectList.Add(si);
				}
				break;
			}
			default: break; // nop
			}
		}

// Production: selectItem = '*' | aliasExpression "=" expression | identifier '.' '*' | expression ( "as"? aliasExpression )? .
        public void selectItem(out SQLSelectItem si) {
			// Four forms: branch 0 is a bare star, branch 1 is alias = expression, branch 2 is a
			// table-qualified star through dbObject, and branch 3 is an expression with an
			// optional alias.
			si = null;
			switch (GetWayNode().Data) {
			case 0 : {
				Get();
				si = new SQLSelectItemAllColumns(SQLContext);
				break;
			}
			case 1 : {
				// In the alias = expression form the alias is parsed before the expression, and
				// Get() steps past the equals sign between them.
				SQLAliasExpression a = new SQLAliasEqualsExpression(SQLContext);	
				aliasExpression(a); 				Get();
				si = new SQLSelectItemExpression(SQLContext);
				expression(out ((SQLSelectItemExpression)si).Expression); 				((SQLSelectItemExpression)si).Alias = a;
				break;
			}
			case 2 : {
				si = new SQLSelectItemAllTableColumns(SQLContext);
				dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject); 				Get();
				break;
			}
			case 3 : {
				si = new SQLSelectItemExpression(SQLContext);
				expression(out ((SQLSelectItemExpression)si).Expression);
				switch (GetWayNode().Data) {
				case 1 : {
					SQLAliasExpression a = null;										
					// With AS present the alias becomes SQLAliasExpressionAsAlias, otherwise
					// SQLAliasExpressionAlias, so the tree records whether the keyword was
					// written.
					switch (GetWayNode().Data) {
					case 0 : {
						Get(); 						a = new SQLAliasExpressionAsAlias(SQLContext);
						break;
					}
					case 1 : {
						a = new SQLAliasExpressionAlias(SQLContext);
						break;
					}
					default: throw new System.Exception("Inadmissible value.");
					}
					aliasExpression(a); 					((SQLSelectItemExpression)si).Alias = a;
					break;
				}
				default: break; // nop
				}
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: dbObject = ( (identifier '.')? identifier '.')? identifier .
        public void dbObject(out SQLDatabaseObject o) {
			// Up to two qualifiers are read, each followed by a Get() for its dot. Every
			// identifier is inserted at index 0, so the parts end up in reverse source order: for
			// db.sch.tbl the list holds tbl, sch, db.
			o = new SQLDatabaseObject(SQLContext);
			AstTokenIdentifier id;
			switch (GetWayNode().Data) {
			case 1 : {
				switch (GetWayNode().Data) {
				case 1 : {
					switch (GetWayNode().Data) {
					case 1 : {
						identifier(out id); 						o.Insert(0, id); 						Get();
						break;
					}
					default: break; // nop
					}
					identifier(out id); 					o.Insert(0, id); 					Get();
					break;
				}
				default: break; // nop
				}
				identifier(out id); 				o.Insert(0, id); 				Get();
				break;
			}
			default: break; // nop
			}
			identifier(out id); 			o.Insert(0, id);
		}

// Production: tableSource = subTableSource (joinedTable)* .
        public void tableSource(SQLFromGroup fi) {
			SQLFromSource fs;
			
			// All sources land in one group. The first comes from subTableSource, and each later
			// one comes from joinedTable with its join kind stored on that source. For a JOIN b ON
			// x, c the group holds a, then b with an inner kind and JoinOn x, then c with a null
			// kind.
			subTableSource(out fs);
			fi.Add(fs);
			while (GetWayNode().Data == 1) {
				joinedTable(out fs);
				fi.Add(fs);
			}
		}

// Production: subTableSource = '(' ( tableSource | subSelectStatement ')' aliasObject ('(' aliasExpressionList ')')? ) | dbObject '(' functionParametersList ')' aliasObject? | dbObject aliasObject? .
        public void subTableSource(out SQLFromSource fs) {
			// Branch 0 opens a bracket and then takes either a nested table source (a
			// SQLFromGroup) or a subquery (a SQLFromQuery). Branch 1 is a table function with a
			// parameter list, and branch 2 is a plain database object.
			int k = GetWayNode().Data;
			switch (k) {
			case 0 : {
				Get();
				switch (GetWayNode().Data) {
				case 0 : {
					fs = new SQLFromGroup(SQLContext); 					tableSource((SQLFromGroup)fs); 					Get();
					break;
				}
				case 1 : {
					// After a subquery and its closing bracket an alias is always read, and only
					// then an optional bracketed column list.
					fs = new SQLFromQuery(SQLContext); 					subSelectStatement(out ((SQLFromQuery)fs).SubQuery); 					Get(); 					aliasObject(out fs.Alias);
					switch (GetWayNode().Data) {
					case 1 : {
						Get();
						aliasExpressionList(out ((SQLFromQuery)fs).ColumnNamesList);
						Get();
						break;
					}
					default: break; // nop
					}
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				}
				break;
			}
			case 1 : {
				fs = new SQLFromFunction(SQLContext);
				// The Get() calls around functionParametersList take its brackets; the alias after
				// them is optional.
				dbObject(out ((SQLFromFunction)fs).FromFunction); 				Get();
				functionParametersList(out ((SQLFromFunction)fs).FunctionParameters); 				Get();
				switch (GetWayNode().Data) {
				case 1 : {
					aliasObject(out fs.Alias);
					break;
				}
				default: break; // nop
				}
				break;
			}
			case 2 : {
				fs = new SQLFromObject(SQLContext);
				dbObject(out ((SQLFromObject)fs).FromObj);
				switch (GetWayNode().Data) {
				case 1 : {
					aliasObject(out fs.Alias);
					break;
				}
				default: break; // nop
				}
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: joinedTable = ',' subTableSource | "cross" "join" subTableSource | ( "inner" | ( "left" | "right" | "full") "outer"? )? "join" (subTableSource | '(' tableSource ')') ( "on" expressionLogical)? .
        public void joinedTable(out SQLFromSource js) {
			SQLJoinKind k;
	
			// Branch 0 is a comma-separated source with a null JoinKind. Branch 1 is CROSS JOIN,
			// with one Get() for each of its two words. Branch 2 covers the keyword-led joins.
			int _k = GetWayNode().Data;
			switch (_k) {
			case 0 : {
				Get();
				subTableSource(out js); 				js.JoinKind = null;
				break;
			}
			case 1 : {
				Get(); 				Get();
				subTableSource(out js); 				js.JoinKind = new SQLJoinKindCross(SQLContext);
				break;
			}
			case 2 : {
				k = null;
				// _k1 0 means a join word comes before JOIN, and _k1 1 means a bare JOIN, stored
				// as SQLJoinKindInner. For example, LEFT OUTER JOIN gives _k1 0, _k2 1, _k3 0, so
				// k becomes SQLJoinKindLeft with Outer true.
				int _k1 = GetWayNode().Data;
				switch (_k1) {
				case 0 : {
					int _k2 = GetWayNode().Data;
					switch (_k2) {
					case 0 : {
						Get(); 						  						  						k = new SQLJoinKindInner(SQLContext);
						break;
					}
					case 1 : {
						int _k3 = GetWayNode().Data;
						switch (_k3) {
						case 0 : {
							Get(); 							k = new SQLJoinKindLeft(SQLContext);
							break;
						}
						case 1 : {
							Get(); 							k = new SQLJoinKindRight(SQLContext);
							break;
						}
						case 2 : {
							Get(); 							k = new SQLJoinKindFull(SQLContext);
							break;
						}
						default: throw new System.Exception("Inadmissible value.");
						} // switch
						switch (GetWayNode().Data) {
						case 1 : {
							Get(); 							((SQLJoinKindOuter)k).Outer = true;
							break;
						}
						default: break; // nop
						}
						break;
					}
					default: throw new System.Exception("Inadmissible value.");
					} // switch
					break;
				}
				case 1 : {
					k = new SQLJoinKindInner(SQLContext);
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				} // switch
				// This Get() takes JOIN itself. The right side is then a single source, or for way
				// value 1 a SQLFromGroup filled by tableSourceInner.
				Get();
				switch (GetWayNode().Data) {
				case 0 : {
					subTableSource(out js);
					break;
				}
				case 1 : {
					js = new SQLFromGroup(SQLContext); 					tableSourceInner((SQLFromGroup)js);
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				} // switch
				// Unlike the comma and cross forms, this branch always steps past one token and
				// parses a logical condition into JoinOn.
				js.JoinKind = k; 				Get();
				expressionLogical(out js.JoinOn);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: aliasObject = "as"? identifier .
        public void aliasObject(out SQLAliasObjectAlias a) {
			// Branch 0 steps past AS and makes SQLAliasObjectAsAlias, and branch 1 makes
			// SQLAliasObjectAlias. Either way the name is then read into a.Alias.
			switch (GetWayNode().Data) {
			case 0 : {
				Get(); a = new SQLAliasObjectAsAlias(SQLContext);
				break;
			}
			case 1 : {
				a = new SQLAliasObjectAlias(SQLContext);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
			identifier(out a.Alias);
		}

// Production: functionParametersList = ( expression (',' expression )* )? .
        public void functionParametersList(out AstNodeWithList parameters) {
			// The list may be empty; callers always get a non-null AstNodeWithList.
			parameters = new AstNodeWithList(SQLContext);
			switch (GetWayNode().Data) {
			case 1 : {
				SQLExpressionItem ei;
				expression(out ei);
				parameters.Add(ei);
				while (GetWayNode().Data == 1) {
					Get();
					expression(out ei);
					parameters.Add(ei);
				}
				break;
			}
			default: break; // nop
			}
		}

// Production: tableSourceInner = subTableSource joinedTable joinedTable* .
        public void tableSourceInner(SQLFromGroup fi) {
			// Unlike tableSource, this needs at least one joinedTable after the first source, so a
			// group built here always holds a join.
			SQLFromSource fs;
			
			subTableSource(out fs);
			fi.Add(fs);
			joinedTable(out fs);
			fi.Add(fs);
			while (GetWayNode().Data == 1) {
				joinedTable(out fs);
				fi.Add(fs);
			}
		}

// Production: stringLiteral = simpleStringLiteral | unicndStringLiteral | USStringLiteral | hexStringLiteral .
        public void stringLiteral(out AstTokenString sl) {
			// All four literal kinds are stored the same way, as raw t.val text, so the node does
			// not record which kind was written.
			switch (GetWayNode().Data) {
			case 0 : {
				Get();
				sl = new AstTokenString(SQLContext, t.val);
				break;
			}
			case 1 : {
				Get();
				sl = new AstTokenString(SQLContext, t.val);
				break;
			}
			case 2 : {
				Get();
				sl = new AstTokenString(SQLContext, t.val);
				break;
			}
			case 3 : {
				Get();
				sl = new AstTokenString(SQLContext, t.val);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: expressionsList = expression (',' expression)* .
        public void expressionsList(out SQLExpressionList el) {
			// At least one expression is required. The list serves as the value set of IN.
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

// Production: expressionAnd = expressionNot ("and" expressionNot)* .
        public void expressionAnd(out SQLExpressionItem ei) {
			// Uses the same lazy flattening as expressionLogical. andee exists only once a second
			// operand appears, and a AND b AND c becomes one SQLExpressionAnd with three entries.
			SQLExpressionAnd andee = null;  
			expressionNot(out ei);
			while (GetWayNode().Data == 1) {
				Get();  				if (andee == null)  				{ andee = new SQLExpressionAnd(SQLContext); andee.Add(ei);}
				expressionNot(out ei);
   				andee.Add(ei);
			}
			if (andee!=null) {ei = andee;}
		}

// Production: expressionNot = "not" expressionNot | expressionLogicalTerm .
        public void expressionNot(out SQLExpressionItem ei) {
			// Each NOT wraps the result of the recursive call, so NOT NOT x becomes two nested
			// SQLExpressionNot nodes around x.
			switch (GetWayNode().Data) {
			case 0 : {
				Get();
				expressionNot(out ei); ei = new SQLExpressionNot(SQLContext, ei);
				break;
			}
			case 1 : {
				expressionLogicalTerm(out ei);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: expressionLogicalTerm = '(' expressionLogical ')' | expression? ( '=' ("true"|"false") | comparisonOperator (expression | expressionCompWithSet) | "is" "not"? "null" | "not"? "like" expression ("escape" expression)? | "not"? "between" expression "and" expression | "not"? "in" '(' ( subSelectStatement |  expressionsList ) ')' ) | "exists" '(' subSelectStatement ')' .
        public void expressionLogicalTerm(out SQLExpressionItem ei) {
			SQLExpressionLikeTemplate like;
			SQLExpressionBetween between;
			SQLExpressionIn ein;
			SQLOperator o;
			bool hnot;
	
			// Branch 0 is a bracketed logical expression and branch 2 is EXISTS with a subquery.
			// Branch 1 is an optional left expression followed by one of six predicate forms,
			// chosen by k1.
			int k = GetWayNode().Data;
			switch (k) {
			case 0 : {
				Get();
				expressionLogical(out ei);
				Get(); ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
			}
			case 1 : {
				switch (GetWayNode().Data) {
				case 0 : {
					// ei is null when the left expression is left out, and that null is what the
					// predicate branches below receive as their left side.
					ei = null;
					break;
				}
				case 1 : {
					expression(out ei);
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				} // switch
				// hnot is shared by the IS and IN branches. It starts false, so a missing NOT is
				// recorded as false.
				hnot = false;
				
				int k1 = GetWayNode().Data;
				switch (k1) {
				case 0 : {
					Get();
					// The = TRUE and = FALSE forms build the constant here with AddKeyword instead
					// of parsing an expression, then join it to the left side with an = operator.
					o = new SQLOperator(SQLContext, "=");
					SQLExpressionConstant e = new SQLExpressionConstant(SQLContext);
					int k2 = GetWayNode().Data;
					switch (k2) {
					case 0 : {
						Get(); 						e.AddKeyword("True", false, Indent.Row);
						break;
					}
					case 1 : {
						Get(); 						e.AddKeyword("False", false, Indent.Row);
						break;
					}
					default: throw new System.Exception("Inadmissible value.");
					} // switch
					ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, (SQLExpressionItem)e);
					break;
				}
				case 1 : {
					comparisonOperator(out o);
					
					// k3 0 compares against a plain expression, stored as RExpression. k3 1 hands
					// the operator already read to expressionCompWithSet, which builds the node
					// instead.
					int k3 = GetWayNode().Data;
					switch (k3) {
					case 0 : {
						ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
						expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
						break;
					}
					case 1 : {
						expressionCompWithSet(ei,o,out ei);
						break;
					}
					default: throw new System.Exception("Inadmissible value.");
					} // switch
					break;
				}
				case 2 : {
					Get();
					switch (GetWayNode().Data) {
					case 0 : {
						Get();
						hnot = true;
						break;
					}
					default: break; // nop
					}
					// This Get() takes the NULL word. HaveNot is set through the SQLExpressionIs
					// cast on the new node.
					Get(); 					ei = new SQLExpressionIsNull(SQLContext, ei); ((SQLExpressionIs)ei).HaveNot = hnot;
					break;
				}
				case 3 : {
					like = new SQLExpressionLikeTemplate(SQLContext, ei); ei = like;
					switch (GetWayNode().Data) {
					case 1 : {
						Get();
						like.HaveNot = true;
						break;
					}
					default: break; // nop
					}
					// LikeOperator is always the fixed text Like, not the spelling from the query.
					// The ESCAPE expression is parsed only when its way value is 1.
					Get(); like.LikeOperator = "Like";
					expression(out like.Like);
					switch (GetWayNode().Data) {
					case 1 : {
						Get();
						expression(out like.Escape);
						break;
					}
					default: break; // nop
					}
					break;
				}
				case 4 : {
					between = new SQLExpressionBetween(SQLContext, ei); between.LExpression = ei; ei = between;
					switch (GetWayNode().Data) {
					case 1 : {
						Get(); between.HaveNot = true;
						break;
					}
					default: break; // nop
					}
					// Min and Max are parsed by expression, which cannot take AND, so the AND
					// between them is left for the second Get(). For x BETWEEN 1 AND 5 this gives
					// Min 1 and Max 5, not an AND node.
					Get();
					expression(out between.Min);
					Get();
					expression(out between.Max);
					break;
				}
				case 5 : {
					switch (GetWayNode().Data) {
					case 1 : {
						Get();
						hnot = true;
						break;
					}
					default: break; // nop
					}
					// These two Get() calls take IN and the opening bracket, and the Get() after
					// the switch takes the closing bracket. ein receives the shared hnot in both
					// forms.
					Get(); 					Get(); 					ein = null;
					switch (GetWayNode().Data) {
					case 0 : {
						ein = new SQLExpressionInSubQuery(SQLContext, ei);
						subSelectStatement(out ((SQLExpressionInSubQuery)ein).SubQuery);
						break;
					}
					case 1 : {
						ein = new SQLExpressionInSet(SQLContext, ei);
						expressionsList(out ((SQLExpressionInSet)ein).SetItems);
						break;
					}
					default: throw new System.Exception("Inadmissible value.");
					} // switch
					ein.HaveNot = hnot;
					ei = ein; 					Get();
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				} // switch
				break;
			}
			case 2 : {
				Get();
				// Two Get() calls step past EXISTS and the opening bracket, and the last Get()
				// takes the closing bracket.
				Get(); 				ei = new SQLExpressionExists(SQLContext);
				subSelectStatement(out ((SQLExpressionExists)ei).SubQuery); 				Get();
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: comparisonOperator = "<>" | "=<" | '<' | "=>" | '>' | "=" | "!=" .
        public void comparisonOperator(out SQLOperator o) {
			switch (GetWayNode().Data) {
			case 0 : {
				Get();
				break;
			}
			case 1 : {
				Get();
				break;
			}
			case 2 : {
				Get();
				break;
			}
			case 3 : {
				Get();
				break;
			}
			case 4 : {
				Get();
				break;
			}
			case 5 : {
				Get();
				break;
			}
			case 6 : {
				Get();
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
			// All seven alternatives only step past a token, so the operator text comes from t.val
			// exactly as written, such as != or <>, without being normalised.
			o = new SQLOperator(SQLContext, t.val);
		}

// Production: expressionCompWithSet = comparisonOperator ( "all" | "some" | "any" ) '(' subSelectStatement ')' .
        public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei) {
			// The comparison operator was already read by expressionLogicalTerm and arrives as o,
			// so this method reads only the quantifier and the bracketed subquery. cws starts as
			// All, though every accepted branch sets it.
			SQLCompareWithSet cws = SQLCompareWithSet.All;
	
			switch (GetWayNode().Data) {
			case 0 : {
				Get();
				cws = SQLCompareWithSet.All;
				break;
			}
			case 1 : {
				Get();
				cws = SQLCompareWithSet.Some;
				break;
			}
			case 2 : {
				Get();
				cws = SQLCompareWithSet.Any;
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
			Get();
			ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
			subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
			Get(); ((SQLExpressionCompWithSet)ei).CompareType = cws;
		}

// Production: expressionAdd = expressionFactor (( '+' | '-' | "||" ) expressionFactor )* .
        public void expressionAdd(out SQLExpressionItem ei) {
			expressionFactor(out ei);
			// Left-associative: each round wraps the tree built so far as the left operand. For a
			// - b + c the result is ((a - b) + c), with each operator's text taken from t.val.
			while (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
				case 0 : {
					Get();
					break;
				}
				case 1 : {
					Get();
					break;
				}
				case 2 : {
					Get();
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
			}
		}

// Production: expressionFactor = expressionUnary ( ( '*' | '/' | '%'  ) expressionUnary)* .
        public void expressionFactor(out SQLExpressionItem ei) {
			expressionUnary(out ei);
			// Folds left like expressionAdd but binds one level tighter, so in a + b * c the
			// product b * c becomes the right operand of +.
			while (GetWayNode().Data == 1) {		
				switch (GetWayNode().Data) {
				case 0 : {
					Get();
					break;
				}
				case 1 : {
					Get();
					break;
				}
				case 2 : {
					Get();
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
			}
		}

// Production: expressionUnary = ( '+' | '-' | '~' ) expressionUnary | expressionTerm .
        public void expressionUnary(out SQLExpressionItem ei) {
			// A prefix sign recurses into expressionUnary and stores the operand as LExpression,
			// so - - x nests two prefix nodes.
			int k = GetWayNode().Data;
			switch (k) {
			case 0 : {
				switch (GetWayNode().Data) {
				case 0 : {
					Get();
					break;
				}
				case 1 : {
					Get();
					break;
				}
				case 2 : {
					Get();
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				}
				ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
				expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
				break;
			}
			case 1 : {
				expressionTerm(out ei);
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}

// Production: expressionTerm = '(' expression ')' | constant | dbColumn | SQLAggregateFunction | SQLfunction | '(' subSelectStatement ')' | caseFunction | castFunction | numericValueFunction | '?' unsignedInteger? | ':' ( identifier | unsignedInteger ) .
        public void expressionTerm(out SQLExpressionItem ei) {
			AstTokenIdentifier pname;
	
			// Eleven branches in all. Branch 0 is a bracketed expression and branch 5 a bracketed
			// subquery, and the way value, not the token, tells these two apart. Branches 9 and 10
			// are parameters.
			int k = GetWayNode().Data;
			switch (k) {
			case 0 : {
				Get();
				expression(out ei);
				Get(); ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
			}
			case 1 : {
				constant(out ei);
				break;
			}
			case 2 : {
				ei = new SQLExpressionColumn(SQLContext);
				dbColumn(out ((SQLExpressionColumn)ei).Column);
				break;
			}
			case 3 : {
				SQLAggregateFunction(out ei);
				break;
			}
			case 4 : {
				ei = new SQLExpressionFunction(SQLContext);
				SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
				break;
			}
			case 5 : {
				ei = new SQLExpressionSelect(SQLContext);
				Get();
				subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
				Get();
				break;
			}
			case 6 : {
				caseFunction(out ei);
				break;
			}
			case 7 : {
				castFunction(out ei);
				break;
			}
			case 8 : {
				numericValueFunction(out ei);
				break;
			}
			case 9 : {
				Get();
				// A ? parameter stores its symbol, and stores a number as Name only if one
				// follows. A : parameter must have a name, given as an identifier or a number.
				ei = new SQLExpressionParameter(SQLContext); ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
				switch (GetWayNode().Data) {
				case 1 : {
					Get();
					((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
					break;
				}
				default: break; // nop
				}
				break;
			}
			case 10 : {
				Get();
				ei = new SQLExpressionParameter(SQLContext); ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
				switch (GetWayNode().Data) {
				case 0 : {
					identifier(out pname); ((SQLExpressionParameter)ei).Name = pname;
					break;
				}
				case 1 : {
					Get();
					((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
					break;
				}
				default: throw new System.Exception("Inadmissible value.");
				} // switch
				break;
			}
			default: throw new System.Exception("Inadmissible value.");
			} // switch
		}
	}
}
