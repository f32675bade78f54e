/*
 * Works out how a set of parse positions moves through small pieces of an Oracle SQL grammar:
 * optional parts (the Opt methods), choices (Alt) and repetitions (Iter). Each method takes the
 * WayPointList `ends` and tags the branch taken with AddWayNode. CheckLAToken tests the lookahead,
 * Expect consumes tokens, and inherited rule methods such as withClauseWayCalc parse larger parts.
 * When the method returns, `ends` holds the positions that can be reached after that piece.
 * Scratch lists are borrowed from WayPointListCache and given back in finally blocks, and some
 * branches are tried only when ServerVersion is high enough.
 */
using lanleRa.PelroTec.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.QueryBuilder
{
  /// <summary>
  /// Holds no state of its own: the scanner, the SQL context, ServerVersion and every WayCalc rule
  /// come from BaseParser, and the methods here call one another and those inherited rules, all
  /// working on the same `ends` list.
  /// </summary>
  internal class OracleParser : BaseParser
  {

    /// <summary>
    /// Passes the scanner and SQL context straight to BaseParser and does nothing else.
    /// </summary>
    public OracleParser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext) { }

    /// <summary>
    /// Optional token 125. The skip path is a copy of the incoming points tagged as way node 0. The
    /// taken path is `ends` itself, tagged 1, with 125 consumed. Both groups are then merged, so
    /// the caller can continue from either.
    /// </summary>
    protected void Opt1(WayPointList ends)
    {
      // With no incoming positions no path can reach this piece, so the method returns before it
      // borrows a pooled list; every method below starts with the same guard.
      if (ends.Count == 0) return;
      // Each Get is paired with a Put in the finally block, so the list goes back to the cache
      // even when a call inside throws.
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        // The copy keeps the skip path alive, because the calls below advance `ends` in place.
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{125}))
        {
          AddWayNode(ends,1);
          Expect(ends, 125);
        }
        // Adds the skip path back, whether or not the 125 branch matched.
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Chooses between a branch that starts with 98 or 127 (way node 0, nothing consumed here) and
    /// a withClauseWayCalc branch that starts with 124 (way node 1). Both branches start from the
    /// same points, and the results of every matching branch are gathered.
    /// </summary>
    protected void Alt1(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        // The points are moved rather than copied, because `ends` is reloaded for each branch and
        // startedFrom becomes the only record of where the branches start.
        startedFrom.MoveFrom(ends);
        // A second pooled list that gathers the end points of every branch that matched.
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          // Each branch reloads `ends` from startedFrom, so tokens consumed in one branch do not
          // carry into the next.
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends,new[]{98,127}))
          {
            AddWayNode(ends,0);
            // Branch 0 only checks the lookahead; the 98 or 127 token is left for whatever the
            // caller parses next.
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          // Version gate: with ServerVersion 8 only branch 0 can contribute, and with 9 or more
          // the with-clause branch is tried too.
          if (ServerVersion >= 9)
          {
            if (CheckLAToken(ends, new[]{124}))
            {
              AddWayNode(ends,1);
              withClauseWayCalc(ends);
              tempOUT.AddFrom(ends);
            }
          }
          // When no branch matched, tempOUT is empty, so `ends` comes back empty and the Count ==
          // 0 guards in later steps skip them.
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional order-by part: points that see 87 get way node 1 and go through
    /// orderByClauseWayCalc. The skip path is tagged 0 and is always merged back in.
    /// </summary>
    protected void Opt2(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{87}))
        {
          AddWayNode(ends,1);
          orderByClauseWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part that starts at lookahead 50 and continues in forUpdateClauseWayCalc, taking
    /// the same steps as Opt2.
    /// </summary>
    protected void Opt3(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{50}))
        {
          AddWayNode(ends,1);
          forUpdateClauseWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part that starts at lookahead 124 and continues in subQueryRestrictionWayCalc. The
    /// skip path is tagged 0 and is always kept.
    /// </summary>
    protected void Opt4(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{124}))
        {
          AddWayNode(ends,1);
          subQueryRestrictionWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Takes the same steps as Opt1: optional token 125, skip tagged 0 and taken path tagged 1.
    /// </summary>
    protected void Opt5(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{125}))
        {
          AddWayNode(ends,1);
          Expect(ends, 125);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Zero or more repetitions of token 126 followed by withClauseItemWayCalc. startedFrom first
    /// holds the zero-repetition exit, tagged 0, and then gains the end of each finished
    /// repetition. The caller therefore receives the points after 0, 1, 2 and more items.
    /// </summary>
    protected void Iter1(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Iter ---
        AddWayNode(startedFrom,0);
        // The loop stops only when `ends` is empty, so it depends on CheckLAToken, Expect or the
        // item rule draining `ends` once no further 126 follows.
        do
        {
          if (CheckLAToken(ends,new[]{126}))
          {
            AddWayNode(ends,1);
            Expect(ends, 126);
            withClauseItemWayCalc(ends);
            // Each finished repetition is added to startedFrom as another exit tagged 0, while
            // `ends` is kept so the loop can try one more item.
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        // Hands every gathered exit back to the caller in `ends`.
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Repeats Alt2 followed by subQueryExpressionWayCalc while the lookahead is 63, 71 or 113.
    /// Those are the three tokens that Alt2's branches test, so Alt2 is entered only when one of
    /// its branches can apply.
    /// </summary>
    protected void Iter2(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Iter ---
        AddWayNode(startedFrom,0);
        do
        {
          if (CheckLAToken(ends,new[]{63,71,113}))
          {
            AddWayNode(ends,1);
            Alt2(ends);
            subQueryExpressionWayCalc(ends);
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Three token branches: 113 followed by the optional Opt6 (way node 0), 63 alone (node 1), and
    /// 71 alone (node 2). Each branch consumes its token with Expect.
    /// </summary>
    protected void Alt2(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{113}))
          {
            AddWayNode(ends,0);
            Expect(ends, 113);
            Opt6(ends);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{63}))
          {
            AddWayNode(ends,1);
            Expect(ends, 63);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{71}))
          {
            AddWayNode(ends,2);
            Expect(ends, 71);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Unlike Opt1, this method tags the skip path as way node 0 only when CheckLAToken on
    /// startedFrom accepts 98 or 127. The taken path needs token 20.
    /// </summary>
    protected void Opt6(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{98,127}))
        {
          AddWayNode(startedFrom,0);
        }
        if (CheckLAToken(ends, new[]{20}))
        {
          AddWayNode(ends,1);
          Expect(ends, 20);
        }
        // startedFrom is merged back whether or not it was tagged by the check above.
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Zero or more repetitions of token 126 followed by orderByItemWayCalc, with the same exit
    /// gathering as Iter1.
    /// </summary>
    protected void Iter3(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Iter ---
        AddWayNode(startedFrom,0);
        do
        {
          if (CheckLAToken(ends,new[]{126}))
          {
            AddWayNode(ends,1);
            Expect(ends, 126);
            orderByItemWayCalc(ends);
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part: token 81, then one dbColumnWayCalc, then Iter4 for further columns. For the
    /// input 81 c1 126 c2 126 c3, Iter4 starts after c1 and loops twice.
    /// </summary>
    protected void Opt7(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{81}))
        {
          AddWayNode(ends,1);
          Expect(ends, 81);
          dbColumnWayCalc(ends);
          Iter4(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Repeats token 126 followed by dbColumnWayCalc. This loop adds the columns after the first
    /// one that Opt7 reads.
    /// </summary>
    protected void Iter4(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Iter ---
        AddWayNode(startedFrom,0);
        do
        {
          if (CheckLAToken(ends,new[]{126}))
          {
            AddWayNode(ends,1);
            Expect(ends, 126);
            dbColumnWayCalc(ends);
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// The lookahead set {151, 78} combines the first tokens of Alt3's two branches. With
    /// ServerVersion 8, a point that sees 151 passes this check, but Alt3 gates that branch out, so
    /// the taken path gives no points and only the skip path remains.
    /// </summary>
    protected void Opt8(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{151,78}))
        {
          AddWayNode(ends,1);
          Alt3(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Token 78 alone (way node 0), or token 151 followed by token 1 (way node 1). The 151 branch
    /// is tried only on newer servers.
    /// </summary>
    protected void Alt3(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{78}))
          {
            AddWayNode(ends,0);
            Expect(ends, 78);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          // `> 8` admits version 9 and up, the same range as the `>= 9` tests in Alt1, Alt5 and
          // Alt9.
          if (ServerVersion > 8)
          {
            if (CheckLAToken(ends, new[]{151}))
            {
              AddWayNode(ends,1);
              Expect(ends, 151);
              Expect(ends, 1);
              tempOUT.AddFrom(ends);
            }
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Two fixed sequences: 204 then 203 (way node 0), or 30 then 85 followed by the optional Opt9
    /// (way node 1). Each branch is gated by its first token only; the tokens after it are left to
    /// Expect.
    /// </summary>
    protected void Alt4(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{204}))
          {
            AddWayNode(ends,0);
            Expect(ends, 204);
            Expect(ends, 203);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{30}))
          {
            AddWayNode(ends,1);
            Expect(ends, 30);
            Expect(ends, 85);
            Opt9(ends);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional token 205 followed by expressionLogicalWayCalc; the skip path is tagged 0.
    /// </summary>
    protected void Opt9(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{205}))
        {
          AddWayNode(ends,1);
          Expect(ends, 205);
          expressionLogicalWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Takes the same steps and version gate as Alt1: 98 or 127 with nothing consumed, or, on
    /// ServerVersion 9 and up, 124 into withClauseWayCalc.
    /// </summary>
    protected void Alt5(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends,new[]{98,127}))
          {
            AddWayNode(ends,0);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (ServerVersion >= 9)
          {
            if (CheckLAToken(ends, new[]{124}))
            {
              AddWayNode(ends,1);
              withClauseWayCalc(ends);
              tempOUT.AddFrom(ends);
            }
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Takes the same steps as Opt2: optional orderByClauseWayCalc when the lookahead is 87.
    /// </summary>
    protected void Opt10(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{87}))
        {
          AddWayNode(ends,1);
          orderByClauseWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Token 4 (way node 0), token 5 (way node 1), or, for any token in the long list,
    /// keywordAsIdentifierWayCalc (way node 2). A token missing from that list can never enter
    /// branch 2, so the list must stay in step with what keywordAsIdentifierWayCalc accepts.
    /// </summary>
    protected void Alt6(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{4}))
          {
            AddWayNode(ends,0);
            Expect(ends, 4);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{5}))
          {
            AddWayNode(ends,1);
            Expect(ends, 5);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends,new[]{248,226,257,255,228,243,12,245,241,239,234,252,229,223,11,9,253,254,233,153,235,17,149,232,16,244,249,13,230,250,256,238,225,201,224,10,240,227,237,231,14,242,247,92,152,236,15,251,246}))
          {
            AddWayNode(ends,2);
            keywordAsIdentifierWayCalc(ends);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional choice: the check lets in 42 or 25, and Alt7 then decides which of the two is
    /// consumed.
    /// </summary>
    protected void Opt11(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{42,25}))
        {
          AddWayNode(ends,1);
          Alt7(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Token 25 gives way node 0 and token 42 gives way node 1. The node numbers follow the order
    /// of the branches, not the order of tokens in Opt11's lookahead array.
    /// </summary>
    protected void Alt7(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{25}))
          {
            AddWayNode(ends,0);
            Expect(ends, 25);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{42}))
          {
            AddWayNode(ends,1);
            Expect(ends, 42);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Token 98 leads to querySpecificationWayCalc (way node 0) without any Expect here, so that
    /// rule starts at the 98. Token 127 is consumed, then queryExpressionWayCalc runs, then token
    /// 128 must close it (way node 1), which lets a query be nested between those two tokens.
    /// </summary>
    protected void Alt8(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{98}))
          {
            AddWayNode(ends,0);
            querySpecificationWayCalc(ends);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{127}))
          {
            AddWayNode(ends,1);
            Expect(ends, 127);
            queryExpressionWayCalc(ends);
            Expect(ends, 128);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part at lookahead 51 that continues in fromClauseWayCalc; the skip path is tagged
    /// 0.
    /// </summary>
    protected void Opt12(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{51}))
        {
          AddWayNode(ends,1);
          fromClauseWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional token 123 followed by expressionLogicalWayCalc.
    /// </summary>
    protected void Opt13(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{123}))
        {
          AddWayNode(ends,1);
          Expect(ends, 123);
          expressionLogicalWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Branch 0 has no lookahead test and consumes nothing, so every incoming point passes through
    /// tagged 0 as an empty choice. On ServerVersion 9 and up, points that see 104 or 35 can also
    /// go into hierarchicalQueryClauseWayCalc (way node 1). With ServerVersion 8 the output is just
    /// the input tagged 0.
    /// </summary>
    protected void Alt9(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          AddWayNode(ends,0);
          tempOUT.AddFrom(ends);
          ends.CopyFrom(startedFrom);
          if (ServerVersion >= 9)
          {
            if (CheckLAToken(ends,new[]{104,35}))
            {
              AddWayNode(ends,1);
              hierarchicalQueryClauseWayCalc(ends);
              tempOUT.AddFrom(ends);
            }
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part at lookahead 53 that continues in groupByListWayCalc, which is handed the 53
    /// unconsumed.
    /// </summary>
    protected void Opt14(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{53}))
        {
          AddWayNode(ends,1);
          groupByListWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional token 54 followed by expressionLogicalWayCalc.
    /// </summary>
    protected void Opt15(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{54}))
        {
          AddWayNode(ends,1);
          Expect(ends, 54);
          expressionLogicalWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part at lookahead 130 that continues in modelClauseWayCalc.
    /// </summary>
    protected void Opt16(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{130}))
        {
          AddWayNode(ends,1);
          modelClauseWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// An empty choice (way node 0, always added and consuming nothing) or one of the single tokens
    /// 20, 43 or 114 (way nodes 1 to 3). Because branch 0 always contributes, this method never
    /// empties `ends` on its own.
    /// </summary>
    protected void Alt10(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          AddWayNode(ends,0);
          tempOUT.AddFrom(ends);
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{20}))
          {
            AddWayNode(ends,1);
            Expect(ends, 20);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{43}))
          {
            AddWayNode(ends,2);
            Expect(ends, 43);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{114}))
          {
            AddWayNode(ends,3);
            Expect(ends, 114);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Optional part: when the lookahead is any token in the long list, tableSourceWayCalc runs
    /// from that token (way node 1); the skip path is tagged 0.
    /// </summary>
    protected void Opt17(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        if (CheckLAToken(ends,new[]{248,233,127,257,255,228,243,9,12,108,245,241,239,234,4,229,223,11,236,5,253,254,153,235,17,149,203,232,16,244,249,13,230,250,256,238,225,201,224,10,240,252,227,237,231,14,242,247,92,152,226,15,251,246}))
        {
          AddWayNode(ends,1);
          tableSourceWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Zero or more repetitions of token 86 followed by expressionAndWayCalc, with each
    /// repetition's end added as an exit.
    /// </summary>
    protected void Iter5(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Iter ---
        AddWayNode(startedFrom,0);
        do
        {
          if (CheckLAToken(ends,new[]{86}))
          {
            AddWayNode(ends,1);
            Expect(ends, 86);
            expressionAndWayCalc(ends);
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// The skip path is tagged way node 0 only when the lookahead is 35. The taken path needs 104,
    /// then 124, then expressionLogicalWayCalc. Tokens 104 and 35 are the same pair that starts
    /// Alt9's hierarchical branch.
    /// </summary>
    protected void Opt18(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{35}))
        {
          AddWayNode(startedFrom,0);
        }
        if (CheckLAToken(ends, new[]{104}))
        {
          AddWayNode(ends,1);
          Expect(ends, 104);
          Expect(ends, 124);
          expressionLogicalWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// When the lookahead is any token in the long list, the point passes unchanged (way node 0).
    /// On ServerVersion 10 and up, token 129 is consumed instead (way node 1). With version 9, a
    /// 129 that is not in the long list gives no path.
    /// </summary>
    protected void Alt11(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends,new[]{226,116,247,6,138,254,13,161,241,162,256,3,249,234,7,231,239,251,237,264,225,57,260,245,112,17,257,263,242,127,43,227,218,66,114,261,47,5,12,27,224,258,229,16,67,14,228,157,265,149,238,1,250,201,100,152,2,173,235,11,10,65,20,222,262,9,243,246,79,217,240,153,244,92,252,4,230,259,255,236,15,107,233,253,89,156,223,77,232,248}))
          {
            AddWayNode(ends,0);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (ServerVersion >= 10)
          {
            if (CheckLAToken(ends, new[]{129}))
            {
              AddWayNode(ends,1);
              Expect(ends, 129);
              tempOUT.AddFrom(ends);
            }
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Zero or more repetitions of token 126 followed by expressionWayCalc, gathering each end as
    /// an exit.
    /// </summary>
    protected void Iter6(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Iter ---
        AddWayNode(startedFrom,0);
        do
        {
          if (CheckLAToken(ends,new[]{126}))
          {
            AddWayNode(ends,1);
            Expect(ends, 126);
            expressionWayCalc(ends);
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// The skip path is tagged 0 when the lookahead is one of 145, 144, 131, 142 or 141. The taken
    /// path into modelCellReferenceOptionsWayCalc needs one of eight tokens. Tokens 141, 142, 131,
    /// 145 and 144 are in both sets, so a point seeing one of them is tagged on both paths.
    /// </summary>
    protected void Opt19(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{145,144,131,142,141}))
        {
          AddWayNode(startedFrom,0);
        }
        if (CheckLAToken(ends, new[]{149,147,141,142,114,131,145,144}))
        {
          AddWayNode(ends,1);
          modelCellReferenceOptionsWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// The skip path is tagged 0 for lookahead 144, 131, 142 or 141; lookahead 145 leads into
    /// modelReturnRowsClauseWayCalc instead.
    /// </summary>
    protected void Opt20(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{144,131,142,141}))
        {
          AddWayNode(startedFrom,0);
        }
        if (CheckLAToken(ends, new[]{145}))
        {
          AddWayNode(ends,1);
          modelReturnRowsClauseWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Repeats modelReferenceWayCalc while the lookahead is 141. Unlike Iter1, the zero-repetition
    /// exit is tagged way node 0 only when the lookahead is 144, 131 or 142.
    /// </summary>
    protected void Iter7(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{144,131,142}))
        {
          AddWayNode(startedFrom,0);
        }
        //--- Iter ---
        do
        {
          if (CheckLAToken(ends,new[]{141}))
          {
            AddWayNode(ends,1);
            modelReferenceWayCalc(ends);
            // Each finished model reference becomes another exit tagged 0, and the loop goes on
            // looking for a further 141.
            ListAddWithWayNode(startedFrom, ends, 0);
          }
        } while (ends.Count != 0);
        ends.MoveFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// 147 then 148 (way node 0), 149 then 148 (way node 1), or an empty choice (way node 2) that
    /// always passes the incoming points through.
    /// </summary>
    protected void Alt12(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{147}))
          {
            AddWayNode(ends,0);
            Expect(ends, 147);
            Expect(ends, 148);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{149}))
          {
            AddWayNode(ends,1);
            Expect(ends, 149);
            Expect(ends, 148);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          AddWayNode(ends,2);
          tempOUT.AddFrom(ends);
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// 114 then 142 (way node 0), 114 then 150 then 141 (way node 1), or the empty choice (way node
    /// 2). The first two branches both test 114 and run from the same start, so the Expect calls
    /// after 114 decide which path goes on.
    /// </summary>
    protected void Alt13(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{114}))
          {
            AddWayNode(ends,0);
            Expect(ends, 114);
            Expect(ends, 142);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{114}))
          {
            AddWayNode(ends,1);
            Expect(ends, 114);
            Expect(ends, 150);
            Expect(ends, 141);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          AddWayNode(ends,2);
          tempOUT.AddFrom(ends);
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// Token 20 (way node 0) or token 146 (way node 1); with neither present `ends` comes back
    /// empty.
    /// </summary>
    protected void Alt14(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.MoveFrom(ends);
        WayPointList tempOUT = WayPointListCache.Get();
        try
        {
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{20}))
          {
            AddWayNode(ends,0);
            Expect(ends, 20);
            tempOUT.AddFrom(ends);
          }
          ends.CopyFrom(startedFrom);
          if (CheckLAToken(ends, new[]{146}))
          {
            AddWayNode(ends,1);
            Expect(ends, 146);
            tempOUT.AddFrom(ends);
          }
          ends.MoveFrom(tempOUT);
        }
        finally
        {
          WayPointListCache.Put(tempOUT);
        }
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// No lookahead test at all: every point is both kept as a skip (way node 0) and sent into
    /// modelCellReferenceOptionsWayCalc (way node 1), so the outcome depends entirely on that
    /// rule's own checks.
    /// </summary>
    protected void Opt21(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        AddWayNode(startedFrom,0);
        AddWayNode(ends,1);
        modelCellReferenceOptionsWayCalc(ends);
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// The skip path is tagged 0 for lookahead 144 or 142; the taken path consumes 131 and then
    /// runs identifierWayCalc.
    /// </summary>
    protected void Opt22(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{144,142}))
        {
          AddWayNode(startedFrom,0);
        }
        if (CheckLAToken(ends, new[]{131}))
        {
          AddWayNode(ends,1);
          Expect(ends, 131);
          identifierWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }

    /// <summary>
    /// The skip path is tagged 0 for lookahead 132. The taken path into
    /// modelCellReferenceOptionsWayCalc accepts 132, 149, 147 or 114, so a point that sees 132 is
    /// tagged on both paths.
    /// </summary>
    protected void Opt23(WayPointList ends)
    {
      if (ends.Count == 0) return;
      WayPointList startedFrom = WayPointListCache.Get();
      try
      {
        startedFrom.CopyFrom(ends);
        //--- Opt ---
        if (CheckLAToken(startedFrom,new[]{132}))
        {
          AddWayNode(startedFrom,0);
        }
        if (CheckLAToken(ends, new[]{132,149,147,114}))
        {
          AddWayNode(ends,1);
          modelCellReferenceOptionsWayCalc(ends);
        }
        ends.AddFrom(startedFrom);
      }
      finally
      {
        WayPointListCache.Put(startedFrom);
      }
    }
  }
}
