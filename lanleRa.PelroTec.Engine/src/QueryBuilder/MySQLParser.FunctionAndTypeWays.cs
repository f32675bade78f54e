/*
 * Works out, for a set of live parse positions, every position that can be reached after one more
 * piece of the MySQL grammar. The pieces are optional token pairs, qualified identifier prefixes,
 * the two CASE forms, a 256-separated expression list with optional sort and 194 parts, and
 * built-in and user column types. Every method takes the shared WayPointList, returns at once when
 * it is empty, and rewrites it in place to the positions that survive the rule. Optional parts
 * keep a skipped copy and merge it back. Alternatives restart each branch from a saved copy and
 * union the results, and loops gather every position that could stop after zero or more passes.
 * Scratch lists come from Helpers.WayPointListCache and go back in finally blocks, so nested calls
 * never share one.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class MySQLParser: BaseParser
	{
		/// <summary>
		/// Makes the token pair 257 258 optional. The skipped copy is kept with no lookahead test,
		/// so a start position P facing 257 258 comes back as both P itself and P moved past 258.
		/// </summary>
		protected void Opt45(WayPointList ends)
		{
			// An empty list means no path is alive, so there is nothing to extend and no scratch
			// list is borrowed.
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			// Borrowed from the pool; the finally block puts it back on every exit, including when
			// Expect or a nested rule throws.
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				// Copy, not move: ends must keep its positions for the taken branch while ends_0_1
				// holds the skipped branch.
				ends_0_1.CopyFrom(ends);
				// Tags the skipped copy with choice 0, so a path records that the optional part
				// was left out.
				AddWayNode(ends_0_1, 0);
				// Only the taken branch is gated on 257 and tagged choice 1; the skipped copy is
				// already set aside and unaffected.
				if (CheckLAToken(ends, new int[]{ 257 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 257);
					Expect(ends, 258);
				}
				// Unions the skipped branch back, so the result holds both the advanced and the
				// untouched positions.
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Same body as Opt45: an optional 257 258 pair whose skipped copy is kept unfiltered.
		/// </summary>
		protected void Opt46(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				AddWayNode(ends_0_1, 0);
				if (CheckLAToken(ends, new int[]{ 257 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 257);
					Expect(ends, 258);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Same body as Opt45 and Opt46; a change to one of them does not reach the others.
		/// </summary>
		protected void Opt47(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				AddWayNode(ends_0_1, 0);
				if (CheckLAToken(ends, new int[]{257}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 257);
					Expect(ends, 258);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional prefix of the form [[identifier] 306] identifier 306, with the inner optional
		/// part read by Opt49. The skipped copy survives only where an identifier can come next.
		/// </summary>
		protected void Opt48(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				// This is the set Alt36 checks before identifierWayCalc, so a skipped position is
				// kept only if an identifier could start at it.
				if (CheckLAToken(ends_0_1, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
					AddWayNode(ends_0_1, 0);
				// The entry set is that same set plus 306, because Opt49 can begin with a bare 306
				// through the empty branch of Alt36.
				if (CheckLAToken(ends, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
				{
					AddWayNode(ends, 1);
					// Order matters: Opt49 reads the outer part first, then the identifier and 306
					// below finish the prefix. Example with tokens a 306 b 306 c and a position at
					// a: Opt49 taken gives a position at c, Opt49 skipped gives one at b, and the
					// skip copy of Opt48 keeps the one at a.
					Opt49(ends);
					identifierWayCalc(ends);
					Expect(ends, 306);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional part of the form [identifier] 306. The identifier choice comes from Alt36,
		/// whose second branch lets a bare 306 through.
		/// </summary>
		protected void Opt49(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				// The skipped copy is kept only where an identifier can start, since Opt48 calls
				// identifierWayCalc right after this rule.
				if (CheckLAToken(ends_0_1, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
					AddWayNode(ends_0_1, 0);
				if (CheckLAToken(ends, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
				{
					AddWayNode(ends, 1);
					Alt36(ends);
					// Both Alt36 branches end here, so every taken path has to meet 306 next.
					Expect(ends, 306);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Chooses between an identifier (choice 0) and nothing (choice 1, taken only when 306 is
		/// next). Each branch restarts from the positions saved in ends_0_1 and adds its results to
		/// ends_0_2. A start position that passes both lookahead tests is kept by both branches,
		/// and the union is what goes back to ends.
		/// </summary>
		protected void Alt36(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				// Move empties ends, so each branch can reload it from this saved start.
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						ends_0_2.AddFrom(ends);
					}
					// Restores the start, since the first branch's check and identifierWayCalc
					// changed ends.
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{306}))
					{
						// The empty branch reads nothing; it only tags the position and keeps it
						// for the caller's Expect(ends, 306).
						AddWayNode(ends, 1);
						ends_0_2.AddFrom(ends);
					}
					// Moves the union back; a position that matched neither branch is not in
					// ends_0_2 and is dropped.
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Two forms of CASE body. Choice 0 reads an expression, then 238 expression 213
		/// expression, with further pairs in Iter14. Choice 1 starts straight at 238, reads the
		/// condition with expressionLogicalWayCalc before 213, and takes further pairs in Iter15.
		/// </summary>
		protected void Alt37(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					// This is the set checked before expressionWayCalc; it does not contain 238,
					// so a position facing 238 can only take choice 1.
					if (CheckLAToken(ends, new int[]{346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Expect(ends, 238);
						expressionWayCalc(ends);
						Expect(ends, 213);
						expressionWayCalc(ends);
						// Iter14 reads the remaining 238 ... 213 ... pairs and also keeps
						// positions that already face 289 or 84.
						Iter14(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{238}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 238);
						// Unlike choice 0, the part after 238 here goes through
						// expressionLogicalWayCalc.
						expressionLogicalWayCalc(ends);
						Expect(ends, 213);
						expressionWayCalc(ends);
						Iter15(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Zero or more further 238 expression 213 expression pairs for choice 0 of Alt37. ends_0_1
		/// collects the exit positions: start positions that face 289 or 84, plus the positions
		/// reached after each pass, tagged choice 0.
		/// </summary>
		protected void Iter14(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				// Zero passes: a start position can leave without a pair only when it faces 289 or
				// 84, the two tokens Opt50 reads or skips on.
				if (CheckLAToken(ends_0_1, new int[]{289, 84}))
					AddWayNode(ends_0_1, 0);
				// The loop ends only when ends is empty, so it relies on the lookahead check and
				// the calls in the body removing positions that cannot go on; otherwise it would
				// not stop.
				do
				{
					if (CheckLAToken(ends, new int[]{238}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 238);
						expressionWayCalc(ends);
						Expect(ends, 213);
						expressionWayCalc(ends);
						// Each finished pass is both an exit candidate and the start of the next
						// pass. Example: a start on 238 with two pairs before 84 is not an exit
						// itself, but the positions after pass one and after pass two both are;
						// pass three fails the 238 check.
						ListAddWithWayNode(ends_0_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				// Replaces ends with the collected exits; the loop has already emptied ends.
				ends.MoveFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Same loop as Iter14, but the part after 238 goes through expressionLogicalWayCalc,
		/// matching choice 1 of Alt37.
		/// </summary>
		protected void Iter15(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{289, 84}))
					AddWayNode(ends_0_1, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{238}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 238);
						expressionLogicalWayCalc(ends);
						Expect(ends, 213);
						expressionWayCalc(ends);
						ListAddWithWayNode(ends_0_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional 84 expression part. The skipped copy survives only when 289 is next, so a
		/// position facing 84 is advanced past the expression, and one facing 289 stays as it is.
		/// </summary>
		protected void Opt50(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{289}))
					AddWayNode(ends_0_1, 0);
				if (CheckLAToken(ends, new int[]{84}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 84);
					expressionWayCalc(ends);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional single token 77 in front of an expression. A skipped position survives only
		/// where the next token is in the same set Alt37 checks before expressionWayCalc.
		/// </summary>
		protected void Opt51(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
					AddWayNode(ends_0_1, 0);
				// Only a position facing 77 is advanced, and only by that one token.
				if (CheckLAToken(ends, new int[]{77}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 77);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Zero or more 256 expression repeats. Exits are the start positions facing 194, 258 or
		/// 165, which are the tokens Opt52 and Opt53 take or skip on, plus every position after a
		/// pass.
		/// </summary>
		protected void Iter16(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{194, 258, 165}))
					AddWayNode(ends_0_1, 0);
				// As in Iter14, the loop stops only once ends has emptied.
				do
				{
					if (CheckLAToken(ends, new int[]{256}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 256);
						expressionWayCalc(ends);
						ListAddWithWayNode(ends_0_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional sort clause read by orderByClauseWayCalc when 165 is next. A skipped position
		/// must face 194 or 258, the tokens Opt53 reads or skips on.
		/// </summary>
		protected void Opt52(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{194, 258}))
					AddWayNode(ends_0_1, 0);
				if (CheckLAToken(ends, new int[]{165}))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional 194 followed by a string literal; the skipped copy survives only when 258 is
		/// next.
		/// </summary>
		protected void Opt53(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{258}))
					AddWayNode(ends_0_1, 0);
				if (CheckLAToken(ends, new int[]{194}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 194);
					stringLiteralWayCalc(ends);
				}
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// One token, either 229 (choice 0) or 256 (choice 1); a position facing neither ends in
		/// neither branch and is dropped.
		/// </summary>
		protected void Alt38(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{229}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 229);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{256}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 256);
						ends_0_2.AddFrom(ends);
					}
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Reads exactly one token out of twenty, each as its own choice numbered 0 to 19 in the
		/// order listed, so the tag on a path shows which token was read. A new token needs a new
		/// branch with the next free number; renumbering would change the tags that paths carry.
		/// </summary>
		protected void Alt39(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{280}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 280);
						ends_0_2.AddFrom(ends);
					}
					// Each branch starts again from the saved positions; without this reset a
					// later branch would test positions already moved by an earlier one.
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{281}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 281);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{282}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 282);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{283}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 283);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{284}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 284);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{285}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 285);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{286}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 286);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{287}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 287);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{288}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 288);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{191}))
					{
						AddWayNode(ends, 9);
						Expect(ends, 191);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{151}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 151);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{152}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 152);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{105}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 105);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{107}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 107);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{106}))
					{
						AddWayNode(ends, 14);
						Expect(ends, 106);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{65}))
					{
						AddWayNode(ends, 15);
						Expect(ends, 65);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{67}))
					{
						AddWayNode(ends, 16);
						Expect(ends, 67);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{66}))
					{
						AddWayNode(ends, 17);
						Expect(ends, 66);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{64}))
					{
						AddWayNode(ends, 18);
						Expect(ends, 64);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{245}))
					{
						AddWayNode(ends, 19);
						Expect(ends, 245);
						ends_0_2.AddFrom(ends);
					}
					// Positions that matched none of the twenty tokens are left out of the result.
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Zero or more identifier 306 groups. A start position can exit without a pass only where
		/// an identifier can come next, and each position reached after a pass, just past 306, also
		/// joins the exits.
		/// </summary>
		protected void Iter17(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
					AddWayNode(ends_0_1, 0);
				do
				{
					// The body's set is the same as the exit set, so a start position facing an
					// identifier is both kept as an exit and tried for another group.
					if (CheckLAToken(ends, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
					{
						AddWayNode(ends, 1);
						identifierWayCalc(ends);
						Expect(ends, 306);
						ListAddWithWayNode(ends_0_1, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// A column type is either user-defined through SQLTypeUserWayCalc (choice 0) or built in
		/// through Alt41 (choice 1). The two lookahead sets share 248, 249, 250, 252, 253, 254 and
		/// 288. A position facing one of these runs both branches, and both results are kept.
		/// </summary>
		protected void Alt40(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
					{
						AddWayNode(ends, 0);
						SQLTypeUserWayCalc(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{253, 93, 147, 301, 248, 38, 250, 293, 304, 252, 148, 297, 68, 143, 47, 234, 214, 294, 37, 197, 149, 215, 291, 302, 303, 299, 122, 249, 254, 300, 298, 39, 116, 288, 80, 195, 46, 295, 69, 296, 235, 216, 290, 292, 142, 159 }))
					{
						AddWayNode(ends, 1);
						Alt41(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Built-in types in four groups: single tokens through Alt42, Alt43 with the optional
		/// Opt56, Alt45 with the optional Opt58, and Alt46 followed by 257, a string literal,
		/// further items from Iter18, and 258. The four entry sets do not overlap, so each position
		/// enters at most one group.
		/// </summary>
		protected void Alt41(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{143, 293, 298, 295, 290, 291, 149, 296, 253, 294, 299, 249, 142, 147, 214, 297, 216, 300, 292 }))
					{
						AddWayNode(ends, 0);
						Alt42(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{122, 252, 38, 234, 47, 301, 215, 46, 116, 303, 302, 288, 235, 248, 148, 197, 254, 37, 39 }))
					{
						AddWayNode(ends, 1);
						Alt43(ends);
						// Opt56 runs only on positions that came out of Alt43, so its optional
						// part can follow any of Alt43's choices.
						Opt56(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{80, 68, 304, 93, 69, 159 }))
					{
						AddWayNode(ends, 2);
						Alt45(ends);
						// Opt58 likewise follows whichever Alt45 choice was read.
						Opt58(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{250, 195 }))
					{
						AddWayNode(ends, 3);
						Alt46(ends);
						// After Alt46, this group's order is fixed: 257, one string literal, then
						// any further items that Iter18 reads, then 258.
						Expect(ends, 257);
						stringLiteralWayCalc(ends);
						Iter18(ends);
						Expect(ends, 258);
						ends_0_2.AddFrom(ends);
					}
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Nineteen single-token types, choices 0 to 18 in the order listed; the tokens are the
		/// same as the set Alt41 checks before calling this rule.
		/// </summary>
		protected void Alt42(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{290}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 290);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{291}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 291);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{249}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 249);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{292}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 292);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{253}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 253);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{214}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 214);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{216}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 216);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{147}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 147);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{149}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 149);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{142}))
					{
						AddWayNode(ends, 9);
						Expect(ends, 142);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{143}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 143);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{293}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 293);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{294}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 294);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{295}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 295);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{296}))
					{
						AddWayNode(ends, 14);
						Expect(ends, 296);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{297}))
					{
						AddWayNode(ends, 15);
						Expect(ends, 297);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{298}))
					{
						AddWayNode(ends, 16);
						Expect(ends, 298);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{299}))
					{
						AddWayNode(ends, 17);
						Expect(ends, 299);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{300}))
					{
						AddWayNode(ends, 18);
						Expect(ends, 300);
						ends_0_2.AddFrom(ends);
					}
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Seventeen choices: sixteen single tokens, and choice 12, which reads Opt54, Alt44 and
		/// Opt55 when 46, 303 or 47 is next.
		/// </summary>
		protected void Alt43(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.MoveFrom(ends);
				WayPointList ends_0_2;
				ends_0_2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{248}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 248);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{215}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 215);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 197);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{148}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 148);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{116}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 116);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{122}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 122);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{37}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 37);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{254}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 254);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{288}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 288);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{301}))
					{
						AddWayNode(ends, 9);
						Expect(ends, 301);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{302}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 302);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{235}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 235);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					// Opt54 may read a leading 303, so this branch opens on 303 as well as on 46
					// and 47, the tokens Opt54 keeps when it skips.
					if (CheckLAToken(ends, new int[]{46, 303, 47}))
					{
						AddWayNode(ends, 12);
						Opt54(ends);
						Alt44(ends);
						Opt55(ends);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{38}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 38);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{234}))
					{
						AddWayNode(ends, 14);
						Expect(ends, 234);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{39}))
					{
						AddWayNode(ends, 15);
						Expect(ends, 39);
						ends_0_2.AddFrom(ends);
					}
					ends.CopyFrom(ends_0_1);
					if (CheckLAToken(ends, new int[]{252}))
					{
						AddWayNode(ends, 16);
						Expect(ends, 252);
						ends_0_2.AddFrom(ends);
					}
					// Union of all choices; a position whose token is in none of the seventeen
					// checks is dropped.
					ends.MoveFrom(ends_0_2);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_0_2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}

		/// <summary>
		/// Optional leading 303. A skipped position survives only when 46 or 47 is next, which is
		/// what Alt44 is entered on in Alt43. Example: a position facing 303 comes back just past
		/// it, one facing 46 comes back unchanged, and one facing anything else is dropped.
		/// </summary>
		protected void Opt54(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList ends_0_1;
			ends_0_1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0_1.CopyFrom(ends);
				if (CheckLAToken(ends_0_1, new int[]{46, 47}))
					AddWayNode(ends_0_1, 0);
				// Only the taken branch reads 303; the result after it is not checked here, and
				// Alt44 tests what follows.
				if (CheckLAToken(ends, new int[]{303}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 303);
				}
				// Merges the skipped positions with those moved past 303, so Alt44 sees both.
				ends.AddFrom(ends_0_1);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0_1);
			}
		}
	}
}
