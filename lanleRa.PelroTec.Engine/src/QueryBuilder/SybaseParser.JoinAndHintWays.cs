/*
 * Advances a set of parse ends, held in a WayPointList, through grammar rules. Each group of
 * alternatives, optional part or repetition gets its own method, and these methods call one
 * another and the ...WayCalc rule methods. Every method returns at once on an empty set. Otherwise
 * it tests the lookahead token against a fixed set before entering a branch, and stamps the branch
 * number with AddWayNode so each path records the choices it made. Branches are not exclusive:
 * every branch whose check passes runs from the same snapshot and the results are merged, so
 * ambiguous input goes forward as several paths. Scratch lists come from WayPointListCache and are
 * returned in finally blocks, so none may be kept after the method returns.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SybaseParser : BaseParser
	{
		#region Rule Counterparts
		/// <summary>
		/// Chooses among four branches and merges the ends of every branch whose lookahead check
		/// passes. Branches 1 and 2 test the same token set, so when that check passes both run.
		/// Both start with dbObjectWayCalc. Branch 1 then requires 18, a parameter list and 19.
		/// Branch 2 goes on to Opt44 and Opt45. Later tokens decide which of these paths survive.
		/// </summary>
		protected void Alt53(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			// Scratch lists are taken from the cache and handed back in the finally blocks even if
			// a callee throws. The inner list alt goes back before prevEnds.
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				// Keeps the incoming ends as a snapshot so that each branch below restarts from
				// the same positions rather than from where the previous branch stopped.
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					// Restores the snapshot before each branch test. Without this, the second
					// branch would continue from the first branch's results.
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{18}))
					{
						AddWayNode(ends,0);
						Expect(ends,18);
						Alt54(ends);
						// Collects this branch's surviving ends. alt is the union of all branches
						// and replaces ends only at the end.
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					// Both this set and the next one are identical, so branches 1 and 2 are both
					// followed whenever the next token is in it.
					if (CheckLAToken(ends,new int[]{196,138,67,54,51,195,143,58,10,137,55,41,44,149,59,5,9,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,66,42,126,57,12,142,46,141,159,119,49,13,148,145}))
					{
						AddWayNode(ends,1);
						dbObjectWayCalc(ends);
						Expect(ends,18);
						functionParametersListWayCalc(ends);
						Expect(ends,19);
						Opt43(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{196,138,67,54,51,195,143,58,10,137,55,41,44,149,59,5,9,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,66,42,126,57,12,142,46,141,159,119,49,13,148,145}))
					{
						AddWayNode(ends,2);
						dbObjectWayCalc(ends);
						Opt44(ends);
						Opt45(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					// Branch 3 mirrors branch 1 with a leading 88, and it closes with Opt47
					// instead of Opt43.
					if (CheckLAToken(ends,new int[]{88}))
					{
						AddWayNode(ends,3);
						Expect(ends,88);
						dbObjectWayCalc(ends);
						Expect(ends,18);
						functionParametersListWayCalc(ends);
						Expect(ends,19);
						Opt47(ends);
						alt.AddFrom(ends);
					}
					// The result is every end reached by any branch. If no branch's check passes,
					// ends is left holding whatever alt holds, possibly nothing, and later calls
					// then return at once.
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Two branches. Token 18 appears in both lookahead sets, so input starting with 18 is
		/// followed through tableSourceWayCalc and through subSelectStatementWayCalc at the same
		/// time. Branch 0 closes with 19. Branch 1 closes with 19 and then aliasObjectWayCalc.
		/// </summary>
		protected void Alt54(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{196,138,67,54,51,195,143,58,10,137,88,55,41,44,149,59,5,9,49,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,18,42,57,12,142,46,141,159,119,126,13,148,66,145}))
					{
						AddWayNode(ends,0);
						tableSourceWayCalc(ends);
						Expect(ends,19);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{18,30}))
					{
						AddWayNode(ends,1);
						subSelectStatementWayCalc(ends);
						Expect(ends,19);
						aliasObjectWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Optional part. prevEnds is a copy of the incoming ends stamped with 0 and stands for the
		/// path that skips the part. ends itself is stamped with 1 and runs aliasObjectWayCalc when
		/// the lookahead check passes. The two sets are then joined. This token set equals the
		/// union of the two sets Alt60 tests (17 plus Alt60's second set).
		/// </summary>
		protected void Opt43(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				// The skip path is stamped unconditionally here, unlike Opt46, Opt48 and Opt49,
				// which stamp it only when a particular following token is next.
				AddWayNode(prevEnds,0);
				if (CheckLAToken(ends,new int[]{196,138,149,54,51,195,143,137,58,10,67,46,55,41,44,17,59,5,9,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,66,42,126,57,12,142,141,119,49,13,148,145}))
				{
					AddWayNode(ends,1);
					aliasObjectWayCalc(ends);
				}
				// Appends the skip path to whatever the taken path produced, so both the result
				// with the alias and the result without it stay alive.
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Same lookahead set and same body as Opt43. It is called from Alt53 branch 2, right after
		/// dbObjectWayCalc.
		/// </summary>
		protected void Opt44(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				AddWayNode(prevEnds,0);
				if (CheckLAToken(ends,new int[]{196,138,149,54,51,195,143,137,58,10,67,46,55,41,44,17,59,5,9,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,66,42,126,57,12,142,141,119,49,13,148,145}))
				{
					AddWayNode(ends,1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Optional part whose entry set {15, 18} is Opt46's start token 15 plus the 18 that Expect
		/// requires right after Opt46. Inside, it expects 18, then one tableHintWayCalc, then more
		/// via Iter16, then 19.
		/// </summary>
		protected void Opt45(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				AddWayNode(prevEnds,0);
				if (CheckLAToken(ends,new int[]{15,18}))
				{
					AddWayNode(ends,1);
					Opt46(ends);
					Expect(ends,18);
					tableHintWayCalc(ends);
					Iter16(ends);
					Expect(ends,19);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// The skip path is stamped with 0 only when 18 is next, because 18 is the token that must
		/// follow. The taken path consumes 15. For example, input "15 18 ..." runs branch 1, while
		/// input "18 ..." marks the skip.
		/// </summary>
		protected void Opt46(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				if (CheckLAToken(prevEnds,new int[]{18}))
				{
					AddWayNode(prevEnds,0);
				}
				if (CheckLAToken(ends,new int[]{15}))
				{
					AddWayNode(ends,1);
					Expect(ends,15);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Repetition of 16 followed by tableHintWayCalc. prevEnds gathers an exit point for each
		/// round, and the exit with no repetitions is stamped 0 only when 19, the closing token
		/// Opt45 expects, is next.
		/// </summary>
		protected void Iter16(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				if (CheckLAToken(prevEnds,new int[]{19}))
				{
					AddWayNode(prevEnds,0);
				}
				// The loop exits only once ends is empty, so termination depends on the lookahead
				// check and Expect dropping ends that cannot continue. Each round that passes the
				// check consumes 16 and one hint.
				do
				{
					if (CheckLAToken(ends,new int[]{16}))
					{
						AddWayNode(ends,1);
						Expect(ends,16);
						tableHintWayCalc(ends);
						// Adds the ends after this round to prevEnds as another exit point, so a
						// list of length one, two or more can each end the repetition.
						ListAddWithWayNode(prevEnds,ends,0);
					}
				}
				while (ends.Count != 0);
				// Returns all collected exits. The empty ends left by the loop are replaced, not
				// merged.
				ends.MoveFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Same lookahead set and body as Opt43. It follows the closing 19 in Alt53 branch 3.
		/// </summary>
		protected void Opt47(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				AddWayNode(prevEnds,0);
				if (CheckLAToken(ends,new int[]{196,138,149,54,51,195,143,137,58,10,67,46,55,41,44,17,59,5,9,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,66,42,126,57,12,142,141,119,49,13,148,145}))
				{
					AddWayNode(ends,1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}

		/// <summary>
		/// Four branches, each ending in a source parse. Branch 0 starts with 16. Branch 1 starts
		/// with 39. Branch 2 starts with 130 followed by 39. Branch 3 starts with one of 131 to
		/// 134, or directly with 39, and continues through Alt56, a required 39, Alt59, a required
		/// 136 and expressionLogicalWayCalc. Token 39 therefore enters both branch 1 and branch 3.
		/// </summary>
		protected void Alt55(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{16}))
					{
						AddWayNode(ends,0);
						Expect(ends,16);
						subTableSourceWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{39}))
					{
						AddWayNode(ends,1);
						Expect(ends,39);
						subTableSourceWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{130}))
					{
						AddWayNode(ends,2);
						Expect(ends,130);
						Expect(ends,39);
						subTableSourceWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					// This set is Alt56's first-branch set plus 39. The 39 covers Alt56's empty
					// branch, after which Expect(ends, 39) consumes it.
					if (CheckLAToken(ends,new int[]{131,134,133,132,39}))
					{
						AddWayNode(ends,3);
						Alt56(ends);
						Expect(ends,39);
						Alt59(ends);
						Expect(ends,136);
						expressionLogicalWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Branch 0 takes one of 131 to 134 through Alt57 and then an optional join hint through
		/// Opt49. Branch 1 consumes nothing and exists only when 39 is next, leaving that token for
		/// the caller's Expect.
		/// </summary>
		protected void Alt56(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{131,134,133,132}))
					{
						AddWayNode(ends,0);
						Alt57(ends);
						Opt49(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{39}))
					{
						AddWayNode(ends,1);
						// Empty branch: only the stamp 1 is recorded before merging.
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Branch 0 is the single token 131. Branch 1 is one of 132, 133 or 134 through Alt58, then
		/// the optional 135 through Opt48. The union of the two sets equals Alt56's first-branch
		/// set.
		/// </summary>
		protected void Alt57(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{131}))
					{
						AddWayNode(ends,0);
						Expect(ends,131);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{134,133,132}))
					{
						AddWayNode(ends,1);
						Alt58(ends);
						Opt48(ends);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Three single-token branches, numbered 0 to 2 for tokens 132, 133 and 134 in that order.
		/// For example, 133 consumes that token and stamps 1.
		/// </summary>
		protected void Alt58(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{132}))
					{
						AddWayNode(ends,0);
						Expect(ends,132);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{133}))
					{
						AddWayNode(ends,1);
						Expect(ends,133);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{134}))
					{
						AddWayNode(ends,2);
						Expect(ends,134);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// The skip path is stamped only when the next token is 39 or one of 38, 137, 41 or 42.
		/// Those four are Opt49's start set, and 39 is what follows Opt49 when it is skipped. So
		/// skipping 135 is recorded only if something valid comes after it.
		/// </summary>
		protected void Opt48(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				if (CheckLAToken(prevEnds,new int[]{39,38,137,41,42}))
				{
					AddWayNode(prevEnds,0);
				}
				if (CheckLAToken(ends,new int[]{135}))
				{
					AddWayNode(ends,1);
					Expect(ends,135);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// The skip path is stamped only when 39 is next. The taken path runs joinHintWayCalc when
		/// one of 38, 137, 41 or 42 is next, which is the same token set Alt62 tests.
		/// </summary>
		protected void Opt49(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				if (CheckLAToken(prevEnds,new int[]{39}))
				{
					AddWayNode(prevEnds,0);
				}
				if (CheckLAToken(ends,new int[]{38,137,41,42}))
				{
					AddWayNode(ends,1);
					joinHintWayCalc(ends);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Both branches test the same token set, so both subTableSourceWayCalc (stamp 0) and
		/// tableSourceInnerWayCalc (stamp 1) are followed from the same snapshot, and the surviving
		/// ends of both are merged.
		/// </summary>
		protected void Alt59(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{196,138,67,54,51,195,143,58,10,137,88,55,41,44,149,59,5,9,49,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,18,42,57,12,142,46,141,159,119,126,13,148,66,145}))
					{
						AddWayNode(ends,0);
						subTableSourceWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{196,138,67,54,51,195,143,58,10,137,88,55,41,44,149,59,5,9,49,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,18,42,57,12,142,46,141,159,119,126,13,148,66,145}))
					{
						AddWayNode(ends,1);
						tableSourceInnerWayCalc(ends);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Branch 0 consumes 17. Branch 1 consumes nothing and is stamped 1 only when the next
		/// token lies in the larger set. So only the choice is recorded, and the token is left for
		/// the rule that follows.
		/// </summary>
		protected void Alt60(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{17}))
					{
						AddWayNode(ends,0);
						Expect(ends,17);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{196,138,67,54,51,195,143,58,10,137,55,41,44,149,59,5,9,4,197,150,116,48,133,38,43,132,144,146,11,50,147,151,45,61,60,56,8,140,40,66,42,126,57,12,142,46,141,119,49,13,148,145}))
					{
						AddWayNode(ends,1);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Optional expression list. The skip is stamped unconditionally with 0. When the check on
		/// this large entry set passes, one expressionWayCalc is parsed, and Iter17 parses the
		/// rest.
		/// </summary>
		protected void Opt50(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				AddWayNode(prevEnds,0);
				if (CheckLAToken(ends,new int[]{127,126,3,46,2,170,150,185,11,171,143,160,172,161,151,91,176,44,1,57,41,148,198,201,200,183,61,188,179,137,6,133,54,182,142,18,166,146,40,199,163,168,180,156,4,10,187,56,177,88,59,132,186,193,12,195,66,184,147,45,79,174,164,60,167,119,78,162,48,9,69,43,165,8,181,58,38,145,159,87,194,140,116,89,192,144,141,149,169,50,178,51,90,42,49,191,152,67,13,7,138,55,173,5,175,189,197,196,190}))
				{
					AddWayNode(ends,1);
					expressionWayCalc(ends);
					Iter17(ends);
				}
				ends.AddFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Repetition of 16 followed by expressionWayCalc. Unlike Iter16, the zero-repetition exit
		/// is stamped with 0 regardless of the next token. As in Iter16, the loop runs until ends
		/// is empty, and each round's ends are added to prevEnds as another exit.
		/// </summary>
		protected void Iter17(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				AddWayNode(prevEnds,0);
				do
				{
					if (CheckLAToken(ends,new int[]{16}))
					{
						AddWayNode(ends,1);
						Expect(ends,16);
						expressionWayCalc(ends);
						ListAddWithWayNode(prevEnds,ends,0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Branch 0 is empty and is taken on every call without a lookahead test, so the snapshot
		/// is always kept as a result. The other branches each consume one token from 138 to 151. A
		/// token's stamp is its value minus 137; for example, 145 gives stamp 8.
		/// </summary>
		protected void Alt61(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					// No check here, so even with none of 138 to 151 next, the unchanged ends
					// survive with stamp 0.
					AddWayNode(ends,0);
					alt.AddFrom(ends);
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{138}))
					{
						AddWayNode(ends,1);
						Expect(ends,138);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{139}))
					{
						AddWayNode(ends,2);
						Expect(ends,139);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{140}))
					{
						AddWayNode(ends,3);
						Expect(ends,140);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{141}))
					{
						AddWayNode(ends,4);
						Expect(ends,141);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{142}))
					{
						AddWayNode(ends,5);
						Expect(ends,142);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{143}))
					{
						AddWayNode(ends,6);
						Expect(ends,143);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{144}))
					{
						AddWayNode(ends,7);
						Expect(ends,144);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{145}))
					{
						AddWayNode(ends,8);
						Expect(ends,145);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{146}))
					{
						AddWayNode(ends,9);
						Expect(ends,146);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{147}))
					{
						AddWayNode(ends,10);
						Expect(ends,147);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{148}))
					{
						AddWayNode(ends,11);
						Expect(ends,148);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{149}))
					{
						AddWayNode(ends,12);
						Expect(ends,149);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{150}))
					{
						AddWayNode(ends,13);
						Expect(ends,150);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{151}))
					{
						AddWayNode(ends,14);
						Expect(ends,151);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Repeats joinedTableWayCalc for as long as ends stay alive. The exit with zero
		/// repetitions is stamped 0 unconditionally. The entry set {16, 39, 130, 131, 132, 133,
		/// 134} is exactly the union of the tokens Alt55 tests across its four branches.
		/// </summary>
		protected void Iter18(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.CopyFrom(ends);
				AddWayNode(prevEnds,0);
				do
				{
					if (CheckLAToken(ends,new int[]{39,134,130,131,133,16,132}))
					{
						AddWayNode(ends,1);
						joinedTableWayCalc(ends);
						// Each parsed join adds its ends to prevEnds, so the rule can stop after
						// any number of joins, including none.
						ListAddWithWayNode(prevEnds,ends,0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(prevEnds);
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Four single-token branches. Stamps follow this test order, not token order: 42 gives 0,
		/// 38 gives 1, 41 gives 2 and 137 gives 3. Reordering the blocks would change the recorded
		/// numbers.
		/// </summary>
		protected void Alt62(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{42}))
					{
						AddWayNode(ends,0);
						Expect(ends,42);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{38}))
					{
						AddWayNode(ends,1);
						Expect(ends,38);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{41}))
					{
						AddWayNode(ends,2);
						Expect(ends,41);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{137}))
					{
						AddWayNode(ends,3);
						Expect(ends,137);
						alt.AddFrom(ends);
					}
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		/// <summary>
		/// Thirty-three single-token branches for tokens 162 to 194. A token's stamp is its value
		/// minus 162; for example, 170 gives stamp 8 and 194 gives stamp 32. At most one branch
		/// passes per end, since the sets do not overlap.
		/// </summary>
		protected void Alt63(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList prevEnds= lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
			try
			{
				prevEnds.MoveFrom(ends);
				WayPointList alt=lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{162}))
					{
						AddWayNode(ends,0);
						Expect(ends,162);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{163}))
					{
						AddWayNode(ends,1);
						Expect(ends,163);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{164}))
					{
						AddWayNode(ends,2);
						Expect(ends,164);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{165}))
					{
						AddWayNode(ends,3);
						Expect(ends,165);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{166}))
					{
						AddWayNode(ends,4);
						Expect(ends,166);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{167}))
					{
						AddWayNode(ends,5);
						Expect(ends,167);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{168}))
					{
						AddWayNode(ends,6);
						Expect(ends,168);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{169}))
					{
						AddWayNode(ends,7);
						Expect(ends,169);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{170}))
					{
						AddWayNode(ends,8);
						Expect(ends,170);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{171}))
					{
						AddWayNode(ends,9);
						Expect(ends,171);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{172}))
					{
						AddWayNode(ends,10);
						Expect(ends,172);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{173}))
					{
						AddWayNode(ends,11);
						Expect(ends,173);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{174}))
					{
						AddWayNode(ends,12);
						Expect(ends,174);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{175}))
					{
						AddWayNode(ends,13);
						Expect(ends,175);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{176}))
					{
						AddWayNode(ends,14);
						Expect(ends,176);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{177}))
					{
						AddWayNode(ends,15);
						Expect(ends,177);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{178}))
					{
						AddWayNode(ends,16);
						Expect(ends,178);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{179}))
					{
						AddWayNode(ends,17);
						Expect(ends,179);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{180}))
					{
						AddWayNode(ends,18);
						Expect(ends,180);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{181}))
					{
						AddWayNode(ends,19);
						Expect(ends,181);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{182}))
					{
						AddWayNode(ends,20);
						Expect(ends,182);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{183}))
					{
						AddWayNode(ends,21);
						Expect(ends,183);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{184}))
					{
						AddWayNode(ends,22);
						Expect(ends,184);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{185}))
					{
						AddWayNode(ends,23);
						Expect(ends,185);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{186}))
					{
						AddWayNode(ends,24);
						Expect(ends,186);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{187}))
					{
						AddWayNode(ends,25);
						Expect(ends,187);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{188}))
					{
						AddWayNode(ends,26);
						Expect(ends,188);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{189}))
					{
						AddWayNode(ends,27);
						Expect(ends,189);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{190}))
					{
						AddWayNode(ends,28);
						Expect(ends,190);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{191}))
					{
						AddWayNode(ends,29);
						Expect(ends,191);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{192}))
					{
						AddWayNode(ends,30);
						Expect(ends,192);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{193}))
					{
						AddWayNode(ends,31);
						Expect(ends,193);
						alt.AddFrom(ends);
					}
					ends.CopyFrom(prevEnds);
					if (CheckLAToken(ends,new int[]{194}))
					{
						AddWayNode(ends,32);
						Expect(ends,194);
						alt.AddFrom(ends);
					}
					// Returns the union. If no end has a next token from 162 to 194, alt stays
					// empty and so does ends.
					ends.MoveFrom(alt);
				}
				finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(alt); }
			}
			finally { lanleRa.PelroTec.Engine.QueryBuilder.Helpers.WayPointListCache.Put(prevEnds); }
		}
		#endregion Rule Counterparts
	}
}
