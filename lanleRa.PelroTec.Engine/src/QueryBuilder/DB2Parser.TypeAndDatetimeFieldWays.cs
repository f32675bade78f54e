/*
 * Decides which grammar branches can continue from a set of candidate parse positions, with one
 * method per alternative or optional grammar rule. Each method receives a WayPointList of
 * positions, and when it returns, that same list holds every position reachable after the rule.
 * Alternative methods run every branch whose lookahead matches, each from a saved copy of the
 * input, and merge the results, so overlapping branches are all kept rather than the first match
 * winning. Optional methods merge a skipped reading with a present reading. Working lists come
 * from WayPointListCache and are returned in finally blocks, so the pool is refilled even when a
 * nested rule throws.
 */

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
		/// <summary>
		/// Tries two branches: branch 0 leads into SQLTypeUserWayCalc behind a large lookahead set,
		/// and branch 1's set equals the union of Alt48's branch sets. Every branch-1 token except
		/// 538 also appears in the large set. So input starting with, for example, 131 or 70 leaves
		/// positions from both branches in the result, and only 538 selects branch 1 alone.
		/// </summary>
		protected void Alt47(WayPointList ends)
		{
			// An empty list means no position survived the earlier rules, so the method returns at
			// once, leaves the list empty and skips the pool round trip.
			if (ends.Count == 0) {
				return;
			}
			// name keeps the untouched input positions for the whole method, and every branch
			// restarts from it.
			var name = WayPointListCache.Get();
			try	{
			// The caller's list is then reused as scratch space for each branch, so its incoming
			// content has to be saved in name first.
			name.MoveFrom(ends);
			// alts collects the positions produced by each accepted branch. It is kept apart from
			// ends because ends is reset before every branch.
			var alts = WayPointListCache.Get();
			try	{
				// The input is restored because a branch's AddWayNode and Expect calls change
				// ends, and each branch must start from the same positions.
				ends.CopyFrom(name);
				// A new array is allocated for this set on every call; its token numbers are in no
				// sorted order, so a new one can be appended anywhere.
				if (this.CheckLAToken(ends, new int[] { 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274 })) {
					// The index passed to AddWayNode is the branch's position in the rule (0 here,
					// 1 for the next branch), so reordering branches changes the recorded paths.
					AddWayNode(ends, 0);
					SQLTypeUserWayCalc(ends);
					// AddFrom appends, so positions from earlier branches stay in alts.
					alts.AddFrom(ends);
				}
				// Reset again so that branch 1 sees the original positions, not the ones branch 0
				// left behind.
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 131, 370, 440, 464, 433, 71, 446, 538, 503, 458, 460, 432, 371, 70 })) {
					AddWayNode(ends, 1);
					Alt48(ends);
					alts.AddFrom(ends);
				}
				// The combined results go back into the caller's list. If no branch was accepted,
				// alts is empty and so is ends.
				ends.MoveFrom(alts);
			} finally {
				// Returned in finally so that an exception from a nested rule does not keep the
				// list out of the pool.
				WayPointListCache.Put(alts);
			}
			} finally {
				// The outer finally returns name even when getting alts or running a branch fails;
				// the nesting matches the order of the Get calls.
				WayPointListCache.Put(name);
			}
		}
		
		// Rule: <Alt48>
		protected void Alt48(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// Branch 0 needs token 131 followed by 289, and each is checked by its own Expect.
				if (this.CheckLAToken(ends, new int[] { 131 })) {
					AddWayNode(ends, 0);
					Expect(ends, 131);
					Expect(ends, 289);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				// Branch 1 runs Alt49 and then Opt61 for an optional trailing group. Its guard set
				// equals the union of Alt49's branch sets.
				if (this.CheckLAToken(ends, new int[] { 503, 71, 70, 460, 538, 440, 458 })) {
					AddWayNode(ends, 1);
					Alt49(ends);
					Opt61(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				// The guard matches the three single-token branches of Alt51, and Opt62 then
				// allows an optional group after that token.
				if (this.CheckLAToken(ends, new int[] { 432, 433, 464 })) {
					AddWayNode(ends, 2);
					Alt51(ends);
					Opt62(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				// Alt52 consumes 370 or 371, then Opt64 and Opt65 run in that order. The input may
				// carry either group, both or neither; for example, 370 517 1 518 399 370 539
				// passes through both.
				if (this.CheckLAToken(ends, new int[] { 371, 370 })) {
					AddWayNode(ends, 3);
					Alt52(ends);
					Opt64(ends);
					Opt65(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				// Branch 4 consumes 446 itself before calling Alt53, so Alt53 checks its lookahead
				// against the token after 446.
				if (this.CheckLAToken(ends, new int[] { 446 })) {
					AddWayNode(ends, 4);
					Expect(ends, 446);
					Alt53(ends);
					alts.AddFrom(ends);
				}
				// Unlike Alt51's branches, these guards do not overlap, so each input position
				// reaches at most one branch here.
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Alt49>
		protected void Alt49(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// The guard includes 458 as well as 70 and 71 because Opt57 may consume 458 before
				// Alt50. For example, 458 70 takes Opt57's present branch and then Alt50 branch 0,
				// while a plain 71 skips Opt57 and takes Alt50 branch 1.
				if (this.CheckLAToken(ends, new int[] { 71, 70, 458 })) {
					AddWayNode(ends, 0);
					Opt57(ends);
					Alt50(ends);
					// Opt58 lets an optional 504 follow the 70 or 71.
					Opt58(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 503 })) {
					AddWayNode(ends, 1);
					Expect(ends, 503);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 460 })) {
					AddWayNode(ends, 2);
					Expect(ends, 460);
					// Opt59 allows the same optional 504 after 460.
					Opt59(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 538 })) {
					AddWayNode(ends, 3);
					Expect(ends, 538);
					// Opt60 allows the same optional 504 after 538.
					Opt60(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 440 })) {
					AddWayNode(ends, 4);
					Expect(ends, 440);
					alts.AddFrom(ends);
				}
				// Positions from all accepted branches replace the input in the caller's list.
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt57>
		protected void Opt57(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			// opt carries the skipped reading while ends becomes the present reading, and the two
			// are merged at the end.
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			// Skipping is recorded only when 70 or 71 is next, which are the tokens Alt50 needs
			// right after this rule. With 458 next, only the present branch is taken.
			if (this.CheckLAToken(opt, new int[] { 71, 70 })) {
				AddWayNode(opt, 0);
			}
			// The present branch is taken only when 458 is next, and it consumes that token.
			if (this.CheckLAToken(ends, new int[] { 458 })) {
				AddWayNode(ends, 1);
				Expect(ends, 458);
			}
			// Merging leaves ends holding positions from both readings.
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt50>
		protected void Alt50(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 70 })) {
					AddWayNode(ends, 0);
					Expect(ends, 70);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 71 })) {
					AddWayNode(ends, 1);
					Expect(ends, 71);
					alts.AddFrom(ends);
				}
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt58>
		protected void Opt58(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			// Unlike Opt57, the skip is recorded as way node 0 whatever the next token is; only
			// the present branch depends on lookahead.
			AddWayNode(opt, 0);
			// The present branch needs 504 next and consumes it.
			if (this.CheckLAToken(ends, new int[] { 504 })) {
				AddWayNode(ends, 1);
				Expect(ends, 504);
			}
			// The merge means a 504 that is present still leaves the skipped reading among the
			// candidates.
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt59>
		protected void Opt59(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			// This has the same shape as Opt58: an optional 504, with the skip always recorded.
			if (this.CheckLAToken(ends, new int[] { 504 })) {
				AddWayNode(ends, 1);
				Expect(ends, 504);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt60>
		protected void Opt60(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			if (this.CheckLAToken(ends, new int[] { 504 })) {
				AddWayNode(ends, 1);
				Expect(ends, 504);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt61>
		protected void Opt61(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			// The present branch consumes three tokens in a fixed order, 517, 1 and 518, and the
			// whole group is recorded as branch 1.
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt51>
		protected void Alt51(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// The three guards are disjoint, so at most one branch adds positions for a given
				// next token.
				if (this.CheckLAToken(ends, new int[] { 433 })) {
					AddWayNode(ends, 0);
					Expect(ends, 433);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 432 })) {
					AddWayNode(ends, 1);
					Expect(ends, 432);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 464 })) {
					AddWayNode(ends, 2);
					Expect(ends, 464);
					alts.AddFrom(ends);
				}
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt62>
		protected void Opt62(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				// Opt63 sits between 1 and 518, so the group can be 517 1 518 or 517 1 9 1 518.
				Opt63(ends);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt63>
		protected void Opt63(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			// Skipping is recorded only when 518 is next, which is the token Opt62 expects right
			// after this rule.
			if (this.CheckLAToken(opt, new int[] { 518 })) {
				AddWayNode(opt, 0);
			}
			// The present branch consumes 9 and then 1.
			if (this.CheckLAToken(ends, new int[] { 9 })) {
				AddWayNode(ends, 1);
				Expect(ends, 9);
				Expect(ends, 1);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt52>
		protected void Alt52(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// There are two disjoint single-token branches, 370 and 371, so at most one
				// contributes.
				if (this.CheckLAToken(ends, new int[] { 370 })) {
					AddWayNode(ends, 0);
					Expect(ends, 370);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 371 })) {
					AddWayNode(ends, 1);
					Expect(ends, 371);
					alts.AddFrom(ends);
				}
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt64>
		protected void Opt64(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt65>
		protected void Opt65(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			// The present branch consumes 399, 370 and 539 in order, and the skip is always
			// recorded.
			if (this.CheckLAToken(ends, new int[] { 399 })) {
				AddWayNode(ends, 1);
				Expect(ends, 399);
				Expect(ends, 370);
				Expect(ends, 539);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt53>
		protected void Alt53(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// Branch 0 shares its five guard tokens with branch 1, so a position where one of
				// them is next continues down both readings. Branch 0 reads a start field, 372 and
				// an end field; branch 1 reads a single field. Token 335 reaches only branch 1.
				if (this.CheckLAToken(ends, new int[] { 184, 236, 106, 241, 404 })) {
					AddWayNode(ends, 0);
					// The order matters: the start field, then 372, then the end field.
					startFieldWayCalc(ends);
					Expect(ends, 372);
					endFieldWayCalc(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 335, 184, 236, 106, 241, 404 })) {
					AddWayNode(ends, 1);
					singleDatetimeFieldWayCalc(ends);
					alts.AddFrom(ends);
				}
				// For the same input, the merged list can hold positions from both branches.
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt66>
		protected void Opt66(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			// This is the same optional 517 1 518 group as Opt61, with the skip always recorded.
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt54>
		protected void Alt54(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// The guard is the same five tokens Alt53 uses. Token 335 is handled in a separate
				// branch, which adds an optional group through Opt67.
				if (this.CheckLAToken(ends, new int[] { 184, 236, 106, 241, 404 })) {
					AddWayNode(ends, 0);
					nonSecondDatetimeFieldWayCalc(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 335 })) {
					AddWayNode(ends, 1);
					// Branch 1 consumes 335 before its optional group.
					Expect(ends, 335);
					Opt67(ends);
					alts.AddFrom(ends);
				}
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt67>
		protected void Opt67(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt55>
		protected void Alt55(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 184, 236, 106, 241, 404 })) {
					AddWayNode(ends, 0);
					nonSecondDatetimeFieldWayCalc(ends);
					// Unlike Alt54, the non-second field branch here also accepts an optional
					// group, through Opt68.
					Opt68(ends);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 335 })) {
					AddWayNode(ends, 1);
					Expect(ends, 335);
					// Opt69 can nest Opt70, so bare 335, 335 517 1 518 and 335 517 1 9 1 518 are
					// all accepted.
					Opt69(ends);
					alts.AddFrom(ends);
				}
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Opt68>
		protected void Opt68(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt69>
		protected void Opt69(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			AddWayNode(opt, 0);
			if (this.CheckLAToken(ends, new int[] { 517 })) {
				AddWayNode(ends, 1);
				Expect(ends, 517);
				Expect(ends, 1);
				Opt70(ends);
				Expect(ends, 518);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Opt70>
		protected void Opt70(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var opt = WayPointListCache.Get();
			try	{
			opt.CopyFrom(ends);
			// As in Opt63, skipping is recorded only when 518, the token Opt69 expects next,
			// follows.
			if (this.CheckLAToken(opt, new int[] { 518 })) {
				AddWayNode(opt, 0);
			}
			if (this.CheckLAToken(ends, new int[] { 9 })) {
				AddWayNode(ends, 1);
				Expect(ends, 9);
				Expect(ends, 1);
			}
			ends.AddFrom(opt);
			} finally {
				WayPointListCache.Put(opt);
			}
		}

		// Rule: <Alt56>
		protected void Alt56(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// There are five single-token branches in the order 404, 241, 106, 184, 236. The
				// branch index follows this order, not the token value.
				if (this.CheckLAToken(ends, new int[] { 404 })) {
					AddWayNode(ends, 0);
					Expect(ends, 404);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 241 })) {
					AddWayNode(ends, 1);
					Expect(ends, 241);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 106 })) {
					AddWayNode(ends, 2);
					Expect(ends, 106);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 184 })) {
					AddWayNode(ends, 3);
					Expect(ends, 184);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 236 })) {
					AddWayNode(ends, 4);
					Expect(ends, 236);
					alts.AddFrom(ends);
				}
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}

		// Rule: <Alt57>
		protected void Alt57(WayPointList ends)
		{
			if (ends.Count == 0) {
				return;
			}
			var name = WayPointListCache.Get();
			try	{
			name.MoveFrom(ends);
			var alts = WayPointListCache.Get();
			try	{
				ends.CopyFrom(name);
				// There are eight single-token branches with disjoint guards, so at most one
				// contributes. A next token outside all eight leaves ends empty after the final
				// move.
				if (this.CheckLAToken(ends, new int[] { 106 })) {
					AddWayNode(ends, 0);
					Expect(ends, 106);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 107 })) {
					AddWayNode(ends, 1);
					Expect(ends, 107);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 184 })) {
					AddWayNode(ends, 2);
					Expect(ends, 184);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 234 })) {
					AddWayNode(ends, 3);
					Expect(ends, 234);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 236 })) {
					AddWayNode(ends, 4);
					Expect(ends, 236);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 241 })) {
					AddWayNode(ends, 5);
					Expect(ends, 241);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 335 })) {
					AddWayNode(ends, 6);
					Expect(ends, 335);
					alts.AddFrom(ends);
				}
				ends.CopyFrom(name);
				if (this.CheckLAToken(ends, new int[] { 404 })) {
					AddWayNode(ends, 7);
					Expect(ends, 404);
					alts.AddFrom(ends);
				}
				// Positions from the single matching branch, or none, replace the input.
				ends.MoveFrom(alts);
			} finally {
				WayPointListCache.Put(alts);
			}
			} finally {
				WayPointListCache.Put(name);
			}
		}
	}
}
