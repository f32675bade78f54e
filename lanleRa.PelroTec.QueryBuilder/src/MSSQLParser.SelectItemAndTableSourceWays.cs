/*
 * Traces parse paths through a query grammar. Each method takes the current set of positions in
 * ends and leaves in it the positions reachable after its construct, so ends is both input and
 * output. Alt methods start every branch from the same saved copy, keep a branch only when
 * CheckLAToken accepts its lookahead, record the branch number with AddWayNode, consume tokens
 * through Expect or nested way calculations, and pool what survives. Opt methods merge a skip
 * path, recorded as node 0, with a take path, recorded as node 1. Iter23 repeats one path while
 * positions remain. Scratch lists come from WayPointListCache and go back in finally blocks, so
 * they are returned even when a nested call throws.
 */
using lanleRa.PelroTec.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class MSSQLParser : BaseParser //GEN-HEADER
	{
		/// <summary>
		/// Chooses among 23 branches, numbered 0 to 22 in AddWayNode. Each branch except 13 and 16
		/// consumes the single token it tested for. The branches are not exclusive: every branch
		/// whose check passes adds its positions to the result.
		/// </summary>
		protected void Alt55(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				// An empty set means no live position reaches here. Returning early leaves it
				// empty and takes no pooled list.
				return;
			}
			// curr keeps the incoming positions so that every branch below can restart from the
			// same starting set.
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			// result gathers the positions left by each matching branch. Both pooled lists are
			// handed back in the finally block.
			WayPointList result = WayPointListCache.Get();
			try {
				// Each branch restarts ends from curr, so tokens consumed in an earlier branch
				// never carry into a later one.
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 240)) {
					AddWayNode(ends, 0);
					Expect(ends, 240);
					// AddFrom accumulates rather than replaces, so positions from several matching
					// branches are all kept.
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 241)) {
					AddWayNode(ends, 1);
					Expect(ends, 241);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 242)) {
					AddWayNode(ends, 2);
					Expect(ends, 242);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 243)) {
					AddWayNode(ends, 3);
					Expect(ends, 243);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 244)) {
					AddWayNode(ends, 4);
					Expect(ends, 244);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 245)) {
					AddWayNode(ends, 5);
					Expect(ends, 245);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 246)) {
					AddWayNode(ends, 6);
					Expect(ends, 246);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 247)) {
					AddWayNode(ends, 7);
					Expect(ends, 247);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 248)) {
					AddWayNode(ends, 8);
					Expect(ends, 248);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 249)) {
					AddWayNode(ends, 9);
					Expect(ends, 249);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 250)) {
					AddWayNode(ends, 10);
					Expect(ends, 250);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 251)) {
					AddWayNode(ends, 11);
					Expect(ends, 251);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 252)) {
					AddWayNode(ends, 12);
					Expect(ends, 252);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 13 is tested on 136 alone but then consumes two tokens, 136 followed by
				// 251.
				if (CheckLAToken(ends, 136)) {
					AddWayNode(ends, 13);
					Expect(ends, 136);
					Expect(ends, 251);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 253)) {
					AddWayNode(ends, 14);
					Expect(ends, 253);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 135)) {
					AddWayNode(ends, 15);
					Expect(ends, 135);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 16 likewise tests only 171 and then consumes 171 followed by 30.
				if (CheckLAToken(ends, 171)) {
					AddWayNode(ends, 16);
					Expect(ends, 171);
					Expect(ends, 30);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 254)) {
					AddWayNode(ends, 17);
					Expect(ends, 254);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 122)) {
					AddWayNode(ends, 18);
					Expect(ends, 122);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 255)) {
					AddWayNode(ends, 19);
					Expect(ends, 255);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 256)) {
					AddWayNode(ends, 20);
					Expect(ends, 256);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 257)) {
					AddWayNode(ends, 21);
					Expect(ends, 257);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 215)) {
					AddWayNode(ends, 22);
					Expect(ends, 215);
					result.AddFrom(ends);
				}
				// The union of every branch's survivors becomes the output. If no branch matched,
				// nothing was added to result.
				ends.MoveFrom(result);
			}
			finally {
				// Both lists return to the cache even on an exception, and neither may be used
				// after this point.
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Has eight branches. Branch 4 tests three codes and delegates to Opt40, Alt57 and Opt41
		/// instead of consuming a fixed token. Branches 5 and 7 share the lookahead 221, so input
		/// starting with 221 follows both: one path stops after 221, the other also needs 173, and
		/// both sets of positions can survive.
		/// </summary>
		protected void Alt56(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 258)) {
					AddWayNode(ends, 0);
					Expect(ends, 258);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 259)) {
					AddWayNode(ends, 1);
					Expect(ends, 259);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 260)) {
					AddWayNode(ends, 2);
					Expect(ends, 260);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 261)) {
					AddWayNode(ends, 3);
					Expect(ends, 261);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// This lookahead covers how branch 4 can begin: 136 through Opt40's take path, or
				// 262 or 263 through its skip path straight into Alt57.
				if (CheckLAToken(ends, 263, 136, 262)) {
					AddWayNode(ends, 4);
					Opt40(ends);
					Alt57(ends);
					Opt41(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 221)) {
					AddWayNode(ends, 5);
					Expect(ends, 221);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 264)) {
					AddWayNode(ends, 6);
					Expect(ends, 264);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 221)) {
					AddWayNode(ends, 7);
					Expect(ends, 221);
					Expect(ends, 173);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Handles an optional 136 before Alt57. The skip path (node 0) is recorded only when the
		/// lookahead is 263 or 262, the two tokens Alt57 accepts.
		/// </summary>
		protected void Opt40(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				if (CheckLAToken(curr, 263, 262)) {
					AddWayNode(curr, 0);
				}
				if (CheckLAToken(ends, 136)) {
					AddWayNode(ends, 1);
					Expect(ends, 136);
				}
				// Merges the skip and take paths so the caller sees both possibilities.
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Has two single-token branches, 262 as node 0 and 263 as node 1. For example, if
		/// CheckLAToken accepts only 263, only branch 1 contributes, and ends holds just the
		/// positions after 263.
		/// </summary>
		protected void Alt57(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 262)) {
					AddWayNode(ends, 0);
					Expect(ends, 262);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 263)) {
					AddWayNode(ends, 1);
					Expect(ends, 263);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Handles an optional trailing 173. The skip path (node 0) is recorded without any
		/// lookahead test, so it is kept whatever token comes next.
		/// </summary>
		protected void Opt41(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				AddWayNode(curr, 0);
				if (CheckLAToken(ends, 173)) {
					AddWayNode(ends, 1);
					Expect(ends, 173);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Handles an optional group of 198, 1 and 199 in that order. Like Opt41, it has an
		/// unconditional skip path.
		/// </summary>
		protected void Opt42(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				AddWayNode(curr, 0);
				// Once 198 is tested, all three tokens are consumed in sequence on ends. The skip
				// alternative lives only in curr.
				if (CheckLAToken(ends, 198)) {
					AddWayNode(ends, 1);
					Expect(ends, 198);
					Expect(ends, 1);
					Expect(ends, 199);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Has three single-token branches, 265, 266 and 267, numbered 0 to 2.
		/// </summary>
		protected void Alt58(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 265)) {
					AddWayNode(ends, 0);
					Expect(ends, 265);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 266)) {
					AddWayNode(ends, 1);
					Expect(ends, 266);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 267)) {
					AddWayNode(ends, 2);
					Expect(ends, 267);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Works like Opt42, except that Opt44 may add a second part between 1 and the closing 199.
		/// </summary>
		protected void Opt43(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				// As in Opt42, the skip path is kept for every position.
				AddWayNode(curr, 0);
				if (CheckLAToken(ends, 198)) {
					AddWayNode(ends, 1);
					Expect(ends, 198);
					Expect(ends, 1);
					// Opt44 runs before 199 so that an optional pair of 197 and 1 can sit inside
					// the group.
					Opt44(ends);
					Expect(ends, 199);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Handles an optional 197 followed by 1. The skip path is recorded only when 199 is next,
		/// which is the token Opt43 expects after this.
		/// </summary>
		protected void Opt44(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				if (CheckLAToken(curr, 199)) {
					AddWayNode(curr, 0);
				}
				if (CheckLAToken(ends, 197)) {
					AddWayNode(ends, 1);
					Expect(ends, 197);
					Expect(ends, 1);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Offers four alternatives: a lone 227; an alias expression, then 223, then an expression;
		/// a database object followed by 269; or an expression with an optional alias through
		/// Opt45. Branches 1, 2 and 3 have overlapping lookahead sets, so a token in several sets
		/// starts several branches and all their survivors are kept.
		/// </summary>
		protected void Alt59(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 227)) {
					AddWayNode(ends, 0);
					Expect(ends, 227);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 1's set differs from branch 2's: it includes 7 and 8 but lacks 285.
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 7, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 8, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					aliasExpressionWayCalc( ends);
					Expect(ends, 223);
					expressionWayCalc(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 2 consumes a database object and then requires 269 after it.
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 2);
					dbObjectWayCalc(ends);
					Expect(ends, 269);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 3 tests the largest lookahead set in this method. After the expression,
				// Opt45 may add an alias.
				if (CheckLAToken(ends, 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306
				)) {
					AddWayNode(ends, 3);
					expressionWayCalc(ends);
					Opt45(ends);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Handles an optional alias after an expression. The skip path (node 0) is recorded
		/// unconditionally.
		/// </summary>
		protected void Opt45(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				AddWayNode(curr, 0);
				// The take set is Alt59's branch 1 set plus 37, because Alt60 may consume a 37
				// before the alias itself.
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 7, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 37, 124, 186, 11, 274, 271, 8, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					// Alt60 runs first so that an optional 37 is consumed before
					// aliasExpressionWayCalc starts.
					Alt60(ends);
					aliasExpressionWayCalc(ends);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Either consumes 37 (node 0), or, when the next token already starts an alias, records
		/// node 1 without consuming anything.
		/// </summary>
		protected void Alt60(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 37)) {
					AddWayNode(ends, 0);
					Expect(ends, 37);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 7, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 8, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					// Branch 1 is an empty alternative: ends passes into result as it stands after
					// AddWayNode.
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Handles an optional chain of up to three segments, each closed by 285. Opt46 owns the
		/// last segment, and Opt47 and Opt48 optionally supply the earlier ones. Each segment is an
		/// identifier or empty, so a run such as 285 285 is accepted.
		/// </summary>
		protected void Opt46(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				// The skip test leaves out 285, while the take test below includes it. A position
				// facing 285 therefore gets no skip path from this check.
				if (CheckLAToken(curr, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(curr, 0);
				}
				// A leading 285 is accepted here because the segment alternatives allow an empty
				// segment whose closing 285 follows at once.
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					Opt47(ends);
					Alt63(ends);
					Expect(ends, 285);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		protected void Opt47(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				// Unlike Opt46, the skip and take tests here use the same set, 285 included.
				if (CheckLAToken(curr, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(curr, 0);
				}
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					Opt48(ends);
					Alt62(ends);
					Expect(ends, 285);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Innermost optional segment: Alt61 then 285, with no further nesting.
		/// </summary>
		protected void Opt48(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				if (CheckLAToken(curr, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(curr, 0);
				}
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					// Alt61 leaves 285 unconsumed on its empty branch, so the Expect right after
					// it always has the closing token to consume.
					Alt61(ends);
					Expect(ends, 285);
				}
				ends.AddFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Offers two segment alternatives: an identifier (node 0), or, when 285 is next, an empty
		/// segment (node 1). The empty segment consumes nothing and leaves 285 for the caller's
		/// Expect.
		/// </summary>
		protected void Alt61(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 0);
					identifierWayCalc(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// This branch only records its node and passes positions through unchanged.
				if (CheckLAToken(ends, 285)) {
					AddWayNode(ends, 1);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Has the same branches as Alt61 and serves Opt47's middle segment.
		/// </summary>
		protected void Alt62(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 0);
					identifierWayCalc(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 285)) {
					AddWayNode(ends, 1);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Has the same branches as Alt61 and serves the last segment in Opt46, before its closing
		/// 285.
		/// </summary>
		protected void Alt63(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 0);
					identifierWayCalc(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 285)) {
					AddWayNode(ends, 1);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Repeats entries that start with one of seven tokens, each parsed by joinedTableWayCalc.
		/// curr collects every place the repetition may stop. Node 0 marks stopping before the
		/// first entry, and each pass adds the positions reached after that entry.
		/// </summary>
		protected void Iter23(WayPointList ends) {
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			try {
				curr.CopyFrom(ends);
				AddWayNode(curr, 0);
				do {
					// Each pass tests the lookahead again against the positions left by the
					// previous pass.
					if (CheckLAToken(ends, 197, 117, 62, 78, 124, 115, 100)) {
						AddWayNode(ends, 1);
						joinedTableWayCalc( ends);
						// Feeds the positions after this entry into curr with node 0, so the
						// repetition may end after any number of entries.
						ListAddWithWayNode(curr, ends, 0); //0 - listAdd
					}
				}
				while (ends.Count != 0);
				// The output is the set of stopping points gathered in curr, not the emptied ends.
				ends.MoveFrom(curr);
			}
			finally {
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Offers two alternatives: Alt65's forms (node 0), or 172 followed by 198, a parameter
		/// list, 199 and Opt56 (node 1).
		/// </summary>
		protected void Alt64(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 278, 221, 198, 214, 200, 20, 204, 21, 216, 56, 9, 262, 18, 276, 273, 206, 207, 19, 270, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 105, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 0);
					Alt65(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 172)) {
					AddWayNode(ends, 1);
					Expect(ends, 172);
					Expect(ends, 198);
					functionParametersListWayCalc( ends);
					Expect(ends, 199);
					Opt56(ends);
					result.AddFrom(ends);
				}
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
		/// <summary>
		/// Offers five alternatives: 198 followed by Alt66; a database object called with a
		/// parameter list; a plain database object with Opt51 and Opt52; a form opened by 56 or 105
		/// through Alt67; and 270 followed by an object called with parameters.
		/// </summary>
		protected void Alt65(WayPointList ends) {
			//first check end tokens
			if (ends.Count == 0) {
				return;
			}
			WayPointList curr = WayPointListCache.Get();
			curr.MoveFrom(ends);
			WayPointList result = WayPointListCache.Get();
			try {
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 198)) {
					AddWayNode(ends, 0);
					Expect(ends, 198);
					Alt66(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branches 1 and 2 test the same set and both begin with dbObjectWayCalc. Every
				// matching position runs through both, and only the tokens after the object tell
				// them apart.
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 1);
					dbObjectWayCalc( ends);
					Expect(ends, 198);
					functionParametersListWayCalc(ends);
					Expect(ends, 199);
					Opt50(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				if (CheckLAToken(ends, 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320)) {
					AddWayNode(ends, 2);
					dbObjectWayCalc( ends);
					Opt51(ends);
					Opt52(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 3 consumes, in order: Alt67, 198, an object, 197, Alt68, 197, a string
				// literal, optional Opt53, 199, and then Opt54. Each step works on the positions
				// left by the step before.
				if (CheckLAToken(ends, 56, 105)) {
					AddWayNode(ends, 3);
					Alt67(ends);
					Expect(ends, 198);
					dbObjectWayCalc( ends);
					Expect(ends, 197);
					Alt68(ends);
					Expect(ends, 197);
					stringLiteralWayCalc( ends);
					Opt53(ends);
					Expect(ends, 199);
					Opt54(ends);
					result.AddFrom(ends);
				}
				ends.CopyFrom(curr);
				// Branch 4 mirrors branch 1, but starts with 270 and ends with Opt55 instead of
				// Opt50.
				if (CheckLAToken(ends, 270)) {
					AddWayNode(ends, 4);
					Expect(ends, 270);
					dbObjectWayCalc( ends);
					Expect(ends, 198);
					functionParametersListWayCalc(ends);
					Expect(ends, 199);
					Opt55(ends);
					result.AddFrom(ends);
				}
				// As in each Alt method here, the pooled survivors of all branches become the
				// output.
				ends.MoveFrom(result);
			}
			finally {
				WayPointListCache.Put(result);
				WayPointListCache.Put(curr);
			}
		}
	} //End of class
} // End of namespace
