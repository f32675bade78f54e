/*
 * Advances a set of parse positions, the WayPointList called ends, through parts of the grammar,
 * and records the branch taken at each choice with AddWayNode so that later code can read back
 * which ways the input could follow. Every method here has one of three shapes. Alt starts each
 * branch from the same saved positions and joins what the accepted branches reach. Opt joins a
 * skip path with a taken path, and Iter joins the exits after zero, one or more rounds. Scratch
 * lists are borrowed from WayPointListCache and handed back in finally blocks. Each method returns
 * at once on an empty list, so a chain of calls does no work once no position is left.
 */
using lanleRa.PelroTec.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class OracleParser : BaseParser
	{
		/// <summary>
		/// Has two branches, tried one after the other rather than as if/else, so input that fits
		/// both keeps both results. Branch 0 is a name from Alt45 followed by a parameter list
		/// between ids 127 and 128. Branch 1 starts with id 217 and takes two expressions split by
		/// id 51, then the optional tail of Opt40, then id 128.
		/// </summary>
		protected void Alt44(WayPointList ends)
		{
			// An empty list means no way reaches this point; returning here leaves the cache
			// untouched and lets callers chain calls without checking first.
			if (ends.Count == 0)
			{
				return;
			}
			// Keeps the start positions so that every branch can begin from the same set, while
			// ends itself is reused to carry each branch in turn.
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				// From here on the start positions live in EndsOfLastAlternative, and ends is
				// refilled from it before each branch.
				EndsOfLastAlternative.MoveFrom(ends);
				// Gathers the end positions of every accepted branch and becomes the method's
				// result at the end.
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					// This reset is what makes the branches independent; without it the second
					// branch would start where the first one stopped.
					ends.CopyFrom(EndsOfLastAlternative);
					// This list is the two lists of Alt45 joined, so any name Alt45 can start is
					// let into branch 0.
					if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 114, 245, 43, 241, 239, 234, 20, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 100, 92, 152, 236, 15, 251, 246}))
					{
						// The number given to AddWayNode is the branch index in source order,
						// counting from 0, and is what records the way taken.
						AddWayNode(ends, 0);
						Alt45(ends);
						Expect(ends, 127);
						functionParametersListWayCalc(ends);
						Expect(ends, 128);
						// Uses AddFrom rather than replacing the list, so positions reached by an
						// earlier accepted branch are kept.
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					// Restored again, so branch 1 sees the original positions whatever branch 0
					// did to ends.
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {217}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 217);
						Expect(ends, 127);
						expressionWayCalc(ends);
						Expect(ends, 51);
						expressionWayCalc(ends);
						Opt40(ends);
						Expect(ends, 128);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					// After this, ends holds what the accepted branches reached in place of the
					// start positions.
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					// Handed back in finally, so the borrowed list returns to the cache even when
					// a sub-call throws; it must not be touched after this.
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				// The outer list goes back last, in reverse order of borrowing.
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Chooses between a name from dbObjectWayCalc (node 0) and a name from
		/// builtInFunctionNameWayCalc (node 1). The two lookahead lists share no id, so a given
		/// next token enters at most one branch.
		/// </summary>
		protected void Alt45(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
					{
						AddWayNode(ends, 0);
						dbObjectWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {100, 43, 20, 114}))
					{
						AddWayNode(ends, 1);
						builtInFunctionNameWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Optional tail for branch 1 of Alt44: id 50 and one more expression. The skip path is
		/// node 0 and the taken path is node 1.
		/// </summary>
		protected void Opt40(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			// A copy of the incoming positions that stands for leaving the option out; it is
			// joined back in at the end.
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				// The check runs on the copy, so only the skip path is tagged with node 0 and ends
				// stays free for the taken path; 128 is the id Alt44 expects straight after this
				// option.
				if (CheckLAToken(CombinedEnds, new int[] {128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {50}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 50);
					expressionWayCalc(ends);
				}
				// With id 50 next, the taken path gets node 1 and the copy gets no node; with id
				// 128 next it is the other way round. In both cases the result is the union of the
				// two lists.
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Chooses an aggregate through SQLAggregateFunctionWayCalc (node 0) or a general call
		/// through SQLfunctionWayCalc (node 1).
		/// </summary>
		protected void Alt46(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {15, 12, 13, 11, 9, 16, 10, 17, 14}))
					{
						AddWayNode(ends, 0);
						SQLAggregateFunctionWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// CheckLANotToken keeps ids 9 to 13 out of branch 1 even though the second
					// list holds them. With id 12 next, only branch 0 is entered, while ids 14 to
					// 17 are in both lists and let both branches run. The second list is Alt44's
					// first list plus 217, so it covers both of Alt44's branches.
					if (CheckLANotToken(ends, new int[] {9, 10, 11, 12, 13}) && CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 217, 9, 12, 114, 245, 43, 241, 239, 234, 20, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 100, 92, 152, 236, 15, 251, 246}))
					{
						AddWayNode(ends, 1);
						SQLfunctionWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Optional part that starts with id 144 and then id 28, followed by one expression and any
		/// further ones from Iter18.
		/// </summary>
		protected void Opt41(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				// The skip path is tagged only when id 87 or 128 follows, the same ids Iter18 uses
				// for its zero-round exit.
				if (CheckLAToken(CombinedEnds, new int[] {87, 128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {144}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 144);
					Expect(ends, 28);
					expressionWayCalc(ends);
					Iter18(ends);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Repeats id 126 plus an expression any number of times, zero included.
		/// </summary>
		protected void Iter18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			// ListEnds gathers exit positions: first the exit after zero rounds, then the
			// positions after each round.
			WayPointList ListEnds = WayPointListCache.Get();
			try
			{
				ListEnds.CopyFrom(ends);
				if (CheckLAToken(ListEnds, new int[] {87, 128}))
				{
					AddWayNode(ListEnds, 0);
				}
				// The loop has no other way out; it ends only when a round leaves ends empty, so
				// it relies on the checks and calls inside dropping positions that cannot go on.
				do
				{
					if (CheckLAToken(ends, new int[] {126}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 126);
						expressionWayCalc(ends);
						// Each round's end positions join ListEnds under node 0, so for two
						// 126-expression pairs the exits after zero, one and two pairs are all
						// kept.
						ListAddWithWayNode(ListEnds, ends, 0);
					}
				} while(ends.Count != 0);
				// The result is the gathered exits, not what the last round left in ends.
				ends.MoveFrom(ListEnds);
			}
			finally
			{
				WayPointListCache.Put(ListEnds);
			}
		}

		/// <summary>
		/// Optional part entered on id 87: orderByClauseWayCalc, then the optional part of Opt43.
		/// The skip path is tagged when id 128 follows.
		/// </summary>
		protected void Opt42(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				if (CheckLAToken(CombinedEnds, new int[] {128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {87}))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
					Opt43(ends);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Optional part entered on id 164 or 97: one of those ids through Alt47, then the bounds
		/// from Alt48. The skip path is tagged when id 128 follows.
		/// </summary>
		protected void Opt43(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				if (CheckLAToken(CombinedEnds, new int[] {128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				// Whichever of the two ids lets the code in, Alt47 has a branch that tests exactly
				// that id.
				if (CheckLAToken(ends, new int[] {164, 97}))
				{
					AddWayNode(ends, 1);
					Alt47(ends);
					Alt48(ends);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Accepts id 97 as node 0 or id 164 as node 1, each a single token.
		/// </summary>
		protected void Alt47(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {97}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 97);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {164}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 164);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Node 0 is id 27, a windowing item, id 22 and a second windowing item. Node 1 is a single
		/// windowing item.
		/// </summary>
		protected void Alt48(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {27}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 27);
						windowingItemWayCalc(ends);
						Expect(ends, 22);
						windowingItemWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// This list is Alt50's second list plus 37, so it covers every id either of
					// Alt50's branches tests. It has no 27, so the next token alone picks between
					// the two nodes.
					if (CheckLAToken(ends, new int[] {248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 165, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 37, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246}))
					{
						AddWayNode(ends, 1);
						windowingItemWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Node 0 starts with an expression and then takes pairs of the form 219, expression, 109,
		/// expression: the first pair inline and the rest from Iter19. Node 1 starts with id 219
		/// and parses the part before 109 with expressionLogicalWayCalc, taking further pairs from
		/// Iter20.
		/// </summary>
		protected void Alt49(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					// This list holds no 219, so with id 219 next only node 1 is entered.
					if (CheckLAToken(ends, new int[] {248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246}))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Expect(ends, 219);
						expressionWayCalc(ends);
						Expect(ends, 109);
						expressionWayCalc(ends);
						Iter19(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {219}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 219);
						expressionLogicalWayCalc(ends);
						Expect(ends, 109);
						expressionWayCalc(ends);
						Iter20(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Zero or more extra 219-expression-109-expression pairs after node 0 of Alt49.
		/// </summary>
		protected void Iter19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList ListEnds = WayPointListCache.Get();
			try
			{
				ListEnds.CopyFrom(ends);
				// The zero-round exit is tagged when id 45 or 220 follows, the same two ids Opt44
				// uses to enter and to skip.
				if (CheckLAToken(ListEnds, new int[] {45, 220}))
				{
					AddWayNode(ListEnds, 0);
				}
				do
				{
					if (CheckLAToken(ends, new int[] {219}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 219);
						expressionWayCalc(ends);
						Expect(ends, 109);
						expressionWayCalc(ends);
						ListAddWithWayNode(ListEnds, ends, 0);
					}
				} while(ends.Count != 0);
				ends.MoveFrom(ListEnds);
			}
			finally
			{
				WayPointListCache.Put(ListEnds);
			}
		}

		/// <summary>
		/// Same steps as Iter19, except that the part between 219 and 109 goes through
		/// expressionLogicalWayCalc, matching node 1 of Alt49.
		/// </summary>
		protected void Iter20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList ListEnds = WayPointListCache.Get();
			try
			{
				ListEnds.CopyFrom(ends);
				if (CheckLAToken(ListEnds, new int[] {45, 220}))
				{
					AddWayNode(ListEnds, 0);
				}
				do
				{
					if (CheckLAToken(ends, new int[] {219}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 219);
						expressionLogicalWayCalc(ends);
						Expect(ends, 109);
						expressionWayCalc(ends);
						ListAddWithWayNode(ListEnds, ends, 0);
					}
				} while(ends.Count != 0);
				ends.MoveFrom(ListEnds);
			}
			finally
			{
				WayPointListCache.Put(ListEnds);
			}
		}

		/// <summary>
		/// Optional id 45 plus an expression; the skip path is tagged when id 220 follows.
		/// </summary>
		protected void Opt44(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				if (CheckLAToken(CombinedEnds, new int[] {220}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {45}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 45);
					expressionWayCalc(ends);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Node 0 is the fixed pair 37 then 96. Node 1 is Alt51 followed by Alt52.
		/// </summary>
		protected void Alt50(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {37}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 37);
						Expect(ends, 96);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// This list is 165 plus Alt51's second list, so it admits exactly what either
					// branch of Alt51 tests. It holds no 37, so the two nodes never start on the
					// same token.
					if (CheckLAToken(ends, new int[] {248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 165, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246}))
					{
						AddWayNode(ends, 1);
						Alt51(ends);
						Alt52(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Node 0 is id 165 alone and node 1 is an expression. Node 1's list is Alt50's second list
		/// without 165, so the branches do not overlap.
		/// </summary>
		protected void Alt51(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {165}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 165);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246}))
					{
						AddWayNode(ends, 1);
						expressionWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Id 166 as node 0 or id 167 as node 1. Alt50 calls this without checking first, so if
		/// neither id comes next, no branch here is entered.
		/// </summary>
		protected void Alt52(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {166}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 166);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {167}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 167);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Zero or more rounds of an identifier followed by id 221. Each round's end positions are
		/// kept as an exit under node 0.
		/// </summary>
		protected void Iter21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList ListEnds = WayPointListCache.Get();
			try
			{
				ListEnds.CopyFrom(ends);
				// The zero-round exit is checked against the same list as loop entry. So when an
				// identifier-start id comes next, both stopping here and taking another round are
				// recorded, and the code that follows decides which one holds.
				if (CheckLAToken(ListEnds, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
				{
					AddWayNode(ListEnds, 0);
				}
				do
				{
					if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
					{
						AddWayNode(ends, 1);
						identifierWayCalc(ends);
						Expect(ends, 221);
						ListAddWithWayNode(ListEnds, ends, 0);
					}
				} while(ends.Count != 0);
				ends.MoveFrom(ListEnds);
			}
			finally
			{
				WayPointListCache.Put(ListEnds);
			}
		}

		/// <summary>
		/// Node 0 is a user type through SQLTypeUserWayCalc and node 1 a built-in type through
		/// Alt54.
		/// </summary>
		protected void Alt53(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
					{
						AddWayNode(ends, 0);
						SQLTypeUserWayCalc(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// This list is exactly the ids that Alt54's twenty-one branches test. Id 92 is
					// in both this list and node 0's, so with 92 next both branches run.
					if (CheckLAToken(ends, new int[] {194, 185, 179, 119, 80, 170, 190, 182, 103, 175, 172, 191, 178, 181, 62, 184, 187, 188, 189, 38, 39, 69, 120, 177, 171, 176, 173, 92, 180, 169, 29, 174, 49}))
					{
						AddWayNode(ends, 1);
						Alt54(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Has twenty-one branches, node 0 to node 20, each started by its own id or set of ids. No
		/// id is shared between branches, so each next token enters at most one of them.
		/// </summary>
		protected void Alt54(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {120}))
					{
						AddWayNode(ends, 0);
						// Node 0 takes id 120, then 127, a token of id 1, an optional 168 or 29
						// from Opt45, and finally 128.
						Expect(ends, 120);
						Expect(ends, 127);
						Expect(ends, 1);
						Opt45(ends);
						Expect(ends, 128);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {169}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 169);
						Expect(ends, 127);
						Expect(ends, 1);
						Expect(ends, 128);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {80}))
					{
						// Node 2 takes id 80 and then Opt46, whose bracket group may be left out.
						AddWayNode(ends, 2);
						Expect(ends, 80);
						Opt46(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {69}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 69);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {170}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 170);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {171}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 171);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// After 92, node 6 requires the whole 127, 1, 128 group, whereas nodes 2, 9,
					// 10 and 11 make their groups optional.
					if (CheckLAToken(ends, new int[] {92}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 92);
						Expect(ends, 127);
						Expect(ends, 1);
						Expect(ends, 128);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {172}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 172);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {173}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 173);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {174}))
					{
						AddWayNode(ends, 9);
						Expect(ends, 174);
						Opt48(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {29}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 29);
						Opt49(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {175}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 175);
						Opt51(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {176}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 176);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {177}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 177);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {178}))
					{
						AddWayNode(ends, 14);
						Expect(ends, 178);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {179}))
					{
						AddWayNode(ends, 15);
						Expect(ends, 179);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// Node 16 admits six ids and leaves the choice among them to Alt57.
					if (CheckLAToken(ends, new int[] {103, 38, 180, 182, 181, 62}))
					{
						AddWayNode(ends, 16);
						Alt57(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					// Nodes 17 to 19 also call an Opt method after their Alt, so a suffix may
					// follow the chosen keyword.
					if (CheckLAToken(ends, new int[] {185, 119, 49, 184, 187}))
					{
						AddWayNode(ends, 17);
						Alt58(ends);
						Opt55(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {188, 39, 189}))
					{
						AddWayNode(ends, 18);
						Alt59(ends);
						Opt56(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {190, 191}))
					{
						AddWayNode(ends, 19);
						Alt60(ends);
						Opt58(ends);
						Opt59(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {194}))
					{
						AddWayNode(ends, 20);
						Expect(ends, 194);
						Alt61(ends);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					// Because the start ids do not overlap, this holds at most one branch's
					// result.
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Optional 168 or 29, through Alt55, inside the brackets of Alt54 node 0. The skip path is
		/// tagged when 128 closes the group.
		/// </summary>
		protected void Opt45(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				if (CheckLAToken(CombinedEnds, new int[] {128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {168, 29}))
				{
					AddWayNode(ends, 1);
					Alt55(ends);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Id 168 as node 0 or id 29 as node 1.
		/// </summary>
		protected void Alt55(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {168}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 168);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {29}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 29);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Optional bracket group after id 80: 127, 1, an optional 126 1 from Opt47, then 128.
		/// </summary>
		protected void Opt46(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				// The skip path gets node 0 without any lookahead check, unlike Opt40. So leaving
				// the group out is recorded whatever token follows id 80.
				AddWayNode(CombinedEnds, 0);
				if (CheckLAToken(ends, new int[] {127}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 127);
					Expect(ends, 1);
					Opt47(ends);
					Expect(ends, 128);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Optional 126 followed by id 1 inside Opt46's group; the skip path is tagged when 128
		/// follows.
		/// </summary>
		protected void Opt47(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				if (CheckLAToken(CombinedEnds, new int[] {128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				// With 127 1 126 1 128 as input, this branch takes 126 1, and Opt46 then meets the
				// closing 128.
				if (CheckLAToken(ends, new int[] {126}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 126);
					Expect(ends, 1);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Optional 127 1 128 after id 174. The skip path is tagged without a check, and the steps
		/// are the same as in Opt51.
		/// </summary>
		protected void Opt48(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				AddWayNode(CombinedEnds, 0);
				if (CheckLAToken(ends, new int[] {127}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 127);
					Expect(ends, 1);
					Expect(ends, 128);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Optional group after id 29: 127, 1, an optional 168 or 29 from Opt50, then 128. The skip
		/// path is tagged without a check.
		/// </summary>
		protected void Opt49(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				AddWayNode(CombinedEnds, 0);
				if (CheckLAToken(ends, new int[] {127}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 127);
					Expect(ends, 1);
					Opt50(ends);
					Expect(ends, 128);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Same steps as Opt45, but with Alt56 in place of Alt55; the skip path is tagged when 128
		/// follows.
		/// </summary>
		protected void Opt50(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				if (CheckLAToken(CombinedEnds, new int[] {128}))
				{
					AddWayNode(CombinedEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {168, 29}))
				{
					AddWayNode(ends, 1);
					Alt56(ends);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}

		/// <summary>
		/// Id 168 as node 0 or id 29 as node 1, the same two branches as Alt55.
		/// </summary>
		protected void Alt56(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList EndsOfLastAlternative = WayPointListCache.Get();
			try
			{
				EndsOfLastAlternative.MoveFrom(ends);
				WayPointList EndsOfCurrentAlternative = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {168}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 168);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.CopyFrom(EndsOfLastAlternative);
					if (CheckLAToken(ends, new int[] {29}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 29);
						EndsOfCurrentAlternative.AddFrom(ends);
					}
					ends.MoveFrom(EndsOfCurrentAlternative);
				}
				finally
				{
					WayPointListCache.Put(EndsOfCurrentAlternative);
				}
			}
			finally
			{
				WayPointListCache.Put(EndsOfLastAlternative);
			}
		}

		/// <summary>
		/// Optional 127 1 128 after id 175, with the skip path tagged without a check; the steps
		/// are the same as in Opt48.
		/// </summary>
		protected void Opt51(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList CombinedEnds = WayPointListCache.Get();
			try
			{
				CombinedEnds.CopyFrom(ends);
				AddWayNode(CombinedEnds, 0);
				if (CheckLAToken(ends, new int[] {127}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 127);
					Expect(ends, 1);
					Expect(ends, 128);
				}
				ends.AddFrom(CombinedEnds);
			}
			finally
			{
				WayPointListCache.Put(CombinedEnds);
			}
		}
	}
}
