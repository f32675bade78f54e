/*
 * Extends MSSQLParser with helpers that each take a set of live parse positions in ends, carry
 * forward the positions that can follow one piece of grammar, and leave the survivors in the same
 * list. Optional parts (Opt) merge a skip path with a consume path. Repetitions (Iter) loop and
 * collect every place the repetition may stop. Alternatives (Alt) restart each branch from a saved
 * copy of the input and keep the union of every branch that matches. Each choice is recorded with
 * AddWayNode and its branch number, and scratch lists are borrowed from Helpers.WayPointListCache
 * and handed back in finally blocks.
 */

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class MSSQLParser : BaseParser
	{
#region Parser Sets and Nonterminals
		/// <summary>
		/// Handles zero or more repetitions of token 202 followed by an expression. FollowUp1
		/// gathers every place the repetition may stop. Example: one position facing 202,
		/// expression, 202, expression yields three exits: before the first repeat, after the first
		/// and after the second.
		/// </summary>
		protected void Iter11(WayPointList ends)
		{
			// An empty set means no path reaches this point, so returning early skips borrowing
			// any pooled list.
			if (ends.Count == 0)
				return;

			// The list comes from a shared pool and goes back in the finally block, so it is
			// returned even if a nested call throws.
			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				// Tag 0 marks leaving without another repeat and is reused for every later exit,
				// while tag 1 marks entering another pass.
				AddWayNode(FollowUp1, 0);
				// The loop ends only when ends is empty, so a pass that cannot take another 202
				// must leave ends empty for control to reach the MoveFrom below.
				do
				{
					if (CheckLAToken(ends, new int[] { 202 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						expressionWayCalc(ends);
						// Positions that finished this pass are added to the exit set with tag 0,
						// while ends carries on into the next pass.
						ListAddWithWayNode(FollowUp1, ends, 0);
					}
				} while (ends.Count != 0);
				// Only the collected exits are returned, so the caller sees every valid stopping
				// point, not just the last one.
				ends.MoveFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Optional token 196 followed by one of the two Alt12 choices. The skip path is a copy of
		/// the input tagged 0 and the consume path is tagged 1, so a position facing 196 survives
		/// both as skipped and as taken.
		/// </summary>
		protected void Opt23(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				AddWayNode(FollowUp1, 0);
				if (CheckLAToken(ends, new int[] { 196 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 196);
					Alt12(ends);
				}
				// The skip path is appended to whatever the consume path produced, which is
				// nothing when 196 is not next.
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Chooses token 206 (tag 0) or 207 (tag 1). All1 keeps the untouched input so each branch
		/// starts from the same positions, and a position facing neither token leaves ends empty.
		/// </summary>
		protected void Alt12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					// ends is reloaded from All1 before every branch because the previous branch's
					// Expect calls changed it.
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 206 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 206);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 207 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 207);
						Alt1.AddFrom(ends);
					}
					// The union of the matched branches becomes the result; the return inside the
					// inner try still runs both finally blocks, releasing Alt1 before All1.
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Optional list of select items. If the next token can begin a select item, one item is
		/// read (tag 1) and Iter12 adds further items after token 202. The skip path tagged 0 is
		/// merged in, so an empty list stays valid.
		/// </summary>
		protected void Opt24(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				AddWayNode(FollowUp1, 0);
				// The consume branch is tried only for tokens in this start set; any other token
				// leaves only the skip path.
				if (CheckLAToken(ends, new int[] { 274, 227, 305, 243, 153, 258, 91, 230, 241, 298, 276, 291, 262, 15, 294, 322, 267, 270, 272, 287, 271, 22, 299, 302, 277, 317, 212, 229, 191, 205, 207, 216, 3, 232, 289, 30, 321, 134, 301, 6, 259, 278, 93, 279, 319, 256, 140, 19, 264, 293, 17, 324, 255, 288, 203, 310, 11, 106, 249, 313, 307, 283, 116, 312, 247, 9, 223, 14, 170, 211, 5, 318, 13, 206, 18, 323, 240, 285, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 172, 10, 286, 213, 224, 300, 75, 265, 325, 280, 218, 244, 309, 308, 25, 266, 219, 156, 253, 257, 269, 26, 1, 214, 295, 284, 21, 297, 275, 235, 221, 292, 83, 210, 129, 260, 296, 137, 246, 225, 220, 320, 124, 263, 268, 281, 12, 208, 7, 236, 273, 23, 2, 303, 242, 282, 314, 261, 315, 4, 316, 35, 209, 252, 290, 8 }))
				{
					AddWayNode(ends, 1);
					selectItemWayCalc(ends);
					Iter12(ends);
				}
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Same repetition shape as Iter11, but each pass reads 202 and a select item, continuing
		/// the list that Opt24 begins.
		/// </summary>
		protected void Iter12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				AddWayNode(FollowUp1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 202 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						selectItemWayCalc(ends);
						ListAddWithWayNode(FollowUp1, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Reads zero or more prefixes made of an identifier followed by token 268. Unlike Iter11,
		/// the starting positions are tagged 0 only when the next token can begin an identifier,
		/// yet all of them are still kept as exits.
		/// </summary>
		protected void Iter13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.CopyFrom(ends);
				// This set matches the loop test below, so the no-repeat tag appears only where a
				// repeat was possible.
				if (CheckLAToken(All1, new int[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
					AddWayNode(All1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
					{
						AddWayNode(ends, 1);
						identifierWayCalc(ends);
						// Token 268 is required after each identifier before the position counts
						// as a finished prefix and joins All1.
						Expect(ends, 268);
						ListAddWithWayNode(All1, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(All1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Twelve alternatives, tagged 0 to 11 in branch order, each led by its own token. Most are
		/// fixed two-token pairs; 208 continues with Alt14 and 210 with Alt15. Example: a position
		/// facing 210 then 120 takes branch 3, then Alt15 branch 1, recording tags 3 and 1.
		/// </summary>
		protected void Alt13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 208 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 208);
						Alt14(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 192 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 192);
						Expect(ends, 79);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 209 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 209);
						Expect(ends, 157);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 210 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 210);
						Alt15(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 211 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 211);
						Expect(ends, 120);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 212 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 212);
						Expect(ends, 1);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 213 }))
					{
						AddWayNode(ends, 6);
						Expect(ends, 213);
						Expect(ends, 192);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 214 }))
					{
						AddWayNode(ends, 7);
						Expect(ends, 214);
						Expect(ends, 1);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 215 }))
					{
						AddWayNode(ends, 8);
						Expect(ends, 215);
						Expect(ends, 32);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 216 }))
					{
						AddWayNode(ends, 9);
						Expect(ends, 216);
						Expect(ends, 32);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 217 }))
					{
						AddWayNode(ends, 10);
						Expect(ends, 217);
						Expect(ends, 32);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 218 }))
					{
						AddWayNode(ends, 11);
						Expect(ends, 218);
						Expect(ends, 219);
						Alt1.AddFrom(ends);
					}
					// The leading tokens of the twelve branches are all different, so for any
					// single next token at most one branch contributes to Alt1.
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Accepts one of 79, 157 or 120 after 208 in Alt13. These are the same second tokens that
		/// Alt13 requires after 192, 209 and 211.
		/// </summary>
		protected void Alt14(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 79 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 79);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 157 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 157);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 120 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 120);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Narrower form of Alt14, used after 210 in Alt13. It takes only 157 (tag 0) or 120 (tag
		/// 1), and 79 is not accepted.
		/// </summary>
		protected void Alt15(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 157 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 157);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 120 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 120);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Single-token choice among nine tokens. Tags follow branch order, not token value: 15 is
		/// tested last and records tag 8, while 14 records tag 0.
		/// </summary>
		protected void Alt16(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 14 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 14);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 16 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 16);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 19 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 19);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 20 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 20);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 21 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 21);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 22 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 22);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 23 }))
					{
						AddWayNode(ends, 6);
						Expect(ends, 23);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 24 }))
					{
						AddWayNode(ends, 7);
						Expect(ends, 24);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 15 }))
					{
						AddWayNode(ends, 8);
						Expect(ends, 15);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Same shape as Iter11: zero or more repeats of 202 and an expression, with each exit
		/// tagged 0.
		/// </summary>
		protected void Iter14(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				AddWayNode(FollowUp1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 202 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						expressionWayCalc(ends);
						ListAddWithWayNode(FollowUp1, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Zero or more repeats of token 36 followed by expressionNotWayCalc, collecting every
		/// stopping point the same way as the 202-separated lists.
		/// </summary>
		protected void Iter15(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				AddWayNode(FollowUp1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 36 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 36);
						expressionNotWayCalc(ends);
						ListAddWithWayNode(FollowUp1, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Token 150 followed by expressionNotWayCalc (tag 0), or expressionLogicalTermWayCalc (tag
		/// 1). The first branch also requires the CheckLA2NotToken test against 132, 57 and 99 to
		/// pass. Those are the tokens Alt20 expects after an optional 150, so such sequences are
		/// left to branch 1.
		/// </summary>
		protected void Alt17(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLA2NotToken(ends, new int[] { 132, 57, 99 }) && CheckLAToken(ends, new int[] { 150 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 150);
						expressionNotWayCalc(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					// Token 150 is in this start set too, so a 150 that passes the test above can
					// proceed through both branches at once.
					if (CheckLAToken(ends, new int[] { 17, 140, 254, 287, 3, 280, 322, 332, 24, 247, 22, 127, 203, 1, 212, 117, 35, 228, 225, 277, 286, 205, 309, 333, 75, 283, 265, 317, 306, 2, 222, 208, 15, 323, 253, 312, 318, 242, 302, 293, 314, 257, 134, 224, 270, 328, 298, 264, 223, 249, 58, 321, 292, 229, 269, 172, 210, 279, 261, 14, 310, 241, 150, 262, 220, 320, 282, 255, 206, 246, 327, 252, 209, 267, 272, 329, 4, 331, 20, 21, 263, 289, 274, 240, 311, 271, 18, 307, 11, 6, 315, 260, 284, 236, 191, 305, 57, 218, 325, 207, 235, 258, 137, 276, 259, 116, 243, 226, 93, 107, 7, 83, 170, 5, 275, 23, 99, 296, 300, 19, 278, 26, 213, 37, 294, 316, 153, 129, 295, 288, 132, 285, 124, 313, 244, 215, 9, 297, 232, 256, 308, 216, 12, 330, 273, 8, 301, 25, 214, 290, 219, 266, 319, 106, 303, 221, 16, 30, 13, 324, 10, 230, 211, 217, 156, 227, 326, 291, 299, 304, 281, 91, 268 }))
					{
						AddWayNode(ends, 1);
						expressionLogicalTermWayCalc(ends);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Four forms: a logical expression between 203 and 204 (tag 0), an Alt19 operand followed
		/// by an Alt20 tail (tag 1), and token 37 with a sub-select between 203 and 204 (tag 2).
		/// The fourth (tag 3) is an Alt25 choice over 107 or 58, then Alt26, 202 and a string
		/// literal inside 203 and 204.
		/// </summary>
		protected void Alt18(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 203 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 203);
						expressionLogicalWayCalc(ends);
						Expect(ends, 204);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					// 203 is also in this set, so a position facing 203 goes through both branch 0
					// and branch 1, and later tokens settle the ambiguity.
					if (CheckLAToken(ends, new int[] { 274, 264, 227, 305, 243, 258, 261, 230, 226, 24, 298, 313, 262, 291, 296, 221, 150, 236, 229, 270, 99, 287, 117, 205, 12, 299, 210, 277, 259, 212, 222, 241, 191, 211, 207, 2, 132, 232, 289, 30, 278, 14, 134, 301, 6, 325, 129, 279, 319, 256, 276, 297, 327, 293, 17, 324, 209, 288, 203, 310, 11, 267, 106, 249, 153, 307, 333, 228, 116, 312, 316, 272, 7, 329, 170, 5, 218, 318, 13, 206, 18, 330, 286, 294, 314, 16, 304, 22, 140, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 246, 247, 224, 300, 75, 265, 280, 322, 244, 309, 321, 308, 323, 266, 219, 156, 253, 257, 269, 26, 1, 283, 240, 214, 295, 302, 284, 21, 19, 275, 235, 263, 332, 91, 83, 93, 260, 137, 15, 35, 225, 292, 320, 57, 326, 268, 216, 208, 271, 273, 328, 303, 220, 242, 282, 315, 223, 254, 255, 23, 4, 331, 9, 281, 285, 317, 290, 8 }))
					{
						AddWayNode(ends, 1);
						Alt19(ends);
						Alt20(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 37 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 37);
						Expect(ends, 203);
						subSelectStatementWayCalc(ends);
						Expect(ends, 204);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 107, 58 }))
					{
						AddWayNode(ends, 3);
						Alt25(ends);
						Expect(ends, 203);
						Alt26(ends);
						Expect(ends, 202);
						stringLiteralWayCalc(ends);
						Expect(ends, 204);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Supplies the operand before Alt20. Branch 1 reads an expression. Branch 0 consumes
		/// nothing and is taken only when fStrictLogicalExpressions is false and the next token can
		/// start an Alt20 tail.
		/// </summary>
		protected void Alt19(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					// This set is exactly the union of Alt20's branch start sets, so the empty
					// operand is offered only where a tail can follow. Example: with strict mode
					// off and 117 next, the position is tagged 0 and reaches Alt20 branch 2
					// unchanged.
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new int[] { 117, 329, 228, 333, 132, 327, 150, 232, 330, 99, 57, 331, 328, 326, 332 }))
					{
						AddWayNode(ends, 0);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273 }))
					{
						AddWayNode(ends, 1);
						expressionWayCalc(ends);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// The tail after an operand, tagged 0 to 5. It can be a boolean constant after 228, a
		/// comparison operator with an Alt22 right side, or 117 with Opt25 and Alt23. The other
		/// three forms each start with an optional 150 and then take 132, 57 or 99.
		/// </summary>
		protected void Alt20(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					// Requires both non-strict mode and AllowBooleanConstants. 228 is also in
					// branch 1's set, so with both flags set a position facing 228 feeds both
					// branches.
					if (!fStrictLogicalExpressions && AllowBooleanConstants && CheckLAToken(ends, new int[] { 228 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 228);
						Alt21(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 329, 228, 333, 327, 232, 330, 331, 328, 326, 332 }))
					{
						AddWayNode(ends, 1);
						comparisonOperatorWayCalc(ends);
						Alt22(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 117 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 117);
						Opt25(ends);
						Alt23(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					// 150 opens branches 3, 4 and 5 alike, so a position facing 150 is copied into
					// all three. The Expect of 132, 57 or 99 after the optional part decides which
					// copy goes on.
					if (CheckLAToken(ends, new int[] { 132, 150 }))
					{
						AddWayNode(ends, 3);
						Opt26(ends);
						Expect(ends, 132);
						expressionWayCalc(ends);
						// Opt27 allows an optional 197 and a second expression after this branch's
						// expression.
						Opt27(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 57, 150 }))
					{
						AddWayNode(ends, 4);
						Opt28(ends);
						Expect(ends, 57);
						expressionWayCalc(ends);
						// Two expressions separated by token 36 are both required in this form.
						Expect(ends, 36);
						expressionWayCalc(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 150, 99 }))
					{
						AddWayNode(ends, 5);
						Opt29(ends);
						Expect(ends, 99);
						Expect(ends, 203);
						Alt24(ends);
						Expect(ends, 204);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Picks 229 (tag 0) or 230 (tag 1) after 228 in Alt20 branch 0.
		/// </summary>
		protected void Alt21(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 229 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 229);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 230 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 230);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Right side of a comparison: a plain expression (tag 0), or expressionCompWithSetWayCalc
		/// when the next token is 39, 30 or 118 (tag 1). Token 30 is in both start sets, so it can
		/// follow both branches.
		/// </summary>
		protected void Alt22(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273 }))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 39, 30, 118 }))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Optional 150 between 117 and Alt23. The skip copy is tagged 0 only when the next token
		/// is one that Alt23 can take (153, 231, 230 or 229), but untagged copies are still merged
		/// back.
		/// </summary>
		protected void Opt25(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				if (CheckLAToken(FollowUp1, new int[] { 153, 231, 230, 229 }))
					AddWayNode(FollowUp1, 0);

				if (CheckLAToken(ends, new int[] { 150 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 150);
				}
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		protected void Alt23(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList All1 = Helpers.WayPointListCache.Get();
			try
			{
				All1.MoveFrom(ends);

				WayPointList Alt1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(All1);
					if (CheckLAToken(ends, new int[] { 153 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 153);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					// 230, 229 and 231 are accepted only when ServerVersion is at least 9.
					// Example: with ServerVersion 8 and 230 next, only the 153 test remains and it
					// fails, so Alt1 stays empty and ends comes back empty.
					if (ServerVersion >= 9 && CheckLAToken(ends, new int[] { 230 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 230);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (ServerVersion >= 9 && CheckLAToken(ends, new int[] { 229 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 229);
						Alt1.AddFrom(ends);
					}
					ends.CopyFrom(All1);
					if (ServerVersion >= 9 && CheckLAToken(ends, new int[] { 231 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 231);
						Alt1.AddFrom(ends);
					}
					ends.MoveFrom(Alt1);

					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(Alt1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(All1);
			}
		}

		/// <summary>
		/// Optional 150 before 132 in Alt20 branch 3. The skip path gets tag 0 only when 132 is
		/// next, which is the token the caller expects right after.
		/// </summary>
		protected void Opt26(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				if (CheckLAToken(FollowUp1, new int[] { 132 }))
					AddWayNode(FollowUp1, 0);

				if (CheckLAToken(ends, new int[] { 150 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 150);
				}
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Optional 197 and expression. As in Opt23, the skip path is always tagged 0.
		/// </summary>
		protected void Opt27(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				AddWayNode(FollowUp1, 0);
				if (CheckLAToken(ends, new int[] { 197 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 197);
					expressionWayCalc(ends);
				}
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Same as Opt26 but for Alt20 branch 4, where 57 must follow.
		/// </summary>
		protected void Opt28(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				if (CheckLAToken(FollowUp1, new int[] { 57 }))
					AddWayNode(FollowUp1, 0);

				if (CheckLAToken(ends, new int[] { 150 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 150);
				}
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}

		/// <summary>
		/// Same as Opt26 but for Alt20 branch 5, where 99 must follow.
		/// </summary>
		protected void Opt29(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList FollowUp1 = Helpers.WayPointListCache.Get();
			try
			{
				FollowUp1.CopyFrom(ends);
				if (CheckLAToken(FollowUp1, new int[] { 99 }))
					AddWayNode(FollowUp1, 0);

				if (CheckLAToken(ends, new int[] { 150 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 150);
				}
				ends.AddFrom(FollowUp1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(FollowUp1);
			}
		}
#endregion

	} // Of class MSSQLParser
} // Of unit MSSQLParser
