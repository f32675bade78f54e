/*
 * Extends sets of partial parse paths, held in WayPointList objects, through one group of
 * PostgreSQLParser grammar rules: nested optional chains that end in token 76, two function-call
 * forms, and the choices among extract, length, datetime-field and time-zone forms. Each method
 * takes the current ends, returns at once when it is empty, and leaves in the same list the
 * waypoints that get past its rule, so callers chain rules by passing one list through in
 * sequence. Opt methods keep a skip branch in a pooled side list and merge it back after the taken
 * branch. Alt methods restore ends from a saved copy before each alternative and collect every
 * branch that succeeds, and Iter methods loop until no waypoint can go on. Each branch taken is
 * recorded with AddWayNode under its branch index, and every scratch list is borrowed from
 * Helpers.WayPointListCache and returned to it.
 */
using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.QueryBuilder
{
    partial class PostgreSQLParser : BaseParser {
	/// <summary>
	/// Optional rule whose taken branch runs Opt44, then Alt61, then expects token 76. Because
	/// Opt44 and Opt45 nest the same shape, up to three such segments can be matched, each made of
	/// an optional identifier followed by 76.
	/// </summary>
	protected void Opt43(WayPointList ends) {
		// An empty list means no path reached this rule, so nothing is extended and no pooled list
		// is borrowed.
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			// set is a copy, not a move, because ends is still needed as input to the taken branch
			// below. Branch 0 in set is the skip path, and branch 1 in ends is the taken path.
			set.CopyFrom(ends);
			// This skip test uses the same token list as the entry test below, except that it
			// leaves out 76.
			if (CheckLAToken(set, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) AddWayNode(set, 0);
			if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
				AddWayNode(ends, 1);
				// Each nested call works on ends in place, so its order here matches the order of
				// the rule's parts.
				Opt44(ends);
				Alt61(ends);
				Expect(ends, 76);
			}
			// Merges the skip branch back in, so later rules see ends that either took or skipped
			// this part.
			ends.AddFrom(set);
		} finally {
			// This runs in finally so the borrowed list goes back to the cache even when a nested
			// call throws.
			Helpers.WayPointListCache.Put(set);
		}
	}

	/// <summary>
	/// Same shape as Opt43, one level deeper: Opt45, then Alt60, then token 76.
	/// </summary>
	protected void Opt44(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			set.CopyFrom(ends);
			// Unlike Opt43, the skip test here includes 76, so a waypoint that looks at 76 passes
			// both this test and the entry test and is carried down both branches.
			if (CheckLAToken(set, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) AddWayNode(set, 0);
			if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
				AddWayNode(ends, 1);
				Opt45(ends);
				Alt60(ends);
				Expect(ends, 76);
			}
			ends.AddFrom(set);
		} finally {
			Helpers.WayPointListCache.Put(set);
		}
	}

	/// <summary>
	/// Innermost level of the chain: Alt59, then token 76, with no further optional level inside.
	/// </summary>
	protected void Opt45(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			set.CopyFrom(ends);
			if (CheckLAToken(set, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) AddWayNode(set, 0);
			if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
				AddWayNode(ends, 1);
				// The identifier inside Alt59 is optional: its branch 1 consumes nothing, so the
				// Expect that follows accepts a bare 76.
				Alt59(ends);
				Expect(ends, 76);
			}
			ends.AddFrom(set);
		} finally {
			Helpers.WayPointListCache.Put(set);
		}
	}

	/// <summary>
	/// Choice between an identifier (branch 0) and an empty branch (branch 1) that is taken only
	/// when the lookahead is 76. The two token lists do not overlap, so a given waypoint goes down
	/// at most one of them.
	/// </summary>
	protected void Alt59(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			// The input is parked in set1 so that each alternative can start from the same
			// waypoints, and set2 gathers the results of every branch.
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				// Restores the input before this alternative runs. Without it, a branch would
				// start from the ends left by the branch before it.
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
					AddWayNode(ends, 0);
					identifierWayCalc(ends);
					set2.AddFrom(ends);
				}

				// Branch 1 adds a way node but consumes nothing, so ends passes through unchanged
				// apart from that record.
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {76})) {
					AddWayNode(ends, 1);
					set2.AddFrom(ends);
				}
				// Hands the combined results back to the caller. Waypoints that matched no
				// alternative are dropped.
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Same alternatives as Alt59 (an identifier, or nothing when the lookahead is 76); this copy
	/// is used by Opt44.
	/// </summary>
	protected void Alt60(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
					AddWayNode(ends, 0);
					identifierWayCalc(ends);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {76})) {
					AddWayNode(ends, 1);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Same alternatives as Alt59; this copy is used by Opt43.
	/// </summary>
	protected void Alt61(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
					AddWayNode(ends, 0);
					identifierWayCalc(ends);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {76})) {
					AddWayNode(ends, 1);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Two call forms: branch 0 starts with one of tokens 15 to 18, and branch 1 starts with token
	/// 19. Both wrap their arguments between tokens 32 and 33.
	/// </summary>
	protected void Alt62(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				// The list holds exactly the four tokens that Alt63 tells apart, so any waypoint
				// admitted here matches one of Alt63's branches.
				if (CheckLAToken(ends, new[] {16, 17, 18, 15})) {
					AddWayNode(ends, 0);
					// After the leading token come 32, an optional prefix from Alt64, an
					// expression, and 33.
					Alt63(ends);
					Expect(ends, 32);
					Alt64(ends);
					expressionWayCalc(ends);
					Expect(ends, 33);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				// Branch 1 puts the choice between token 39 and an expression (Alt65) inside the
				// delimiters.
				if (CheckLAToken(ends, new[] {19})) {
					AddWayNode(ends, 1);
					Expect(ends, 19);
					Expect(ends, 32);
					Alt65(ends);
					Expect(ends, 33);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Records which of tokens 15, 17, 16 or 18 led, as branch indices 0, 1, 2 and 3 in that order,
	/// and consumes it.
	/// </summary>
	protected void Alt63(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {15})) {
					AddWayNode(ends, 0);
					Expect(ends, 15);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {17})) {
					AddWayNode(ends, 1);
					Expect(ends, 17);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {16})) {
					AddWayNode(ends, 2);
					Expect(ends, 16);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {18})) {
					AddWayNode(ends, 3);
					Expect(ends, 18);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Optional prefix of token 31 or 37 before an expression. Branch 0 takes no token and stands
	/// for leaving the prefix out.
	/// </summary>
	protected void Alt64(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				// Branch 0 is admitted when the lookahead is in this long list, which excludes 31
				// and 37. A waypoint whose lookahead is 31 or 37 therefore takes only the branch
				// that consumes it.
				if (CheckLAToken(ends, new[] {8, 184, 2, 180, 199, 33, 159, 167, 147, 174, 181, 154, 67, 179, 66, 161, 156, 76, 52, 56, 18, 59, 80, 202, 77, 195, 171, 162, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 51, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 60, 190, 172, 62, 185, 69, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 192, 63, 173, 78, 7, 61, 157, 53, 14, 201, 16, 160, 75, 39, 83, 175, 54, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82})) {
					AddWayNode(ends, 0);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				// Branch 1 consumes 31, and branch 2 consumes 37.
				if (CheckLAToken(ends, new[] {31})) {
					AddWayNode(ends, 1);
					Expect(ends, 31);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {37})) {
					AddWayNode(ends, 2);
					Expect(ends, 37);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Argument of the token-19 form: either token 39 alone (branch 0), or an optional 31 or 37
	/// prefix followed by an expression (branch 1).
	/// </summary>
	protected void Alt65(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				// The branch 1 list below also contains 39, so a waypoint looking at 39 is tried
				// both as the bare token and as the start of an expression, and set2 keeps both
				// results.
				if (CheckLAToken(ends, new[] {39})) {
					AddWayNode(ends, 0);
					Expect(ends, 39);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				// Unlike Alt64's first list, this one also contains 31 and 37, because here those
				// tokens start branch 1 through the Alt66 prefix.
				if (CheckLAToken(ends, new[] {8, 184, 2, 180, 199, 33, 159, 167, 147, 174, 181, 31, 154, 67, 179, 66, 37, 161, 156, 76, 52, 56, 18, 59, 80, 202, 77, 195, 171, 162, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 51, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 60, 190, 172, 62, 185, 69, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 192, 63, 173, 78, 7, 61, 157, 53, 14, 201, 16, 160, 75, 39, 83, 175, 54, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82})) {
					AddWayNode(ends, 1);
					Alt66(ends);
					expressionWayCalc(ends);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Identical to Alt64; this copy serves as the prefix inside Alt65.
	/// </summary>
	protected void Alt66(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {8, 184, 2, 180, 199, 33, 159, 167, 147, 174, 181, 154, 67, 179, 66, 161, 156, 76, 52, 56, 18, 59, 80, 202, 77, 195, 171, 162, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 51, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 60, 190, 172, 62, 185, 69, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 192, 63, 173, 78, 7, 61, 157, 53, 14, 201, 16, 160, 75, 39, 83, 175, 54, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82})) {
					AddWayNode(ends, 0);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {31})) {
					AddWayNode(ends, 1);
					Expect(ends, 31);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {37})) {
					AddWayNode(ends, 2);
					Expect(ends, 37);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Optional expression: branch 0 skips it when the lookahead is 148, and branch 1 parses it.
	/// </summary>
	protected void Opt46(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			set.CopyFrom(ends);
			if (CheckLAToken(set, new[] {148})) AddWayNode(set, 0);
			// Token 148 appears in this entry list as well as in the skip test, so a waypoint
			// looking at 148 is carried down both branches.
			if (CheckLAToken(ends, new[] {8, 184, 2, 180, 199, 159, 167, 147, 174, 181, 154, 67, 179, 66, 161, 156, 76, 52, 56, 18, 59, 80, 202, 77, 195, 171, 162, 148, 169, 84, 6, 32, 189, 146, 193, 186, 191, 15, 81, 9, 166, 4, 11, 200, 51, 13, 170, 152, 79, 168, 183, 19, 3, 176, 197, 155, 60, 190, 172, 62, 185, 69, 165, 164, 55, 65, 188, 187, 177, 17, 163, 68, 1, 178, 73, 192, 63, 173, 78, 7, 61, 157, 53, 14, 201, 16, 160, 75, 39, 83, 175, 54, 182, 194, 158, 196, 10, 198, 5, 12, 153, 82})) {
				AddWayNode(ends, 1);
				expressionWayCalc(ends);
			}
			ends.AddFrom(set);
		} finally {
			Helpers.WayPointListCache.Put(set);
		}
	}

	/// <summary>
	/// Repeats a part made of 148, expression, 149, expression. Paths that leave the loop are
	/// collected in set under branch 0, and paths that run the body are recorded under branch 1.
	/// </summary>
	protected void Iter25(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			set.CopyFrom(ends);
			// The exit test lets a path leave before any round when it is looking at 150 or 151,
			// the same two tokens that Opt47 tests.
			if (CheckLAToken(set, new[] {150, 151})) AddWayNode(set, 0);
			// The loop ends only when ends is empty, so it relies on CheckLAToken and the calls in
			// the body to drop every waypoint that cannot start another round.
			do {
				if (CheckLAToken(ends, new[] {148})) {
					AddWayNode(ends, 1);
					Expect(ends, 148);
					expressionWayCalc(ends);
					Expect(ends, 149);
					expressionWayCalc(ends);
					// After each completed round, the surviving ends are added to set as loop
					// exits with branch index 0, the same index used by the exit test above.
					ListAddWithWayNode(set, ends, 0);
				}
			} while (ends.Count != 0);
			// set now holds every exit point gathered across all rounds. It replaces ends, which
			// is empty once the loop has finished.
			ends.MoveFrom(set);
		} finally {
			Helpers.WayPointListCache.Put(set);
		}
	}

	/// <summary>
	/// Optional part made of 150 and an expression: branch 0 skips it when the lookahead is 151,
	/// and branch 1 consumes 150 and parses the expression.
	/// </summary>
	protected void Opt47(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			set.CopyFrom(ends);
			if (CheckLAToken(set, new[] {151})) AddWayNode(set, 0);
			if (CheckLAToken(ends, new[] {150})) {
				AddWayNode(ends, 1);
				Expect(ends, 150);
				expressionWayCalc(ends);
			}
			ends.AddFrom(set);
		} finally {
			Helpers.WayPointListCache.Put(set);
		}
	}

	/// <summary>
	/// Chooses between an extract expression (started by 84) and a length expression (started by
	/// one of 80 to 83).
	/// </summary>
	protected void Alt67(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {84})) {
					AddWayNode(ends, 0);
					extractExpressionWayCalc(ends);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {81, 82, 80, 83})) {
					AddWayNode(ends, 1);
					lengthExpressionWayCalc(ends);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Picks one of tokens 80, 81, 82 or 83 as branch 0, 1, 2 or 3.
	/// </summary>
	protected void Alt68(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {80})) {
					AddWayNode(ends, 0);
					Expect(ends, 80);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {81})) {
					AddWayNode(ends, 1);
					Expect(ends, 81);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {82})) {
					AddWayNode(ends, 2);
					Expect(ends, 82);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {83})) {
					AddWayNode(ends, 3);
					Expect(ends, 83);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Datetime field (tokens 87 to 92) or time-zone field (85 or 86). The two lists are disjoint,
	/// so each waypoint takes at most one branch.
	/// </summary>
	protected void Alt69(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {89, 91, 87, 88, 90, 92})) {
					AddWayNode(ends, 0);
					datetimeFieldWayCalc(ends);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {86, 85})) {
					AddWayNode(ends, 1);
					timeZoneFieldWayCalc(ends);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Same field set as datetimeFieldWayCalc's branch in Alt69, but with 87 split out into its own
	/// branch 1 and the rest handled by nonSecondDatetimeFieldWayCalc.
	/// </summary>
	protected void Alt70(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {89, 91, 88, 90, 92})) {
					AddWayNode(ends, 0);
					nonSecondDatetimeFieldWayCalc(ends);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {87})) {
					AddWayNode(ends, 1);
					Expect(ends, 87);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Picks token 85 as branch 0 or token 86 as branch 1.
	/// </summary>
	protected void Alt71(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {85})) {
					AddWayNode(ends, 0);
					Expect(ends, 85);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {86})) {
					AddWayNode(ends, 1);
					Expect(ends, 86);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Picks one of tokens 88 to 92, numbered as branches 0 to 4 in ascending order.
	/// </summary>
	protected void Alt72(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set1 = Helpers.WayPointListCache.Get();
		try {
			set1.MoveFrom(ends);
			WayPointList set2 = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {88})) {
					AddWayNode(ends, 0);
					Expect(ends, 88);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {89})) {
					AddWayNode(ends, 1);
					Expect(ends, 89);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {90})) {
					AddWayNode(ends, 2);
					Expect(ends, 90);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {91})) {
					AddWayNode(ends, 3);
					Expect(ends, 91);
					set2.AddFrom(ends);
				}

				ends.CopyFrom(set1);
				if (CheckLAToken(ends, new[] {92})) {
					AddWayNode(ends, 4);
					Expect(ends, 92);
					set2.AddFrom(ends);
				}
				ends.MoveFrom(set2);
			} finally {
				Helpers.WayPointListCache.Put(set2);
			}
		} finally {
			Helpers.WayPointListCache.Put(set1);
		}
	}

	/// <summary>
	/// Repeats an identifier followed by 76 for zero or more rounds, as in Iter25, with exits
	/// collected in set.
	/// </summary>
	protected void Iter26(WayPointList ends) {
		if (ends.Count == 0) return;
		WayPointList set = Helpers.WayPointListCache.Get();
		try {
			set.CopyFrom(ends);
			// This exit test uses the same list as the body test, so every waypoint that starts a
			// round is also kept as an exit at that point. After k completed rounds, set can hold
			// the ends from before round 1 and after each of the k rounds.
			if (CheckLAToken(set, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) AddWayNode(set, 0);
			do {
				if (CheckLAToken(ends, new[] {153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1})) {
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 76);
					// Only paths that consumed both the identifier and 76 are added as new exit
					// points. A path that failed partway is not added.
					ListAddWithWayNode(set, ends, 0);
				}
			} while (ends.Count != 0);
			// The loop ends only once ends is empty, so the caller receives just the exits
			// gathered in set.
			ends.MoveFrom(set);
		} finally {
			Helpers.WayPointListCache.Put(set);
		}
	}
}

}
