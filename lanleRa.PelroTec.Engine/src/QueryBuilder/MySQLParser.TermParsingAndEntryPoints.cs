/*
 * Turns the token stream into syntax-tree nodes for expression terms, constants, column names,
 * CASE, CAST, GROUP_CONCAT, CONVERT, INTERVAL, EXTRACT and data types, and provides the public
 * Parse entry points. Every rule method follows one pattern. It reads a branch choice from
 * GetWayNode().Data and consumes tokens with Get(), after which t.val holds the consumed text. It
 * passes nodes between rules through out parameters and appends tokens to the node it built. A
 * choice outside a rule's known range throws an Exception with "Inadmissible value.". Each ParseX
 * entry point runs one rule and returns its node, and its ParseXWayCalc twin hands a WayPointList
 * to the matching WayCalc rule.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	///  LL(1) parser MySQL.
	/// </summary>
	internal partial class MySQLParser : BaseParser
	{
		/// <summary>
		///  Parses the next expressionTerm node.
		/// </summary>
		public void expressionTerm(out SQLExpressionItem ei)
		{
			// The term can take fourteen forms (choices 0 to 13). Every branch assigns ei before
			// it leaves, and a choice above 13 falls to the default throw.
			switch (GetWayNode().Data)
			{
				// Bracketed expression: the Get before the inner expression consumes the token in
				// front of it and the Get after it consumes the token behind it. The inner node,
				// held in ei for a moment, is then wrapped so the brackets survive in the tree.
				case 0: Get();
				expression(out ei);
				Get();
				// create a new structure to hold the enclosed items
				ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
                case 1: constant(out ei); break;
                case 2:
				// The column node is created first so that dbColumn can write the parsed name
				// straight into its Column field through out.
				ei = new SQLExpressionColumn(SQLContext);
				dbColumn(out ((SQLExpressionColumn)ei).Column);
				break;
                case 3: SQLFunction(out ei); break;
                case 4:
				// Sub-query term: the node is created first, and the result of subSelectStatement
				// goes straight into SubQuery. The Gets on either side consume the tokens that
				// enclose it.
				ei = new SQLExpressionSelect(SQLContext);
				Get();
				subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
				Get();
				break;
                case 5: extractExpression(out ei); break;
                case 6: caseFunction(out ei); break;
                case 7: castFunction(out ei); break;
                case 8: groupConcatFunction(out ei); break;
                case 9: convertFunction(out ei); break;
                case 10: intervalExpression(out ei); break;
                // Cases 11 to 13 handle parameters the same way. The consumed token's first
                // character is dropped and the rest becomes Name, while Symbol is fixed by the
                // case and not read from the token. A token "?id" gives Symbol "?" and Name "id".
                // A lone "?" has length 1, so Name is never assigned.
                case 11: Get();
				ei = new SQLExpressionParameter(SQLContext);
				((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
				if (t.val.Length > 1)
					((SQLExpressionParameter)ei).Name =
						new AstToken(SQLContext,
							t.val.Substring(1, t.val.Length - 1));
				break;
                // Same handling as case 11 with ":" as the symbol, so ":cust" yields Name "cust".
                case 12: Get();
				ei = new SQLExpressionParameter(SQLContext);
				((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
				if (t.val.Length > 1)
					((SQLExpressionParameter)ei).Name =
						new AstToken(SQLContext,
							t.val.Substring(1, t.val.Length - 1));
				break;
                // Same handling with "@", so "@total" yields Name "total".
                case 13: Get();
				ei = new SQLExpressionParameter(SQLContext);
				((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
				if (t.val.Length > 1)
					((SQLExpressionParameter)ei).Name =
						new AstToken(SQLContext,
							t.val.Substring(1, t.val.Length - 1));
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		///  Parses the next constant node.
		/// </summary>
		public void constant(out SQLExpressionItem ei)
		{
			// The constant node is made before the switch so that every branch only appends tokens
			// to it, including the branches that call other rules.
			ei = new SQLExpressionConstant(SQLContext);

			switch (GetWayNode().Data)
			{
				// Cases 0, 1 and 4 have identical bodies. Each stores the consumed token's raw
				// text as a number, so a literal such as "12.5" is kept exactly as written.
				case 0:
				Get();
				((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
				break;
                case 1:
				Get();
				((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
				break;
                // Null is written with fixed casing, so both "NULL" and "null" in the input become
                // "Null".
                case 2:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
				break;
                case 3:
				AstTokenString token1;
				stringLiteral(out token1);
				((SQLExpressionConstant)ei).Add(token1);
				break;
                case 4:
				Get();
				((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
				break;
                // This case stores the consumed token's raw text through AddString. Case 3 instead
                // goes through stringLiteral and adds the resulting AstTokenString.
                case 5:
				Get();
				((SQLExpressionConstant)ei).AddString( t.val, false, Indent.Row);
				break;
                // systemVariable consumes one token and nothing more, so t.val here is that
                // token's text, and it becomes the keyword.
                case 6:
				systemVariable();
				((SQLExpressionConstant)ei).AddKeyword(t.val, false, Indent.Row);
				break;
                // Cases 7 to 12 share one shape: a keyword with fixed casing, then, if the next
                // choice is 1, two Gets that consume an empty argument list and add "(" and ")".
                // "CURRENT_DATE()" therefore becomes Current_Date ( ), while "CURRENT_DATE" stays
                // a lone keyword. Unlike the other cases, these calls to AddKeyword pass no extra
                // arguments.
                case 7:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Current_Date");
				if( GetWayNode().Data == 1 )
				{
					Get();
					Get();
					((SQLExpressionConstant)ei).AddSymbol("(");
					((SQLExpressionConstant)ei).AddSymbol(")");
				}
				break;
                case 8:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Current_Time");
				if( GetWayNode().Data == 1 )
				{
					Get();
					Get();
					((SQLExpressionConstant)ei).AddSymbol("(");
					((SQLExpressionConstant)ei).AddSymbol(")");
				}
				break;
                case 9:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Current_TimeStamp");
				if( GetWayNode().Data == 1 )
				{
					Get();
					Get();
					((SQLExpressionConstant)ei).AddSymbol("(");
					((SQLExpressionConstant)ei).AddSymbol(")");
				}
				break;
                case 10:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Current_User");
				if( GetWayNode().Data == 1 )
				{
					Get();
					Get();
					((SQLExpressionConstant)ei).AddSymbol("(");
					((SQLExpressionConstant)ei).AddSymbol(")");
				}
				break;
                case 11:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("LocalTime");
				if( GetWayNode().Data == 1 )
				{
					Get();
					Get();
					((SQLExpressionConstant)ei).AddSymbol("(");
					((SQLExpressionConstant)ei).AddSymbol(")");
				}
				break;
                case 12:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("LocalTimeStamp");
				if( GetWayNode().Data == 1 )
				{
					Get();
					Get();
					((SQLExpressionConstant)ei).AddSymbol("(");
					((SQLExpressionConstant)ei).AddSymbol(")");
				}
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		///  Parses the next dbColumn node.
		/// </summary>
		//<DBColumn>::=<Identifier><ColonOrNull><Identifier>
		public void dbColumn(out SQLObjectColumn c)
		{
			// Every part goes in with Insert(0, ...), so the identifier read last ends at index 0
			// and the earlier parts shift right. With all branches taken, parts read in the order
			// A, B, C are stored as C, B, A.
			c = new SQLObjectColumn(SQLContext);

			AstTokenIdentifier id;

			// Choice 1 means the name has more than one part. Choice 0 skips straight to the
			// single identifier at the end.
			if (GetWayNode().Data == 1) // ColonOrNull
			{
				// A second choice of 1 means there is one more leading part. Only then is the
				// separator after that part consumed by the Get below.
				if (GetWayNode().Data == 1) // : Colon
				{
					// is identifier, alias first part
					switch (GetWayNode().Data)
					{
						case 0:
						identifier(out id);
						c.Insert(0, id);
						break;
						case 1:
						// is "", add empty alias
						c.InsertIdentifier(0, "", false, Indent.Row);
						break;
						default:
							throw new Exception("Inadmissible value.");
					}

					// skip colon
					Get();
				}

				// second part of the object name
				identifier(out id);
				c.Insert(0, id);
				// This Get consumes the separator between this part and the identifier read next.
				Get();
			}

			// first part of the name or simple identifier
			identifier(out id);
			c.Insert(0, id);
		}

		/// <summary>
		///  Parses the next extractExpression node.
		/// </summary>
		//<ExtractExpression>::=<Extract><LeftParenthesis><ExtractField><FROM><Expression><RightParenthesis>
		public void extractExpression(out SQLExpressionItem ei)
		{
			// EXTRACT is kept as a flat token list rather than a dedicated node. Each Get consumes
			// one input token and the matching fixed text is appended. EXTRACT(YEAR FROM d)
			// becomes Extract, (, Year, space, From, space, d, ).
			AstNodeWithList list = new AstNodeWithList(SQLContext);
			ei = new SQLExpressionNodeList(SQLContext);
			((SQLExpressionNodeList)ei).Items = list;

			//<Extract>
			Get();
			list.AddBuiltin("Extract");

			//<LeftParenthesis>
			Get();
			list.AddSymbol("(");

			//<ExtractField>
			AstTokenKeyword FIELD;
			extractField(out FIELD);
			list.Add(FIELD);
			list.AddSpace();

			//<FROM>
			Get();
			list.AddKeyword("From");
			list.AddSpace();

			//<Expression>
			SQLExpressionItem EXPRESSION;
			expression(out EXPRESSION);
			list.Add(EXPRESSION);

			//<RightParenthesis>
			Get();
			list.AddSymbol(")");
		}

		/// <summary>
		///  Parses the next caseFunction node.
		/// </summary>
		//<CaseFunction>::=<Case><CaseValueOrMultipleCaseItems><CaseItems><ElseOrNull><End>
		public void caseFunction(out SQLExpressionItem ei)
		{
			// The node is assigned to ei at once and filled in place. Items are added in source
			// order, one SQLCaseFunctionItem per WHEN/THEN pair.
			SQLExpressionCaseFunction structure = new SQLExpressionCaseFunction(SQLContext);
			ei = structure;

			// case
			Get();

			SQLCaseFunctionItem structureCaseItem;

			// Choice 0 is the form with a value after CASE, whose tests are plain expressions.
			// Choice 1 has no value, and its tests are parsed by expressionLogical. Both forms
			// parse the first pair before the loop, so at least one pair is required, and any
			// other choice throws.
			switch (GetWayNode().Data)
			{
				// structure.Value is assigned only in this branch.
				case 0: // 1) case <expression>
				// value
				expression(out structure.Value);

				// structure item
				structureCaseItem = new SQLCaseFunctionItem(SQLContext);
				structure.Add(structureCaseItem);

				// when
				Get();
				// test
				expression(out structureCaseItem.Test);

				// then
				Get();
				// result
				expression(out structureCaseItem.Result);

				// more items
				while (GetWayNode().Data == 1)
				{
					//structure item
					structureCaseItem = new SQLCaseFunctionItem(SQLContext);
					structure.Add(structureCaseItem);

					// when
					Get();
					// test
					expression(out structureCaseItem.Test);

					// then
					Get();
					// result
					expression(out structureCaseItem.Result);
				}

				break;
				case 1: // 2) case <case items>
				// structure item
				structureCaseItem = new SQLCaseFunctionItem(SQLContext);
				structure.Add(structureCaseItem);

				// first when
				Get();
				expressionLogical(out structureCaseItem.Test);

				// first then
				Get();
				expression(out structureCaseItem.Result);

				// more items
				while (GetWayNode().Data == 1)
				{
					// structure item
					structureCaseItem = new SQLCaseFunctionItem(SQLContext);
					structure.Add(structureCaseItem);

					// when
					Get();
					expressionLogical(out structureCaseItem.Test);

					// then
					Get();
					expression(out structureCaseItem.Result);
				}

				break;
				default:
					throw new Exception("Inadmissible value.");
			}

			// bounds on optional else
			if (GetWayNode().Data == 1)
			{
				// else
				Get();
				// ElseExpression is assigned only when the ELSE branch is taken.
				expression(out structure.ElseExpression);
			}

			// end
			Get();
		}

		/// <summary>
		///  Parses the next castFunction node.
		/// </summary>
		//<CastFunction>::=<Cast><ParenthesisOpen><Expression><As><SQLType><ParenthesisClose>
		public void castFunction(out SQLExpressionItem ei)
		{
			// The four Gets consume the CAST keyword, the opening token, AS and the closing token,
			// and none of them is stored. SQLExpressionCast keeps only the operand and the target
			// type. The call is written as this.SQLType because a type named SQLType exists as
			// well.
			SQLExpressionCast structure = new SQLExpressionCast(SQLContext);
			ei = structure;

			// cast
			Get();

			// parenthesis open
			Get();

			// input expression
			expression(out structure.LExpression);

			// as
			Get();

			// target type
			this.SQLType(out structure.CastToType);

			// parenthesis close
			Get();
		}

		/// <summary>
		///  Parses the next groupConcatFunction node.
		/// </summary>
		//<GroupConcatFunction>::=<BuiltinFunction><ParenthesisOpen><OptDistinctDoubleColon><Expression><GroupConcatFunctionOrderByClause><GroupConcatFunctionSeparator><ParenthesisClose>
		public void groupConcatFunction(out SQLExpressionItem ei)
		{
			// GROUP_CONCAT is stored as a flat token list. Fixed texts and explicit spaces are
			// appended as each part is consumed, and every Add in this rule passes the same false,
			// 2 arguments.
			ei = new SQLExpressionNodeList(SQLContext);
			AstNodeWithList list = new AstNodeWithList(SQLContext);
			((SQLExpressionNodeList)ei).Items = list;

			// group_Concat
			Get();
			// The two Gets consume the function name and the opening token. Both are written back
			// as fixed text, so the stored name is "Group_Concat" whatever casing the input used.
			Get();
			list.AddKeyword("Group_Concat", false, Indent.Row);
			list.AddSymbol("(", false, Indent.Row);

			// Distinct
			if (GetWayNode().Data == 1)
			{
				Get();
				list.AddKeyword("Distinct", false, Indent.Row);
				list.AddSpace(Indent.Row);
			}

			//<Expression>
			SQLExpressionItem itemExpression;
			expression(out itemExpression);
			list.Add(itemExpression);

			//If there are more than 1 column, separate them.
			while (GetWayNode().Data == 1)
			{
				//Colon Character
				Get();
				// Each further argument gets a "," and a space in front of it. GROUP_CONCAT(a, b)
				// therefore stores a, ",", space, b. The separator token consumed by the Get above
				// is not read.
				expression(out itemExpression);
				list.AddSymbol(",", false, Indent.Row);
				list.AddSpace(Indent.Row);
				list.Add(itemExpression);
			}

			//order by clause.
			if (GetWayNode().Data == 1)
			{
				// The local orderByClause hides the method of the same name, which is why the call
				// needs this. The whole clause node is added after a space.
				SQLOrderByClause orderByClause;
				this.orderByClause(out orderByClause);
				list.AddSpace(Indent.Row);
				list.Add(orderByClause);
			}

			// separator
			if (GetWayNode().Data == 1)
			{
				//Separator Character
				Get();
				// The Get above consumes the separator keyword. The literal read next is written
				// after a fixed "Separator" keyword with spaces around it.
				AstTokenString separatorValue;
				stringLiteral(out separatorValue);
				list.AddSpace(Indent.Row);
				list.AddKeyword("Separator", false, Indent.Row);
				list.AddSpace(Indent.Row);
				list.Add(separatorValue);
			}

			// close
			Get();
			list.AddSymbol(")", false, Indent.Row);
		}

		/// <summary>
		///  Parses the next convertFunction node.
		/// </summary>
		//<ConvertFunction>::=<ConvertFunctionLeftParenthesis><Expression><UsingOrComma><DBIdentifier><RightParenthesis>
		public void convertFunction(out SQLExpressionItem ei)
		{
			//<ConvertFunctionLeftParenthesis>
			Get();
			Get();

			// expression to be converted
			SQLExpressionItem expression;
			// The local named expression hides the rule method, which is why the call needs this.
			// The two Gets before it consume the function name and the opening token.
			this.expression(out expression);

			// The list is built only after the argument is parsed. It starts with fixed "Convert"
			// and "(" and then the argument, whatever the input's casing.
			ei = new SQLExpressionNodeList(SQLContext);
			AstNodeWithList list = new AstNodeWithList(SQLContext);
			((SQLExpressionNodeList)ei).Items = list;

			list.AddKeyword("Convert");
			list.AddSymbol("(");
			list.Add(expression);

			//<UsingOrComma>
			switch (GetWayNode().Data)
			{
				// Choice 0 is the USING form and choice 1 the comma form. CONVERT(x USING cs)
				// gives Convert, (, x, space, Using, space, cs, ). CONVERT(x, T) gives Convert, (,
				// x, ",", space, T, ).
				case 0:
				Get();
				list.AddSpace();
				list.AddKeyword("Using");
				break;
				case 1:
				Get();
				list.AddSymbol(",");
				break;
				default:
					throw new Exception("Inadmissible value.");
			}

			// type to be converted to
			AstTokenIdentifier typeTo;
			// The target is read as a plain identifier. It is appended only after the separator
			// chosen above and after the closing Get.
			identifier(out typeTo);

			//<RightParenthesis>
			Get();
			list.AddSpace();
			list.Add(typeTo);
			list.AddSymbol(")");
		}

		//<IntervalExpression>::=<Interval><Expression><IntervalExpressionPart2>
		public void intervalExpression(out SQLExpressionItem ei)
		{
			// INTERVAL reuses SQLExpressionConstant as a token container: the keyword, a space,
			// the parsed amount, another space and one unit keyword. INTERVAL 3 DAY therefore
			// stores Interval, space, 3, space, Day. Units are written with fixed casing, and a
			// choice above 19 throws.
			SQLExpressionConstant structure = new SQLExpressionConstant(SQLContext);
			ei = structure;

			// interval
			Get();
			structure.AddKeyword("Interval", false, Indent.Row);
			structure.AddSpace(Indent.Row);

			// expression
			SQLExpressionItem expression;
			this.expression(out expression);
			structure.Add(expression);
			structure.AddSpace(Indent.Row);

			#region <IntervalExpressionPart2>
			switch (GetWayNode().Data)
			{
				case 0:
				Get();
				structure.AddKeyword("Microsecond", false, Indent.Row);
				break;
				case 1:
				Get();
				structure.AddKeyword("Second", false, Indent.Row);
				break;
				case 2:
				Get();
				structure.AddKeyword("Minute", false, Indent.Row);
				break;
				case 3:
				Get();
				structure.AddKeyword("Hour", false, Indent.Row);
				break;
				case 4:
				Get();
				structure.AddKeyword("Day", false, Indent.Row);
				break;
				case 5:
				Get();
				structure.AddKeyword("Week", false, Indent.Row);
				break;
				case 6:
				Get();
				structure.AddKeyword("Month", false, Indent.Row);
				break;
				case 7:
				Get();
				structure.AddKeyword("Quarter", false, Indent.Row);
				break;
				case 8:
				Get();
				structure.AddKeyword("Year", false, Indent.Row);
				break;
				case 9:
				Get();
				structure.AddKeyword("Second_Microsecond", false, Indent.Row);
				break;
				case 10:
				Get();
				structure.AddKeyword("Minute_Microsecond", false, Indent.Row);
				break;
				case 11:
				Get();
				structure.AddKeyword("Minute_Second", false, Indent.Row);
				break;
				case 12:
				Get();
				structure.AddKeyword("Hour_Microsecond", false, Indent.Row);
				break;
				case 13:
				Get();
				structure.AddKeyword("Hour_Second", false, Indent.Row);
				break;
				case 14:
				Get();
				structure.AddKeyword("Hour_Minute", false, Indent.Row);
				break;
				case 15:
				Get();
				structure.AddKeyword("Day_Microsecond", false, Indent.Row);
				break;
				case 16:
				Get();
				structure.AddKeyword("Day_Second", false, Indent.Row);
				break;
				case 17:
				Get();
				structure.AddKeyword("Day_Minute", false, Indent.Row);
				break;
				case 18:
				Get();
				structure.AddKeyword("Day_Hour", false, Indent.Row);
				break;
				case 19:
				Get();
				structure.AddKeyword("Year_Month", false, Indent.Row);
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
			#endregion
		}

		/// <summary>
		///  Parses the next SQLTypeUser node.
		/// </summary>
		//<SQLTypeUser>::=<QualifiedName>
		public void SQLTypeUser(out SQLType t)
		{
			// The user type's name is parsed straight into its TypeName field through out.
			t = new SQLTypeUser(SQLContext);

			qualifiedName(out ((SQLTypeUser)t).TypeName);
		}

		/// <summary>
		///  Parses the next qualifiedName node.
		/// </summary>
		//<QualifiedName>::=<Identifier><ColonIdentifier>
		public void qualifiedName(
			out SQLQualifiedName qn)
		{
			// Each choice of 1 reads one part and consumes the separator after it, and the last
			// part is read once the loop ends. All parts go in with Insert(0, ...), so parts read
			// as X, Y, Z are stored as Z, Y, X.
			qn = new SQLQualifiedName(SQLContext);

			AstTokenIdentifier id;

			while (GetWayNode().Data == 1) // Colon Character
			{
				identifier(out id);
				// skip colon
				Get();
				qn.Insert(0, id);
			}

			// first part
			identifier(out id);
			qn.Insert(0, id);
		}

		/// <summary>
		///  Parses the next SQLType node.
		/// </summary>
		public void SQLType(out SQLType st)
		{
			SQLTypeStandard structure;
			AstTokenString tString;
			AstNodeWithList list;

			// Choice 0 is a user-defined type. Choice 1 builds an SQLTypeStandard whose token list
			// is filled by one of four groups chosen next.
			switch (GetWayNode().Data)
			{
				case 0:
				SQLTypeUser(out st);
				break;

				case 1:
				structure = new SQLTypeStandard(SQLContext);
				list = new AstNodeWithList(SQLContext);
				structure.Tokens = list;
				st = structure;
				switch (GetWayNode().Data)
				{
					#region <AdditionalStandardType>
					// These types take no length, so each branch returns at once and never reaches
					// the length check after the group switch. st was assigned above, so the out
					// parameter is always set.
					case 0:
					switch (GetWayNode().Data)
					{
						case 0:
						Get();
						list.AddKeyword("Bool");
						return;
						case 1:
						Get();
						list.AddKeyword("Boolean");
						return;
						case 2:
						Get();
						list.AddKeyword("Date");
						return;
						case 3:
						Get();
						list.AddKeyword("DateTime");
						return;
						case 4:
						Get();
						list.AddKeyword("Time");
						return;
						case 5:
						Get();
						list.AddKeyword("TinyBLOb");
						return;
						case 6:
						Get();
						list.AddKeyword("TinyText");
						return;
						case 7:
						Get();
						list.AddKeyword("MediumBLOb");
						return;
						case 8:
						Get();
						list.AddKeyword("MediumText");
						return;
						case 9:
						Get();
						list.AddKeyword("LongBLOb");
						return;
						case 10:
						Get();
						list.AddKeyword("LongText");
						return;
						case 11:
						Get();
						list.AddKeyword("Geometry");
						return;
						case 12:
						Get();
						list.AddKeyword("Point");
						return;
						case 13:
						Get();
						list.AddKeyword("LineString");
						return;
						case 14:
						Get();
						list.AddKeyword("Polygon");
						return;
						case 15:
						Get();
						list.AddKeyword("MultiGeometry");
						return;
						case 16:
						Get();
						list.AddKeyword("MultiPoint");
						return;
						case 17:
						Get();
						list.AddKeyword("MultiLineString");
						return;
						case 18:
						Get();
						list.AddKeyword("MultiPolygon");
						return;
						default:
							throw new Exception("Inadmissible value.");
					}
					#endregion
					#region <StandardTypeType1>
					// Types in this group may be followed by one length in parentheses, which is
					// checked after this switch.
					case 1:
					switch (GetWayNode().Data)
					{
						case 0:
						Get();
						list.AddKeyword("Bit");
						break;
						case 1:
						Get();
						list.AddKeyword("TinyInt");
						break;
						case 2:
						Get();
						list.AddKeyword("SmallInt");
						break;
						case 3:
						Get();
						list.AddKeyword("MediumInt");
						break;
						case 4:
						Get();
						list.AddKeyword("Int");
						break;
						case 5:
						Get();
						list.AddKeyword("Integer");
						break;
						case 6:
						Get();
						list.AddKeyword("BigInt");
						break;
						case 7:
						Get();
						list.AddKeyword("TimeStamp");
						break;
						case 8:
						Get();
						list.AddKeyword("Year");
						break;
						case 9:
						Get();
						list.AddKeyword("NChar");
						break;
						case 10:
						Get();
						list.AddKeyword("NVarChar");
						break;
						case 11:
						Get();
						list.AddKeyword("VarChar");
						break;
						// Character types: an optional National, then Char or Character, then an
						// optional Varying. NATIONAL CHARACTER VARYING yields National, space,
						// Character, Varying.
						case 12:
						if (GetWayNode().Data == 1)
						{
							Get();
							list.AddKeyword("National");
							list.AddSpace();
						}
						switch (GetWayNode().Data)
						{
							case 0:
							Get();
							list.AddKeyword("Char");
							break;
							case 1:
							Get();
							list.AddKeyword("Character");
							break;
							default:
								throw new Exception("Inadmissible value.");
						}
						if (GetWayNode().Data == 1)
						{
							Get();
							list.AddKeyword("Varying", true);
						}
						break;
						case 13:
						Get();
						list.AddKeyword("Binary");
						break;
						case 14:
						Get();
						list.AddKeyword("VarBinary");
						break;
						case 15:
						Get();
						list.AddKeyword("BLOb");
						break;
						case 16:
						Get();
						list.AddKeyword("Text");
						break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// Optional length: the first Get consumes the opening token and the second the
					// number, so t.val holds the number when it is added. The closing token is
					// consumed last. VARCHAR(255) gives VarChar, (, 255, ).
					if (GetWayNode().Data == 1)
					{
						Get();
						Get();
						list.AddSymbol("(");
						list.AddNumber(t.val);
						list.AddSymbol(")");
						Get();
					}
					break;
					#endregion
					#region <StandardTypeType2>
					case 2:
					switch (GetWayNode().Data)
					{
						case 0:
						Get();
						list.AddKeyword("Float");
						break;
						case 1:
						Get();
						list.AddKeyword("Double");
						// Double may be followed by Precision, which is stored as a keyword of its
						// own.
						if (GetWayNode().Data == 1)
						{
							Get();
							list.AddKeyword("Precision", true);
						}
						break;
						case 2:
						Get();
						list.AddKeyword("Decimal");
						break;
						case 3:
						Get();
						list.AddKeyword("Dec");
						break;
						case 4:
						Get();
						list.AddKeyword("Numeric");
						break;
						case 5:
						Get();
						list.AddKeyword("Fixed");
						break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// Optional precision and scale are read the same way as a length.
					// DECIMAL(10,2) consumes (, 10, ",", 2 and ), giving Decimal, (, 10, ",", 2,
					// ). The scale part is skipped when its choice is 0, as in DECIMAL(10).
					if (GetWayNode().Data == 1)
					{
						Get();
						Get();
						list.AddSymbol("(");
						list.AddNumber(t.val);
						if (GetWayNode().Data == 1)
						{
							Get();
							Get();
							list.AddSymbol(",");
							list.AddNumber(t.val);
						}
						Get();
						list.AddSymbol(")");
					}
					break;
					#endregion
					#region <StandardTypeType3>
					// Enum and Set take a list of string literals. The Get after the switch
					// consumes the token before the first literal. Each further literal follows a
					// consumed comma and is stored after a "," symbol. The final Get runs after
					// ")" is appended.
					case 3:
					switch (GetWayNode().Data)
					{
						case 0:
						Get();
						list.AddKeyword("Enum");
						break;
						case 1:
						Get();
						list.AddKeyword("Set");
						break;
						default:
							throw new Exception("Inadmissible value.");
					}
					Get();
					list.AddSymbol("(");
					stringLiteral(out tString);
					list.AddNode(tString);
					while (GetWayNode().Data == 1)
					{
						Get();
						stringLiteral(out tString);
						list.AddSymbol(",");
						list.AddNode(tString);
					}
					list.AddSymbol(")");
					Get();
					break;
					#endregion
					default:
						throw new Exception("Inadmissible value.");
				}
				break;

				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		///  Parses the next builtInFunctionName node.
		/// </summary>
		//<BuiltInFunctionName>::=<LeftFunction>|<RightFunction>
		public void builtInFunctionName(out SQLQualifiedName qn)
		{
			// Only LEFT and RIGHT are handled here, stored as builtin names with fixed casing.
			qn = new SQLQualifiedName(SQLContext);

			switch (GetWayNode().Data)
			{
				#region left
				case 0:
				Get();
				qn.AddBuiltin("Left");
				break;
				#endregion

				#region right
				case 1:
				Get();
				qn.AddBuiltin("Right");
				break;
				#endregion

				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>Parses the next node.</summary>
		public void systemVariable()
		{
			// Every valid choice consumes exactly one token and builds nothing, so the switch only
			// confirms that the choice is between 0 and 32. constant reads the consumed text from
			// t.val afterwards.
			switch( GetWayNode().Data )
			{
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
				case 9:
				Get();
				break;
				case 10:
				Get();
				break;
				case 11:
				Get();
				break;
				case 12:
				Get();
				break;
				case 13:
				Get();
				break;
				case 14:
				Get();
				break;
				case 15:
				Get();
				break;
        		case 16:
				Get();
				break;
				case 17:
				Get();
				break;
				case 18:
				Get();
				break;
				case 19:
				Get();
				break;
				case 20:
				Get();
				break;
				case 21:
				Get();
				break;
				case 22:
				Get();
				break;
				case 23:
				Get();
				break;
				case 24:
				Get();
				break;
        		case 25:
				Get();
				break;
				case 26:
				Get();
				break;
				case 27:
				Get();
				break;
				case 28:
				Get();
				break;
				case 29:
				Get();
				break;
				case 30:
				Get();
				break;
				case 31:
				Get();
				break;
				case 32:
				Get();
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void keywordAsIdentifier()
		{
			// Same pattern as systemVariable for choices 0 to 39: one token is consumed and
			// nothing is built, so a caller that needs the text must read t.val.
			switch( GetWayNode().Data )
			{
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
				case 9:
				Get();
				break;
				case 10:
				Get();
				break;
				case 11:
				Get();
				break;
				case 12:
				Get();
				break;
				case 13:
				Get();
				break;
				case 14:
				Get();
				break;
				case 15:
				Get();
				break;
				case 16:
				Get();
				break;
				case 17:
				Get();
				break;
				case 18:
				Get();
				break;
				case 19:
				Get();
				break;
				case 20:
				Get();
				break;
				case 21:
				Get();
				break;
				case 22:
				Get();
				break;
				case 23:
				Get();
				break;
				case 24:
				Get();
				break;
				case 25:
				Get();
				break;
				case 26:
				Get();
				break;
				case 27:
				Get();
				break;
				case 28:
				Get();
				break;
				case 29:
				Get();
				break;
				case 30:
				Get();
				break;
				case 31:
				Get();
				break;
				case 32:
				Get();
				break;
				case 33:
				Get();
				break;
				case 34:
				Get();
				break;
				case 35:
				Get();
				break;
				case 36:
				Get();
				break;
				case 37:
				Get();
				break;
				case 38:
				Get();
				break;
				case 39:
				Get();
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		//<ExtractField>::=<DateTimeField>|<TimeZoneField>
		public void extractField(out AstTokenKeyword kw)
		{
			// Choice 0 goes to datetimeField and choice 1 to timeZoneField. Either way the result
			// is a keyword with fixed casing.
			switch( GetWayNode().Data )
			{
                case 0:
				datetimeField(out kw);
				break;
				case 1:
				timeZoneField(out kw);
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		//<DateTimeField>::=<NonSecondDateTimeField>|<SecondDatetimeFieldOrNull>
		public void datetimeField(out AstTokenKeyword kw)
		{
			// Choice 1 yields Second directly. Choice 0 goes to nonSecondDatetimeField.
			switch( GetWayNode().Data )
			{
				case 0:
				nonSecondDatetimeField(out kw);
				break;
				case 1:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Second");
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		//<TimeZoneField>::=<TimeZoneHour>|<TimeZoneMinute>
		public void timeZoneField(out AstTokenKeyword kw)
		{
			// The two time zone fields map to the keywords TimeZone_Hour and TimeZone_Minute.
			switch( GetWayNode().Data )
			{
				case 0:
				Get();
				kw = new AstTokenKeyword(SQLContext, "TimeZone_Hour");
				break;
				case 1:
				Get();
				kw = new AstTokenKeyword(SQLContext, "TimeZone_Minute");
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		//<NonSecondDateTimeField>::=<Year>|<Month>|<Day>|<Hour>|<Minute>
		public void nonSecondDatetimeField(out AstTokenKeyword kw)
		{
			// Five fields, each stored with fixed casing, so EXTRACT(month FROM d) stores Month.
			switch( GetWayNode().Data )
			{
                case 0:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Year");
				break;
				case 1:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Month");
				break;
				case 2:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Day");
				break;
				case 3:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Hour");
				break;
				case 4:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Minute");
				break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}


		/// <summary>Parses the next selectStatement node.</summary>
		public override void ParseSelectWayCalc(WayPointList ways)
		{
			// From here on, each pair of members drives one rule. The WayCalc member passes its
			// WayPointList to the rule's WayCalc method, and the other runs the rule and returns
			// the node it built.
			selectStatementWayCalc(ways);
		}

		/// <summary>Parses the next selectStatement node.</summary>
		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement structure;
			selectStatement(out structure);
			return structure;
		}

		/// <summary>Parses the next subSelectStatement node.</summary>
		public override void ParseSubQueryWayCalc(WayPointList ways)
		{
			subSelectStatementWayCalc(ways);
		}

		/// <summary>Parses the next subSelectStatement node.</summary>
		public override SQLSubSelectStatement ParseSubQuery()
		{
			// This is the same subSelectStatement rule that expressionTerm uses for bracketed
			// sub-queries.
			SQLSubSelectStatement structure;
			subSelectStatement(out structure);
			return structure;
		}

		/// <summary>Parses the next dbObject node.</summary>
		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			dbObjectWayCalc(ways);
		}

		/// <summary>Parses the next dbObject node.</summary>
		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject structure;
			dbObject(out structure);
			return structure;
		}

		/// <summary>Parses the next expression node.</summary>
		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}

		/// <summary>Parses the next expression node.</summary>
		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem structure;
			// This is the same expression rule that expressionTerm and the CASE, CAST, CONVERT and
			// INTERVAL rules recurse into.
			expression(out structure);
			return structure;
		}

		/// <summary>Parses the next selectItem node.</summary>
		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways);
		}

		/// <summary>Parses the next selectItem node.</summary>
		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem structure;
			selectItem(out structure);
			return structure;
		}

		/// <summary>Parses the next expressionLogical node.</summary>
		public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionLogicalWayCalc(ways);
		}

		/// <summary>Parses the next expressionLogical node.</summary>
		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem structure;
			// This is the same expressionLogical rule that parses the tests in a CASE without a
			// value.
			expressionLogical(out structure);
			return structure;
		}

		/// <summary>Parses the next subTableSource node.</summary>
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			subTableSourceWayCalc(ways);
		}

		/// <summary>Parses the next subTableSource node.</summary>
		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource structure;
			subTableSource(out structure);
			return structure;
		}

		/// <summary>Parses the next identifier node.</summary>
		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways);
		}

		/// <summary>Parses the next identifier node.</summary>
		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier structure;
			// This is the same identifier rule that dbColumn, qualifiedName and convertFunction
			// call for each name part.
			identifier(out structure);
			return structure;
		}
	}
}
