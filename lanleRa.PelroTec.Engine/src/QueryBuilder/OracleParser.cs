/*
 * Works out which parse positions (way points) can be reached after each optional part, choice or
 * repeated list of an Oracle query, so the query builder can tell where a statement may go on.
 * Every helper takes a WayPointList of current ends and changes it in place to the ends reachable
 * after its construct. Scratch lists come from Helpers.WayPointListCache and go back to it in
 * finally blocks. Optional parts merge a skip path with a taken path, choices run every branch
 * from the same snapshot and merge what survives, and lists repeat until no way point can
 * continue. Lookahead tests use the static token tables at the end, and some branches open only
 * for certain ServerVersion values.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Rule helpers over BaseParser. Each one reads and rewrites the list passed to it rather than
	/// returning a new one, so a caller must pass a list it owns and read the result from that same
	/// list afterwards. Nested helpers such as Opt8 calling Alt3 hand the same list down.
	/// </summary>
	internal partial class OracleParser : BaseParser
	{
		/// <summary>
		/// Adds no state of its own. Scanner and SQL context go straight to the base class, which
		/// supplies the CheckLAToken, Expect, AddWayNode, ListAddWithWayNode, ServerVersion and
		/// *WayCalc members used below.
		/// </summary>
		public OracleParser(BaseScanner scanner, BaseSQLContext sqlContext): base(scanner, sqlContext)
		{
		}
		


		protected void Opt1(WayPointList ends)
		{
			// An empty list means no earlier path reached this point, so there is nothing to
			// extend. Every helper starts with the same early return, which also means no cache
			// list is borrowed.
			if (ends.Count == 0)
				return;
			// preEnds holds a copy of the incoming ends as the path that skips the optional part,
			// and node 0 marks that choice on it.
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Only ends is tested and extended here. The skip copy in preEnds is never checked
				// against the lookahead, so it is kept whatever token comes next.
				if (CheckLAToken(ends, TOKENS_opt1_118))
				{		/* opt1 */
					AddWayNode(ends, 1);
					Expect(ends, 128);
				}
				// The result merges both paths. After a match, ends holds the way points past
				// token 128 plus the node-0 skip copies, and the skip copies join the result in
				// every case.
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Alt1(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			// outAlts takes the incoming ends so each branch below can start from an identical
			// copy, while localAlts gathers what every branch produces.
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branch 0 consumes nothing. Its result is the incoming way points tagged with
					// node 0, kept only when the lookahead is 101 or 130.
					if (CheckLAToken(ends, TOKENS_alt1_5))
					{		/* alt1 */				
						AddWayNode(ends, 0);

						localAlts.AddFrom(ends);
					}
					// The branches do not exclude each other. Because ends is reset from outAlts
					// before each test, a lookahead that matches several tables leaves several
					// branches alive.
					ends.CopyFrom(outAlts);
					// The second branch exists only when ServerVersion is 9 or more. On a lower
					// version, a lookahead of 127 matches neither table, nothing reaches
					// localAlts, and ends comes back empty.
					if (ServerVersion >= 9 && CheckLAToken(ends, TOKENS_alt1_9))
					{		/* alt1 */				
						AddWayNode(ends, 1);
						withClauseWayCalc(ends);
						localAlts.AddFrom(ends);
					}
					// ends ends up holding the merged results of all branches that matched.
					ends.MoveFrom(localAlts);

				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		





		protected void Opt2(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 90 both opens the branch and is the only test. After node 1, the branch
				// calls orderByClauseWayCalc directly, with no Expect of its own.
				if (CheckLAToken(ends, TOKENS_opt2_90))
				{		/* opt2 */
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Opt3(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Has the same shape as Opt2: token 53 leads to forUpdateClauseWayCalc, and the
				// skip copy in preEnds is added back whether or not the branch is taken.
				if (CheckLAToken(ends, TOKENS_opt3_53))
				{
					AddWayNode(ends, 1);
					forUpdateClauseWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}




		



		protected void Opt4(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 127 also gates the version branch of Alt1 and Alt5. Here it leads to
				// subQueryRestrictionWayCalc instead, and no ServerVersion check applies.
				if (CheckLAToken(ends, TOKENS_opt4_127))
				{		/* opt4 */
					AddWayNode(ends, 1);
					subQueryRestrictionWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Opt5(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Matches Opt1 step for step: the table holds 128 and 128 is expected, so both
				// give the same ends for the same input.
				if (CheckLAToken(ends, TOKENS_opt5_118))
				{		/* opt5 */
					AddWayNode(ends, 1);
					Expect(ends, 128);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Iter1(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				// preEnds begins as the zero-repetition exit, that is, the incoming ends tagged
				// with node 0.
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				do
				{
					// A pass needs token 129 in front. It consumes 129, then one
					// withClauseItemWayCalc, and ListAddWithWayNode then adds the ends after that
					// item to preEnds with node 0. For input 129 x 129 y, the exits are the entry
					// point, the point after x and the point after y.
					if (CheckLAToken(ends, TOKENS_iter1_20))
					{		/* iter1 */
						AddWayNode(ends, 1);
						Expect(ends, 129);
						withClauseItemWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				// The caller receives only the gathered exits, never the ends of an unfinished
				// pass.
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Iter2(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				do
				{
					// TOKENS_iter2_1 is exactly the union of Alt2's three branch tables (116, 66,
					// 74), so a pass starts only when some Alt2 branch can match.
					if (CheckLAToken(ends, TOKENS_iter2_1))
					{		/* iter2 */
						AddWayNode(ends, 1);

						// Each pass is one Alt2 choice followed by one subquery expression, and
						// the ends after the expression become another exit.
						Alt2(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt2(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branch 0 consumes 116 and then offers the optional Opt6, so its ends include
					// both the point right after 116 and the point after 23.
					if (CheckLAToken(ends, TOKENS_alt2_5))
					{		/* alt2 */				
						AddWayNode(ends, 0);

						Expect(ends, 116);
						Opt6(ends);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					// Branches 1 and 2 each consume a single token, 66 or 74, and add nothing
					// after it.
					if (CheckLAToken(ends, TOKENS_alt2_3))
					{		/* alt2 */				
						AddWayNode(ends, 1);

						Expect(ends, 66);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt2_29))
					{		/* alt2 */				
						AddWayNode(ends, 2);

						Expect(ends, 74);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		





		protected void Opt6(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				// Unlike Opt1, the skip node is recorded only when the lookahead is 101 or 130,
				// the same values as TOKENS_alt1_5. The copies in preEnds still join the result
				// afterwards.
				if (CheckLAToken(preEnds, TOKENS_opt6_12))
				{		/* opt6 */
					AddWayNode(preEnds, 0);
				}
				// The taken branch is tested on ends, not on preEnds, so the two tests are
				// independent. With lookahead 23 only the taken branch records a node, and with
				// 101 or 130 only the skip branch does.
				if (CheckLAToken(ends, TOKENS_opt6_2))
				{		/* opt6 */
					AddWayNode(ends, 1);
					Expect(ends, 23);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Iter3(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				do
				{
					// Runs the same loop as Iter1, with orderByItemWayCalc as the item, so each
					// 129 adds one more item and one more exit.
					if (CheckLAToken(ends, TOKENS_iter3_20))
					{		/* iter3 */
						AddWayNode(ends, 1);
						Expect(ends, 129);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt7(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// After token 84 one column is required, and Iter4 then allows any number of
				// further columns, each led by 129.
				if (CheckLAToken(ends, TOKENS_opt7_46))
				{		/* opt7 */
					AddWayNode(ends, 1);
					Expect(ends, 84);
	
					dbColumnWayCalc(ends);
					Iter4(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Iter4(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				do
				{
					// dbColumnWayCalc runs once per 129. The ends after each column are added to
					// preEnds, so the column list may stop after any column.
					if (CheckLAToken(ends, TOKENS_iter4_20))
					{		/* iter4 */
						AddWayNode(ends, 1);
						Expect(ends, 129);
		
						dbColumnWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt8(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// The table covers both Alt3 tokens, but Alt3 gates 157 on ServerVersion. With
				// ServerVersion 8 and lookahead 157, node 1 is added here, Alt3 returns an empty
				// list, and only the skip copies from preEnds survive.
				if (CheckLAToken(ends, TOKENS_opt8_17))
				{		/* opt8 */
					AddWayNode(ends, 1);
					Alt3(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt3(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt3_5))
					{		/* alt3 */				
						AddWayNode(ends, 0);
						Expect(ends, 81);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					// Branch 1 needs ServerVersion above 8 and consumes two tokens in a row, 157
					// then 1. Branch 0 needs only 81.
					if (ServerVersion > 8 && CheckLAToken(ends, TOKENS_alt3_29))
					{		/* alt3 */				
						AddWayNode(ends, 1);

						Expect(ends, 157);
						Expect(ends, 1);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		





		protected void Alt4(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branch 0 is a fixed two-token sequence, 211 then 210. Branch 1 is 33, then
					// 88, then the optional Opt9.
					if (CheckLAToken(ends, TOKENS_alt4_5))
					{		/* alt4 */				
						AddWayNode(ends, 0);
						Expect(ends, 211);
						Expect(ends, 210);

						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt4_29))
					{		/* alt4 */				
						AddWayNode(ends, 1);
						Expect(ends, 33);
						Expect(ends, 88);
						Opt9(ends);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt9(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 212 is followed by a logical expression. The node-0 skip copy keeps the
				// path that stops right before 212, which in Alt4 is the point after 88.
				if (CheckLAToken(ends, TOKENS_opt9_22))
				{		/* opt9 */
					AddWayNode(ends, 1);
					Expect(ends, 212);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt5(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt5_5))
					{		/* alt5 */				
						AddWayNode(ends, 0);

						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					// Matches Alt1 exactly, table contents and version check included, so both
					// return the same ends for the same input.
					if (ServerVersion >= 9 && CheckLAToken(ends, TOKENS_alt5_9))
					{		/* alt5 */				
						AddWayNode(ends, 1);
						withClauseWayCalc(ends);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		





		protected void Opt10(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Matches Opt2: token 90 leads to orderByClauseWayCalc, and the skip copy is
				// always merged back.
				if (CheckLAToken(ends, TOKENS_opt10_90))
				{		/* opt10 */
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt6(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branches 0 and 1 each consume one token, 4 or 5. Branch 2 tests a large
					// token table and hands over to keywordAsIdentifierWayCalc without an Expect
					// of its own.
					if (CheckLAToken(ends, TOKENS_alt6_3))
					{		/* alt6 */				
						AddWayNode(ends, 0);
						Expect(ends, 4);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt6_2))
					{		/* alt6 */				
						AddWayNode(ends, 1);
						Expect(ends, 5);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt6_4))
					{		/* alt6 */				
						AddWayNode(ends, 2);

						keywordAsIdentifierWayCalc(ends);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt11(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// The table lists both Alt7 tokens, so whenever node 1 is added here, Alt7 has a
				// branch that can match.
				if (CheckLAToken(ends, TOKENS_opt11_61))
				{		/* opt11 */
					AddWayNode(ends, 1);
					Alt7(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt7(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Exactly one of 28 or 45 is consumed, each tagged with its own branch index
					// so the chosen token can be told apart later.
					if (CheckLAToken(ends, TOKENS_alt7_3))
					{		/* alt7 */				
						AddWayNode(ends, 0);
						Expect(ends, 28);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt7_2))
					{		/* alt7 */				
						AddWayNode(ends, 1);
						Expect(ends, 45);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 132 must be followed by 133 or 134, which Alt8 chooses between. With any
				// other next token the taken path ends empty, and only the skip copies return.
				if (CheckLAToken(ends, TOKENS_opt12_63))
				{		/* opt12 */
					AddWayNode(ends, 1);
					Expect(ends, 132);
					Alt8(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt8(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt8_29))
					{		/* alt8 */				
						AddWayNode(ends, 0);
						Expect(ends, 133);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt8_25))
					{		/* alt8 */				
						AddWayNode(ends, 1);
						Expect(ends, 134);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		





		protected void Alt9(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branch 0, on 101, goes to querySpecificationWayCalc. Branch 1 places
					// queryExpressionWayCalc between 130 and 131. TOKENS_alt1_5 and TOKENS_alt5_5
					// hold exactly these two starting tokens.
					if (CheckLAToken(ends, TOKENS_alt9_5))
					{		/* alt9 */				
						AddWayNode(ends, 0);

						querySpecificationWayCalc(ends);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt9_8))
					{		/* alt9 */				
						AddWayNode(ends, 1);

						Expect(ends, 130);
						queryExpressionWayCalc(ends);
						Expect(ends, 131);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 54 leads to fromClauseWayCalc. As in Opt2, the branch has no Expect of its
				// own.
				if (CheckLAToken(ends, TOKENS_opt13_54))
				{		/* opt13 */
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt14(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 126 is both tested and consumed, and a logical expression must follow it.
				if (CheckLAToken(ends, TOKENS_opt14_17))
				{		/* opt14 */
					AddWayNode(ends, 1);
					Expect(ends, 126);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt10(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branch 0 has no lookahead test, so the result always includes the incoming
					// way points tagged with node 0, whatever follows.
					AddWayNode(ends, 0);

					localAlts.AddFrom(ends);
					ends.CopyFrom(outAlts);
					// Branch 1 needs ServerVersion 9 or more and a lookahead of 107 or 38, the
					// same pair as TOKENS_alt12_5.
					if (ServerVersion >= 9 && CheckLAToken(ends, TOKENS_alt10_27))
					{		/* alt10 */				
						AddWayNode(ends, 1);
						hierarchicalQueryClauseWayCalc(ends);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt15(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// The table holds 56 although the field name ends in 9. CheckLAToken goes by the
				// values, not the name.
				if (CheckLAToken(ends, TOKENS_opt15_9))
				{		/* opt15 */
					AddWayNode(ends, 1);
					groupByListWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt16(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 57 is tested and then consumed before the logical expression. The skip
				// copy keeps the path that has no such part.
				if (CheckLAToken(ends, TOKENS_opt16_46))
				{		/* opt16 */
					AddWayNode(ends, 1);
					Expect(ends, 57);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt17(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// Token 136 opens modelClauseWayCalc. 136 also appears in TOKENS_alt6_4,
				// TOKENS_opt18_66 and TOKENS_alt13_94, so one lookahead can open this branch and
				// those at the same time.
				if (CheckLAToken(ends, TOKENS_opt17_8_14))
				{		/* opt17 */
					AddWayNode(ends, 1);
					modelClauseWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt11(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Four branches: an empty one (node 0) that is always kept, and three that
					// each consume one token, 23, 46 or 117. Several may survive together.
					AddWayNode(ends, 0);
					localAlts.AddFrom(ends);
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt11_3))
					{		/* alt11 */				
						AddWayNode(ends, 1);
						Expect(ends, 23);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt11_15))
					{		/* alt11 */				
						AddWayNode(ends, 2);
						Expect(ends, 46);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt11_17))
					{		/* alt11 */				
						AddWayNode(ends, 3);
						Expect(ends, 117);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt18(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				// The large table is the union of Alt6's three tables plus 130, 210 and 111. It is
				// tested here before tableSourceWayCalc runs.
				if (CheckLAToken(ends, TOKENS_opt18_66))
				{		/* opt18 */
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Iter5(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				do
				{
					// Each 89 adds one expressionAndWayCalc and one more exit. With 89 x 89 y, the
					// exits are the entry point, the point after x and the point after y.
					if (CheckLAToken(ends, TOKENS_iter5_71))
					{		/* iter5 */
						AddWayNode(ends, 1);
						Expect(ends, 89);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					if (CheckLAToken(ends, TOKENS_alt12_5))
					{		/* alt12 */				
						// Branch 0, on 107 or 38, runs the optional Opt19 (107 127 expression)
						// before 38 31, Alt13 and a logical expression.
						AddWayNode(ends, 0);
						Opt19(ends);
						Expect(ends, 38);
						Expect(ends, 31);

						Alt13(ends);
						expressionLogicalWayCalc(ends);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					// Branch 1, on 38, puts 38 31, Alt14 and an expression first, then requires
					// 107 127 and another expression. A lookahead of 38 therefore keeps both
					// branches, one through Opt19's skip path and one here, while a lookahead of
					// 107 keeps only branch 0.
					if (CheckLAToken(ends, TOKENS_alt12_3))
					{		/* alt12 */				
						AddWayNode(ends, 1);

						Expect(ends, 38);
						Expect(ends, 31);
						Alt14(ends);
						expressionLogicalWayCalc(ends);

						Expect(ends, 107);
						Expect(ends, 127);
						expressionLogicalWayCalc(ends);

						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Opt19(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				// The skip node is recorded only when the lookahead is 38, the token Alt12 expects
				// next. The copies in preEnds still join the result.
				if (CheckLAToken(preEnds, TOKENS_opt19_38))
				{		/* opt19 */
					AddWayNode(preEnds, 0);
				}
				// The taken branch needs 107 and then consumes 107, 127 and a logical expression.
				if (CheckLAToken(ends, TOKENS_opt19_107))
				{		/* opt19 */
					AddWayNode(ends, 1);
					Expect(ends, 107);

					Expect(ends, 127);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		





		protected void Alt13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Branch 0 tests a very large table and adds only node 0. Branch 1, from
					// ServerVersion 10 on, consumes 135. On an older version a lookahead of 135
					// leaves this choice empty unless 135 is in the large table.
					if (CheckLAToken(ends, TOKENS_alt13_94))
					{		/* alt13 */
						AddWayNode(ends, 0);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (ServerVersion >= 10 && CheckLAToken(ends, TOKENS_alt13_29))
					{		/* alt13 */				
						AddWayNode(ends, 1);

						Expect(ends, 135);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		





		protected void Alt14(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList outAlts = Helpers.WayPointListCache.Get();
			try
			{
				outAlts.MoveFrom(ends);
				WayPointList localAlts = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(outAlts);
					// Matches Alt13 branch for branch. TOKENS_alt14_94 holds the same values as
					// TOKENS_alt13_94, so a change to one table leaves the other as it was.
					if (CheckLAToken(ends, TOKENS_alt14_94))
					{		/* alt14 */
						AddWayNode(ends, 0);
						localAlts.AddFrom(ends);
					}
					ends.CopyFrom(outAlts);
					if (ServerVersion >= 10 && CheckLAToken(ends, TOKENS_alt14_29))
					{		/* alt14 */				
						AddWayNode(ends, 1);

						Expect(ends, 135);
						localAlts.AddFrom(ends);
					}
					ends.MoveFrom(localAlts);
				}
				finally
				{
					Helpers.WayPointListCache.Put(localAlts);
				}
			}
			finally{ Helpers.WayPointListCache.Put(outAlts);		}
		}
		




		protected void Iter6(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				AddWayNode(preEnds, 0);
				do
				{
					// Runs the same loop as Iter1, with expressionWayCalc as the item: 129 x 129 y
					// gives exits at the entry point, after x and after y.
					if (CheckLAToken(ends, TOKENS_iter6_20))
					{		/* iter6 */
						AddWayNode(ends, 1);
						Expect(ends, 129);
						expressionWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt20(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				// The skip node is recorded only for a lookahead in TOKENS_opt20_24. Five of its
				// values (147, 150, 151, 137, 148) are also in the taken table, so those
				// lookaheads record both nodes.
				if (CheckLAToken(preEnds, TOKENS_opt20_24))
				{		/* opt20 */
					AddWayNode(preEnds, 0);
				}
				// The taken branch has no Expect, and modelCellReferenceOptionsWayCalc starts at
				// the token that matched.
				if (CheckLAToken(ends, TOKENS_opt20_30))
				{		/* opt20 */
					AddWayNode(ends, 1);

					modelCellReferenceOptionsWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Opt21(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				// The skip table lacks 151, the token that opens this branch. On 151 only node 1
				// is recorded, and on 147, 150, 137 or 148 only node 0 is.
				if (CheckLAToken(preEnds, TOKENS_opt21_28))
				{		/* opt21 */
					AddWayNode(preEnds, 0);
				}
				if (CheckLAToken(ends, TOKENS_opt21_5))
				{		/* opt21 */
					AddWayNode(ends, 1);

					modelReturnRowsClauseWayCalc(ends);
				}
				ends.AddFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		




		protected void Iter7(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList preEnds = Helpers.WayPointListCache.Get();
			try
			{
				preEnds.CopyFrom(ends);
				// The zero-repetition exit is tagged only for 150, 137 or 148. 147, the token that
				// starts each pass, is left out of this table.
				if (CheckLAToken(preEnds, TOKENS_iter7_14))
				{		/* iter7 */
					AddWayNode(preEnds, 0);
				}
				do
				{
					// Each pass starts at 147 with no separator Expect, hands over to
					// modelReferenceWayCalc, and adds the ends after that reference to preEnds as
					// another exit.
					if (CheckLAToken(ends, TOKENS_iter7_8))
					{		/* iter7 */
						AddWayNode(ends, 1);

						modelReferenceWayCalc(ends);
						ListAddWithWayNode(preEnds, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(preEnds);
			}
			finally{ Helpers.WayPointListCache.Put(preEnds);	}
		}
		







		/// <summary>
		/// Lookahead tables: each array lists the token codes CheckLAToken accepts at one decision
		/// point, in no set order. The number in a field's name is not always its value
		/// (TOKENS_opt1_118 holds 128), so read the contents.
		/// </summary>
		private static readonly int[] TOKENS_opt1_118 = new int[] {128};
		private static readonly int[] TOKENS_alt1_5 = new int[] {101, 130};
		private static readonly int[] TOKENS_alt1_9 = new int[] {127};
		private static readonly int[] TOKENS_opt2_90 = new int[] {90};
		private static readonly int[] TOKENS_opt3_53 = new int[] {53};
		private static readonly int[] TOKENS_opt4_127 = new int[] {127};
		private static readonly int[] TOKENS_opt5_118 = new int[] {128};
		private static readonly int[] TOKENS_iter1_20 = new int[] {129};
		/// <summary>
		/// Must stay equal to the union of TOKENS_alt2_5, TOKENS_alt2_3 and TOKENS_alt2_29, or
		/// Iter2 would start passes that Alt2 cannot take, or skip ones it could.
		/// </summary>
		private static readonly int[] TOKENS_iter2_1 = new int[] {116, 66, 74};
		private static readonly int[] TOKENS_alt2_5 = new int[] {116};
		private static readonly int[] TOKENS_alt2_3 = new int[] {66};
		private static readonly int[] TOKENS_alt2_29 = new int[] {74};
		/// <summary>
		/// Same values as TOKENS_alt1_5 and TOKENS_alt5_5, but kept as separate arrays, so editing
		/// one leaves the others unchanged.
		/// </summary>
		private static readonly int[] TOKENS_opt6_12 = new int[] {101, 130};
		private static readonly int[] TOKENS_opt6_2 = new int[] {23};
		private static readonly int[] TOKENS_iter3_20 = new int[] {129};
		private static readonly int[] TOKENS_opt7_46 = new int[] {84};
		private static readonly int[] TOKENS_iter4_20 = new int[] {129};
		private static readonly int[] TOKENS_opt8_17 = new int[] {157, 81};
		private static readonly int[] TOKENS_alt3_5 = new int[] {81};
		private static readonly int[] TOKENS_alt3_29 = new int[] {157};
		private static readonly int[] TOKENS_alt4_5 = new int[] {211};
		private static readonly int[] TOKENS_alt4_29 = new int[] {33};
		private static readonly int[] TOKENS_opt9_22 = new int[] {212};
		private static readonly int[] TOKENS_alt5_5 = new int[] {101, 130};
		private static readonly int[] TOKENS_alt5_9 = new int[] {127};
		private static readonly int[] TOKENS_opt10_90 = new int[] {90};
		private static readonly int[] TOKENS_alt6_3 = new int[] {4};
		private static readonly int[] TOKENS_alt6_2 = new int[] {5};
		/// <summary>
		/// Holds 58 codes. Every one of them is also in TOKENS_opt18_66.
		/// </summary>
		private static readonly int[] TOKENS_alt6_4 = new int[] {254, 233, 16, 262, 260, 18, 235, 19, 249, 173, 159, 251, 95, 136, 241, 17, 257, 236, 230, 172, 263, 258, 259, 158, 240, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252};
		private static readonly int[] TOKENS_opt11_61 = new int[] {45, 28};
		private static readonly int[] TOKENS_alt7_3 = new int[] {28};
		private static readonly int[] TOKENS_alt7_2 = new int[] {45};
		private static readonly int[] TOKENS_opt12_63 = new int[] {132};
		private static readonly int[] TOKENS_alt8_29 = new int[] {133};
		private static readonly int[] TOKENS_alt8_25 = new int[] {134};
		private static readonly int[] TOKENS_alt9_5 = new int[] {101};
		private static readonly int[] TOKENS_alt9_8 = new int[] {130};
		private static readonly int[] TOKENS_opt13_54 = new int[] {54};
		private static readonly int[] TOKENS_opt14_17 = new int[] {126};
		private static readonly int[] TOKENS_alt10_27 = new int[] {107, 38};
		private static readonly int[] TOKENS_opt15_9 = new int[] {56};
		private static readonly int[] TOKENS_opt16_46 = new int[] {57};
		private static readonly int[] TOKENS_opt17_8_14 = new int[] {136};
		private static readonly int[] TOKENS_alt11_3 = new int[] {23};
		private static readonly int[] TOKENS_alt11_15 = new int[] {46};
		private static readonly int[] TOKENS_alt11_17 = new int[] {117};
		/// <summary>
		/// Equals TOKENS_alt6_4 plus 4, 5, 130, 210 and 111, giving 63 codes in all.
		/// </summary>
		private static readonly int[] TOKENS_opt18_66 = new int[] {254, 240, 130, 262, 260, 18, 235, 19, 249, 210, 263, 173, 159, 16, 251, 111, 95, 136, 241, 17, 4, 236, 230, 172, 243, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 257, 234, 15, 244, 20, 238, 175, 248, 253, 247, 13, 233, 171, 256, 252};
		private static readonly int[] TOKENS_iter5_71 = new int[] {89};
		private static readonly int[] TOKENS_alt12_5 = new int[] {107, 38};
		private static readonly int[] TOKENS_alt12_3 = new int[] {38};
		private static readonly int[] TOKENS_opt19_38 = new int[] {38};
		private static readonly int[] TOKENS_opt19_107 = new int[] {107};
		/// <summary>
		/// Same contents as TOKENS_alt14_94, in the same order.
		/// </summary>
		private static readonly int[] TOKENS_alt13_94 = new int[] {233, 162, 253, 158, 103, 259, 174, 268, 20, 69, 235, 261, 159, 255, 241, 208, 238, 136, 256, 244, 30, 70, 117, 232, 265, 224, 251, 163, 12, 262, 171, 248, 130, 6, 234, 115, 2, 207, 9, 240, 173, 144, 231, 5, 60, 236, 206, 80, 270, 175, 216, 15, 167, 155, 245, 17, 23, 82, 242, 3, 13, 18, 1, 172, 264, 68, 239, 7, 10, 263, 249, 252, 50, 19, 271, 110, 246, 14, 269, 250, 247, 257, 4, 237, 225, 11, 260, 243, 272, 186, 92, 119, 95, 229, 16, 230, 46, 266, 258, 254, 267};
		private static readonly int[] TOKENS_alt13_29 = new int[] {135};
		private static readonly int[] TOKENS_alt14_94 = new int[] {233, 162, 253, 158, 103, 259, 174, 268, 20, 69, 235, 261, 159, 255, 241, 208, 238, 136, 256, 244, 30, 70, 117, 232, 265, 224, 251, 163, 12, 262, 171, 248, 130, 6, 234, 115, 2, 207, 9, 240, 173, 144, 231, 5, 60, 236, 206, 80, 270, 175, 216, 15, 167, 155, 245, 17, 23, 82, 242, 3, 13, 18, 1, 172, 264, 68, 239, 7, 10, 263, 249, 252, 50, 19, 271, 110, 246, 14, 269, 250, 247, 257, 4, 237, 225, 11, 260, 243, 272, 186, 92, 119, 95, 229, 16, 230, 46, 266, 258, 254, 267};
		private static readonly int[] TOKENS_alt14_29 = new int[] {135};
		private static readonly int[] TOKENS_iter6_20 = new int[] {129};
		/// <summary>
		/// The model tables overlap on purpose of nothing shown here: Opt21's skip table is Opt20's
		/// minus 151, and Iter7's exit table is Opt21's skip table minus 147.
		/// </summary>
		private static readonly int[] TOKENS_opt20_24 = new int[] {147, 150, 151, 137, 148};
		private static readonly int[] TOKENS_opt20_30 = new int[] {147, 155, 117, 137, 151, 150, 148, 153};
		private static readonly int[] TOKENS_opt21_28 = new int[] {147, 150, 137, 148};
		private static readonly int[] TOKENS_opt21_5 = new int[] {151};
		private static readonly int[] TOKENS_iter7_14 = new int[] {150, 137, 148};
		private static readonly int[] TOKENS_iter7_8 = new int[] {147};
	}
}
