/*
 * Works out the grammar positions a partly typed Oracle SELECT can reach by passing a WayPointList
 * of current positions through one method per grammar construct. Each method receives in ends the
 * positions before its construct and leaves in ends the positions after it, so constructs in
 * sequence are called one after another on the same list. Alt methods follow every branch whose
 * lookahead test passes and merge what those branches reach. Opt methods merge a path that skips
 * the construct with a path that reads it, and Iter methods loop to gather the positions after
 * each repetition. Scratch lists are borrowed from Helpers.WayPointListCache and returned in
 * finally blocks, and OracleWayCalc is the entry point.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class OracleParser : BaseParser
	{
		/// <summary>
		/// Chooses among three single-token alternatives (220, 221 or 222); a branch is followed
		/// only if CheckLAToken passes for its token, and the number passed to AddWayNode is the
		/// branch position, 0 to 2.
		/// </summary>
		protected void Alt68(WayPointList ends)
		{
			// An empty ends means no position reached this construct, so there is nothing to
			// extend and ends stays empty; every method here except OracleWayCalc begins with the
			// same check.
			if (ends.Count == 0) return;
			// Cached lists are pooled: each Get is paired with a Put in a finally block, so the
			// list goes back even when a callee throws, and it must not be kept or used after that
			// Put.
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				// stack6 takes over the incoming positions so that every branch below can restart
				// from the same starting set.
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					// Each branch first resets ends from stack6; without this reset a later branch
					// would start where the previous branch stopped instead of at the start of the
					// alternative.
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 220))
					{
						AddWayNode(ends, 0);
						Expect(ends, 220);
						// Positions reached by this branch are gathered in stack7; several
						// branches can contribute when their lookahead tests overlap.
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 221))
					{
						AddWayNode(ends, 1);
						Expect(ends, 221);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 222))
					{
						AddWayNode(ends, 2);
						Expect(ends, 222);
						stack7.AddFrom(ends);
					}
					// ends is refilled from everything stack7 gathered, which is nothing when no
					// branch's lookahead passed.
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Makes token 223 optional: stack6 carries the skip path and ends carries the path that
		/// reads the token, and the two are merged at the end.
		/// </summary>
		protected void Opt72(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			// The copy is taken before ends is touched, so the skip path keeps the positions from
			// before the optional part.
			stack6.CopyFrom(ends);
			// Way node 0, the skipped case, is recorded on the copy only when CheckLAToken passes
			// for 218 on it.
			if (CheckLAToken(stack6, 218))
				AddWayNode(stack6, 0);
			// Way node 1 marks that the optional part was taken.
			if (CheckLAToken(ends, 223))
			{
				AddWayNode(ends, 1);
				Expect(ends, 223);
			}
			// Merging keeps both outcomes open, so ends afterwards holds the positions after 223
			// together with the skip path.
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional list of joined tables: when the lookahead is one of seven tokens, one
		/// joinedTableWayCalc is read and Iter23 handles any further ones; otherwise only the skip
		/// path, guarded by 86, is offered.
		/// </summary>
		protected void Opt73(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
			if (CheckLAToken(stack6, 86))
				AddWayNode(stack6, 0);
			// This is the same set Iter23 tests before each further item, so the first item and
			// the repeats start on the same tokens.
			if (CheckLAToken(ends, 219, 221, 218, 217, 220, 222, 129))
			{
				AddWayNode(ends, 1);
				joinedTableWayCalc(ends);
				Iter23(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Repeats joinedTableWayCalc zero or more times. stack5 collects every exit: the starting
		/// positions (way node 0 when 86 passes) and the positions after each item read.
		/// </summary>
		protected void Iter23(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack5 = Helpers.WayPointListCache.Get();
			try
			{
			stack5.CopyFrom(ends);
			if (CheckLAToken(stack5, 86))
				AddWayNode(stack5, 0);
			// The loop stops only once ends has no positions left; each matching pass reads one
			// more item starting from the positions the previous pass left.
			do
			{
				if (CheckLAToken(ends, 219, 221, 218, 217, 220, 222, 129))
				{
					AddWayNode(ends, 1);
					joinedTableWayCalc(ends);

				// Positions after each item are added to the exits with way node 0, so the
				// repetition can end after any number of items; for example, after two items the
				// exits hold the start, the positions after one item and the positions after two.
				ListAddWithWayNode(stack5, ends, 0);
				}
			}
			while (ends.Count != 0);
			// ends then holds every exit collected instead of the empty list the loop stopped on.
			ends.MoveFrom(stack5);
			}
			finally { Helpers.WayPointListCache.Put(stack5); }
		}
		
		/// <summary>
		/// Five alternatives, numbered 0 to 4 by AddWayNode. Branch 1 starts with 210, branch 3
		/// with 111 and branch 4 with 130. Branches 0 and 2 share one lookahead set and begin with
		/// dbObjectWayCalc: branch 0 then needs 130, a functionParametersListWayCalc and 131, while
		/// branch 2 goes on to Opt76 and Opt77.
		/// </summary>
		protected void Alt69(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					// This set is the same as at branch 2 and as the skip guard in Opt79, so when
					// the lookahead is in it stack7 receives the results of both branch 0 and
					// branch 2.
					if (CheckLAToken(ends, 254, 240, 257, 262, 260, 18, 235, 19, 249, 263, 173, 159, 16, 251, 95, 136, 241, 17, 4, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 233, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252))
					{
						AddWayNode(ends, 0);
						dbObjectWayCalc(ends);
						Expect(ends, 130);
						functionParametersListWayCalc(ends);
						Expect(ends, 131);

						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 210))
					{
						AddWayNode(ends, 1);
						Expect(ends, 210);
						Expect(ends, 130);
						dbObjectWayCalc(ends);
						Expect(ends, 131);
						// Opt74 runs before Opt75, so here a partitionClauseWayCalc part can come
						// only before a sampleClauseWayCalc part.
						Opt74(ends);
						Opt75(ends);

						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					// This set is the same as at branch 0; here dbObjectWayCalc is followed by
					// Opt76 and then Opt77 instead of a parenthesised parameter list.
					if (CheckLAToken(ends, 254, 240, 257, 262, 260, 18, 235, 19, 249, 263, 173, 159, 16, 251, 95, 136, 241, 17, 4, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 233, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252))
					{
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Opt76(ends);
						Opt77(ends);

						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					// Branch 3 reads 111, then an expressionWayCalc enclosed by 130 and 131.
					if (CheckLAToken(ends, 111))
					{
						AddWayNode(ends, 3);
						Expect(ends, 111);
						Expect(ends, 130);
						expressionWayCalc(ends);
						Expect(ends, 131);

						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					// 130 opens the sub-select, and Opt78 sits before the closing 131; its skip
					// path tests for that same 131.
					if (CheckLAToken(ends, 130))
					{
						AddWayNode(ends, 4);
						Expect(ends, 130);
						subSelectStatementWayCalc(ends);
						Opt78(ends);
						Expect(ends, 131);

						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional partitionClauseWayCalc entered on 150 or 213; the skip path gets way node 0
		/// with no lookahead test, so skipping is always kept open.
		/// </summary>
		protected void Opt74(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 150, 213))
			{
				AddWayNode(ends, 1);
				partitionClauseWayCalc(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional sampleClauseWayCalc entered on 214; as in Opt74, the skip path is recorded
		/// without any test.
		/// </summary>
		protected void Opt75(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 214))
			{
				AddWayNode(ends, 1);
				sampleClauseWayCalc(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Same body as Opt74; this one serves branch 2 of Alt69, while Opt74 serves branch 1.
		/// </summary>
		protected void Opt76(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 150, 213))
			{
				AddWayNode(ends, 1);
				partitionClauseWayCalc(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Same body as Opt75, used by branch 2 of Alt69 after Opt76.
		/// </summary>
		protected void Opt77(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 214))
			{
				AddWayNode(ends, 1);
				sampleClauseWayCalc(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional subQueryRestrictionWayCalc entered on 127, used inside the parentheses of Alt69
		/// branch 4.
		/// </summary>
		protected void Opt78(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
			// The skip is recorded only when the check passes for 131, the token Alt69 expects
			// right after this optional part.
			if (CheckLAToken(stack6, 131))
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 127))
			{
				AddWayNode(ends, 1);
				subQueryRestrictionWayCalc(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional single token 27; the skip path is recorded when the lookahead is in the same
		/// large set that starts the dbObjectWayCalc branches of Alt69.
		/// </summary>
		protected void Opt79(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
            if (CheckLAToken(stack6, 254, 240, 257, 262, 260, 18, 235, 19, 249, 263, 173, 159, 16, 251, 95, 136, 241, 17, 4, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 233, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252))
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 27))
			{
				AddWayNode(ends, 1);
				Expect(ends, 27);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional expression list: when the lookahead can start one, a single expressionWayCalc
		/// is read and Iter24 reads the rest, each preceded by 129.
		/// </summary>
		protected void Opt80(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
				// The skip path gets no lookahead test, so an empty list is always possible.
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 233, 162, 253, 158, 103, 259, 174, 119, 95, 69, 15, 159, 255, 241, 20, 238, 261, 256, 244, 92, 232, 224, 251, 163, 12, 262, 171, 248, 130, 6, 234, 115, 2, 207, 9, 5, 173, 136, 231, 117, 236, 206, 175, 235, 167, 155, 245, 17, 23, 216, 208, 3, 13, 18, 1, 242, 172, 264, 239, 7, 82, 10, 263, 249, 252, 19, 110, 246, 14, 250, 247, 257, 4, 237, 225, 11, 260, 243, 16, 186, 240, 258, 229, 230, 46, 254))
			{
				AddWayNode(ends, 1);
				expressionWayCalc(ends);
				Iter24(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Repeats token 129 followed by expressionWayCalc zero or more times, collecting in stack5
		/// the starting positions and the positions after each round.
		/// </summary>
		protected void Iter24(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack5 = Helpers.WayPointListCache.Get();
			try
			{
			stack5.CopyFrom(ends);
				// The start is added as an exit without any test, so zero rounds is always
				// allowed.
				AddWayNode(stack5, 0);
			do
			{
				// Only 129 can begin another round; for example, with two more 129-expression
				// rounds ahead, stack5 ends with the start plus the positions after each of the
				// two rounds.
				if (CheckLAToken(ends, 129))
				{
					AddWayNode(ends, 1);
					Expect(ends, 129);
					expressionWayCalc(ends);

				ListAddWithWayNode(stack5, ends, 0);
				}
			}
			while (ends.Count != 0);
			ends.MoveFrom(stack5);
			}
			finally { Helpers.WayPointListCache.Put(stack5); }
		}
		
		/// <summary>
		/// Choice between the single tokens 150 and 213, the same two tokens that let Opt74 and
		/// Opt76 enter partitionClauseWayCalc.
		/// </summary>
		protected void Alt70(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 150))
					{
						AddWayNode(ends, 0);
						Expect(ends, 150);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 213))
					{
						AddWayNode(ends, 1);
						Expect(ends, 213);
						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional token 215; the skip path is recorded when the check passes for 130.
		/// </summary>
		protected void Opt81(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
            if (CheckLAToken(stack6, 130))
				AddWayNode(stack6, 0);
            if (CheckLAToken(ends, 215))
			{
				AddWayNode(ends, 1);
				Expect(ends, 215);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Choice between token 2 (way node 0) and token 1 (way node 1); Alt73 has the same body.
		/// </summary>
		protected void Alt71(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 2))
					{
						AddWayNode(ends, 0);
						Expect(ends, 2);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 1))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}

		/// <summary>
		/// Two alternatives; branch 1 adds nothing but way node 1, so the construct as a whole may
		/// be empty.
		/// </summary>
		protected void Alt72(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
                    ends.CopyFrom(stack6);
                    // Branch 0 is offered only when ServerVersion is at least 10. The version test
                    // comes first, so for a lower value CheckLAToken is never called for 216; with
                    // ServerVersion 9, ends ends up as the starting positions tagged with way node
                    // 1.
                    if (ServerVersion >= 10 && CheckLAToken(ends, 216))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 216);
                        Expect(ends, 130);
                        // Between 130 and 131, Alt73 chooses token 2 or token 1.
                        Alt73(ends);
                        Expect(ends, 131);

                        stack7.AddFrom(ends);
                    }
					ends.CopyFrom(stack6);
					// No lookahead check here: the empty branch is always taken, alongside branch
					// 0 when that branch applies.
					AddWayNode(ends, 1);

					stack7.AddFrom(ends);

					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}

        /// <summary>
        /// Same choice as Alt71 (token 2 as way node 0, token 1 as way node 1), called inside the
        /// parentheses of Alt72.
        /// </summary>
        protected void Alt73(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList stack6 = Helpers.WayPointListCache.Get();
            try
            {
                stack6.MoveFrom(ends);
                WayPointList stack7 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(stack6);
                    if (CheckLAToken(ends, 2))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 2);
                        stack7.AddFrom(ends);
                    }
                    ends.CopyFrom(stack6);
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        stack7.AddFrom(ends);
                    }
                    ends.MoveFrom(stack7);
                    return;
                }
                finally { Helpers.WayPointListCache.Put(stack7); }
            }
            finally { Helpers.WayPointListCache.Put(stack6); }
        }
		
		/// <summary>
		/// Choice of one token from 23, 46, 103 and 117, numbered 0 to 3 in that order.
		/// </summary>
		protected void Alt74(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 23))
					{
						AddWayNode(ends, 0);
						Expect(ends, 23);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 46))
					{
						AddWayNode(ends, 1);
						Expect(ends, 46);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 103))
					{
						AddWayNode(ends, 2);
						Expect(ends, 103);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 117))
					{
						AddWayNode(ends, 3);
						Expect(ends, 117);
						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Choice of one of 58 tokens, each branch reading just that token. The way node number is
		/// the branch position, not the token value, and the tokens are not in numeric order: 230
		/// is node 0, 155 is node 13, 216 is node 30 and 186 is node 57. Each branch is checked on
		/// its own, so every branch whose token passes CheckLAToken adds to stack7.
		/// </summary>
		protected void Alt75(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 230))
					{
						AddWayNode(ends, 0);
						Expect(ends, 230);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 231))
					{
						AddWayNode(ends, 1);
						Expect(ends, 231);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 232))
					{
						AddWayNode(ends, 2);
						Expect(ends, 232);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 208))
					{
						AddWayNode(ends, 3);
						Expect(ends, 208);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 233))
					{
						AddWayNode(ends, 4);
						Expect(ends, 233);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 234))
					{
						AddWayNode(ends, 5);
						Expect(ends, 234);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 235))
					{
						AddWayNode(ends, 6);
						Expect(ends, 235);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 236))
					{
						AddWayNode(ends, 7);
						Expect(ends, 236);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 237))
					{
						AddWayNode(ends, 8);
						Expect(ends, 237);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 238))
					{
						AddWayNode(ends, 9);
						Expect(ends, 238);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 239))
					{
						AddWayNode(ends, 10);
						Expect(ends, 239);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 240))
					{
						AddWayNode(ends, 11);
						Expect(ends, 240);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 241))
					{
						AddWayNode(ends, 12);
						Expect(ends, 241);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 155))
					{
						AddWayNode(ends, 13);
						Expect(ends, 155);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 242))
					{
						AddWayNode(ends, 14);
						Expect(ends, 242);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 243))
					{
						AddWayNode(ends, 15);
						Expect(ends, 243);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 244))
					{
						AddWayNode(ends, 16);
						Expect(ends, 244);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 245))
					{
						AddWayNode(ends, 17);
						Expect(ends, 245);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 136))
					{
						AddWayNode(ends, 18);
						Expect(ends, 136);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 246))
					{
						AddWayNode(ends, 19);
						Expect(ends, 246);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 247))
					{
						AddWayNode(ends, 20);
						Expect(ends, 247);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 95))
					{
						AddWayNode(ends, 21);
						Expect(ends, 95);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 248))
					{
						AddWayNode(ends, 22);
						Expect(ends, 248);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 249))
					{
						AddWayNode(ends, 23);
						Expect(ends, 249);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 250))
					{
						AddWayNode(ends, 24);
						Expect(ends, 250);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 251))
					{
						AddWayNode(ends, 25);
						Expect(ends, 251);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 252))
					{
						AddWayNode(ends, 26);
						Expect(ends, 252);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 253))
					{
						AddWayNode(ends, 27);
						Expect(ends, 253);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 254))
					{
						AddWayNode(ends, 28);
						Expect(ends, 254);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 255))
					{
						AddWayNode(ends, 29);
						Expect(ends, 255);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 216))
					{
						AddWayNode(ends, 30);
						Expect(ends, 216);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 256))
					{
						AddWayNode(ends, 31);
						Expect(ends, 256);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 257))
					{
						AddWayNode(ends, 32);
						Expect(ends, 257);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 258))
					{
						AddWayNode(ends, 33);
						Expect(ends, 258);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 259))
					{
						AddWayNode(ends, 34);
						Expect(ends, 259);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 260))
					{
						AddWayNode(ends, 35);
						Expect(ends, 260);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 261))
					{
						AddWayNode(ends, 36);
						Expect(ends, 261);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 262))
					{
						AddWayNode(ends, 37);
						Expect(ends, 262);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 263))
					{
						AddWayNode(ends, 38);
						Expect(ends, 263);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 264))
					{
						AddWayNode(ends, 39);
						Expect(ends, 264);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 172))
					{
						AddWayNode(ends, 40);
						Expect(ends, 172);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 173))
					{
						AddWayNode(ends, 41);
						Expect(ends, 173);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 174))
					{
						AddWayNode(ends, 42);
						Expect(ends, 174);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 175))
					{
						AddWayNode(ends, 43);
						Expect(ends, 175);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 171))
					{
						AddWayNode(ends, 44);
						Expect(ends, 171);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 206))
					{
						AddWayNode(ends, 45);
						Expect(ends, 206);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 12))
					{
						AddWayNode(ends, 46);
						Expect(ends, 12);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 13))
					{
						AddWayNode(ends, 47);
						Expect(ends, 13);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 14))
					{
						AddWayNode(ends, 48);
						Expect(ends, 14);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 15))
					{
						AddWayNode(ends, 49);
						Expect(ends, 15);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 16))
					{
						AddWayNode(ends, 50);
						Expect(ends, 16);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 17))
					{
						AddWayNode(ends, 51);
						Expect(ends, 17);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 18))
					{
						AddWayNode(ends, 52);
						Expect(ends, 18);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 19))
					{
						AddWayNode(ends, 53);
						Expect(ends, 19);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 20))
					{
						AddWayNode(ends, 54);
						Expect(ends, 20);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 158))
					{
						AddWayNode(ends, 55);
						Expect(ends, 158);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 159))
					{
						AddWayNode(ends, 56);
						Expect(ends, 159);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 186))
					{
						AddWayNode(ends, 57);
						Expect(ends, 186);
						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Optional Alt76 entered on 162 or 163; the skip is recorded when the check passes for 7.
		/// </summary>
		protected void Opt82(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
			stack6.CopyFrom(ends);
			if (CheckLAToken(stack6, 7))
				AddWayNode(stack6, 0);
			if (CheckLAToken(ends, 163, 162))
			{
				AddWayNode(ends, 1);
				Alt76(ends);
			}
			ends.AddFrom(stack6);
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Choice between 162 (way node 0) and 163 (way node 1), the two tokens Opt82 tests before
		/// calling it.
		/// </summary>
		protected void Alt76(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 162))
					{
						AddWayNode(ends, 0);
						Expect(ends, 162);
						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 163))
					{
						AddWayNode(ends, 1);
						Expect(ends, 163);
						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Two overlapping alternatives: branch 0 reads startFieldWayCalc, token 113 and
		/// endFieldWayCalc, and branch 1 reads only singleDatetimeFieldWayCalc.
		/// </summary>
		protected void Alt77(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList stack6 = Helpers.WayPointListCache.Get();
			try
			{
				stack6.MoveFrom(ends);
				WayPointList stack7 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(stack6);
					// 170 is missing from this set, so for lookahead 170 only branch 1 runs. For
					// 173 both branches run, and stack7 gets the positions after the single field
					// as well as those after the start field, 113 and the end field.
					if (CheckLAToken(ends, 173, 174, 172, 175, 171))
					{
						AddWayNode(ends, 0);
						startFieldWayCalc(ends);
						Expect(ends, 113);
						endFieldWayCalc(ends);

						stack7.AddFrom(ends);
					}
					ends.CopyFrom(stack6);
					if (CheckLAToken(ends, 173, 174, 170, 172, 175, 171))
					{
						AddWayNode(ends, 1);
						singleDatetimeFieldWayCalc(ends);

						stack7.AddFrom(ends);
					}
					ends.MoveFrom(stack7);
					return;
				}
				finally { Helpers.WayPointListCache.Put(stack7); }
			}
			finally { Helpers.WayPointListCache.Put(stack6); }
		}
		
		/// <summary>
		/// Entry point for a whole statement: selectStatementWayCalc runs first, then Opt1 on
		/// whatever positions it left. Unlike the other methods here, it has no empty-list check of
		/// its own.
		/// </summary>
		public void OracleWayCalc(WayPointList ends)
		{
			selectStatementWayCalc(ends);
			Opt1(ends);
		}
		    }
}
