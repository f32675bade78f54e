/*
 * Walks the alternative, optional and repeated parts of the table-source and condition grammar
 * rules over a set of way points, moving every path in the set forward together. Each method takes
 * the current set in ends and replaces it with the set reachable after its part. It calls
 * AddWayNode to record which branch index each path took. Alt methods restore the saved input
 * before every branch and merge the branch outcomes; Opt and Iter methods also keep a path that
 * skips the part, and Iter methods loop until no path remains. Scratch lists come from
 * Helpers.WayPointListCache and are handed back in finally blocks.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class PostgreSQLParser : BaseParser
	{
		/// <summary>
		/// Three-way choice: token 25 then subTableSource; tokens 43 and 44 then subTableSource; or
		/// Alt12, token 44, Alt15, token 50 and an expression. Every branch whose lookahead matches
		/// is walked, and the results of all of them are merged.
		/// </summary>
		protected void Alt11(WayPointList ends)
		{
			// An empty set has no path to extend, so no list is rented, nothing is recorded and
			// ends stays empty.
			if (ends.Count == 0)
				return;
			// Holds the incoming way points so that every branch starts from the same positions.
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				// Moved rather than copied because ends is rebuilt from this saved set before each
				// branch.
				_ends_.MoveFrom(ends);
				// Gathers the outcome of every branch that matches; at the end these become the
				// contents of ends.
				WayPointList _ends0_ = Helpers.WayPointListCache.Get();
				try
				{
					// Reset to the input so that tokens consumed by an earlier branch do not shift
					// where the next branch starts.
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {25}))
					{
						// Branch indexes follow the written order of the branches, so reordering
						// the branches changes the recorded indexes.
						AddWayNode(ends, 0);
					Expect(ends, 25);
					subTableSourceWayCalc(ends);
					_ends0_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {43}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 43);
						Expect(ends, 44);
					subTableSourceWayCalc(ends);
					_ends0_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// This set is the union of what Alt12 can start with: Alt13's starters 45, 46,
					// 47 and 48, plus 44 for Alt12's branch that consumes nothing and leaves 44
					// for the Expect below.
					if (CheckLAToken(ends, new int[] {46, 45, 44, 48, 47}))
					{
						AddWayNode(ends, 2);
						Alt12(ends);
						Expect(ends, 44);
						Alt15(ends);
						Expect(ends, 50);
					expressionWayCalc(ends);
					_ends0_.AddFrom(ends);
					}
					// ends takes the gathered set; if no branch matched, nothing was gathered.
					ends.MoveFrom(_ends0_);
				}
				finally
				{
					// Returned to the cache even when a called rule throws.
					Helpers.WayPointListCache.Put(_ends0_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Chooses between an Alt13 prefix and no prefix at all.
		/// </summary>
		protected void Alt12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends1_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {46, 45, 48, 47}))
					{
						AddWayNode(ends, 0);
						Alt13(ends);
					_ends1_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// The second branch consumes nothing; it is taken on 44 only, which is the
					// token Alt11 expects right after Alt12.
					if (CheckLAToken(ends, new int[] {44}))
					{
						AddWayNode(ends, 1);
					_ends1_.AddFrom(ends);
					}
					ends.MoveFrom(_ends1_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends1_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Either the single token 45, or an Alt14 choice followed by the optional Opt23 part.
		/// </summary>
		protected void Alt13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends2_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {45}))
					{
						AddWayNode(ends, 0);
					Expect(ends, 45);
					_ends2_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// 46, 48 and 47 are exactly the tokens Alt14 accepts, so this branch is
					// entered only when one of its cases can start.
					if (CheckLAToken(ends, new int[] {46, 48, 47}))
					{
						AddWayNode(ends, 1);
						Alt14(ends);
						Opt23(ends);
					_ends2_.AddFrom(ends);
					}
					ends.MoveFrom(_ends2_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends2_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Three single-token alternatives, each consuming only its own token. The lookahead sets
		/// 46, 47 and 48 do not overlap.
		/// </summary>
		protected void Alt14(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends3_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {46}))
					{
						AddWayNode(ends, 0);
					Expect(ends, 46);
					_ends3_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {47}))
					{
						AddWayNode(ends, 1);
					Expect(ends, 47);
					_ends3_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {48}))
					{
						AddWayNode(ends, 2);
					Expect(ends, 48);
					_ends3_.AddFrom(ends);
					}
					ends.MoveFrom(_ends3_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends3_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional token 49. The skip path is tagged only when the next token is 44, which Alt11
		/// expects after Alt12 returns.
		/// </summary>
		protected void Opt23(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				// Copied, not moved: ends still carries the input into the taken branch, while
				// this copy serves as the skip path.
				_ends_.CopyFrom(ends);
				if (CheckLAToken(_ends_, new int[] {44}))
					AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {49}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 49);
				}
				// Merges the skip path back in, so ends holds positions both after 49 and without
				// it.
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Two alternatives, subTableSource or tableSourceInner, guarded by the same lookahead set.
		/// A path that starts with any of these tokens is walked down both rules, and both outcomes
		/// are kept.
		/// </summary>
		protected void Alt15(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends4_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {153, 32, 160, 178, 195, 186, 192, 166, 181, 2, 201, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1}))
					{
						AddWayNode(ends, 0);
						// Unlike most branches here, the branch result is gathered inside the
						// guarded block, so a path that fails the guard adds nothing.
						subTableSourceWayCalc(ends);
						_ends4_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {153, 32, 160, 178, 195, 186, 192, 166, 181, 2, 201, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1}))
					{
						AddWayNode(ends, 1);
						tableSourceInnerWayCalc(ends);
						_ends4_.AddFrom(ends);
					}
					ends.MoveFrom(_ends4_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends4_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Either token 41 or an empty branch. The empty branch consumes nothing and only tags the
		/// path with index 1.
		/// </summary>
		protected void Alt16(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends5_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {41}))
					{
						AddWayNode(ends, 0);
					Expect(ends, 41);
					_ends5_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// Nothing is consumed here. The long set restricts the empty choice to
					// positions whose next token is listed, and that set does not contain 41.
					if (CheckLAToken(ends, new int[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1}))
					{
						AddWayNode(ends, 1);
					_ends5_.AddFrom(ends);
					}
					ends.MoveFrom(_ends5_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends5_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional expression list: one expression followed by Iter7's repeats. The taken branch
		/// has no lookahead guard, so every path is tried through expressionWayCalc, and the skip
		/// path is always kept.
		/// </summary>
		protected void Opt24(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				// Both tags are added before any token is consumed: 0 marks skipping and 1 marks
				// entering.
				AddWayNode(_ends_, 0);
				AddWayNode(ends, 1);
				expressionWayCalc(ends);
				Iter7(ends);
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Zero or more repeats of token 25 followed by an expression. Positions reached after each
		/// pass are added to the result, so if two repeats are possible the result holds positions
		/// after zero, one and two repeats.
		/// </summary>
		protected void Iter7(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				// Tags the zero-repeat exit before the loop starts.
				AddWayNode(_ends_, 0);
				// Runs until ends is empty, so the lookahead test and the called rules must drop
				// any path that cannot repeat again, or the loop does not finish.
				do 
				{
					if (CheckLAToken(ends, new int[] {25}))
					{
						AddWayNode(ends, 1);
					Expect(ends, 25);
					expressionWayCalc(ends);
					// Records the positions after this repeat with exit index 0, while ends keeps
					// them so that one more repeat can be tried.
					ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				// The result is the set of exits gathered in _ends_, not what is left in ends,
				// which is empty by now.
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Repeats joinedTable while the next token is 43, 46, 25, 48, 45, 44 or 47. These are the
		/// same seven tokens that Alt11's branches test. Exits after each round are gathered as in
		/// Iter7.
		/// </summary>
		protected void Iter8(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				do 
				{
					if (CheckLAToken(ends, new int[] {43, 46, 25, 48, 45, 44, 47}))
					{
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Repeats token 52 followed by expressionNot, and records an exit after each round.
		/// </summary>
		protected void Iter9(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				do 
				{
					if (CheckLAToken(ends, new int[] {52}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 52);
						expressionNotWayCalc(ends);
						ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Token 53 followed by expressionNot, or an unguarded expressionCompare branch.
		/// </summary>
		protected void Alt17(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends6_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {53}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 53);
						expressionNotWayCalc(ends);
					_ends6_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// No guard here: every input path is also tried through expressionCompare,
					// including paths whose next token is 53.
					AddWayNode(ends, 1);
					expressionCompareWayCalc(ends);
					_ends6_.AddFrom(ends);
					ends.MoveFrom(_ends6_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends6_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// The empty branch is allowed only when fStrictLogicalExpressions is false. Otherwise a
		/// path must go through expressionGreatLess.
		/// </summary>
		protected void Alt18(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends7_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					// In strict mode this branch is skipped, so a path whose next token is 9
					// matches neither branch and is dropped.
					if (!fStrictLogicalExpressions)
					{
						AddWayNode(ends, 0);
					_ends7_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// Negated test: the branch is taken for any next token except 9.
					if (CheckLANotToken(ends, new int[] {9}))
					{
						AddWayNode(ends, 1);
						expressionGreatLessWayCalc(ends);
					_ends7_.AddFrom(ends);
					}
					ends.MoveFrom(_ends7_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends7_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional token 9 followed by Alt19. Unlike Opt23, the skip path is tagged without a
		/// lookahead test.
		/// </summary>
		protected void Opt25(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {9}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 9);
					Alt19(ends);
				}
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// The operand after 9: an unguarded expressionCompare, or expressionCompWithSet when the
		/// next token is 31, 71 or 70.
		/// </summary>
		protected void Alt19(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends8_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					AddWayNode(ends, 0);
					expressionCompareWayCalc(ends);
					_ends8_.AddFrom(ends);
					ends.CopyFrom(_ends_);
					// These three tokens are the ones Alt23 chooses among. Alt22 and Alt30 use the
					// same guard.
					if (CheckLAToken(ends, new int[] {31, 71, 70}))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
					_ends8_.AddFrom(ends);
					}
					ends.MoveFrom(_ends8_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends8_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Same strict-mode pattern as Alt18: an empty choice only when not strict, and
		/// expressionLogical for any next token other than 10 or 11.
		/// </summary>
		protected void Alt20(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends9_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (!fStrictLogicalExpressions)
					{
						AddWayNode(ends, 0);
					_ends9_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLANotToken(ends, new int[] {10, 11}))
					{
						AddWayNode(ends, 1);
						expressionLogicalWayCalc(ends);
					_ends9_.AddFrom(ends);
					}
					ends.MoveFrom(_ends9_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends9_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// An optional pair made of an Alt21 token and an Alt22 operand. It is guarded by the same
		/// two tokens that Alt21 accepts, while the skip path is always tagged.
		/// </summary>
		protected void Opt26(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {11, 10}))
				{
					AddWayNode(ends, 1);
					Alt21(ends);
					Alt22(ends);
				}
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Consumes exactly one of the tokens 10 or 11, tagging index 0 for 10 and index 1 for 11.
		/// </summary>
		protected void Alt21(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends10_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {10}))
					{
						AddWayNode(ends, 0);
					Expect(ends, 10);
					_ends10_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {11}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 11);
					_ends10_.AddFrom(ends);
					}
					ends.MoveFrom(_ends10_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends10_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// The operand after Alt21: expressionLogical for every path, plus expressionCompWithSet
		/// where the next token is 31, 71 or 70. Outcomes from both are merged.
		/// </summary>
		protected void Alt22(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends11_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					AddWayNode(ends, 0);
					expressionLogicalWayCalc(ends);
					_ends11_.AddFrom(ends);
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {31, 71, 70}))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
					_ends11_.AddFrom(ends);
					}
					ends.MoveFrom(_ends11_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends11_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// A single-token choice among 31, 70 and 71, tagged 0, 1 and 2 in that order.
		/// </summary>
		protected void Alt23(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends12_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {31}))
					{
						AddWayNode(ends, 0);
					Expect(ends, 31);
					_ends12_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {70}))
					{
						AddWayNode(ends, 1);
					Expect(ends, 70);
					_ends12_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {71}))
					{
						AddWayNode(ends, 2);
					Expect(ends, 71);
					_ends12_.AddFrom(ends);
					}
					ends.MoveFrom(_ends12_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends12_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Expression or subSelectStatement. Both lookahead sets contain 32, so a path whose next
		/// token is 32 is walked into both rules and both results are merged.
		/// </summary>
		protected void Alt24(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends13_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {8, 184, 2, 180, 199, 33, 159, 167, 147, 174, 181, 154, 67, 179, 66, 161, 156, 76, 52, 56, 18, 59, 80, 202, 77, 195, 171, 162, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 51, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 60, 190, 172, 62, 185, 69, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 192, 63, 173, 78, 7, 61, 157, 53, 14, 201, 16, 160, 75, 39, 83, 175, 54, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82}))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
					_ends13_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {36, 32}))
					{
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
					_ends13_.AddFrom(ends);
					}
					ends.MoveFrom(_ends13_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends13_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Three branches: expressionBetween on every path, expressionOvelaps when the next token
		/// is 32, and expressionLike on its own lookahead set. Results from all branches that run
		/// are merged.
		/// </summary>
		protected void Alt25(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends14_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					AddWayNode(ends, 0);
					expressionBetweenWayCalc(ends);
					_ends14_.AddFrom(ends);
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {32}))
					{
						AddWayNode(ends, 1);
						expressionOvelapsWayCalc(ends);
					_ends14_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					// This set also contains 32, so a path starting with 32 can run all three
					// branches.
					if (CheckLAToken(ends, new int[] {8, 184, 2, 180, 199, 159, 167, 147, 174, 181, 154, 67, 179, 66, 161, 156, 54, 56, 18, 80, 202, 77, 195, 171, 162, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 69, 190, 172, 62, 185, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 192, 63, 173, 78, 7, 61, 157, 53, 14, 201, 16, 160, 76, 75, 39, 83, 175, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82}))
					{
						AddWayNode(ends, 2);
						expressionLikeWayCalc(ends);
					_ends14_.AddFrom(ends);
					}
					ends.MoveFrom(_ends14_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends14_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// An empty choice in non-strict mode, and expressionIn on every path in both modes.
		/// </summary>
		protected void Alt26(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends15_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (!fStrictLogicalExpressions)
					{
						AddWayNode(ends, 0);
					_ends15_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					AddWayNode(ends, 1);
					expressionInWayCalc(ends);
					_ends15_.AddFrom(ends);
					ends.MoveFrom(_ends15_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends15_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Repeats an optional 53, then 59, an expressionOper, 52 and another expressionOper,
		/// gathering an exit after each round.
		/// </summary>
		protected void Iter10(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				do 
				{
					// The guard accepts 53 or 59 because Opt27 may or may not consume 53 before
					// the required 59.
					if (CheckLAToken(ends, new int[] {53, 59}))
					{
						AddWayNode(ends, 1);
						// For next tokens 53 then 59, Opt27 consumes 53 and the Expect finds 59.
						// For 59 alone, the skip path reaches the Expect directly.
						Opt27(ends);
						Expect(ends, 59);
						expressionOperWayCalc(ends);
						Expect(ends, 52);
						expressionOperWayCalc(ends);
						ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional 53. The skip path is tagged only when 59 comes next, which matches the Expect
		/// that follows in Iter10.
		/// </summary>
		protected void Opt27(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				if (CheckLAToken(_ends_, new int[] {59}))
					AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {53}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 53);
				}
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// An empty choice, or expressionOper on its own lookahead set.
		/// </summary>
		protected void Alt27(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends16_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					// Both conditions must hold: in strict mode the empty choice is never
					// recorded, and when not strict it needs 55, 54, 53 or 56 next.
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new int[] {55, 54, 53, 56}))
					{
						AddWayNode(ends, 0);
					_ends16_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {8, 184, 2, 180, 199, 159, 167, 147, 53, 174, 181, 154, 67, 179, 66, 161, 156, 76, 56, 18, 80, 202, 77, 195, 171, 162, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 69, 190, 172, 62, 185, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 63, 173, 78, 7, 61, 157, 192, 14, 201, 16, 160, 75, 39, 83, 175, 54, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82}))
					{
						AddWayNode(ends, 1);
						expressionOperWayCalc(ends);
					_ends16_.AddFrom(ends);
					}
					ends.MoveFrom(_ends16_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends16_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional 53. The skip path is tagged only when 55, 54 or 56 follows, which are the
		/// tokens Alt28 chooses among.
		/// </summary>
		protected void Opt28(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				if (CheckLAToken(_ends_, new int[] {55, 54, 56}))
					AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {53}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 53);
				}
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Consumes one of the tokens 54, 55 or 56, tagged 0, 1 and 2.
		/// </summary>
		protected void Alt28(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends17_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {54}))
					{
						AddWayNode(ends, 0);
					Expect(ends, 54);
					_ends17_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {55}))
					{
						AddWayNode(ends, 1);
					Expect(ends, 55);
					_ends17_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {56}))
					{
						AddWayNode(ends, 2);
					Expect(ends, 56);
					_ends17_.AddFrom(ends);
					}
					ends.MoveFrom(_ends17_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends17_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional token 57 followed by expressionOper. The skip path is tagged without any test.
		/// </summary>
		protected void Opt29(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {57}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 57);
					expressionOperWayCalc(ends);
				}
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Strict-mode pattern again: an empty choice when not strict, and expressionIsNotNull when
		/// CheckLANotComparisonOperator passes.
		/// </summary>
		protected void Alt29(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends18_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (!fStrictLogicalExpressions)
					{
						AddWayNode(ends, 0);
					_ends18_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					if (CheckLANotComparisonOperator(ends))
					{
						AddWayNode(ends, 1);
						expressionIsNotNullWayCalc(ends);
					_ends18_.AddFrom(ends);
					}
					ends.MoveFrom(_ends18_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends18_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Repeats SQLOperator plus an Alt30 operand while the next token is 146 or 8, recording an
		/// exit after each round.
		/// </summary>
		protected void Iter11(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				do 
				{
					if (CheckLAToken(ends, new int[] {146, 8}))
					{
						AddWayNode(ends, 1);
						SQLOperatorWayCalc(ends);
						Alt30(ends);
						ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// The operand after SQLOperator: expressionIsNotNull on every path, plus
		/// expressionCompWithSet where the next token is 31, 71 or 70.
		/// </summary>
		protected void Alt30(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends19_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					AddWayNode(ends, 0);
					expressionIsNotNullWayCalc(ends);
					_ends19_.AddFrom(ends);
					ends.CopyFrom(_ends_);
					if (CheckLAToken(ends, new int[] {31, 71, 70}))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
					_ends19_.AddFrom(ends);
					}
					ends.MoveFrom(_ends19_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends19_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Like Iter11, except that each round runs SQLOperator alone with no operand after it.
		/// </summary>
		protected void Iter12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				do 
				{
					if (CheckLAToken(ends, new int[] {146, 8}))
					{
						AddWayNode(ends, 1);
						SQLOperatorWayCalc(ends);
						ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// An empty choice in non-strict mode, and expressionOper on every path in both modes.
		/// </summary>
		protected void Alt31(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.MoveFrom(ends);
				WayPointList _ends20_ = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(_ends_);
					if (!fStrictLogicalExpressions)
					{
						AddWayNode(ends, 0);
					_ends20_.AddFrom(ends);
					}
					ends.CopyFrom(_ends_);
					AddWayNode(ends, 1);
					expressionOperWayCalc(ends);
					_ends20_.AddFrom(ends);
					ends.MoveFrom(_ends20_);
				}
				finally
				{
					Helpers.WayPointListCache.Put(_ends20_);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Repeats an optional 53, then 60, token 32, an Alt32 part and token 33.
		/// </summary>
		protected void Iter13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				AddWayNode(_ends_, 0);
				do 
				{
					// Guard 60 or 53 covers both the round where Opt30 consumes 53 and the round
					// where it is skipped.
					if (CheckLAToken(ends, new int[] {60, 53}))
					{
						AddWayNode(ends, 1);
						Opt30(ends);
						Expect(ends, 60);
						Expect(ends, 32);
						// Alt32 is walked between the required tokens 32 and 33.
						Alt32(ends);
						Expect(ends, 33);
						ListAddWithWayNode(_ends_, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
		/// <summary>
		/// Optional 53. The skip path is tagged only when 60 follows, which is the token Iter13
		/// expects next.
		/// </summary>
		protected void Opt30(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _ends_ = Helpers.WayPointListCache.Get();
			try
			{
				_ends_.CopyFrom(ends);
				if (CheckLAToken(_ends_, new int[] {60}))
					AddWayNode(_ends_, 0);
				if (CheckLAToken(ends, new int[] {53}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 53);
				}
				ends.AddFrom(_ends_);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_ends_);
			}
		}
	}
}
