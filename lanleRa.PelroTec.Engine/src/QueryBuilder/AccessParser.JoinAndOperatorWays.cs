/*
 * Each method stands for one choice, optional part or repetition of the grammar and takes a
 * WayPointList of current parse positions, replacing it with every position reachable after that
 * construct. Alt methods try each branch from the same starting set and merge the outcomes. Opt
 * methods keep a skip path next to the taken path. Iter methods loop while positions remain,
 * collecting every point where a repetition may stop. Every branch taken is recorded with
 * AddWayNode and a small index, and temporary lists are borrowed from Helpers.WayPointListCache
 * and always returned in finally blocks, so nested rules can reuse them.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class AccessParser : BaseParser
	{
		/// <summary>
		/// Three branches are tried, indexed 0 to 2 in AddWayNode: token 307 then a sub table
		/// source, token 78 then 166 then a sub table source, or a prefix from Alt13, then 166, a
		/// sub table source, optional joins from Opt19, token 313 and a logical expression.
		/// </summary>
		protected void Alt12(WayPointList ends)
		{
			// With no positions there is nothing to extend, so the set stays empty and no list is
			// taken from the cache; every rule here begins with this guard.
			if (ends.Count == 0)
			{
				return;
			}
			// save_1 keeps the incoming positions so that each branch can start again from the
			// same state instead of from what an earlier branch left in ends.
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				// ends_1 collects the results of all matching branches; branches are not
				// exclusive, so every one whose lookahead matches adds its positions here.
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					// Restoring ends before every check matters: Expect and the called rules
					// change ends in place, and without this copy branch 1 would start from the
					// positions branch 0 ended at.
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {307}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 307);
						this.subTableSourceWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {78}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 78);
						this.Expect(ends, 166);
						this.subTableSourceWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// For lookahead 171 the path runs Alt13 branch 0, Alt14 branch 1, Alt15 branch
					// 0 (Expect 171), then Opt18, and only after that must token 166 follow. For
					// lookahead 166, Alt13 takes its empty branch and the Expect just below
					// consumes it.
					if (CheckLAToken(ends, new int[] {166, 171, 152, 233}))
					{
						AddWayNode(ends, 2);
						this.Alt13(ends);
						this.Expect(ends, 166);
						this.subTableSourceWayCalc(ends);
						this.Opt19(ends);
						this.Expect(ends, 313);
						this.expressionLogicalWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					// The merged results of all branches become the output; if no lookahead check
					// matched, ends_1 is empty and so is the result.
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					// The nested try blocks make sure both borrowed lists go back to the pool even
					// if a called rule throws.
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Either the prefix handled by Alt14 (lookahead 171, 152 or 233) or nothing, chosen when
		/// the next token is already 166, which the caller expects next.
		/// </summary>
		protected void Alt13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {171, 152, 233}))
					{
						AddWayNode(ends, 0);
						this.Alt14(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// This branch consumes no token; it only records the choice, and the positions
					// pass through unchanged for the caller's Expect of 166.
					if (CheckLAToken(ends, new int[] {166}))
					{
						AddWayNode(ends, 1);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Either token 152 alone, or one of 171 or 233 from Alt15 followed by an optional 207 from
		/// Opt18.
		/// </summary>
		protected void Alt14(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {152}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 152);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// The lookahead set here is the union of the two tokens Alt15 accepts, so this
					// branch runs exactly when Alt15 has a branch to follow.
					if (CheckLAToken(ends, new int[] {171, 233}))
					{
						AddWayNode(ends, 1);
						this.Alt15(ends);
						this.Opt18(ends);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Picks a single token, 171 (index 0) or 233 (index 1); each branch expects only its own
		/// token.
		/// </summary>
		protected void Alt15(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {171}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 171);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {233}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 233);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional 207. save_1 is a copy of ends that stands for skipping the token, while ends
		/// itself goes on as the path that takes it; both are merged at the end.
		/// </summary>
		protected void Opt18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				// The skip path is only recorded when the next token is 166, the token that
				// follows this option in Alt12; the copied positions are kept either way.
				if (CheckLAToken(save_1, new int[] {166}))
				{
					AddWayNode(save_1, 0);
				}
				if (CheckLAToken(ends, new int[] {207}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 207);
				}
				// Adding save_1 after the taken path gives the union of "207 present" and "207
				// absent".
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional join list: one joined table followed by any number of further ones through
		/// Iter8.
		/// </summary>
		protected void Opt19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				// Skipping is marked when the next token is 313, which Alt12 expects directly
				// after this option.
				if (CheckLAToken(save_1, new int[] {313}))
				{
					AddWayNode(save_1, 0);
				}
				// This set is the union of the tokens checked by Alt12's three branches.
				if (CheckLAToken(ends, new int[] {166, 78, 307, 152, 171, 233}))
				{
					AddWayNode(ends, 1);
					this.joinedTableWayCalc(ends);
					this.Iter8(ends);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Repeats joined tables zero or more times, keeping the positions after each count of
		/// repetitions as possible exits.
		/// </summary>
		protected void Iter8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				// The copy made before the loop is the zero-repetition exit; its node is marked
				// only when 313 follows.
				save_1.CopyFrom(ends);
				if (CheckLAToken(save_1, new int[] {313}))
				{
					AddWayNode(save_1, 0);
				}
				// Each pass tries one more joined table from the positions the previous pass left
				// in ends; the loop keeps going only while ends still holds positions.
				do
				{
					if (CheckLAToken(ends, new int[] {166, 78, 307, 152, 171, 233}))
					{
						AddWayNode(ends, 1);
						this.joinedTableWayCalc(ends);
						// Positions after each completed repetition are added to the exits, so for
						// two tables save_1 holds the exits after zero, one and two of them.
						ListAddWithWayNode(save_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				// The output is the collected exits, not the last pass's positions.
				ends.MoveFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional token 31; the skip path is marked only when the next token is in the listed set
		/// that may come after it.
		/// </summary>
		protected void Opt20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				// Unlike Opt18, this follow set holds many tokens, since the construct after the
				// option can begin in several ways.
				if (CheckLAToken(save_1, new int[] {14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13}))
				{
					AddWayNode(save_1, 0);
				}
				if (CheckLAToken(ends, new int[] {31}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 31);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional list of expressions: one expression, then any number of 307-separated ones
		/// through Iter9.
		/// </summary>
		protected void Opt21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				// Here the skip path is marked without any lookahead check, so an empty list is
				// always recorded as a way.
				AddWayNode(save_1, 0);
				if (CheckLAToken(ends, new int[] {221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 232, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 183, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 106, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 13, 255, 318, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 140, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126}))
				{
					AddWayNode(ends, 1);
					this.expressionWayCalc(ends);
					this.Iter9(ends);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Zero or more repetitions of token 307 followed by an expression, using the same exit
		/// collection as Iter8 but marking the zero-repetition exit unconditionally.
		/// </summary>
		protected void Iter9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] {307}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 307);
						this.expressionWayCalc(ends);
						ListAddWithWayNode(save_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// One of token 3, token 4, or a keyword used as an identifier; the third set does not
		/// include 3 or 4, so a single lookahead picks one branch only.
		/// </summary>
		protected void Alt16(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {3}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 3);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {4}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 4);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {14, 54, 16, 18, 233, 191, 171, 12, 17, 11, 19, 15, 87, 13}))
					{
						AddWayNode(ends, 2);
						this.keywordAsIdentifierWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Same shape as Iter9: repeated 307 plus an expression, with every repetition count kept
		/// as an exit.
		/// </summary>
		protected void Iter10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] {307}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 307);
						this.expressionWayCalc(ends);
						ListAddWithWayNode(save_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Repeats token 28 followed by a negatable expression, collecting exits after each
		/// repetition.
		/// </summary>
		protected void Iter11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] {28}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 28);
						this.expressionNotWayCalc(ends);
						ListAddWithWayNode(save_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Either token 194 followed by a negatable expression, or a comparison expression.
		/// </summary>
		protected void Alt17(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					// The second-token test keeps 194 out of branch 0 when 173, 39 or 147 follows
					// it; those pairs open Alt19 branches 2 to 4 through Opt24, Opt26 and Opt27,
					// reached via branch 1.
					if (this.CheckLA2NotToken(ends, new int[] {173, 39, 147}) && CheckLAToken(ends, new int[] {194}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 194);
						this.expressionNotWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// This set also holds 194, so when the next token is 194 and the second is not
					// excluded, both branches are followed.
					if (CheckLAToken(ends, new int[] {221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 232, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 183, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 106, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 13, 255, 318, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 140, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126}))
					{
						AddWayNode(ends, 1);
						this.expressionCompareWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Either a comparison right part on its own, allowed only when fStrictLogicalExpressions
		/// is false, or an additive expression with an optional right part from Opt22.
		/// </summary>
		protected void Alt18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					// This lookahead set is the same one Opt22 checks, so with the flag off a
					// right part may start without a left operand; with it on, only branch 1 can
					// match.
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new int[] {317, 173, 147, 319, 194, 320, 316, 164, 315, 318, 39}))
					{
						AddWayNode(ends, 0);
						this.expressionCompareRightPartWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 212, 220, 169, 150, 286, 97, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 21, 235, 49, 156, 134, 281, 52, 217, 53, 24, 83, 186, 51, 265, 292, 46, 31, 195, 261, 166, 80, 17, 238, 297, 118, 71, 132, 260, 159, 62, 137, 248, 42, 110, 56, 144, 119, 86, 151, 115, 257, 19, 237, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 106, 7, 63, 67, 99, 192, 294, 70, 171, 223, 6, 84, 175, 183, 87, 245, 165, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 13, 91, 279, 78, 259, 289, 230, 254, 88, 209, 30, 250, 253, 47, 141, 16, 301, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 295, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 129, 15, 219, 92, 283, 232, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 112, 3, 288, 229, 102, 241, 123, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 255, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 160, 72, 231, 140, 299, 284, 168, 41, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 127, 224, 239, 271, 126}))
					{
						AddWayNode(ends, 1);
						this.expressionAddWayCalc(ends);
						this.Opt22(ends);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional comparison right part after an additive expression; the skip path is always
		/// kept, so the bare expression is also a valid end.
		/// </summary>
		protected void Opt22(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				if (CheckLAToken(ends, new int[] {317, 173, 147, 319, 194, 320, 316, 164, 315, 318, 39}))
				{
					AddWayNode(ends, 1);
					this.expressionCompareRightPartWayCalc(ends);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Five branches follow an additive left side: a comparison operator and another comparison
		/// expression, token 164 with an optional 194 then 196, optional 194 then 173 and an
		/// expression with an optional 111 part, optional 194 then 39 and two expressions joined by
		/// 28, or optional 194 then 147, a bracketed part from Alt20 between 308 and 309.
		/// </summary>
		protected void Alt19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					// These six tokens are exactly the ones Alt21 picks between.
					if (CheckLAToken(ends, new int[] {315, 316, 317, 320, 319, 318}))
					{
						AddWayNode(ends, 0);
						this.comparisonOperatorWayCalc(ends);
						this.expressionCompareWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// For input 164 194 196, Opt23 takes its 194 path and the Expect of 196
					// succeeds; for 164 196, Opt23's skip path, marked because 196 follows,
					// carries the position instead.
					if (CheckLAToken(ends, new int[] {164}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 164);
						this.Opt23(ends);
						this.Expect(ends, 196);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// The lookahead includes 194 because Opt24 may consume it before the required
					// 173.
					if (CheckLAToken(ends, new int[] {173, 194}))
					{
						AddWayNode(ends, 2);
						this.Opt24(ends);
						this.Expect(ends, 173);
						this.expressionAddWayCalc(ends);
						this.Opt25(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// With 194 shared by branches 2, 3 and 4, that token alone starts all three,
					// and the Expect after each optional part drops the branches that do not fit.
					if (CheckLAToken(ends, new int[] {194, 39}))
					{
						AddWayNode(ends, 3);
						this.Opt26(ends);
						this.Expect(ends, 39);
						this.expressionAddWayCalc(ends);
						this.Expect(ends, 28);
						this.expressionAddWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// Branch 4 needs 308 right after 147 and closes with 309 after Alt20's
					// content.
					if (CheckLAToken(ends, new int[] {194, 147}))
					{
						AddWayNode(ends, 4);
						this.Opt27(ends);
						this.Expect(ends, 147);
						this.Expect(ends, 308);
						this.Alt20(ends);
						this.Expect(ends, 309);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional 194; skipping is marked when 196 is next, matching Alt19 branch 1.
		/// </summary>
		protected void Opt23(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				if (CheckLAToken(save_1, new int[] {196}))
				{
					AddWayNode(save_1, 0);
				}
				if (CheckLAToken(ends, new int[] {194}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 194);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional 194 before 173; the skip node is recorded only when 173 is next.
		/// </summary>
		protected void Opt24(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				if (CheckLAToken(save_1, new int[] {173}))
				{
					AddWayNode(save_1, 0);
				}
				if (CheckLAToken(ends, new int[] {194}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 194);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional token 111 with an expression; the skip path is marked without a check, so the
		/// construct may end right after the first expression.
		/// </summary>
		protected void Opt25(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				if (CheckLAToken(ends, new int[] {111}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 111);
					this.expressionAddWayCalc(ends);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional 194 before 39, marking the skip path when 39 is next.
		/// </summary>
		protected void Opt26(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				if (CheckLAToken(save_1, new int[] {39}))
				{
					AddWayNode(save_1, 0);
				}
				if (CheckLAToken(ends, new int[] {194}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 194);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Optional 194 before 147, with the skip node tied to 147 being next.
		/// </summary>
		protected void Opt27(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				if (CheckLAToken(save_1, new int[] {147}))
				{
					AddWayNode(save_1, 0);
				}
				if (CheckLAToken(ends, new int[] {194}))
				{
					AddWayNode(ends, 1);
					this.Expect(ends, 194);
				}
				ends.AddFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// The bracketed content is a sub select (lookahead 240 or 308) or a list of expressions.
		/// </summary>
		protected void Alt20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {240, 308}))
					{
						AddWayNode(ends, 0);
						this.subSelectStatementWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					// This set also holds 240 and 308, so those tokens start both branches and
					// either outcome is kept.
					if (CheckLAToken(ends, new int[] {221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 232, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 183, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 106, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 13, 255, 318, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 140, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126}))
					{
						AddWayNode(ends, 1);
						this.expressionsListWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Chooses one of the six tokens 315 to 320, recording its index 0 to 5; each branch
		/// expects only its own token.
		/// </summary>
		protected void Alt21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {315}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 315);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {316}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 316);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {317}))
					{
						AddWayNode(ends, 2);
						this.Expect(ends, 317);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {318}))
					{
						AddWayNode(ends, 3);
						this.Expect(ends, 318);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {319}))
					{
						AddWayNode(ends, 4);
						this.Expect(ends, 319);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {320}))
					{
						AddWayNode(ends, 5);
						this.Expect(ends, 320);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Zero or more pairs of an operator from Alt22 (321, 322 or 323) and a factor, with the
		/// exit after each pair kept.
		/// </summary>
		protected void Iter12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				do
				{
					if (CheckLAToken(ends, new int[] {323, 322, 321}))
					{
						AddWayNode(ends, 1);
						this.Alt22(ends);
						this.expressionFactorWayCalc(ends);
						ListAddWithWayNode(save_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Picks one of 321, 322 or 323 with indexes 0 to 2.
		/// </summary>
		protected void Alt22(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.MoveFrom(ends);
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {321}))
					{
						AddWayNode(ends, 0);
						this.Expect(ends, 321);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {322}))
					{
						AddWayNode(ends, 1);
						this.Expect(ends, 322);
						ends_1.AddFrom(ends);
					}
					ends.CopyFrom(save_1);
					if (CheckLAToken(ends, new int[] {323}))
					{
						AddWayNode(ends, 2);
						this.Expect(ends, 323);
						ends_1.AddFrom(ends);
					}
					ends.MoveFrom(ends_1);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}

		/// <summary>
		/// Zero or more pairs of an operator handled by Alt23 and a unary expression, collecting
		/// exits as the other Iter methods do.
		/// </summary>
		protected void Iter13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList save_1 = Helpers.WayPointListCache.Get();
			try
			{
				save_1.CopyFrom(ends);
				AddWayNode(save_1, 0);
				do
				{
					// The loop body runs only when the next token is one of these five, which is
					// the set passed on to Alt23.
					if (CheckLAToken(ends, new int[] {325, 324, 326, 327, 311}))
					{
						AddWayNode(ends, 1);
						this.Alt23(ends);
						this.expressionUnaryWayCalc(ends);
						ListAddWithWayNode(save_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(save_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(save_1);
			}
		}
	}
}
