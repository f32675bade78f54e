/*
 * Computes, for a condition that is still being typed, every grammar path the parser could be on,
 * so that completions can be drawn from those paths. Each method takes a WayPointList of live
 * positions and replaces it with the positions reachable once its rule is parsed. Alt methods try
 * each alternative from the same start and merge the survivors. Opt methods merge a skip path with
 * a taken path, and Iter methods loop a repeated tail while keeping every stopping point as an
 * exit. A branch is entered only when CheckLAToken accepts one of its listed tokens, AddWayNode
 * records which branch was taken, and scratch lists are borrowed from Helpers.WayPointListCache
 * and always put back in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Every method here returns at once on an empty position list, before borrowing from the
	/// cache, so callers can chain rule calls without checking whether any path is still alive.
	/// </summary>
	internal partial class OracleParser : BaseParser
	{
		/// <summary>
		/// Parses one condition operand: a parenthesised logical expression, an expression followed
		/// by a predicate tail, or EXISTS with a parenthesised subquery. Lookahead sets overlap.
		/// With '(' next, both branch 0 and branch 1 are followed, because '(a = 1)' may be a
		/// nested condition or a parenthesised expression compared afterwards. The end positions of
		/// both readings are kept.
		/// </summary>
		protected void Alt26(WayPointList ends)
		{
			// No live positions means no path reached this rule, so there is nothing to extend and
			// no scratch list is taken.
			if (ends.Count == 0)
			{
				return;
			}

			// ends0 keeps the incoming positions so that every branch below starts from the same
			// place rather than from where the previous branch stopped.
			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				// The incoming positions are handed to ends0, and ends is rebuilt from it before
				// each branch.
				ends0.MoveFrom(ends);

                // endsCopy2 gathers the end positions of every matched branch. It is borrowed
                // inside the outer try, so ends0 still goes back to the cache if anything from
                // here on throws.
                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					// Resetting before each branch matters; without it a branch would start from
					// the end positions left by the branch before it.
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LPAREN}))
					{
						// The number given to AddWayNode is the branch's index within this method:
						// 0 here, then 1 and 2 for the branches below.
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.LPAREN);
						expressionLogicalWayCalc(ends);
						Expect(ends, TokenKind.RPAREN);
						// Positions are added rather than assigned, so the paths of several
						// matching branches sit side by side in the result.
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// This set is the union of both sets Alt27 tests. A comparison operator such
					// as '=' therefore passes here even with fStrictLogicalExpressions set, and
					// Alt27 then takes neither of its branches for it.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FOR, TokenKind.PLUS, TokenKind.CURRENT, TokenKind.NAN, TokenKind.RTRIM, TokenKind.NOCYCLE, TokenKind.RANK, TokenKind.LESS_THAN_OR_EQUAL, TokenKind.DAYOFYEAR, TokenKind.SYSDATE, TokenKind.NUMBER, TokenKind.TRAILING, TokenKind.INFINITE, TokenKind.PARTITION, TokenKind.OSERROR, TokenKind.CAST, TokenKind.ASINTEGER, TokenKind.WEEKOFMONTH, TokenKind.KEEP, TokenKind.XMLEXISTS, TokenKind.LIKE, TokenKind.BETWEEN, TokenKind.TRIM, TokenKind.REPEAT, TokenKind.GREATER_THAN, TokenKind.SUBSTRING, TokenKind.FOLLOWING, TokenKind.MINUS, TokenKind.WEEK, TokenKind.BOTH, TokenKind.QUARTEROFYEAR, TokenKind.ROWS, TokenKind.LPAREN, TokenKind.INTEGER, TokenKind.ORDINAL, TokenKind.CURRENT_TIME, TokenKind.FALSE, TokenKind.INTERVAL, TokenKind.QUESTION, TokenKind.NILKEYWORD, TokenKind.DENSE_RANK, TokenKind.EQUAL, TokenKind.LOCATE, TokenKind.QUOTED_ID, TokenKind.IN, TokenKind.BOOLEAN, TokenKind.XMLSEQUENCE, TokenKind.NOT, TokenKind.NOT_EQUAL_BANG, TokenKind.ROLLUP, TokenKind.XMLSERIALIZE, TokenKind.HOUR, TokenKind.EXTRACT, TokenKind.WEEKOFQUARTER, TokenKind.FIRST, TokenKind.SECOND, TokenKind.ANY, TokenKind.NULL, TokenKind.PERCENTILE_CONT, TokenKind.FLOAT, TokenKind.MONTH, TokenKind.DAYOFWEEK, TokenKind.TRUE, TokenKind.HOUR_MINUTE, TokenKind.IGNORE, TokenKind.IS, TokenKind.ANYDATA, TokenKind.LITERAL, TokenKind.AT, TokenKind.RESPECT, TokenKind.RANGE, TokenKind.UNBOUNDED, TokenKind.DAYOFMONTH, TokenKind.NOT_EQUAL_CARET, TokenKind.DATE, TokenKind.LAST, TokenKind.YEAR, TokenKind.NOT_EQUAL, TokenKind.PRECEDING, TokenKind.NULLS, TokenKind.WITHIN, TokenKind.ID, TokenKind.FACTORIAL, TokenKind.CASE, TokenKind.COLON_PARAMETER, TokenKind.LEADING, TokenKind.XMLQUERY, TokenKind.NOT_EQUAL_TILDE, TokenKind.CURRENT_DATE, TokenKind.PRIOR, TokenKind.CURRENT_TIMESTAMP, TokenKind.WEEKOFYEAR, TokenKind.ROWNUM, TokenKind.MINUTE, TokenKind.POSITION, TokenKind.LTRIM, TokenKind.LESS_THAN, TokenKind.SIBLINGS, TokenKind.OVER, TokenKind.GREATER_THAN_OR_EQUAL}))
					{
						this.AddWayNode(ends, 1);
						// Alt27 supplies the left operand, which may be left out in non-strict
						// mode. Alt28 supplies the comparison or predicate that must follow it.
						Alt27(ends);
						Alt28(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// EXISTS is in neither of the other two sets, so with EXISTS next only this
					// branch runs.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.EXISTS}))
					{
						this.AddWayNode(ends, 2);
						Expect(ends, TokenKind.EXISTS);
						Expect(ends, TokenKind.LPAREN);
						subSelectStatementWayCalc(ends);
						Expect(ends, TokenKind.RPAREN);
						endsCopy2.AddFrom(ends);
					}
					// ends takes over the positions gathered from every branch that matched.
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					// Both scratch lists go back to the cache on every exit, including an
					// exception from a nested rule call, in the reverse order they were taken.
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Chooses the left operand of a comparison. Branch 0 consumes nothing: when non-strict and
		/// the next token is already a comparison or predicate word, the positions pass straight
		/// on, so '= 5' with no left side keeps a path. Branch 1 parses a full expression. The two
		/// sets share no token, so for a given lookahead at most one branch runs.
		/// </summary>
		protected void Alt27(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					// The flag is tested before the token, so in strict mode this branch is never
					// entered and the left operand becomes mandatory.
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new TokenKind[]{TokenKind.NOT_EQUAL_CARET, TokenKind.NOT_EQUAL_TILDE, TokenKind.BETWEEN, TokenKind.LIKE, TokenKind.NOT, TokenKind.GREATER_THAN_OR_EQUAL, TokenKind.IS, TokenKind.GREATER_THAN, TokenKind.LESS_THAN_OR_EQUAL, TokenKind.IN, TokenKind.NOT_EQUAL_BANG, TokenKind.NOT_EQUAL, TokenKind.EQUAL, TokenKind.LESS_THAN}))
					{
						// Nothing is consumed; the positions are recorded under index 0 and
						// carried into the result unchanged.
						this.AddWayNode(ends, 0);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// Every token here can start an expression; none of the operator words from
					// branch 0 appear, which keeps the branches exclusive.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FOR, TokenKind.PLUS, TokenKind.CURRENT, TokenKind.NAN, TokenKind.RTRIM, TokenKind.NOCYCLE, TokenKind.RANK, TokenKind.CURRENT_TIMESTAMP, TokenKind.WEEKOFYEAR, TokenKind.SYSDATE, TokenKind.HOUR, TokenKind.INFINITE, TokenKind.PARTITION, TokenKind.OSERROR, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.TRAILING, TokenKind.KEEP, TokenKind.XMLEXISTS, TokenKind.PRIOR, TokenKind.REPEAT, TokenKind.SUBSTRING, TokenKind.FOLLOWING, TokenKind.MINUS, TokenKind.WEEK, TokenKind.BOTH, TokenKind.QUARTEROFYEAR, TokenKind.ROWS, TokenKind.LPAREN, TokenKind.INTEGER, TokenKind.ORDINAL, TokenKind.CURRENT_TIME, TokenKind.FALSE, TokenKind.INTERVAL, TokenKind.QUESTION, TokenKind.QUOTED_ID, TokenKind.DENSE_RANK, TokenKind.WEEKOFMONTH, TokenKind.LOCATE, TokenKind.TRIM, TokenKind.BOOLEAN, TokenKind.XMLSEQUENCE, TokenKind.ROLLUP, TokenKind.NUMBER, TokenKind.EXTRACT, TokenKind.WEEKOFQUARTER, TokenKind.FIRST, TokenKind.SECOND, TokenKind.ANY, TokenKind.XMLSERIALIZE, TokenKind.CAST, TokenKind.FLOAT, TokenKind.MONTH, TokenKind.DAYOFWEEK, TokenKind.TRUE, TokenKind.PERCENTILE_CONT, TokenKind.HOUR_MINUTE, TokenKind.IGNORE, TokenKind.ANYDATA, TokenKind.LITERAL, TokenKind.NULL, TokenKind.AT, TokenKind.RESPECT, TokenKind.RANGE, TokenKind.UNBOUNDED, TokenKind.DAYOFMONTH, TokenKind.DATE, TokenKind.LAST, TokenKind.YEAR, TokenKind.PRECEDING, TokenKind.NULLS, TokenKind.WITHIN, TokenKind.ID, TokenKind.FACTORIAL, TokenKind.CASE, TokenKind.COLON_PARAMETER, TokenKind.LEADING, TokenKind.XMLQUERY, TokenKind.MINUTE, TokenKind.CURRENT_DATE, TokenKind.NILKEYWORD, TokenKind.SIBLINGS, TokenKind.ROWNUM, TokenKind.POSITION, TokenKind.LTRIM, TokenKind.OVER}))
					{
						this.AddWayNode(ends, 1);
						expressionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Parses what follows the left operand, trying six forms from one start. These are '='
		/// with NAN or INFINITE (non-strict only), a comparison operator with a right operand, IS
		/// [NOT] NULL, [NOT] BETWEEN, [NOT] LIKE with optional ESCAPE, and [NOT] IN with a parenthesised
		/// list. With '=' next in non-strict mode, branches 0 and 1 both run. NAN and INFINITE also
		/// start an expression in Alt30, so 'x = NAN' keeps positions from both branches.
		/// </summary>
		protected void Alt28(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					// The '=' form is reachable only when fStrictLogicalExpressions is off; EQUAL
					// also opens branch 1, so in strict mode '=' is still handled there.
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new TokenKind[]{TokenKind.EQUAL}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.EQUAL);
						// Alt29 takes the single NAN or INFINITE keyword that must follow '=' on
						// this path.
						Alt29(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT_EQUAL_CARET, TokenKind.NOT_EQUAL_TILDE, TokenKind.GREATER_THAN_OR_EQUAL, TokenKind.GREATER_THAN, TokenKind.LESS_THAN_OR_EQUAL, TokenKind.NOT_EQUAL_BANG, TokenKind.NOT_EQUAL, TokenKind.EQUAL, TokenKind.LESS_THAN}))
					{
						this.AddWayNode(ends, 1);
						// comparisonOperatorWayCalc consumes the operator, then Alt30 parses the
						// right side, which may be a set comparison.
						comparisonOperatorWayCalc(ends);
						Alt30(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.IS}))
					{
						this.AddWayNode(ends, 2);
						Expect(ends, TokenKind.IS);
						// Opt36 lets NOT sit between IS and NULL, so the NULL expected next closes
						// both the 'IS NULL' and 'IS NOT NULL' paths.
						Opt36(ends);
						Expect(ends, TokenKind.NULL);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// NOT opens branches 3, 4 and 5 together. Which of them continues is settled
					// by the BETWEEN, LIKE or IN expected right after the optional NOT.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT, TokenKind.BETWEEN}))
					{
						this.AddWayNode(ends, 3);
						Opt37(ends);
						Expect(ends, TokenKind.BETWEEN);
						// The lower bound is parsed after BETWEEN, then Opt38 adds the optional
						// COLLATE tail, then AND and the upper bound follow.
						expressionWayCalc(ends);
						Opt38(ends);
						Expect(ends, TokenKind.AND);
						expressionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LIKE, TokenKind.NOT}))
					{
						this.AddWayNode(ends, 4);
						Opt39(ends);
						Expect(ends, TokenKind.LIKE);
						expressionWayCalc(ends);
						// ESCAPE is optional on this branch; the positions after the pattern
						// are kept alongside those after ESCAPE and a second expression.
						WayPointList endsNoEscape = Helpers.WayPointListCache.Get();
						try
						{
							endsNoEscape.CopyFrom(ends);
							this.AddWayNode(endsNoEscape, 0);
							if (CheckLAToken(ends, new TokenKind[]{TokenKind.ESCAPE}))
							{
								this.AddWayNode(ends, 1);
								Expect(ends, TokenKind.ESCAPE);
								expressionWayCalc(ends);
							}
							ends.AddFrom(endsNoEscape);
						}
						finally
						{
							Helpers.WayPointListCache.Put(endsNoEscape);
						}
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.IN, TokenKind.NOT}))
					{
						this.AddWayNode(ends, 5);
						Opt40(ends);
						Expect(ends, TokenKind.IN);
						Expect(ends, TokenKind.LPAREN);
						// Alt31 decides between a subquery and an expression list inside the
						// parentheses.
						Alt31(ends);
						Expect(ends, TokenKind.RPAREN);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Accepts NAN or INFINITE as the value after '=' in Alt28's first branch. Each branch
		/// tests one distinct token, so at most one is taken.
		/// </summary>
		protected void Alt29(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NAN}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.NAN);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.INFINITE}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.INFINITE);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		/// <summary>
		/// Parses the right side of a comparison: an ordinary expression, or ALL, SOME or ANY
		/// handled by expressionCompWithSetWayCalc. ANY is in both lookahead sets. After '= ANY',
		/// both branches are followed, keeping ANY as a set quantifier and ANY as the start of an
		/// expression.
		/// </summary>
		protected void Alt30(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FOR, TokenKind.PLUS, TokenKind.CURRENT, TokenKind.NAN, TokenKind.RTRIM, TokenKind.NOCYCLE, TokenKind.RANK, TokenKind.CURRENT_TIMESTAMP, TokenKind.WEEKOFYEAR, TokenKind.SYSDATE, TokenKind.HOUR, TokenKind.INFINITE, TokenKind.PARTITION, TokenKind.OSERROR, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.TRAILING, TokenKind.KEEP, TokenKind.XMLEXISTS, TokenKind.PRIOR, TokenKind.REPEAT, TokenKind.SUBSTRING, TokenKind.FOLLOWING, TokenKind.MINUS, TokenKind.WEEK, TokenKind.BOTH, TokenKind.QUARTEROFYEAR, TokenKind.ROWS, TokenKind.LPAREN, TokenKind.INTEGER, TokenKind.ORDINAL, TokenKind.CURRENT_TIME, TokenKind.FALSE, TokenKind.INTERVAL, TokenKind.QUESTION, TokenKind.QUOTED_ID, TokenKind.DENSE_RANK, TokenKind.WEEKOFMONTH, TokenKind.LOCATE, TokenKind.TRIM, TokenKind.BOOLEAN, TokenKind.XMLSEQUENCE, TokenKind.ROLLUP, TokenKind.NUMBER, TokenKind.EXTRACT, TokenKind.WEEKOFQUARTER, TokenKind.FIRST, TokenKind.SECOND, TokenKind.ANY, TokenKind.XMLSERIALIZE, TokenKind.CAST, TokenKind.FLOAT, TokenKind.MONTH, TokenKind.DAYOFWEEK, TokenKind.TRUE, TokenKind.PERCENTILE_CONT, TokenKind.HOUR_MINUTE, TokenKind.IGNORE, TokenKind.ANYDATA, TokenKind.LITERAL, TokenKind.NULL, TokenKind.AT, TokenKind.RESPECT, TokenKind.RANGE, TokenKind.UNBOUNDED, TokenKind.DAYOFMONTH, TokenKind.DATE, TokenKind.LAST, TokenKind.YEAR, TokenKind.PRECEDING, TokenKind.NULLS, TokenKind.WITHIN, TokenKind.ID, TokenKind.FACTORIAL, TokenKind.CASE, TokenKind.COLON_PARAMETER, TokenKind.LEADING, TokenKind.XMLQUERY, TokenKind.MINUTE, TokenKind.CURRENT_DATE, TokenKind.NILKEYWORD, TokenKind.SIBLINGS, TokenKind.ROWNUM, TokenKind.POSITION, TokenKind.LTRIM, TokenKind.OVER}))
					{
						this.AddWayNode(ends, 0);
						expressionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.ALL, TokenKind.SOME, TokenKind.ANY}))
					{
						this.AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		/// <summary>
		/// Optional NOT inside IS [NOT] NULL. ends0, a copy of the incoming positions, stands for
		/// leaving NOT out, while ends goes on through NOT. Merging them at the end keeps both
		/// forms open.
		/// </summary>
		protected void Opt36(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				// CopyFrom rather than MoveFrom, because ends is still needed as the start of the
				// NOT path below.
				ends0.CopyFrom(ends);
				
				// The skip path is marked with index 0 only when NULL is next, the token that
				// directly follows IS when NOT is absent. It is merged back whether or not it was
				// marked.
				if (CheckLAToken(ends0, new TokenKind[]{TokenKind.NULL}))
				{
					this.AddWayNode(ends0, 0);
				}

				// The taken path is marked 1 and consumes NOT, advancing the positions in ends.
				if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT}))
				{
					this.AddWayNode(ends, 1);
					Expect(ends, TokenKind.NOT);
				}
				// The skip positions are added to those after NOT, so ends holds both paths when
				// the method returns.
				ends.AddFrom(ends0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}				
		
		
		
		/// <summary>
		/// Same shape as Opt36 for the NOT before BETWEEN. Index 0 marks skipping NOT when BETWEEN
		/// is next, index 1 consumes NOT, and both path sets are merged.
		/// </summary>
		protected void Opt37(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.CopyFrom(ends);
				
				if (CheckLAToken(ends0, new TokenKind[]{TokenKind.BETWEEN}))
				{
					this.AddWayNode(ends0, 0);
				}

				if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT}))
				{
					this.AddWayNode(ends, 1);
					Expect(ends, TokenKind.NOT);
				}
				ends.AddFrom(ends0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}				
		
		
		
		/// <summary>
		/// Optional COLLATE clause after a BETWEEN operand. Unlike the other Opt methods, the skip
		/// path is marked with index 0 without any lookahead test, so it is recorded whatever token
		/// follows.
		/// </summary>
		protected void Opt38(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.CopyFrom(ends);
				
				this.AddWayNode(ends0, 0);

				// Taking the clause consumes COLLATE and a full expression; the skip copy in ends0
				// is then merged in.
				if (CheckLAToken(ends, new TokenKind[]{TokenKind.COLLATE}))
				{
					this.AddWayNode(ends, 1);
					Expect(ends, TokenKind.COLLATE);
					expressionWayCalc(ends);
				}
				ends.AddFrom(ends0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}				
		
		
		
		/// <summary>
		/// Optional NOT before LIKE, shaped as Opt36. The skip path is marked 0 when LIKE is next,
		/// the NOT path is marked 1, and both are merged.
		/// </summary>
		protected void Opt39(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.CopyFrom(ends);
				
				if (CheckLAToken(ends0, new TokenKind[]{TokenKind.LIKE}))
				{
					this.AddWayNode(ends0, 0);
				}

				if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT}))
				{
					this.AddWayNode(ends, 1);
					Expect(ends, TokenKind.NOT);
				}
				ends.AddFrom(ends0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}				
		
		
		
		/// <summary>
		/// Optional NOT before IN, shaped as Opt36. The skip path is marked 0 when IN is next, the
		/// NOT path is marked 1, and both are merged.
		/// </summary>
		protected void Opt40(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.CopyFrom(ends);
				
				if (CheckLAToken(ends0, new TokenKind[]{TokenKind.IN}))
				{
					this.AddWayNode(ends0, 0);
				}

				if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT}))
				{
					this.AddWayNode(ends, 1);
					Expect(ends, TokenKind.NOT);
				}
				ends.AddFrom(ends0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}				
		
		
		
		/// <summary>
		/// Parses the body of IN ( ... ): a subquery starting with SELECT, WITH or '(', or an
		/// expression list. '(' is in both sets, so for 'IN ((' both the subquery and the
		/// expression-list readings are followed.
		/// </summary>
		protected void Alt31(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.SELECT, TokenKind.WITH, TokenKind.LPAREN}))
					{
						this.AddWayNode(ends, 0);
						subSelectStatementWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FOR, TokenKind.PLUS, TokenKind.CURRENT, TokenKind.NAN, TokenKind.RTRIM, TokenKind.NOCYCLE, TokenKind.RANK, TokenKind.CURRENT_TIMESTAMP, TokenKind.WEEKOFYEAR, TokenKind.SYSDATE, TokenKind.HOUR, TokenKind.INFINITE, TokenKind.PARTITION, TokenKind.OSERROR, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.TRAILING, TokenKind.KEEP, TokenKind.XMLEXISTS, TokenKind.PRIOR, TokenKind.REPEAT, TokenKind.SUBSTRING, TokenKind.FOLLOWING, TokenKind.MINUS, TokenKind.WEEK, TokenKind.BOTH, TokenKind.QUARTEROFYEAR, TokenKind.ROWS, TokenKind.LPAREN, TokenKind.INTEGER, TokenKind.ORDINAL, TokenKind.CURRENT_TIME, TokenKind.FALSE, TokenKind.INTERVAL, TokenKind.QUESTION, TokenKind.QUOTED_ID, TokenKind.DENSE_RANK, TokenKind.WEEKOFMONTH, TokenKind.LOCATE, TokenKind.TRIM, TokenKind.BOOLEAN, TokenKind.XMLSEQUENCE, TokenKind.ROLLUP, TokenKind.NUMBER, TokenKind.EXTRACT, TokenKind.WEEKOFQUARTER, TokenKind.FIRST, TokenKind.SECOND, TokenKind.ANY, TokenKind.XMLSERIALIZE, TokenKind.CAST, TokenKind.FLOAT, TokenKind.MONTH, TokenKind.DAYOFWEEK, TokenKind.TRUE, TokenKind.PERCENTILE_CONT, TokenKind.HOUR_MINUTE, TokenKind.IGNORE, TokenKind.ANYDATA, TokenKind.LITERAL, TokenKind.NULL, TokenKind.AT, TokenKind.RESPECT, TokenKind.RANGE, TokenKind.UNBOUNDED, TokenKind.DAYOFMONTH, TokenKind.DATE, TokenKind.LAST, TokenKind.YEAR, TokenKind.PRECEDING, TokenKind.NULLS, TokenKind.WITHIN, TokenKind.ID, TokenKind.FACTORIAL, TokenKind.CASE, TokenKind.COLON_PARAMETER, TokenKind.LEADING, TokenKind.XMLQUERY, TokenKind.MINUTE, TokenKind.CURRENT_DATE, TokenKind.NILKEYWORD, TokenKind.SIBLINGS, TokenKind.ROWNUM, TokenKind.POSITION, TokenKind.LTRIM, TokenKind.OVER}))
					{
						this.AddWayNode(ends, 1);
						expressionsListWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Accepts one comparison operator in nine single-token branches, 0 to 8. The order is =,
		/// &gt;, &lt;, &gt;=, &lt;=, then the four not-equal spellings. The tokens are distinct, so
		/// at most one branch runs, and its index alone tells the operators apart.
		/// </summary>
		protected void Alt32(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.EQUAL}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.EQUAL);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.GREATER_THAN}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.GREATER_THAN);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LESS_THAN}))
					{
						this.AddWayNode(ends, 2);
						Expect(ends, TokenKind.LESS_THAN);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.GREATER_THAN_OR_EQUAL}))
					{
						this.AddWayNode(ends, 3);
						Expect(ends, TokenKind.GREATER_THAN_OR_EQUAL);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LESS_THAN_OR_EQUAL}))
					{
						this.AddWayNode(ends, 4);
						Expect(ends, TokenKind.LESS_THAN_OR_EQUAL);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT_EQUAL}))
					{
						this.AddWayNode(ends, 5);
						Expect(ends, TokenKind.NOT_EQUAL);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT_EQUAL_BANG}))
					{
						this.AddWayNode(ends, 6);
						Expect(ends, TokenKind.NOT_EQUAL_BANG);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT_EQUAL_CARET}))
					{
						this.AddWayNode(ends, 7);
						Expect(ends, TokenKind.NOT_EQUAL_CARET);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NOT_EQUAL_TILDE}))
					{
						this.AddWayNode(ends, 8);
						Expect(ends, TokenKind.NOT_EQUAL_TILDE);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Accepts ANY, SOME or ALL as branches 0, 1 and 2. The tokens are distinct, so at most one
		/// branch runs.
		/// </summary>
		protected void Alt33(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.ANY}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.ANY);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.SOME}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.SOME);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.ALL}))
					{
						this.AddWayNode(ends, 2);
						Expect(ends, TokenKind.ALL);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		/// <summary>
		/// Repeats the additive tail of an expression: zero or more rounds of '+', '-' or '||',
		/// each followed by a factor. yps0 collects every point where the repetition may stop: the
		/// incoming positions for zero rounds, plus the positions after each complete round. If
		/// ends arrives just after 'a' in 'a + b - c', yps0 gains the stop after 'a', then after '+
		/// b', then after '- c'.
		/// </summary>
		protected void Iter16(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList yps0 = Helpers.WayPointListCache.Get();
			try
			{
				// A copy, not a move, because ends must still start the first round.
				yps0.CopyFrom(ends);
				
				// Index 0 marks stopping before any operator.
				this.AddWayNode(yps0, 0);
				
				do
				{		
					// Alt34 consumes the operator and expressionFactorWayCalc its right operand.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CONCAT, TokenKind.MINUS, TokenKind.PLUS}))
					{
						this.AddWayNode(ends, 1);
						Alt34(ends);
						expressionFactorWayCalc(ends);
						// The round's end positions join yps0 as further exits, passing 0 as for
						// the zero-round exit.
						ListAddWithWayNode(yps0, ends, 0);
					}
				} while (ends.Count != 0);
				// The result is the collected exits, not whatever is left in ends after the last
				// round.
				ends.MoveFrom(yps0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(yps0);
			}
		}
		
		
		
		
		/// <summary>
		/// Consumes one additive operator: '+', '-' or '||' as branches 0, 1 and 2. These are
		/// exactly the three tokens Iter16 tests before calling it.
		/// </summary>
		protected void Alt34(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.PLUS}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.PLUS);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.MINUS}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.MINUS);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CONCAT}))
					{
						this.AddWayNode(ends, 2);
						Expect(ends, TokenKind.CONCAT);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		/// <summary>
		/// Same loop as Iter16 at the multiplicative level. Each round consumes '*' or '/' through
		/// Alt35 and then a unary operand. yps0 keeps the exit before the first round and after
		/// every round, and becomes the result.
		/// </summary>
		protected void Iter17(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList yps0 = Helpers.WayPointListCache.Get();
			try
			{
				yps0.CopyFrom(ends);
				
				this.AddWayNode(yps0, 0);
				
				do
				{		
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.ASTERISK, TokenKind.SLASH}))
					{
						this.AddWayNode(ends, 1);
						Alt35(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(yps0, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(yps0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(yps0);
			}
		}
		
		
		
		
		/// <summary>
		/// Consumes '*' as branch 0 or '/' as branch 1, the two tokens Iter17 tests before calling
		/// it.
		/// </summary>
		protected void Alt35(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.ASTERISK}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.ASTERISK);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.SLASH}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.SLASH);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Parses a unary operand: a leading sign followed by another unary operand, or a term.
		/// MINUS and PLUS appear only in the first set, so the two branches never both run for the
		/// same lookahead.
		/// </summary>
		protected void Alt36(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.MINUS, TokenKind.PLUS}))
					{
						this.AddWayNode(ends, 0);
						// Alt37 consumes the sign, then expressionUnaryWayCalc parses the operand
						// after it.
						Alt37(ends);
						expressionUnaryWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FOR, TokenKind.CURRENT, TokenKind.NAN, TokenKind.NOCYCLE, TokenKind.RANK, TokenKind.CURRENT_TIMESTAMP, TokenKind.WEEKOFYEAR, TokenKind.HOUR, TokenKind.INFINITE, TokenKind.RTRIM, TokenKind.OSERROR, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.TRAILING, TokenKind.KEEP, TokenKind.XMLEXISTS, TokenKind.PRIOR, TokenKind.REPEAT, TokenKind.PARTITION, TokenKind.SUBSTRING, TokenKind.FOLLOWING, TokenKind.SYSDATE, TokenKind.WEEK, TokenKind.BOTH, TokenKind.QUARTEROFYEAR, TokenKind.ROWS, TokenKind.LPAREN, TokenKind.INTEGER, TokenKind.ORDINAL, TokenKind.CURRENT_TIME, TokenKind.FALSE, TokenKind.INTERVAL, TokenKind.QUESTION, TokenKind.QUOTED_ID, TokenKind.DENSE_RANK, TokenKind.WEEKOFMONTH, TokenKind.LOCATE, TokenKind.TRIM, TokenKind.BOOLEAN, TokenKind.XMLSEQUENCE, TokenKind.ROLLUP, TokenKind.NUMBER, TokenKind.EXTRACT, TokenKind.WEEKOFQUARTER, TokenKind.FIRST, TokenKind.SECOND, TokenKind.ANY, TokenKind.XMLSERIALIZE, TokenKind.CAST, TokenKind.FLOAT, TokenKind.MONTH, TokenKind.DAYOFWEEK, TokenKind.TRUE, TokenKind.PERCENTILE_CONT, TokenKind.HOUR_MINUTE, TokenKind.IGNORE, TokenKind.ANYDATA, TokenKind.LITERAL, TokenKind.NULL, TokenKind.AT, TokenKind.RESPECT, TokenKind.RANGE, TokenKind.UNBOUNDED, TokenKind.DAYOFMONTH, TokenKind.DATE, TokenKind.LAST, TokenKind.YEAR, TokenKind.PRECEDING, TokenKind.NULLS, TokenKind.WITHIN, TokenKind.ID, TokenKind.FACTORIAL, TokenKind.CASE, TokenKind.COLON_PARAMETER, TokenKind.LEADING, TokenKind.XMLQUERY, TokenKind.MINUTE, TokenKind.CURRENT_DATE, TokenKind.NILKEYWORD, TokenKind.SIBLINGS, TokenKind.ROWNUM, TokenKind.POSITION, TokenKind.LTRIM, TokenKind.OVER}))
					{
						this.AddWayNode(ends, 1);
						expressionTermWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Consumes the sign for Alt36's first branch: '-' as index 0 and '+' as index 1.
		/// </summary>
		protected void Alt37(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.MINUS}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.MINUS);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.PLUS}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.PLUS);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Parses a single term, trying fourteen forms from the same start. The forms are a
		/// parenthesised expression, a constant, a column, a function call, a parenthesised
		/// subquery, an analytic expression, CASE, CAST, SUBSTRING, '?', AT, a colon parameter,
		/// PRIOR with an expression, and EXTRACT. Many sets overlap, so one token can keep several
		/// readings alive. CAST appears in the column, function, analytic and CAST sets, so a term
		/// starting with CAST is followed down branches 2, 3, 5 and 7.
		/// </summary>
		protected void Alt38(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					// '(' also opens branch 4, so both the parenthesised-expression and
					// parenthesised-subquery readings are followed from here.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LPAREN}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.LPAREN);
						expressionWayCalc(ends);
						Expect(ends, TokenKind.RPAREN);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// These twelve tokens are exactly the ones Alt39 has branches for.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FLOAT, TokenKind.CURRENT_TIMESTAMP, TokenKind.CURRENT_TIME, TokenKind.CURRENT_DATE, TokenKind.DATE, TokenKind.NULL, TokenKind.INTERVAL, TokenKind.TRUE, TokenKind.LITERAL, TokenKind.INTEGER, TokenKind.SYSDATE, TokenKind.FALSE}))
					{
						this.AddWayNode(ends, 1);
						constantWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// TRIM, LTRIM, RTRIM and ANY are absent here but present in the function and
					// analytic sets, so those words start only a function-style reading. ROWNUM is
					// the reverse and appears only here.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.OVER, TokenKind.NILKEYWORD, TokenKind.WITHIN, TokenKind.BOTH, TokenKind.LEADING, TokenKind.DAYOFWEEK, TokenKind.NUMBER, TokenKind.DAYOFMONTH, TokenKind.RANGE, TokenKind.RESPECT, TokenKind.DENSE_RANK, TokenKind.INFINITE, TokenKind.MINUTE, TokenKind.FOLLOWING, TokenKind.WEEKOFYEAR, TokenKind.WEEKOFMONTH, TokenKind.OSERROR, TokenKind.SECOND, TokenKind.ID, TokenKind.BOOLEAN, TokenKind.POSITION, TokenKind.HOUR_MINUTE, TokenKind.QUOTED_ID, TokenKind.ROWNUM, TokenKind.SIBLINGS, TokenKind.NOCYCLE, TokenKind.NAN, TokenKind.YEAR, TokenKind.PERCENTILE_CONT, TokenKind.WEEK, TokenKind.WEEKOFQUARTER, TokenKind.CURRENT_DATE, TokenKind.ANYDATA, TokenKind.XMLSEQUENCE, TokenKind.PRECEDING, TokenKind.PARTITION, TokenKind.RANK, TokenKind.FACTORIAL, TokenKind.XMLSERIALIZE, TokenKind.TRAILING, TokenKind.FIRST, TokenKind.REPEAT, TokenKind.CAST, TokenKind.LOCATE, TokenKind.IGNORE, TokenKind.LAST, TokenKind.ORDINAL, TokenKind.HOUR, TokenKind.XMLEXISTS, TokenKind.FOR, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.ROLLUP, TokenKind.ROWS, TokenKind.CURRENT, TokenKind.NULLS, TokenKind.MONTH, TokenKind.XMLQUERY, TokenKind.QUARTEROFYEAR, TokenKind.KEEP, TokenKind.UNBOUNDED}))
					{
						this.AddWayNode(ends, 2);
						dbColumnWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// Branches 3 and 5 test the same token set, so every function-like start is
					// followed both as a plain function call and as an analytic expression.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.TRIM, TokenKind.NILKEYWORD, TokenKind.WITHIN, TokenKind.BOTH, TokenKind.LEADING, TokenKind.DAYOFWEEK, TokenKind.NUMBER, TokenKind.DAYOFMONTH, TokenKind.RANGE, TokenKind.RESPECT, TokenKind.DENSE_RANK, TokenKind.OVER, TokenKind.INFINITE, TokenKind.MINUTE, TokenKind.FOLLOWING, TokenKind.WEEKOFYEAR, TokenKind.WEEKOFMONTH, TokenKind.OSERROR, TokenKind.KEEP, TokenKind.ID, TokenKind.BOOLEAN, TokenKind.POSITION, TokenKind.CURRENT_DATE, TokenKind.HOUR_MINUTE, TokenKind.XMLQUERY, TokenKind.QUOTED_ID, TokenKind.SIBLINGS, TokenKind.NOCYCLE, TokenKind.NAN, TokenKind.RTRIM, TokenKind.YEAR, TokenKind.PERCENTILE_CONT, TokenKind.WEEK, TokenKind.WEEKOFQUARTER, TokenKind.ANY, TokenKind.ANYDATA, TokenKind.XMLSEQUENCE, TokenKind.PRECEDING, TokenKind.PARTITION, TokenKind.RANK, TokenKind.FACTORIAL, TokenKind.XMLSERIALIZE, TokenKind.TRAILING, TokenKind.FIRST, TokenKind.SECOND, TokenKind.REPEAT, TokenKind.CAST, TokenKind.LOCATE, TokenKind.IGNORE, TokenKind.LAST, TokenKind.ORDINAL, TokenKind.HOUR, TokenKind.XMLEXISTS, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.ROLLUP, TokenKind.ROWS, TokenKind.CURRENT, TokenKind.NULLS, TokenKind.MONTH, TokenKind.FOR, TokenKind.QUARTEROFYEAR, TokenKind.LTRIM, TokenKind.UNBOUNDED}))
					{
						this.AddWayNode(ends, 3);
						SQLFunctionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LPAREN}))
					{
						this.AddWayNode(ends, 4);
						Expect(ends, TokenKind.LPAREN);
						subSelectStatementWayCalc(ends);
						Expect(ends, TokenKind.RPAREN);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.TRIM, TokenKind.NILKEYWORD, TokenKind.WITHIN, TokenKind.BOTH, TokenKind.LEADING, TokenKind.DAYOFWEEK, TokenKind.NUMBER, TokenKind.DAYOFMONTH, TokenKind.RANGE, TokenKind.RESPECT, TokenKind.DENSE_RANK, TokenKind.OVER, TokenKind.INFINITE, TokenKind.MINUTE, TokenKind.FOLLOWING, TokenKind.WEEKOFYEAR, TokenKind.WEEKOFMONTH, TokenKind.OSERROR, TokenKind.KEEP, TokenKind.ID, TokenKind.BOOLEAN, TokenKind.POSITION, TokenKind.CURRENT_DATE, TokenKind.HOUR_MINUTE, TokenKind.XMLQUERY, TokenKind.QUOTED_ID, TokenKind.SIBLINGS, TokenKind.NOCYCLE, TokenKind.NAN, TokenKind.RTRIM, TokenKind.YEAR, TokenKind.PERCENTILE_CONT, TokenKind.WEEK, TokenKind.WEEKOFQUARTER, TokenKind.ANY, TokenKind.ANYDATA, TokenKind.XMLSEQUENCE, TokenKind.PRECEDING, TokenKind.PARTITION, TokenKind.RANK, TokenKind.FACTORIAL, TokenKind.XMLSERIALIZE, TokenKind.TRAILING, TokenKind.FIRST, TokenKind.SECOND, TokenKind.REPEAT, TokenKind.CAST, TokenKind.LOCATE, TokenKind.IGNORE, TokenKind.LAST, TokenKind.ORDINAL, TokenKind.HOUR, TokenKind.XMLEXISTS, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.ROLLUP, TokenKind.ROWS, TokenKind.CURRENT, TokenKind.NULLS, TokenKind.MONTH, TokenKind.FOR, TokenKind.QUARTEROFYEAR, TokenKind.LTRIM, TokenKind.UNBOUNDED}))
					{
						this.AddWayNode(ends, 5);
						analyticExpressionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CASE}))
					{
						this.AddWayNode(ends, 6);
						caseFunctionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CAST}))
					{
						this.AddWayNode(ends, 7);
						castFunctionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.SUBSTRING}))
					{
						this.AddWayNode(ends, 8);
						substringFunctionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.QUESTION}))
					{
						this.AddWayNode(ends, 9);
						Expect(ends, TokenKind.QUESTION);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.AT}))
					{
						this.AddWayNode(ends, 10);
						Expect(ends, TokenKind.AT);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.COLON_PARAMETER}))
					{
						this.AddWayNode(ends, 11);
						Expect(ends, TokenKind.COLON_PARAMETER);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					// PRIOR is followed by a full expression, not just a term, on this branch.
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.PRIOR}))
					{
						this.AddWayNode(ends, 12);
						Expect(ends, TokenKind.PRIOR);
						expressionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.EXTRACT}))
					{
						this.AddWayNode(ends, 13);
						extractExpressionWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Accepts one constant. TRUE, FALSE, NULL, INTEGER, FLOAT, DATE and the four current-date
		/// keywords are taken as single tokens. LITERAL and INTERVAL hand over to
		/// stringLiteralWayCalc and intervalLiteralWayCalc. The twelve branches, indices 0 to 11,
		/// each test a distinct token, so at most one runs.
		/// </summary>
		protected void Alt39(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.TRUE}))
					{
						this.AddWayNode(ends, 0);
						Expect(ends, TokenKind.TRUE);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FALSE}))
					{
						this.AddWayNode(ends, 1);
						Expect(ends, TokenKind.FALSE);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.NULL}))
					{
						this.AddWayNode(ends, 2);
						Expect(ends, TokenKind.NULL);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.LITERAL}))
					{
						this.AddWayNode(ends, 3);
						stringLiteralWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.INTEGER}))
					{
						this.AddWayNode(ends, 4);
						Expect(ends, TokenKind.INTEGER);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.FLOAT}))
					{
						this.AddWayNode(ends, 5);
						Expect(ends, TokenKind.FLOAT);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.INTERVAL}))
					{
						this.AddWayNode(ends, 6);
						intervalLiteralWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.DATE}))
					{
						this.AddWayNode(ends, 7);
						Expect(ends, TokenKind.DATE);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CURRENT_TIME}))
					{
						this.AddWayNode(ends, 8);
						Expect(ends, TokenKind.CURRENT_TIME);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CURRENT_TIMESTAMP}))
					{
						this.AddWayNode(ends, 9);
						Expect(ends, TokenKind.CURRENT_TIMESTAMP);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.CURRENT_DATE}))
					{
						this.AddWayNode(ends, 10);
						Expect(ends, TokenKind.CURRENT_DATE);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.SYSDATE}))
					{
						this.AddWayNode(ends, 11);
						Expect(ends, TokenKind.SYSDATE);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
		
		
		
		
		/// <summary>
		/// Parses a function name. TRIM, LTRIM, RTRIM or ANY go to builtInFunctionNameWayCalc, and
		/// the other accepted words go to qualifiedNameWayCalc. The two sets share no token, so
		/// each name is read in exactly one way.
		/// </summary>
		protected void Alt40(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}

			WayPointList ends0 = Helpers.WayPointListCache.Get();
			try
			{
				ends0.MoveFrom(ends);

                WayPointList endsCopy2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.TRIM, TokenKind.LTRIM, TokenKind.ANY, TokenKind.RTRIM}))
					{
						this.AddWayNode(ends, 0);
						builtInFunctionNameWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.CopyFrom(ends0);
					if (CheckLAToken(ends, new TokenKind[]{TokenKind.OVER, TokenKind.NILKEYWORD, TokenKind.WITHIN, TokenKind.BOTH, TokenKind.LEADING, TokenKind.DAYOFWEEK, TokenKind.NUMBER, TokenKind.DAYOFMONTH, TokenKind.RANGE, TokenKind.RESPECT, TokenKind.DENSE_RANK, TokenKind.INFINITE, TokenKind.MINUTE, TokenKind.FOLLOWING, TokenKind.WEEKOFYEAR, TokenKind.WEEKOFMONTH, TokenKind.OSERROR, TokenKind.SECOND, TokenKind.ID, TokenKind.BOOLEAN, TokenKind.POSITION, TokenKind.HOUR_MINUTE, TokenKind.QUOTED_ID, TokenKind.SIBLINGS, TokenKind.NOCYCLE, TokenKind.NAN, TokenKind.YEAR, TokenKind.PERCENTILE_CONT, TokenKind.WEEK, TokenKind.WEEKOFQUARTER, TokenKind.CURRENT_DATE, TokenKind.ANYDATA, TokenKind.XMLSEQUENCE, TokenKind.PRECEDING, TokenKind.PARTITION, TokenKind.RANK, TokenKind.FACTORIAL, TokenKind.XMLSERIALIZE, TokenKind.TRAILING, TokenKind.FIRST, TokenKind.REPEAT, TokenKind.CAST, TokenKind.LOCATE, TokenKind.IGNORE, TokenKind.LAST, TokenKind.ORDINAL, TokenKind.HOUR, TokenKind.XMLEXISTS, TokenKind.FOR, TokenKind.DAYOFYEAR, TokenKind.ASINTEGER, TokenKind.ROLLUP, TokenKind.ROWS, TokenKind.CURRENT, TokenKind.NULLS, TokenKind.MONTH, TokenKind.XMLQUERY, TokenKind.QUARTEROFYEAR, TokenKind.KEEP, TokenKind.UNBOUNDED}))
					{
						this.AddWayNode(ends, 1);
						qualifiedNameWayCalc(ends);
						endsCopy2.AddFrom(ends);
					}
					ends.MoveFrom(endsCopy2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(endsCopy2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends0);
			}
		}
	}
}
