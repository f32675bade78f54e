/*
 * Parses SQL select statements in two passes over the same tokens. The methods ending in WayCalc
 * carry a list of candidate parse paths (a WayPointList) through the rules and use AddWayNode to
 * record, on each path, which alternative, option or loop step it took. The build methods of the
 * same name without the suffix then read those choices back in the same order through GetWayNode,
 * consume tokens with Get and create the tree nodes. The OptN, AltN and IterN helpers hold the
 * optional parts, choices and loops of the WayCalc rules, and the Parse overrides pair each entry
 * rule's two passes.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Declares no fields. The current token t, the fStrictLogicalExpressions flag and the recorded
	/// choices come from BaseParser, and SQLContext is passed to every node the build methods
	/// create.
	/// </summary>
	internal class SQL89Parser : BaseParser
	{
		public SQL89Parser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext) { }

		/// <summary>
		/// Optional token 13 after the whole statement, read once by SQL89. A copy of the incoming
		/// paths is marked 0 to stand for skipping the token. The paths whose next token is 13 are
		/// marked 1 and stepped over it. The two sets are then merged, so ends leaves holding both
		/// kinds of path and later tokens decide which hold.
		/// </summary>
		protected void Opt1(WayPointList ends)
		{
			// With no live paths there is nothing to mark, so the method records nothing and
			// borrows no list; every helper below opens with this same test.
			if (ends.Count == 0)
			{
				return;
			}
			// Borrowed from Helpers.WayPointListCache and handed back in the finally block, so the
			// list goes back even if a nested call throws; it must not be touched after Put.
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				// The copy carries the paths that skip the option, while ends goes on to the
				// lookahead test for the taking branch.
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 13))
				{
					AddWayNode(ends, 1);
					Expect(ends, 13);
				}
				// Skip paths are appended to the taking paths, so the caller continues with the
				// union of both outcomes.
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional order-by part of a top-level statement, taken when the next token is 14;
		/// selectStatement reads this choice and calls orderByClause only on 1.
		/// </summary>
		protected void Opt2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				// Token 14 is only looked at here: orderByClauseWayCalc expects 14 again as its
				// first step, so CheckLAToken must not consume the token it tests.
				if (CheckLAToken(ends, 14))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Same shape as Opt1 but inside selectStatementWayCalc; its 0 or 1 is the second option
		/// choice selectStatement reads, after the order-by choice.
		/// </summary>
		protected void Opt3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 13))
				{
					AddWayNode(ends, 1);
					Expect(ends, 13);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Loop of set operators between subquery expressions. Each pass needs token 21, 19 or 20,
		/// lets Alt1 record which one, takes an optional 22 through Opt4 and then another subquery
		/// expression. matchStart gathers the paths that leave the loop, each closed with a 0, and
		/// every pass is marked 1 at its start. queryExpression reads one 1 per pass and a final 0
		/// to stop.
		/// </summary>
		protected void Iter1(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				// Marking 0 before the first pass keeps the path with no set operator at all;
				// queryExpression then reads 0 at once and builds a single subquery expression.
				AddWayNode(matchStart, 0);
				// The loop ends only once ends is empty, and nothing in this method removes paths,
				// so it relies on a failed lookahead test or a failed step inside the pass leaving
				// none. Example: after x the paths are {P} and matchStart holds P,0; on 19 the
				// pass gives P,1,… ,y and matchStart gains that path plus a 0; with no further
				// operator ends empties and the loop stops.
				do
				{
					if (CheckLAToken(ends, 21, 19, 20))
					{
						AddWayNode(ends, 1);
						Alt1(ends);
						Opt4(ends);
						subQueryExpressionWayCalc(ends);
						// Each finished pass also counts as a possible exit: the same paths go
						// into matchStart with a closing 0, while ends keeps them to try another
						// pass.
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				// The gathered exit paths become the result; ends is empty here, so nothing from
				// the last failed attempt is carried on.
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Chooses among the set operator tokens 19, 20 and 21, recorded as 0, 1 and 2.
		/// queryExpression calls Get for every case and takes the operator text from t.val, so the
		/// index only keeps its reads in step.
		/// </summary>
		protected void Alt1(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				// The incoming paths are parked in oldEnds. Each branch below restarts ends from a
				// copy of them, walks its own tokens and adds its survivors to tmpEnds, so
				// branches never see each other's results.
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					// Restarting from oldEnds before each test keeps one branch from starting
					// where the previous branch left off.
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 19))
					{
						AddWayNode(ends, 0);
						Expect(ends, 19);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 20))
					{
						AddWayNode(ends, 1);
						Expect(ends, 20);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 21))
					{
						AddWayNode(ends, 2);
						Expect(ends, 21);
						tmpEnds.AddFrom(ends);
					}
					// ends is replaced by the union of all branch results; a path whose next token
					// fits no branch reaches none of the tmpEnds.AddFrom calls and drops out.
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional token 22 after a set operator; queryExpression sets all to true when it reads
		/// 1.
		/// </summary>
		protected void Opt4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				// The skip copy is marked only after it passes a test for 27 or 23, the tokens
				// Alt3 tests when subQueryExpressionWayCalc runs next, so skipping is kept only
				// where a subquery expression can follow.
				if (CheckLAToken(tmpEnds, 27, 23))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 22))
				{
					AddWayNode(ends, 1);
					Expect(ends, 22);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Further order-by items, each after token 16; same loop shape as Iter1, read by
		/// orderByClause as one 1 per extra item and a closing 0.
		/// </summary>
		protected void Iter2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Order-by option of a subselect, read by subSelectStatement; unlike
		/// selectStatementWayCalc, subSelectStatementWayCalc offers no trailing token 13.
		/// </summary>
		protected void Opt5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 14))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional sort direction after an order-by expression, on token 17 or 18; orderByItem
		/// reads this choice before reading Alt2's.
		/// </summary>
		protected void Opt6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 17, 18))
				{
					AddWayNode(ends, 1);
					Alt2(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Token 17 is recorded as 0 and 18 as 1. orderByItem sets Sort to Desc only for 1, so
		/// choice 0 leaves whatever Sort the new SQLOrderByItem starts with.
		/// </summary>
		protected void Alt2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 17))
					{
						AddWayNode(ends, 0);
						Expect(ends, 17);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 18))
					{
						AddWayNode(ends, 1);
						Expect(ends, 18);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// A subquery expression is token 27 followed by a query specification (0), or token 23, a
		/// nested query expression and token 24 (1). subQueryExpression builds a
		/// SQLSubQuerySelectExpression for 0 and a SQLSubQueryExpressions list for 1; the path
		/// through queryExpressionWayCalc leads back here, which is how brackets nest.
		/// </summary>
		protected void Alt3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 27))
					{
						AddWayNode(ends, 0);
						querySpecificationWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 23))
					{
						AddWayNode(ends, 1);
						Expect(ends, 23);
						queryExpressionWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional from part, taken on token 34; fromClauseWayCalc expects 34 itself, and on the
		/// build side fromClause consumes it with Get.
		/// </summary>
		protected void Opt7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 34))
				{
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional where part on token 25. Here the Opt method steps over 25 itself, so
		/// querySpecification must call Get before expressionLogical; moving the Expect into a
		/// called rule would need the build side changed in the same way.
		/// </summary>
		protected void Opt8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 25))
				{
					AddWayNode(ends, 1);
					Expect(ends, 25);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional group-by part; groupByListWayCalc expects 29 and 15 itself, matching the two
		/// Get calls at the start of groupByList.
		/// </summary>
		protected void Opt9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 29))
				{
					AddWayNode(ends, 1);
					groupByListWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional having part on token 26, stepped over here as in Opt8; querySpecification reads
		/// this as the last of its four option choices and stores the condition in Having.
		/// </summary>
		protected void Opt10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 26))
				{
					AddWayNode(ends, 1);
					Expect(ends, 26);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Select mode after token 27: no token (0), token 22 (1) or token 28 (2). selectClause
		/// turns these into a null SelectMode, a SQLSubQuerySelectModeAll and a
		/// SQLSubQuerySelectModeDistinct.
		/// </summary>
		protected void Alt4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					// Branch 0 has no lookahead test, so every incoming path keeps a no-mode
					// alternative even when 22 or 28 is next; later tokens decide which of the two
					// survives.
					AddWayNode(ends, 0);
					tmpEnds.AddFrom(ends);
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 22))
					{
						AddWayNode(ends, 1);
						Expect(ends, 22);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 28))
					{
						AddWayNode(ends, 2);
						Expect(ends, 28);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Table sources after token 34 are optional, so a from part can be empty; fromClause
		/// leaves its SQLFromClause without sources when it reads 0.
		/// </summary>
		protected void Opt11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 110, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Further operands after token 35, each parsed by expressionAndWayCalc. expressionLogical
		/// gathers all of them into one SQLExpressionOr rather than nesting a node per token.
		/// </summary>
		protected void Iter3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 35))
					{
						AddWayNode(ends, 1);
						Expect(ends, 35);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Further group-by expressions after token 16, read one per pass by the while loop in
		/// groupByList.
		/// </summary>
		protected void Iter4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						expressionWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// The select list may be empty: without a matching lookahead only the skip path remains,
		/// and selectList returns an empty SQLSelectItems.
		/// </summary>
		protected void Opt12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 3, 119, 87, 115, 94, 102, 30, 124, 109, 116, 89, 10, 6, 4, 96, 91, 76, 7, 85, 55, 106, 97, 104, 82, 77, 50, 101, 126, 57, 121, 38, 1, 41, 78, 5, 84, 128, 105, 90, 103, 118, 114, 54, 111, 122, 11, 125, 107, 81, 120, 100, 99, 123, 112, 98, 9, 86, 113, 79, 108, 23, 80, 92, 39, 129, 95, 12, 8, 117, 74, 93, 56, 110, 2, 49, 83, 127, 88))
				{
					AddWayNode(ends, 1);
					selectItemWayCalc(ends);
					// The rest of the list is only tried after a first item, so Iter5's choices
					// are read inside selectList's if block and nowhere else.
					Iter5(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Further select items after token 16, each added to the same SQLSelectItems by
		/// selectList.
		/// </summary>
		protected void Iter5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						selectItemWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// The four select item forms, numbered as selectItem's cases: token 30 alone (0), an
		/// alias, token 31 and an expression (1), an object name then token 32 (2), and an
		/// expression with an optional alias (3). Branches 1, 2 and 3 start on overlapping token
		/// lists, so one path can be explored through all three; which survive depends on whether
		/// 31, 32 or neither comes later.
		/// </summary>
		protected void Alt5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 30))
					{
						AddWayNode(ends, 0);
						Expect(ends, 30);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// This list differs from branch 2's by token 7, the token stringLiteralWayCalc
					// expects, since Alt7 lets an alias be a string literal.
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 7, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						aliasExpressionWayCalc(ends);
						Expect(ends, 31);
						expressionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Expect(ends, 32);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Branch 3's list is wider still and includes tokens such as 23 that open
					// other expression forms, since any expression can be a select item.
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 3);
						expressionWayCalc(ends);
						Opt13(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional alias after an expression select item. Its gate adds token 33 and token 7 to
		/// the identifier tokens, covering Alt6's branch 0 and Alt7's string form; selectItem reads
		/// this 0 or 1 and then Alt6's choice.
		/// </summary>
		protected void Opt13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 33, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 7, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 39, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					Alt6(ends);
					aliasExpressionWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Either token 33 is stepped over (0, later a SQLAliasExpressionAsAlias) or nothing is
		/// consumed (1, a SQLAliasExpressionAlias); in both cases the alias itself is walked by
		/// aliasExpressionWayCalc, called after this in Opt13.
		/// </summary>
		protected void Alt6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 33))
					{
						AddWayNode(ends, 0);
						Expect(ends, 33);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 7, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						// Marks the choice without an Expect: the identifier is left for
						// aliasExpressionWayCalc.
						AddWayNode(ends, 1);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// An alias is an identifier (0) or a string literal starting with token 7 (1);
		/// aliasExpression stores an AstTokenIdentifier or an AstTokenString in Alias accordingly.
		/// </summary>
		protected void Alt7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 7))
					{
						AddWayNode(ends, 1);
						stringLiteralWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Outermost of three nested optional prefixes of a database object name, each an
		/// identifier followed by token 75; with the final identifier in dbObjectWayCalc a name has
		/// one to four parts. The skip copy and the taking paths pass the same token test, so both
		/// are kept and the token after each identifier decides which survive.
		/// </summary>
		protected void Opt14(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				// The skip copy is tested against the same tokens as the taking branch because
				// identifierWayCalc follows this option in dbObjectWayCalc.
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					// The nested option is walked before this level's identifier, so dbObject
					// reads the three choices outermost first but parses the innermost prefix
					// first.
					Opt15(ends);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Second prefix level, read by dbObject's second nested if.
		/// </summary>
		protected void Opt15(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					Opt16(ends);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Innermost prefix level; it nests no further, which caps an object name at four parts.
		/// </summary>
		protected void Opt16(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Further table sources after token 16, each a subTableSourceWayCalc; tableSource adds
		/// each result to the same SQLFromGroup.
		/// </summary>
		protected void Iter6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						subTableSourceWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// The three from source forms: token 23 and a bracketed group or subselect (0), an object
		/// name followed by 23, parameters, 24 and an optional alias (1), or an object name with an
		/// optional alias (2). Branches 1 and 2 share one gate, so a name is explored both ways;
		/// the Expect for 23 after the name is where they part.
		/// </summary>
		protected void Alt8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 23))
					{
						AddWayNode(ends, 0);
						Expect(ends, 23);
						Alt9(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						Expect(ends, 23);
						functionParametersListWayCalc(ends);
						Expect(ends, 24);
						Opt17(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Opt18(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Inside the bracket opened in Alt8: a nested table source list closed by 24 (0, a
		/// SQLFromGroup) or a subselect closed by 24 and followed by a required alias (1, a
		/// SQLFromQuery). Token 23 passes both gates, so a second bracket is explored both as a
		/// group and as a subselect.
		/// </summary>
		protected void Alt9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 110, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						tableSourceWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 27, 23))
					{
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
						Expect(ends, 24);
						aliasObjectWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional alias after a table function; its gate adds token 33, Alt10's first branch, to
		/// the identifier tokens.
		/// </summary>
		protected void Opt17(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 33, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 39, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional alias after a plain object name, read by subTableSource case 2 before it calls
		/// aliasObject.
		/// </summary>
		protected void Opt18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 33, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 39, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Token 33 is stepped over (0) or nothing is consumed (1). aliasObject makes a
		/// SQLAliasObjectAsAlias or a SQLAliasObjectAlias and then reads the identifier that
		/// aliasObjectWayCalc walks after this.
		/// </summary>
		protected void Alt10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 33))
					{
						AddWayNode(ends, 0);
						Expect(ends, 33);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// A function may be called with no parameters: the skip choice leaves
		/// functionParametersList with an empty AstNodeWithList. Otherwise a first expression and
		/// Iter7's further ones follow.
		/// </summary>
		protected void Opt19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					expressionWayCalc(ends);
					Iter7(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Further function parameters after token 16.
		/// </summary>
		protected void Iter7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						expressionWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// An identifier is token 4 (0), token 5 (1) or one of the tokens Alt40 accepts (2).
		/// identifier keeps the text of 0 as it is, drops the first and last characters of 1 and
		/// flags it true, and for 2 uses the text of whatever token keywordAsIdentifier consumed.
		/// </summary>
		protected void Alt11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 4))
					{
						AddWayNode(ends, 0);
						Expect(ends, 4);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 5))
					{
						AddWayNode(ends, 1);
						Expect(ends, 5);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 78, 105, 84, 89, 11, 90, 77, 94, 9, 102, 99, 79, 122, 109, 76, 114, 123, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 2);
						keywordAsIdentifierWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Further expressions after token 16 in an expression list, as used by the set form of
		/// Alt18.
		/// </summary>
		protected void Iter8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						expressionWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Further operands after token 36, each an expressionNotWayCalc; expressionAnd folds them
		/// into one SQLExpressionAnd.
		/// </summary>
		protected void Iter9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 36))
					{
						AddWayNode(ends, 1);
						Expect(ends, 36);
						expressionNotWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Token 37 followed by another negatable term (0), or a logical term (1). Token 37 is also
		/// in branch 1's list because Alt15 can start with it when the left operand is omitted;
		/// with fStrictLogicalExpressions set, that path finds no branch in Alt14 and drops out,
		/// leaving only branch 0.
		/// </summary>
		protected void Alt12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 37))
					{
						AddWayNode(ends, 0);
						Expect(ends, 37);
						// The recursion lets negations stack; expressionNot wraps the inner result
						// in a new SQLExpressionNot for each token 37 it reads.
						expressionNotWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 3, 119, 87, 115, 94, 40, 102, 74, 55, 109, 116, 89, 10, 6, 4, 78, 96, 91, 76, 136, 7, 132, 85, 118, 49, 97, 104, 82, 23, 124, 9, 126, 57, 121, 38, 133, 1, 101, 44, 41, 130, 128, 105, 42, 103, 135, 137, 114, 77, 111, 90, 11, 125, 107, 81, 120, 100, 99, 5, 123, 122, 112, 134, 98, 83, 86, 113, 39, 79, 108, 106, 84, 80, 92, 54, 129, 131, 95, 12, 8, 50, 117, 45, 93, 56, 110, 2, 37, 46, 127, 88, 31))
					{
						AddWayNode(ends, 1);
						expressionLogicalTermWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// A logical term is a bracketed logical expression (0), a predicate made of a left operand
		/// and a tail (1), or token 46 with a bracketed subselect (2, a SQLExpressionExists). Token
		/// 23 also opens an expression, so it passes the gates of both 0 and 1 and a bracket is
		/// explored either way until a later token settles it.
		/// </summary>
		protected void Alt13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 23))
					{
						AddWayNode(ends, 0);
						Expect(ends, 23);
						expressionLogicalWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 3, 119, 87, 115, 94, 40, 102, 74, 55, 109, 116, 89, 10, 6, 4, 78, 96, 91, 76, 136, 7, 132, 85, 118, 49, 97, 104, 82, 23, 124, 9, 126, 57, 121, 38, 133, 1, 101, 44, 41, 130, 128, 105, 42, 103, 135, 137, 114, 77, 111, 90, 11, 125, 107, 81, 120, 100, 99, 5, 123, 122, 112, 134, 98, 83, 86, 113, 39, 79, 108, 106, 84, 80, 92, 54, 129, 131, 95, 12, 8, 50, 117, 45, 93, 56, 110, 2, 37, 127, 88, 31))
					{
						AddWayNode(ends, 1);
						Alt14(ends);
						Alt15(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 46))
					{
						AddWayNode(ends, 2);
						Expect(ends, 46);
						Expect(ends, 23);
						subSelectStatementWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// The left operand of a predicate: an expression (1) or, only when
		/// fStrictLogicalExpressions is false, nothing (0). Branch 0 consumes no token and is gated
		/// on exactly the tokens that open one of Alt15's branches; expressionLogicalTerm then sets
		/// ei to null, so the predicate node built after it gets a null left operand.
		/// </summary>
		protected void Alt14(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (!fStrictLogicalExpressions && CheckLAToken(ends, 37, 136, 130, 135, 133, 131, 134, 137, 45, 40, 42, 132, 44, 31))
					{
						AddWayNode(ends, 0);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						expressionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// The six predicate tails, numbered as the inner switch of expressionLogicalTerm case 1:
		/// token 31 with 38 or 39 (0), a comparison (1), token 40 (2), token 42 (3), token 44 (4)
		/// and token 45 (5), the last four with an optional leading 37.
		/// </summary>
		protected void Alt15(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					// Branch 0 exists only in non-strict mode. Token 31 also opens branch 1
					// through Alt19, so a 31 followed by 38 or 39 is explored both ways; the build
					// side turns branch 0 into a binary node with operator text "=" and a True or
					// False keyword constant.
					if (!fStrictLogicalExpressions)
					{
						if (CheckLAToken(ends, 31))
						{
							AddWayNode(ends, 0);
							Expect(ends, 31);
							Alt16(ends);
							tmpEnds.AddFrom(ends);
						}
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 136, 130, 135, 133, 131, 134, 137, 132, 31))
					{
						AddWayNode(ends, 1);
						comparisonOperatorWayCalc(ends);
						Alt17(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Token 40, an optional 37 and token 41; expressionLogicalTerm builds a
					// SQLExpressionIsNull and sets HaveNot when Opt20 recorded 1.
					if (CheckLAToken(ends, 40))
					{
						AddWayNode(ends, 2);
						Expect(ends, 40);
						Opt20(ends);
						Expect(ends, 41);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Gate is 37 or 42 because Opt21 may put a 37 before 42; the tail is the
					// pattern expression and an optional 43 with an escape expression, stored in
					// Like and Escape. With 37 next, branches 3, 4 and 5 all start, and the Expect
					// after each Opt is where they part.
					if (CheckLAToken(ends, 37, 42))
					{
						AddWayNode(ends, 3);
						Opt21(ends);
						Expect(ends, 42);
						expressionWayCalc(ends);
						Opt22(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Optional 37, token 44, an expression, token 36 and a second expression,
					// stored as Min and Max of a SQLExpressionBetween. Both bounds go through
					// expressionWayCalc, which never reaches Iter9, so the 36 here separates the
					// bounds rather than joining logical operands.
					if (CheckLAToken(ends, 44, 37))
					{
						AddWayNode(ends, 4);
						Opt23(ends);
						Expect(ends, 44);
						expressionWayCalc(ends);
						Expect(ends, 36);
						expressionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Optional 37, token 45, token 23, a subselect or an expression list (Alt18),
					// then 24; the build side makes a SQLExpressionInSubQuery or a
					// SQLExpressionInSet and copies the negation onto it.
					if (CheckLAToken(ends, 45, 37))
					{
						AddWayNode(ends, 5);
						Opt24(ends);
						Expect(ends, 45);
						Expect(ends, 23);
						Alt18(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Token 38 gives 0 and 39 gives 1; expressionLogicalTerm adds the keyword True for 0 and
		/// False for 1.
		/// </summary>
		protected void Alt16(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 38))
					{
						AddWayNode(ends, 0);
						Expect(ends, 38);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 39))
					{
						AddWayNode(ends, 1);
						Expect(ends, 39);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Right side of a comparison: an expression (0) or, on 48, 47 or 22, a set comparison
		/// against a bracketed subselect (1), built by expressionCompWithSet.
		/// </summary>
		protected void Alt17(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 48, 47, 22))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional 37 between 40 and 41; the skip copy is kept only if 41 is next, the token Alt15
		/// expects right after this option.
		/// </summary>
		protected void Opt20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 41))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 37))
				{
					AddWayNode(ends, 1);
					Expect(ends, 37);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional 37 before 42, skip kept only when 42 is next; expressionLogicalTerm sets
		/// HaveNot on the SQLExpressionLikeTemplate for 1.
		/// </summary>
		protected void Opt21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 42))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 37))
				{
					AddWayNode(ends, 1);
					Expect(ends, 37);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional token 43 and an escape expression after the pattern; the skip copy is not
		/// narrowed, so a skip path is always kept.
		/// </summary>
		protected void Opt22(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 43))
				{
					AddWayNode(ends, 1);
					Expect(ends, 43);
					expressionWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional 37 before 44; skip kept only when 44 is next, and 1 sets HaveNot on the
		/// SQLExpressionBetween.
		/// </summary>
		protected void Opt23(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 44))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 37))
				{
					AddWayNode(ends, 1);
					Expect(ends, 37);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional 37 before 45; skip kept only when 45 is next. Example: for 37 45 23 the taking
		/// path steps over 37 and reaches the Expect for 45, while the skip copy fails the 45 test
		/// and is not marked.
		/// </summary>
		protected void Opt24(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 45))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 37))
				{
					AddWayNode(ends, 1);
					Expect(ends, 37);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Contents of the brackets after 45: a subselect on 27 or 23 (0) or an expression list
		/// (1). Token 23 passes both gates, so a nested bracket is tried both as a subselect and as
		/// a bracketed expression.
		/// </summary>
		protected void Alt18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 27, 23))
					{
						AddWayNode(ends, 0);
						subSelectStatementWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						expressionsListWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Nine comparison operator tokens, 31 and 130 to 137, recorded as 0 to 8.
		/// comparisonOperator calls Get in every case and builds the SQLOperator from t.val, so the
		/// token text, not the index, becomes the operator.
		/// </summary>
		protected void Alt19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 31))
					{
						AddWayNode(ends, 0);
						Expect(ends, 31);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 130))
					{
						AddWayNode(ends, 1);
						Expect(ends, 130);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 131))
					{
						AddWayNode(ends, 2);
						Expect(ends, 131);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 132))
					{
						AddWayNode(ends, 3);
						Expect(ends, 132);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 133))
					{
						AddWayNode(ends, 4);
						Expect(ends, 133);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 134))
					{
						AddWayNode(ends, 5);
						Expect(ends, 134);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 135))
					{
						AddWayNode(ends, 6);
						Expect(ends, 135);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 136))
					{
						AddWayNode(ends, 7);
						Expect(ends, 136);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 137))
					{
						AddWayNode(ends, 8);
						Expect(ends, 137);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Tokens 22, 47 and 48 map to 0, 1 and 2, which expressionCompWithSet turns into
		/// SQLCompareWithSet All, Some and Any.
		/// </summary>
		protected void Alt20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 22))
					{
						AddWayNode(ends, 0);
						Expect(ends, 22);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 47))
					{
						AddWayNode(ends, 1);
						Expect(ends, 47);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 48))
					{
						AddWayNode(ends, 2);
						Expect(ends, 48);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Loop over tokens 49, 50 and 51 between factors. Every operand here is a whole
		/// expressionFactorWayCalc, so Iter11's operators bind tighter: a 49 b 30 c builds a 49
		/// node whose right side is the b 30 c node.
		/// </summary>
		protected void Iter10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 49, 50, 51))
					{
						AddWayNode(ends, 1);
						Alt21(ends);
						expressionFactorWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Tokens 49, 50 and 51 as 0, 1 and 2; expressionAdd takes the operator text from t.val
		/// after Get, so the index only keeps reads in step.
		/// </summary>
		protected void Alt21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 49))
					{
						AddWayNode(ends, 0);
						Expect(ends, 49);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 50))
					{
						AddWayNode(ends, 1);
						Expect(ends, 50);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 51))
					{
						AddWayNode(ends, 2);
						Expect(ends, 51);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Loop over tokens 53, 52 and 30 between unary expressions; expressionFactor builds
		/// left-nested binary nodes, so a 30 b 30 c becomes (a 30 b) 30 c.
		/// </summary>
		protected void Iter11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList matchStart = Helpers.WayPointListCache.Get();
			try
			{
				matchStart.CopyFrom(ends);
				AddWayNode(matchStart, 0);
				do
				{
					if (CheckLAToken(ends, 53, 52, 30))
					{
						AddWayNode(ends, 1);
						Alt22(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(matchStart, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(matchStart);
			}
			finally
			{
				Helpers.WayPointListCache.Put(matchStart);
			}
		}
		/// <summary>
		/// Tokens 30, 52 and 53 as 0, 1 and 2; the order of tokens inside a gate has no effect,
		/// since the recorded index comes from the branch position.
		/// </summary>
		protected void Alt22(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 30))
					{
						AddWayNode(ends, 0);
						Expect(ends, 30);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 52))
					{
						AddWayNode(ends, 1);
						Expect(ends, 52);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 53))
					{
						AddWayNode(ends, 2);
						Expect(ends, 53);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Unary level: a prefix 49, 50 or 54 followed by another unary expression (0), or a term
		/// (1). The two gates share no token, so a given next token can enter only one branch.
		/// </summary>
		protected void Alt23(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 49, 50, 54))
					{
						AddWayNode(ends, 0);
						Alt24(ends);
						// The recursion lets prefixes stack; expressionUnary builds a
						// SQLExpressionOperatorPrefix from t.val and puts the inner result in its
						// LExpression.
						expressionUnaryWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 92, 128, 2, 100, 12, 1, 56, 57, 93, 94, 115, 119, 122, 108, 11, 106, 9, 117, 5, 105, 84, 89, 102, 129, 123, 90, 96, 77, 7, 6, 41, 74, 99, 79, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						expressionTermWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Tokens 50, 49 and 54 as 0, 1 and 2; the prefix text again comes from t.val, not from the
		/// index.
		/// </summary>
		protected void Alt24(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 50))
					{
						AddWayNode(ends, 0);
						Expect(ends, 50);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 49))
					{
						AddWayNode(ends, 1);
						Expect(ends, 49);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 54))
					{
						AddWayNode(ends, 2);
						Expect(ends, 54);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// The ten term forms, numbered as expressionTerm's cases. Several gates overlap: 23 opens
		/// 0 and 5, the identifier tokens open 2 and 4, and tokens 8 to 12 also open 3, so one path
		/// can be explored through several forms until later tokens settle it.
		/// </summary>
		protected void Alt25(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 23))
					{
						AddWayNode(ends, 0);
						Expect(ends, 23);
						expressionWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Constant tokens, handed on to Alt27, whose branch order matches constant's
					// cases.
					if (CheckLAToken(ends, 2, 7, 3, 129, 128, 1, 6, 126, 41, 127))
					{
						AddWayNode(ends, 1);
						constantWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 2);
						dbColumnWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 9, 8, 12, 11, 10))
					{
						AddWayNode(ends, 3);
						SQLAggregateFunctionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// CheckLANotToken keeps tokens 8 to 12 out of the general function branch, so
					// those tokens reach a function form only through branch 3.
					if (CheckLANotToken(ends, 8, 9, 10, 11, 12) && CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 4);
						SQLfunctionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Same opening token as branch 0, but here the bracket holds a subselect,
					// which expressionTerm wraps in a SQLExpressionSelect.
					if (CheckLAToken(ends, 23))
					{
						AddWayNode(ends, 5);
						Expect(ends, 23);
						subSelectStatementWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 57))
					{
						AddWayNode(ends, 6);
						caseFunctionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 74))
					{
						AddWayNode(ends, 7);
						castFunctionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Token 55 with an optional number token 1 (Opt25); expressionTerm builds a
					// SQLExpressionParameter with symbol "?" and gives it a numeric Name only when
					// Opt25 recorded 1.
					if (CheckLAToken(ends, 55))
					{
						AddWayNode(ends, 8);
						Expect(ends, 55);
						Opt25(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					// Token 56 with an identifier or a number token 1 (Alt26); the parameter gets
					// symbol ":" and either an AstTokenIdentifier or an AstTokenNumber as Name.
					if (CheckLAToken(ends, 56))
					{
						AddWayNode(ends, 9);
						Expect(ends, 56);
						Alt26(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// The skip copy is not narrowed, so a 55 parameter always keeps a nameless alternative.
		/// </summary>
		protected void Opt25(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 1))
				{
					AddWayNode(ends, 1);
					Expect(ends, 1);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		protected void Alt26(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 1))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Ten constant tokens recorded as 0 to 9: constant adds a number for 0, 1 and 4, the
		/// keyword Null for 2, a string literal node for 3, a string from t.val for 5, and the
		/// keywords Current_TimeStamp, Current_User, Session_User and System_User for 6 to 9.
		/// </summary>
		protected void Alt27(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 1))
					{
						AddWayNode(ends, 0);
						Expect(ends, 1);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 2))
					{
						AddWayNode(ends, 1);
						Expect(ends, 2);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 41))
					{
						AddWayNode(ends, 2);
						Expect(ends, 41);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 7))
					{
						AddWayNode(ends, 3);
						stringLiteralWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 6))
					{
						AddWayNode(ends, 4);
						Expect(ends, 6);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 3))
					{
						AddWayNode(ends, 5);
						Expect(ends, 3);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 126))
					{
						AddWayNode(ends, 6);
						Expect(ends, 126);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 127))
					{
						AddWayNode(ends, 7);
						Expect(ends, 127);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 128))
					{
						AddWayNode(ends, 8);
						Expect(ends, 128);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 129))
					{
						AddWayNode(ends, 9);
						Expect(ends, 129);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// First of four nested qualifier levels of a column name (Opt26 to Opt29), so with the
		/// final identifier in dbColumnWayCalc a column has one to five parts; skip and take tests
		/// use the same tokens, as in Opt14.
		/// </summary>
		protected void Opt26(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					Opt27(ends);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		protected void Opt27(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					Opt28(ends);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		protected void Opt28(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					Opt29(ends);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Innermost column qualifier level, with no further nesting.
		/// </summary>
		protected void Opt29(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 75);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Two aggregate forms: token 9, 8, 11 or 10 with a bracketed, optionally prefixed
		/// expression (0), or token 12 with brackets holding either token 30 or an optionally
		/// prefixed expression (1). SQLAggregateFunction names the aggregate from t.val in both and
		/// sets Prefix to Distinct only for branch 2 of Alt30 or Alt32.
		/// </summary>
		protected void Alt28(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 9, 8, 11, 10))
					{
						AddWayNode(ends, 0);
						Alt29(ends);
						Expect(ends, 23);
						Alt30(ends);
						expressionWayCalc(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 12))
					{
						AddWayNode(ends, 1);
						Expect(ends, 12);
						Expect(ends, 23);
						Alt31(ends);
						Expect(ends, 24);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Tokens 8, 10, 9 and 11 as 0 to 3; SQLAggregateFunction only calls Get and takes the name
		/// from t.val.
		/// </summary>
		protected void Alt29(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 8))
					{
						AddWayNode(ends, 0);
						Expect(ends, 8);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 10))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 9))
					{
						AddWayNode(ends, 2);
						Expect(ends, 9);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 11))
					{
						AddWayNode(ends, 3);
						Expect(ends, 11);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Parameter prefix: none (0, gated on expression tokens and consuming nothing), token 22
		/// (1) or token 28 (2, Distinct). Branch 0's gate lacks 22 and 28, so a prefix token always
		/// takes its own branch.
		/// </summary>
		protected void Alt30(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 22))
					{
						AddWayNode(ends, 1);
						Expect(ends, 22);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 28))
					{
						AddWayNode(ends, 2);
						Expect(ends, 28);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Inside the brackets of the 12 form: token 30 alone (0), which leaves the aggregate
		/// without Param, or a prefix and expression (1). Branch 1's gate adds 22 and 28 to the
		/// expression tokens for Alt32.
		/// </summary>
		protected void Alt31(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 30))
					{
						AddWayNode(ends, 0);
						Expect(ends, 30);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 3, 119, 87, 115, 94, 102, 109, 116, 89, 10, 114, 4, 96, 91, 76, 7, 85, 55, 106, 97, 104, 82, 23, 124, 50, 126, 57, 121, 38, 1, 101, 78, 41, 128, 105, 28, 103, 118, 77, 111, 90, 6, 125, 107, 81, 120, 100, 99, 12, 5, 123, 122, 112, 98, 9, 86, 113, 22, 39, 79, 108, 84, 80, 92, 54, 129, 95, 11, 8, 110, 117, 74, 93, 56, 2, 49, 83, 127, 88))
					{
						AddWayNode(ends, 1);
						Alt32(ends);
						expressionWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Same three prefix choices as Alt30, read by SQLAggregateFunction inside its case 1.
		/// </summary>
		protected void Alt32(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 22))
					{
						AddWayNode(ends, 1);
						Expect(ends, 22);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 28))
					{
						AddWayNode(ends, 2);
						Expect(ends, 28);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// The two case forms after token 57: a value expression followed by 58/59 pairs of
		/// expressions (0), or 58/59 pairs whose first part is a logical expression (1).
		/// caseFunction stores the value in Value for 0 and builds one SQLCaseFunctionItem per pair
		/// in both.
		/// </summary>
		protected void Alt33(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 23, 97, 95, 112, 127, 113, 83, 38, 121, 39, 98, 101, 116, 110, 85, 124, 81, 78, 10, 111, 120, 115, 54, 50, 2, 100, 12, 1, 56, 57, 93, 94, 128, 119, 122, 108, 11, 106, 9, 117, 49, 105, 84, 89, 102, 129, 123, 90, 96, 5, 77, 7, 6, 41, 74, 99, 79, 92, 126, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 55, 107, 3, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Expect(ends, 58);
						expressionWayCalc(ends);
						Expect(ends, 59);
						expressionWayCalc(ends);
						Iter12(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 58))
					{
						AddWayNode(ends, 1);
						Expect(ends, 58);
						expressionLogicalWayCalc(ends);
						Expect(ends, 59);
						expressionWayCalc(ends);
						Iter13(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// More 58/59 pairs for the value form. The exit path is marked 0 only after it passes a
		/// test for 61 or 60, the tokens that Opt30 and the final Expect of caseFunctionWayCalc
		/// need next.
		/// </summary>
		protected void Iter12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 61, 60))
				{
					AddWayNode(tmpEnds, 0);
				}
				do
				{
					if (CheckLAToken(ends, 58))
					{
						AddWayNode(ends, 1);
						Expect(ends, 58);
						expressionWayCalc(ends);
						Expect(ends, 59);
						expressionWayCalc(ends);
						ListAddWithWayNode(tmpEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Same loop for the condition form, with a logical expression before 59.
		/// </summary>
		protected void Iter13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 61, 60))
				{
					AddWayNode(tmpEnds, 0);
				}
				do
				{
					if (CheckLAToken(ends, 58))
					{
						AddWayNode(ends, 1);
						Expect(ends, 58);
						expressionLogicalWayCalc(ends);
						Expect(ends, 59);
						expressionWayCalc(ends);
						ListAddWithWayNode(tmpEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Optional token 60 and an else expression; skip is kept only where 61 follows, and
		/// caseFunction stores the expression in ElseExpression when it reads 1.
		/// </summary>
		protected void Opt30(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 61))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 60))
				{
					AddWayNode(ends, 1);
					Expect(ends, 60);
					expressionWayCalc(ends);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Any number of identifier prefixes, each followed by 75, in a qualified type name; unlike
		/// dbObject's three levels this loop has no limit. The exit is marked only for paths whose
		/// next token passes the identifier test, since identifierWayCalc follows in
		/// qualifiedNameWayCalc.
		/// </summary>
		protected void Iter14(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
				{
					AddWayNode(tmpEnds, 0);
				}
				do
				{
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 1);
						identifierWayCalc(ends);
						Expect(ends, 75);
						ListAddWithWayNode(tmpEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// A cast target type is a user type name (0) or one of the listed type tokens (1); SQLType
		/// builds a SQLTypeUser or a SQLTypeStandard holding an AstNodeWithList of keywords.
		/// </summary>
		protected void Alt34(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88, 8, 110, 97, 95, 112, 113, 83, 121, 39, 123, 101, 116, 85, 124, 81, 10, 111, 120, 92, 38, 100, 119, 93, 115, 108, 96, 106, 98, 117, 5, 105, 84, 89, 11, 90, 77, 94, 78, 9, 102, 99, 79, 122, 109, 76, 114, 4, 103, 82, 87, 118, 125, 80, 107, 12, 104, 91, 86))
					{
						AddWayNode(ends, 0);
						SQLTypeUserWayCalc(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 66, 62, 69, 72, 65, 63, 64, 71, 68, 73, 70))
					{
						AddWayNode(ends, 1);
						Alt35(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Three groups of standard types: 66, 64, 63, 65 and 62 without size (0), 69, 70 and 68
		/// with an optional single number (1), and 73, 72 and 71 with an optional number pair (2).
		/// </summary>
		protected void Alt35(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 66, 64, 63, 65, 62))
					{
						AddWayNode(ends, 0);
						Alt36(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 69, 70, 68))
					{
						AddWayNode(ends, 1);
						Alt37(ends);
						Opt31(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 73, 72, 71))
					{
						AddWayNode(ends, 2);
						Alt39(ends);
						Opt32(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Tokens 62 to 65 are single tokens; 66 must be followed by 67, and SQLType calls Get
		/// twice for that case and adds the keywords Double and Precision.
		/// </summary>
		protected void Alt36(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 62))
					{
						AddWayNode(ends, 0);
						Expect(ends, 62);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 63))
					{
						AddWayNode(ends, 1);
						Expect(ends, 63);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 64))
					{
						AddWayNode(ends, 2);
						Expect(ends, 64);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 65))
					{
						AddWayNode(ends, 3);
						Expect(ends, 65);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 66))
					{
						AddWayNode(ends, 4);
						Expect(ends, 66);
						Expect(ends, 67);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Tokens 68 and 69 go through Alt38 (0) and 70 is its own branch (1); SQLType maps Alt38's
		/// 0 and 1 to Char and Character and branch 1 to Bit.
		/// </summary>
		protected void Alt37(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 69, 68))
					{
						AddWayNode(ends, 0);
						Alt38(ends);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 70))
					{
						AddWayNode(ends, 1);
						Expect(ends, 70);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		protected void Alt38(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 68))
					{
						AddWayNode(ends, 0);
						Expect(ends, 68);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 69))
					{
						AddWayNode(ends, 1);
						Expect(ends, 69);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional bracketed number 23, 1, 24 after a character type. SQLType consumes 23 and 1,
		/// writes its own "(", the number text from t.val and ")", then consumes 24, so the
		/// brackets in the tree are fixed strings, not token text.
		/// </summary>
		protected void Opt31(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 23))
				{
					AddWayNode(ends, 1);
					Expect(ends, 23);
					Expect(ends, 1);
					Expect(ends, 24);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Tokens 71, 72 and 73 become Decimal, Dec and Numeric in SQLType.
		/// </summary>
		protected void Alt39(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 71))
					{
						AddWayNode(ends, 0);
						Expect(ends, 71);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 72))
					{
						AddWayNode(ends, 1);
						Expect(ends, 72);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 73))
					{
						AddWayNode(ends, 2);
						Expect(ends, 73);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Optional 23, number, optional 16 and second number (Opt33), 24. Example: 23 1 16 1 24
		/// gives the list Decimal ( n , m ), with n and m taken from t.val after each number token.
		/// </summary>
		protected void Opt32(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				AddWayNode(tmpEnds, 0);
				if (CheckLAToken(ends, 23))
				{
					AddWayNode(ends, 1);
					Expect(ends, 23);
					Expect(ends, 1);
					Opt33(ends);
					Expect(ends, 24);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Second number after token 16, skipped only where 24 follows.
		/// </summary>
		protected void Opt33(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList tmpEnds = Helpers.WayPointListCache.Get();
			try
			{
				tmpEnds.CopyFrom(ends);
				if (CheckLAToken(tmpEnds, 24))
				{
					AddWayNode(tmpEnds, 0);
				}
				if (CheckLAToken(ends, 16))
				{
					AddWayNode(ends, 1);
					Expect(ends, 16);
					Expect(ends, 1);
				}
				ends.AddFrom(tmpEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpEnds);
			}
		}
		/// <summary>
		/// Fifty-seven single-token branches, recorded 0 to 56, for tokens allowed in identifier
		/// position. keywordAsIdentifier calls Get in each matching case and identifier then takes
		/// the name from t.val, so adding a token needs a new branch here and a new case there with
		/// the same index.
		/// </summary>
		protected void Alt40(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList oldEnds = Helpers.WayPointListCache.Get();
			try
			{
				oldEnds.MoveFrom(ends);
				WayPointList tmpEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 8))
					{
						AddWayNode(ends, 0);
						Expect(ends, 8);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 10))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 9))
					{
						AddWayNode(ends, 2);
						Expect(ends, 9);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 11))
					{
						AddWayNode(ends, 3);
						Expect(ends, 11);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 12))
					{
						AddWayNode(ends, 4);
						Expect(ends, 12);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 76))
					{
						AddWayNode(ends, 5);
						Expect(ends, 76);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 77))
					{
						AddWayNode(ends, 6);
						Expect(ends, 77);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 78))
					{
						AddWayNode(ends, 7);
						Expect(ends, 78);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 79))
					{
						AddWayNode(ends, 8);
						Expect(ends, 79);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 80))
					{
						AddWayNode(ends, 9);
						Expect(ends, 80);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 81))
					{
						AddWayNode(ends, 10);
						Expect(ends, 81);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 82))
					{
						AddWayNode(ends, 11);
						Expect(ends, 82);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 83))
					{
						AddWayNode(ends, 12);
						Expect(ends, 83);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 84))
					{
						AddWayNode(ends, 13);
						Expect(ends, 84);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 85))
					{
						AddWayNode(ends, 14);
						Expect(ends, 85);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 86))
					{
						AddWayNode(ends, 15);
						Expect(ends, 86);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 87))
					{
						AddWayNode(ends, 16);
						Expect(ends, 87);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 88))
					{
						AddWayNode(ends, 17);
						Expect(ends, 88);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 89))
					{
						AddWayNode(ends, 18);
						Expect(ends, 89);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 90))
					{
						AddWayNode(ends, 19);
						Expect(ends, 90);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 91))
					{
						AddWayNode(ends, 20);
						Expect(ends, 91);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 92))
					{
						AddWayNode(ends, 21);
						Expect(ends, 92);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 93))
					{
						AddWayNode(ends, 22);
						Expect(ends, 93);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 94))
					{
						AddWayNode(ends, 23);
						Expect(ends, 94);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 95))
					{
						AddWayNode(ends, 24);
						Expect(ends, 95);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 96))
					{
						AddWayNode(ends, 25);
						Expect(ends, 96);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 97))
					{
						AddWayNode(ends, 26);
						Expect(ends, 97);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 98))
					{
						AddWayNode(ends, 27);
						Expect(ends, 98);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 99))
					{
						AddWayNode(ends, 28);
						Expect(ends, 99);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 100))
					{
						AddWayNode(ends, 29);
						Expect(ends, 100);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 101))
					{
						AddWayNode(ends, 30);
						Expect(ends, 101);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 102))
					{
						AddWayNode(ends, 31);
						Expect(ends, 102);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 103))
					{
						AddWayNode(ends, 32);
						Expect(ends, 103);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 104))
					{
						AddWayNode(ends, 33);
						Expect(ends, 104);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 105))
					{
						AddWayNode(ends, 34);
						Expect(ends, 105);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 106))
					{
						AddWayNode(ends, 35);
						Expect(ends, 106);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 107))
					{
						AddWayNode(ends, 36);
						Expect(ends, 107);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 108))
					{
						AddWayNode(ends, 37);
						Expect(ends, 108);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 109))
					{
						AddWayNode(ends, 38);
						Expect(ends, 109);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 110))
					{
						AddWayNode(ends, 39);
						Expect(ends, 110);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 111))
					{
						AddWayNode(ends, 40);
						Expect(ends, 111);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 112))
					{
						AddWayNode(ends, 41);
						Expect(ends, 112);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 113))
					{
						AddWayNode(ends, 42);
						Expect(ends, 113);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 114))
					{
						AddWayNode(ends, 43);
						Expect(ends, 114);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 115))
					{
						AddWayNode(ends, 44);
						Expect(ends, 115);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 116))
					{
						AddWayNode(ends, 45);
						Expect(ends, 116);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 117))
					{
						AddWayNode(ends, 46);
						Expect(ends, 117);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 118))
					{
						AddWayNode(ends, 47);
						Expect(ends, 118);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 119))
					{
						AddWayNode(ends, 48);
						Expect(ends, 119);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 120))
					{
						AddWayNode(ends, 49);
						Expect(ends, 120);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 121))
					{
						AddWayNode(ends, 50);
						Expect(ends, 121);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 122))
					{
						AddWayNode(ends, 51);
						Expect(ends, 122);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 123))
					{
						AddWayNode(ends, 52);
						Expect(ends, 123);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 124))
					{
						AddWayNode(ends, 53);
						Expect(ends, 124);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 125))
					{
						AddWayNode(ends, 54);
						Expect(ends, 125);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 38))
					{
						AddWayNode(ends, 55);
						Expect(ends, 38);
						tmpEnds.AddFrom(ends);
					}
					ends.CopyFrom(oldEnds);
					if (CheckLAToken(ends, 39))
					{
						AddWayNode(ends, 56);
						Expect(ends, 39);
						tmpEnds.AddFrom(ends);
					}
					ends.MoveFrom(tmpEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldEnds);
			}
		}
		/// <summary>
		/// Entry for a whole statement: a select statement and an optional trailing 13, read back
		/// by SQL89. ParseSelectWayCalc starts from selectStatementWayCalc instead, so this
		/// trailing option is recorded only when a caller starts here.
		/// </summary>
		public void SQL89WayCalc(WayPointList ends)
		{
			selectStatementWayCalc(ends);
			Opt1(ends);
		}
		/// <summary>
		/// Query expression, optional order-by (Opt2) and optional 13 (Opt3); selectStatement reads
		/// the two option choices in that order.
		/// </summary>
		public void selectStatementWayCalc(WayPointList ends)
		{
			queryExpressionWayCalc(ends);
			Opt2(ends);
			Opt3(ends);
		}
		/// <summary>
		/// One subquery expression and then a loop of set-operator continuations.
		/// </summary>
		public void queryExpressionWayCalc(WayPointList ends)
		{
			subQueryExpressionWayCalc(ends);
			Iter1(ends);
		}
		/// <summary>
		/// Consumes its own two leading tokens 14 and 15, which is why orderByClause opens with two
		/// Get calls.
		/// </summary>
		public void orderByClauseWayCalc(WayPointList ends)
		{
			Expect(ends, 14);
			Expect(ends, 15);
			orderByItemWayCalc(ends);
			Iter2(ends);
		}
		public void subSelectStatementWayCalc(WayPointList ends)
		{
			queryExpressionWayCalc(ends);
			Opt5(ends);
		}
		public void orderByItemWayCalc(WayPointList ends)
		{
			expressionWayCalc(ends);
			Opt6(ends);
		}
		/// <summary>
		/// Expression precedence chain: expressionAdd over expressionFactor over expressionUnary
		/// over expressionTerm, each lower level supplying the operands of the one above.
		/// </summary>
		public void expressionWayCalc(WayPointList ends)
		{
			expressionAddWayCalc(ends);
		}
		public void subQueryExpressionWayCalc(WayPointList ends)
		{
			Alt3(ends);
		}
		/// <summary>
		/// Select clause, then four independent options (from, where, group by, having) in a fixed
		/// order that querySpecification must read identically.
		/// </summary>
		public void querySpecificationWayCalc(WayPointList ends)
		{
			selectClauseWayCalc(ends);
			Opt7(ends);
			Opt8(ends);
			Opt9(ends);
			Opt10(ends);
		}
		/// <summary>
		/// Consumes 27 itself before the select mode; the first Get in selectClause matches it.
		/// </summary>
		public void selectClauseWayCalc(WayPointList ends)
		{
			Expect(ends, 27);
			Alt4(ends);
			selectListWayCalc(ends);
		}
		public void fromClauseWayCalc(WayPointList ends)
		{
			Expect(ends, 34);
			Opt11(ends);
		}
		/// <summary>
		/// Logical chain: operands of expressionAnd joined by 35, which in turn joins operands of
		/// expressionNot by 36, ending in expressionLogicalTerm.
		/// </summary>
		public void expressionLogicalWayCalc(WayPointList ends)
		{
			expressionAndWayCalc(ends);
			Iter3(ends);
		}
		public void groupByListWayCalc(WayPointList ends)
		{
			Expect(ends, 29);
			Expect(ends, 15);
			expressionWayCalc(ends);
			Iter4(ends);
		}
		public void selectListWayCalc(WayPointList ends)
		{
			Opt12(ends);
		}
		public void selectItemWayCalc(WayPointList ends)
		{
			Alt5(ends);
		}
		public void aliasExpressionWayCalc(WayPointList ends)
		{
			Alt7(ends);
		}
		/// <summary>
		/// Up to three optional prefixes, then the final identifier.
		/// </summary>
		public void dbObjectWayCalc(WayPointList ends)
		{
			Opt14(ends);
			identifierWayCalc(ends);
		}
		public void tableSourceWayCalc(WayPointList ends)
		{
			subTableSourceWayCalc(ends);
			Iter6(ends);
		}
		public void subTableSourceWayCalc(WayPointList ends)
		{
			Alt8(ends);
		}
		public void aliasObjectWayCalc(WayPointList ends)
		{
			Alt10(ends);
			identifierWayCalc(ends);
		}
		public void functionParametersListWayCalc(WayPointList ends)
		{
			Opt19(ends);
		}
		public void identifierWayCalc(WayPointList ends)
		{
			Alt11(ends);
		}
		public void stringLiteralWayCalc(WayPointList ends)
		{
			Expect(ends, 7);
		}
		public void expressionsListWayCalc(WayPointList ends)
		{
			expressionWayCalc(ends);
			Iter8(ends);
		}
		public void expressionAndWayCalc(WayPointList ends)
		{
			expressionNotWayCalc(ends);
			Iter9(ends);
		}
		public void expressionNotWayCalc(WayPointList ends)
		{
			Alt12(ends);
		}
		public void expressionLogicalTermWayCalc(WayPointList ends)
		{
			Alt13(ends);
		}
		public void comparisonOperatorWayCalc(WayPointList ends)
		{
			Alt19(ends);
		}
		/// <summary>
		/// Set comparison: the All, Some or Any token, then a subselect between 23 and 24.
		/// </summary>
		public void expressionCompWithSetWayCalc(WayPointList ends)
		{
			Alt20(ends);
			Expect(ends, 23);
			subSelectStatementWayCalc(ends);
			Expect(ends, 24);
		}
		public void expressionAddWayCalc(WayPointList ends)
		{
			expressionFactorWayCalc(ends);
			Iter10(ends);
		}
		public void expressionFactorWayCalc(WayPointList ends)
		{
			expressionUnaryWayCalc(ends);
			Iter11(ends);
		}
		public void expressionUnaryWayCalc(WayPointList ends)
		{
			Alt23(ends);
		}
		public void expressionTermWayCalc(WayPointList ends)
		{
			Alt25(ends);
		}
		public void constantWayCalc(WayPointList ends)
		{
			Alt27(ends);
		}
		public void dbColumnWayCalc(WayPointList ends)
		{
			Opt26(ends);
			identifierWayCalc(ends);
		}
		public void SQLAggregateFunctionWayCalc(WayPointList ends)
		{
			Alt28(ends);
		}
		/// <summary>
		/// Name, token 23, parameter list, token 24.
		/// </summary>
		public void SQLfunctionWayCalc(WayPointList ends)
		{
			dbObjectWayCalc(ends);
			Expect(ends, 23);
			functionParametersListWayCalc(ends);
			Expect(ends, 24);
		}
		/// <summary>
		/// Token 57, the case body, an optional else part, and the closing 61.
		/// </summary>
		public void caseFunctionWayCalc(WayPointList ends)
		{
			Expect(ends, 57);
			Alt33(ends);
			Opt30(ends);
			Expect(ends, 61);
		}
		/// <summary>
		/// Tokens 74 and 23, an expression, 33, the target type and 24; castFunction consumes them
		/// with matching Get calls in the same order.
		/// </summary>
		public void castFunctionWayCalc(WayPointList ends)
		{
			Expect(ends, 74);
			Expect(ends, 23);
			expressionWayCalc(ends);
			Expect(ends, 33);
			SQLTypeWayCalc(ends);
			Expect(ends, 24);
		}
		public void SQLTypeUserWayCalc(WayPointList ends)
		{
			qualifiedNameWayCalc(ends);
		}
		public void qualifiedNameWayCalc(WayPointList ends)
		{
			Iter14(ends);
			identifierWayCalc(ends);
		}
		public void SQLTypeWayCalc(WayPointList ends)
		{
			Alt34(ends);
		}
		public void keywordAsIdentifierWayCalc(WayPointList ends)
		{
			Alt40(ends);
		}
		/// <summary>
		/// Builds the statement and, if Opt1 recorded 1, consumes the trailing 13; this reads
		/// Opt1's choice after everything selectStatement reads, so it belongs with SQL89WayCalc.
		/// </summary>
		public void SQL89()
		{
			SQLSelectStatement N;
			selectStatement(out N);
			if (GetWayNode().Data == 1)
			{
				Get();
			}
		}
		/// <summary>
		/// Reads choices in the order selectStatementWayCalc recorded them: the query expression's,
		/// Opt2's and then Opt3's. The order-by clause is written straight into stmt.OrderBy
		/// through an out argument.
		/// </summary>
		public void selectStatement(out SQLSelectStatement stmt)
		{
			stmt = new SQLSelectStatement(SQLContext);
			queryExpression(stmt);
			if (GetWayNode().Data == 1)
			{
				orderByClause(out stmt.OrderBy);
			}
			if (GetWayNode().Data == 1)
			{
				Get();
			}
		}
		/// <summary>
		/// Adds the first subquery expression, then one more per loop pass with the operator text
		/// and All flag attached; the first expression gets no UnionOperator.
		/// </summary>
		public void queryExpression(SQLSubQueryExpressions QueryExpressions)
		{
			SQLSubQueryExpression sqe;
			subQueryExpression(out sqe);
			if (sqe != null)
				QueryExpressions.Add(sqe);
			// Two reads per pass: this one is Iter1's 1 or 0, and the switch below reads Alt1's
			// branch.
			while (GetWayNode().Data == 1)
			{
				switch (GetWayNode().Data)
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
					default:
						// Reached only when a read choice is outside the recorded range, which
						// means this method and its WayCalc twin are out of step.
						throw new System.Exception("Inadmissible value.");
				};
				// t.val is the text of the token Get just consumed, so the operator string comes
				// from the input, whichever of the three branches matched.
				string op = t.val;
				bool all = false;
				// Opt4's choice: 1 means token 22 followed the operator.
				if (GetWayNode().Data == 1)
				{
					Get();
					all = true;
				}
				subQueryExpression(out sqe);
				if (sqe != null)
				{
					QueryExpressions.Add(sqe);
					sqe.UnionOperator = op;
					sqe.All = all;
				}
			}
		}
		/// <summary>
		/// Consumes 14 and 15, then one item, then one more per Iter2 pass, whose Get consumes the
		/// separator 16.
		/// </summary>
		public void orderByClause(out SQLOrderByClause ob)
		{
			ob = new SQLOrderByClause(SQLContext);
			Get();
			Get();
			SQLOrderByItem item;
			orderByItem(out item);
			ob.Add(item);
			while (GetWayNode().Data == 1)
			{
				Get();
				orderByItem(out item);
				ob.Add(item);
			}
		}
		public void subSelectStatement(out SQLSubSelectStatement stmt)
		{
			stmt = new SQLSubSelectStatement(SQLContext);
			queryExpression(stmt);
			if (GetWayNode().Data == 1)
			{
				orderByClause(out stmt.OrderBy);
			}
		}
		/// <summary>
		/// Reads Opt6 and then Alt2; only choice 1 changes Sort.
		/// </summary>
		public void orderByItem(out SQLOrderByItem obi)
		{
			obi = new SQLOrderByItem(SQLContext);
			expression(out obi.Expression);
			if (GetWayNode().Data == 1)
			{
				switch (GetWayNode().Data)
				{
					case 0:
						Get();
						break;
					case 1:
						Get();
						obi.Sort = SQLOrderByOrders.Desc;
						break;
					default:
						throw new System.Exception("Inadmissible value.");
				};
			}
		}
		public void expression(out SQLExpressionItem ei)
		{
			expressionAdd(out ei);
		}
		/// <summary>
		/// Case 0 builds a query specification; case 1 consumes 23, recurses into queryExpression
		/// with a new SQLSubQueryExpressions as the list, and consumes 24.
		/// </summary>
		public void subQueryExpression(out SQLSubQueryExpression subExpr)
		{
			subExpr = null;
			switch (GetWayNode().Data)
			{
				case 0:
					querySpecification(out subExpr);
					break;
				case 1:
					Get();
					subExpr = new SQLSubQueryExpressions(SQLContext);
					queryExpression(((SQLSubQueryExpressions)subExpr));
					Get();
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Fills the optional parts of one SQLSubQuerySelectExpression; a part read as 0 is not
		/// assigned here. Where and Having need a Get first because Opt8 and Opt10 expect 25 and 26
		/// themselves, while fromClause and groupByList consume their own leading tokens.
		/// </summary>
		public void querySpecification(out SQLSubQueryExpression subExpr)
		{
			subExpr = new SQLSubQuerySelectExpression(SQLContext);
			selectClause(((SQLSubQuerySelectExpression)subExpr));
			if (GetWayNode().Data == 1)
			{
				fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
			}
			if (GetWayNode().Data == 1)
			{
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
			}
			if (GetWayNode().Data == 1)
			{
				groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
			}
			if (GetWayNode().Data == 1)
			{
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
			}
		}
		/// <summary>
		/// Get consumes token 27; the mode choice is read next, and SelectMode is set to null when
		/// neither 22 nor 28 was recorded.
		/// </summary>
		public void selectClause(SQLSubQuerySelectExpression subExpr)
		{
			Get();
			switch (GetWayNode().Data)
			{
				case 0:
					subExpr.SelectMode = null;
					break;
				case 1:
					Get();
					subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
					break;
				case 2:
					Get();
					subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
			selectList(out subExpr.SelectItems);
		}
		/// <summary>
		/// Get consumes 34; the table sources, if recorded, are added straight into fc.
		/// </summary>
		public void fromClause(out SQLFromClause fc)
		{
			fc = new SQLFromClause(SQLContext);
			Get();
			if (GetWayNode().Data == 1)
			{
				tableSource(fc);
			}
		}
		/// <summary>
		/// Creates the SQLExpressionOr only when a first token 35 is read and seeds it with the
		/// operand parsed so far. So a, b and c joined by 35 give one node with three operands, and
		/// an expression without 35 comes back unwrapped.
		/// </summary>
		public void expressionLogical(out SQLExpressionItem ei)
		{
			SQLExpressionOr eeo = null;
			expressionAnd(out ei);
			while (GetWayNode().Data == 1)
			{
				Get();
				if (eeo == null)
				{
					eeo = new SQLExpressionOr(SQLContext);
					eeo.Add(ei);
				}
				expressionAnd(out ei);
				eeo.Add(ei);
			}
			if (eeo != null)
				ei = eeo;
		}
		/// <summary>
		/// Consumes 29 and 15, then one expression and one more per Iter4 pass.
		/// </summary>
		public void groupByList(out SQLGroupByList gbc)
		{
			gbc = new SQLGroupByList(SQLContext);
			Get();
			Get();
			SQLExpressionItem expr;
			expression(out expr);
			gbc.Add(expr);
			while (GetWayNode().Data == 1)
			{
				Get();
				expression(out expr);
				gbc.Add(expr);
			}
		}
		public void selectList(out SQLSelectItems selectList)
		{
			selectList = new SQLSelectItems(SQLContext);
			if (GetWayNode().Data == 1)
			{
				SQLSelectItem item;
				selectItem(out item);
				selectList.Add(item);
				while (GetWayNode().Data == 1)
				{
					Get();
					selectItem(out item);
					selectList.Add(item);
				}
			}
		}
		/// <summary>
		/// Case numbers match Alt5's branches. In case 1 the alias is built first because it
		/// precedes token 31 in the input; in case 3 the alias follows the expression and is
		/// attached only if Opt13 recorded 1.
		/// </summary>
		public void selectItem(out SQLSelectItem si)
		{
			si = null;
			SQLAliasExpression alias;
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					Get();
					si = new SQLSelectItemAllColumns(SQLContext);
					break;
				case 1:
					alias = new SQLAliasEqualsExpression(SQLContext);
					aliasExpression(alias);
					Get();
					si = new SQLSelectItemExpression(SQLContext);
					expression(out ((SQLSelectItemExpression)si).Expression);
					((SQLSelectItemExpression)si).Alias = alias;
					break;
				case 2:
					si = new SQLSelectItemAllTableColumns(SQLContext);
					dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
					Get();
					break;
				case 3:
					si = new SQLSelectItemExpression(SQLContext);
					expression(out ((SQLSelectItemExpression)si).Expression);
					if (GetWayNode().Data == 1)
					{
						alias = null;
						// Alt6's choice: 0 means token 33 was recorded and gives a
						// SQLAliasExpressionAsAlias, 1 consumed nothing and gives a
						// SQLAliasExpressionAlias.
						switch (GetWayNode().Data)
						{
							case 0:
								Get();
								alias = new SQLAliasExpressionAsAlias(SQLContext);
								break;
							case 1:
								alias = new SQLAliasExpressionAlias(SQLContext);
								break;
							default:
								throw new System.Exception("Inadmissible value.");
						};
						aliasExpression(alias);
						((SQLSelectItemExpression)si).Alias = alias;
					}
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		public void aliasExpression(SQLAliasExpression a)
		{
			switch (GetWayNode().Data)
			{
				case 0:
					AstTokenIdentifier id;
					identifier(out id);
					a.Alias = id;
					break;
				case 1:
					AstTokenString s;
					stringLiteral(out s);
					a.Alias = s;
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Each part is inserted at index 0, so the list ends up in reverse input order. Example:
		/// for a 75 b 75 c the three reads give 1, 1, 0; a is inserted and 75 consumed, b goes in
		/// front and 75 is consumed, then c goes in front, giving c, b, a.
		/// </summary>
		public void dbObject(out SQLDatabaseObject o)
		{
			o = new SQLDatabaseObject(SQLContext);
			AstTokenIdentifier id;
			if (GetWayNode().Data == 1)
			{
				if (GetWayNode().Data == 1)
				{
					if (GetWayNode().Data == 1)
					{
						identifier(out id);
						o.Insert(0, id);
						Get();
					}
					identifier(out id);
					o.Insert(0, id);
					Get();
				}
				identifier(out id);
				o.Insert(0, id);
				Get();
			}
			identifier(out id);
			o.Insert(0, id);
		}
		public void tableSource(SQLFromGroup fi)
		{
			SQLFromSource fromSource;
			subTableSource(out fromSource);
			fi.Add(fromSource);
			while (GetWayNode().Data == 1)
			{
				Get();
				subTableSource(out fromSource);
				fi.Add(fromSource);
			}
		}
		/// <summary>
		/// Case 0 consumes 23 and reads Alt9's choice: a nested group closed by a Get for 24, or a
		/// subselect closed by 24 and followed by its alias. Cases 1 and 2 read the alias option
		/// only after the name and, for 1, the bracketed parameters.
		/// </summary>
		public void subTableSource(out SQLFromSource fs)
		{
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					Get();
					switch (GetWayNode().Data)
					{
						case 0:
							fs = new SQLFromGroup(SQLContext);
							tableSource(((SQLFromGroup)fs));
							Get();
							break;
						case 1:
							fs = new SQLFromQuery(SQLContext);
							subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
							Get();
							aliasObject(out fs.Alias);
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					break;
				case 1:
					fs = new SQLFromFunction(SQLContext);
					dbObject(out ((SQLFromFunction)fs).FromFunction);
					Get();
					functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
					Get();
					if (GetWayNode().Data == 1)
					{
						aliasObject(out fs.Alias);
					}
					break;
				case 2:
					fs = new SQLFromObject(SQLContext);
					dbObject(out ((SQLFromObject)fs).FromObj);
					if (GetWayNode().Data == 1)
					{
						aliasObject(out fs.Alias);
					}
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		public void aliasObject(out SQLAliasObjectAlias a)
		{
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					a = new SQLAliasObjectAsAlias(SQLContext);
					break;
				case 1:
					a = new SQLAliasObjectAlias(SQLContext);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
			identifier(out a.Alias);
		}
		public void functionParametersList(out AstNodeWithList parameters)
		{
			parameters = new AstNodeWithList(SQLContext);
			if (GetWayNode().Data == 1)
			{
				SQLExpressionItem parm;
				expression(out parm);
				parameters.Add(parm);
				while (GetWayNode().Data == 1)
				{
					Get();
					expression(out parm);
					parameters.Add(parm);
				}
			}
		}
		/// <summary>
		/// Case 1 keeps only the inner characters of the token text, so a six-character value gives
		/// its four middle characters, and the AstTokenIdentifier is flagged true. Case 2 lets
		/// keywordAsIdentifier consume the token and then reads its text.
		/// </summary>
		public void identifier(out AstTokenIdentifier id)
		{
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					id = new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				case 1:
					Get();
					id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
					break;
				case 2:
					keywordAsIdentifier();
					id = new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Consumes token 7 and keeps its text unchanged.
		/// </summary>
		public void stringLiteral(out AstTokenString sl)
		{
			Get();
			sl = new AstTokenString(SQLContext, t.val);
		}
		public void expressionsList(out SQLExpressionList el)
		{
			el = new SQLExpressionList(SQLContext);
			SQLExpressionItem ex;
			expression(out ex);
			el.Add(ex);
			while (GetWayNode().Data == 1)
			{
				Get();
				expression(out ex);
				el.Add(ex);
			}
		}
		/// <summary>
		/// Mirrors expressionLogical with token 36 and SQLExpressionAnd: one node for all operands,
		/// created only on the first 36.
		/// </summary>
		public void expressionAnd(out SQLExpressionItem ei)
		{
			SQLExpressionAnd eea = null;
			expressionNot(out ei);
			while (GetWayNode().Data == 1)
			{
				Get();
				if (eea == null)
				{
					eea = new SQLExpressionAnd(SQLContext);
					eea.Add(ei);
				}
				expressionNot(out ei);
				eea.Add(ei);
			}
			if (eea != null)
				ei = eea;
		}
		/// <summary>
		/// Reads Alt12's choice; case 0 consumes 37 and recurses before wrapping, so nested
		/// negations wrap from the inside out.
		/// </summary>
		public void expressionNot(out SQLExpressionItem ei)
		{
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					expressionNot(out ei);
					ei = new SQLExpressionNot(SQLContext, ei);
					break;
				case 1:
					expressionLogicalTerm(out ei);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Reads Alt13's branch, then for branch 1 Alt14's and Alt15's choices. ei starts as the
		/// left operand and is replaced by the node that wraps it; the other locals hold the node
		/// under construction for each tail.
		/// </summary>
		public void expressionLogicalTerm(out SQLExpressionItem ei)
		{
			SQLExpressionLikeTemplate el;
			SQLExpressionBetween eb;
			SQLExpressionIn ein;
			SQLOperator o;
			bool haveNot;
			SQLExpressionConstant cts;
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					Get();
					expressionLogical(out ei);
					Get();
					ei = new SQLExpressionBrackets(SQLContext, ei);
					break;
				case 1:
					switch (GetWayNode().Data)
					{
						case 0:
							// Alt14's branch 0: no left operand was walked, so the predicate node
							// built below receives null.
							ei = null;
							break;
						case 1:
							expression(out ei);
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					haveNot = false;
					switch (GetWayNode().Data)
					{
						case 0:
							Get();
							// Branch 0 writes its own operator text "=" instead of reading the
							// consumed token, and builds the constant from a fixed keyword.
							o = new SQLOperator(SQLContext, "=");
							cts = new SQLExpressionConstant(SQLContext);
							switch (GetWayNode().Data)
							{
								case 0:
									Get();
									cts.AddKeyword("True", false, Indent.Row);
									break;
								case 1:
									Get();
									cts.AddKeyword("False", false, Indent.Row);
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, cts);
							break;
						case 1:
							comparisonOperator(out o);
							switch (GetWayNode().Data)
							{
								case 0:
									ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
									expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
									break;
								case 1:
									expressionCompWithSet(ei, o, out ei);
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							break;
						case 2:
							// Consumes 40, the optional 37 from Opt20, then 41.
							Get();
							if (GetWayNode().Data == 1)
							{
								Get();
								haveNot = true;
							}
							Get();
							ei = new SQLExpressionIsNull(SQLContext, ei);
							((SQLExpressionIs)ei).HaveNot = haveNot;
							break;
						case 3:
							// The node is built and ei switched to it before its parts, so the out
							// fields Like and Escape are filled in place.
							el = new SQLExpressionLikeTemplate(SQLContext, ei);
							ei = el;
							if (GetWayNode().Data == 1)
							{
								Get();
								el.HaveNot = true;
							}
							Get();
							el.LikeOperator = "Like";
							expression(out el.Like);
							if (GetWayNode().Data == 1)
							{
								Get();
								expression(out el.Escape);
							}
							break;
						case 4:
							// Consumes the optional 37, then 44, the lower bound, 36 and the upper
							// bound.
							eb = new SQLExpressionBetween(SQLContext, ei);
							eb.LExpression = ei;
							ei = eb;
							if (GetWayNode().Data == 1)
							{
								Get();
								eb.HaveNot = true;
							}
							Get();
							expression(out eb.Min);
							Get();
							expression(out eb.Max);
							break;
						case 5:
							if (GetWayNode().Data == 1)
							{
								Get();
								haveNot = true;
							}
							// Consumes 45 and 23 here; the Get after the switch consumes 24.
							Get();
							Get();
							ein = null;
							switch (GetWayNode().Data)
							{
								case 0:
									ein = new SQLExpressionInSubQuery(SQLContext, ei);
									subSelectStatement(out ((SQLExpressionInSubQuery)ein).SubQuery);
									break;
								case 1:
									ein = new SQLExpressionInSet(SQLContext, ei);
									expressionsList(out ((SQLExpressionInSet)ein).SetItems);
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							ein.HaveNot = haveNot;
							ei = ein;
							Get();
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					break;
				case 2:
					// Consumes 46 and 23, then the subselect, then 24.
					Get();
					Get();
					ei = new SQLExpressionExists(SQLContext);
					subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
					Get();
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		public void comparisonOperator(out SQLOperator o)
		{
			switch (GetWayNode().Data)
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
				default:
					throw new System.Exception("Inadmissible value.");
			};
			o = new SQLOperator(SQLContext, t.val);
		}
		/// <summary>
		/// compType starts as All only to be definitely assigned; every valid choice overwrites it.
		/// The Get after the switch consumes 23 and the last Get consumes 24.
		/// </summary>
		public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
		{
			SQLCompareWithSet compType = SQLCompareWithSet.All;
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					compType = SQLCompareWithSet.All;
					break;
				case 1:
					Get();
					compType = SQLCompareWithSet.Some;
					break;
				case 2:
					Get();
					compType = SQLCompareWithSet.Any;
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
			Get();
			ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
			subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
			Get();
			((SQLExpressionCompWithSet)ei).CompareType = compType;
		}
		/// <summary>
		/// Builds left-nested nodes: a 49 b 50 c gives ((a 49 b) 50 c), since each new
		/// SQLExpressionOperatorBinary takes the tree so far as its left side and the next factor
		/// as RExpression. Two reads per pass, as in queryExpression.
		/// </summary>
		public void expressionAdd(out SQLExpressionItem ei)
		{
			expressionFactor(out ei);
			while (GetWayNode().Data == 1)
			{
				switch (GetWayNode().Data)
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
					default:
						throw new System.Exception("Inadmissible value.");
				};
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
			}
		}
		/// <summary>
		/// Same left-nested scheme as expressionAdd, one level down, with unary expressions as
		/// operands.
		/// </summary>
		public void expressionFactor(out SQLExpressionItem ei)
		{
			expressionUnary(out ei);
			while (GetWayNode().Data == 1)
			{
				switch (GetWayNode().Data)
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
					default:
						throw new System.Exception("Inadmissible value.");
				};
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
			}
		}
		/// <summary>
		/// Case 0 reads Alt24's choice only to consume the prefix; its text comes from t.val.
		/// </summary>
		public void expressionUnary(out SQLExpressionItem ei)
		{
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					switch (GetWayNode().Data)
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
						default:
							throw new System.Exception("Inadmissible value.");
					};
					ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
					expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
					break;
				case 1:
					expressionTerm(out ei);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Case numbers follow Alt25. Cases 0 and 5 both consume 23 and 24 around their contents; 8
		/// and 9 consume the parameter token before reading the name choice.
		/// </summary>
		public void expressionTerm(out SQLExpressionItem ei)
		{
			AstTokenIdentifier id;
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					Get();
					expression(out ei);
					Get();
					ei = new SQLExpressionBrackets(SQLContext, ei);
					break;
				case 1:
					constant(out ei);
					break;
				case 2:
					ei = new SQLExpressionColumn(SQLContext);
					dbColumn(out ((SQLExpressionColumn)ei).Column);
					break;
				case 3:
					SQLAggregateFunction(out ei);
					break;
				case 4:
					ei = new SQLExpressionFunction(SQLContext);
					SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
					break;
				case 5:
					ei = new SQLExpressionSelect(SQLContext);
					Get();
					subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
					Get();
					break;
				case 6:
					caseFunction(out ei);
					break;
				case 7:
					castFunction(out ei);
					break;
				case 8:
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
					if (GetWayNode().Data == 1)
					{
						Get();
						((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
					}
					break;
				case 9:
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
					switch (GetWayNode().Data)
					{
						case 0:
							identifier(out id);
							((SQLExpressionParameter)ei).Name = id;
							break;
						case 1:
							Get();
							((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Case numbers follow Alt27; only case 3 goes through stringLiteral, while the rest
		/// consume the token and add a number, string or fixed keyword.
		/// </summary>
		public void constant(out SQLExpressionItem ei)
		{
			ei = new SQLExpressionConstant(SQLContext);
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
					break;
				case 1:
					Get();
					((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
					break;
				case 2:
					Get();
					((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
					break;
				case 3:
					AstTokenString s;
					stringLiteral(out s);
					((SQLExpressionConstant)ei).Add(s);
					break;
				case 4:
					Get();
					((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
					break;
				case 5:
					Get();
					((SQLExpressionConstant)ei).AddString(t.val, false, Indent.Row);
					break;
				case 6:
					Get();
					((SQLExpressionConstant)ei).AddKeyword("Current_TimeStamp", false, Indent.Row);
					break;
				case 7:
					Get();
					((SQLExpressionConstant)ei).AddKeyword("Current_User", false, Indent.Row);
					break;
				case 8:
					Get();
					((SQLExpressionConstant)ei).AddKeyword("Session_User", false, Indent.Row);
					break;
				case 9:
					Get();
					((SQLExpressionConstant)ei).AddKeyword("System_User", false, Indent.Row);
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Same reversed insertion as dbObject with one more level, so a column name has up to five
		/// parts and its last part ends up first.
		/// </summary>
		public void dbColumn(out SQLObjectColumn c)
		{
			c = new SQLObjectColumn(SQLContext);
			AstTokenIdentifier id;
			if (GetWayNode().Data == 1)
			{
				if (GetWayNode().Data == 1)
				{
					if (GetWayNode().Data == 1)
					{
						if (GetWayNode().Data == 1)
						{
							identifier(out id);
							c.Insert(0, id);
							Get();
						}
						identifier(out id);
						c.Insert(0, id);
						Get();
					}
					identifier(out id);
					c.Insert(0, id);
					Get();
				}
				identifier(out id);
				c.Insert(0, id);
				Get();
			}
			identifier(out id);
			c.Insert(0, id);
		}
		/// <summary>
		/// In case 0 the name comes from t.val right after the switch, then Get consumes 23; the
		/// prefix switch reads Alt30 (0 consumes nothing) and the final Get consumes 24. In case 1,
		/// Alt31's 0 consumes token 30 and leaves Param unset.
		/// </summary>
		public void SQLAggregateFunction(out SQLExpressionItem ei)
		{
			SQLExpressionAggregate aggregate;
			SQLQualifiedName qn;
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					switch (GetWayNode().Data)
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
						default:
							throw new System.Exception("Inadmissible value.");
					};
					qn = new SQLQualifiedName(SQLContext);
					qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
					aggregate = new SQLExpressionAggregate(SQLContext);
					ei = aggregate;
					aggregate.FuncName = qn;
					Get();
					switch (GetWayNode().Data)
					{
						case 0:
							break;
						case 1:
							Get();
							break;
						case 2:
							Get();
							aggregate.Prefix = SQLAggregateParamPrefix.Distinct;
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					expression(out aggregate.Param);
					Get();
					break;
				case 1:
					Get();
					qn = new SQLQualifiedName(SQLContext);
					qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
					Get();
					switch (GetWayNode().Data)
					{
						case 0:
							Get();
							aggregate = new SQLExpressionAggregate(SQLContext);
							ei = aggregate;
							aggregate.FuncName = qn;
							break;
						case 1:
							aggregate = new SQLExpressionAggregate(SQLContext);
							ei = aggregate;
							aggregate.FuncName = qn;
							switch (GetWayNode().Data)
							{
								case 0:
									break;
								case 1:
									Get();
									break;
								case 2:
									Get();
									aggregate.Prefix = SQLAggregateParamPrefix.Distinct;
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							expression(out aggregate.Param);
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					Get();
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		public void SQLfunction(out SQLFunction func)
		{
			func = new SQLFunction(SQLContext);
			dbObject(out func.FunctionName);
			Get();
			functionParametersList(out func.FunctionParameters);
			Get();
		}
		/// <summary>
		/// Get consumes 57 first. Each pair consumes 58 and 59 around Test and Result, with a
		/// logical Test in the condition form; every pair becomes a new SQLCaseFunctionItem added
		/// before it is filled. The last Get consumes 61.
		/// </summary>
		public void caseFunction(out SQLExpressionItem ei)
		{
			SQLExpressionCaseFunction ecf = new SQLExpressionCaseFunction(SQLContext);
			ei = ecf;
			Get();
			SQLCaseFunctionItem cfi;
			switch (GetWayNode().Data)
			{
				case 0:
					expression(out ecf.Value);
					cfi = new SQLCaseFunctionItem(SQLContext);
					ecf.Add(cfi);
					Get();
					expression(out cfi.Test);
					Get();
					expression(out cfi.Result);
					while (GetWayNode().Data == 1)
					{
						cfi = new SQLCaseFunctionItem(SQLContext);
						ecf.Add(cfi);
						Get();
						expression(out cfi.Test);
						Get();
						expression(out cfi.Result);
					}
					break;
				case 1:
					cfi = new SQLCaseFunctionItem(SQLContext);
					ecf.Add(cfi);
					Get();
					expressionLogical(out cfi.Test);
					Get();
					expression(out cfi.Result);
					while (GetWayNode().Data == 1)
					{
						cfi = new SQLCaseFunctionItem(SQLContext);
						ecf.Add(cfi);
						Get();
						expressionLogical(out cfi.Test);
						Get();
						expression(out cfi.Result);
					}
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
			if (GetWayNode().Data == 1)
			{
				Get();
				expression(out ecf.ElseExpression);
			}
			Get();
		}
		/// <summary>
		/// Gets consume 74 and 23, then 33 between the expression and the type, then 24.
		/// </summary>
		public void castFunction(out SQLExpressionItem ei)
		{
			SQLExpressionCast ec = new SQLExpressionCast(SQLContext);
			ei = ec;
			Get();
			Get();
			expression(out ec.LExpression);
			Get();
			SQLType(out ec.CastToType);
			Get();
		}
		public void SQLTypeUser(out SQLType t)
		{
			t = new SQLTypeUser(SQLContext);
			qualifiedName(out ((SQLTypeUser)t).TypeName);
		}
		/// <summary>
		/// Parts before the last are read one per Iter14 pass, each followed by a consumed 75;
		/// inserting at index 0 leaves the last part first, as in dbObject.
		/// </summary>
		public void qualifiedName(out SQLQualifiedName qn)
		{
			qn = new SQLQualifiedName(SQLContext);
			AstTokenIdentifier id;
			while (GetWayNode().Data == 1)
			{
				identifier(out id);
				Get();
				qn.Insert(0, id);
			}
			identifier(out id);
			qn.Insert(0, id);
		}
		/// <summary>
		/// Nested switches follow Alt34, Alt35 and each group's own choice. The keywords and
		/// brackets added to el are fixed strings; only the numbers come from token text.
		/// </summary>
		public void SQLType(out SQLType st)
		{
			SQLTypeStandard std;
			AstNodeWithList el;
			int a = GetWayNode().Data;
			switch (a)
			{
				case 0:
					SQLTypeUser(out st);
					break;
				case 1:
					std = new SQLTypeStandard(SQLContext);
					el = new AstNodeWithList(SQLContext);
					std.Tokens = el;
					st = std;
					switch (GetWayNode().Data)
					{
						case 0:
							switch (GetWayNode().Data)
							{
								case 0:
									Get();
									el.AddKeyword("Int");
									break;
								case 1:
									Get();
									el.AddKeyword("Integer");
									break;
								case 2:
									Get();
									el.AddKeyword("SmallInt");
									break;
								case 3:
									Get();
									el.AddKeyword("Real");
									break;
								case 4:
									Get();
									Get();
									el.AddKeyword("Double");
									el.AddKeyword("Precision", true);
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							break;
						case 1:
							switch (GetWayNode().Data)
							{
								case 0:
									switch (GetWayNode().Data)
									{
										case 0:
											Get();
											el.AddKeyword("Char");
											break;
										case 1:
											Get();
											el.AddKeyword("Character");
											break;
										default:
											throw new System.Exception("Inadmissible value.");
									};
									break;
								case 1:
									Get();
									el.AddKeyword("Bit");
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							// Opt31: 23 and the number are consumed before writing "(" and the
							// number, and 24 after writing ")".
							if (GetWayNode().Data == 1)
							{
								Get();
								Get();
								el.AddSymbol("(");
								el.AddNumber(t.val);
								el.AddSymbol(")");
								Get();
							}
							break;
						case 2:
							switch (GetWayNode().Data)
							{
								case 0:
									Get();
									el.AddKeyword("Decimal");
									break;
								case 1:
									Get();
									el.AddKeyword("Dec");
									break;
								case 2:
									Get();
									el.AddKeyword("Numeric");
									break;
								default:
									throw new System.Exception("Inadmissible value.");
							};
							// Opt32 with Opt33 inside: a second number is preceded by a consumed
							// 16 and a written ",".
							if (GetWayNode().Data == 1)
							{
								Get();
								Get();
								el.AddSymbol("(");
								el.AddNumber(t.val);
								if (GetWayNode().Data == 1)
								{
									Get();
									Get();
									el.AddSymbol(",");
									el.AddNumber(t.val);
								}
								el.AddSymbol(")");
								Get();
							}
							break;
						default:
							throw new System.Exception("Inadmissible value.");
					};
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}
		/// <summary>
		/// Each case only consumes the token; the cases check the read choice against Alt40's 57
		/// branches, and any other value throws.
		/// </summary>
		public void keywordAsIdentifier()
		{
			switch (GetWayNode().Data)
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
				case 40:
					Get();
					break;
				case 41:
					Get();
					break;
				case 42:
					Get();
					break;
				case 43:
					Get();
					break;
				case 44:
					Get();
					break;
				case 45:
					Get();
					break;
				case 46:
					Get();
					break;
				case 47:
					Get();
					break;
				case 48:
					Get();
					break;
				case 49:
					Get();
					break;
				case 50:
					Get();
					break;
				case 51:
					Get();
					break;
				case 52:
					Get();
					break;
				case 53:
					Get();
					break;
				case 54:
					Get();
					break;
				case 55:
					Get();
					break;
				case 56:
					Get();
					break;
				default:
					throw new System.Exception("Inadmissible value.");
			};
		}

		/// <summary>
		/// Each Parse WayCalc override records choices for one entry rule and the matching Parse
		/// method builds from them; a build call reads choices in the order its own WayCalc
		/// recorded, so both must start from the same rule.
		/// </summary>
		public override void ParseSelectWayCalc(WayPointList ways)
		{
			selectStatementWayCalc(ways);
		}

		/// <summary>
		/// Uses selectStatement, not SQL89, so it matches ParseSelectWayCalc and reads no trailing
		/// option.
		/// </summary>
		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement result;
			selectStatement(out result);
			return result;
		}

		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			dbObjectWayCalc(ways);
		}

		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject result;
			dbObject(out result);
			return result;
		}

		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}

		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem result;
			expression(out result);
			return result;
		}

		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways);
		}

		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem result;
			selectItem(out result);
			return result;
		}

		public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionLogicalWayCalc(ways);
		}

		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem result;
			expressionLogical(out result);
			return result;
		}

		/// <summary>
		/// Starts at subTableSource, so it parses one from source, not a list separated by 16.
		/// </summary>
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			subTableSourceWayCalc(ways);
		}

		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource result;
			subTableSource(out result);
			return result;
		}

		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways);
		}

		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier result;
			identifier(out result);
			return result;
		}
	}
}
