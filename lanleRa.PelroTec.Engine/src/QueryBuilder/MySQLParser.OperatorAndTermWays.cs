/*
 * Tracks every parse position that could be valid for the expression part of a MySQL query being
 * typed. Each method takes the live ways in ends, extends them by one grammar construct, and
 * leaves in ends the ways that can follow it. AltN methods try each branch from a saved copy of
 * the incoming ways and merge whatever survives. OptN methods keep both the skipped and the taken
 * path. IterN methods repeat an operator and operand pair. AddWayNode records the branch index a
 * way took, CheckLAToken gates a branch on lookahead token codes, and Expect calls for one code;
 * scratch lists are borrowed from Helpers.WayPointListCache and returned in finally blocks.
 */
using System;


namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  internal partial class MySQLParser : BaseParser
  {
    /// <summary>
    /// Either leaves the ways where they are (branch 0) or runs them through expressionAddWayCalc
    /// (branch 1). The first token list is exactly the union of the codes that open Alt24's six
    /// branches, so the empty branch is offered only where one of those can follow. When
    /// fStrictLogicalExpressions is true the empty branch is never tried. The second list is the
    /// same one Alt26 checks before expressionAddWayCalc, and the two lists share no code, so one
    /// lookahead opens at most one branch here.
    /// </summary>
    protected void Alt23(WayPointList ends)
    {
      // With no live ways there is nothing to extend, and returning before Get leaves the pool
      // untouched; every method below repeats this guard, so an empty list passes straight through
      // a whole chain of calls.
      if (ends.Count == 0)
      {
        return;
      }
      // Borrowed from the pool; the finally block below returns it even when a called method
      // throws, so a failed parse does not leak lists.
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        // actual keeps the incoming ways for the whole method, while ends is refilled from it
        // before every branch.
        actual.MoveFrom(ends);
        // result gathers the ways produced by every branch whose check passed, and only it is
        // handed back to ends at the end.
        var result = Helpers.WayPointListCache.Get();
        try
        {
          // Restoring ends from actual before each branch keeps one branch's consumed tokens and
          // way nodes out of the next branch's starting point.
          ends.CopyFrom(actual);
          if (!fStrictLogicalExpressions
            && CheckLAToken(ends, new[] { 342, 156, 349, 344, 347, 341, 36, 271, 346, 343, 125, 348, 134, 109, 345 }))
          {
            // Node 0 marks the empty alternative: ends keeps its positions unchanged and they go
            // into result as they are.
            AddWayNode(ends, 0);
            // no action
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 5, 318, 8, 252, 314, 333, 288, 280, 59, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 15, 322, 321, 311, 338, 284, 18, 251, 312, 54, 326, 24, 307, 350, 249, 25, 79, 275, 13, 335, 339, 287, 19, 16, 187, 309, 123, 316, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
          {
            AddWayNode(ends, 1);
            expressionAddWayCalc(ends);
            result.AddFrom(ends);
          }
          // ends becomes the union of all branches. If no lookahead matched, result holds nothing,
          // ends ends up empty, and every later method returns at once.
          ends.MoveFrom(result);
        }
        finally
        {
          // result is released only after its ways have been handed to ends, and before actual, in
          // the reverse order of the two Get calls.
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Continuation after a left-hand expression, chosen by lookahead: 271 then Alt25 (non-strict
    /// only); a comparison operator then Alt26; 125, Opt37 and 158; Opt38, 134, an expression and
    /// Opt39; Opt40, 36 and two expressions joined by 31; Opt41, 109 and Alt27 between 257 and 258.
    /// Codes overlap: 271 opens branches 0 and 1, and 156 opens branches 3, 4 and 5, so a single
    /// lookahead can keep several ways alive at once.
    /// </summary>
    protected void Alt24(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          // With fStrictLogicalExpressions set this branch is skipped, although 271 still passes
          // the check in branch 1 below.
          if (!fStrictLogicalExpressions && CheckLAToken(ends, new[] { 271 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 271);
            Alt25(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 342, 349, 344, 347, 341, 271, 346, 343, 348, 345 }))
          {
            AddWayNode(ends, 1);
            comparisonOperatorWayCalc(ends);
            Alt26(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 125 }))
          {
            AddWayNode(ends, 2);
            Expect(ends, 125);
            // Opt37 may take a 156 before the 158 this branch then requires.
            Opt37(ends);
            Expect(ends, 158);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          // Worked case: lookahead 156 passes the checks of branches 3, 4 and 5. Each starts from
          // its own copy of actual, its Opt method takes the 156, and the next Expect call (134,
          // 36 or 109) is where the three ways part.
          if (CheckLAToken(ends, new[] { 156, 134 }))
          {
            AddWayNode(ends, 3);
            Opt38(ends);
            Expect(ends, 134);
            expressionAddWayCalc(ends);
            Opt39(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 156, 36 }))
          {
            AddWayNode(ends, 4);
            Opt40(ends);
            Expect(ends, 36);
            expressionAddWayCalc(ends);
            // Two expressionAddWayCalc runs, joined by 31, are the two operands of this branch;
            // both are required.
            Expect(ends, 31);
            expressionAddWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 156, 109 }))
          {
            AddWayNode(ends, 5);
            Opt41(ends);
            Expect(ends, 109);
            // Alt27 runs only inside the 257 and 258 pair, so the way has to reach 258 after it.
            Expect(ends, 257);
            Alt27(ends);
            Expect(ends, 258);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// After 271 in Alt24 branch 0, exactly one of 220 (node 0) or 91 (node 1) is accepted; any
    /// other lookahead leaves ends empty.
    /// </summary>
    protected void Alt25(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 220 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 220);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 91 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 91);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Right-hand side of a comparison: a plain expression when the lookahead opens one, or
    /// expressionCompWithSetWayCalc when it is 274, 28 or 273. Those three codes are not in the
    /// expression list, so a lookahead never opens both branches.
    /// </summary>
    protected void Alt26(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 5, 318, 8, 252, 314, 333, 288, 280, 59, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 15, 322, 321, 311, 338, 284, 18, 251, 312, 54, 326, 24, 307, 350, 249, 25, 79, 275, 13, 335, 339, 287, 19, 16, 187, 309, 123, 316, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
          {
            AddWayNode(ends, 0);
            expressionAddWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 274, 28, 273 }))
          {
            AddWayNode(ends, 1);
            expressionCompWithSetWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Optional 156 ahead of 158. The skip path in actual is marked node 0 only when the lookahead
    /// is already 158, the code Alt24 requires next, and it is merged back either way. With
    /// lookahead 156, ends takes node 1 and consumes it, and the final AddFrom leaves both the
    /// taken and the skipped ways in ends.
    /// </summary>
    protected void Opt37(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        // CopyFrom rather than MoveFrom: ends has to keep its ways, because the taken path
        // continues from them.
        actual.CopyFrom(ends);
        if (CheckLAToken(actual, new[] { 158 }))
        {
          AddWayNode(actual, 0);
        }
        if (CheckLAToken(ends, new[] { 156 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 156);
        }
        // Union of the ways that took the option (in ends) and the ways that skipped it (in
        // actual).
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Same scheme as Opt37 for an optional 156 ahead of 134; node 0 is recorded on the skip path
    /// only when the lookahead is 134.
    /// </summary>
    protected void Opt38(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        if (CheckLAToken(actual, new[] { 134 }))
        {
          AddWayNode(actual, 0);
        }
        if (CheckLAToken(ends, new[] { 156 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 156);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Optional tail of 272 followed by an expression. Unlike Opt37, the skip path gets node 0
    /// without any check, because whatever follows this option is not tested here.
    /// </summary>
    protected void Opt39(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        AddWayNode(actual, 0);
        if (CheckLAToken(ends, new[] { 272 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 272);
          expressionAddWayCalc(ends);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Optional 156 ahead of 36. For example, lookahead 36 marks the skip path with node 0 and
    /// fails the 156 check, while lookahead 156 sends ends down node 1.
    /// </summary>
    protected void Opt40(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        if (CheckLAToken(actual, new[] { 36 }))
        {
          AddWayNode(actual, 0);
        }
        if (CheckLAToken(ends, new[] { 156 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 156);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Optional 156 ahead of 109, in the same form as Opt38 and Opt40.
    /// </summary>
    protected void Opt41(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        if (CheckLAToken(actual, new[] { 109 }))
        {
          AddWayNode(actual, 0);
        }
        if (CheckLAToken(ends, new[] { 156 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 156);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Contents of the brackets in Alt24 branch 5: a sub-select when the lookahead is 192 or 257,
    /// or an expression list for a broad set of codes. 257 is in both lists, so an opening bracket
    /// keeps both readings alive until later tokens settle it, with node 0 on one way and node 1 on
    /// the other.
    /// </summary>
    protected void Alt27(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 192, 257 }))
          {
            AddWayNode(ends, 0);
            subSelectStatementWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
          {
            AddWayNode(ends, 1);
            expressionsListWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Zero or more rounds of an Alt28 token followed by expressionFactorWayCalc. actual starts as
    /// the zero-round copy and collects the ways that finish each round, so after the loop it holds
    /// exits after zero, one or more rounds.
    /// </summary>
    protected void Iter12(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        // Zero rounds is always allowed, so the copy is marked node 0 before any lookahead is
        // examined.
        AddWayNode(actual, 0);
        {
          // The loop exits only when ends is empty, so it finishes only once CheckLAToken or the
          // called methods leave no way to continue. For lookahead 275, a pass adds node 1, Alt28
          // takes 275 as its node 0, expressionFactorWayCalc runs, and the resulting ways are
          // added to actual before the next check.
          do
          {
            if (CheckLAToken(ends, new[] { 276, 275 }))
            {
              AddWayNode(ends, 1);
              Alt28(ends);
              expressionFactorWayCalc(ends);
              // ListAddWithWayNode receives actual, the ways that just finished a round, and node
              // index 0, the same index the zero-round path was given.
              ListAddWithWayNode(actual, ends, 0);
            }
          } while (ends.Count != 0);
        }
        // Every exit collected in actual becomes the method's result and replaces whatever is left
        // in ends.
        ends.MoveFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Takes 275 as node 0 or 276 as node 1. Only these two codes, the ones Iter12 checks before
    /// calling here, get through.
    /// </summary>
    protected void Alt28(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 275 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 275);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 276 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 276);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Ten single-code branches: 271 as node 0, then 341 to 349 as nodes 1 to 9 in order. These are
    /// the codes Alt24 checks before comparisonOperatorWayCalc. Each list holds one distinct code,
    /// so a lookahead opens at most one branch.
    /// </summary>
    protected void Alt29(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 271 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 271);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 341 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 341);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 342 }))
          {
            AddWayNode(ends, 2);
            Expect(ends, 342);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 343 }))
          {
            AddWayNode(ends, 3);
            Expect(ends, 343);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 344 }))
          {
            AddWayNode(ends, 4);
            Expect(ends, 344);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 345 }))
          {
            AddWayNode(ends, 5);
            Expect(ends, 345);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 346 }))
          {
            AddWayNode(ends, 6);
            Expect(ends, 346);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 347 }))
          {
            AddWayNode(ends, 7);
            Expect(ends, 347);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 348 }))
          {
            AddWayNode(ends, 8);
            Expect(ends, 348);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 349 }))
          {
            AddWayNode(ends, 9);
            Expect(ends, 349);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Three single-code branches: 28 as node 0, 273 as node 1, 274 as node 2. They are the same
    /// three codes Alt26 checks before expressionCompWithSetWayCalc.
    /// </summary>
    protected void Alt30(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 28 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 28);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 273 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 273);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 274 }))
          {
            AddWayNode(ends, 2);
            Expect(ends, 274);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Same loop as Iter12 one level lower: a round is an Alt31 token (153, 79, 278, 268 or 277)
    /// followed by expressionUnaryWayCalc. Node 0 marks both the zero-round copy and every finished
    /// round.
    /// </summary>
    protected void Iter13(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        AddWayNode(actual, 0);
        {
          do
          {
            if (CheckLAToken(ends, new[] { 153, 79, 278, 268, 277 }))
            {
              AddWayNode(ends, 1);
              Alt31(ends);
              expressionUnaryWayCalc(ends);
              ListAddWithWayNode(actual, ends, 0);
            }
          } while (ends.Count != 0);
        }
        ends.MoveFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Gives each of the five Iter13 codes its own node: 268 as 0, 277 as 1, 278 as 2, 153 as 3, 79
    /// as 4. The node index depends on this order, not on the order of the check list in Iter13.
    /// </summary>
    protected void Alt31(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 268 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 268);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 277 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 277);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 278 }))
          {
            AddWayNode(ends, 2);
            Expect(ends, 278);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 153 }))
          {
            AddWayNode(ends, 3);
            Expect(ends, 153);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 79 }))
          {
            AddWayNode(ends, 4);
            Expect(ends, 79);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Either one prefix code (279, 276 or 275) through Alt33 followed by another
    /// expressionUnaryWayCalc, or a term. The term list contains none of 279, 276 or 275, so a
    /// prefix code never opens both branches.
    /// </summary>
    protected void Alt32(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 279, 276, 275 }))
          {
            AddWayNode(ends, 0);
            Alt33(ends);
            expressionUnaryWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 5, 318, 8, 252, 314, 288, 280, 59, 308, 315, 333, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 254, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 305, 327, 320, 325, 337, 306, 16, 281, 23, 2, 334, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 19, 282, 283, 139, 15, 322, 321, 311, 338, 284, 18, 251, 312, 54, 24, 307, 350, 249, 25, 79, 326, 13, 335, 339, 287, 340, 187, 309, 123, 316, 328, 153, 330, 1, 332, 248, 11, 253, 133 }))
          {
            AddWayNode(ends, 1);
            expressionTermWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Takes 276 as node 0, 275 as node 1 or 279 as node 2, the three codes Alt32 checks before
    /// calling here.
    /// </summary>
    protected void Alt33(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 276 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 276);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 275 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 275);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 279 }))
          {
            AddWayNode(ends, 2);
            Expect(ends, 279);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// A single operand with fourteen branches: a bracketed expression, a constant, a column, a
    /// function call, a bracketed sub-select, then dedicated branches for 350, 44, 305, 12, 54 and
    /// 123, and bare 8, 9 and 10. Codes overlap heavily. Lookahead 253 passes the constant,
    /// dbColumn and SQLFunction lists, so three ways leave with nodes 1, 2 and 3. Lookahead 257
    /// keeps both the bracketed expression (node 0) and the bracketed sub-select (node 4).
    /// </summary>
    protected void Alt34(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 257 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 257);
            expressionWayCalc(ends);
            Expect(ends, 258);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 5, 318, 252, 314, 288, 280, 59, 308, 315, 333, 17, 313, 14, 286, 182, 21, 57, 158, 254, 336, 250, 329, 6, 285, 91, 138, 247, 323, 305, 327, 320, 325, 337, 16, 281, 23, 2, 334, 12, 7, 60, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 19, 282, 283, 139, 15, 322, 321, 311, 338, 284, 18, 251, 312, 24, 307, 249, 25, 79, 326, 13, 335, 339, 287, 340, 309, 316, 328, 153, 330, 1, 332, 248, 11, 253 }))
          {
            AddWayNode(ends, 1);
            constantWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          // The column list is close to the function list below; they differ in a few codes (306
          // only here; 133 and 187 only there).
          if (CheckLAToken(ends, new[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
          {
            AddWayNode(ends, 2);
            dbColumnWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 133, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 187, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
          {
            AddWayNode(ends, 3);
            SQLFunctionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          // Shares 257 with branch 0, so the bracket is read both ways and later tokens decide
          // which way survives.
          if (CheckLAToken(ends, new[] { 257 }))
          {
            AddWayNode(ends, 4);
            Expect(ends, 257);
            subSelectStatementWayCalc(ends);
            Expect(ends, 258);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 350 }))
          {
            AddWayNode(ends, 5);
            extractExpressionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 44 }))
          {
            AddWayNode(ends, 6);
            caseFunctionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 305 }))
          {
            AddWayNode(ends, 7);
            castFunctionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 12 }))
          {
            AddWayNode(ends, 8);
            groupConcatFunctionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 54 }))
          {
            AddWayNode(ends, 9);
            convertFunctionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 123 }))
          {
            AddWayNode(ends, 10);
            intervalExpressionWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          // Nodes 11 to 13 each take one bare code: 8, 9 or 10.
          if (CheckLAToken(ends, new[] { 8 }))
          {
            AddWayNode(ends, 11);
            Expect(ends, 8);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 9 }))
          {
            AddWayNode(ends, 12);
            Expect(ends, 9);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 10 }))
          {
            AddWayNode(ends, 13);
            Expect(ends, 10);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// A constant, with thirteen branches. Nodes 0, 1, 2, 4 and 5 take a single code (1, 2, 158, 6,
    /// 3). Node 3 is a string literal, node 6 a system variable, and nodes 7 to 12 take 57, 58, 59,
    /// 60, 138 or 139 followed by their own optional part, Opt42 to Opt47. The string-literal list
    /// shares codes such as 79 and 153 with no other branch here, but it does share codes with
    /// lists in Alt34.
    /// </summary>
    protected void Alt35(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.MoveFrom(ends);
        var result = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 1 }))
          {
            AddWayNode(ends, 0);
            Expect(ends, 1);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 2 }))
          {
            AddWayNode(ends, 1);
            Expect(ends, 2);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 158 }))
          {
            AddWayNode(ends, 2);
            Expect(ends, 158);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 7, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
          {
            AddWayNode(ends, 3);
            stringLiteralWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 6 }))
          {
            AddWayNode(ends, 4);
            Expect(ends, 6);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 3 }))
          {
            AddWayNode(ends, 5);
            Expect(ends, 3);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          // This list is disjoint from the single-code branches above, so a system-variable
          // lookahead opens only node 6.
          if (CheckLAToken(ends, new[] { 307, 333, 324, 325, 312, 328, 337, 321, 327, 338, 311, 308, 318, 336, 322, 310, 314, 332, 335, 326, 317, 309, 320, 334, 316, 313, 315, 329, 319, 330, 323, 331, 339 }))
          {
            AddWayNode(ends, 6);
            systemVariableWayCalc(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          // Opt42 lets 57 stand alone or be followed by its optional part, and both ways are kept.
          if (CheckLAToken(ends, new[] { 57 }))
          {
            AddWayNode(ends, 7);
            Expect(ends, 57);
            Opt42(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 58 }))
          {
            AddWayNode(ends, 8);
            Expect(ends, 58);
            Opt43(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 59 }))
          {
            AddWayNode(ends, 9);
            Expect(ends, 59);
            Opt44(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 60 }))
          {
            AddWayNode(ends, 10);
            Expect(ends, 60);
            Opt45(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 138 }))
          {
            AddWayNode(ends, 11);
            Expect(ends, 138);
            Opt46(ends);
            result.AddFrom(ends);
          }
          ends.CopyFrom(actual);
          if (CheckLAToken(ends, new[] { 139 }))
          {
            AddWayNode(ends, 12);
            Expect(ends, 139);
            Opt47(ends);
            result.AddFrom(ends);
          }
          ends.MoveFrom(result);
        }
        finally
        {
          Helpers.WayPointListCache.Put(result);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// Optional 257 and 258 pair after 57. The skip path gets node 0 without a check. With
    /// lookahead 257, ends takes node 1 and must see 258 straight after, with nothing in between.
    /// </summary>
    protected void Opt42(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        AddWayNode(actual, 0);
        if (CheckLAToken(ends, new[] { 257 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 257);
          Expect(ends, 258);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// The same optional empty pair, 257 then 258, after 58. Both the bare and the bracketed way
    /// end up in ends.
    /// </summary>
    protected void Opt43(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        AddWayNode(actual, 0);
        if (CheckLAToken(ends, new[] { 257 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 257);
          Expect(ends, 258);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
    /// <summary>
    /// The same optional 257 and 258 pair again, here after 59, with the skip path always marked
    /// node 0.
    /// </summary>
    protected void Opt44(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      var actual = Helpers.WayPointListCache.Get();
      try
      {
        actual.CopyFrom(ends);
        AddWayNode(actual, 0);
        if (CheckLAToken(ends, new[] { 257 }))
        {
          AddWayNode(ends, 1);
          Expect(ends, 257);
          Expect(ends, 258);
        }
        ends.AddFrom(actual);
      }
      finally
      {
        Helpers.WayPointListCache.Put(actual);
      }
    }
  }
}
