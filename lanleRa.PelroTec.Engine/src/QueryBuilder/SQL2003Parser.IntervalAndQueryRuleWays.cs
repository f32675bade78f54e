/*
 * Way-calc rules for a SQL:2003 grammar. Each method advances a shared WayPointList of live parse
 * positions across the tokens a rule can match, and records every choice it takes with AddWayNode
 * so the replay methods can read it back through GetWayNode. Opt methods keep a skip path and a
 * taken path and merge them. Alt methods restart every branch from the same entry positions and
 * union whatever each branch reaches. Iter18 repeats a group until no position can go on, and the
 * public rules at the end chain these helpers in grammar order over one list. Scratch lists are
 * borrowed from Helpers.WayPointListCache and returned in finally blocks.
 */
#pragma warning disable 162 // unreachable code

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	internal partial class SQL2003Parser : BaseParser {
		#region Grammar rules
		/// <summary>
		/// Optional group of token 10 then token 1. The skip copy in to is marked with index 0 only
		/// when token 301 is next, and the taken path runs on ends itself and is marked 1. The two
		/// results are merged at the end.
		/// </summary>
		protected void Opt61(WayPointList ends) {
			// An empty list has no positions left to extend; returning here also avoids borrowing
			// a cache list for nothing.
			if(ends.Count == 0)
				return;
			// to must be filled before ends is advanced, because the taken path consumes tokens on
			// ends while the skip path needs the positions as they were on entry.
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			if(CheckLAToken(to, new int[]{301}))
				AddWayNode(to, 0);
			
			if(CheckLAToken(ends, new int[]{10})) {
				AddWayNode(ends, 1);
				Expect(ends, 10);
				Expect(ends, 1);
			}
			
			ends.AddFrom(to);
			} finally {
				// Returning the list in finally keeps the pool intact when Expect or a nested rule
				// throws part-way.
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Optional group of 300, 1, the inner optional Opt63, then 301. Unlike Opt61, its skip
		/// copy gets index 0 whatever token comes next.
		/// </summary>
		protected void Opt62(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				// Opt63 has to run between token 1 and token 301, since it lets its own skip case
				// through only when 301 is next.
				Opt63(ends);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Same steps as Opt61, nested inside Opt62.
		/// </summary>
		protected void Opt63(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			if(CheckLAToken(to, new int[]{301}))
				AddWayNode(to, 0);
			
			if(CheckLAToken(ends, new int[]{10})) {
				AddWayNode(ends, 1);
				Expect(ends, 10);
				Expect(ends, 1);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Same steps as Opt62 but nests Opt65; it leaves the union of the unchanged skip copy and
		/// the positions past 301.
		/// </summary>
		protected void Opt64(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				Opt65(ends);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Inner optional of Opt64, with the same steps as Opt61.
		/// </summary>
		protected void Opt65(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			if(CheckLAToken(to, new int[]{301}))
				AddWayNode(to, 0);
			
			if(CheckLAToken(ends, new int[]{10})) {
				AddWayNode(ends, 1);
				Expect(ends, 10);
				Expect(ends, 1);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Three branches recorded as 0, 1 and 2: token 112 followed by the optional Opt66, token
		/// 206 alone, or 92 then 199.
		/// </summary>
		protected void Alt57(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			// from holds the entry positions for every branch; ends is emptied here and refilled
			// from from before each branch is tried.
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				// Resetting before each branch keeps one branch's consumed tokens out of the next;
				// for example, after branch 0 eats 112, branch 1 must again start from the entry
				// positions.
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{112})) {
				AddWayNode(ends, 0);
				Expect(ends, 112);
				Opt66(ends);
				// Branches are not exclusive: every branch whose lookahead matches adds its end
				// positions to to, so several paths can stay alive at once.
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{206})) {
				AddWayNode(ends, 1);
				Expect(ends, 206);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{92})) {
				AddWayNode(ends, 2);
				Expect(ends, 92);
				Expect(ends, 199);
				to.AddFrom(ends);
			}
			
			// If no branch matched, to is empty and ends leaves empty, which the Count checks at
			// the top of the Opt, Alt and Iter methods treat as nothing left to extend.
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			// The inner try returns to and the outer one returns from, so from goes back to the
			// cache even if something after borrowing it throws.
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Optional 300, 1, 301 with a skip path that is always marked 0; Alt57's first branch
		/// calls it.
		/// </summary>
		protected void Opt66(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Two single-token branches: 319 as index 0 and 320 as index 1.
		/// </summary>
		protected void Alt58(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{319})) {
				AddWayNode(ends, 0);
				Expect(ends, 319);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{320})) {
				AddWayNode(ends, 1);
				Expect(ends, 320);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Three single-token branches, 316, 317 and 318 as indices 0, 1 and 2; the same tokens
		/// also appear among Alt67's choices and in Alt62's lookahead set.
		/// </summary>
		protected void Alt59(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{316})) {
				AddWayNode(ends, 0);
				Expect(ends, 316);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{317})) {
				AddWayNode(ends, 1);
				Expect(ends, 317);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{318})) {
				AddWayNode(ends, 2);
				Expect(ends, 318);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Two three-token branches that differ only in their first token, 295 or 322; both then
		/// expect 263 and 321.
		/// </summary>
		protected void Alt60(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{295})) {
				AddWayNode(ends, 0);
				Expect(ends, 295);
				Expect(ends, 263);
				Expect(ends, 321);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{322})) {
				AddWayNode(ends, 1);
				Expect(ends, 322);
				Expect(ends, 263);
				Expect(ends, 321);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Chooses between startField, token 267 and endField (index 0) and a single field (index
		/// 1).
		/// </summary>
		protected void Alt61(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			// This lookahead set is exactly Alt64's five tokens, and branch 1's set adds only 235.
			// On any of those five tokens both branches run, and branch 0 survives only where
			// token 267 follows the start field.
			if(CheckLAToken(ends, new int[]{128,165,298,79,161})) {
				AddWayNode(ends, 0);
				startFieldWayCalc(ends);
				Expect(ends, 267);
				endFieldWayCalc(ends);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{128,165,235,298,79,161})) {
				AddWayNode(ends, 1);
				singleDatetimeFieldWayCalc(ends);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Repeats token 10 followed by a field definition. from collects the exit positions: the
		/// entry copy, marked 0 when 301 is next, plus what each repetition adds.
		/// </summary>
		protected void Iter18(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.CopyFrom(ends);
			if(CheckLAToken(from, new int[]{301}))
				AddWayNode(from, 0);
			// When the lookahead check fails nothing in the body changes ends, so the loop can
			// stop only if CheckLAToken empties ends when no position has token 10 next.
			do {
				if(CheckLAToken(ends, new int[]{10})) {
					AddWayNode(ends, 1);
					Expect(ends, 10);
					fieldDefinitionWayCalc(ends);
				// ListAddWithWayNode gets from, the current ends and index 0, the same index the
				// entry copy carries as its exit mark.
				ListAddWithWayNode(from, ends, 0);
				}
			} while(ends.Count != 0);
			// The loop ends only with ends empty, so MoveFrom hands back the collected exit
			// positions and replaces nothing live.
			ends.MoveFrom(from);
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Either a qualified name (index 0) or the single token 164 (index 1). The qualified-name
		/// lookahead set holds all ten of Alt67's tokens plus 3 and 4.
		/// </summary>
		protected void Alt62(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{156,256,274,318,317,25,60,3,109,160,316,4})) {
				AddWayNode(ends, 0);
				qualifiedNameWayCalc(ends);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{164})) {
				AddWayNode(ends, 1);
				Expect(ends, 164);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Branch 0 is a field starting with one of Alt64's five tokens, followed by Opt67. Branch
		/// 1 is token 235 followed by Opt68, whose inner Opt69 allows an extra 10, 1 pair.
		/// </summary>
		protected void Alt63(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{128,165,298,79,161})) {
				AddWayNode(ends, 0);
				nonSecondPrimaryDatetimeFieldWayCalc(ends);
				Opt67(ends);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{235})) {
				AddWayNode(ends, 1);
				Expect(ends, 235);
				Opt68(ends);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Optional 300, 1, 301 with a skip path that is always marked 0; Opt70 and Opt71 take the
		/// same steps.
		/// </summary>
		protected void Opt67(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Like Opt62: 300, 1, the optional Opt69, then 301, with the skip always allowed.
		/// </summary>
		protected void Opt68(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				Opt69(ends);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Inner optional of Opt68, with the same steps as Opt61.
		/// </summary>
		protected void Opt69(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			if(CheckLAToken(to, new int[]{301}))
				AddWayNode(to, 0);
			
			if(CheckLAToken(ends, new int[]{10})) {
				AddWayNode(ends, 1);
				Expect(ends, 10);
				Expect(ends, 1);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Five single-token branches with indices 0 to 4, in the order 298, 165, 79, 128, 161;
		/// nonSecondPrimaryDatetimeField switches over the same five indices.
		/// </summary>
		protected void Alt64(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			// Reordering these branches renumbers the indices and would shift every keyword the
			// replay writes for them.
			if(CheckLAToken(ends, new int[]{298})) {
				AddWayNode(ends, 0);
				Expect(ends, 298);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{165})) {
				AddWayNode(ends, 1);
				Expect(ends, 165);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{79})) {
				AddWayNode(ends, 2);
				Expect(ends, 79);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{128})) {
				AddWayNode(ends, 3);
				Expect(ends, 128);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{161})) {
				AddWayNode(ends, 4);
				Expect(ends, 161);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Same steps as Opt67: 300, 1, 301, or a skip path marked 0.
		/// </summary>
		protected void Opt70(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Branch 0 is a field starting with one of Alt64's five tokens; branch 1 is token 235 plus
		/// Opt71. endField switches over two cases and, on case 1, reads an optional group of three
		/// tokens, which matches this shape.
		/// </summary>
		protected void Alt65(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{128,165,298,79,161})) {
				AddWayNode(ends, 0);
				nonSecondPrimaryDatetimeFieldWayCalc(ends);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{235})) {
				AddWayNode(ends, 1);
				Expect(ends, 235);
				Opt71(ends);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Same steps as Opt67, used after token 235 in Alt65.
		/// </summary>
		protected void Opt71(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			AddWayNode(to, 0);
			if(CheckLAToken(ends, new int[]{300})) {
				AddWayNode(ends, 1);
				Expect(ends, 300);
				Expect(ends, 1);
				Expect(ends, 301);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Thirty-one single-token branches, indexed 0 to 30 in source order. builtInFunctionName
		/// has a case for each index, so inserting a branch anywhere but at the end shifts every
		/// later function name.
		/// </summary>
		protected void Alt66(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{197})) {
				AddWayNode(ends, 0);
				Expect(ends, 197);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{43})) {
				AddWayNode(ends, 1);
				Expect(ends, 43);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{45})) {
				AddWayNode(ends, 2);
				Expect(ends, 45);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{179})) {
				AddWayNode(ends, 3);
				Expect(ends, 179);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{108})) {
				AddWayNode(ends, 4);
				Expect(ends, 108);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{36})) {
				AddWayNode(ends, 5);
				Expect(ends, 36);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{11})) {
				AddWayNode(ends, 6);
				Expect(ends, 11);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{162})) {
				AddWayNode(ends, 7);
				Expect(ends, 162);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{150})) {
				AddWayNode(ends, 8);
				Expect(ends, 150);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{106})) {
				AddWayNode(ends, 9);
				Expect(ends, 106);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{198})) {
				AddWayNode(ends, 10);
				Expect(ends, 198);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{249})) {
				AddWayNode(ends, 11);
				Expect(ends, 249);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{113})) {
				AddWayNode(ends, 12);
				Expect(ends, 113);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{40})) {
				AddWayNode(ends, 13);
				Expect(ends, 40);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{41})) {
				AddWayNode(ends, 14);
				Expect(ends, 41);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{293})) {
				AddWayNode(ends, 15);
				Expect(ends, 293);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{255})) {
				AddWayNode(ends, 16);
				Expect(ends, 255);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{281})) {
				AddWayNode(ends, 17);
				Expect(ends, 281);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{154})) {
				AddWayNode(ends, 18);
				Expect(ends, 154);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{57})) {
				AddWayNode(ends, 19);
				Expect(ends, 57);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{269})) {
				AddWayNode(ends, 20);
				Expect(ends, 269);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{273})) {
				AddWayNode(ends, 21);
				Expect(ends, 273);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{191})) {
				AddWayNode(ends, 22);
				Expect(ends, 191);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{174})) {
				AddWayNode(ends, 23);
				Expect(ends, 174);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{72})) {
				AddWayNode(ends, 24);
				Expect(ends, 72);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{152})) {
				AddWayNode(ends, 25);
				Expect(ends, 152);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{73})) {
				AddWayNode(ends, 26);
				Expect(ends, 73);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{153})) {
				AddWayNode(ends, 27);
				Expect(ends, 153);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{177})) {
				AddWayNode(ends, 28);
				Expect(ends, 177);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{49})) {
				AddWayNode(ends, 29);
				Expect(ends, 49);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{239})) {
				AddWayNode(ends, 30);
				Expect(ends, 239);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Ten single-token branches indexed 0 to 9, the same count as the cases in
		/// keywordAsIdentifier; all ten tokens also lie in Alt62's qualified-name lookahead set.
		/// </summary>
		protected void Alt67(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{25})) {
				AddWayNode(ends, 0);
				Expect(ends, 25);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{156})) {
				AddWayNode(ends, 1);
				Expect(ends, 156);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{160})) {
				AddWayNode(ends, 2);
				Expect(ends, 160);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{256})) {
				AddWayNode(ends, 3);
				Expect(ends, 256);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{60})) {
				AddWayNode(ends, 4);
				Expect(ends, 60);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{274})) {
				AddWayNode(ends, 5);
				Expect(ends, 274);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{109})) {
				AddWayNode(ends, 6);
				Expect(ends, 109);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{316})) {
				AddWayNode(ends, 7);
				Expect(ends, 316);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{317})) {
				AddWayNode(ends, 8);
				Expect(ends, 317);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{318})) {
				AddWayNode(ends, 9);
				Expect(ends, 318);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Optional choice of 307 or 308 through Alt68. The skip copy is marked 0 only when 5, 6, 7
		/// or 8 is next, and the taken path is marked 1 before Alt68 records its own index.
		/// </summary>
		protected void Opt72(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
			to.CopyFrom(ends);
			if(CheckLAToken(to, new int[]{5,6,7,8}))
				AddWayNode(to, 0);
			
			if(CheckLAToken(ends, new int[]{308,307})) {
				AddWayNode(ends, 1);
				Alt68(ends);
			}
			
			ends.AddFrom(to);
			} finally {
				Helpers.WayPointListCache.Put(to);
			}
		}
		/// <summary>
		/// Index 0 is 307 and index 1 is 308, the reverse of their order in Opt72's lookahead set,
		/// which does not affect matching.
		/// </summary>
		protected void Alt68(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList from= Helpers.WayPointListCache.Get();
			try {
			from.MoveFrom(ends);
			WayPointList to= Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{307})) {
				AddWayNode(ends, 0);
				Expect(ends, 307);
				to.AddFrom(ends);
			}
			ends.CopyFrom(from);
			if(CheckLAToken(ends, new int[]{308})) {
				AddWayNode(ends, 1);
				Expect(ends, 308);
				to.AddFrom(ends);
			}
			
			ends.MoveFrom(to);
		} finally {
			Helpers.WayPointListCache.Put(to);
		}
		} finally {
			Helpers.WayPointListCache.Put(from);
		}
		}
		/// <summary>
		/// Top-level calculation: a select statement and then Opt1, threaded through one list.
		/// </summary>
		public void SQL2003WayCalc(WayPointList ends) {
			selectStatementWayCalc(ends);
			Opt1(ends);
		}
		/// <summary>
		/// Opt2 comes before the query expression and Opt3 and Opt4 after it. Each call works on
		/// the positions the previous one left, so the order matters.
		/// </summary>
		public void selectStatementWayCalc(WayPointList ends) {
			Opt2(ends);
			queryExpressionWayCalc(ends);
			Opt3(ends);
			Opt4(ends);
		}
		/// <summary>
		/// Token 295 starts the clause, and one item is calculated before Iter1 runs.
		/// </summary>
		public void withClauseWayCalc(WayPointList ends) {
			Expect(ends, 295);
			withClauseItemWayCalc(ends);
			Iter1(ends);
		}
		/// <summary>
		/// subSelectStatementWayCalc calls back into this rule, and withClauseItemWayCalc and
		/// expressionCompWithSetWayCalc reach it through subSelectStatementWayCalc, so query
		/// expressions can nest.
		/// </summary>
		public void queryExpressionWayCalc(WayPointList ends) {
			subQueryExpressionWayCalc(ends);
			Iter2(ends);
		}
		/// <summary>
		/// Tokens 186 and 33 must both come before the first item.
		/// </summary>
		public void orderByClauseWayCalc(WayPointList ends) {
			Expect(ends, 186);
			Expect(ends, 33);
			orderByItemWayCalc(ends);
			Iter3(ends);
		}
		/// <summary>
		/// The sub-select sits between tokens 300 and 301, after token 19 and the optional Opt6.
		/// </summary>
		public void withClauseItemWayCalc(WayPointList ends) {
			identifierWayCalc(ends);
			Opt6(ends);
			Expect(ends, 19);
			Expect(ends, 300);
			subSelectStatementWayCalc(ends);
			Expect(ends, 301);
		}
		public void aliasExpressionListWayCalc(WayPointList ends) {
			aliasExpressionWayCalc(ends);
			Iter4(ends);
		}
		public void aliasExpressionWayCalc(WayPointList ends) {
			Alt2(ends);
		}
		public void identifierWayCalc(WayPointList ends) {
			Alt3(ends);
		}
		public void subSelectStatementWayCalc(WayPointList ends) {
			queryExpressionWayCalc(ends);
			Opt7(ends);
		}
		public void orderByItemWayCalc(WayPointList ends) {
			expressionWayCalc(ends);
			Opt8(ends);
		}
		/// <summary>
		/// Adds no steps of its own and passes straight to expressionAddWayCalc.
		/// </summary>
		public void expressionWayCalc(WayPointList ends) {
			expressionAddWayCalc(ends);
		}
		public void subQueryExpressionWayCalc(WayPointList ends) {
			Alt5(ends);
		}
		/// <summary>
		/// Four optional parts follow the select clause, in a fixed order.
		/// </summary>
		public void querySpecificationWayCalc(WayPointList ends) {
			selectClauseWayCalc(ends);
			Opt9(ends);
			Opt10(ends);
			Opt11(ends);
			Opt12(ends);
		}
		public void selectClauseWayCalc(WayPointList ends) {
			Expect(ends, 236);
			Alt6(ends);
			selectListWayCalc(ends);
		}
		public void fromClauseWayCalc(WayPointList ends) {
			Expect(ends, 117);
			Opt13(ends);
		}
		/// <summary>
		/// Layered: expressionAnd here, expressionNot inside it, with Iter5 and Iter12 handling
		/// repetition at each layer.
		/// </summary>
		public void expressionLogicalWayCalc(WayPointList ends) {
			expressionAndWayCalc(ends);
			Iter5(ends);
		}
		public void groupByListWayCalc(WayPointList ends) {
			Expect(ends, 124);
			Expect(ends, 33);
			expressionWayCalc(ends);
			Iter6(ends);
		}
		/// <summary>
		/// The whole select list is optional, so selectClauseWayCalc may leave positions that end
		/// right after Alt6.
		/// </summary>
		public void selectListWayCalc(WayPointList ends) {
			Opt14(ends);
		}
		public void selectItemWayCalc(WayPointList ends) {
			Alt7(ends);
		}
		public void dbObjectWayCalc(WayPointList ends) {
			Opt16(ends);
			identifierWayCalc(ends);
		}
		public void tableSourceWayCalc(WayPointList ends) {
			subTableSourceWayCalc(ends);
			Iter8(ends);
		}
		public void subTableSourceWayCalc(WayPointList ends) {
			Alt9(ends);
		}
		public void joinedTableWayCalc(WayPointList ends) {
			Alt11(ends);
		}
		public void aliasObjectWayCalc(WayPointList ends) {
			Alt16(ends);
			identifierWayCalc(ends);
		}
		public void functionParametersListWayCalc(WayPointList ends) {
			Opt23(ends);
		}
		/// <summary>
		/// Unlike tableSourceWayCalc, this rule requires one joined table after the first source
		/// before Iter10 runs.
		/// </summary>
		public void tableSourceInnerWayCalc(WayPointList ends) {
			subTableSourceWayCalc(ends);
			joinedTableWayCalc(ends);
			Iter10(ends);
		}
		public void stringLiteralWayCalc(WayPointList ends) {
			Alt17(ends);
		}
		public void expressionsListWayCalc(WayPointList ends) {
			expressionWayCalc(ends);
			Iter11(ends);
		}
		public void expressionAndWayCalc(WayPointList ends) {
			expressionNotWayCalc(ends);
			Iter12(ends);
		}
		public void expressionNotWayCalc(WayPointList ends) {
			Alt18(ends);
		}
		public void expressionLogicalTermWayCalc(WayPointList ends) {
			Alt19(ends);
		}
		public void comparisonOperatorWayCalc(WayPointList ends) {
			Alt25(ends);
		}
		/// <summary>
		/// Alt26 picks the comparison, and then a sub-select follows between tokens 300 and 301.
		/// </summary>
		public void expressionCompWithSetWayCalc(WayPointList ends) {
			Alt26(ends);
			Expect(ends, 300);
			subSelectStatementWayCalc(ends);
			Expect(ends, 301);
		}
		/// <summary>
		/// Iter13 runs after the first factor.
		/// </summary>
		public void expressionAddWayCalc(WayPointList ends) {
			expressionFactorWayCalc(ends);
			Iter13(ends);
		}
		#endregion
	}
}
