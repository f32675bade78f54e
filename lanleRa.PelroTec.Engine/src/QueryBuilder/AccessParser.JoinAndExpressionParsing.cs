/*
 * Recursive-descent routines that turn Access SQL tokens into syntax-tree nodes, each handing back
 * the node it built through an out or ref parameter. Each decision point reads the next branch
 * number from GetWayNode rather than inspecting tokens. Get consumes one token, whose text is then
 * read from t.val, so calls must stay in exactly the order the branch numbers arrive. Expressions
 * descend by precedence from expressionAnd through expressionNot, expressionCompare,
 * expressionAdd, expressionFactor and expressionUnary to expressionTerm. Terms recurse back into
 * expression for brackets and into subSelectStatement for subqueries, and joins reuse the same
 * expression and identifier routines.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class AccessParser : BaseParser
	{
		/// <summary>
		/// Builds one FROM source with its join kind: branch 0 is a plain source with no join kind,
		/// branch 1 a cross join, and branch 2 an inner, left or right join that must end with an
		/// ON condition.
		/// </summary>
		public void joinedTable(out SQLFromSource js) {
			SQLJoinKind jointKind;
			SQLFromGroup groupObject;
			SQLFromSource jsSub;
			switch (GetWayNode().Data) {
				case 0 : // 0 Table
					Get();
					subTableSource(out js);
					js.JoinKind = null;
					break;
				case 1 : // 0 1 CrossJoin
					// A cross join has no ON clause, so after these two tokens only the source
					// itself is read.
					Get(); Get(); // CROSS JOIN
					subTableSource(out js);
					js.JoinKind = new SQLJoinKindCross(SQLContext);
					break;
				case 2 : // 2 JoinType
					// Every inner branch below either assigns a kind or throws, so jointKind is
					// set by the time JOIN is consumed.
					jointKind = null;
					switch (GetWayNode().Data) {
						case 0 : // 0
							switch (GetWayNode().Data) {
								case 0 : // 0 Inner
									Get();
                                    jointKind = new SQLJoinKindInner(SQLContext);
									break;
								case 1 : // 1
									switch (GetWayNode().Data) {
										case 0 : // Left
											Get();
                                            jointKind = new SQLJoinKindLeft(SQLContext);
											break;
										case 1 : // 1 Right
											Get();
                                            jointKind = new SQLJoinKindRight(SQLContext);
											break;
										default :
											throw new System.Exception("Inadmissible value.");
									}
									// OUTER is optional and only reachable after LEFT or RIGHT, so
									// the kind just built is flagged rather than replaced.
									if (GetWayNode().Data == 1) { // 1 OUTER
										Get();
										((SQLJoinKindOuter)jointKind).Outer = true;
									} // END outer
									break;
								default :
									throw new System.Exception("Inadmissible value.");
							}
							break;
						// A bare JOIN with no kind word is still recorded as an inner join; no
						// token is consumed because none was written.
						case 1 : // Inner
                            jointKind = new SQLJoinKindInner(SQLContext);
							break;
						default :
							throw new System.Exception("Inadmissible value.");
					}
					Get(); // 2 Join
					subTableSource(out js);
					// Nested joins before the ON wrap the source and each nested join into one
					// SQLFromGroup that replaces js. For example, JOIN t1 JOIN t2 ON x ON y gives
					// a group holding t1 and the t2 join (with ON x), and ON y is attached to the
					// group.
					if (GetWayNode().Data == 1) { // 1 JoinedTable
						groupObject = new SQLFromGroup(SQLContext);
						groupObject.Add(js);
						js = groupObject;
						// Once branch 1 is taken, one nested join is required; further ones follow
						// while the next branch number is 1.
						joinedTable(out jsSub);
						groupObject.Add(jsSub);
						while (GetWayNode().Data == 1) {
							joinedTable(out jsSub);
							groupObject.Add(jsSub);
						}
					} // END join table
					// Set after any grouping so the join kind belongs to the group, not to its
					// first member.
					js.JoinKind = jointKind;
					Get(); // 2 ON
					// Parsed into JoinOn of whatever object js now refers to, which is the group
					// when one was built.
					expressionLogical(out js.JoinOn);
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// AS is optional; AsKeyword records whether it appeared, and the alias name itself goes
		/// through identifier.
		/// </summary>
		public void aliasObject(out SQLAliasObjectAlias a) {
			a = new SQLAliasObjectAlias(SQLContext);
			if (GetWayNode().Data == 1) { // 1 KW_AS
				Get();
				a.AsKeyword = true;
			}
			identifier(out a.Alias);
		}
		/// <summary>
		/// Returns an empty list, never null, when the call has no arguments; otherwise it reads
		/// comma-separated expressions.
		/// </summary>
		public void functionParametersList(out SQLExpressionList parameters) {
			parameters = new SQLExpressionList(SQLContext);
			SQLExpressionItem ei;
			if (GetWayNode().Data == 1) { //function parameters
				expression(out ei);
				parameters.Add(ei);
				while (GetWayNode().Data == 1) {
					// Consumes the comma separating arguments.
					Get();
					expression(out ei);
					parameters.Add(ei);
				}
			} // END function
		}
		/// <summary>
		/// Handles three identifier forms: plain, quoted, and a keyword used as a name.
		/// </summary>
		public void identifier(out AstTokenIdentifier id) {
			switch (GetWayNode().Data) {
				case 0 : //0 identifier_
					Get();
					id = new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				case 1 : //1 identifier_qp
					Get();
					// Quoted identifiers drop their first and last characters and are flagged as
					// quoted. For example, a six-character token keeps characters 1 to 4.
					id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
					break;
				case 2 : // 2 keyword
					// keywordAsIdentifier consumes the token itself, which is why there is no Get
					// here and t.val still holds the keyword text.
					keywordAsIdentifier();
					id = new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// The token text is stored unchanged from t.val.
		/// </summary>
		public void stringLiteral(out AstTokenString sl) {
			Get(); // STRING_LITERAL
			sl = new AstTokenString(SQLContext, t.val);
		}
		/// <summary>
		/// Unlike functionParametersList, this requires at least one expression; commas are
		/// consumed between items.
		/// </summary>
		public void expressionsList(out SQLExpressionList el) {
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
		/// A single operand is returned unwrapped. The AND node is created on the first AND and
		/// holds all operands flat, so a AND b AND c gives one node with three items.
		/// </summary>
		public void expressionAnd(out SQLExpressionItem ei) {
			SQLExpressionAnd expressionAnd = null;
			expressionNot(out ei);
			while (GetWayNode().Data == 1) { // 1 KW_And
				Get();
				if (expressionAnd == null) {
					expressionAnd = new SQLExpressionAnd(SQLContext);
					expressionAnd.Add(ei);
				}
				expressionNot(out ei);
				expressionAnd.Add(ei);
			} // END AND
			if (expressionAnd != null) {
				ei = expressionAnd;
			}
		}
		/// <summary>
		/// NOT recurses on itself, so NOT NOT x yields two nested Not nodes. Because it sits above
		/// comparison, NOT a = b negates the whole comparison.
		/// </summary>
		public void expressionNot(out SQLExpressionItem ei) {
			switch (GetWayNode().Data) {
				case 0 : //0 KW_Not
					Get(); // NOT
					expressionNot(out ei);
					ei = new SQLExpressionNot(SQLContext, ei);
					break;
				case 1 :
					expressionCompare(out ei);
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		public void expressionCompare(out SQLExpressionItem ei) {
			switch (GetWayNode().Data) {
				case 0 : //COMPARE_RIGHT_PART
					// A ref argument must be definitely assigned, so the missing left operand is
					// passed as null.
					ei = null;
					expressionCompareRightPart(ref ei);
					break;
				case 1 : // ADD
					expressionAdd(out ei);
					if (GetWayNode().Data == 1) { //1 COMPARE_RIGHT_PART
						expressionCompareRightPart(ref ei);
					} // END compare right part
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Takes the parsed left operand through ref and replaces it with a node that wraps it.
		/// </summary>
		public void expressionCompareRightPart(ref SQLExpressionItem ei) {
			SQLOperator o;
			SQLExpressionItem eiRight;
			SQLExpressionLikeTemplate like;
			SQLExpressionBetween between;
			SQLExpressionIn eIn;
			bool haveNot = false;
			switch (GetWayNode().Data) {
				case 0 : // 0 COMPARISON_OPERATOR
					// The right side is parsed by expressionCompare, so a = b = c nests to the
					// right as a = (b = c).
					comparisonOperator(out o); expressionCompare(out eiRight);
					ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, eiRight);
					break;
				case 1 : // 1 KW_Is
					Get(); // IS
					// The node is created before NOT is known and flagged afterwards; the final
					// Get consumes NULL.
					ei = new SQLExpressionIsNull(SQLContext, ei);
					if (GetWayNode().Data == 1) { // 1 KW_Not
						Get();
						((SQLExpressionIs)ei).HaveNot = true;
					}
					Get(); // NULL
					break;
				case 2 : // 2 KW_Like
					// The LIKE node replaces ei before its tokens are read; an optional NOT comes
					// before the LIKE token.
					like = new SQLExpressionLikeTemplate(SQLContext);
					like.LExpression = ei;
					ei = like;
					if (GetWayNode().Data == 1) { // NOT
						Get();
						like.HaveNot = true;
					}
					Get(); // LIKE
					// Stored as fixed text whatever casing the source used.
					like.LikeOperator = "Like";
					// Pattern and escape are parsed at additive level, so a following comparison
					// or AND is not absorbed into them.
					expressionAdd(out like.Like);
					if (GetWayNode().Data == 1) { // ESCAPE
						Get();
						expressionAdd(out like.Escape);
					} // END escape part
					break;
				case 3 : // 3 KW_Between
					between = new SQLExpressionBetween(SQLContext);
					between.LExpression = ei;
					ei = between;
					if (GetWayNode().Data == 1) { // 1 KW_Not
						Get();
						between.HaveNot = true;
					}
					Get(); // KW_Between
					// Min and Max are parsed at additive level, which is why the next AND is taken
					// as the BETWEEN separator. In a BETWEEN 1 AND 5 AND b, the trailing AND b is
					// left for expressionAnd.
					expressionAdd(out between.Min);
					Get(); // KW_And
					expressionAdd(out between.Max);
					break;
				case 4 : // 4 In
					// NOT is kept in a local because the IN node type is known only after the
					// opening bracket.
					if (GetWayNode().Data == 1) { //1 KW_Not
						Get();
						haveNot = true;
					}
					Get(); // KW_In
					Get(); // LEFTBRACKET_SYMBOL
					eIn = null;
					switch (GetWayNode().Data) {
						case 0 : //0 SubSelect
							eIn = new SQLExpressionInSubQuery(SQLContext, ei); ei = eIn;
							subSelectStatement(out ((SQLExpressionInSubQuery)eIn).SubQuery);
							break;
						case 1 : // 1 ExpressionList
							eIn = new SQLExpressionInSet(SQLContext, ei); ei = eIn;
							expressionsList(out ((SQLExpressionInSet)eIn).SetItems);
							break;
						default :
							throw new System.Exception("Inadmissible value.");
					}
					// eIn is non-null here because both branches above assign it or throw.
					eIn.HaveNot = haveNot;
					Get(); // RIGHTBRACKET_SYMBOL
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Each branch only consumes one token; the operator text is then taken from t.val, so it
		/// is stored as written.
		/// </summary>
		public void comparisonOperator(out SQLOperator o) {
			switch (GetWayNode().Data) {
				case 0 : // 0 EQUAL_SYMBOL
					Get();
					break;
				case 1 : // 1 NOT_EQUAL_SYMBOL
					Get();
					break;
				case 2 : // 2 GREATER_SYMBOL
					Get();
					break;
				case 3 : // 3 LESS_SYMBOL
					Get();
					break;
				case 4 : // 4 GREATER_EQ_SYMBOL
					Get();
					break;
				case 5 : // 5 LESS_EQ_SYMBOL
					Get();
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
			o = new SQLOperator(SQLContext, t.val);
		}
		/// <summary>
		/// Folds left: a - b + c becomes ((a - b) + c), with each operator read from t.val after
		/// Get.
		/// </summary>
		public void expressionAdd(out SQLExpressionItem ei) {
			expressionFactor(out ei);
			while (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
					case 0 : // 0 PLUS_SYMBOL
						Get();
						break;
					case 1 : // 1 MINUS_SYMBOL
						Get();
						break;
					case 2 : // 2 CONCATENATION_SYMBOL
						Get();
						break;
					default :
						throw new System.Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				SQLExpressionItem eiRight;
				expressionFactor(out eiRight);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, eiRight);
			}
		}
		/// <summary>
		/// Folds left like expressionAdd, but over multiplicative operators, binding tighter.
		/// </summary>
		public void expressionFactor(out SQLExpressionItem ei) {
			expressionUnary(out ei);
			while (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
					case 0 : // 0 ASTERISK_SYMBOL
						Get();
						break;
					case 1 : //1 SLASH_SYMBOL
						Get();
						break;
					case 2 : // 2 BACK_SLASH_SYMBOL
						Get();
						break;
					case 3 : // 3 MOD_SYMBOL
						Get();
						break;
					case 4 : // 4 AMPERSAND_SYMBOL
						Get();
						break;
					default :
						throw new System.Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				SQLExpressionItem eiRight;
				expressionUnary(out eiRight); ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, eiRight);
			}
		}
		/// <summary>
		/// Prefix operators recurse, so --x nests two prefix nodes. The operand is parsed at unary
		/// level, so -a * b becomes (-a) * b.
		/// </summary>
		public void expressionUnary(out SQLExpressionItem ei) {
			switch (GetWayNode().Data) {
				case 0 : // 0 UNARY_OPERATOR
					switch (GetWayNode().Data) {
						case 0 : // 0 PLUS_SYMBOL
							Get();
							break;
						case 1 : // 1 MINUS_SYMBOL
							Get();
							break;
						default :
							throw new System.Exception("Inadmissible value.");
					}
					ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
					// The node exists before its operand, so the operand is written straight into
					// its LExpression.
					expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
					break;
				case 1 : // 1 TERM
					expressionTerm(out ei);
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		public void expressionTerm(out SQLExpressionItem ei) {
			switch (GetWayNode().Data) {
				case 0 : // 0 ( expression )
					// Consumes the brackets around the inner expression, which is kept in a
					// Brackets node so the grouping survives.
					Get();
					expression(out ei);
					Get();
					ei = new SQLExpressionBrackets(SQLContext, ei);
					break;
				case 1 : // 1 Constant
					constant(out ei);
					break;
				case 2 : // 2 Column
					ei = new SQLExpressionColumn(SQLContext);
					dbColumn(out ((SQLExpressionColumn)ei).Column);
					break;
				case 3 : // 3 SQLFUNCTION
					SQLFunction(out ei);
					break;
				case 4 : // 4 ( subSelect )
					ei = new SQLExpressionSelect(SQLContext);
					Get(); // LEFTBRACKET_SYMBOL
					subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
					Get(); // RIGHTBRACKET_SYMBOL
					break;
				case 5 : // 5 Exists SubSelect
					// Consumes EXISTS and the opening bracket together before the subquery.
					Get(); Get(); // Exists (
					ei = new SQLExpressionExists(SQLContext);
					subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
					Get(); // RIGHTBRACKET_SYMBOL
					break;
				case 6 : // 6 PARAMETER_VARIABLE
					// Each parameter kind gets a fixed symbol, and Name is the token text after
					// its first character. A four-character token stores its last three
					// characters, and a one-character token gets no Name.
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
					if (t.val.Length > 1) {
						((SQLExpressionParameter)ei).Name = new AstToken(SQLContext, t.val.Substring(1));
					}
					break;
				case 7 : // 7 NAMED_PARAMETER
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
					if (t.val.Length > 1) {
						((SQLExpressionParameter)ei).Name = new AstToken(SQLContext, t.val.Substring(1));
					}
					break;
				case 8 : // 8 GLOBAL_PARAMETER
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
					if (t.val.Length > 1) {
						((SQLExpressionParameter)ei).Name = new AstToken(SQLContext, t.val.Substring(1));
					}
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// The constant node is created before the switch, and each branch adds exactly one token's
		/// text.
		/// </summary>
		public void constant(out SQLExpressionItem ei) {
			AstTokenString ts;
			ei = new SQLExpressionConstant(SQLContext);
			switch (GetWayNode().Data) {
				case 0 : // 0 INTEGER
					// Numeric text is kept as written, not converted to a number.
					Get();
					((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
					break;
				case 1 : // 1 NUMBER
					Get();
					((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
					break;
				case 2 : // 2 KW_Null
					Get();
					((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
					break;
				case 3 : // 3 STRING_LITERAL
					// Read through stringLiteral so the value is added as an AstTokenString.
					stringLiteral(out ts);
					((SQLExpressionConstant)ei).Add(ts);
					break;
				case 4 : // 4 N STRING_LITERAL
					Get();
					((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
					break;
				case 5 : // 5 KW_Yes
					Get();
					((SQLExpressionConstant)ei).AddKeyword("Yes", false, Indent.Row);
					break;
				case 6 : // 6 KW_No
					Get();
					((SQLExpressionConstant)ei).AddKeyword("No", false, Indent.Row);
					break;
				case 7 : // 7 KW_True
					Get();
					((SQLExpressionConstant)ei).AddKeyword("True", false, Indent.Row);
					break;
				case 8 : // 8 KW_False
					Get();
					((SQLExpressionConstant)ei).AddKeyword("False", false, Indent.Row);
					break;
				case 9 : // 9 CURRENCY
					Get();
					((SQLExpressionConstant)ei).AddString(t.val, false, Indent.Row);
					break;
				default :
					throw new System.Exception("Inadmissible value.");
			}
		}
	}
}
