/*
 * Works out which parse paths stay alive through one fragment of a SQL Server expression grammar.
 * Every method takes the current set of way points in ends and, on return, leaves in ends the
 * paths that survive that fragment. Alt methods run each branch from a saved copy of the starting
 * set and merge the survivors. Opt methods merge paths that skip an optional part with paths that
 * take it. Iter methods collect the paths left after zero, one or more operator-and-operand
 * repetitions. Scratch lists are rented from Helpers.WayPointListCache and returned in finally
 * blocks, and AddWayNode is passed the index of the branch each path takes.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class MSSQLParser : BaseParser
	{
		/// <summary>
		/// Chooses between a subselect, gated on lookahead 103 or 203, and an expression list.
		/// Token 203 is also in the second set, so on 203 both branches run and found keeps the
		/// paths from both readings.
		/// </summary>
		protected void Alt24 (WayPointList ends)
		{
			// An empty set means no live paths. Returning here rents no lists and leaves ends
			// empty.
			if (ends.Count == 0)
				return;

			// startsCopy keeps the starting paths so each branch begins from the same set, not
			// from whatever an earlier branch left in ends.
			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				// found collects the union of the paths from every branch whose lookahead check
				// passed.
				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{103, 203} )) {
						AddWayNode(ends, 0);
						subSelectStatementWayCalc(ends);
						found.AddFrom(ends);
					}

					// This reset is required because the subselect branch has already advanced
					// ends. Without it the expression-list branch would start after the subselect
					// instead of at the same point.
					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273} )) {
						AddWayNode(ends, 1);
						expressionListWayCalc(ends);
						found.AddFrom(ends);
					}


					// found only ever received paths from branches that matched, and it becomes
					// the result.
					ends.MoveFrom(found);
				}
				finally
				{
					// Returning the list in finally means it goes back to the pool even if a
					// called method throws. The list must not be used after Put.
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				// The outer scratch list is returned after the inner one, in reverse order of
				// renting.
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Chooses one of two single tokens, 107 (branch 0) or 58 (branch 1). The sets do not
		/// overlap, so a given lookahead can enable at most one branch.
		/// </summary>
		protected void Alt25 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{107} )) {
						AddWayNode(ends, 0);
						Expect(ends, 107);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{58} )) {
						AddWayNode(ends, 1);
						Expect(ends, 58);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Either a column reference via dbColumnWayCalc (branch 0) or the lone token 232 (branch
		/// 1). Token 232 is not in the column set, so the two branches do not overlap.
		/// </summary>
		protected void Alt26 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 93, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 91, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} )) {
						AddWayNode(ends, 0);
						dbColumnWayCalc(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{232} )) {
						AddWayNode(ends, 1);
						Expect(ends, 232);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Branch 0 covers nine single-token forms and hands them to Alt28. Branches 1 and 2 are
		/// two-token forms that exist only while ServerVersion is 8 or lower. Example: with
		/// ServerVersion 8 and lookahead 228, branches 0 and 2 both run and found holds paths from
		/// both; with ServerVersion 9 only branch 0 runs.
		/// </summary>
		protected void Alt27 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{329, 228, 333, 327, 330, 331, 328, 326, 332} )) {
						AddWayNode(ends, 0);
						// Alt28 re-checks the same nine tokens one by one, so each path entering
						// here matches exactly one of its branches.
						Alt28(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					// The && short-circuits, so CheckLAToken is not called at all when
					// ServerVersion is above 8.
					if ((ServerVersion <= 8) && CheckLAToken(ends, new int[]{232} )) {
						AddWayNode(ends, 1);
						Expect(ends, 232);
						// Both tokens are required in this order, 232 then 228. Branch 2 expects
						// the same pair in reverse order.
						Expect(ends, 228);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if ((ServerVersion <= 8) && CheckLAToken(ends, new int[]{228} )) {
						AddWayNode(ends, 2);
						Expect(ends, 228);
						Expect(ends, 232);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Picks one of nine single tokens. The way node index follows the written order: 228 is 0,
		/// then 326 through 333 are 1 through 8. Changing the order renumbers the paths.
		/// </summary>
		protected void Alt28 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{228} )) {
						AddWayNode(ends, 0);
						Expect(ends, 228);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{326} )) {
						AddWayNode(ends, 1);
						Expect(ends, 326);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{327} )) {
						AddWayNode(ends, 2);
						Expect(ends, 327);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{328} )) {
						AddWayNode(ends, 3);
						Expect(ends, 328);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{329} )) {
						AddWayNode(ends, 4);
						Expect(ends, 329);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{330} )) {
						AddWayNode(ends, 5);
						Expect(ends, 330);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{331} )) {
						AddWayNode(ends, 6);
						Expect(ends, 331);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{332} )) {
						AddWayNode(ends, 7);
						Expect(ends, 332);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{333} )) {
						AddWayNode(ends, 8);
						Expect(ends, 333);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Picks one of three single tokens: 30 (index 0), 118 (index 1) or 39 (index 2).
		/// </summary>
		protected void Alt29 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{30} )) {
						AddWayNode(ends, 0);
						Expect(ends, 30);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{118} )) {
						AddWayNode(ends, 1);
						Expect(ends, 118);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{39} )) {
						AddWayNode(ends, 2);
						Expect(ends, 39);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Optional prefix whose taken form is Opt31, then an identifier, then 268. Example with
		/// lookahead id 268 id 268: one path takes Opt31 for the first "id 268" and reads the
		/// second pair here. Another path reads only the first pair here and leaves the rest to the
		/// caller. Both paths are kept.
		/// </summary>
		protected void Opt30 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList skipped = Helpers.WayPointListCache.Get();
			try
			{
				// skipped is a copy rather than a move, because ends is still needed as the start
				// of the taken branch.
				skipped.CopyFrom(ends);

				// The skip path is tagged 0 only when the lookahead is in this set. This set
				// contains 93 and 91 but not 268, while the taken-branch set below is the other
				// way round.
				if (CheckLAToken(skipped, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 93, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 91, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(skipped, 0);
				}

				// This set includes 268 because a nested Opt31 to Opt33 segment can be empty, in
				// which case the first token read is 268 itself.
				if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(ends, 1);
					// Opt31 runs before the identifier, so its inner segments come earlier in the
					// token stream than this level's identifier.
					Opt31(ends);
					identifierWayCalc(ends);
					// Every prefix level ends by consuming 268.
					Expect(ends, 268);
				}

				// ends now holds the paths that consumed the prefix together with the paths that
				// skipped it.
				ends.AddFrom(skipped);
			}
			finally
			{
				Helpers.WayPointListCache.Put(skipped);
			}
		}

		/// <summary>
		/// Second prefix level: optional Opt32, then a segment from Alt32 that may be empty, then
		/// 268. With Opt30 and the two levels below, at most four segments ending in 268 can
		/// precede what the caller reads next.
		/// </summary>
		protected void Opt31 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList skipped = Helpers.WayPointListCache.Get();
			try
			{
				skipped.CopyFrom(ends);

				// Tags the skip path 0 when the lookahead could start or follow this level. Unlike
				// Opt30's skip set, this set contains 268.
				if (CheckLAToken(skipped, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(skipped, 0);
				}

				if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(ends, 1);
					Opt32(ends);
					// Alt32 lets this segment be empty when the next token is 268. The Expect
					// below then consumes that 268.
					Alt32(ends);
					Expect(ends, 268);
				}

				// Merges the taken and skipped paths, exactly as in Opt30.
				ends.AddFrom(skipped);
			}
			finally
			{
				Helpers.WayPointListCache.Put(skipped);
			}
		}

		/// <summary>
		/// Third prefix level. It has the same shape as Opt31 but nests Opt33 and uses Alt31 for
		/// its own segment.
		/// </summary>
		protected void Opt32 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList skipped = Helpers.WayPointListCache.Get();
			try
			{
				skipped.CopyFrom(ends);

				// The skip path is tagged 0 under the same lookahead set as Opt31.
				if (CheckLAToken(skipped, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(skipped, 0);
				}

				if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(ends, 1);
					Opt33(ends);
					// Alt31 is an identifier or nothing before the 268 that follows.
					Alt31(ends);
					Expect(ends, 268);
				}

				// Merges the taken and skipped paths.
				ends.AddFrom(skipped);
			}
			finally
			{
				Helpers.WayPointListCache.Put(skipped);
			}
		}

		/// <summary>
		/// Innermost prefix level. It has no further optional nesting, just a segment from Alt30
		/// followed by 268.
		/// </summary>
		protected void Opt33 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList skipped = Helpers.WayPointListCache.Get();
			try
			{
				skipped.CopyFrom(ends);

				// The skip path is tagged 0 under the shared lookahead set.
				if (CheckLAToken(skipped, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(skipped, 0);
				}

				if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ))
				{
					AddWayNode(ends, 1);
					// Alt30 lets this innermost segment be empty when the lookahead is 268.
					Alt30(ends);
					Expect(ends, 268);
				}

				// Merges the taken and skipped paths.
				ends.AddFrom(skipped);
			}
			finally
			{
				Helpers.WayPointListCache.Put(skipped);
			}
		}

		/// <summary>
		/// Segment body for Opt33: an identifier (branch 0) or an empty segment (branch 1) when the
		/// next token is 268.
		/// </summary>
		protected void Alt30 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} )) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					// No Expect is called here. This branch only records the empty choice and
					// leaves 268 for the caller to consume.
					if (CheckLAToken(ends, new int[]{268} )) {
						AddWayNode(ends, 1);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Same two choices as Alt30, but used by Opt32. The way node indices therefore belong to
		/// that level's node.
		/// </summary>
		protected void Alt31 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} )) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					// Empty-segment branch. The caller's Expect consumes the 268.
					if (CheckLAToken(ends, new int[]{268} )) {
						AddWayNode(ends, 1);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Same two choices again, used by Opt31 for its segment.
		/// </summary>
		protected void Alt32 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} )) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					// Empty-segment branch. Token 268 stays in the input for Opt31's Expect.
					if (CheckLAToken(ends, new int[]{268} )) {
						AddWayNode(ends, 1);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Chooses an identifier (branch 0), token 93 (branch 1) or token 91 (branch 2).
		/// </summary>
		protected void Alt33 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} )) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{93} )) {
						AddWayNode(ends, 1);
						Expect(ends, 93);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{91} )) {
						AddWayNode(ends, 2);
						Expect(ends, 91);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Chooses token 9 (branch 0) or token 8 (branch 1).
		/// </summary>
		protected void Alt34 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{9} )) {
						AddWayNode(ends, 0);
						Expect(ends, 9);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{8} )) {
						AddWayNode(ends, 1);
						Expect(ends, 8);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Zero or more pairs, each an operator from Alt35 (233 or 234) followed by an operand from
		/// expressionAddWayCalc. Example: with two such pairs ahead, whole ends up holding the
		/// paths after zero, one and two pairs.
		/// </summary>
		protected void Iter16 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList whole = Helpers.WayPointListCache.Get();
			try
			{
				whole.CopyFrom(ends);

				// whole starts with the untouched starting paths tagged 0, which stands for zero
				// repetitions.
				AddWayNode(whole, 0);

				do
				{
					// The loop ends only when ends has no paths left, so ending it relies on the
					// calls inside draining ends.
					if (CheckLAToken(ends, new int[]{233, 234} ))
					{
						AddWayNode(ends, 1);
						Alt35(ends);
						expressionAddWayCalc(ends);

						// Each pass adds its survivors to whole, while ends carries on from them
						// to try another pair.
						ListAddWithWayNode(whole, ends, 0);
					}
				} while (ends.Count != 0);

				// The result is every repetition count reached, not only the longest.
				ends.MoveFrom(whole);
			}
			finally
			{
				Helpers.WayPointListCache.Put(whole);
			}
		}

		/// <summary>
		/// Chooses operator 233 (branch 0) or 234 (branch 1).
		/// </summary>
		protected void Alt35 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{233} )) {
						AddWayNode(ends, 0);
						Expect(ends, 233);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{234} )) {
						AddWayNode(ends, 1);
						Expect(ends, 234);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Zero or more pairs, each an operator from Alt36 (235, 236 or 237) followed by an operand
		/// from expressionFactorWayCalc. The collection works the same way as in Iter16.
		/// </summary>
		protected void Iter17 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList whole = Helpers.WayPointListCache.Get();
			try
			{
				whole.CopyFrom(ends);

				AddWayNode(whole, 0);

				do
				{
					// Lookahead gate for another repetition. The loop still ends only once ends is
					// empty.
					if (CheckLAToken(ends, new int[]{237, 236, 235} ))
					{
						AddWayNode(ends, 1);
						Alt36(ends);
						expressionFactorWayCalc(ends);

						// Adds the paths after this repetition to whole, tagged 0.
						ListAddWithWayNode(whole, ends, 0);
					}
				} while (ends.Count != 0);

				ends.MoveFrom(whole);
			}
			finally
			{
				Helpers.WayPointListCache.Put(whole);
			}
		}

		/// <summary>
		/// Chooses 235 (0), 236 (1) or 237 (2). The indices follow this order, not the order of the
		/// gate set in Iter17.
		/// </summary>
		protected void Alt36 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{235} )) {
						AddWayNode(ends, 0);
						Expect(ends, 235);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{236} )) {
						AddWayNode(ends, 1);
						Expect(ends, 236);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{237} )) {
						AddWayNode(ends, 2);
						Expect(ends, 237);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Zero or more pairs, each an operator from Alt37 (238, 232 or 239) followed by an operand
		/// from expressionUnaryWayCalc.
		/// </summary>
		protected void Iter18 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList whole = Helpers.WayPointListCache.Get();
			try
			{
				whole.CopyFrom(ends);

				AddWayNode(whole, 0);

				do
				{
					// Lookahead gate for another repetition. The loop still ends only once ends is
					// empty.
					if (CheckLAToken(ends, new int[]{238, 232, 239} ))
					{
						AddWayNode(ends, 1);
						Alt37(ends);
						expressionUnaryWayCalc(ends);

						// Adds the paths after this repetition to whole, tagged 0.
						ListAddWithWayNode(whole, ends, 0);
					}
				} while (ends.Count != 0);

				ends.MoveFrom(whole);
			}
			finally
			{
				Helpers.WayPointListCache.Put(whole);
			}
		}

		/// <summary>
		/// Chooses 232 (0), 238 (1) or 239 (2).
		/// </summary>
		protected void Alt37 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{232} )) {
						AddWayNode(ends, 0);
						Expect(ends, 232);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{238} )) {
						AddWayNode(ends, 1);
						Expect(ends, 238);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{239} )) {
						AddWayNode(ends, 2);
						Expect(ends, 239);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Either a prefix operator from Alt39 followed by an operand read with
		/// expressionUnaryWayCalc, or a plain expressionTermWayCalc. Tokens 235 and 236 also serve
		/// as Iter17 operators, so where a path is decides which role they take.
		/// </summary>
		protected void Alt38 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{240, 236, 235} )) {
						AddWayNode(ends, 0);
						Alt39(ends);
						expressionUnaryWayCalc(ends);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					// Second branch gate. The prefix tokens 240, 236 and 235 are not in this set,
					// so the two branches do not overlap.
					if (CheckLAToken(ends, new int[]{274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 156, 296, 15, 170, 314, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 291, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 286, 294, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 11, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 129, 221, 91, 83, 210, 260, 137, 35, 225, 292, 320, 263, 268, 222, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273} )) {
						AddWayNode(ends, 1);
						expressionTermWayCalc(ends);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

		/// <summary>
		/// Chooses 236 (0), 235 (1) or 240 (2). The indices follow this written order.
		/// </summary>
		protected void Alt39 (WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			WayPointList startsCopy = Helpers.WayPointListCache.Get();
			try
			{
				startsCopy.MoveFrom(ends);

				WayPointList found = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(startsCopy);

					// Find alternatives with token match

					if (CheckLAToken(ends, new int[]{236} )) {
						AddWayNode(ends, 0);
						Expect(ends, 236);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{235} )) {
						AddWayNode(ends, 1);
						Expect(ends, 235);
						found.AddFrom(ends);
					}

					ends.CopyFrom(startsCopy);

					if (CheckLAToken(ends, new int[]{240} )) {
						AddWayNode(ends, 2);
						Expect(ends, 240);
						found.AddFrom(ends);
					}


					ends.MoveFrom(found);
				}
				finally
				{
					Helpers.WayPointListCache.Put(found); 
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(startsCopy); 
			}
		}

	}
}
