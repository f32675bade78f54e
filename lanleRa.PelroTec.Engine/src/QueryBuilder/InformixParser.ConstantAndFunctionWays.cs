/*
 * Pushes sets of candidate parse positions through a group of grammar rules. Each method takes a
 * WayPointList of the positions reached so far and refills it with every position reachable after
 * its rule, following each branch whose lookahead token matches instead of picking one. Alt
 * methods run every matching alternative from the same start and merge the results, Opt methods
 * merge a skip copy with the consuming path, and Iter17 loops a repeated part. AddWayNode tags
 * points with the index of the branch taken, Expect is called for each fixed token in order, and
 * Alt48 reaches every method here except Iter17, Alt60 and Opt58. Scratch lists come from
 * Helpers.WayPointListCache and go back to it in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  internal partial class InformixParser : BaseParser
  {
	  /// <summary>
	  /// Zero or more repetitions of token 23 followed by an expression: ends0 collects every point
	  /// where the repetition may stop, while ends is pushed one repetition further on each pass.
	  /// </summary>
	  protected void Iter17(WayPointList ends)
	  {
		  // An empty list means no path survived, so the method returns before taking a pooled
		  // list; every method in this class starts with the same guard.
		  if (ends.Count == 0) return;
		  WayPointList ends0 = Helpers.WayPointListCache.Get();
		  try
		  {
			  // ends0 starts as a copy of the incoming points, so stopping after zero repetitions
			  // is part of the result.
			  ends0.CopyFrom(ends);
			  // The stop branch (node 0) is recorded on the zero-repetition copy only when the
			  // lookahead is token 31.
			  if ( CheckLAToken(ends0, new int[]{31  })) 
			  {
				  AddWayNode(ends0, 0);
			  }
			  // The loop ends only once ends is empty, so each pass must either advance the points
			  // in ends or leave ends empty.
			  do
			  {
				  if ( CheckLAToken(ends, new int[]{23  })) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 23);
					  expressionWayCalc(ends);
					  // The points after each pass are added into ends0 with node 0 while ends
					  // keeps going, so for input 23, expression, 23, expression ends0 holds the
					  // start points plus the points after the first and after the second
					  // repetition.
					  ListAddWithWayNode(ends0, ends, 0);
				  }
			  } while (ends.Count != 0);
			  // The gathered stop points become the result in the caller's list.
			  ends.MoveFrom(ends0);
		  }
		  finally
		  {
			  // Returning the list in finally puts it back in the cache even when Expect or a
			  // nested rule throws.
			  Helpers.WayPointListCache.Put(ends0);
		  }
	  }
	  /// <summary>
	  /// Fourteen alternatives, tagged 0 to 13 in the order written; branches 1, 2 and 12 also need
	  /// IsIDS(0) to be true. Every branch whose check passes runs from the same start points, and
	  /// the results are merged.
	  /// </summary>
	  protected void Alt48(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  // startEnds keeps the original points and ends is refilled from it before each
			  // branch, so no branch sees what an earlier one consumed.
			  startEnds.MoveFrom(ends);
			  // endsAlt accumulates the end points of every branch that ran.
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{131})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 131);
					  // Branch 0 is token 131 followed by an optional qualifier range (Opt36).
					  Opt36(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  // IsIDS(0) is tested before the lookahead, so branches 1 and 2 are skipped
				  // entirely when it is false.
				  if ( IsIDS(0)  && 
					  (CheckLAToken(ends, new int[]{132  }))) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 132);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if ( IsIDS(0)  && 
					  (CheckLAToken(ends, new int[]{133  }))) 
				  {
					  AddWayNode(ends, 2);
					  Expect(ends, 133);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{134})) 
				  {
					  AddWayNode(ends, 3);
					  Expect(ends, 134);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{135})) 
				  {
					  AddWayNode(ends, 4);
					  Expect(ends, 135);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{136})) 
				  {
					  AddWayNode(ends, 5);
					  Expect(ends, 136);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{137})) 
				  {
					  AddWayNode(ends, 6);
					  Expect(ends, 137);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  // Branch 7 has no Expect, so stringLiteralWayCalc is entered with token 7 still
				  // ahead.
				  if (CheckLAToken(ends, new int[]{7})) 
				  {
					  AddWayNode(ends, 7);
					  stringLiteralWayCalc(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 8);
					  Expect(ends, 1);
					  // Token 1 and token 2 each take an optional tail of token 138 plus a
					  // qualifier, through Opt38 and Opt39.
					  Opt38(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 9);
					  Expect(ends, 2);
					  Opt39(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  // Branch 10 runs 126, 30, Alt49, 31, a qualifier, 127, a second qualifier and an
				  // optional parenthesised token 1 (Opt50).
				  if (CheckLAToken(ends, new int[]{126})) 
				  {
					  AddWayNode(ends, 10);
					  Expect(ends, 126);
					  Expect(ends, 30);
					  Alt49(ends);
					  Expect(ends, 31);
					  SQLDateTimeQualifierWayCalc(ends);
					  Expect(ends, 127);
					  SQLDateTimeQualifierWayCalc(ends);
					  Opt50(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  // Branch 11 runs 125, 30, Alt55 then Alt56, 31, a qualifier with optional 30 1
				  // 31 (Opt55), 127, a qualifier and the same optional group (Opt56).
				  if (CheckLAToken(ends, new int[]{125})) 
				  {
					  AddWayNode(ends, 11);
					  Expect(ends, 125);
					  Expect(ends, 30);
					  Alt55(ends);
					  Alt56(ends);
					  Expect(ends, 31);
					  SQLDateTimeQualifierWayCalc(ends);
					  Opt55(ends);
					  Expect(ends, 127);
					  SQLDateTimeQualifierWayCalc(ends);
					  Opt56(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  // The thirteen tokens are the same set that Opt57 and identifierWayCalc start
				  // on, so this branch runs only when an identifier can come next.
				  if ( IsIDS(0)  && 
					  (CheckLAToken(ends, new int[]{11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5}))) 
				  {
					  AddWayNode(ends, 12);
					  // Opt57 allows one extra identifier and token 74 in front, so the branch
					  // accepts identifier 74 then 139 or 140, with an optional leading identifier
					  // 74 pair.
					  Opt57(ends);
					  identifierWayCalc(ends);
					  Expect(ends, 74);
					  Alt59(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{61})) 
				  {
					  AddWayNode(ends, 13);
					  Expect(ends, 61);
					  endsAlt.AddFrom(ends);
				  }
				  // The result is the union of all branches that ran; if none matched, ends comes
				  // back empty and every later call on it returns at once.
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional part: a qualifier, 127, a qualifier and an optional 30 1 31 group, taken when the
	  /// lookahead is one of the seven tokens listed. The skip path is always kept.
	  /// </summary>
	  protected void Opt36(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  // The skip copy is taken before anything is consumed and tagged node 0 with no
			  // lookahead test, so it survives even when the optional part also matches.
			  startEnds.CopyFrom(ends);
			  AddWayNode(startEnds, 0);
			  if ( CheckLAToken(ends, new int[]{91  , 90  , 89  , 94  , 93  , 95  , 92  })) 
			  {
				  AddWayNode(ends, 1);
				  SQLDateTimeQualifierWayCalc(ends);
				  Expect(ends, 127);
				  SQLDateTimeQualifierWayCalc(ends);
				  Opt37(ends);
			  }
			  // The skip path is merged with the consuming path (node 1), giving both outcomes to
			  // the caller.
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional 30, 1, 31 group with an untested skip; Opt50 and Opt56 have the same body.
	  /// </summary>
	  protected void Opt37(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  AddWayNode(startEnds, 0);
			  if (CheckLAToken(ends, new int[]{30})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 30);
				  Expect(ends, 1);
				  Expect(ends, 31);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional token 138 followed by a qualifier, used after token 1 in Alt48.
	  /// </summary>
	  protected void Opt38(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  AddWayNode(startEnds, 0);
			  if (CheckLAToken(ends, new int[]{138})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 138);
				  SQLDateTimeQualifierWayCalc(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Same body as Opt38, used after token 2 in Alt48.
	  /// </summary>
	  protected void Opt39(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  AddWayNode(startEnds, 0);
			  if (CheckLAToken(ends, new int[]{138})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 138);
				  SQLDateTimeQualifierWayCalc(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Either token 2 alone (node 0) or token 1 followed by Alt50 (node 1); since the two
	  /// lookaheads differ, at most one branch runs for a given token.
	  /// </summary>
	  protected void Alt49(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 1);
					  Alt50(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Five alternatives whose first tokens overlap, so several can run together. With lookahead
	  /// 79, branches 3 and 4 both run: one continues 79, 1 and Opt49, the other 79, 2, and both
	  /// results are merged. With lookahead 70, branches 0 and 1 both run.
	  /// </summary>
	  protected void Alt50(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  // Branch 0 also accepts token 31 because Opt40 may consume nothing, leaving 31
				  // for the Expect that follows Alt49 in Alt48.
				  if (CheckLAToken(ends, new int[]{70  , 31  })) 
				  {
					  AddWayNode(ends, 0);
					  Opt40(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{70})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 70);
					  Expect(ends, 1);
					  Expect(ends, 1);
					  Opt45(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 2);
					  Expect(ends, 1);
					  Opt47(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{79})) 
				  {
					  AddWayNode(ends, 3);
					  Expect(ends, 79);
					  Expect(ends, 1);
					  Opt49(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{79})) 
				  {
					  AddWayNode(ends, 4);
					  Expect(ends, 79);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional 70 and 1 followed by Opt41. The skip copy gets node 0 only when the lookahead is
	  /// 31, the token Alt48 expects next.
	  /// </summary>
	  protected void Opt40(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{70})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 70);
				  Expect(ends, 1);
				  Opt41(ends);
			  }
			  // The skip copy is merged back after the test, whether or not node 0 was recorded on
			  // it.
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Second level of the nested chain 70 1, then 70 1, then 1, then 79 1, then 79 and 1 or 2
	  /// (Opt40 to Opt44 and Alt51); each level is optional with the same 31-guarded skip.
	  /// </summary>
	  protected void Opt41(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{70})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 70);
				  Expect(ends, 1);
				  Opt42(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Third level: a single token 1 and then Opt43.
	  /// </summary>
	  protected void Opt42(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{1})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 1);
				  Opt43(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Fourth level: 79 and 1, then Opt44.
	  /// </summary>
	  protected void Opt43(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Expect(ends, 1);
				  Opt44(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Last level: 79 and then a choice of 1 or 2 (Alt51).
	  /// </summary>
	  protected void Opt44(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Alt51(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Token 1 gives node 0 and token 2 gives node 1; Alt52, Alt53, Alt54, Alt57 and Alt58 have
	  /// identical bodies.
	  /// </summary>
	  protected void Alt51(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Used after Alt50 branch 1's 70 1 1: optional 79 1, then an optional 79 with 1 or 2 (Opt46,
	  /// Alt52).
	  /// </summary>
	  protected void Opt45(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Expect(ends, 1);
				  Opt46(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Inner level of Opt45: token 79 and then Alt52; the skip is guarded by 31 like its parent.
	  /// </summary>
	  protected void Opt46(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Alt52(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  protected void Alt52(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Used after Alt50 branch 2's token 1: the same 79 1, then 79 with 1 or 2 shape as Opt45,
	  /// through Opt48 and Alt53.
	  /// </summary>
	  protected void Opt47(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Expect(ends, 1);
				  Opt48(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Inner level of Opt47: token 79 and then Alt53.
	  /// </summary>
	  protected void Opt48(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Alt53(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  protected void Alt53(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Used after Alt50 branch 3's 79 1: an optional 79 followed by 1 or 2 (Alt54).
	  /// </summary>
	  protected void Opt49(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Alt54(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  protected void Alt54(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Ends branch 10 of Alt48; the skip is not guarded because no fixed token follows it here.
	  /// </summary>
	  protected void Opt50(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  AddWayNode(startEnds, 0);
			  if (CheckLAToken(ends, new int[]{30})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 30);
				  Expect(ends, 1);
				  Expect(ends, 31);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Branch 0 consumes nothing but runs only when the lookahead is 1 or 2, the tokens every
	  /// Alt56 branch starts with; branches 1 and 2 consume token 69 or token 70.
	  /// </summary>
	  protected void Alt55(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1  , 2  })) 
				  {
					  AddWayNode(ends, 0);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{69})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 69);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{70})) 
				  {
					  AddWayNode(ends, 2);
					  Expect(ends, 70);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Four branches start with token 1, so a lookahead of 1 runs branches 0 to 3 together: 1
	  /// with Opt51; 1 1 with Opt52; 1 79 1 with Opt54; 1 79 2. Branch 4 is token 2 alone.
	  /// </summary>
	  protected void Alt56(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  Opt51(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 1);
					  Expect(ends, 1);
					  Opt52(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 2);
					  Expect(ends, 1);
					  Expect(ends, 79);
					  Expect(ends, 1);
					  Opt54(ends);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 3);
					  Expect(ends, 1);
					  Expect(ends, 79);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 4);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional 70 and 1; the skip is guarded by 31, which Alt48 branch 11 expects right after
	  /// Alt56.
	  /// </summary>
	  protected void Opt51(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{70})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 70);
				  Expect(ends, 1);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional 79 1 followed by Opt53, which adds an optional 79 with 1 or 2.
	  /// </summary>
	  protected void Opt52(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Expect(ends, 1);
				  Opt53(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Token 79 and then Alt57; the skip keeps the same 31 guard.
	  /// </summary>
	  protected void Opt53(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Alt57(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  protected void Alt57(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Used after Alt56 branch 2's 1 79 1: an optional 79 followed by 1 or 2 (Alt58).
	  /// </summary>
	  protected void Opt54(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{79})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 79);
				  Alt58(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  protected void Alt58(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{1})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 1);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{2})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 2);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// The skip is guarded by 127 rather than 31 because Alt48 branch 11 expects token 127 right
	  /// after this rule.
	  /// </summary>
	  protected void Opt55(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{127  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{30})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 30);
				  Expect(ends, 1);
				  Expect(ends, 31);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Ends branch 11 of Alt48; the skip is not guarded because no fixed token follows it here.
	  /// </summary>
	  protected void Opt56(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  AddWayNode(startEnds, 0);
			  if (CheckLAToken(ends, new int[]{30})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 30);
				  Expect(ends, 1);
				  Expect(ends, 31);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// The skip and the consuming path test the same identifier-start set, since an identifier
	  /// must follow either way. With such a lookahead both paths are kept, and whether token 74
	  /// appears after the first identifier decides which path continues.
	  /// </summary>
	  protected void Opt57(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{11  , 59  , 12  , 129  , 58  , 16  , 9  , 13  , 4  , 14  , 10  , 15  , 5  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{11  , 59  , 12  , 129  , 58  , 16  , 9  , 13  , 4  , 14  , 10  , 15  , 5  })) 
			  {
				  AddWayNode(ends, 1);
				  identifierWayCalc(ends);
				  Expect(ends, 74);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Token 139 gives node 0 and token 140 gives node 1.
	  /// </summary>
	  protected void Alt59(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{139})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 139);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{140})) 
				  {
					  AddWayNode(ends, 1);
					  Expect(ends, 140);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Branch 0: 129, 30, an expression, Opt58, 31. Branch 1: a dbObject, 30, a parameter list,
	  /// 31. Branch 1's start set also contains 129 and 74, so a lookahead of 129 runs both
	  /// branches.
	  /// </summary>
	  protected void Alt60(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.MoveFrom(ends);
			  WayPointList endsAlt = Helpers.WayPointListCache.Get();
			  try
			  {
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{129})) 
				  {
					  AddWayNode(ends, 0);
					  Expect(ends, 129);
					  Expect(ends, 30);
					  expressionWayCalc(ends);
					  Opt58(ends);
					  Expect(ends, 31);
					  endsAlt.AddFrom(ends);
				  }
				  ends.CopyFrom(startEnds);
				  if (CheckLAToken(ends, new int[]{11  , 59  , 12  , 129  , 58  , 74  , 16  , 9  , 13  , 4  , 14  , 10  , 15  , 5  })) 
				  {
					  AddWayNode(ends, 1);
					  dbObjectWayCalc(ends);
					  Expect(ends, 30);
					  functionParametersListWayCalc(ends);
					  Expect(ends, 31);
					  endsAlt.AddFrom(ends);
				  }
				  ends.MoveFrom(endsAlt);
			  }
			  finally
			  {
				  Helpers.WayPointListCache.Put(endsAlt);
			  }
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
	  /// <summary>
	  /// Optional 23, a qualifier, 127, a qualifier; the skip is guarded by 31, which Alt60 branch
	  /// 0 expects next.
	  /// </summary>
	  protected void Opt58(WayPointList ends)
	  {
		  if (ends.Count == 0) return;
		  WayPointList startEnds = Helpers.WayPointListCache.Get();
		  try
		  {
			  startEnds.CopyFrom(ends);
			  if ( CheckLAToken(startEnds, new int[]{31  })) 
			  {
				  AddWayNode(startEnds, 0);
			  }
			  if (CheckLAToken(ends, new int[]{23})) 
			  {
				  AddWayNode(ends, 1);
				  Expect(ends, 23);
				  SQLDateTimeQualifierWayCalc(ends);
				  Expect(ends, 127);
				  SQLDateTimeQualifierWayCalc(ends);
			  }
			  ends.AddFrom(startEnds);
		  }
		  finally
		  {
			  Helpers.WayPointListCache.Put(startEnds);
		  }
	  }
  }
}
