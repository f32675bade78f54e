/*
 * Recursive-descent routines that turn a stream of Oracle SQL tokens into a tree of SQL expression
 * objects, with each routine filling an out parameter with the node it built. Every choice is made
 * by reading GetWayNode().Data: 0, 1 and higher numbers pick an alternative, and a loop or
 * optional test checks for 1 to see whether another repetition or the optional part follows. Get()
 * consumes the matched token, and token text is read from t.val right after it. Precedence runs
 * downward from AND to NOT to single conditions and predicates, then from additive to
 * multiplicative to unary operators and finally to terms. expressionLogical and expression are
 * entry points declared elsewhere in the partial class. Every node is constructed with the shared
 * SQLContext, and each routine must start at the first token of its construct because it also
 * consumes its own keywords and closing punctuation.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// This class is internal class intended for high level query parsing as
	/// expression.
	/// </summary>
	partial class OracleParser : BaseParser
	{
		#region Routines
		public void expressionAnd(out SQLExpressionItem ei)
		{
			// The And node is created only when a second operand appears. A lone operand is
			// therefore returned unwrapped, and a AND b AND c yields one flat And node with three
			// items rather than nested pairs.
			SQLExpressionAnd a = null;
			expressionNot(out ei);
			// Data 1 means another AND follows. On the first pass the operand parsed so far is
			// moved into the new node before the right operand is added.
			while(GetWayNode().Data==1)
			{
				Get();
				if(a==null)
				{
					a = new SQLExpressionAnd(SQLContext);
					a.Add(ei);
				}
				expressionNot(out ei);
				a.Add(ei);
			}
			if(a!=null) ei = a;
		}

		/// <summary>
		/// NOT is parsed by recursion before it wraps its operand, so NOT NOT x gives two nested
		/// Not nodes around x. Any other branch falls through to a single logical term.
		/// </summary>
		public void expressionNot(out SQLExpressionItem ei)
		{
			switch(GetWayNode().Data)
			{
				case 0: //"not"
				Get();
				expressionNot(out ei);
				ei = new SQLExpressionNot(SQLContext, ei);
				break;
				case 1:
				expressionLogicalTerm(out ei);
				break;
				default:  throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Parses one condition. It is either a bracketed logical expression, a predicate applied
		/// to a left operand, or EXISTS with a subquery.
		/// </summary>
		public void expressionLogicalTerm(out SQLExpressionItem ei)
		{
			switch(GetWayNode().Data)
			{
				case 0: //"("
				Get();
				expressionLogical(out ei);
				// Consumes the closing bracket. The Brackets node keeps the explicit grouping in
				// the tree.
				Get();
				ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
				case 1:

				switch(GetWayNode().Data)
				{
					// In the Epsilon branch the left operand stays null, so the predicate built
					// below has a null left side.
					case 0: //Epsilon
					#region Epsilon
					ei = null;
					#endregion
					break;
					case 1:
					expression(out ei);
					break;
					default: throw new Exception("Inadmissible value.");
				}
				#region ei = Ei
				// Shared by the IS and IN branches, which read an optional NOT before their
				// keyword and apply it once the node exists.
				bool not = false;
				switch(GetWayNode().Data)
				{
					case 0: // = True|False
					#region = True|False
					{
						Get();
						// = TRUE and = FALSE are stored as an ordinary binary '=' whose right side
						// is a keyword constant.
						SQLOperator so = new SQLOperator(SQLContext, "=");
						SQLExpressionConstant ec = new SQLExpressionConstant(SQLContext);
						switch(GetWayNode().Data)
						{
							case 0: //'True'
								Get();
								ec.AddKeyword("True", false, Indent.Row);
								break;
							case 1: //'False'
								Get();
								ec.AddKeyword("False", false, Indent.Row);
								break;
							default: throw new Exception("Inadmissible value.");
						}
						ei = new SQLExpressionOperatorBinary(SQLContext, ei, so, ec);
					}
					#endregion
					break;
					case 1:
					// The operator is read first. Data 0 then takes a plain right expression, and
					// Data 1 takes an ALL/SOME/ANY comparison with a subquery.
					comparisonOperator(out SQLOperator o);
					switch(GetWayNode().Data)
					{
						case 0:
						// The binary node is created before its right side, so expression() can
						// fill RExpression in place through the out argument.
						ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
						expression(out (ei as SQLExpressionOperatorBinary).RExpression);
						break;
						case 1:
						expressionCompWithSet(ei, o, out ei);
						break;
						default: throw new Exception("Inadmissible value.");
					}
					break;
					case 2:
					// Consumes IS, an optional NOT, then NULL. HaveNot records the NOT, so IS NOT
					// NULL keeps the same node type.
					Get();
					if(GetWayNode().Data == 1)
					{
						Get();
						not = true;
					}
					Get();
					ei = new SQLExpressionIsNull(SQLContext, ei);
					(ei as SQLExpressionIs).HaveNot = not;
					break;
					case 3:
					// The node wraps the left operand before NOT and LIKE are read. The pattern
					// goes into Like, and an optional ESCAPE expression goes into Escape, which
					// stays unset otherwise.
					SQLExpressionLikeTemplate le = new SQLExpressionLikeTemplate(SQLContext, ei);
					ei = le;
					if(GetWayNode().Data == 1)
					{
						Get();
						le.HaveNot = true;
					}
					Get();
					le.LikeOperator = "Like";
					expression(out le.Like);
					if(GetWayNode().Data == 1)
					{
						Get();
						expression(out le.Escape);
					}
					break;
					case 4:
					// Consumes an optional NOT, BETWEEN, the Min expression, AND, then the Max
					// expression. For example, x BETWEEN 1 AND 10 gives Min 1 and Max 10.
					SQLExpressionBetween sw = new SQLExpressionBetween(SQLContext, ei);
					sw.LExpression = ei;
					ei = sw;
					if(GetWayNode().Data == 1)
					{
						Get();
						sw.HaveNot = true;
					}
					Get();
					expression(out sw.Min);
					Get();
					expression(out sw.Max);
					break;
					case 5: // in
					// Consumes an optional NOT, then IN and the opening bracket, before choosing
					// between a subquery and a value list. The final Get() takes the closing
					// bracket.
					if(GetWayNode().Data == 1)
					{
						Get();
						not = true;
					}
					Get();
					Get();
					SQLExpressionIn si = null;
					switch(GetWayNode().Data)
					{
						case 0:
						si = new SQLExpressionInSubQuery(SQLContext, ei);
						subSelectStatement(out (si as SQLExpressionInSubQuery).SubQuery);
						break;
						case 1:
						si = new SQLExpressionInSet(SQLContext, ei);
						expressionsList(out (si as SQLExpressionInSet).SetItems);
						break;
						default:  throw new Exception("Inadmissible value.");
					}
					// not was read before the concrete IN node existed, so it is copied onto
					// whichever form was built.
					si.HaveNot = not;
					ei = si;
					Get();
					break;
					default: throw new Exception("Inadmissible value.");
				}
				#endregion
				break;
				case 2:
				// For EXISTS, consumes the keyword and the opening bracket, parses the subquery
				// into the node, then consumes the closing bracket.
				Get();
				Get();
				ei = new SQLExpressionExists(SQLContext);
				subSelectStatement(out (ei as SQLExpressionExists).SubQuery);
				Get();
				break;
				default:  throw new Exception("Inadmissible value.");
			}
		}

		public void comparisonOperator(out SQLOperator o)
		{
			// Each case only consumes the operator token. The text of that token becomes the
			// operator, so <> and != stay distinct in the tree.
			switch(GetWayNode().Data)
			{
				case 0: Get(); break; // =
				case 1: Get(); break; // <
				case 2: Get(); break; // >
				case 3: Get(); break; // <=
				case 4: Get(); break; // >=
				case 5: Get(); break; // <>
				case 6: Get(); break; // !=
				case 7: Get(); break; // ^=
				case 8: Get(); break; // ~=
				default:  throw new Exception("Inadmissible value.");
			}
			o = new SQLOperator(SQLContext, t.val);
		}

		public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
		{
			// The comparison kind defaults to All and is overwritten by the matched ALL, SOME or
			// ANY keyword.
			SQLCompareWithSet sqlCompareWithSet = SQLCompareWithSet.All;
			switch(GetWayNode().Data)
			{
				case 0: //all
				Get();
				sqlCompareWithSet = SQLCompareWithSet.All;
				break;
				case 1: //some
				Get();
				sqlCompareWithSet = SQLCompareWithSet.Some;
				break;
				case 2: //any
				Get();
				sqlCompareWithSet = SQLCompareWithSet.Any;
				break;
				default: throw new Exception("Inadmissible value.");
			}
			// Opening bracket of the subquery. The closing bracket is consumed after the subquery
			// is parsed, and only then is CompareType set on the node.
			Get();
			ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
			subSelectStatement(out (ei as SQLExpressionCompWithSubQuery).SubQuery);
			Get();
			(ei as SQLExpressionCompWithSet).CompareType = sqlCompareWithSet;
		}

		public void expressionAdd(out SQLExpressionItem ei)
		{
			// Left-associative: each pass wraps the tree built so far as the left side, so a - b +
			// c becomes ((a - b) + c).
			expressionFactor(out ei);
			while(GetWayNode().Data==1)
			{
				switch(GetWayNode().Data)
				{
					case 0: Get(); break; // +
					case 1: Get(); break; // –
					case 2: Get(); break;
					default:  throw new Exception("Inadmissible value.");
				}
				// The operator text comes from the token just consumed.
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionFactor(out (ei as SQLExpressionOperatorBinary).RExpression);
			}
		}

		public void expressionFactor(out SQLExpressionItem ei)
		{
			// Left-associative in the same way, so a * b / c becomes ((a * b) / c). Unary operands
			// bind tighter than these operators.
			expressionUnary(out ei);
			while(GetWayNode().Data==1)
			{
				switch(GetWayNode().Data)
				{
					case 0: Get(); break; // *
					case 1: Get(); break; // "/"
					default:  throw new Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionUnary(out (ei as SQLExpressionOperatorBinary).RExpression);
			}
		}

		public void expressionUnary(out SQLExpressionItem ei)
		{
			// Prefix signs recurse, so - - x yields two nested prefix nodes. The sign text comes
			// from the consumed token.
			switch(GetWayNode().Data)
			{
				case 0:
				switch(GetWayNode().Data)
				{
					case 0: Get(); break; // +
					case 1: Get(); break; // –
					default:  throw new Exception("Inadmissible value.");
				}
				ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
				expressionUnary(out (ei as SQLExpressionExpressionItem).LExpression);
				break;
				case 1:
				expressionTerm(out ei);
				break;
				default:  throw new Exception("Inadmissible value.");
			}
		}

		public void expressionTerm(out SQLExpressionItem ei)
		{
			// Dispatches on the kind of term. Brackets, subqueries, CASE, CAST, SUBSTRING,
			// EXTRACT, parameters and PRIOR each have their own branch.
			switch(GetWayNode().Data)
			{
				case 0:
				Get();
				expression(out ei);
				Get();
				// The Brackets node keeps the explicit grouping of an arithmetic expression.
				ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
				case 1:
				constant(out ei);
				break;
				case 2:
				ei = new SQLExpressionColumn(SQLContext);
				dbColumn(out (ei as SQLExpressionColumn).Column);
				break;
				case 3:
				SQLFunction(out ei);
				break;
				case 4:
				// A scalar subquery consumes its opening bracket before the subquery and its
				// closing bracket after it.
				ei = new SQLExpressionSelect(SQLContext);
				Get();
				subSelectStatement(out (ei as SQLExpressionSelect).SubQuery);
				Get();
				break;
				case 5:
				analyticExpression(out ei);
				break;
				case 6:
				this.caseFunction(out ei);
				break;
				case 7:
				this.castFunction(out ei);
				break;
				case 8:
				this.substringFunction(out ei);
				break;
				case 9:
				Get();
				ei = new SQLExpressionParameter(SQLContext);
				(ei as SQLExpressionParameter).Symbol = new AstTokenSymbol(SQLContext, "?");
				// The parameter name is the token text after its first character, so a token :p1
				// gives Name p1. The symbol node separately records which marker was used.
				if(t.val.Length > 0)
					(ei as SQLExpressionParameter).Name = new AstToken(SQLContext, t.val.Substring(1, t.val.Length-1));
				break;
				case 10:
				Get();
				ei = new SQLExpressionParameter(SQLContext);
				(ei as SQLExpressionParameter).Symbol = new AstTokenSymbol(SQLContext, ":");
				if(t.val.Length > 0)
					(ei as SQLExpressionParameter).Name = new AstToken(SQLContext, t.val.Substring(1, t.val.Length-1));
				break;
				case 11:
				Get();
				ei = new SQLExpressionParameter(SQLContext);
				(ei as SQLExpressionParameter).Symbol = new AstTokenSymbol(SQLContext, "&");
				if(t.val.Length > 0)
					(ei as SQLExpressionParameter).Name = new AstToken(SQLContext, t.val.Substring(1, t.val.Length-1));
				break;
				case 12: //prior
				// PRIOR is kept as a flat node list holding the builtin word, a space and the
				// expression that follows.
				Get();
				ei = new SQLExpressionNodeList(SQLContext);
				AstNodeWithList l = new AstNodeWithList(SQLContext);
				(ei as SQLExpressionNodeList).Items = l;
				l.AddBuiltin("Prior");
				l.AddSpace();
				SQLExpressionItem eiE;
				expression(out eiE);
				l.Add(eiE);
				break;
				case 13:
					extractExpression(out ei);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void constant(out SQLExpressionItem ei)
		{
			// One constant node is created up front, and each branch appends a single number,
			// keyword, string or builtin to it.
			ei = new SQLExpressionConstant(SQLContext);
			switch(GetWayNode().Data)
			{
				case 0: // 0
				Get();
				(ei as SQLExpressionConstant).AddNumber(t.val, false, Indent.Row);
				break;
				case 1: // Num
				Get();
				(ei as SQLExpressionConstant).AddNumber(t.val, false, Indent.Row);
				break;
				case 2: // null
				Get();
				(ei as SQLExpressionConstant).AddKeyword("Null", false, Indent.Row);
				break;
				case 3: // stringLiteral
				AstTokenString a;
				stringLiteral(out a);
				(ei as SQLExpressionConstant).Add(a);
				break;
				case 4: // true
				Get();
				(ei as SQLExpressionConstant).AddNumber(t.val, false, Indent.Row);
				break;
				case 5: // false
				Get();
				(ei as SQLExpressionConstant).AddString(t.val, false, Indent.Row);
				break;
				case 6: // intervalLiteral(ei)
				// Interval literals fill the same constant node through intervalLiteral instead of
				// from a single token.
				intervalLiteral(ei as SQLExpressionConstant);
				break;
				case 7: // Q_SysDate
				Get();
				(ei as SQLExpressionConstant).AddKeyword("SysDate", false, Indent.Row);
				break;
				case 8: //Q_UId
				Get();
				(ei as SQLExpressionConstant).AddKeyword("UId", false, Indent.Row);
				break;
				case 9: //Q_User
				Get();
				(ei as SQLExpressionConstant).AddKeyword("User", false, Indent.Row);
				break;
				case 10: //Q_RowId
				Get();
				(ei as SQLExpressionConstant).AddKeyword("RowId", false, Indent.Row);
				break;
				case 11: //Q_Level
				Get();
				(ei as SQLExpressionConstant).AddBuiltin("Level");
				break;
				default: throw new Exception("Inadmissible value.");
			}
		}

		public void SQLFunction(out SQLExpressionItem ei)
		{
			// The name is read either as a built-in function name or as a qualified name.
			SQLQualifiedName qn;
			switch(GetWayNode().Data)
			{
				case 0: // buildinId
				builtInFunctionName(out qn);
				break;
				case 1: // qualifiedName
				qualifiedName(out qn);
				break;
				default: throw new Exception("Inadmissible value.");
			}
			// Consumes the opening bracket after the name.
			Get();
			SQLExpressionList l;
			// Defaults to All, so a call written without a prefix is recorded as ALL.
			SQLAggregateParamPrefix p = SQLAggregateParamPrefix.All;
			switch(GetWayNode().Data)
			{
				case 0: // )
				// An empty argument list always produces an aggregate node without parameters,
				// whatever the name is.
				Get();
				ei = new SQLExpressionAggregate(SQLContext);
				(ei as SQLExpressionAggregate).Name = qn;
				break;
				case 1: // functionParametersList
				if(GetWayNode().Data == 1) // '(' 'distinct' | '(' 'all'
				{
					// A leading ALL is consumed without changing p. DISTINCT sets p to Distinct.
					switch(GetWayNode().Data)
					{
						case 0: // ( all
						Get();
						break;
						case 1: // ( distinct
						Get();//distinct
						p = SQLAggregateParamPrefix.Distinct;
						break;
						default: throw new Exception("Inadmissible value.");
					}
				}
				functionParametersList(out l);
				// The name decides the node type. A name that SQLContext knows as a plain,
				// prefixed or custom aggregate becomes an aggregate that keeps the prefix and
				// parameters. Any other name becomes a function, and the prefix is dropped.
				if(SQLContext.IsNameOfPrefixedAggregate(qn) || SQLContext.IsNameOfAggregate(qn) || SQLContext.IsNameOfCustomAggregate(qn))
				{
					ei = new SQLExpressionAggregate(SQLContext);
					(ei as SQLExpressionAggregate).Name = qn;
					// The stored name is normalized through the context after it is assigned.
					SQLContext.AggregateNormalize((ei as SQLExpressionAggregate).Name);
					(ei as SQLExpressionAggregate).Prefix = p;
					(ei as SQLExpressionAggregate).Params = l;
				}
				else
				{
					ei = new SQLExpressionFunction(SQLContext);
					(ei as SQLExpressionFunction).Name = qn;
					(ei as SQLExpressionFunction).Params = l;
				}
				break;
				default:  throw new Exception("Inadmissible value.");
			}
			Get();//")"
		}

		public void analyticExpression(out SQLExpressionItem ei)
		{
			// Keeps an analytic call as a flat list, in output order, of the function node and
			// literal keywords, symbols and spaces, rather than as a typed node.
			ei = new SQLExpressionNodeList(SQLContext);
			AstNodeWithList l = new AstNodeWithList(SQLContext);
			(ei as SQLExpressionNodeList).Items = l;
			SQLExpressionItem e;
			SQLFunction(out e);
			l.Add(e);
			l.AddSpace(Indent.Row);
			// Consumes OVER, then the opening bracket. The matching keyword and symbol are
			// appended after each Get().
			Get();
			l.AddKeyword("Over", false, Indent.Row);
			l.AddSpace(Indent.Row);
			Get();
			l.AddSymbol("(", false, 2);//open bracket
			SQLOrderByClause o;
			// Records whether PARTITION BY was written. A separating space is added before ORDER
			// BY only in that case.
			bool querryPartitionPresented = false;
			if(GetWayNode().Data == 1)
			{
				Get();
				querryPartitionPresented = true;
				l.AddKeyword("Partition", false, Indent.Row);
				l.AddSpace(Indent.Row);
				Get();
				l.AddKeyword("By", false, Indent.Row);
				l.AddSpace(Indent.Row);
				expression(out e);
				l.Add(e);
				// Each further partition expression is parsed first, and then a comma and a space
				// are appended ahead of it. The list therefore reads a, b in source order.
				while(GetWayNode().Data == 1)
				{
					Get();
					expression(out e);
					l.AddSymbol(",", false, Indent.Row);
					l.AddSpace(Indent.Row);
					l.Add(e);
				}
			}
			if(GetWayNode().Data == 1)
			{
				if(querryPartitionPresented)
					l.AddSpace(Indent.Row);
				orderByClause(out o);
				// The Order and By keywords are appended only after orderByClause returns, yet
				// they still come before the clause in the list.
				l.AddKeyword("Order", false, Indent.Row);
				l.AddKeyword("By", true, Indent.Row);
				l.AddSpace(Indent.Row);
				l.Add(o);
				if(GetWayNode().Data == 1)
				{
					l.AddSpace(Indent.Row);
					// The window is ROWS or RANGE, followed by either BETWEEN bound AND bound or a
					// single bound.
					switch(GetWayNode().Data)
					{
						case 0:
							Get();
							l.AddKeyword("Rows", false, Indent.Row);
							break;
						case 1:
							Get();
							l.AddKeyword("Range", false, Indent.Row);
							break;
						default:  throw new Exception("Inadmissible value.");
					}
					l.AddSpace(Indent.Row);
					AstNodeWithList wi;
					switch(GetWayNode().Data)
					{
						case 0:
							// The Get() before each windowingItem consumes BETWEEN and AND
							// respectively.
							Get(); windowingItem(out wi);
							l.AddKeyword("Between", false, Indent.Row);
							l.AddSpace(Indent.Row);
							l.Add(wi);
							Get(); windowingItem(out wi);
							l.AddKeyword("And", true, Indent.Row);
							l.AddSpace(Indent.Row);
							l.Add(wi);
							break;
						case 1:
							windowingItem(out wi);
							l.Add(wi);
							break;
						default:  throw new Exception("Inadmissible value.");
					}
				}
			}
			// Closes the OVER bracket.
			Get();
			l.AddSymbol(")", false, 2);//close bracket
		}

		public void caseFunction(out SQLExpressionItem ei)
		{
			// Handles both CASE forms. With a case value, each WHEN test is a plain expression
			// compared to that value. In the searched form, each WHEN test is a logical condition.
			// Each item is added to the node before its Test and Result are parsed into it.
			SQLExpressionCaseFunction caseFunc = new SQLExpressionCaseFunction(SQLContext);
			ei = caseFunc;
			Get(); //case
			SQLCaseFunctionItem item;
			switch(GetWayNode().Data)
			{
				case 0: // case LB1
				// The case value is parsed first. The Get() after it consumes the first WHEN.
				expression(out caseFunc.Value);
				item = new SQLCaseFunctionItem(SQLContext);
				caseFunc.Add(item);
				Get(); 
				expression(out item.Test);
				Get(); //then
				expression(out item.Result);
				while(GetWayNode().Data == 1)
				{
					item = new SQLCaseFunctionItem(SQLContext);
					caseFunc.Add(item);
					Get(); //when
					expression(out item.Test);
					Get(); //then
					expression(out item.Result);
				}
				break;
				case 1://case LB2
				item = new SQLCaseFunctionItem(SQLContext);
				caseFunc.Add(item);
				Get(); //when
				expressionLogical(out item.Test);
				Get(); //then
				expression(out item.Result);
				while(GetWayNode().Data == 1)
				{
					item = new SQLCaseFunctionItem(SQLContext);
					caseFunc.Add(item);
					Get(); //when
					expressionLogical(out item.Test);
					Get(); //then
					expression(out item.Result);
				}
				break;
				default: throw new Exception("Inadmissible value.");
			}
			// ELSE is optional, and ElseExpression stays unset without it. The final Get()
			// consumes END.
			if(GetWayNode().Data == 1)
			{
				Get(); //else
				expression(out caseFunc.ElseExpression);
			}
			Get(); //end
		}

		public void castFunction(out SQLExpressionItem ei)
		{
			// CAST(expr AS type) fills LExpression and then CastToType, consuming the keyword and
			// punctuation around them.
			SQLExpressionCast cast = new SQLExpressionCast(SQLContext);
			ei = cast;
			Get(); //cast
			Get(); //(
			expression(out cast.LExpression);
			Get(); //as
			SQLType(out cast.CastToType);
			Get(); //)
		}

		public void substringFunction(out SQLExpressionItem ei)
		{
			// SUBSTRING(s FROM start [FOR length]) becomes a substring function node with two or
			// three parameters, in that order.
			Get(); //substring
			Get(); //(
			SQLExpressionItem e;
			expression(out e);
			ei = new SQLExpressionFunctionSubString(SQLContext);
			(ei as SQLExpressionFunctionSubString).Params = new SQLExpressionList(SQLContext);
			(ei as SQLExpressionFunctionSubString).Params.Add(e);
			Get(); //from
			expression(out e);
			(ei as SQLExpressionFunctionSubString).Params.Add(e);
			if(GetWayNode().Data == 1) //for
			{
				Get(); //for
				expression(out e);
				(ei as SQLExpressionFunctionSubString).Params.Add(e);
			}
			Get(); //)
		}

		public void extractExpression(out SQLExpressionItem ei)
		{
			AstNodeWithList an;
			// EXTRACT(field FROM expr) is kept as a node list: builtin, bracket, field keyword,
			// space, From, space, expression and bracket.
			ei = new SQLExpressionNodeList(SQLContext);
			(ei as SQLExpressionNodeList).Items = an = new AstNodeWithList(SQLContext);

			Get(); //extract
			an.AddBuiltin("Extract");
			Get(); //(
			an.AddSymbol("(");

			AstTokenKeyword kw;
			extractField(out kw);
			an.Add(kw);
			an.AddSpace();

			Get(); //from
			an.AddKeyword("From");
			an.AddSpace();

			SQLExpressionItem e;
			expression(out e);
			an.Add(e);

			Get(); //)
			an.AddSymbol(")");
		}

		public void extractField(out AstTokenKeyword kw)
		{
			// Both branches return a keyword token whose spelling is fixed by the code rather than
			// taken from the input.
			switch(GetWayNode().Data)
			{
				case 0:
					datetimeField(out kw);
					break;
				case 1:
					timeZoneField(out kw);
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}

		public void datetimeField(out AstTokenKeyword kw)
		{
			// SECOND is handled here, separately from the other fields, because interval start
			// fields use nonSecondDatetimeField and never accept it.
			switch(GetWayNode().Data)
			{
				case 0:
				nonSecondDatetimeField(out kw);
					break;
				case 1://second
					Get();
					kw = new AstTokenKeyword(SQLContext, "Second");
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}

		public void timeZoneField(out AstTokenKeyword kw)
		{
			switch(GetWayNode().Data)
			{
				case 0://timezone_hour
					Get();
					kw = new AstTokenKeyword(SQLContext, "TimeZone_Hour");
					break;
				case 1://timezone_minute
					Get();
					kw = new AstTokenKeyword(SQLContext, "TimeZone_Minute");
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}

		public void nonSecondDatetimeField(out AstTokenKeyword kw)
		{
			// Shared by EXTRACT and the interval type routines. It excludes SECOND.
			switch(GetWayNode().Data)
			{
				case 0://year
					Get();
					kw = new AstTokenKeyword(SQLContext, "Year");
					break;
				case 1://month
					Get();
					kw = new AstTokenKeyword(SQLContext, "Month");
					break;
				case 2://day
					Get();
					kw = new AstTokenKeyword(SQLContext, "Day");
					break;
				case 3://hour
					Get();
					kw = new AstTokenKeyword(SQLContext, "Hour");
					break;
				case 4://minute
					Get();
					kw = new AstTokenKeyword(SQLContext, "Minute");
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}

		//Windowing
		public void windowingItem(out AstNodeWithList wi)
		{
			// Builds one window bound: CURRENT ROW, or UNBOUNDED or an offset expression followed
			// by PRECEDING or FOLLOWING. For example, 2 PRECEDING gives the expression, a space
			// and Preceding.
			wi = new AstNodeWithList(SQLContext);
			SQLExpressionItem e;
			switch(GetWayNode().Data)
			{
				case 0:
					Get();//current
					Get();//row
					wi.AddKeyword("Current", false, Indent.Row);
					wi.AddSpace(Indent.Row);
					wi.AddKeyword("Row", false, Indent.Row);
					break;
				case 1:
					switch(GetWayNode().Data)
					{
						case 0:
							Get();//unbounded
							wi.AddKeyword("Unbounded", false, Indent.Row);
							break;
						case 1:
							expression(out e);
							wi.Add(e);
							break;
						default:  throw new Exception("Inadmissible value.");
					}
					wi.AddSpace(Indent.Row);
					switch(GetWayNode().Data)
					{
						case 0:
							Get(); //preceding
							wi.AddKeyword("Preceding", false, Indent.Row);
							break;
						case 1:
							Get(); //following
							wi.AddKeyword("Following", false, Indent.Row);
							break;
						default:  throw new Exception("Inadmissible value.");
					}
					break;
				default:  throw new Exception("Inadmissible value.");
			}
		}

		public void SQLTypeUser(out SQLType t)
		{
			// A user-defined type consists only of its qualified name.
			t = new SQLTypeUser(SQLContext);
			qualifiedName(out (t as SQLTypeUser).TypeName);
		}

		public void qualifiedName(out SQLQualifiedName qn)
		{
			// Each part before a dot is read, the dot is consumed, and the part is inserted at
			// index 0; the final part is inserted the same way. For a.b.c the list goes [a], then
			// [b, a], then [c, b, a].
			qn = new SQLQualifiedName(SQLContext);
			AstTokenIdentifier i;
			while(GetWayNode().Data==1) // 'dot'
			{
				identifier(out i);
				Get();
				qn.Insert(0, i);
			}
			identifier(out i);
			qn.Insert(0, i);
		}

		public void SQLType(out SQLType st)
		{
			SQLTypeStandard t;
			AstNodeWithList l;
			// Data 0 is a user type. Data 1 is a built-in type whose keywords, numbers and symbols
			// are collected into a token list on a SQLTypeStandard, with keyword spellings fixed
			// by the code.
			switch(GetWayNode().Data)
			{
				case 0://UserType
				this.SQLTypeUser(out st);
					break;
				case 1://Varchar2
					t = new SQLTypeStandard(SQLContext);
					l = new AstNodeWithList(SQLContext);
					t.Tokens = l;
					st = t;
					
					switch(GetWayNode().Data)
					{
						case 0://'varchar2 '('Quid ('byte'|'char'| Epsilon )')'
							// VARCHAR2 consumes the keyword, the bracket and the size, and the
							// size text comes from the last consumed token. An optional BYTE or
							// CHAR follows before the closing bracket.
							Get();
							l.AddKeyword("VarChar2");
							Get();
							Get();
							l.AddSymbol("(");
							l.AddNumber(this.t.val);
							if(GetWayNode().Data == 1)
							{
								switch(GetWayNode().Data)
								{
									case 0://'byte'
										Get();
										l.AddSpace();
										l.AddKeyword("Byte");
										break;
									case 1://'char'
										Get();
										l.AddSpace();
										l.AddKeyword("Char");
										break;
									default:
										throw new Exception("Inadmissible value.");
								}
							}
							Get();
							l.AddSymbol(")");
							break;
						case 1:
							// NVARCHAR2 always takes a size. The keyword, bracket and size are all
							// consumed before anything is appended.
							Get();
							Get();
							//'nvarchar2'|'nvarchar2' '('Quid ')'
							Get();
							l.AddKeyword("NVarChar2");
							l.AddSymbol("(");
							l.AddNumber(this.t.val);
							Get();
							l.AddSymbol(")");
							break;
						case 2:
							// NUMBER takes optional precision and scale, so NUMBER(10,2) gives
							// Number ( 10 , 2 ). The closing symbol is appended before its token
							// is consumed.
							Get();
							l.AddKeyword("Number");
							if(GetWayNode().Data == 1)
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								if(GetWayNode().Data == 1)
								{
									Get();
									Get();
									l.AddSymbol(",");
									l.AddNumber(this.t.val);
								}
								l.AddSymbol(")");
								Get();
							}
							break;
						case 3:
							Get();
							l.AddKeyword("Long");
							break;
						case 4:
							Get();
							l.AddKeyword("Binary_Float");
							break;
						case 5://binary double
							Get();
							l.AddKeyword("Binary_Double");
							break;
						case 6:
							// RAW requires a size in brackets.
							Get();
							Get();
							Get();
							l.AddKeyword("Raw");
							l.AddSymbol("(");
							l.AddNumber(this.t.val);
							
							Get();
							l.AddSymbol(")");
							break;
						case 7:
							Get();
							l.AddKeyword("Long_Raw");
							break;
						case 8:
							//cell address
							Get();
							l.AddKeyword("RowId");
							break;
						case 9:
							// UROWID takes an optional bracketed size.
							Get();
							l.AddKeyword("URowId");
							if(GetWayNode().Data == 1) // '(' Quid ')'
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								Get();
								l.AddSymbol(")");
							}
							break;
						case 10:
							// CHAR works like VARCHAR2, except that the whole bracketed part,
							// including BYTE or CHAR, is optional.
							Get();
							l.AddKeyword("Char");
							if(GetWayNode().Data == 1) // '(' Quid ('byte'|'char'| Epsilon )')'
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								if(GetWayNode().Data == 1)
									switch(GetWayNode().Data)
									{
										case 0://'byte'
											Get();
											l.AddSpace();
											l.AddKeyword("Byte");
											break;
										case 1://'char'
											Get();
											l.AddSpace();
											l.AddKeyword("Char");
											break;
										default:
											throw new Exception("Inadmissible value.");
									}
								Get();
								l.AddSymbol(")");
							}
							break;
						case 11:
							Get();
							l.AddKeyword("NChar");
							//'nchar'|'nchar' '('Quid ')'
							if(GetWayNode().Data == 1)
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								Get();
								l.AddSymbol(")");
							}
							break;
						case 12:
							Get();
							l.AddKeyword("CLOB");
							break;
						case 13:
							Get();
							l.AddKeyword("NCLOB");
							break;
						case 14:
							Get();
							l.AddKeyword("BLOB");
							break;
						case 15:
							Get();
							l.AddKeyword("BFile");
							break;
						case 16:
							// These names take no size. DOUBLE PRECISION consumes two tokens.
							switch(GetWayNode().Data)
							{
								case 0:
									Get();
									l.AddKeyword("Int");
									break;
								case 1:
									Get();
									l.AddKeyword("Integer");
									break;
								case 2:
									Get();
									l.AddKeyword("SmallInt");
									break;
								case 3:
									Get();
									l.AddKeyword("Real");
									break;
								case 4:
									Get();
									Get();
									l.AddKeyword("Double");
									l.AddKeyword("Precision", true, Indent.Row);
									break;
								case 5:
									Get();
									l.AddKeyword("Date");
									break;
								default: throw new Exception("Inadmissible value.");
							}
							break;
						case 17:
							// Character and bit type spellings, each followed by the optional
							// bracketed size that is checked after this switch.
							switch(GetWayNode().Data)
							{
								case 0:
									// NATIONAL is optional before CHARACTER, and VARYING is
									// optional after it.
									if(GetWayNode().Data == 1)
									{
										Get();
										l.AddKeyword("National");
										l.AddSpace(Indent.Row);
									}
									//'character'|'national' 'character'
									Get();
									l.AddKeyword("Character");
									if(GetWayNode().Data == 1) //'varying'
									{
										Get();
										l.AddKeyword("Varying", true);
									}
									break;
								case 1:
									Get();
									l.AddKeyword("VarChar");
									break;
								case 2:
									Get();
									l.AddKeyword("Bit");
									if(GetWayNode().Data == 1)
									{
										Get();
										l.AddKeyword("Varying", true);
									}
									break;
								case 3:
									Get();
									l.AddKeyword("Bit");
									break;
								default: throw new Exception("Inadmissible value.");
							}
							if(GetWayNode().Data == 1) // '(' Quid ')'
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								l.AddSymbol(")");
								Get();
							}
							break;
						case 18:
							// Decimal spellings take an optional precision and scale, in the same
							// way as NUMBER.
							switch(GetWayNode().Data)
							{
								case 0:
									Get();
									l.AddKeyword("Decimal");
									break;
								case 1:
									Get();
									l.AddKeyword("Dec");
									break;
								case 2:
									Get();
									l.AddKeyword("Numeric");
									break;
								default:
									throw new Exception("Inadmissible value.");
							}
							if(GetWayNode().Data == 1)// '(' Quid ( ',' Quid|Epsilon )')'
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								if(GetWayNode().Data == 1)
								{
									Get();
									Get();
									l.AddSymbol(",");
									l.AddNumber(this.t.val);
								}
								l.AddSymbol(")");
								Get();
							}
							break;
						case 19://'time'|'timestamp'
							// TIME and TIMESTAMP take an optional bracketed precision and then an
							// optional time zone clause.
							switch(GetWayNode().Data)
							{
								case 0:
									Get();
									l.AddKeyword("Time");
									break;
								case 1:
									Get();
									l.AddKeyword("TimeStamp");
									break;
								default:
									throw new Exception("Inadmissible value.");
							}
							if(GetWayNode().Data == 1) // '(' Quid )'
							{
								Get();
								Get();
								l.AddSymbol("(");
								l.AddNumber(this.t.val);
								l.AddSymbol(")");
								Get();
							}
							// The time zone clause consumes WITH, an optional LOCAL, then TIME and
							// ZONE.
							if(GetWayNode().Data == 1)
							{
								Get();
								l.AddKeyword("With", true);
								if(GetWayNode().Data == 1)
								{
									Get();
									l.AddKeyword("Local", true);
								}
								Get();
								Get();
								l.AddKeyword("Time", true);
								l.AddKeyword("Zone");
							}
							break;
						case 20://'interval' ('year' ('(' Quid )' | Epsilon ) | 'month' ('(' Quid )' | Epsilon ) | 'day' ('(' Quid )' | Epsilon ) | 'hour' ('(' Quid )' | Epsilon ) | 'minute' ('(' Quid )' | Epsilon ) |'second' ('(' Quid ( ',' Quid | Epsilon )')' | Epsilon )) 'to' ('year' ('(' Quid )' | Epsilon ) | 'month' ('(' Quid )' | Epsilon ) | 'day' ('(' Quid )' | Epsilon ) | 'hour' ('(' Quid )' | Epsilon ) | 'minute' ('(' Quid )' | Epsilon ) |'second' ('(' Quid ( ',' Quid | Epsilon )')' | Epsilon ))
							// INTERVAL either spans a start field TO an end field, where the Get()
							// between them consumes TO, or names one field through
							// singleDatetimeField.
							Get();
							l.AddKeyword("Interval");
							l.AddSpace();
							switch(GetWayNode().Data)
							{
								case 0:
									this.startField(l);
									Get();
									l.AddSpace();
									l.AddKeyword("To", true);
									l.AddSpace();
									this.endField(l);
									break;
								case 1:
									this.singleDatetimeField(l);
									break;
								default:  throw new Exception("Inadmissible value.");
							}
							break;
						default: throw new Exception("Inadmissible value.");
					}
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}

		public void startField(AstNodeWithList l)//('year' ('(' Quid )' | Epsilon ) | 'month' ('(' Quid )' | Epsilon ) | 'day' ('(' Quid )' | Epsilon ) | 'hour' ('(' Quid )' | Epsilon ) | 'minute' ('(' Quid )' | Epsilon )
		{
			// Appends a field other than SECOND and its optional bracketed precision, so DAY(2)
			// gives Day ( 2 ).
			AstTokenKeyword kw;
			nonSecondDatetimeField(out kw);
			l.Add(kw);
			if(GetWayNode().Data == 1)// '(' Quid )'
			{
				Get();
				Get();
				l.AddSymbol("(");
				l.AddNumber(this.t.val);
				l.AddSymbol(")");
				Get();
			}
		}

		public void endField(AstNodeWithList l)//('year' ('(' Quid )' | Epsilon ) | 'month' ('(' Quid )' | Epsilon ) | 'day' ('(' Quid )' | Epsilon ) | 'hour' ('(' Quid )' | Epsilon ) | 'minute' ('(' Quid )' | Epsilon ) |'second' ('(' Quid ( ',' Quid | Epsilon )')' | Epsilon ))
		{
			// End of an interval range. It is either a field other than SECOND without precision,
			// or SECOND with an optional bracketed precision.
			switch(GetWayNode().Data)
			{
				case 0://('year' ('(' Quid )' | Epsilon ) | 'month' ('(' Quid )' | Epsilon ) | 'day' ('(' Quid )' | Epsilon ) | 'hour' ('(' Quid )' | Epsilon ) | 'minute' ('(' Quid )' | Epsilon )
					AstTokenKeyword kw;
					nonSecondDatetimeField(out kw);
					l.Add(kw);
					break;
				case 1://'second' ('(' Quid ( ',' Quid | Epsilon )')' | Epsilon )
					Get();
					l.AddKeyword("Second");
					if(GetWayNode().Data == 1)
					{
						Get();
						Get();
						l.AddSymbol("(");
						l.AddNumber(this.t.val);
						l.AddSymbol(")");
						Get();
					}
					break;
				default: throw new Exception("Inadmissible value.");
			}
		}
		#endregion
	}
}
