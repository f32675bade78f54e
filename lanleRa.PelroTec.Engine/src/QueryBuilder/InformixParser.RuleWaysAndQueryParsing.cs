/*
 * Builds a SELECT statement tree for an Informix grammar in two passes that must stay in step. The
 * way-calculation half (the Alt, Iter and *WayCalc methods) pushes a WayPointList of candidate
 * parse positions through each rule. At each point it tests lookahead tokens, records the chosen
 * alternative or repetition with AddWayNode, and consumes expected tokens, keeping the results of
 * every alternative whose lookahead matches. The parsing half (Informix, selectStatement and the
 * rule methods below it) then consumes tokens with Get() and picks optionals, loops and switch
 * cases by reading the recorded choice from GetWayNode().Data, instead of testing tokens itself.
 * Each parse method follows the structure of its *WayCalc counterpart, so a change to one needs
 * the same change in the other.
 */
using System;


namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  // InformixParser class to define methods
  internal partial class InformixParser : BaseParser 
  {
    //Collapsed Alternative.
    protected void Alt61( WayPointList ends) 
    {
      // With no positions there is nothing to explore, so the method returns before borrowing any
      // pooled lists and leaves ends empty.
      if(ends.Count == 0) return;

      // tempWPL31 holds the incoming positions so that every alternative below can restart from
      // the same place.
      WayPointList tempWPL31 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL31.MoveFrom(ends);

        // endsFrom60 gathers the end positions of every alternative that matched; it becomes the
        // method's result.
        WayPointList endsFrom60 = Helpers.WayPointListCache.Get();
        try
        {

          // Resetting ends from the saved copy before each alternative keeps the branches
          // independent; without it the second branch would start where the first one stopped.
          ends.CopyFrom(tempWPL31);
          // The seven lookahead tokens here are exactly the seven single-token choices of Alt62
          // (9, 11, 10, 12, 14, 15, 16), so this branch is tried when the opening token is one of
          // them.
          if( CheckLAToken(ends, 9, 11, 14, 12, 10, 15, 16))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            // Branch 0 reads one token from Alt62, then token 30, the four-way choice of Alt63,
            // one expression, and token 31.
            Alt62(ends);

            Expect(ends, 30);
            Alt63(ends);

            expressionWayCalc(ends);

            Expect(ends, 31);
            // Results are added rather than chosen, so if several positions take different
            // branches, the end positions of all of them survive together.
            endsFrom60.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL31);
          // Token 13 is not in the first branch's set, so a single position can enter at most one
          // of the two branches.
          if( CheckLAToken(ends, 13))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            // Branch 1 reads token 13, token 30, the two-way choice of Alt64, and token 31.
            Expect(ends, 13);

            Expect(ends, 30);
            Alt64(ends);

            Expect(ends, 31);
            endsFrom60.AddFrom(ends);
          }
          // ends now holds the union of both branches' end positions; if neither matched it is
          // empty, which later Alt and Iter methods treat as nothing to do.
          ends.MoveFrom(endsFrom60);
        }
        finally
        {
          // Pooled lists are handed back in finally blocks so they return to the cache even when a
          // called method throws.
          Helpers.WayPointListCache.Put(endsFrom60);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL31);
      }
    }
    //Collapsed Alternative.

    protected void Alt62( WayPointList ends) 
    {
      if(ends.Count == 0) return;

      WayPointList tempWPL36 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL36.MoveFrom(ends);

        WayPointList endsFrom65 = Helpers.WayPointListCache.Get();
        try
        {

          // Each of the seven alternatives is a single token; the way node index is the
          // alternative's position in this list, not the token number, so token 10 is recorded as
          // index 2.
          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 9))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            Expect(ends, 9);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 11))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            Expect(ends, 11);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 10))
          {
            //Set way node for way calculation
            AddWayNode(ends,2);

            Expect(ends, 10);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 12))
          {
            //Set way node for way calculation
            AddWayNode(ends,3);

            Expect(ends, 12);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 14))
          {
            //Set way node for way calculation
            AddWayNode(ends,4);

            Expect(ends, 14);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 15))
          {
            //Set way node for way calculation
            AddWayNode(ends,5);

            Expect(ends, 15);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL36);
          if( CheckLAToken(ends, 16))
          {
            //Set way node for way calculation
            AddWayNode(ends,6);

            Expect(ends, 16);
            endsFrom65.AddFrom(ends);
          }
          // A position whose lookahead matches none of the seven tokens contributes nothing, so
          // ends may come back empty.
          ends.MoveFrom(endsFrom65);
        }
        finally
        {
          Helpers.WayPointListCache.Put(endsFrom65);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL36);
      }
    }
    //Collapsed Alternative.
    protected void Alt63( WayPointList ends) 
    {
      if(ends.Count == 0) return;

      WayPointList tempWPL39 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL39.MoveFrom(ends);

        WayPointList endsFrom38 = Helpers.WayPointListCache.Get();
        try
        {

          ends.CopyFrom(tempWPL39);
          // This alternative consumes no token. It is taken when the next token is one of these 39
          // tokens and records index 0 so the parser knows the empty choice was made.
          if( CheckLAToken(ends, 2, 69, 74, 15, 135, 78, 137, 133, 83, 
            128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 
            126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 
            81, 129, 59, 134, 1, 132, 80, 61, 7))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            // The positions pass through unchanged because nothing was consumed.
            endsFrom38.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL39);
          // Alternatives 1 to 3 each consume one token (29, 39 or 40). The empty branch's set
          // contains none of these, so a position never takes both the empty branch and a token
          // branch.
          if( CheckLAToken(ends, 29))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            Expect(ends, 29);
            endsFrom38.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL39);
          if( CheckLAToken(ends, 39))
          {
            //Set way node for way calculation
            AddWayNode(ends,2);

            Expect(ends, 39);
            endsFrom38.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL39);
          if( CheckLAToken(ends, 40))
          {
            //Set way node for way calculation
            AddWayNode(ends,3);

            Expect(ends, 40);
            endsFrom38.AddFrom(ends);
          }
          ends.MoveFrom(endsFrom38);
        }
        finally
        {
          Helpers.WayPointListCache.Put(endsFrom38);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL39);
      }
    }
    //Collapsed Alternative.
    protected void Alt64( WayPointList ends) 
    {
      if(ends.Count == 0) return;

      WayPointList tempWPL44 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL44.MoveFrom(ends);

        WayPointList endsFrom63 = Helpers.WayPointListCache.Get();
        try
        {

          ends.CopyFrom(tempWPL44);
          // Branch 0 is the single token 42, which is absent from branch 1's set.
          if( CheckLAToken(ends, 42))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            Expect(ends, 42);
            endsFrom63.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL44);
          // This set is Alt65's 39 empty-branch tokens plus 29, 39 and 40, which is 42 tokens in
          // all. Those three are the tokens Alt65's other branches start with, so the set covers
          // every way into Alt65.
          if( CheckLAToken(ends, 2, 69, 74, 15, 135, 78, 137, 133, 83, 
            128, 5, 16, 11, 9, 30, 79, 29, 84, 75, 4, 136, 
            126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 
            40, 129, 39, 59, 134, 1, 132, 80, 61, 7))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            // Alt65 makes the same four-way choice as Alt63 before the expression that completes
            // this branch.
            Alt65(ends);

            expressionWayCalc(ends);

            endsFrom63.AddFrom(ends);
          }
          ends.MoveFrom(endsFrom63);
        }
        finally
        {
          Helpers.WayPointListCache.Put(endsFrom63);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL44);
      }
    }
    //Collapsed Alternative.
    protected void Alt65( WayPointList ends) 
    {
      if(ends.Count == 0) return;

      WayPointList tempWPL47 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL47.MoveFrom(ends);

        WayPointList endsFrom65 = Helpers.WayPointListCache.Get();
        try
        {

          ends.CopyFrom(tempWPL47);
          // Same four alternatives, lookahead sets and way node indices as Alt63, reached here
          // through branch 1 of Alt64.
          if( CheckLAToken(ends, 2, 69, 74, 15, 135, 78, 137, 133, 83, 
            128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 
            126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 
            81, 129, 59, 134, 1, 132, 80, 61, 7))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL47);
          if( CheckLAToken(ends, 29))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            Expect(ends, 29);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL47);
          if( CheckLAToken(ends, 39))
          {
            //Set way node for way calculation
            AddWayNode(ends,2);

            Expect(ends, 39);
            endsFrom65.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL47);
          if( CheckLAToken(ends, 40))
          {
            //Set way node for way calculation
            AddWayNode(ends,3);

            Expect(ends, 40);
            endsFrom65.AddFrom(ends);
          }
          ends.MoveFrom(endsFrom65);
        }
        finally
        {
          Helpers.WayPointListCache.Put(endsFrom65);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL47);
      }
    }
    //Collapsed Alternative.
    protected void Alt66( WayPointList ends) 
    {
      if(ends.Count == 0) return;

      WayPointList tempWPL54 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL54.MoveFrom(ends);

        WayPointList endsFrom30 = Helpers.WayPointListCache.Get();
        try
        {

          ends.CopyFrom(tempWPL54);
          // Tokens 89 to 95 map in order to way node indices 0 to 6, so index equals token minus
          // 89; token 93 is recorded as 4.
          if( CheckLAToken(ends, 89))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            Expect(ends, 89);
            endsFrom30.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL54);
          if( CheckLAToken(ends, 90))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            Expect(ends, 90);
            endsFrom30.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL54);
          if( CheckLAToken(ends, 91))
          {
            //Set way node for way calculation
            AddWayNode(ends,2);

            Expect(ends, 91);
            endsFrom30.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL54);
          if( CheckLAToken(ends, 92))
          {
            //Set way node for way calculation
            AddWayNode(ends,3);

            Expect(ends, 92);
            endsFrom30.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL54);
          if( CheckLAToken(ends, 93))
          {
            //Set way node for way calculation
            AddWayNode(ends,4);

            Expect(ends, 93);
            endsFrom30.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL54);
          if( CheckLAToken(ends, 94))
          {
            //Set way node for way calculation
            AddWayNode(ends,5);

            Expect(ends, 94);
            endsFrom30.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL54);
          if( CheckLAToken(ends, 95))
          {
            //Set way node for way calculation
            AddWayNode(ends,6);

            Expect(ends, 95);
            endsFrom30.AddFrom(ends);
          }
          // Only positions whose lookahead was one of the seven tokens come back; any other
          // position is dropped.
          ends.MoveFrom(endsFrom30);
        }
        finally
        {
          Helpers.WayPointListCache.Put(endsFrom30);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL54);
      }
    }
    //Collapsed Alternative.
    protected void Alt67( WayPointList ends) 
    {
      if(ends.Count == 0) return;

      WayPointList tempWPL63 = Helpers.WayPointListCache.Get();
      try
      {
        tempWPL63.MoveFrom(ends);

        WayPointList endsFrom44 = Helpers.WayPointListCache.Get();
        try
        {

          ends.CopyFrom(tempWPL63);
          // Eleven single-token alternatives. The indices follow the list order rather than the
          // token value, so token 129 is index 5 and token 58 is index 9.
          if( CheckLAToken(ends, 9))
          {
            //Set way node for way calculation
            AddWayNode(ends,0);

            Expect(ends, 9);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 11))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            Expect(ends, 11);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 10))
          {
            //Set way node for way calculation
            AddWayNode(ends,2);

            Expect(ends, 10);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 12))
          {
            //Set way node for way calculation
            AddWayNode(ends,3);

            Expect(ends, 12);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 13))
          {
            //Set way node for way calculation
            AddWayNode(ends,4);

            Expect(ends, 13);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 129))
          {
            //Set way node for way calculation
            AddWayNode(ends,5);

            Expect(ends, 129);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 14))
          {
            //Set way node for way calculation
            AddWayNode(ends,6);

            Expect(ends, 14);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 15))
          {
            //Set way node for way calculation
            AddWayNode(ends,7);

            Expect(ends, 15);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 16))
          {
            //Set way node for way calculation
            AddWayNode(ends,8);

            Expect(ends, 16);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 58))
          {
            //Set way node for way calculation
            AddWayNode(ends,9);

            Expect(ends, 58);
            endsFrom44.AddFrom(ends);
          }

          ends.CopyFrom(tempWPL63);
          if( CheckLAToken(ends, 59))
          {
            //Set way node for way calculation
            AddWayNode(ends,10);

            Expect(ends, 59);
            endsFrom44.AddFrom(ends);
          }
          ends.MoveFrom(endsFrom44);
        }
        finally
        {
          Helpers.WayPointListCache.Put(endsFrom44);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(tempWPL63);
      }
    }
    //Collapsed Iteration 2..*.
    protected void Iter18(WayPointList ends) 
    {
      if (ends.Count == 0) return;

      // expectedWPL32 gathers the positions where the repetition may stop, while ends tracks the
      // positions still inside it.
      WayPointList expectedWPL32 = Helpers.WayPointListCache.Get();
      try
      {

        //Expected list

        expectedWPL32.CopyFrom(ends);


        // The lookahead set is Alt67's eleven tokens plus 4 and 5; way node 0 on a position marks
        // stopping the repetition there.
        if (CheckLAToken(expectedWPL32, 11, 59, 12, 129, 58, 16, 
          9, 13, 4, 14, 10, 15, 5))
        {
          AddWayNode(expectedWPL32,0);
        }

        // The loop ends only when ends is empty, so every pass has to either advance or drop the
        // positions it holds.
        do
        {
          // Each pass records way node 1 (one more repetition), then calculates one identifier
          // followed by token 74.
          if( CheckLAToken(ends, 11, 59, 12, 129, 58, 16, 9, 13, 
            4, 14, 10, 15, 5))
          {
            //Set way node for way calculation
            AddWayNode(ends,1);

            identifierWayCalc(ends);

            Expect(ends, 74);

            // The positions reached after a pass are added to the stop set, marked 0, so stopping
            // is possible before the first pass and after every later one.
            ListAddWithWayNode(expectedWPL32, ends, 0);

          }
        } while(ends.Count!=0); 

        // The result is the stop set, not the last continuing positions.
        ends.MoveFrom(expectedWPL32);
      }
      finally
      {
        Helpers.WayPointListCache.Put(expectedWPL32);
      }
    }

    // Methodfor Informix way calculation
    public void InformixWayCalc( WayPointList ends) 
    {
      // Entry point of way calculation for a whole statement; the same ends list is threaded
      // through every callee, and each one changes it in place.
      selectStatementWayCalc(ends);
      Opt1(ends);
    }

    // Methodfor selectStatement way calculation
    public void selectStatementWayCalc( WayPointList ends) 
    {
      // Opt2, Opt3 and Opt4 come in the same order as the three optional checks in
      // selectStatement: ORDER BY clause, FOR clause and a final token.
      queryExpressionWayCalc(ends);

      Opt2(ends);
      Opt3(ends);
      Opt4(ends);
    }

    // Methodfor queryExpression way calculation
    public void queryExpressionWayCalc( WayPointList ends) 
    {
      subQueryExpressionWayCalc(ends);
      Iter1(ends);
    }

    // Methodfor orderByClause way calculation
    public void orderByClauseWayCalc( WayPointList ends) 
    {
      // Tokens 24 and 25 are the two tokens that orderByClause consumes with its two Get() calls
      // before the first item.
      Expect(ends, 24);
      Expect(ends, 25);

      orderByItemWayCalc(ends);
      Iter2(ends);
    }

    // Methodfor forClause way calculation
    public void forClauseWayCalc( WayPointList ends) 
    {
      // Token 18 matches the Get() at the start of forClause; Alt1 chooses between the two forms
      // of that clause's switch.
      Expect(ends, 18);
      Alt1(ends);
    }

    // Methodfor identifier way calculation
    public void identifierWayCalc( WayPointList ends) 
    {
      // The Alt2 choice corresponds to the three cases of identifier().
      Alt2(ends);
    }

    // Methodfor subSelectStatement way calculation
    public void subSelectStatementWayCalc( WayPointList ends) 
    {
      queryExpressionWayCalc(ends);
      Opt6(ends);
    }

    // Methodfor orderByItem way calculation
    public void orderByItemWayCalc( WayPointList ends) 
    {
      expressionWayCalc(ends);
      Opt7(ends);
    }

    // Methodfor expression way calculation
    public void expressionWayCalc( WayPointList ends) 
    {
      expressionOperatorBinaryWayCalc(ends);
    }

    // Methodfor subQueryExpression way calculation
    public void subQueryExpressionWayCalc( WayPointList ends) 
    {
      Alt4(ends);
    }

    // Methodfor querySpecification way calculation
    public void querySpecificationWayCalc( WayPointList ends) 
    {
      // The select clause is required; Opt8 to Opt11 are the four optional parts read in the same
      // order by querySpecification.
      selectClauseWayCalc(ends);

      Opt8(ends);
      Opt9(ends);
      Opt10(ends);
      Opt11(ends);
    }

    // Methodfor selectClause way calculation
    public void selectClauseWayCalc( WayPointList ends) 
    {
      // Token 34 matches the first Get() in selectClause; Opt12, Opt13 and Alt6 line up with its
      // skip part, its row-limit part and its select-mode switch.
      Expect(ends, 34);

      Opt12(ends);
      Opt13(ends);

      Alt6(ends);

      selectListWayCalc(ends);
    }

    // Methodfor fromClause way calculation
    public void fromClauseWayCalc( WayPointList ends) 
    {
      // Token 46 matches the Get() in fromClause; Opt14 is the optional table source after it.
      Expect(ends, 46);
      Opt14(ends);
    }

    // Methodfor expressionLogical way calculation
    public void expressionLogicalWayCalc( WayPointList ends) 
    {
      expressionAndWayCalc(ends);
      Iter4(ends);
    }

    // Methodfor groupByList way calculation
    public void groupByListWayCalc( WayPointList ends) 
    {
      // Tokens 41 and 25 are the two tokens that groupByList consumes with its two Get() calls.
      Expect(ends, 41);
      Expect(ends, 25);

      expressionWayCalc(ends);
      Iter5(ends);
    }

    // Methodfor selectList way calculation
    public void selectListWayCalc( WayPointList ends) 
    {
      Opt15(ends);
    }

    // Methodfor selectItem way calculation
    public void selectItemWayCalc( WayPointList ends) 
    {
      Alt7(ends);
    }

    // Methodfor aliasExpression way calculation
    public void aliasExpressionWayCalc( WayPointList ends) 
    {
      Alt9(ends);
    }

    // Methodfor dbObject way calculation
    public void dbObjectWayCalc( WayPointList ends) 
    {
      // Opt17 covers the optional qualifier parts that dbObject reads before its final identifier.
      Opt17(ends);
      identifierWayCalc(ends);
    }

    // Methodfor tableSource way calculation
    public void tableSourceWayCalc( WayPointList ends) 
    {
      subTableSourceWayCalc(ends);
      Iter7(ends);
    }

    // Methodfor subTableSource way calculation
    public void subTableSourceWayCalc( WayPointList ends) 
    {
      Alt13(ends);
    }

    // Methodfor joinedTable way calculation
    public void joinedTableWayCalc( WayPointList ends) 
    {
      Alt14(ends);
    }

    // Methodfor functionParametersList way calculation
    public void functionParametersListWayCalc( WayPointList ends) 
    {
      Opt23(ends);
    }

    // Methodfor aliasObject way calculation
    public void aliasObjectWayCalc( WayPointList ends) 
    {
      Alt21(ends);

      identifierWayCalc(ends);
    }

    // Methodfor tableSourceInner way calculation
    public void tableSourceInnerWayCalc( WayPointList ends) 
    {
      // Unlike tableSourceWayCalc, this requires one joinedTable before the Iter9 repetition.
      subTableSourceWayCalc(ends);
      joinedTableWayCalc(ends);
      Iter9(ends);
    }

    // Methodfor expressionList way calculation
    public void expressionListWayCalc( WayPointList ends) 
    {
      expressionWayCalc(ends);
      Iter10(ends);
    }

    // Methodfor expressionAnd way calculation
    public void expressionAndWayCalc( WayPointList ends) 
    {
      expressionNotWayCalc(ends);
      Iter11(ends);
    }

    // Methodfor expressionNot way calculation
    public void expressionNotWayCalc( WayPointList ends) 
    {
      Alt22(ends);
    }

    // Methodfor expressionLogicalTerm way calculation
    public void expressionLogicalTermWayCalc( WayPointList ends) 
    {
      Alt23(ends);
    }

    // Methodfor comparisonOperator way calculation
    public void comparisonOperatorWayCalc( WayPointList ends) 
    {
      Alt29(ends);
    }

    // Methodfor expressionCompWithSet way calculation
    public void expressionCompWithSetWayCalc( WayPointList ends) 
    {
      // The Alt30 choice comes before a subselect enclosed in tokens 30 and 31.
      Alt30(ends);

      Expect(ends, 30);
      subSelectStatementWayCalc(ends);
      Expect(ends, 31);
    }

    // Methodfor expressionOperatorBinary way calculation
    public void expressionOperatorBinaryWayCalc( WayPointList ends) 
    {
      expressionUnaryWayCalc(ends);
      Iter12(ends);
    }

    // Methodfor expressionUnary way calculation
    public void expressionUnaryWayCalc( WayPointList ends) 
    {
      Alt32(ends);
    }

    // Methodfor expressionPostfixOperator way calculation
    public void expressionPostfixOperatorWayCalc( WayPointList ends) 
    {
      expressionTermWayCalc(ends);
      Iter13(ends);
    }

    // Methodfor expressionTerm way calculation
    public void expressionTermWayCalc( WayPointList ends) 
    {
      Alt36(ends);
    }

    // Methodfor SQLType way calculation
    public void SQLTypeWayCalc( WayPointList ends) 
    {
      Alt39(ends);
    }

    // Methodfor castExpression way calculation
    public void castExpressionWayCalc( WayPointList ends) 
    {
      // Token sequence: 128, 30, an expression, 45, a type, then 31.
      Expect(ends, 128);
      Expect(ends, 30);

      expressionWayCalc(ends);
      Expect(ends, 45);

      SQLTypeWayCalc(ends);
      Expect(ends, 31);
    }

    // Methodfor caseFunction way calculation
    public void caseFunctionWayCalc( WayPointList ends) 
    {
      // Token 84 opens and token 88 closes; Alt46 and the optional Opt35 sit between them.
      Expect(ends, 84);
      Alt46(ends);

      Opt35(ends);
      Expect(ends, 88);
    }

    // Methodfor constructorExpression way calculation
    public void constructorExpressionWayCalc( WayPointList ends) 
    {
      Alt47(ends);

      Expect(ends, 30);
      expressionWayCalc(ends);

      // Iter17 repeats further expressions between the first expression and token 31.
      Iter17(ends);

      Expect(ends, 31);
    }

    // Methodfor collectionSubquery way calculation
    public void collectionSubqueryWayCalc( WayPointList ends) 
    {
      // Token 82 comes first, then a subselect enclosed in tokens 30 and 31.
      Expect(ends, 82);

      Expect(ends, 30);
      subSelectStatementWayCalc(ends);
      Expect(ends, 31);
    }

    // Methodfor constant way calculation
    public void constantWayCalc( WayPointList ends) 
    {
      Alt48(ends);
    }

    // Methodfor SQLfunction way calculation
    public void SQLfunctionWayCalc( WayPointList ends) 
    {
      Alt60(ends);
    }

    // Methodfor SQLAggregateFunction way calculation
    public void SQLAggregateFunctionWayCalc( WayPointList ends) 
    {
      // Aggregate functions go through Alt61 above.
      Alt61(ends);
    }


    // Methodfor SQLDateTimeQualifier way calculation
    public void SQLDateTimeQualifierWayCalc( WayPointList ends) 
    {
      // A date-time qualifier is one of the seven tokens handled by Alt66.
      Alt66(ends);
    }

    // Methodfor SQLTypeUser way calculation
    public void SQLTypeUserWayCalc( WayPointList ends) 
    {
      qualifiedNameWayCalc(ends);
    }

    // Methodfor statementLocalVariable way calculation
    public void statementLocalVariableWayCalc( WayPointList ends) 
    {
      identifierWayCalc(ends);

      // An identifier, then token 130, then a type.
      Expect(ends, 130);
      SQLTypeWayCalc(ends);
    }

    // Methodfor keywordAsIdentifier way calculation
    public void keywordAsIdentifierWayCalc( WayPointList ends) 
    {
      // The keywords usable as identifiers are the eleven tokens of Alt67.
      Alt67(ends);
    }

    // Methodfor stringLiteral way calculation
    public void stringLiteralWayCalc( WayPointList ends) 
    {
      Expect(ends, 7);
    }

    // Methodfor qualifiedName way calculation
    public void qualifiedNameWayCalc( WayPointList ends) 
    {
      // Iter18 covers the leading parts, each an identifier followed by token 74, and the final
      // identifier is calculated after it.
      Iter18(ends);

      identifierWayCalc(ends);
    }




    // Methodfor Informix.
    public void Informix() 
    {
      SQLSelectStatement stmt = null;

      selectStatement(out stmt);
      // This optional trailing token corresponds to Opt1 in InformixWayCalc.
      if (GetWayNode().Data == 1)
      {
        Get();
      }
    }




    // Methodfor selectStatement.
    public void selectStatement(out SQLSelectStatement stmt) 
    {
      // The statement object is created before any token is read, so the out parameter is set even
      // when every optional clause is absent.
      stmt = new SQLSelectStatement(SQLContext);
      // The cast expects the statement's Extender to be the Informix type; the FOR clause is
      // stored on that extender rather than on the statement.
      InformixSQLSelectStatementExtender stmtExtender = 
        (InformixSQLSelectStatementExtender)stmt.Extender;

      // The statement itself is passed as the collection that receives the query expressions.
      queryExpression(stmt);
      // These three checks read way nodes in the same order as Opt2, Opt3 and Opt4 in
      // selectStatementWayCalc.
      if (GetWayNode().Data == 1)
      {
        orderByClause(out stmt.OrderBy);
      }
      if (GetWayNode().Data == 1)
      {
        forClause(out stmtExtender.forClause);
      }
      if (GetWayNode().Data == 1)
      {
        Get();
      }
    }

    // Methodfor queryExpression.
    public void queryExpression(SQLSubQueryExpressions QueryExpressions) 
    {
      SQLSubQueryExpression subExpr = null;

      subQueryExpression(out subExpr);
      // A null sub-expression is skipped rather than added.
      if (subExpr != null)
      {
        QueryExpressions.Add(subExpr);
      }

      while (GetWayNode().Data == 1)
      {
        // Each extra pass consumes one set-operator token and keeps its text.
        Get();
        string operatorText = t.val;

        bool unionAll = false;
        // An optional following token is consumed and recorded only as All = true.
        if (GetWayNode().Data == 1)
        {
          Get();
          unionAll = true;
        }
        subQueryExpression(out subExpr);
        if (subExpr != null)
        {
          QueryExpressions.Add(subExpr);
          // The operator is stored on the right-hand operand, so the first sub-expression never
          // carries one; with three operands, entries 2 and 3 hold the two operators.
          subExpr.UnionOperator = operatorText;
          subExpr.All = unionAll;
        }
      }
    }

    // Methodfor orderByClause.
    public void orderByClause(out SQLOrderByClause ob) 
    {
      ob = new SQLOrderByClause(SQLContext);

      // These two calls consume tokens 24 and 25, which orderByClauseWayCalc expects before the
      // first item.
      Get();
      Get();

      SQLOrderByItem obi;
      orderByItem(out obi);
      ob.Add(obi);
      // Items are added in source order; each extra pass first consumes the separator token.
      while (GetWayNode().Data == 1)
      {
        Get();
        orderByItem(out obi);
        ob.Add(obi);
      }
    }

    // Methodfor forClause.
    public void forClause(out AstNode l) 
    {
      // Consumes token 18. The clause is then built as a flat token list whose keywords have fixed
      // text, regardless of how they were spelled in the source.
      Get();
      l = new AstTokenList(SQLContext);
      ((AstTokenList)l).AddKeyword("For", false, Indent.Row);

      switch (GetWayNode().Data)
      {
      case 0:
      {
        // Case 0 consumes two tokens and emits them as the two fixed keywords.
        Get();
        Get();

        ((AstTokenList)l).AddKeyword("Read", true, Indent.Row);
        ((AstTokenList)l).AddKeyword("Only", true, Indent.Row);
      }
        break;
      case 1:
      {
        // Case 1 consumes two tokens, emits two fixed keywords, then reads at least one column
        // identifier.
        Get();
        Get();

        ((AstTokenList)l).AddKeyword("Update", true, Indent.Row);

        ((AstTokenList)l).AddKeyword("Of", true, Indent.Row);

        AstTokenIdentifier id;
        identifier(out id);
        ((AstTokenList)l).AddNode(id, true, Indent.Row);

        // Each extra column is preceded by a separator token, which is consumed here and emitted
        // as a comma symbol.
        while(GetWayNode().Data == 1)
        {
          Get();

          identifier(out id);
          ((AstTokenList)l).AddSymbol(",", false, Indent.Row);
          ((AstTokenList)l).AddNode(id, true, Indent.Row);
        }
      }
        break;
      default:
        // Reached only when the recorded way node holds an index other than 0 or 1.
        throw new Exception("Inadmissible value.");
      }
    }

    // Methodfor identifier.
    public void identifier(out AstTokenIdentifier id) 
    {
      switch (GetWayNode().Data)
      {
      case 0:
      {
        Get();
        // Case 0 keeps the token text unchanged, with the flag set to false.
        id = new AstTokenIdentifier(SQLContext, t.val, false);
      }
        break;
      case 1:
      {
        Get();
        // Case 1 drops the first and last characters and sets the flag to true; a 6-character
        // token yields its 4 inner characters, and a token shorter than 2 characters makes
        // Substring throw.
        id = new AstTokenIdentifier(
          SQLContext, t.val.Substring(1, t.val.Length - 2), true);
      }
        break;
      case 2:
      {
        // Case 2 parses a keyword and then uses t.val, the text of the last token read.
        keywordAsIdentifier();
        id = new AstTokenIdentifier(SQLContext, t.val, false);
      }
        break;
      default:
        throw new Exception("Inadmissible value.");
      }
    }

    // Methodfor subSelectStatement.
    public void subSelectStatement(out SQLSubSelectStatement stmt) 
    {
      stmt = new SQLSubSelectStatement(SQLContext);
      queryExpression(stmt);
      // Unlike selectStatement, a subselect reads only an optional ORDER BY and no FOR clause or
      // trailing token.
      if (GetWayNode().Data == 1)
      {
        orderByClause(out stmt.OrderBy);
      }
    }

    // Methodfor orderByItem.
    public void orderByItem(out SQLOrderByItem obi) 
    {
      obi = new SQLOrderByItem(SQLContext);

      expression(out obi.Expression);
      // The outer check is the optional sort direction and the inner switch is a second way node
      // for which direction. Case 0 consumes the token and leaves Sort unchanged, while case 1
      // sets Desc.
      if (GetWayNode().Data == 1)
      {
        switch (GetWayNode().Data)
        {
        case 0:
        {
          Get();
        }
          break;
        case 1:
        {
          Get();

          obi.Sort = SQLOrderByOrders.Desc;
        }
          break;
        default:
          throw new Exception("Inadmissible value.");
        }
      }
    }

    // Methodfor expression.
    public void expression(out SQLExpressionItem ei) 
    {
      expressionOperatorBinary(out ei);
    }

    // Methodfor subQueryExpression.
    public void subQueryExpression(out SQLSubQueryExpression subExpr) 
    {
      // subExpr is assigned before the switch so that the out parameter is set at the start of
      // every path.
      subExpr = null;

      switch (GetWayNode().Data)
      {
      case 0:
      {
        querySpecification(out subExpr);
      }
        break;
      case 1:
      {
        // Case 1 is a nested group: one token, a full queryExpression into a new collection, and
        // one closing token consumed at 1219.
        Get();
        subExpr = new SQLSubQueryExpressions(SQLContext);
        queryExpression((SQLSubQueryExpressions)subExpr);

        Get();
      }
        break;
      default:
        throw new Exception("Inadmissible value.");
      }
    }

    // Methodfor querySpecification.
    public void querySpecification(out SQLSubQueryExpression subExpr)
    {
      subExpr = new SQLSubQuerySelectExpression(SQLContext);

      selectClause((SQLSubQuerySelectExpression)subExpr);
      // The four optional parts are read in the same order as Opt8 to Opt11 in
      // querySpecificationWayCalc: FROM, WHERE, GROUP BY, HAVING.
      if (GetWayNode().Data == 1)
      {
        fromClause(
          out ((SQLSubQuerySelectExpression)subExpr).From);
      }
      if (GetWayNode().Data == 1)//where clause
      {
        // WHERE and HAVING consume their keyword here, whereas fromClause and groupByList consume
        // their own leading tokens.
        Get();

        expressionLogical(
          out ((SQLSubQuerySelectExpression)subExpr).Where);
      }
      if (GetWayNode().Data == 1)//group by clause
      {
        groupByList(
          out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
      }
      if (GetWayNode().Data == 1) //having clause
      {
        Get();

        expressionLogical(
          out ((SQLSubQuerySelectExpression)subExpr).Having);
      }
    }

    // Methodfor selectClause.
    public void selectClause(SQLSubQuerySelectExpression subExpr)
    {
      InformixSQLSubQuerySelectExpressionExtender subExprExtender = 
        (InformixSQLSubQuerySelectExpressionExtender)subExpr.Extender;

      // Consumes token 34, matching selectClauseWayCalc.
      Get();
      if (GetWayNode().Data == 1)
      {
        // The skip part is two tokens, and only the second token's text is stored in SkipCount.
        Get();
        Get();
        subExprExtender.SkipCount = t.val;
      }
      if (GetWayNode().Data == 1)//in Informix "select first count", 
        //or "select limit count", or "select limit start, count"
      {
        // The way node index chooses a keyword stored with fixed text; the count token follows and
        // its raw text goes to SelectCount.
        switch (GetWayNode().Data)
        {
        case 0:
          Get();
          subExprExtender.SelectRowsType = new AstTokenKeyword(
            SQLContext, "First");
          break;
        case 1:
          Get();
          subExprExtender.SelectRowsType = new AstTokenKeyword(
            SQLContext, "Limit");
          break;
        case 2:
          Get();
          subExprExtender.SelectRowsType = new AstTokenKeyword(
            SQLContext, "Middle");
          break;
        default:
          throw new Exception("Inadmissible value.");
        }
        Get();
        subExprExtender.SelectCount = t.val;
      }
      // Case 0 consumes nothing and leaves SelectMode null; cases 1 to 3 each consume one token.
      switch (GetWayNode().Data)
      {
      case 0:
        subExpr.SelectMode = null;
        break;
      case 1:
        Get();
        subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
        break;
      case 2:
        Get();
        subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(
          SQLContext);
        break;
      case 3:
        Get();
        subExpr.SelectMode = new SQLSubQuerySelectModeUnique(SQLContext);
        break;
      default:
        throw new Exception("Inadmissible value.");
      }

      selectList(out subExpr.SelectItems);
    }

    // Methodfor fromClause.
    public void fromClause(out SQLFromClause fc) 
    {
      // The clause object exists even when the optional table source is absent.
      fc = new SQLFromClause(SQLContext);

      Get();
      if (GetWayNode().Data == 1)
      {
        tableSource(fc);
      }
    }

    // Methodfor expressionLogical.
    public void expressionLogical(out SQLExpressionItem ei) 
    {
      SQLExpressionOr expOr = null;

      // The OR node is created only once a second operand appears. With one operand ei is that
      // operand itself; with operands a, b and c it becomes one OR node holding all three in
      // order.
      expressionAnd(out ei);
      while (GetWayNode().Data == 1)
      {
        Get();

        if (expOr == null) 
        {
          expOr = new SQLExpressionOr(SQLContext);
          expOr.Add(ei);
        }
        expressionAnd(out ei);
        expOr.Add(ei);
      }

      if (expOr != null)
      {
        ei = expOr;
      }
    }

    // Methodfor groupByList.
    public void groupByList(out SQLGroupByList gbc) 
    {
      gbc = new SQLGroupByList(SQLContext);
      // These two calls consume tokens 41 and 25, which groupByListWayCalc expects before the
      // first expression.
      Get();

      Get();
      SQLExpressionItem ei;
      expression(out ei);
      gbc.Add(ei);
      while (GetWayNode().Data == 1)
      {
        Get();

        expression(out ei);
        gbc.Add(ei);
      }
    }

    // Methodfor selectList.
    public void selectList(out SQLSelectItems selectList) 
    {
      // When the optional list is absent, an empty SQLSelectItems is returned, not null.
      selectList = new SQLSelectItems(SQLContext);

      if (GetWayNode().Data == 1)
      {
        SQLSelectItem si;
        selectItem(out si);
        selectList.Add(si);
        while (GetWayNode().Data == 1)
        {
          Get();
          selectItem(out si);
          selectList.Add(si);
        }
      }
    }

    // Methodfor selectItem.
    public void selectItem(out SQLSelectItem si) 
    {
      si = null;
      SQLAliasExpression alias;

      switch (GetWayNode().Data)
      {
      case 0:
      {
        // Case 0 consumes one token and selects all columns.
        Get();
        si = new SQLSelectItemAllColumns(SQLContext);
      }
        break;
      case 1:
      {
        // Case 1 reads the alias first, consumes the token between alias and expression, then
        // reads the expression, so in this form the name comes before the value.
        alias = new SQLAliasEqualsExpression(SQLContext);
        aliasExpression(alias);

        Get();

        si = new SQLSelectItemExpression(SQLContext);
        expression(
          out ((SQLSelectItemExpression)si).Expression);
        ((SQLSelectItemExpression)si).Alias = alias;
      }
        break;
      case 2:
      {
        // Case 2 reads a database object, then consumes the one token after it, giving all columns
        // of that object.
        si = new SQLSelectItemAllTableColumns(SQLContext);
        dbObject(
          out ((SQLSelectItemAllTableColumns)si).DatabaseObject);

        Get();
      }
        break;
      case 3:
      {
        si = new SQLSelectItemExpression(SQLContext);
        expression(
          out ((SQLSelectItemExpression)si).Expression);
        // The optional alias has its own two-way node: case 0 consumes one introducing token and
        // builds an AS-style alias, while case 1 consumes nothing.
        if (GetWayNode().Data == 1)
        {
          alias = null;

          switch (GetWayNode().Data)
          {
          case 0:
            Get();
            alias = new SQLAliasExpressionAsAlias(SQLContext);
            break;
          case 1:
            alias = new SQLAliasExpressionAlias(SQLContext);
            break;
          default:
            throw new Exception("Inadmissible value.");
          }

          aliasExpression(alias);
          ((SQLSelectItemExpression)si).Alias = alias;
        }
      }
        break;
      default:
        throw new Exception("Inadmissible value.");
      }
    }

    // Methodfor aliasExpression.
    public void aliasExpression(SQLAliasExpression a) 
    {
      switch (GetWayNode().Data)
      {
      // The alias is either an identifier or a string literal, chosen by way node index.
      case 0:
      {
        AstTokenIdentifier id;
        identifier(out id);
        a.Alias = id;
      }
        break;
      case 1:
      {
        AstTokenString str;
        stringLiteral(out str);
        a.Alias = str;
      }
        break;
      default:
        throw new Exception("Inadmissible value.");
      }
    }

    // Methodfor dbObject.
    public void dbObject(out SQLDatabaseObject o) 
    {
      o = new SQLDatabaseObject(SQLContext);

      AstTokenIdentifier id;
      // Up to three optional qualifier parts come before the final identifier, so an object has
      // one to four names. The parts are nested, so an inner one is read only when the outer one
      // was chosen, and each is followed by a consumed separator token.
      if (GetWayNode().Data == 1)
      {
        if (GetWayNode().Data == 1)
        {
          if (GetWayNode().Data == 1)
          {
            switch (GetWayNode().Data)
            {
            case 0:
              identifier(out id);
              // Each part is inserted at index 0, so parts end up in reverse reading order:
              // reading p1, p2 and then the final name f gives [f, p2, p1].
              o.Insert(0, id);
              break;
            case 1:
              // A part without a name is stored as an empty identifier, so the count and order of
              // the parts are kept.
              o.InsertIdentifier(0, "", false, Indent.Row);
              break;
            default:
              throw new Exception("Inadmissible value.");
            }

            Get();
          }

          switch (GetWayNode().Data)
          {
          case 0:
            identifier(out id);
            o.Insert(0, id);
            break;
          case 1:
            o.InsertIdentifier(0, "", false, Indent.Row);
            break;
          default:
            throw new Exception("Inadmissible value.");
          }

          Get();
        }

        switch (GetWayNode().Data)
        {
        case 0:
          identifier(out id);
          o.Insert(0, id);
          break;
        case 1:
          o.InsertIdentifier(0, "", false, Indent.Row);
          break;
        default:
          throw new Exception("Inadmissible value.");
        }

        Get();
      }

      identifier(out id);
      o.Insert(0, id);
    }

    // Methodfor tableSource.
    public void tableSource(SQLFromGroup fi) 
    {
      SQLFromSource tableSource;

      // The first source is required; joined tables follow in the loop, and null results are
      // skipped.
      subTableSource(out tableSource);
      if (tableSource != null)
      {
        fi.Add(tableSource);
      }

      while (GetWayNode().Data == 1)
      {
        joinedTable(out tableSource);
        if (tableSource != null)
        {
          fi.Add(tableSource);
        }
      }
    }

    // Methodfor subTableSource.
    public void subTableSource(out SQLFromSource fs) 
    {
      switch (GetWayNode().Data)
      {
      case 0:
      {
        // Case 0 is a nested group between two tokens, parsed recursively into a new SQLFromGroup.
        Get();
        fs = new SQLFromGroup(SQLContext);
        tableSource((SQLFromGroup)fs);

        Get();
      }
        break;
      case 1:
      {
        // Case 1 is a function source: object name, one token, parameter list, one closing token,
        // then an optional alias.
        fs = new SQLFromFunction(SQLContext);
        dbObject(
          out ((SQLFromFunction)fs).FromFunction);
        Get();

        functionParametersList(
          out ((SQLFromFunction)fs).FunctionParameters);

        Get();
        if (GetWayNode().Data == 1)
        {
          aliasObject(out fs.Alias);
        }
      }
        break;
      case 2:
        // Case 2 is a plain object with an optional alias.
        fs = new SQLFromObject(SQLContext);
        dbObject(
          out ((SQLFromObject)fs).FromObj);
        if (GetWayNode().Data == 1)
        {
          aliasObject(out fs.Alias);
        }
        break;
      default:
        throw new Exception("Inadmissible value.");
      }
    }
  }
}
