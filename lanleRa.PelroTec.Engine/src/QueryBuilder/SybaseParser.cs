/*
 * Walks sets of parse way points through the optional, alternative and repeated pieces of a SQL
 * grammar. Each Opt, Alt and Iter method takes the current points in ends and rewrites that list
 * in place, so that on return it holds the points reachable after its piece. Opt methods keep a
 * copy of the input as a skip path and merge it back after the optional part. Alt methods save the
 * input, replay every branch from it and collect the results. Iter methods loop until no point can
 * take another repetition. AddWayNode tags each point with the branch it took, and every temporary
 * list comes from Helpers.WayPointListCache and goes back in a finally block.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SybaseParser : BaseParser
	{
		/// <summary>
		/// Passes the scanner and SQL context to the base parser and does nothing else; the methods
		/// below keep their working state only in ends and in pooled lists.
		/// </summary>
		public SybaseParser(BaseScanner AScanner, BaseSQLContext ASQLContext)
			: base(AScanner, ASQLContext)
		{
		}
		
		/// <summary>
		/// Optional single token 14. The result holds the points that consumed it, tagged 1, plus
		/// the points that skipped it, tagged 0.
		/// </summary>
		protected void Opt1(WayPointList ends)
		{
			// With no live points there is nothing to advance, and returning here also avoids
			// taking a list from the cache.
			if (ends.Count == 0) return;
			// The pooled list holds the skip path; the finally block returns it to the cache even
			// if a nested call throws.
			WayPointList List_38 = Helpers.WayPointListCache.Get();
			try {
				// The copy is taken before ends is touched, so the skip path starts from exactly
				// the points the taken path starts from.
				List_38.CopyFrom(ends);
				AddWayNode(List_38, 0);
				// The check and Expect act on ends in place, so only what is left in ends after
				// this block counts as having taken the option.
				if (CheckLAToken(ends, 14)) {
					AddWayNode(ends, 1);
					Expect(ends, 14);
				}
				// Taken-path points come first in the merged list and skip-path points after them.
				ends.AddFrom(List_38);
			} finally {
				Helpers.WayPointListCache.Put(List_38);
			}
		}
		
		/// <summary>
		/// Optional nested with-clause entered on token 15. Unlike Opt1, the skip copy gets its 0
		/// tag only after a lookahead check for token 18 or 30 on that copy.
		/// </summary>
		protected void Opt2(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_39 = Helpers.WayPointListCache.Get();
			try {
				List_39.CopyFrom(ends);
				if (CheckLAToken(List_39, 18, 30)) {
					AddWayNode(List_39, 0);
				}
				// No Expect comes before withClauseWayCalc, so that rule receives ends with token
				// 15 not yet consumed.
				if (CheckLAToken(ends, 15)) {
					AddWayNode(ends, 1);
					withClauseWayCalc(ends);
				}
				ends.AddFrom(List_39);
			} finally {
				Helpers.WayPointListCache.Put(List_39);
			}
		}
		
		/// <summary>
		/// Optional order-by clause entered on token 20, with the same skip-and-merge shape as
		/// Opt1; Opt11 repeats this method exactly.
		/// </summary>
		protected void Opt3(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_40 = Helpers.WayPointListCache.Get();
			try {
				List_40.CopyFrom(ends);
				AddWayNode(List_40, 0);
				// Token 20 is only looked at here and is left for orderByClauseWayCalc to consume.
				if (CheckLAToken(ends, 20)) {
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(List_40);
			} finally {
				Helpers.WayPointListCache.Put(List_40);
			}
		}
		
		/// <summary>
		/// Optional clause entered on token 52, which is left for forClauseWayCalc to consume; the
		/// skip path is tagged 0 unconditionally.
		/// </summary>
		protected void Opt4(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_41 = Helpers.WayPointListCache.Get();
			try {
				List_41.CopyFrom(ends);
				AddWayNode(List_41, 0);
				if (CheckLAToken(ends, 52)) {
					AddWayNode(ends, 1);
					forClauseWayCalc(ends);
				}
				ends.AddFrom(List_41);
			} finally {
				Helpers.WayPointListCache.Put(List_41);
			}
		}
		
		/// <summary>
		/// Optional clause entered on token 37, which is left for optionClauseWayCalc to consume;
		/// the shape matches Opt3 and Opt4.
		/// </summary>
		protected void Opt5(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_42 = Helpers.WayPointListCache.Get();
			try {
				List_42.CopyFrom(ends);
				AddWayNode(List_42, 0);
				if (CheckLAToken(ends, 37)) {
					AddWayNode(ends, 1);
					optionClauseWayCalc(ends);
				}
				ends.AddFrom(List_42);
			} finally {
				Helpers.WayPointListCache.Put(List_42);
			}
		}
		
		/// <summary>
		/// Same as Opt1: token 14 may be consumed (tag 1) or skipped (tag 0), and both outcomes are
		/// kept.
		/// </summary>
		protected void Opt6(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_43 = Helpers.WayPointListCache.Get();
			try {
				List_43.CopyFrom(ends);
				AddWayNode(List_43, 0);
				if (CheckLAToken(ends, 14)) {
					AddWayNode(ends, 1);
					Expect(ends, 14);
				}
				ends.AddFrom(List_43);
			} finally {
				Helpers.WayPointListCache.Put(List_43);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 16 followed by a with-clause item; the result holds
		/// every point where the repetition can stop.
		/// </summary>
		protected void Iter1(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_44 = Helpers.WayPointListCache.Get();
			try {
				List_44.CopyFrom(ends);
				// Tag 0 on the copy marks the points that stop before the first repetition, which
				// covers the zero-item case.
				AddWayNode(List_44, 0);
				// A do-while suits this loop because ends is non-empty on entry. The loop ends
				// only when ends becomes empty, so each pass relies on the check and the nested
				// calls to drop points that cannot go on.
				do {
					if (CheckLAToken(ends, 16)) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						withClauseItemWayCalc(ends);
						// Points that finish another item are also recorded as exits tagged 0, so
						// the result covers stopping after zero, one, two or more items.
						ListAddWithWayNode(List_44, ends, 0);
					}
				} while(!(ends.Count == 0));
				// Only the accumulated exits form the result; ends is already empty at this point,
				// so replacing it discards nothing.
				ends.MoveFrom(List_44);
			} finally {
				Helpers.WayPointListCache.Put(List_44);
			}
		}
		
		/// <summary>
		/// Repeats a leading token handled by Alt1 followed by a subquery expression, for as long
		/// as the lookahead is token 24, 26 or 27.
		/// </summary>
		protected void Iter2(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_45 = Helpers.WayPointListCache.Get();
			try {
				List_45.CopyFrom(ends);
				AddWayNode(List_45, 0);
				do {
					// The tokens in this check are the same ones Alt1 branches on.
					if (CheckLAToken(ends, 24, 26, 27)) {
						AddWayNode(ends, 1);
						// Alt1 consumes the leading token itself, which is why no Expect comes
						// first here.
						Alt1(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(List_45, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_45);
			} finally {
				Helpers.WayPointListCache.Put(List_45);
			}
		}
		
		/// <summary>
		/// Chooses between token 24 (with an optional 25 after it), token 26 and token 27. The last
		/// two are offered only when ServerVersion is 9 or higher.
		/// </summary>
		protected void Alt1(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_46 = Helpers.WayPointListCache.Get();
			try {
				// The input moves into the saved list, which leaves ends free to be rebuilt for
				// each branch.
				List_46.MoveFrom(ends);
				WayPointList List_47 = Helpers.WayPointListCache.Get();
				try {
					// Each branch restarts ends from the saved points because the check, Expect
					// and Opt7 all change ends in place.
					ends.CopyFrom(List_46);
					if (CheckLAToken(ends, 24)) {
						AddWayNode(ends, 0);
						Expect(ends, 24);
						Opt7(ends);
						List_47.AddFrom(ends);
					}
					ends.CopyFrom(List_46);
					// When ServerVersion is below 9, neither of the next two branches adds
					// anything, so only points that pass the token 24 branch can come out.
					if (ServerVersion >= 9) {
						if (CheckLAToken(ends, 26)) {
							AddWayNode(ends, 1);
							Expect(ends, 26);
							List_47.AddFrom(ends);
						}
					}
					ends.CopyFrom(List_46);
					if (ServerVersion >= 9) {
						if (CheckLAToken(ends, 27)) {
							AddWayNode(ends, 2);
							Expect(ends, 27);
							List_47.AddFrom(ends);
						}
					}
					// The union of all matching branches becomes the new ends; if no branch
					// matched, List_47 is empty and so is ends.
					ends.MoveFrom(List_47);
				} finally {
					Helpers.WayPointListCache.Put(List_47);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_46);
			}
		}
		
		/// <summary>
		/// Optional token 25. As in Opt2, the skip copy is tagged 0 only after a lookahead check
		/// for token 18 or 30 on that copy.
		/// </summary>
		protected void Opt7(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_48 = Helpers.WayPointListCache.Get();
			try {
				List_48.CopyFrom(ends);
				if (CheckLAToken(List_48, 18, 30)) {
					AddWayNode(List_48, 0);
				}
				if (CheckLAToken(ends, 25)) {
					AddWayNode(ends, 1);
					Expect(ends, 25);
				}
				ends.AddFrom(List_48);
			} finally {
				Helpers.WayPointListCache.Put(List_48);
			}
		}
		
		/// <summary>
		/// Same loop as Iter1, but the repeated item after token 16 is parsed by
		/// orderByItemWayCalc.
		/// </summary>
		protected void Iter3(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_49 = Helpers.WayPointListCache.Get();
			try {
				List_49.CopyFrom(ends);
				AddWayNode(List_49, 0);
				do {
					if (CheckLAToken(ends, 16)) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(List_49, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_49);
			} finally {
				Helpers.WayPointListCache.Put(List_49);
			}
		}
		
		/// <summary>
		/// Either token 53 alone, or token 54 followed by a choice from Alt3 and then three
		/// optional suffixes.
		/// </summary>
		protected void Alt2(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_50 = Helpers.WayPointListCache.Get();
			try {
				List_50.MoveFrom(ends);
				WayPointList List_51 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_50);
					if (CheckLAToken(ends, 53)) {
						AddWayNode(ends, 0);
						Expect(ends, 53);
						List_51.AddFrom(ends);
					}
					ends.CopyFrom(List_50);
					if (CheckLAToken(ends, 54)) {
						AddWayNode(ends, 1);
						Expect(ends, 54);
						Alt3(ends);
						// Opt8, Opt9 and Opt10 run in this fixed order and each may be skipped, so
						// any subset of the suffixes can follow, but only in this sequence.
						Opt8(ends);
						Opt9(ends);
						Opt10(ends);
						List_51.AddFrom(ends);
					}
					ends.MoveFrom(List_51);
				} finally {
					Helpers.WayPointListCache.Put(List_51);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_50);
			}
		}
		
		/// <summary>
		/// Exactly one of tokens 55, 56 or 57, tagged 0, 1 or 2 in branch order; points matching
		/// none of them are dropped.
		/// </summary>
		protected void Alt3(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_52 = Helpers.WayPointListCache.Get();
			try {
				List_52.MoveFrom(ends);
				WayPointList List_53 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_52);
					if (CheckLAToken(ends, 55)) {
						AddWayNode(ends, 0);
						Expect(ends, 55);
						List_53.AddFrom(ends);
					}
					ends.CopyFrom(List_52);
					if (CheckLAToken(ends, 56)) {
						AddWayNode(ends, 1);
						Expect(ends, 56);
						List_53.AddFrom(ends);
					}
					ends.CopyFrom(List_52);
					if (CheckLAToken(ends, 57)) {
						AddWayNode(ends, 2);
						Expect(ends, 57);
						List_53.AddFrom(ends);
					}
					ends.MoveFrom(List_53);
				} finally {
					Helpers.WayPointListCache.Put(List_53);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_52);
			}
		}
		
		/// <summary>
		/// Optional two-token suffix, token 16 then token 58; both must follow for the taken path
		/// to survive.
		/// </summary>
		protected void Opt8(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_54 = Helpers.WayPointListCache.Get();
			try {
				List_54.CopyFrom(ends);
				AddWayNode(List_54, 0);
				if (CheckLAToken(ends, 16)) {
					AddWayNode(ends, 1);
					Expect(ends, 16);
					Expect(ends, 58);
				}
				ends.AddFrom(List_54);
			} finally {
				Helpers.WayPointListCache.Put(List_54);
			}
		}
		
		/// <summary>
		/// Optional two-token suffix, token 16 then token 59; same shape as Opt8.
		/// </summary>
		protected void Opt9(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_55 = Helpers.WayPointListCache.Get();
			try {
				List_55.CopyFrom(ends);
				AddWayNode(List_55, 0);
				if (CheckLAToken(ends, 16)) {
					AddWayNode(ends, 1);
					Expect(ends, 16);
					Expect(ends, 59);
				}
				ends.AddFrom(List_55);
			} finally {
				Helpers.WayPointListCache.Put(List_55);
			}
		}
		
		/// <summary>
		/// Optional three-token suffix: token 16, then 60, then 61.
		/// </summary>
		protected void Opt10(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_56 = Helpers.WayPointListCache.Get();
			try {
				List_56.CopyFrom(ends);
				AddWayNode(List_56, 0);
				if (CheckLAToken(ends, 16)) {
					AddWayNode(ends, 1);
					Expect(ends, 16);
					Expect(ends, 60);
					Expect(ends, 61);
				}
				ends.AddFrom(List_56);
			} finally {
				Helpers.WayPointListCache.Put(List_56);
			}
		}
		
		/// <summary>
		/// Repeated query hints, each introduced by token 16. The stop path is tagged 0 only after
		/// a lookahead check for token 19, but exits recorded after each hint are tagged without
		/// that check.
		/// </summary>
		protected void Iter4(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_57 = Helpers.WayPointListCache.Get();
			try {
				List_57.CopyFrom(ends);
				if (CheckLAToken(List_57, 19)) {
					AddWayNode(List_57, 0);
				}
				do {
					if (CheckLAToken(ends, 16)) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						queryHintWayCalc(ends);
						ListAddWithWayNode(List_57, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_57);
			} finally {
				Helpers.WayPointListCache.Put(List_57);
			}
		}
		
		/// <summary>
		/// Identical to Opt3: an optional order-by clause, with token 20 left for the nested rule.
		/// </summary>
		protected void Opt11(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_58 = Helpers.WayPointListCache.Get();
			try {
				List_58.CopyFrom(ends);
				AddWayNode(List_58, 0);
				if (CheckLAToken(ends, 20)) {
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(List_58);
			} finally {
				Helpers.WayPointListCache.Put(List_58);
			}
		}
		
		/// <summary>
		/// Token 4, token 5, or any token in the long list below, which is then read as an
		/// identifier.
		/// </summary>
		protected void Alt4(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_59 = Helpers.WayPointListCache.Get();
			try {
				List_59.MoveFrom(ends);
				WayPointList List_60 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_59);
					if (CheckLAToken(ends, 4)) {
						AddWayNode(ends, 0);
						Expect(ends, 4);
						List_60.AddFrom(ends);
					}
					ends.CopyFrom(List_59);
					if (CheckLAToken(ends, 5)) {
						AddWayNode(ends, 1);
						Expect(ends, 5);
						List_60.AddFrom(ends);
					}
					ends.CopyFrom(List_59);
					// This branch has no Expect; keywordAsIdentifierWayCalc consumes the token. To
					// allow another keyword in identifier position, add its token number to this
					// list.
					if (CheckLAToken(ends, 196, 126, 67, 54, 51, 195, 143, 10, 137, 55, 41, 44, 149, 59, 9, 58, 197, 150, 138, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145)) {
						AddWayNode(ends, 2);
						keywordAsIdentifierWayCalc(ends);
						List_60.AddFrom(ends);
					}
					ends.MoveFrom(List_60);
				} finally {
					Helpers.WayPointListCache.Put(List_60);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_59);
			}
		}
		
		/// <summary>
		/// Optional choice between tokens 22 and 23, handled by Alt5.
		/// </summary>
		protected void Opt12(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_61 = Helpers.WayPointListCache.Get();
			try {
				List_61.CopyFrom(ends);
				AddWayNode(List_61, 0);
				if (CheckLAToken(ends, 23, 22)) {
					AddWayNode(ends, 1);
					Alt5(ends);
				}
				ends.AddFrom(List_61);
			} finally {
				Helpers.WayPointListCache.Put(List_61);
			}
		}
		
		/// <summary>
		/// Token 22 is tagged 0 and token 23 is tagged 1. The tags follow branch order, not the
		/// order of the tokens in Opt12's check.
		/// </summary>
		protected void Alt5(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_62 = Helpers.WayPointListCache.Get();
			try {
				List_62.MoveFrom(ends);
				WayPointList List_63 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_62);
					if (CheckLAToken(ends, 22)) {
						AddWayNode(ends, 0);
						Expect(ends, 22);
						List_63.AddFrom(ends);
					}
					ends.CopyFrom(List_62);
					if (CheckLAToken(ends, 23)) {
						AddWayNode(ends, 1);
						Expect(ends, 23);
						List_63.AddFrom(ends);
					}
					ends.MoveFrom(List_63);
				} finally {
					Helpers.WayPointListCache.Put(List_63);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_62);
			}
		}
		
		/// <summary>
		/// Either a query specification starting at token 30, which is not consumed here, or token
		/// 18, a nested query expression, and a closing token 19.
		/// </summary>
		protected void Alt6(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_64 = Helpers.WayPointListCache.Get();
			try {
				List_64.MoveFrom(ends);
				WayPointList List_65 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_64);
					if (CheckLAToken(ends, 30)) {
						AddWayNode(ends, 0);
						querySpecificationWayCalc(ends);
						List_65.AddFrom(ends);
					}
					ends.CopyFrom(List_64);
					if (CheckLAToken(ends, 18)) {
						AddWayNode(ends, 1);
						Expect(ends, 18);
						// The recursion back into queryExpressionWayCalc lets nested query
						// expressions appear to any depth between tokens 18 and 19.
						queryExpressionWayCalc(ends);
						Expect(ends, 19);
						List_65.AddFrom(ends);
					}
					ends.MoveFrom(List_65);
				} finally {
					Helpers.WayPointListCache.Put(List_65);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_64);
			}
		}
		
		/// <summary>
		/// Optional clause entered on token 129; the token is left for fromClauseWayCalc to
		/// consume.
		/// </summary>
		protected void Opt13(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_66 = Helpers.WayPointListCache.Get();
			try {
				List_66.CopyFrom(ends);
				AddWayNode(List_66, 0);
				if (CheckLAToken(ends, 129)) {
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(List_66);
			} finally {
				Helpers.WayPointListCache.Put(List_66);
			}
		}
		
		/// <summary>
		/// Optional token 28 followed by a logical expression; the skip path is tagged 0.
		/// </summary>
		protected void Opt14(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_67 = Helpers.WayPointListCache.Get();
			try {
				List_67.CopyFrom(ends);
				AddWayNode(List_67, 0);
				if (CheckLAToken(ends, 28)) {
					AddWayNode(ends, 1);
					Expect(ends, 28);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(List_67);
			} finally {
				Helpers.WayPointListCache.Put(List_67);
			}
		}
		
		/// <summary>
		/// Optional clause entered on token 36, which is left for groupByListWayCalc to consume.
		/// </summary>
		protected void Opt15(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_68 = Helpers.WayPointListCache.Get();
			try {
				List_68.CopyFrom(ends);
				AddWayNode(List_68, 0);
				if (CheckLAToken(ends, 36)) {
					AddWayNode(ends, 1);
					groupByListWayCalc(ends);
				}
				ends.AddFrom(List_68);
			} finally {
				Helpers.WayPointListCache.Put(List_68);
			}
		}
		
		/// <summary>
		/// Optional token 29 followed by a logical expression; same shape as Opt14.
		/// </summary>
		protected void Opt16(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_69 = Helpers.WayPointListCache.Get();
			try {
				List_69.CopyFrom(ends);
				AddWayNode(List_69, 0);
				if (CheckLAToken(ends, 29)) {
					AddWayNode(ends, 1);
					Expect(ends, 29);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(List_69);
			} finally {
				Helpers.WayPointListCache.Put(List_69);
			}
		}
		
		/// <summary>
		/// Three-way choice in which the first branch matches nothing: every saved point passes
		/// through it tagged 0, so the result always includes the input points, plus any that
		/// consumed token 25 or token 31.
		/// </summary>
		protected void Alt7(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_70 = Helpers.WayPointListCache.Get();
			try {
				List_70.MoveFrom(ends);
				WayPointList List_71 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_70);
					// There is no lookahead check here, because this branch is the empty
					// alternative.
					AddWayNode(ends, 0);
					List_71.AddFrom(ends);
					ends.CopyFrom(List_70);
					if (CheckLAToken(ends, 25)) {
						AddWayNode(ends, 1);
						Expect(ends, 25);
						List_71.AddFrom(ends);
					}
					ends.CopyFrom(List_70);
					if (CheckLAToken(ends, 31)) {
						AddWayNode(ends, 2);
						Expect(ends, 31);
						List_71.AddFrom(ends);
					}
					ends.MoveFrom(List_71);
				} finally {
					Helpers.WayPointListCache.Put(List_71);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_70);
			}
		}
		
		/// <summary>
		/// Optional choice between tokens 32 and 33, handled by Alt8.
		/// </summary>
		protected void Opt17(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_72 = Helpers.WayPointListCache.Get();
			try {
				List_72.CopyFrom(ends);
				AddWayNode(List_72, 0);
				if (CheckLAToken(ends, 33, 32)) {
					AddWayNode(ends, 1);
					Alt8(ends);
				}
				ends.AddFrom(List_72);
			} finally {
				Helpers.WayPointListCache.Put(List_72);
			}
		}
		
		/// <summary>
		/// Either token 32 alone, or token 33 followed by an expression and the optional Opt18
		/// suffix.
		/// </summary>
		protected void Alt8(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_73 = Helpers.WayPointListCache.Get();
			try {
				List_73.MoveFrom(ends);
				WayPointList List_74 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_73);
					if (CheckLAToken(ends, 32)) {
						AddWayNode(ends, 0);
						Expect(ends, 32);
						List_74.AddFrom(ends);
					}
					ends.CopyFrom(List_73);
					if (CheckLAToken(ends, 33)) {
						AddWayNode(ends, 1);
						Expect(ends, 33);
						expressionWayCalc(ends);
						Opt18(ends);
						List_74.AddFrom(ends);
					}
					ends.MoveFrom(List_74);
				} finally {
					Helpers.WayPointListCache.Put(List_74);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_73);
			}
		}
		
		/// <summary>
		/// Optional suffix of token 34, token 35 and token 1 in that order; a point that stops
		/// partway through is not kept on the taken path.
		/// </summary>
		protected void Opt18(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_75 = Helpers.WayPointListCache.Get();
			try {
				List_75.CopyFrom(ends);
				AddWayNode(List_75, 0);
				if (CheckLAToken(ends, 34)) {
					AddWayNode(ends, 1);
					Expect(ends, 34);
					Expect(ends, 35);
					Expect(ends, 1);
				}
				ends.AddFrom(List_75);
			} finally {
				Helpers.WayPointListCache.Put(List_75);
			}
		}
		
		/// <summary>
		/// Optional table source. The long check lists the tokens that may start one, and token 18
		/// is among them.
		/// </summary>
		protected void Opt19(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_76 = Helpers.WayPointListCache.Get();
			try {
				List_76.CopyFrom(ends);
				AddWayNode(List_76, 0);
				if (CheckLAToken(ends, 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 88, 55, 41, 44, 149, 59, 5, 9, 49, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 18, 42, 57, 12, 142, 46, 141, 159, 119, 126, 13, 148, 66, 145)) {
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(List_76);
			} finally {
				Helpers.WayPointListCache.Put(List_76);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 62 followed by an and-level expression; every stop
		/// point is kept with tag 0.
		/// </summary>
		protected void Iter5(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_77 = Helpers.WayPointListCache.Get();
			try {
				List_77.CopyFrom(ends);
				AddWayNode(List_77, 0);
				do {
					if (CheckLAToken(ends, 62)) {
						AddWayNode(ends, 1);
						Expect(ends, 62);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(List_77, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_77);
			} finally {
				Helpers.WayPointListCache.Put(List_77);
			}
		}
		
		/// <summary>
		/// Zero or more further expressions, each after token 16; Iter8 is the same method.
		/// </summary>
		protected void Iter6(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_78 = Helpers.WayPointListCache.Get();
			try {
				List_78.CopyFrom(ends);
				AddWayNode(List_78, 0);
				do {
					if (CheckLAToken(ends, 16)) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						expressionWayCalc(ends);
						ListAddWithWayNode(List_78, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_78);
			} finally {
				Helpers.WayPointListCache.Put(List_78);
			}
		}
		
		/// <summary>
		/// Optional list of select items: one item, then any number more through Iter7. If the
		/// first token is not in the check, only the tagged skip path remains.
		/// </summary>
		protected void Opt20(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_79 = Helpers.WayPointListCache.Get();
			try {
				List_79.CopyFrom(ends);
				AddWayNode(List_79, 0);
				if (CheckLAToken(ends, 127, 126, 3, 46, 2, 176, 150, 11, 185, 160, 156, 172, 166, 66, 69, 91, 146, 44, 1, 57, 151, 148, 42, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 13, 187, 142, 18, 190, 45, 40, 170, 163, 168, 180, 189, 4, 10, 41, 161, 56, 177, 88, 59, 132, 186, 193, 12, 195, 184, 174, 79, 147, 60, 167, 119, 55, 162, 48, 9, 8, 199, 43, 165, 164, 78, 181, 58, 38, 145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178, 182, 51, 90, 49, 138, 191, 152, 67, 198, 7, 171, 197, 173, 5, 175, 143, 196, 84)) {
					AddWayNode(ends, 1);
					selectItemWayCalc(ends);
					// The first item takes no leading token 16, and only the later items parsed by
					// Iter7 need one.
					Iter7(ends);
				}
				ends.AddFrom(List_79);
			} finally {
				Helpers.WayPointListCache.Put(List_79);
			}
		}
		
		/// <summary>
		/// Repeats token 16 followed by a select item; it exits on the same empty-ends rule as
		/// Iter1.
		/// </summary>
		protected void Iter7(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_80 = Helpers.WayPointListCache.Get();
			try {
				List_80.CopyFrom(ends);
				AddWayNode(List_80, 0);
				do {
					if (CheckLAToken(ends, 16)) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						selectItemWayCalc(ends);
						ListAddWithWayNode(List_80, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_80);
			} finally {
				Helpers.WayPointListCache.Put(List_80);
			}
		}
		
		/// <summary>
		/// Twelve-way choice tagged 0 to 11 in branch order. Most branches are fixed pairs of
		/// tokens, while the branches on tokens 38 and 41 hand their second token to Alt10 and
		/// Alt11.
		/// </summary>
		protected void Alt9(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_81 = Helpers.WayPointListCache.Get();
			try {
				List_81.MoveFrom(ends);
				WayPointList List_82 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 38)) {
						AddWayNode(ends, 0);
						Expect(ends, 38);
						// After token 38, Alt10 accepts token 36, 24 or 39.
						Alt10(ends);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 20)) {
						AddWayNode(ends, 1);
						Expect(ends, 20);
						Expect(ends, 36);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 40)) {
						AddWayNode(ends, 2);
						Expect(ends, 40);
						Expect(ends, 24);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 41)) {
						AddWayNode(ends, 3);
						Expect(ends, 41);
						// After token 41, Alt11 accepts only token 24 or 39, a narrower set than
						// Alt10.
						Alt11(ends);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 42)) {
						AddWayNode(ends, 4);
						Expect(ends, 42);
						Expect(ends, 39);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 43)) {
						AddWayNode(ends, 5);
						Expect(ends, 43);
						Expect(ends, 1);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 44)) {
						AddWayNode(ends, 6);
						Expect(ends, 44);
						Expect(ends, 20);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 45)) {
						AddWayNode(ends, 7);
						Expect(ends, 45);
						Expect(ends, 1);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 46)) {
						AddWayNode(ends, 8);
						Expect(ends, 46);
						Expect(ends, 47);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 48)) {
						AddWayNode(ends, 9);
						Expect(ends, 48);
						Expect(ends, 47);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 49)) {
						AddWayNode(ends, 10);
						Expect(ends, 49);
						Expect(ends, 47);
						List_82.AddFrom(ends);
					}
					ends.CopyFrom(List_81);
					if (CheckLAToken(ends, 50)) {
						AddWayNode(ends, 11);
						Expect(ends, 50);
						Expect(ends, 51);
						List_82.AddFrom(ends);
					}
					ends.MoveFrom(List_82);
				} finally {
					Helpers.WayPointListCache.Put(List_82);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_81);
			}
		}
		
		/// <summary>
		/// Exactly one of tokens 36, 24 or 39, tagged 0, 1 or 2 in that order.
		/// </summary>
		protected void Alt10(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_83 = Helpers.WayPointListCache.Get();
			try {
				List_83.MoveFrom(ends);
				WayPointList List_84 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_83);
					if (CheckLAToken(ends, 36)) {
						AddWayNode(ends, 0);
						Expect(ends, 36);
						List_84.AddFrom(ends);
					}
					ends.CopyFrom(List_83);
					if (CheckLAToken(ends, 24)) {
						AddWayNode(ends, 1);
						Expect(ends, 24);
						List_84.AddFrom(ends);
					}
					ends.CopyFrom(List_83);
					if (CheckLAToken(ends, 39)) {
						AddWayNode(ends, 2);
						Expect(ends, 39);
						List_84.AddFrom(ends);
					}
					ends.MoveFrom(List_84);
				} finally {
					Helpers.WayPointListCache.Put(List_84);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_83);
			}
		}
		
		/// <summary>
		/// Exactly one of tokens 24 or 39, tagged 0 or 1.
		/// </summary>
		protected void Alt11(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_85 = Helpers.WayPointListCache.Get();
			try {
				List_85.MoveFrom(ends);
				WayPointList List_86 = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(List_85);
					if (CheckLAToken(ends, 24)) {
						AddWayNode(ends, 0);
						Expect(ends, 24);
						List_86.AddFrom(ends);
					}
					ends.CopyFrom(List_85);
					if (CheckLAToken(ends, 39)) {
						AddWayNode(ends, 1);
						Expect(ends, 39);
						List_86.AddFrom(ends);
					}
					ends.MoveFrom(List_86);
				} finally {
					Helpers.WayPointListCache.Put(List_86);
				}
			} finally {
				Helpers.WayPointListCache.Put(List_85);
			}
		}
		
		/// <summary>
		/// Identical to Iter6: expressions after token 16, repeated, with the zero-repetition path
		/// tagged 0.
		/// </summary>
		protected void Iter8(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_87 = Helpers.WayPointListCache.Get();
			try {
				List_87.CopyFrom(ends);
				AddWayNode(List_87, 0);
				do {
					if (CheckLAToken(ends, 16)) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						expressionWayCalc(ends);
						ListAddWithWayNode(List_87, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_87);
			} finally {
				Helpers.WayPointListCache.Put(List_87);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 63 followed by a not-level expression; it exits on the
		/// same empty-ends rule as the other Iter methods.
		/// </summary>
		protected void Iter9(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList List_88 = Helpers.WayPointListCache.Get();
			try {
				List_88.CopyFrom(ends);
				AddWayNode(List_88, 0);
				do {
					if (CheckLAToken(ends, 63)) {
						AddWayNode(ends, 1);
						Expect(ends, 63);
						expressionNotWayCalc(ends);
						ListAddWithWayNode(List_88, ends, 0);
					}
				} while(!(ends.Count == 0));
				ends.MoveFrom(List_88);
			} finally {
				Helpers.WayPointListCache.Put(List_88);
			}
		}
	}
}
