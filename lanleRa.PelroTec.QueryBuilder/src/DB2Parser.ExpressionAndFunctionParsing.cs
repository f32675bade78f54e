/*
 * Recursive-descent rules that turn the token stream into expression tree nodes: search
 * conditions, arithmetic, terms, constants, aggregates, function calls, CASE, CAST and qualified
 * names. Each rule reads GetWayNode().Data to choose a branch, calls Get() to consume tokens, and
 * reads t.val right after a Get() as the text of the token just taken. Results come back through
 * out parameters, and every node is built with the shared SQLContext. Binding order comes from the
 * call chain: expressionAnd calls expressionNot, which calls expressionLogicalTerm, and
 * expressionAdd calls expressionFactor, then expressionUnary, expressionDuration and
 * expressionTerm. Any Data value a switch does not list throws an Exception with "Inadmissible
 * value.", which stops the parse.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
		/// <summary>
		/// Builds the condition from fixed keyword text, not from the source tokens. Only the
		/// string literal and the numbers come from the input. The optional Value keyword and the
		/// optional SQLCode tail are each taken only when their way node reports 1.
		/// </summary>
		public void specificConditionValue(out AstNodeWithList nl)
		{
			nl = new AstNodeWithList(SQLContext);
			Get();
			nl.AddKeyword("Federated", false, 2);
			nl.AddSpace(2);
			Get();
			nl.AddKeyword("SQLState", false, 2);
			nl.AddSpace(2);
			if (GetWayNode().Data == 1)
			{
				Get();
				nl.AddKeyword("Value", false, 2);
				nl.AddSpace(2);
			}
			AstTokenString str;
			stringLiteral(out str);
			nl.Add(str);
			nl.AddSpace(2);
			if (GetWayNode().Data == 1)
			{
				// Two tokens are consumed here, and t.val then holds the second one, which is
				// written as the first number after SQLCode. Each loop pass below does the same:
				// the first token is the separator and the second is the next number, which is
				// emitted after a "," symbol.
				Get();
				Get();
				nl.AddKeyword("SQLCode", false, 2);
				nl.AddSpace(2);
				nl.AddNumber(t.val, false, 2);
				while (GetWayNode().Data == 1)
				{
					Get();
					Get();
					nl.AddSymbol(",", false, 2);
					nl.AddSpace(2);
					nl.AddNumber(t.val, false, 2);
				}
			}
		}
		/// <summary>
		/// Consumes one token and wraps its raw text, so any quote characters in t.val stay as they
		/// are.
		/// </summary>
		public void stringLiteral(out AstTokenString sl)
		{
			Get();
			sl = new AstTokenString(SQLContext, t.val);
		}
		/// <summary>
		/// Requires one source followed by at least one joined table. Further joins are appended to
		/// the same group in the order they are read.
		/// </summary>
		public void tableSourceInner(SQLFromGroup fi)
		{
			SQLFromSource tis;
			subTableSource(out tis);
			fi.Add(tis);

			SQLFromSource j;
			joinedTable(out j);
			fi.Add(j);
			while (GetWayNode().Data == 1)
			{
				joinedTable(out j);
				fi.Add(j);
			}
		}
		/// <summary>
		/// Parses one or more expressions. Before each extra expression, one separator token is
		/// consumed and dropped, so the list holds only the expressions.
		/// </summary>
		public void expressionsList(out SQLExpressionList el)
		{
			el = new SQLExpressionList(SQLContext);
			SQLExpressionItem ei;
			expression(out ei);
			el.Add(ei);
			while (GetWayNode().Data == 1)
			{
				Get();
				expression(out ei);
				el.Add(ei);
			}
		}
		/// <summary>
		/// Produces a flat node, not nested pairs: "a AND b AND c" gives one SQLExpressionAnd
		/// holding three operands. The node is created only when the first connector is seen, so a
		/// single operand is returned unwrapped.
		/// </summary>
		public void expressionAnd(out SQLExpressionItem ei)
		{
			SQLExpressionAnd sa = null;
			expressionNot(out ei);
			while (GetWayNode().Data == 1)
			{
				Get();
				if (sa == null)
				{
					sa = new SQLExpressionAnd(this.SQLContext);
					sa.Add(ei);
				}
				expressionNot(out ei);
				sa.Add(ei);
			}
			if (sa != null)
				ei = sa;
		}
		public void expressionNot(out SQLExpressionItem ei)
		{
			// A prefix token is consumed and the rule recurses. A chain of two prefixes therefore
			// yields a SQLExpressionNot wrapping another SQLExpressionNot around the term.
			switch (GetWayNode().Data)
			{
				case 0:
				{
					Get();
					expressionNot(out ei);
					ei = new SQLExpressionNot(SQLContext, ei);
					break;
				}
				case 1:
				{
					expressionLogicalTerm(out ei);
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void expressionLogicalTerm(out SQLExpressionItem ei)
		{
			SQLExpressionLikeTemplate likeTemplate;
			SQLExpressionBetween between;
			SQLExpressionIn inner;
			SQLOperator op;
			bool haveNot;
			SQLExpressionConstant boolConstant;
			switch (GetWayNode().Data)
			{
				// Bracketed condition: the opening and closing tokens are consumed around the
				// inner logical expression, and the result is wrapped so the brackets survive in
				// the tree.
				case 0:
				{
					Get();
					expressionLogical(out ei);
					Get();
					ei = new SQLExpressionBrackets(SQLContext, ei);
					break;
				}
				case 1:
				{
					// The left operand is optional. On branch 0, ei stays null and is passed as
					// the left side to whichever predicate node is built next.
					switch (GetWayNode().Data)
					{
						case 0:
						{
							ei = null;
							break;
						}
						case 1:
						{
							expression(out ei);
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					haveNot = false;
					switch (GetWayNode().Data)
					{
						// The truth test is stored as a binary "=" whose right side is a True or
						// False keyword constant. For example, x followed by the true keyword
						// becomes x = True in the tree.
						case 0:
						{
							Get();
							op = new SQLOperator(SQLContext, "=");
							boolConstant = new SQLExpressionConstant(SQLContext);
							switch (GetWayNode().Data)
							{
								case 0:
								{
									Get();
									boolConstant.AddKeyword("True", false, 2);
									break;
								}
								case 1:
								{
									Get();
									boolConstant.AddKeyword("False", false, 2);
									break;
								}
								default:
								{
									throw new Exception("Inadmissible value.");
								}
							}
							ei = new SQLExpressionOperatorBinary(SQLContext, ei, op, boolConstant);
							break;
						}
						case 1:
						{
							comparisonOperator(out op);
							switch (GetWayNode().Data)
							{
								case 0:
								{
									// The binary node is created before its right side is parsed.
									// Its RExpression field is then filled directly through the
									// out argument.
									ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
									expression(out
										((SQLExpressionOperatorBinary) ei).RExpression);
									break;
								}
								case 1:
								{
									expressionCompWithSet(ei, op, out ei);
									break;
								}
								default:
								{
									throw new Exception("Inadmissible value.");
								}
							}
							break;
						}
						case 2:
						{
							// Up to three tokens are consumed: the leading keyword, an optional
							// negation that sets haveNot, and the final keyword. The cast relies
							// on SQLExpressionIsNull being a SQLExpressionIs.
							Get();
							if (GetWayNode().Data == 1)
							{
								Get();
								haveNot = true;
							}
							Get();
							ei = new SQLExpressionIsNull(SQLContext, ei);
							((SQLExpressionIs) ei).HaveNot = haveNot;
							break;
						}
						case 3:
						{
							// LikeOperator is always set to "Like" whatever the source spelling.
							// The optional escape expression is parsed straight into the node's
							// Escape field.
							likeTemplate = new SQLExpressionLikeTemplate(SQLContext, ei);
							ei = likeTemplate;
							if (GetWayNode().Data == 1)
							{
								Get();
								likeTemplate.HaveNot = true;
							}
							Get();
							likeTemplate.LikeOperator = "Like";
							expression(out likeTemplate.Like);
							if (GetWayNode().Data == 1)
							{
								Get();
								expression(out
									((SQLExpressionLikeTemplate) ei).Escape);
							}
							break;
						}
						case 4:
						{
							// The left operand is passed to the constructor and also assigned to
							// LExpression. The single token between Min and Max is consumed
							// without being stored.
							between = new SQLExpressionBetween(SQLContext, ei);
							between.LExpression = ei;
							ei = between;
							if (GetWayNode().Data == 1)
							{
								Get();
								between.HaveNot = true;
							}
							Get();
							expression(out between.Min);
							Get();
							expression(out between.Max);
							break;
						}
						case 5:
						{
							// The two tokens taken before the alternatives and the one taken after
							// them frame the subquery or value list. Only the negation flag
							// carries over from the source tokens. On branch 0, inner is a
							// subquery node; on branch 1, it is a set node whose items come from
							// expressionsList.
							if (GetWayNode().Data == 1)
							{
								Get();
								haveNot = true;
							}
							Get();
							Get();
							inner = null;
							switch (GetWayNode().Data)
							{
								case 0:
								{
									inner = new SQLExpressionInSubQuery(SQLContext, ei);
									subSelectStatement(out
										((SQLExpressionInSubQuery) inner).SubQuery);
									break;
								}
								case 1:
								{
									inner = new SQLExpressionInSet(SQLContext, ei);
									expressionsList(out
										((SQLExpressionInSet) inner).SetItems);
									break;
								}
								default:
								{
									throw new Exception("Inadmissible value.");
								}
							}
							inner.HaveNot = haveNot;
							ei = inner;
							Get();
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					break;
				}
				case 2:
				{
					// Two tokens are consumed before the subquery and one after it; the SubQuery
					// field is filled in place.
					Get();
					Get();
					ei = new SQLExpressionExists(SQLContext);
					subSelectStatement(out ((SQLExpressionExists) ei).SubQuery);
					Get();
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void comparisonOperator(out SQLOperator o)
		{
			// Every branch consumes exactly one token. The operator text is then taken from t.val,
			// so the node keeps the source spelling of the operator.
			switch (GetWayNode().Data)
			{
				case 0:
				{
					Get();
					break;
				}
				case 1:
				{
					Get();
					break;
				}
				case 2:
				{
					Get();
					break;
				}
				case 3:
				{
					Get();
					break;
				}
				case 4:
				{
					Get();
					break;
				}
				case 5:
				{
					Get();
					break;
				}
				case 6:
				{
					Get();
					break;
				}
				case 7:
				{
					Get();
					break;
				}
				case 8:
				{
					Get();
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
			o = new SQLOperator(SQLContext, t.val);
		}
		public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
		{
			// The initial All is only a default for the compiler. Each non-throwing branch assigns
			// its own value before the default can matter.
			SQLCompareWithSet compareType = SQLCompareWithSet.All;
			switch (GetWayNode().Data)
			{
				case 0:
				{
					Get();
					compareType = SQLCompareWithSet.All;
					break;
				}
				case 1:
				{
					Get();
					compareType = SQLCompareWithSet.Some;
					break;
				}
				case 2:
				{
					Get();
					compareType = SQLCompareWithSet.Any;
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
			// One token is consumed before the subquery and one after it. CompareType is set last,
			// through a cast to SQLExpressionCompWithSet, after the node and its subquery exist.
			Get();

			ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
			subSelectStatement(out
				((SQLExpressionCompWithSubQuery) ei).SubQuery);
			Get();
			((SQLExpressionCompWithSet) ei).CompareType = compareType;
		}
		public void expressionAdd(out SQLExpressionItem ei)
		{
			// Builds a left-deep tree. For "a - b - c", the first pass makes (a - b), and the
			// second pass makes ((a - b) - c). Each operand is a whole expressionFactor result, so
			// operators handled there bind tighter than those handled here.
			expressionFactor(out ei);
			while (GetWayNode().Data == 1)
			{
				// Each branch consumes one operator token, and t.val then supplies the operator
				// text for the new binary node.
				switch (GetWayNode().Data)
				{
					case 0:
					{
						Get();
						break;
					}
					case 1:
					{
						Get();
						break;
					}
					case 2:
					{
						Get();
						break;
					}
					default:
					{
						throw new System.Exception("Inadmissible value.");
					}
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionFactor(out ((SQLExpressionOperatorBinary) ei).RExpression);
			}
		}

		public void expressionFactor(out SQLExpressionItem ei)
		{
			// Same left-deep construction as expressionAdd, one level down. Each right operand is
			// a full expressionUnary result, so prefix operators bind tightest of the arithmetic
			// levels.
			expressionUnary(out ei);
			while (GetWayNode().Data == 1)
			{
				switch (GetWayNode().Data)
				{
					case 0:
					{
						Get();
						break;
					}
					case 1:
					{
						Get();
						break;
					}
					case 2:
					{
						Get();
						break;
					}
					default:
					{
						throw new System.Exception("Inadmissible value.");
					}
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionUnary(out ((SQLExpressionOperatorBinary) ei).RExpression);
			}
		}

		public void expressionUnary(out SQLExpressionItem ei)
		{
			int nodeKind = GetWayNode().Data;
			switch (nodeKind)
			{
				case 0:
				{
					switch (GetWayNode().Data)
					{
						case 0:
						{
							Get();
							break;
						}
						case 1:
						{
							Get();
							break;
						}
						case 2:
						{
							Get();
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					// The prefix text comes from the token just consumed. The recursive call fills
					// LExpression, so two prefix tokens in a row yield one prefix node wrapping
					// another.
					ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
					expressionUnary(out ((SQLExpressionExpressionItem) ei).LExpression);
					break;
				}
				case 1:
				{
					expressionDuration(out ei);
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void expressionDuration(out SQLExpressionItem ei)
		{
			AstNodeWithList list;
			expressionTerm(out ei);
			// When a unit follows, the term is wrapped in a node list of three items: the term, a
			// space and the unit keyword. Without a unit, the term is returned unchanged.
			if (GetWayNode().Data == 1)
			{
				SQLExpressionItem l = ei;
				ei = new SQLExpressionNodeList(SQLContext);
				list = new AstNodeWithList(SQLContext);
				((SQLExpressionNodeList) ei).Items = list;
				list.Add(l);
				list.AddSpace();
				// Branches 0 to 13 map, in order, to Year, Years, Month, Months, Day, Days, Hour,
				// Hours, Minute, Minutes, Second, Seconds, Microsecond and Microseconds. Each
				// branch consumes exactly one token.
				switch (GetWayNode().Data)
				{
					case 0:
					{
						Get();
						list.AddKeyword("Year");
						break;
					}
					case 1:
					{
						Get();
						list.AK("Years");
						break;
					}
					case 2:
					{
						Get();
						list.AK("Month");
						break;
					}
					case 3:
					{
						Get();
						list.AK("Months");
						break;
					}
					case 4:
					{
						Get();
						list.AK("Day");
						break;
					}
					case 5:
					{
						Get();
						list.AK("Days");
						break;
					}
					case 6:
					{
						Get();
						list.AK("Hour");
						break;
					}
					case 7:
					{
						Get();
						list.AK("Hours");
						break;
					}
					case 8:
					{
						Get();
						list.AK("Minute");
						break;
					}
					case 9:
					{
						Get();
						list.AK("Minutes");
						break;
					}
					case 10:
					{
						Get();
						list.AK("Second");
						break;
					}
					case 11:
					{
						Get();
						list.AK("Seconds");
						break;
					}
					case 12:
					{
						Get();
						list.AK("Microsecond");
						break;
					}
					case 13:
					{
						Get();
						list.AK("Microseconds");
						break;
					}
					default:
					{
						throw new Exception("Inadmissible value.");
					}
				}
			}
		}
		public void expressionTerm(out SQLExpressionItem ei)
		{
			AstTokenIdentifier ident;
			switch (GetWayNode().Data)
			{
				// The opening and closing tokens around the inner expression are consumed, and the
				// result is wrapped so the brackets are kept.
				case 0:
				{
					Get();
					expression(out ei);
					Get();
					ei = new SQLExpressionBrackets(SQLContext, ei);
					break;
				}
				case 1:
				{
					constant(out ei);
					break;
				}
				case 2:
				{
					ei = new SQLExpressionColumn(SQLContext);
					dbColumn(out ((SQLExpressionColumn) ei).Column);
					break;
				}
				case 3:
				{
					SQLAggregateFunction(out ei);
					break;
				}
				case 4:
				{
					ei = new SQLExpressionFunction(SQLContext);
					SQLfunction(out ((SQLExpressionFunction) ei).SQLFunction);

					break;
				}
				// A scalar subquery: one token is consumed before and one after, and the subquery
				// fills the node's SubQuery field.
				case 5:
				{
					ei = new SQLExpressionSelect(SQLContext);
					Get();
					subSelectStatement(out ((SQLExpressionSelect) ei).SubQuery);
					Get();
					break;
				}
				case 6:
				{
					caseFunction(out ei);
					break;
				}
				case 7:
				{
					castFunction(out ei);
					break;
				}
				// A positional parameter stored with the "?" symbol. If a number token follows,
				// its text becomes the parameter's Name; otherwise Name is left unset.
				case 8:
				{
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter) ei).Symbol = new AstTokenSymbol(SQLContext, "?");
					if (GetWayNode().Data == 1)
					{
						Get();
						((SQLExpressionParameter) ei).Name = new
							AstTokenNumber(SQLContext, t.val);
					}
					break;
				}
				// A named parameter stored with the ":" symbol. Its name is either an identifier
				// or a number token's text.
				case 9:
				{
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter) ei).Symbol = new AstTokenSymbol(SQLContext, ":");
					switch (GetWayNode().Data)
					{
						case 0:
						{
							identifier(out ident);
							((SQLExpressionParameter) ei).Name = ident;
							break;
						}
						case 1:
						{
							Get();
							((SQLExpressionParameter) ei).Name = new
								AstTokenNumber(SQLContext, t.val);
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void constant(out SQLExpressionItem ei)
		{
			// The node is created first, and each branch appends the constant's parts to it.
			// Branches 0, 1 and 4 all keep the token text as a number; branch 5 keeps it as a
			// string; branch 3 goes through stringLiteral.
			ei = new SQLExpressionConstant(SQLContext);
			AstTokenString str;
			int nodeKind = GetWayNode().Data;
			switch (nodeKind)
			{
				case 0:
				{
					Get();
					((SQLExpressionConstant) ei).AddNumber(t.val, false, 2);
					break;
				}
				case 1:
				{
					Get();
					((SQLExpressionConstant) ei).AddNumber(t.val, false, 2);
					break;
				}
				case 2:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Null", false, 2);
					break;
				}
				case 3:
				{
					stringLiteral(out str);
					((SQLExpressionConstant) ei).Add(str);
					break;
				}
				case 4:
				{
					Get();
					((SQLExpressionConstant) ei).AddNumber(t.val, false, 2);
					break;
				}
				case 5:
				{
					Get();
					((SQLExpressionConstant) ei).AddString(t.val, false, 2);
					break;
				}
				case 6:
				{
					// A "Current" prefix followed by one register name. In each sub-branch, the
					// count of Get() calls equals the count of keywords emitted. For example,
					// branch 14 consumes five tokens and writes five spaced keywords.
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current", false, 2);
					((SQLExpressionConstant) ei).AddSpace(2);
					switch (GetWayNode().Data)
					{
						case 0:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Client_Acctng", false, 2);
							break;
						}
						case 1:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Client_ApplName", false, 2);
							break;
						}
						case 2:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Client_UserId", false, 2);
							break;
						}
						case 3:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Client_WrkStnName", false, 2);
							break;
						}
						case 4:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Date", false, 2);
							break;
						}
						case 5:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("DBPartitionNum", false, 2);
							break;
						}
						case 6:
						{
							Get();
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Default", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Transform", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Group", false, 2);
							break;
						}
						case 7:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Degree", false, 2);
							break;
						}
						case 8:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Explain", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Mode", false, 2);
							break;
						}
						case 9:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Explain", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Snapshot", false, 2);
							break;
						}
						case 10:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Federated", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Asynchrony", false, 2);
							break;
						}
						case 11:
						{
							Get();
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Implicit", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("XMLParse", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Option", false, 2);
							break;
						}
						case 12:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Isolation", false, 2);
							break;
						}
						case 13:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Lock", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Timeout", false, 2);
							break;
						}
						case 14:
						{
							Get();
							Get();
							Get();
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Maintained", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Table", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Types", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("For", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Optimization", false, 2);
							break;
						}
						case 15:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Package", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Path", false, 2);
							break;
						}
						case 16:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Path", false, 2);
							break;
						}
						case 17:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Query", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Optimization", false, 2);
							break;
						}
						case 18:
						{
							Get();
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Refresh", false, 2);
							((SQLExpressionConstant) ei).AddSpace(2);
							((SQLExpressionConstant) ei).AddKeyword("Age", false, 2);
							break;
						}
						case 19:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Schema", false, 2);
							break;
						}
						case 20:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Server", false, 2);
							break;
						}
						case 21:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("Time", false, 2);
							break;
						}
						case 22:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("TimeStamp", false, 2);
							break;
						}
						case 23:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("TimeZone", false, 2);
							break;
						}
						case 24:
						{
							Get();
							((SQLExpressionConstant) ei).AddKeyword("User", false, 2);
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					break;
				}
				case 7:
				{
					// Two tokens are consumed and rewritten as two spaced keywords. Branches 7 to
					// 10 share this shape and differ only in the second word.
					Get();
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Client", false, 2);
					((SQLExpressionConstant) ei).AddSpace(2);
					((SQLExpressionConstant) ei).AddKeyword("Acctng", false, 2);
					break;
				}
				case 8:
				{
					Get();
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Client", false, 2);
					((SQLExpressionConstant) ei).AddSpace(2);
					((SQLExpressionConstant) ei).AddKeyword("ApplName", false, 2);
					break;
				}
				case 9:
				{
					Get();
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Client", false, 2);
					((SQLExpressionConstant) ei).AddSpace(2);
					((SQLExpressionConstant) ei).AddKeyword("UserId", false, 2);
					break;
				}
				case 10:
				{
					Get();
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Client", false, 2);
					((SQLExpressionConstant) ei).AddSpace(2);
					((SQLExpressionConstant) ei).AddKeyword("WrkStnName", false, 2);
					break;
				}
				case 11:
				{
					// Branches 11 to 21 each consume one token and emit a single fixed keyword in
					// its place.
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_Date", false, 2);
					break;
				}
				case 12:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_Path", false, 2);
					break;
				}
				case 13:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_Schema", false,
						2);
					break;
				}
				case 14:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_Server", false,
						2);
					break;
				}
				case 15:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_Time", false, 2);
					break;
				}
				case 16:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_TimeStamp", false,
						2);
					break;
				}
				case 17:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_TimeZone", false,
						2);
					break;
				}
				case 18:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Current_User", false, 2);
					break;
				}
				case 19:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("Session_User", false, 2);
					break;
				}
				case 20:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("User", false, 2);
					break;
				}
				case 21:
				{
					Get();
					((SQLExpressionConstant) ei).AddKeyword("System_User", false, 2);
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void SQLAggregateFunction(out SQLExpressionItem ei)
		{
			SQLExpressionAggregate aggregate;
			SQLQualifiedName funcName;
			int nodeKind = GetWayNode().Data;
			switch (nodeKind)
			{
				case 0:
				{
					// Each of the four branches consumes one name token, and t.val becomes the
					// aggregate's function name as an identifier.
					switch (GetWayNode().Data)
					{
						case 0:
						{
							Get();
							break;
						}
						case 1:
						{
							Get();
							break;
						}
						case 2:
						{
							Get();
							break;
						}
						case 3:
						{
							Get();
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					funcName = new SQLQualifiedName(SQLContext);
					funcName.Add(new AstTokenIdentifier(SQLContext, t.val, false));
					aggregate = new SQLExpressionAggregate(SQLContext);
					ei = aggregate;
					aggregate.FuncName = funcName;
					// One token is consumed before the argument and one after it. On branch 2, the
					// prefix token is consumed and recorded as Distinct; on branch 1, the prefix
					// token is consumed and nothing is recorded; on branch 0, parsing goes
					// straight to the expression.
					Get();
					switch (GetWayNode().Data)
					{
						case 2:
						{
							Get();
							aggregate.Prefix = SQLAggregateParamPrefix.Distinct;
							expression(out aggregate.Param);
							break;
						}
						case 1:
						{
							Get();
							expression(out aggregate.Param);
							break;
						}
						case 0:
						{
							expression(out aggregate.Param);
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					Get();
					break;
				}
				case 1:
				{
					// The name token and one more token are consumed before the argument part. On
					// branch 0, a single token is consumed and Param stays unset; on branch 1, the
					// same prefix handling as above fills Param.
					Get();
					funcName = new SQLQualifiedName(SQLContext);
					funcName.Add(new AstTokenIdentifier(SQLContext, t.val,false));
					Get();
					switch (GetWayNode().Data)
					{
						case 0:
						{
							Get();
							aggregate = new SQLExpressionAggregate(SQLContext);
							ei = aggregate;
							aggregate.FuncName = funcName;
							break;
						}
						case 1:
						{
							aggregate = new SQLExpressionAggregate(SQLContext);
							ei = aggregate;
							aggregate.FuncName = funcName;
							switch (GetWayNode().Data)
							{
								case 1:
								{
									Get();
									expression(out aggregate.Param);
									break;
								}
								case 2:
								{
									Get();
									aggregate.Prefix = SQLAggregateParamPrefix.Distinct;
									expression(out aggregate.Param);
									break;
								}
								case 0:
								{
									expression(out aggregate.Param);
									break;
								}
								default:
								{
									throw new Exception("Inadmissible value.");
								}
							}
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					Get();
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void SQLfunction(out SQLFunction func)
		{
			int nodeKind = GetWayNode().Data;
			switch (nodeKind)
			{
				case 0:
				{
					func = new SQLFunction(SQLContext);

					// The function name is either a parsed database object or a builtin built from
					// fixed text. The builtin branches 1 to 7 map to Day, Hour, Microsecond,
					// Minute, Month, Second and Year.
					switch (GetWayNode().Data)

					{
						case 0:
						{
							dbObject(out func.FunctionName);
							break;
						}
						case 1:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Day");
							break;
						}
						case 2:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Hour");
							break;
						}
						case 3:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Microsecond");
							break;
						}
						case 4:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Minute");
							break;
						}
						case 5:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Month");
							break;
						}
						case 6:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Second");
							break;
						}
						case 7:
						{
							Get();
							func.FunctionName = new SQLDatabaseObject(SQLContext);
							func.FunctionName.AddBuiltin("Year");
							break;
						}
						default:
						{
							throw new Exception("Inadmissible value.");
						}
					}
					// One token is consumed before the parameter list and one after it. The list
					// itself comes from functionParametersList.
					Get();

					functionParametersList(out func.FunctionParameters);
					Get();

					break;
				}
				case 1:
				{
					// Two tokens are consumed before the first argument. The parameter list then
					// gets two or three expressions, each separated by one consumed token, and a
					// final token is taken after the last one.
					Get();
					Get();
					SQLExpressionItem e;
					expression(out e);

					func = new SQLFunctionSubString(SQLContext);
					func.FunctionParameters = new AstNodeWithList(SQLContext);
					func.FunctionParameters.Add(e);


					Get();
					expression(out e);
					func.FunctionParameters.Add(e);

					if (GetWayNode().Data == 1)
					{
						Get();
						expression(out e);
						func.FunctionParameters.Add(e);
					}
					Get();
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
		}
		public void caseFunction(out SQLExpressionItem ei)
		{
			SQLExpressionCaseFunction caseExpr = new
				SQLExpressionCaseFunction(SQLContext);
			ei = caseExpr;
			// One leading token is consumed. On branch 0, an operand comes first and each item's
			// Test is a plain expression; on branch 1, there is no operand and each Test is a full
			// logical condition. Both forms require at least one item, and each item consumes one
			// token before its Test and one before its Result.
			Get();
			SQLCaseFunctionItem item;
			switch (GetWayNode().Data)
			{
				case 0:
				{
					expression(out caseExpr.Value);
					item = new SQLCaseFunctionItem(SQLContext);
					caseExpr.Add(item);
					Get();
					expression(out item.Test);
					Get();
					expression(out item.Result);
					while (GetWayNode().Data == 1)
					{
						item = new SQLCaseFunctionItem(SQLContext);
						caseExpr.Add(item);
						Get();
						expression(out item.Test);
						Get();
						expression(out item.Result);
					}
					break;
				}
				case 1:
				{
					item = new SQLCaseFunctionItem(SQLContext);
					caseExpr.Add(item);
					Get();
					expressionLogical(out item.Test);
					Get();
					expression(out item.Result);
					while (GetWayNode().Data == 1)
					{
						item = new SQLCaseFunctionItem(SQLContext);
						caseExpr.Add(item);
						Get();
						expressionLogical(out item.Test);
						Get();
						expression(out item.Result);
					}
					break;
				}
				default:
				{
					throw new Exception("Inadmissible value.");
				}
			}
			// The else part is optional and fills ElseExpression. The final Get() consumes the
			// closing token in either case.
			if (GetWayNode().Data == 1)
			{
				Get();
				expression(out caseExpr.ElseExpression);
			}
			Get();
		}
		public void castFunction(out SQLExpressionItem ei)
		{
			SQLExpressionCast cast = new SQLExpressionCast(SQLContext);
			ei = cast;
			// Four tokens frame the cast: two before the operand, one between the operand and the
			// target type, and one after the type.
			Get();
			Get();
			expression(out cast.LExpression);
			Get();
			this.SQLType(out cast.CastToType);
			Get();
		}
		public void SQLTypeUser(out SQLType t)
		{
			t = new SQLTypeUser(SQLContext);
			qualifiedName(out ((SQLTypeUser) t).TypeName);
		}
		/// <summary>
		/// Names are stored last-first. Reading a.b.c inserts a, then b at index 0, then c at index
		/// 0, giving the list [c, b, a]. Each loop pass consumes one separator token after its
		/// identifier, and the final identifier is always required.
		/// </summary>
		public void qualifiedName(out SQLQualifiedName qn)
		{
			qn = new SQLQualifiedName(SQLContext);
			AstTokenIdentifier ident;
			while (GetWayNode().Data == 1)
			{
				identifier(out ident);
				Get();
				qn.Insert(0, ident);
			}
			identifier(out ident);
			qn.Insert(0, ident);
		}
	}
}
