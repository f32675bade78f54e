/*
 * Builds a SQL select syntax tree from a token stream in two passes over the same grammar. The
 * first pass is made of the methods ending in WayCalc and the Opt, Iter and Alt helpers they call.
 * It walks a WayPointList of ways still in play, tests lookahead with CheckLAToken, and records
 * every decision with AddWayNode. Every branch whose lookahead matches is kept, so ambiguities are
 * settled by later tokens. The build methods of the same grammar names then replay those decisions
 * in order through GetWayNode().Data, consume tokens with Get, read token text from t.val and
 * create the SQL node objects. The Parse overrides at the end pair one walk with one build, so any
 * change to the order of AddWayNode calls in a walk must be mirrored in its build method.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal class SQL92Parser : BaseParser {
    /// <summary>
    /// Both arguments go straight to BaseParser; the build methods below pass the SQLContext
    /// property to the nodes they create.
    /// </summary>
    public SQL92Parser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext) {
    }

    /// <summary>
    /// Optional trailing token 237 after a whole statement. Way node 0 marks the ways that skip it
    /// and node 1 the ways that read it, and both sets are kept, so ends leaves holding every
    /// possible end position. SQL92 reads this node back and calls Get only when it is 1.
    /// </summary>
    protected void Opt1(WayPointList ends) {
      // With no ways left there is nothing to extend; returning here also avoids taking a list
      // from the cache for nothing, and the same guard opens every helper below.
      if(ends.Count == 0) return;
      // Scratch lists come from the shared Helpers.WayPointListCache and go back in the finally
      // block, so they are returned even when Expect or a nested walk throws; a list must not be
      // touched after Put.
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        // The incoming ways are copied before ends is extended, so the skip path still starts at
        // the current token.
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        // CheckLAToken tests the next token of the ways in ends against the listed codes; the read
        // path is only followed when it reports a match.
        if(CheckLAToken(ends, new int[] { 237 })) {
          AddWayNode(ends, 1);
          Expect(ends, 237);
        }
        // AddFrom merges the skip path back, so ends now holds ways both before and after the
        // optional token.
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional order-by part of a top-level statement, entered on token 160. Node 1 sends
    /// selectStatement into orderByClause, node 0 skips it; the skip is marked without any
    /// lookahead test.
    /// </summary>
    protected void Opt2(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 160 })) {
          AddWayNode(ends, 1);
          orderByClauseWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Zero or more set-operator continuations of a query expression. Each repetition is a token
    /// from Alt1, an optional token 18 from Opt3 and another sub-query from Alt3. Node 1 is
    /// recorded before each repetition and node 0 wherever the list may stop, and queryExpression
    /// loops while it reads 1.
    /// </summary>
    protected void Iter1(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        // Exit node 0 on the untouched copy allows zero repetitions.
        AddWayNode(cAlts, 0);
        // The loop only stops when no way is left in ends, so it depends on the lookahead check
        // and the nested walks dropping the ways that cannot go on.
        do {
          if(CheckLAToken(ends, new int[] { 89, 124, 216 })) {
            AddWayNode(ends, 1);
            Alt1(ends);
            Opt3(ends);
            subQueryExpressionWayCalc(ends);
            // Every way that completes one more repetition is also copied into cAlts with exit
            // node 0, so the list may end after any count; two passes leave exits after zero, one
            // and two repetitions.
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        // MoveFrom hands all collected exits to the caller and leaves cAlts empty for the cache.
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Alternation among tokens 216, 89 and 124, recorded as nodes 0, 1 and 2. queryExpression
    /// consumes any of them with one Get and keeps the token text from t.val as the union operator,
    /// so the index matters only for the switch.
    /// </summary>
    protected void Alt1(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        // The incoming ways are parked in cAltsSave (MoveFrom leaves ends empty), and each branch
        // restarts ends from a fresh copy of them.
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 216 })) {
            AddWayNode(ends, 0);
            Expect(ends, 216);
            // Each matching branch adds its ways to cAlts, so when branches share a first token
            // all of them stay alive until later tokens rule some out; this accumulate-then-move
            // pattern repeats in every Alt helper below.
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 89 })) {
            AddWayNode(ends, 1);
            Expect(ends, 89);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 124 })) {
            AddWayNode(ends, 2);
            Expect(ends, 124);
            cAlts.AddFrom(ends);
          }
          // ends takes the union of the surviving branches; if none matched it is empty, which
          // ends the enclosing walk through the Count guards.
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional token 18 between the set operator and the next sub-query; queryExpression sets All
    /// when it reads node 1.
    /// </summary>
    protected void Opt3(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        // The skip path is marked only when the next token is 188 or 238, the two tokens Alt3
        // accepts, because what follows the skip is subQueryExpressionWayCalc.
        if(CheckLAToken(cAlts, new int[] { 188, 238 })) {
          AddWayNode(cAlts, 0);
        }
        // The read path is tested on ends, not on the copy, so skip and read are checked
        // independently and both may survive.
        if(CheckLAToken(ends, new int[] { 18 })) {
          AddWayNode(ends, 1);
          Expect(ends, 18);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Further order-by items: each repetition is token 9 and another orderByItem. orderByClause
    /// reads node 1 per repetition and node 0 to stop.
    /// </summary>
    protected void Iter2(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 9 })) {
            AddWayNode(ends, 1);
            Expect(ends, 9);
            orderByItemWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Same shape as Opt2 but reached from subSelectStatementWayCalc; subSelectStatement reads its
    /// node, so nested selects may carry their own order-by part.
    /// </summary>
    protected void Opt4(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 160 })) {
          AddWayNode(ends, 1);
          orderByClauseWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional sort word after an order-by item, one of tokens 25 or 76 chosen by Alt2.
    /// orderByItem reads this node first and then Alt2's node.
    /// </summary>
    protected void Opt5(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 25, 76 })) {
          AddWayNode(ends, 1);
          Alt2(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Token 25 as node 0 or 76 as node 1. orderByItem leaves Sort at its default for 0 and sets
    /// SQLOrderByOrders.Desc for 1.
    /// </summary>
    protected void Alt2(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 25 })) {
            AddWayNode(ends, 0);
            Expect(ends, 25);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 76 })) {
            AddWayNode(ends, 1);
            Expect(ends, 76);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Start of one sub-query: token 188 opens a querySpecification as node 0, token 238 opens a
    /// nested query expression closed by 239 as node 1. subQueryExpression builds an
    /// SQLSubQueryExpressions list for node 1.
    /// </summary>
    protected void Alt3(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 188 })) {
            AddWayNode(ends, 0);
            // querySpecificationWayCalc begins through selectClauseWayCalc with Expect(188), the
            // token just tested.
            querySpecificationWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 238 })) {
            AddWayNode(ends, 1);
            Expect(ends, 238);
            queryExpressionWayCalc(ends);
            // Token 239 closes the nested expression; subQueryExpression consumes it with a bare
            // Get after the inner queryExpression.
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional from part, entered on token 103; fromClauseWayCalc expects 103 itself, so only the
    /// lookahead is tested here. querySpecification calls fromClause when it reads node 1.
    /// </summary>
    protected void Opt6(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 103 })) {
          AddWayNode(ends, 1);
          fromClauseWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional condition part: token 231 then a logical expression. querySpecification consumes
    /// 231 with Get and stores the expression in Where.
    /// </summary>
    protected void Opt7(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 231 })) {
          AddWayNode(ends, 1);
          Expect(ends, 231);
          expressionLogicalWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional group-by part entered on token 110; groupByListWayCalc expects 110 and 34 itself,
    /// and querySpecification calls groupByList on node 1.
    /// </summary>
    protected void Opt8(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 110 })) {
          AddWayNode(ends, 1);
          groupByListWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional second condition part: token 111 then a logical expression, stored by
    /// querySpecification in Having.
    /// </summary>
    protected void Opt9(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 111 })) {
          AddWayNode(ends, 1);
          Expect(ends, 111);
          expressionLogicalWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Select mode after token 188. selectClause maps node 0 to SQLSubQuerySelectModeDefault, node
    /// 1 (token 18) to SQLSubQuerySelectModeAll and node 2 (token 81) to
    /// SQLSubQuerySelectModeDistinct.
    /// </summary>
    protected void Alt4(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Branch 0 consumes nothing and has no lookahead test, so the default mode is always
          // explored next to the explicit ones.
          AddWayNode(ends, 0);
          cAlts.AddFrom(ends);
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 18 })) {
            AddWayNode(ends, 1);
            Expect(ends, 18);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 81 })) {
            AddWayNode(ends, 2);
            Expect(ends, 81);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Table sources after token 103 are optional: the skip node is unconditional, so fromClause
    /// may return an SQLFromClause with no sources. The lookahead set lists the tokens that can
    /// start a table source, including 238 for a bracketed one.
    /// </summary>
    protected void Opt10(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 11, 4, 96, 12, 5, 238, 13, 14, 215, 10 })) {
          AddWayNode(ends, 1);
          tableSourceWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Zero or more continuations of a logical expression, each token 159 and another
    /// expressionAnd; expressionLogical gathers all operands into one flat SQLExpressionOr.
    /// </summary>
    protected void Iter3(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 159 })) {
            AddWayNode(ends, 1);
            Expect(ends, 159);
            expressionAndWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Further group-by expressions after the first, each introduced by token 9; groupByList adds
    /// each one to the SQLGroupByList.
    /// </summary>
    protected void Iter4(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 9 })) {
            AddWayNode(ends, 1);
            Expect(ends, 9);
            expressionWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// The select list is optional: the skip node is unconditional, so selectList can return an
    /// empty SQLSelectItems. When taken, one selectItem is read and Iter5 handles the rest.
    /// </summary>
    protected void Opt11(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        // The set includes token 240 and the tokens that can start an expression, which covers
        // every branch of Alt5.
        if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 190, 220, 153, 166, 12, 248, 244, 2, 1, 37, 38, 32, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 240, 4, 3, 56, 43, 14, 151, 138 })) {
          AddWayNode(ends, 1);
          selectItemWayCalc(ends);
          Iter5(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Further select items, each introduced by token 9; selectList reads node 1 per extra item and
    /// 0 to stop.
    /// </summary>
    protected void Iter5(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 9 })) {
            AddWayNode(ends, 1);
            Expect(ends, 9);
            selectItemWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// One select item, four ways. Node 0 is token 240 (SQLSelectItemAllColumns); node 1 is an
    /// alias, token 241 and an expression (SQLAliasEqualsExpression); node 2 is an object name and
    /// token 242 (SQLSelectItemAllTableColumns); node 3 is an expression with an optional alias.
    /// Branches 1 to 3 can share a first token and are told apart by whether 241 or 242 follows.
    /// </summary>
    protected void Alt5(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Token 240 alone makes the whole item; nothing else is read for it.
          if(CheckLAToken(ends, new int[] { 240 })) {
            AddWayNode(ends, 0);
            Expect(ends, 240);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // The alias comes before 241 here, the reverse of branch 3, where the alias follows the
          // expression.
          if(CheckLAToken(ends, new int[] { 14, 4, 7, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 1);
            aliasExpressionWayCalc(ends);
            Expect(ends, 241);
            expressionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Branch 2 reads a qualified object name ending in token 242; selectItem consumes 242
          // with Get after dbObject.
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 2);
            dbObjectWayCalc(ends);
            Expect(ends, 242);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Branch 3 is the plain expression, and Opt12 may add a trailing alias.
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 3);
            expressionWayCalc(ends);
            Opt12(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional alias after a select expression: Alt6 decides whether token 24 is present, then
    /// aliasExpression reads the name.
    /// </summary>
    protected void Opt12(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        // Token 24 joins the alias start tokens here, so an alias may follow with or without it.
        if(CheckLAToken(ends, new int[] { 11, 4, 7, 96, 12, 5, 13, 14, 24, 215, 10 })) {
          AddWayNode(ends, 1);
          Alt6(ends);
          aliasExpressionWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Node 0 consumes token 24 and gives SQLAliasExpressionAsAlias; node 1 consumes nothing and
    /// gives SQLAliasExpressionAlias. The lookahead for node 1 includes token 7, so a string may
    /// serve as the alias.
    /// </summary>
    protected void Alt6(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 24 })) {
            AddWayNode(ends, 0);
            Expect(ends, 24);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 7, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 1);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Alias text: node 0 is an identifier, node 1 a string literal on token 7. aliasExpression
    /// stores either one in Alias.
    /// </summary>
    protected void Alt7(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 0);
            identifierWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 7 })) {
            AddWayNode(ends, 1);
            stringLiteralWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// First of three nested optional qualifier parts in dbObjectWayCalc, each an identifier
    /// followed by token 8. Taking this level descends into Opt14 before reading its own
    /// identifier, so with k qualifier parts the first k levels are taken and the deepest one reads
    /// the leftmost part.
    /// </summary>
    protected void Opt13(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        // Skip and read test the same identifier tokens, so both stay alive until a token 8 after
        // the identifier decides.
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          // The nested optional is walked before this level's identifier, matching the nested ifs
          // in dbObject, which read the nodes in the same order.
          Opt14(ends);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Second qualifier level; same rule as Opt13, nesting Opt15.
    /// </summary>
    protected void Opt14(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          Opt15(ends);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Deepest qualifier level with no further nesting, so dbObject accepts at most three
    /// qualifiers plus the final name, four parts in all.
    /// </summary>
    protected void Opt15(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Zero or more joins after the first table source. The set is the union of Alt10's starts,
    /// token 9, 59 or a join kind, and tableSource adds each joined source to the same group.
    /// </summary>
    protected void Iter6(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 59, 181, 129, 104, 118, 9, 134 })) {
            AddWayNode(ends, 1);
            joinedTableWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// One table source. Node 0 is token 238 with a bracketed group or sub-select from Alt9; node 1
    /// is an object name with a bracketed parameter list and optional alias (SQLFromFunction); node
    /// 2 is an object name with optional alias (SQLFromObject).
    /// </summary>
    protected void Alt8(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 238 })) {
            AddWayNode(ends, 0);
            Expect(ends, 238);
            Alt9(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Branches 1 and 2 test the same tokens; a 238 right after the object name is what keeps
          // branch 1 apart from branch 2 with an alias.
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 1);
            dbObjectWayCalc(ends);
            Expect(ends, 238);
            functionParametersListWayCalc(ends);
            Expect(ends, 239);
            Opt16(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 2);
            dbObjectWayCalc(ends);
            Opt17(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Inside a leading 238: node 0 is a table source list closed by 239 (SQLFromGroup); node 1 is
    /// a sub-select closed by 239 and followed by an alias (SQLFromQuery).
    /// </summary>
    protected void Alt9(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Both branch sets contain 238, so a second opening bracket keeps both alive until a
          // later token settles it.
          if(CheckLAToken(ends, new int[] { 11, 4, 96, 12, 5, 238, 13, 14, 215, 10 })) {
            AddWayNode(ends, 0);
            tableSourceWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 188, 238 })) {
            AddWayNode(ends, 1);
            subSelectStatementWayCalc(ends);
            Expect(ends, 239);
            // aliasObjectWayCalc has no optional around it, so a bracketed sub-select in a from
            // part must have an alias.
            aliasObjectWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional alias after a table function; the set adds token 24 to the identifier start tokens,
    /// and subTableSource calls aliasObject on node 1.
    /// </summary>
    protected void Opt16(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 11, 4, 96, 12, 5, 13, 14, 24, 215, 10 })) {
          AddWayNode(ends, 1);
          aliasObjectWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional alias after a plain object name, same tokens and same build rule as Opt16.
    /// </summary>
    protected void Opt17(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 11, 4, 96, 12, 5, 13, 14, 24, 215, 10 })) {
          AddWayNode(ends, 1);
          aliasObjectWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// One join after the first source. Node 0 is token 9 and a source, built with JoinKind null;
    /// node 1 is tokens 59 and 129 and a source (SQLJoinKindCross); node 2 is a join kind from
    /// Alt11, token 129, a source or inner group from Alt14, token 155 and the join condition.
    /// </summary>
    protected void Alt10(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Branch 0 joins with no kind and no condition.
          if(CheckLAToken(ends, new int[] { 9 })) {
            AddWayNode(ends, 0);
            Expect(ends, 9);
            subTableSourceWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Token 59 must be followed by 129; this join has no condition part.
          if(CheckLAToken(ends, new int[] { 59 })) {
            AddWayNode(ends, 1);
            Expect(ends, 59);
            Expect(ends, 129);
            subTableSourceWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Branch 2 is the only join shape with a condition, read by expressionLogical into
          // JoinOn after token 155.
          if(CheckLAToken(ends, new int[] { 181, 129, 104, 118, 134 })) {
            AddWayNode(ends, 2);
            Alt11(ends);
            Expect(ends, 129);
            Alt14(ends);
            Expect(ends, 155);
            expressionLogicalWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Join kind before token 129. Node 0 defers to Alt12; node 1 sees 129 without consuming it, so
    /// a bare 129 becomes SQLJoinKindInner.
    /// </summary>
    protected void Alt11(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 181, 104, 118, 134 })) {
            AddWayNode(ends, 0);
            Alt12(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Only a lookahead test: the 129 itself is expected by Alt10 after this helper returns.
          if(CheckLAToken(ends, new int[] { 129 })) {
            AddWayNode(ends, 1);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Node 0 is token 118 (SQLJoinKindInner); node 1 is one of the outer kinds from Alt13 with an
    /// optional token 161 from Opt18.
    /// </summary>
    protected void Alt12(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 118 })) {
            AddWayNode(ends, 0);
            Expect(ends, 118);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 181, 104, 134 })) {
            AddWayNode(ends, 1);
            Alt13(ends);
            Opt18(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Outer join kind: node 0 token 134 gives SQLJoinKindLeft, node 1 token 181 gives
    /// SQLJoinKindRight, node 2 token 104 gives SQLJoinKindFull.
    /// </summary>
    protected void Alt13(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 134 })) {
            AddWayNode(ends, 0);
            Expect(ends, 134);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 181 })) {
            AddWayNode(ends, 1);
            Expect(ends, 181);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 104 })) {
            AddWayNode(ends, 2);
            Expect(ends, 104);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional token 161 after an outer kind; joinedTable sets Outer to true on node 1. The skip
    /// node is marked only when 129 follows, the token the join needs next.
    /// </summary>
    protected void Opt18(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 129 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 161 })) {
          AddWayNode(ends, 1);
          Expect(ends, 161);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Source after token 129: node 0 is a single source; node 1 is an inner chain built by
    /// tableSourceInner into an SQLFromGroup. Both test the same tokens, and the chain needs at
    /// least one join after its first source.
    /// </summary>
    protected void Alt14(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 11, 4, 96, 12, 5, 238, 13, 14, 215, 10 })) {
            AddWayNode(ends, 0);
            subTableSourceWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 11, 4, 96, 12, 5, 238, 13, 14, 215, 10 })) {
            AddWayNode(ends, 1);
            tableSourceInnerWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Object alias form: node 0 consumes token 24 (SQLAliasObjectAsAlias), node 1 consumes nothing
    /// (SQLAliasObjectAlias); aliasObjectWayCalc then reads the identifier.
    /// </summary>
    protected void Alt15(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 24 })) {
            AddWayNode(ends, 0);
            Expect(ends, 24);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 1);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Function parameters are optional: the skip is unconditional, so functionParametersList can
    /// return an empty AstNodeWithList. When taken, one expression is read and Iter7 reads the
    /// rest.
    /// </summary>
    protected void Opt19(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
          AddWayNode(ends, 1);
          expressionWayCalc(ends);
          Iter7(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Further function parameters, each token 9 and an expression.
    /// </summary>
    protected void Iter7(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 9 })) {
            AddWayNode(ends, 1);
            Expect(ends, 9);
            expressionWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Same join repetition as Iter6 but for tableSourceInner, whose first join is already required
    /// before this loop.
    /// </summary>
    protected void Iter8(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 59, 181, 129, 104, 118, 9, 134 })) {
            AddWayNode(ends, 1);
            joinedTableWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Identifier: node 0 is token 4, stored as its text; node 1 is token 5, stored without its
    /// first and last characters and flagged true; node 2 is one of the keyword tokens accepted by
    /// keywordAsIdentifier, stored as its text.
    /// </summary>
    protected void Alt16(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 4 })) {
            AddWayNode(ends, 0);
            Expect(ends, 4);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 5 })) {
            AddWayNode(ends, 1);
            Expect(ends, 5);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Branch 2 lists the same seven tokens as Alt53, which keywordAsIdentifier consumes.
          if(CheckLAToken(ends, new int[] { 11, 10, 14, 13, 96, 215, 12 })) {
            AddWayNode(ends, 2);
            keywordAsIdentifierWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Further items of an expression list, each token 9 and an expression; expressionList adds
    /// each to its SQLExpressionList.
    /// </summary>
    protected void Iter9(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 9 })) {
            AddWayNode(ends, 1);
            Expect(ends, 9);
            expressionWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Zero or more continuations of an and-expression, each token 21 and another expressionNot;
    /// expressionAnd gathers them into one flat SQLExpressionAnd.
    /// </summary>
    protected void Iter10(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 21 })) {
            AddWayNode(ends, 1);
            Expect(ends, 21);
            expressionNotWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Negation: node 0 is token 149 and another negation level; node 1 is a logical term.
    /// </summary>
    protected void Alt17(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 149 })) {
            AddWayNode(ends, 0);
            Expect(ends, 149);
            // The recursion lets several 149 tokens stack, each adding one SQLExpressionNot layer
            // in expressionNot.
            expressionNotWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // This set contains 149 too, since Alt20 uses 149 for negated forms; a leading 149
          // therefore keeps both branches alive until later tokens decide.
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 42, 93, 64, 166, 252, 220, 153, 149, 12, 115, 248, 244, 2, 251, 14, 1, 37, 38, 190, 249, 255, 127, 13, 257, 11, 243, 256, 200, 214, 201, 62, 250, 5, 96, 136, 6, 253, 241, 30, 46, 63, 95, 215, 4, 254, 32, 56, 43, 258, 3, 150, 151, 7, 138 })) {
            AddWayNode(ends, 1);
            expressionLogicalTermWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Logical term: node 0 is token 238, a logical expression and 239 (SQLExpressionBrackets);
    /// node 1 is an optional left expression and one predicate form; node 2 is token 93 and a
    /// bracketed sub-select (SQLExpressionExists).
    /// </summary>
    protected void Alt18(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Both branch 0 and branch 1 start on 238, because a bracket may open a logical group or
          // an arithmetic operand; both are explored.
          if(CheckLAToken(ends, new int[] { 238 })) {
            AddWayNode(ends, 0);
            Expect(ends, 238);
            expressionLogicalWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 42, 64, 166, 252, 220, 153, 149, 12, 115, 248, 244, 2, 251, 14, 1, 37, 38, 190, 249, 255, 127, 13, 257, 11, 243, 256, 200, 214, 201, 62, 250, 5, 96, 136, 6, 253, 241, 30, 46, 63, 95, 215, 4, 254, 32, 56, 43, 258, 3, 150, 151, 7, 138 })) {
            AddWayNode(ends, 1);
            // The left operand comes from Alt19 and the predicate from Alt20, read back in that
            // order by expressionLogicalTerm.
            Alt19(ends);
            Alt20(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Token 93 must be followed by 238; expressionLogicalTerm consumes both with two Gets
          // and the closing 239 with a third.
          if(CheckLAToken(ends, new int[] { 93 })) {
            AddWayNode(ends, 2);
            Expect(ends, 93);
            Expect(ends, 238);
            subSelectStatementWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Left operand of a predicate. Node 0 reads nothing and is only explored when
    /// fStrictLogicalExpressions is false and the next token already begins a predicate;
    /// expressionLogicalTerm then leaves the left side null. Node 1 reads an expression.
    /// </summary>
    protected void Alt19(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // The flag is tested before the lookahead, so in strict mode the missing-operand branch
          // is never tried.
          if(!fStrictLogicalExpressions && CheckLAToken(ends, new int[] { 115, 255, 30, 127, 252, 251, 253, 256, 241, 257, 258, 136, 254, 149 })) {
            AddWayNode(ends, 0);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Node 1 is the usual case, an expression as left operand.
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 1);
            expressionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Predicate after the left operand, six forms recorded as nodes 0 to 5 and read by
    /// expressionLogicalTerm in the same order. Token 149 opens three of them (3, 4 and 5); the
    /// token after it, 136, 30 or 115, decides which form survives.
    /// </summary>
    protected void Alt20(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Node 0, token 241 followed by Alt21, is only allowed in non-strict mode; it is built
          // as a comparison with a "=" operator and a True or False keyword constant.
          if(!fStrictLogicalExpressions) {
            if(CheckLAToken(ends, new int[] { 241 })) {
              AddWayNode(ends, 0);
              Expect(ends, 241);
              Alt21(ends);
              cAlts.AddFrom(ends);
            }
          }
          ends.CopyFrom(cAltsSave);
          // Node 1 is a comparison operator followed by an expression or a quantified sub-select
          // from Alt22.
          if(CheckLAToken(ends, new int[] { 255, 252, 251, 253, 256, 241, 257, 258, 254 })) {
            AddWayNode(ends, 1);
            comparisonOperatorWayCalc(ends);
            Alt22(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Node 2 is token 127, an optional 149 and token 150, built as SQLExpressionIsNull with
          // HaveNot set when the 149 is present.
          if(CheckLAToken(ends, new int[] { 127 })) {
            AddWayNode(ends, 2);
            Expect(ends, 127);
            Opt20(ends);
            Expect(ends, 150);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Node 3 is an optional 149, token 136, the pattern expression and an optional Opt22
          // part, built as SQLExpressionLikeTemplate.
          if(CheckLAToken(ends, new int[] { 136, 149 })) {
            AddWayNode(ends, 3);
            Opt21(ends);
            Expect(ends, 136);
            expressionWayCalc(ends);
            Opt22(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Node 4 is an optional 149, token 30, expression, token 21, expression, built as
          // SQLExpressionBetween with Min and Max; for example 149 30 a 21 b gives HaveNot true,
          // Min a, Max b.
          if(CheckLAToken(ends, new int[] { 149, 30 })) {
            AddWayNode(ends, 4);
            Opt23(ends);
            Expect(ends, 30);
            expressionWayCalc(ends);
            Expect(ends, 21);
            expressionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Node 5 is an optional 149, token 115 and a bracketed sub-select or expression list,
          // built as SQLExpressionInSubQuery or SQLExpressionInSet.
          if(CheckLAToken(ends, new int[] { 115, 149 })) {
            AddWayNode(ends, 5);
            Opt24(ends);
            Expect(ends, 115);
            Expect(ends, 238);
            Alt23(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Boolean constant after token 241 in non-strict mode: node 0 (token 215) becomes the keyword
    /// True, node 1 (token 96) becomes False.
    /// </summary>
    protected void Alt21(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 215 })) {
            AddWayNode(ends, 0);
            Expect(ends, 215);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 96 })) {
            AddWayNode(ends, 1);
            Expect(ends, 96);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Right side of a comparison: node 0 is an expression; node 1 is one of tokens 194, 18 or 22
    /// and a bracketed sub-select, handled by expressionCompWithSet.
    /// </summary>
    protected void Alt22(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 0);
            expressionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 194, 18, 22 })) {
            AddWayNode(ends, 1);
            expressionCompWithSetWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional 149 between 127 and 150; the skip is only marked when 150 follows.
    /// </summary>
    protected void Opt20(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 150 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 149 })) {
          AddWayNode(ends, 1);
          Expect(ends, 149);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional 149 before 136; the skip is only marked when 136 follows, so expressionLogicalTerm
    /// sets HaveNot only for node 1.
    /// </summary>
    protected void Opt21(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 136 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 149 })) {
          AddWayNode(ends, 1);
          Expect(ends, 149);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional token 88 and an expression after the pattern; expressionLogicalTerm stores that
    /// expression in Escape.
    /// </summary>
    protected void Opt22(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 88 })) {
          AddWayNode(ends, 1);
          Expect(ends, 88);
          expressionWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional 149 before 30; the skip is only marked when 30 follows.
    /// </summary>
    protected void Opt23(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 30 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 149 })) {
          AddWayNode(ends, 1);
          Expect(ends, 149);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional 149 before 115; the skip is only marked when 115 follows.
    /// </summary>
    protected void Opt24(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 115 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 149 })) {
          AddWayNode(ends, 1);
          Expect(ends, 149);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Contents of the bracket after 115: node 0 is a sub-select, node 1 an expression list. Both
    /// sets hold 238, so a nested bracket keeps both alive.
    /// </summary>
    protected void Alt23(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 188, 238 })) {
            AddWayNode(ends, 0);
            subSelectStatementWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 1);
            expressionListWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Nine comparison operator tokens, one node each. comparisonOperator ignores which node was
    /// chosen and builds the SQLOperator from the consumed token's text.
    /// </summary>
    protected void Alt24(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 241 })) {
            AddWayNode(ends, 0);
            Expect(ends, 241);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 251 })) {
            AddWayNode(ends, 1);
            Expect(ends, 251);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 252 })) {
            AddWayNode(ends, 2);
            Expect(ends, 252);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 253 })) {
            AddWayNode(ends, 3);
            Expect(ends, 253);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 254 })) {
            AddWayNode(ends, 4);
            Expect(ends, 254);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 255 })) {
            AddWayNode(ends, 5);
            Expect(ends, 255);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 256 })) {
            AddWayNode(ends, 6);
            Expect(ends, 256);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 257 })) {
            AddWayNode(ends, 7);
            Expect(ends, 257);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 258 })) {
            AddWayNode(ends, 8);
            Expect(ends, 258);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Set quantifier: node 0 token 18 gives SQLCompareWithSet.All, node 1 token 194 gives Some,
    /// node 2 token 22 gives Any.
    /// </summary>
    protected void Alt25(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 18 })) {
            AddWayNode(ends, 0);
            Expect(ends, 18);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 194 })) {
            AddWayNode(ends, 1);
            Expect(ends, 194);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 22 })) {
            AddWayNode(ends, 2);
            Expect(ends, 22);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Zero or more additive steps: an operator token from Alt26 (245, 243 or 244) and another
    /// factor. expressionAdd nests them to the left.
    /// </summary>
    protected void Iter11(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 245, 243, 244 })) {
            AddWayNode(ends, 1);
            Alt26(ends);
            expressionFactorWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Additive operator: nodes 0, 1 and 2 for tokens 243, 244 and 245; expressionAdd only consumes
    /// the token and keeps its text.
    /// </summary>
    protected void Alt26(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 243 })) {
            AddWayNode(ends, 0);
            Expect(ends, 243);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 244 })) {
            AddWayNode(ends, 1);
            Expect(ends, 244);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 245 })) {
            AddWayNode(ends, 2);
            Expect(ends, 245);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Zero or more multiplicative steps: an operator token from Alt27 (240, 246 or 247) and
    /// another unary operand, nested to the left by expressionFactor.
    /// </summary>
    protected void Iter12(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        do {
          if(CheckLAToken(ends, new int[] { 240, 246, 247 })) {
            AddWayNode(ends, 1);
            Alt27(ends);
            expressionUnaryWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Multiplicative operator, nodes 0 to 2 for tokens 240, 246 and 247; only the token text is
    /// kept.
    /// </summary>
    protected void Alt27(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 240 })) {
            AddWayNode(ends, 0);
            Expect(ends, 240);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 246 })) {
            AddWayNode(ends, 1);
            Expect(ends, 246);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 247 })) {
            AddWayNode(ends, 2);
            Expect(ends, 247);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Unary operand: node 0 is a prefix token from Alt29 and another unary operand, so prefixes
    /// can stack; node 1 is a term.
    /// </summary>
    protected void Alt28(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 243, 244, 248 })) {
            AddWayNode(ends, 0);
            Alt29(ends);
            expressionUnaryWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 46, 190, 2, 14, 1, 37, 38, 13, 11, 5, 200, 214, 201, 62, 250, 96, 7, 6, 150, 42, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 1);
            expressionTermWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Prefix token: nodes 0 to 2 for 244, 243 and 248; expressionUnary stores the token text in an
    /// SQLExpressionOperatorPrefix.
    /// </summary>
    protected void Alt29(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 244 })) {
            AddWayNode(ends, 0);
            Expect(ends, 244);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 243 })) {
            AddWayNode(ends, 1);
            Expect(ends, 243);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 248 })) {
            AddWayNode(ends, 2);
            Expect(ends, 248);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Term, ten forms read back by expressionTerm: brackets, constant, column, aggregate, function
    /// call, bracketed sub-select, case, cast, and two parameter forms on tokens 249 and 250.
    /// Several forms share first tokens and are only settled later.
    /// </summary>
    protected void Alt30(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Node 0 and node 5 both open on 238; the inner content decides between an expression in
          // brackets and a sub-select.
          if(CheckLAToken(ends, new int[] { 238 })) {
            AddWayNode(ends, 0);
            Expect(ends, 238);
            expressionWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Constant tokens. 63 and 64 also appear in the function-name set of branch 4, so a
          // following 238 is what turns them into a call.
          if(CheckLAToken(ends, new int[] { 2, 7, 3, 201, 190, 1, 6, 63, 150, 64 })) {
            AddWayNode(ends, 1);
            constantWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Column reference: up to four qualifier parts and a name, read by dbColumn.
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 2);
            dbColumnWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Aggregate tokens 10 to 14 are also identifier starts, so the column branch stays alive
          // next to this one until the following 238 decides.
          if(CheckLAToken(ends, new int[] { 11, 10, 14, 13, 12 })) {
            AddWayNode(ends, 3);
            SQLAggregateFunctionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // The CheckLANotToken test on tokens 10 to 14 comes before the positive check, which
          // lists those same tokens, so for this branch it can rule out tokens that the positive
          // set also contains.
          if(CheckLANotToken(ends, new int[] { 10, 11, 12, 13, 14 }) && CheckLAToken(ends, new int[] { 166, 96, 42, 13, 56, 151, 63, 5, 214, 43, 200, 11, 46, 212, 32, 4, 62, 10, 14, 12, 220, 95, 215, 153, 138 })) {
            AddWayNode(ends, 4);
            SQLfunctionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Bracketed sub-select term, built as SQLExpressionSelect; expressionTerm consumes the
          // 238 and 239 around it with bare Gets.
          if(CheckLAToken(ends, new int[] { 238 })) {
            AddWayNode(ends, 5);
            Expect(ends, 238);
            subSelectStatementWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Token 37 opens a case expression, walked by caseFunctionWayCalc.
          if(CheckLAToken(ends, new int[] { 37 })) {
            AddWayNode(ends, 6);
            caseFunctionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Token 38 opens a cast, walked by castFunctionWayCalc.
          if(CheckLAToken(ends, new int[] { 38 })) {
            AddWayNode(ends, 7);
            castFunctionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Token 249 and an optional number from Opt25 form a parameter whose symbol is "?".
          if(CheckLAToken(ends, new int[] { 249 })) {
            AddWayNode(ends, 8);
            Expect(ends, 249);
            Opt25(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Token 250 and an identifier or number from Alt31 form a parameter whose symbol is ":".
          if(CheckLAToken(ends, new int[] { 250 })) {
            AddWayNode(ends, 9);
            Expect(ends, 250);
            Alt31(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional token 1 after 249; expressionTerm stores its text as an AstTokenNumber name.
    /// </summary>
    protected void Opt25(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 1 })) {
          AddWayNode(ends, 1);
          Expect(ends, 1);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Name after token 250: node 0 an identifier, node 1 token 1 stored as a number.
    /// </summary>
    protected void Alt31(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 0);
            identifierWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 1 })) {
            AddWayNode(ends, 1);
            Expect(ends, 1);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Constant kinds, ten nodes read by constant: indexes 0, 1 and 4 (tokens 1, 2, 6) become
    /// numbers, 2 (token 150) the keyword Null, 3 (token 7) a string literal, 5 (token 3) a string
    /// from the token text, and 6 to 9 (tokens 63, 64, 190, 201) the keywords Current_TimeStamp,
    /// Current_User, Session_User and System_User.
    /// </summary>
    protected void Alt32(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 1 })) {
            AddWayNode(ends, 0);
            Expect(ends, 1);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 2 })) {
            AddWayNode(ends, 1);
            Expect(ends, 2);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 150 })) {
            AddWayNode(ends, 2);
            Expect(ends, 150);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 7 })) {
            AddWayNode(ends, 3);
            stringLiteralWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 6 })) {
            AddWayNode(ends, 4);
            Expect(ends, 6);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 3 })) {
            AddWayNode(ends, 5);
            Expect(ends, 3);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 63 })) {
            AddWayNode(ends, 6);
            Expect(ends, 63);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 64 })) {
            AddWayNode(ends, 7);
            Expect(ends, 64);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 190 })) {
            AddWayNode(ends, 8);
            Expect(ends, 190);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 201 })) {
            AddWayNode(ends, 9);
            Expect(ends, 201);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// First of four nested optional qualifier parts in dbColumnWayCalc, each an identifier
    /// followed by token 8, one level deeper than dbObject, so a column may have up to five parts.
    /// </summary>
    protected void Opt26(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        // Skip and read test the same tokens, so a token 8 after the identifier is what decides.
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          Opt27(ends);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Second column qualifier level, nesting Opt28.
    /// </summary>
    protected void Opt27(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          Opt28(ends);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Third column qualifier level, nesting Opt29.
    /// </summary>
    protected void Opt28(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          Opt29(ends);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Deepest column qualifier level; its identifier is the leftmost part written.
    /// </summary>
    protected void Opt29(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(ends, 1);
          identifierWayCalc(ends);
          Expect(ends, 8);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Aggregate call. Node 0 is one of tokens 10 to 13, token 238, an optional prefix from Alt35,
    /// an expression and 239. Node 1 is token 14, token 238, then either token 240 or an optional
    /// prefix and an expression from Alt36, and 239.
    /// </summary>
    protected void Alt33(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Token 14 is left out of this set; it only opens branch 1.
          if(CheckLAToken(ends, new int[] { 11, 10, 13, 12 })) {
            AddWayNode(ends, 0);
            Alt34(ends);
            Expect(ends, 238);
            Alt35(ends);
            expressionWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Branch 1 lets the bracket hold token 240 alone, built as an aggregate with no Param.
          if(CheckLAToken(ends, new int[] { 14 })) {
            AddWayNode(ends, 1);
            Expect(ends, 14);
            Expect(ends, 238);
            Alt36(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Aggregate name token: nodes 0 to 3 for 10, 12, 11 and 13. SQLAggregateFunction only consumes
    /// it and takes the name from the token text.
    /// </summary>
    protected void Alt34(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 10 })) {
            AddWayNode(ends, 0);
            Expect(ends, 10);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 12 })) {
            AddWayNode(ends, 1);
            Expect(ends, 12);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 11 })) {
            AddWayNode(ends, 2);
            Expect(ends, 11);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 13 })) {
            AddWayNode(ends, 3);
            Expect(ends, 13);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Prefix inside the aggregate bracket: node 0 reads nothing and is only explored when an
    /// expression start follows; node 1 is token 18; node 2 is token 81, which sets Prefix to
    /// Distinct.
    /// </summary>
    protected void Alt35(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 0);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 18 })) {
            AddWayNode(ends, 1);
            Expect(ends, 18);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 81 })) {
            AddWayNode(ends, 2);
            Expect(ends, 81);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Bracket contents after token 14: node 0 is token 240 alone; node 1 is an optional prefix and
    /// an expression.
    /// </summary>
    protected void Alt36(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 240 })) {
            AddWayNode(ends, 0);
            Expect(ends, 240);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // This set adds 18 and 81 to the expression starts, because Alt37 may read one of them
          // first.
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 18, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 81, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 1);
            Alt37(ends);
            expressionWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Same three-way prefix as Alt35, used after token 14; SQLAggregateFunction sets Distinct only
    /// on node 2.
    /// </summary>
    protected void Alt37(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 0);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 18 })) {
            AddWayNode(ends, 1);
            Expect(ends, 18);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 81 })) {
            AddWayNode(ends, 2);
            Expect(ends, 81);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Function call: node 0 is a name from Alt39, token 238, parameters and 239 (SQLFunction);
    /// node 1 is token 200, 238, an expression, token 103, an expression, an optional Opt30 part
    /// and 239 (SQLFunctionSubString).
    /// </summary>
    protected void Alt38(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // Token 200 is also in branch 0's set; after 200 and 238 and the first argument, a 103
          // keeps branch 1 and a 9 or 239 keeps branch 0.
          if(CheckLAToken(ends, new int[] { 166, 96, 42, 13, 56, 151, 63, 5, 214, 43, 200, 11, 46, 212, 32, 4, 62, 10, 14, 12, 220, 95, 215, 153, 138 })) {
            AddWayNode(ends, 0);
            Alt39(ends);
            Expect(ends, 238);
            functionParametersListWayCalc(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 200 })) {
            AddWayNode(ends, 1);
            Expect(ends, 200);
            Expect(ends, 238);
            expressionWayCalc(ends);
            Expect(ends, 103);
            expressionWayCalc(ends);
            Opt30(ends);
            Expect(ends, 239);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Function name: node 0 is an object name through dbObject, node 1 one of the sixteen names
    /// handled by builtinFunctionName.
    /// </summary>
    protected void Alt39(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 0);
            dbObjectWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 42, 214, 212, 43, 220, 95, 200, 32, 151, 62, 138, 153, 63, 56, 166, 46 })) {
            AddWayNode(ends, 1);
            builtinFunctionNameWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional third argument: token 100 and an expression, added as the third parameter by
    /// SQLfunction.
    /// </summary>
    protected void Opt30(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 100 })) {
          AddWayNode(ends, 1);
          Expect(ends, 100);
          expressionWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Case body: node 0 is an operand, then token 229, test, token 204, result and more pairs from
    /// Iter13 (simple form, tests are expressions); node 1 starts at 229 and repeats with Iter14
    /// (searched form, tests are logical expressions).
    /// </summary>
    protected void Alt40(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212, 10, 238, 249, 64, 95, 220, 153, 166, 12, 248, 244, 2, 14, 1, 37, 38, 190, 13, 11, 243, 200, 214, 201, 62, 250, 5, 96, 7, 6, 150, 42, 46, 63, 215, 4, 32, 56, 43, 3, 151, 138 })) {
            AddWayNode(ends, 0);
            expressionWayCalc(ends);
            Expect(ends, 229);
            expressionWayCalc(ends);
            Expect(ends, 204);
            expressionWayCalc(ends);
            Iter13(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 229 })) {
            AddWayNode(ends, 1);
            Expect(ends, 229);
            expressionLogicalWayCalc(ends);
            Expect(ends, 204);
            expressionWayCalc(ends);
            Iter14(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Further test and result pairs of the simple case form, each 229, expression, 204,
    /// expression. The stop node is only marked when 86 or 85 follows, the tokens that may come
    /// next.
    /// </summary>
    protected void Iter13(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 86, 85 })) {
          AddWayNode(cAlts, 0);
        }
        do {
          if(CheckLAToken(ends, new int[] { 229 })) {
            AddWayNode(ends, 1);
            Expect(ends, 229);
            expressionWayCalc(ends);
            Expect(ends, 204);
            expressionWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Further pairs of the searched case form, like Iter13 but with a logical expression as test.
    /// </summary>
    protected void Iter14(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 86, 85 })) {
          AddWayNode(cAlts, 0);
        }
        do {
          if(CheckLAToken(ends, new int[] { 229 })) {
            AddWayNode(ends, 1);
            Expect(ends, 229);
            expressionLogicalWayCalc(ends);
            Expect(ends, 204);
            expressionWayCalc(ends);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional token 85 and an expression, stored as ElseExpression; the skip is only marked when
    /// the closing 86 follows.
    /// </summary>
    protected void Opt31(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 86 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 85 })) {
          AddWayNode(ends, 1);
          Expect(ends, 85);
          expressionWayCalc(ends);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Zero or more qualifier parts of a type name, each an identifier and token 8. qualifiedName
    /// reads node 1 per part and 0 to stop before the final identifier.
    /// </summary>
    protected void Iter15(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        // Both the stop and the repeat test the identifier tokens, so the token after each
        // identifier decides between qualifier and final name.
        if(CheckLAToken(cAlts, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
          AddWayNode(cAlts, 0);
        }
        do {
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 1);
            identifierWayCalc(ends);
            Expect(ends, 8);
            ListAddWithWayNode(cAlts, ends, 0);
          }
        } while(ends.Count != 0);
        ends.MoveFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Cast target type: node 0 is a user type name through SQLTypeUserWayCalc; node 1 is a
    /// standard type from Alt42.
    /// </summary>
    protected void Alt41(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14, 4, 96, 12, 5, 11, 13, 215, 10 })) {
            AddWayNode(ends, 0);
            SQLTypeUserWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 99, 40, 193, 123, 70, 69, 152, 125, 226, 144, 146, 205, 31, 122, 41, 176, 66, 83, 206 })) {
            AddWayNode(ends, 1);
            Alt42(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Standard type groups read by SQLType: node 0 fixed types from Alt43; node 1 character and
    /// bit types from Alt44 with an optional length; node 2 exact numeric types from Alt46 with
    /// optional precision and scale; node 3 time types from Alt47; node 4 token 125 with interval
    /// fields.
    /// </summary>
    protected void Alt42(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 123, 176, 122, 193, 66, 83 })) {
            AddWayNode(ends, 0);
            Alt43(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 41, 99, 226, 146, 31, 144, 40 })) {
            AddWayNode(ends, 1);
            Alt44(ends);
            Opt36(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 69, 70, 152 })) {
            AddWayNode(ends, 2);
            Alt46(ends);
            Opt37(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 206, 205 })) {
            AddWayNode(ends, 3);
            Alt47(ends);
            Opt39(ends);
            Opt40(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 125 })) {
            AddWayNode(ends, 4);
            Expect(ends, 125);
            Alt48(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Fixed types: nodes 0 to 5 for tokens 122, 123, 193, 176, 83 and 66, emitted by SQLType as
    /// Int, Integer, SmallInt, Real, Double Precision and Date.
    /// </summary>
    protected void Alt43(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 122 })) {
            AddWayNode(ends, 0);
            Expect(ends, 122);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 123 })) {
            AddWayNode(ends, 1);
            Expect(ends, 123);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 193 })) {
            AddWayNode(ends, 2);
            Expect(ends, 193);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 176 })) {
            AddWayNode(ends, 3);
            Expect(ends, 176);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          // Index 4 needs two tokens, 83 then 167, and SQLType consumes both before emitting two
          // keywords.
          if(CheckLAToken(ends, new int[] { 83 })) {
            AddWayNode(ends, 4);
            Expect(ends, 83);
            Expect(ends, 167);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 66 })) {
            AddWayNode(ends, 5);
            Expect(ends, 66);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Character and bit types: node 0 is an optional 144, token 40 or 41 and an optional 227;
    /// nodes 1 to 4 are tokens 226, 146 plus optional 227, 31 plus optional 227, and 99.
    /// </summary>
    protected void Alt44(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          // SQLType emits National for 144, Char or Character for 40 or 41, and Varying for 227.
          if(CheckLAToken(ends, new int[] { 41, 144, 40 })) {
            AddWayNode(ends, 0);
            Opt32(ends);
            Alt45(ends);
            Opt33(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 226 })) {
            AddWayNode(ends, 1);
            Expect(ends, 226);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 146 })) {
            AddWayNode(ends, 2);
            Expect(ends, 146);
            Opt34(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 31 })) {
            AddWayNode(ends, 3);
            Expect(ends, 31);
            Opt35(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 99 })) {
            AddWayNode(ends, 4);
            Expect(ends, 99);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional 144 before 40 or 41; the skip is only marked when 40 or 41 follows.
    /// </summary>
    protected void Opt32(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 41, 40 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 144 })) {
          AddWayNode(ends, 1);
          Expect(ends, 144);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Nodes 0 and 1 for tokens 40 and 41, emitted as Char and Character.
    /// </summary>
    protected void Alt45(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 40 })) {
            AddWayNode(ends, 0);
            Expect(ends, 40);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 41 })) {
            AddWayNode(ends, 1);
            Expect(ends, 41);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional token 227 after a character type; SQLType adds Varying on node 1. Opt34 and Opt35
    /// repeat this for the other two types.
    /// </summary>
    protected void Opt33(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 227 })) {
          AddWayNode(ends, 1);
          Expect(ends, 227);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    protected void Opt34(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 227 })) {
          AddWayNode(ends, 1);
          Expect(ends, 227);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    protected void Opt35(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 227 })) {
          AddWayNode(ends, 1);
          Expect(ends, 227);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional bracketed length: tokens 238, 1 and 239. SQLType writes its own "(" and ")" symbols
    /// and keeps only the number's text.
    /// </summary>
    protected void Opt36(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Exact numeric names: nodes 0 to 2 for tokens 70, 69 and 152, emitted as Decimal, Dec and
    /// Numeric.
    /// </summary>
    protected void Alt46(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 70 })) {
            AddWayNode(ends, 0);
            Expect(ends, 70);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 69 })) {
            AddWayNode(ends, 1);
            Expect(ends, 69);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 152 })) {
            AddWayNode(ends, 2);
            Expect(ends, 152);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional precision in brackets with an optional scale from Opt38; SQLType writes "(", the
    /// number, an optional "," and second number, and ")".
    /// </summary>
    protected void Opt37(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Opt38(ends);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional token 9 and a second number; the skip is only marked when 239 follows.
    /// </summary>
    protected void Opt38(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 239 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 9 })) {
          AddWayNode(ends, 1);
          Expect(ends, 9);
          Expect(ends, 1);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Time types: node 0 token 205 (Time), node 1 token 206 (TimeStamp).
    /// </summary>
    protected void Alt47(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 205 })) {
            AddWayNode(ends, 0);
            Expect(ends, 205);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 206 })) {
            AddWayNode(ends, 1);
            Expect(ends, 206);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional bracketed precision after a time type, written as "(", number, ")".
    /// </summary>
    protected void Opt39(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional three tokens 232, 205 and 236; SQLType consumes all three with Gets and emits With
    /// Time Zone.
    /// </summary>
    protected void Opt40(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 232 })) {
          AddWayNode(ends, 1);
          Expect(ends, 232);
          Expect(ends, 205);
          Expect(ends, 236);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Interval fields after 125: node 0 is a start field, token 209 and an end field; node 1 is a
    /// single field. Both share the five field tokens, so a following 209 keeps node 0.
    /// </summary>
    protected void Alt48(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 142, 67, 235, 112, 140 })) {
            AddWayNode(ends, 0);
            startFieldWayCalc(ends);
            Expect(ends, 209);
            endFieldWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 142, 186, 67, 235, 112, 140 })) {
            AddWayNode(ends, 1);
            singleDatetimeFieldWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional bracketed precision after a start field, read by startField.
    /// </summary>
    protected void Opt41(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// End field: node 0 is a non-second field; node 1 is token 186, emitted as Second, with an
    /// optional bracketed precision.
    /// </summary>
    protected void Alt49(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 142, 67, 235, 112, 140 })) {
            AddWayNode(ends, 0);
            nonSecondDatetimeFieldWayCalc(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 186 })) {
            AddWayNode(ends, 1);
            Expect(ends, 186);
            Opt42(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional bracketed precision after an end field of Second.
    /// </summary>
    protected void Opt42(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Single field: node 0 is a non-second field with an optional precision; node 1 is token 186
    /// (Second) with optional precision and scale.
    /// </summary>
    protected void Alt50(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 142, 67, 235, 112, 140 })) {
            AddWayNode(ends, 0);
            nonSecondDatetimeFieldWayCalc(ends);
            Opt43(ends);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 186 })) {
            AddWayNode(ends, 1);
            Expect(ends, 186);
            Opt44(ends);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Optional precision after a single non-second field.
    /// </summary>
    protected void Opt43(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional precision after Second, with an optional second number from Opt45.
    /// </summary>
    protected void Opt44(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        AddWayNode(cAlts, 0);
        if(CheckLAToken(ends, new int[] { 238 })) {
          AddWayNode(ends, 1);
          Expect(ends, 238);
          Expect(ends, 1);
          Opt45(ends);
          Expect(ends, 239);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Optional token 9 and second number inside the bracket after Second; the skip is only marked
    /// when 239 follows.
    /// </summary>
    protected void Opt45(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAlts = Helpers.WayPointListCache.Get();
      try {
        cAlts.CopyFrom(ends);
        if(CheckLAToken(cAlts, new int[] { 239 })) {
          AddWayNode(cAlts, 0);
        }
        if(CheckLAToken(ends, new int[] { 9 })) {
          AddWayNode(ends, 1);
          Expect(ends, 9);
          Expect(ends, 1);
        }
        ends.AddFrom(cAlts);
      }
      finally {
        Helpers.WayPointListCache.Put(cAlts);
      }
    }

    /// <summary>
    /// Non-second field: nodes 0 to 4 for tokens 235, 142, 67, 112 and 140, emitted by
    /// nonSecondDatetimeField as Year, Month, Day, Hour and Minute.
    /// </summary>
    protected void Alt51(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 235 })) {
            AddWayNode(ends, 0);
            Expect(ends, 235);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 142 })) {
            AddWayNode(ends, 1);
            Expect(ends, 142);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 67 })) {
            AddWayNode(ends, 2);
            Expect(ends, 67);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 112 })) {
            AddWayNode(ends, 3);
            Expect(ends, 112);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 140 })) {
            AddWayNode(ends, 4);
            Expect(ends, 140);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Built-in function names, sixteen nodes read by builtinFunctionName in the same order, each
    /// token mapped to a fixed name; node 6, token 200, becomes SubString, and node 13, token 63,
    /// becomes Current_Timestamp.
    /// </summary>
    protected void Alt52(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 166 })) {
            AddWayNode(ends, 0);
            Expect(ends, 166);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 42 })) {
            AddWayNode(ends, 1);
            Expect(ends, 42);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 43 })) {
            AddWayNode(ends, 2);
            Expect(ends, 43);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 153 })) {
            AddWayNode(ends, 3);
            Expect(ends, 153);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 32 })) {
            AddWayNode(ends, 4);
            Expect(ends, 32);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 95 })) {
            AddWayNode(ends, 5);
            Expect(ends, 95);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 200 })) {
            AddWayNode(ends, 6);
            Expect(ends, 200);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 220 })) {
            AddWayNode(ends, 7);
            Expect(ends, 220);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 138 })) {
            AddWayNode(ends, 8);
            Expect(ends, 138);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 56 })) {
            AddWayNode(ends, 9);
            Expect(ends, 56);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 212 })) {
            AddWayNode(ends, 10);
            Expect(ends, 212);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 214 })) {
            AddWayNode(ends, 11);
            Expect(ends, 214);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 62 })) {
            AddWayNode(ends, 12);
            Expect(ends, 62);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 63 })) {
            AddWayNode(ends, 13);
            Expect(ends, 63);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 151 })) {
            AddWayNode(ends, 14);
            Expect(ends, 151);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 46 })) {
            AddWayNode(ends, 15);
            Expect(ends, 46);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Keyword tokens usable as identifiers: nodes 0 to 6 for tokens 10, 12, 11, 13, 14, 215 and
    /// 96. keywordAsIdentifier consumes any of them, and identifier keeps the token text.
    /// </summary>
    protected void Alt53(WayPointList ends) {
      if(ends.Count == 0) return;
      WayPointList cAltsSave = Helpers.WayPointListCache.Get();
      try {
        cAltsSave.MoveFrom(ends);
        WayPointList cAlts = Helpers.WayPointListCache.Get();
        try {
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 10 })) {
            AddWayNode(ends, 0);
            Expect(ends, 10);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 12 })) {
            AddWayNode(ends, 1);
            Expect(ends, 12);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 11 })) {
            AddWayNode(ends, 2);
            Expect(ends, 11);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 13 })) {
            AddWayNode(ends, 3);
            Expect(ends, 13);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 14 })) {
            AddWayNode(ends, 4);
            Expect(ends, 14);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 215 })) {
            AddWayNode(ends, 5);
            Expect(ends, 215);
            cAlts.AddFrom(ends);
          }
          ends.CopyFrom(cAltsSave);
          if(CheckLAToken(ends, new int[] { 96 })) {
            AddWayNode(ends, 6);
            Expect(ends, 96);
            cAlts.AddFrom(ends);
          }
          ends.MoveFrom(cAlts);
        }
        finally {
          Helpers.WayPointListCache.Put(cAlts);
        }
      }
      finally {
        Helpers.WayPointListCache.Put(cAltsSave);
      }
    }

    /// <summary>
    /// Walk for a full statement with an optional trailing 237; its build counterpart is SQL92.
    /// </summary>
    public void SQL92WayCalc(WayPointList ends) {
      selectStatementWayCalc(ends);
      Opt1(ends);
    }

    /// <summary>
    /// Walk for a statement: query expression plus optional order-by part, replayed by
    /// selectStatement.
    /// </summary>
    public void selectStatementWayCalc(WayPointList ends) {
      queryExpressionWayCalc(ends);
      Opt2(ends);
    }

    /// <summary>
    /// Walk for one sub-query and any set-operator continuations, replayed by queryExpression.
    /// </summary>
    public void queryExpressionWayCalc(WayPointList ends) {
      subQueryExpressionWayCalc(ends);
      Iter1(ends);
    }

    /// <summary>
    /// Walk for the order-by part: tokens 160 and 34, one item and more from Iter2; orderByClause
    /// consumes the two tokens with bare Gets.
    /// </summary>
    public void orderByClauseWayCalc(WayPointList ends) {
      Expect(ends, 160);
      Expect(ends, 34);
      orderByItemWayCalc(ends);
      Iter2(ends);
    }

    /// <summary>
    /// Walk for a nested select, same grammar as selectStatementWayCalc but with Opt4, so it
    /// records its own node.
    /// </summary>
    public void subSelectStatementWayCalc(WayPointList ends) {
      queryExpressionWayCalc(ends);
      Opt4(ends);
    }

    /// <summary>
    /// Walk for one order-by item: expression plus optional sort word.
    /// </summary>
    public void orderByItemWayCalc(WayPointList ends) {
      expressionWayCalc(ends);
      Opt5(ends);
    }

    /// <summary>
    /// Walk for an expression; the lowest-precedence arithmetic level is addition, so this just
    /// delegates.
    /// </summary>
    public void expressionWayCalc(WayPointList ends) {
      expressionAddWayCalc(ends);
    }

    /// <summary>
    /// Walk for one sub-query, either a query specification or a bracketed query expression.
    /// </summary>
    public void subQueryExpressionWayCalc(WayPointList ends) {
      Alt3(ends);
    }

    /// <summary>
    /// Walk for one query specification: select clause and four optional parts, replayed by four
    /// ifs in querySpecification in this order.
    /// </summary>
    public void querySpecificationWayCalc(WayPointList ends) {
      selectClauseWayCalc(ends);
      Opt6(ends);
      Opt7(ends);
      Opt8(ends);
      Opt9(ends);
    }

    /// <summary>
    /// Walk for the select clause: token 188, mode and list.
    /// </summary>
    public void selectClauseWayCalc(WayPointList ends) {
      Expect(ends, 188);
      Alt4(ends);
      selectListWayCalc(ends);
    }

    /// <summary>
    /// Walk for the from part: token 103 and optional sources.
    /// </summary>
    public void fromClauseWayCalc(WayPointList ends) {
      Expect(ends, 103);
      Opt10(ends);
    }

    /// <summary>
    /// Logical precedence starts here: or-level, then and-level, then negation, then logical terms.
    /// </summary>
    public void expressionLogicalWayCalc(WayPointList ends) {
      expressionAndWayCalc(ends);
      Iter3(ends);
    }

    /// <summary>
    /// Walk for the group-by part: tokens 110 and 34 and one or more expressions.
    /// </summary>
    public void groupByListWayCalc(WayPointList ends) {
      Expect(ends, 110);
      Expect(ends, 34);
      expressionWayCalc(ends);
      Iter4(ends);
    }

    /// <summary>
    /// Walk for the optional select list.
    /// </summary>
    public void selectListWayCalc(WayPointList ends) {
      Opt11(ends);
    }

    /// <summary>
    /// Walk for one select item through Alt5.
    /// </summary>
    public void selectItemWayCalc(WayPointList ends) {
      Alt5(ends);
    }

    /// <summary>
    /// Walk for alias text, identifier or string.
    /// </summary>
    public void aliasExpressionWayCalc(WayPointList ends) {
      Alt7(ends);
    }

    /// <summary>
    /// Walk for an object name: up to three qualifier parts and a final identifier.
    /// </summary>
    public void dbObjectWayCalc(WayPointList ends) {
      Opt13(ends);
      identifierWayCalc(ends);
    }

    /// <summary>
    /// Walk for a source list: one source then joins.
    /// </summary>
    public void tableSourceWayCalc(WayPointList ends) {
      subTableSourceWayCalc(ends);
      Iter6(ends);
    }

    /// <summary>
    /// Walk for one source through Alt8.
    /// </summary>
    public void subTableSourceWayCalc(WayPointList ends) {
      Alt8(ends);
    }

    /// <summary>
    /// Walk for one join through Alt10.
    /// </summary>
    public void joinedTableWayCalc(WayPointList ends) {
      Alt10(ends);
    }

    /// <summary>
    /// Walk for an object alias: optional token 24 and an identifier.
    /// </summary>
    public void aliasObjectWayCalc(WayPointList ends) {
      Alt15(ends);
      identifierWayCalc(ends);
    }

    /// <summary>
    /// Walk for an optional parameter list.
    /// </summary>
    public void functionParametersListWayCalc(WayPointList ends) {
      Opt19(ends);
    }

    /// <summary>
    /// Walk for an unbracketed join chain after 129: a source and at least one join, then more from
    /// Iter8.
    /// </summary>
    public void tableSourceInnerWayCalc(WayPointList ends) {
      subTableSourceWayCalc(ends);
      joinedTableWayCalc(ends);
      Iter8(ends);
    }

    /// <summary>
    /// Walk for an identifier through Alt16.
    /// </summary>
    public void identifierWayCalc(WayPointList ends) {
      Alt16(ends);
    }

    /// <summary>
    /// Walk for a string literal, which is a single token 7.
    /// </summary>
    public void stringLiteralWayCalc(WayPointList ends) {
      Expect(ends, 7);
    }

    /// <summary>
    /// Walk for one or more expressions separated by token 9.
    /// </summary>
    public void expressionListWayCalc(WayPointList ends) {
      expressionWayCalc(ends);
      Iter9(ends);
    }

    /// <summary>
    /// Walk for an and-level: one negation and more after token 21.
    /// </summary>
    public void expressionAndWayCalc(WayPointList ends) {
      expressionNotWayCalc(ends);
      Iter10(ends);
    }

    /// <summary>
    /// Walk for a negation level through Alt17.
    /// </summary>
    public void expressionNotWayCalc(WayPointList ends) {
      Alt17(ends);
    }

    /// <summary>
    /// Walk for a logical term through Alt18.
    /// </summary>
    public void expressionLogicalTermWayCalc(WayPointList ends) {
      Alt18(ends);
    }

    /// <summary>
    /// Walk for a comparison operator through Alt24.
    /// </summary>
    public void comparisonOperatorWayCalc(WayPointList ends) {
      Alt24(ends);
    }

    /// <summary>
    /// Walk for a quantified comparison: quantifier, 238, sub-select, 239.
    /// </summary>
    public void expressionCompWithSetWayCalc(WayPointList ends) {
      Alt25(ends);
      Expect(ends, 238);
      subSelectStatementWayCalc(ends);
      Expect(ends, 239);
    }

    /// <summary>
    /// Walk for the additive level: one factor and more from Iter11.
    /// </summary>
    public void expressionAddWayCalc(WayPointList ends) {
      expressionFactorWayCalc(ends);
      Iter11(ends);
    }

    /// <summary>
    /// Walk for the multiplicative level: one unary operand and more from Iter12.
    /// </summary>
    public void expressionFactorWayCalc(WayPointList ends) {
      expressionUnaryWayCalc(ends);
      Iter12(ends);
    }

    /// <summary>
    /// Walk for a unary operand through Alt28.
    /// </summary>
    public void expressionUnaryWayCalc(WayPointList ends) {
      Alt28(ends);
    }

    /// <summary>
    /// Walk for a term through Alt30.
    /// </summary>
    public void expressionTermWayCalc(WayPointList ends) {
      Alt30(ends);
    }

    /// <summary>
    /// Walk for a constant through Alt32.
    /// </summary>
    public void constantWayCalc(WayPointList ends) {
      Alt32(ends);
    }

    /// <summary>
    /// Walk for a column: up to four qualifier parts and a final identifier.
    /// </summary>
    public void dbColumnWayCalc(WayPointList ends) {
      Opt26(ends);
      identifierWayCalc(ends);
    }

    /// <summary>
    /// Walk for an aggregate call through Alt33.
    /// </summary>
    public void SQLAggregateFunctionWayCalc(WayPointList ends) {
      Alt33(ends);
    }

    /// <summary>
    /// Walk for a function call through Alt38.
    /// </summary>
    public void SQLfunctionWayCalc(WayPointList ends) {
      Alt38(ends);
    }

    /// <summary>
    /// Walk for a case expression: token 37, body, optional else part and closing 86.
    /// </summary>
    public void caseFunctionWayCalc(WayPointList ends) {
      Expect(ends, 37);
      Alt40(ends);
      Opt31(ends);
      Expect(ends, 86);
    }

    /// <summary>
    /// Walk for a cast: 38, 238, expression, 24, type, 239.
    /// </summary>
    public void castFunctionWayCalc(WayPointList ends) {
      Expect(ends, 38);
      Expect(ends, 238);
      expressionWayCalc(ends);
      Expect(ends, 24);
      SQLTypeWayCalc(ends);
      Expect(ends, 239);
    }

    /// <summary>
    /// Walk for a user type, which is a qualified name.
    /// </summary>
    public void SQLTypeUserWayCalc(WayPointList ends) {
      qualifiedNameWayCalc(ends);
    }

    /// <summary>
    /// Walk for a qualified name: qualifier parts from Iter15, then the last identifier.
    /// </summary>
    public void qualifiedNameWayCalc(WayPointList ends) {
      Iter15(ends);
      identifierWayCalc(ends);
    }

    /// <summary>
    /// Walk for a cast target type through Alt41.
    /// </summary>
    public void SQLTypeWayCalc(WayPointList ends) {
      Alt41(ends);
    }

    /// <summary>
    /// Walk for an interval start field: a non-second field and optional precision.
    /// </summary>
    public void startFieldWayCalc(WayPointList ends) {
      nonSecondDatetimeFieldWayCalc(ends);
      Opt41(ends);
    }

    /// <summary>
    /// Walk for an interval end field through Alt49.
    /// </summary>
    public void endFieldWayCalc(WayPointList ends) {
      Alt49(ends);
    }

    /// <summary>
    /// Walk for a single interval field through Alt50.
    /// </summary>
    public void singleDatetimeFieldWayCalc(WayPointList ends) {
      Alt50(ends);
    }

    /// <summary>
    /// Walk for a non-second field through Alt51.
    /// </summary>
    public void nonSecondDatetimeFieldWayCalc(WayPointList ends) {
      Alt51(ends);
    }

    /// <summary>
    /// Walk for a built-in function name through Alt52.
    /// </summary>
    public void builtinFunctionNameWayCalc(WayPointList ends) {
      Alt52(ends);
    }

    /// <summary>
    /// Walk for a keyword used as identifier through Alt53.
    /// </summary>
    public void keywordAsIdentifierWayCalc(WayPointList ends) {
      Alt53(ends);
    }

    /// <summary>
    /// Build counterpart of SQL92WayCalc: builds the statement, then reads Opt1's node and consumes
    /// token 237 only when it is 1.
    /// </summary>
    public void SQL92() {
      SQLSelectStatement statement;
      selectStatement(out statement);
      if(GetWayNode().Data == 1) {
        Get();
      }
    }

    /// <summary>
    /// Builds a top-level statement: the query expression fills the statement's own list, then
    /// order-by is read when Opt2 recorded 1.
    /// </summary>
    public void selectStatement(out SQLSelectStatement stmt) {
      stmt = new SQLSelectStatement(SQLContext);
      // The statement itself is passed as the list, so its sub-queries are added straight to it.
      queryExpression(stmt);
      if(GetWayNode().Data == 1) {
        orderByClause(out stmt.OrderBy);
      }
    }

    /// <summary>
    /// Adds the first sub-query, then one more per recorded repetition. Each extra one gets the
    /// operator text and the All flag read just before it.
    /// </summary>
    public void queryExpression(SQLSubQueryExpressions QueryExpressions) {
      SQLSubQueryExpression subExpr;
      subQueryExpression(out subExpr);
      QueryExpressions.Add(subExpr);
      while(GetWayNode().Data == 1) {
        // The three recorded cases all just consume the operator token; any other value means the
        // recorded nodes are out of step with this method.
        switch(GetWayNode().Data) {
          case 0:
          case 1:
          case 2:
            Get();
            break;
          default:
            throw new System.Exception("Inadmissible value.");
        }
        // t.val is the text of the token just consumed, so the operator is stored as written,
        // whichever index was recorded.
        string unionOperator = t.val;
        bool all = false;
        if(GetWayNode().Data == 1) {
          Get();
          all = true;
        }
        subQueryExpression(out subExpr);
        QueryExpressions.Add(subExpr);
        // The sub-query added before the loop gets no UnionOperator or All here; only those after
        // an operator do.
        subExpr.UnionOperator = unionOperator;
        subExpr.All = all;
      }
    }

    /// <summary>
    /// The two leading Gets consume tokens 160 and 34, which are not tested here because the walk
    /// already matched them; then at least one item is read.
    /// </summary>
    public void orderByClause(out SQLOrderByClause ob) {
      ob = new SQLOrderByClause(SQLContext);
      Get();
      Get();
      SQLOrderByItem item;
      orderByItem(out item);
      ob.Add(item);
      while(GetWayNode().Data == 1) {
        Get();
        orderByItem(out item);
        ob.Add(item);
      }
    }

    /// <summary>
    /// Same as selectStatement but building an SQLSubSelectStatement, used inside brackets, In,
    /// Exists and quantified comparisons.
    /// </summary>
    public void subSelectStatement(out SQLSubSelectStatement stmt) {
      stmt = new SQLSubSelectStatement(SQLContext);
      queryExpression(stmt);
      if(GetWayNode().Data == 1) {
        orderByClause(out stmt.OrderBy);
      }
    }

    /// <summary>
    /// Builds the expression, then reads Opt5's node and, if 1, Alt2's node: 0 consumes the token
    /// and leaves Sort at its default, 1 consumes it and sets Desc.
    /// </summary>
    public void orderByItem(out SQLOrderByItem obi) {
      obi = new SQLOrderByItem(SQLContext);
      expression(out obi.Expression);
      if(GetWayNode().Data == 1) {
        switch(GetWayNode().Data) {
          case 0:
            Get();
            return;
          case 1:
            Get();
            obi.Sort = SQLOrderByOrders.Desc;
            return;
          default:
            throw new System.Exception("Inadmissible value.");
        }
      }
    }

    /// <summary>
    /// An expression starts at the additive level, matching expressionWayCalc.
    /// </summary>
    public void expression(out SQLExpressionItem ei) {
      expressionAdd(out ei);
    }

    /// <summary>
    /// Node 0 builds a select; node 1 consumes 238, builds a nested SQLSubQueryExpressions through
    /// queryExpression and consumes the closing 239.
    /// </summary>
    public void subQueryExpression(out SQLSubQueryExpression subExpr) {
      subExpr = null;
      switch(GetWayNode().Data) {
        case 0:
          querySpecification(out subExpr);
          return;
        case 1: {
          Get();
          SQLSubQueryExpressions expressions = new SQLSubQueryExpressions(SQLContext);
          subExpr = expressions;
          queryExpression(expressions);
          Get();
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// subExpr is set before the clauses are read, so the caller receives the select even though
    /// its parts are filled afterwards. The four ifs must read the nodes of Opt6 to Opt9 in this
    /// order.
    /// </summary>
    public void querySpecification(out SQLSubQueryExpression subExpr) {
      SQLSubQuerySelectExpression select = new SQLSubQuerySelectExpression(SQLContext);
      subExpr = select;
      selectClause(select);
      if(GetWayNode().Data == 1) {
        fromClause(out select.From);
      }
      if(GetWayNode().Data == 1) {
        // Get consumes token 231 before the condition.
        Get();
        expressionLogical(out select.Where);
      }
      if(GetWayNode().Data == 1) {
        groupByList(out select.GroupBy);
      }
      if(GetWayNode().Data == 1) {
        // Get consumes token 111 before the condition.
        Get();
        expressionLogical(out select.Having);
      }
    }

    /// <summary>
    /// The first Get consumes token 188; the next node picks the select mode, and only modes 1 and
    /// 2 have a token to consume.
    /// </summary>
    public void selectClause(SQLSubQuerySelectExpression subExpr) {
      Get();
      switch(GetWayNode().Data) {
        case 0:
          subExpr.SelectMode = new SQLSubQuerySelectModeDefault(SQLContext);
          break;
        case 1:
          Get();
          subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
          break;
        case 2:
          Get();
          subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
          break;
        default:
          throw new System.Exception("Inadmissible value.");
      }
      selectList(out subExpr.SelectItems);
    }

    /// <summary>
    /// Creates the clause, consumes 103 and adds sources only when Opt10 recorded 1, so the clause
    /// may be empty.
    /// </summary>
    public void fromClause(out SQLFromClause fc) {
      fc = new SQLFromClause(SQLContext);
      Get();
      if(GetWayNode().Data == 1) {
        tableSource(fc);
      }
    }

    /// <summary>
    /// Builds an or-level. With one operand the operand itself is returned; the SQLExpressionOr is
    /// created at the first continuation and holds all operands flat, so a, b and c give Or[a, b,
    /// c], not nested pairs.
    /// </summary>
    public void expressionLogical(out SQLExpressionItem ei) {
      SQLExpressionOr orExpression = null;
      expressionAnd(out ei);
      while(GetWayNode().Data == 1) {
        Get();
        if(orExpression == null) {
          orExpression = new SQLExpressionOr(SQLContext);
          orExpression.Add(ei);
        }
        expressionAnd(out ei);
        orExpression.Add(ei);
      }
      if(orExpression != null) {
        ei = orExpression;
      }
    }

    /// <summary>
    /// Consumes tokens 110 and 34, then adds one expression and one more per token 9.
    /// </summary>
    public void groupByList(out SQLGroupByList gbc) {
      gbc = new SQLGroupByList(SQLContext);
      Get();
      Get();
      SQLExpressionItem item;
      expression(out item);
      gbc.Add(item);
      while(GetWayNode().Data == 1) {
        Get();
        expression(out item);
        gbc.Add(item);
      }
    }

    /// <summary>
    /// Returns an empty list when Opt11 recorded 0; otherwise one item and one more per token 9.
    /// </summary>
    public void selectList(out SQLSelectItems selectList) {
      selectList = new SQLSelectItems(SQLContext);
      if(GetWayNode().Data == 1) {
        SQLSelectItem item;
        selectItem(out item);
        selectList.Add(item);
        while(GetWayNode().Data == 1) {
          Get();
          selectItem(out item);
          selectList.Add(item);
        }
      }
    }

    /// <summary>
    /// Reads Alt5's node. Case 1 builds the alias first, consumes 241, then the expression; case 2
    /// reads the object name and consumes 242; case 3 reads the expression and, when Opt12 recorded
    /// 1, Alt6's node to pick the alias form.
    /// </summary>
    public void selectItem(out SQLSelectItem si) {
      si = null;
      SQLAliasExpression alias;
      switch(GetWayNode().Data) {
        case 0:
          Get();
          si = new SQLSelectItemAllColumns(SQLContext);
          return;
        case 1: {
          alias = new SQLAliasEqualsExpression(SQLContext);
          aliasExpression(alias);
          Get();
          SQLSelectItemExpression itemExpression = new SQLSelectItemExpression(SQLContext);
          si = itemExpression;
          expression(out itemExpression.Expression);
          itemExpression.Alias = alias;
          return;
        }
        case 2: {
          SQLSelectItemAllTableColumns tableColumns = new SQLSelectItemAllTableColumns(SQLContext);
          si = tableColumns;
          dbObject(out tableColumns.DatabaseObject);
          Get();
          return;
        }
        case 3: {
          SQLSelectItemExpression itemExpression = new SQLSelectItemExpression(SQLContext);
          si = itemExpression;
          expression(out itemExpression.Expression);
          if(GetWayNode().Data == 1) {
            switch(GetWayNode().Data) {
              case 0:
                Get();
                alias = new SQLAliasExpressionAsAlias(SQLContext);
                break;
              case 1:
                alias = new SQLAliasExpressionAlias(SQLContext);
                break;
              default:
                throw new System.Exception("Inadmissible value.");
            }
            aliasExpression(alias);
            itemExpression.Alias = alias;
          }
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Fills the given alias from an identifier (node 0) or a string literal (node 1); the caller
    /// chooses the alias class.
    /// </summary>
    public void aliasExpression(SQLAliasExpression alias) {
      switch(GetWayNode().Data) {
        case 0: {
          AstTokenIdentifier id;
          identifier(out id);
          alias.Alias = id;
          return;
        }
        case 1: {
          AstTokenString text;
          stringLiteral(out text);
          alias.Alias = text;
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Reads up to three qualifier parts, each an identifier followed by a consumed token 8, then
    /// the final identifier. Each part is inserted at index 0, so the list ends in reverse order:
    /// for parts a, b, c the object holds c, b, a. The nested ifs read Opt13, Opt14 and Opt15 nodes
    /// in order.
    /// </summary>
    public void dbObject(out SQLDatabaseObject o) {
      o = new SQLDatabaseObject(SQLContext);
      AstTokenIdentifier id;
      if(GetWayNode().Data == 1) {
        if(GetWayNode().Data == 1) {
          if(GetWayNode().Data == 1) {
            identifier(out id);
            o.Insert(0, id);
            Get();
          }
          identifier(out id);
          o.Insert(0, id);
          Get();
        }
        identifier(out id);
        o.Insert(0, id);
        Get();
      }
      identifier(out id);
      o.Insert(0, id);
    }

    /// <summary>
    /// fromClause passes its SQLFromClause here, so the sources and joins are added to the clause
    /// itself; the loop runs once per join recorded by Iter6.
    /// </summary>
    public void tableSource(SQLFromGroup fi) {
      SQLFromSource source;
      subTableSource(out source);
      fi.Add(source);
      while(GetWayNode().Data == 1) {
        joinedTable(out source);
        fi.Add(source);
      }
    }

    /// <summary>
    /// Builds one source from Alt8's node. Case 0 consumes 238 and reads Alt9's node: a group
    /// closed by 239, or a sub-select closed by 239 and followed by the required alias.
    /// </summary>
    public void subTableSource(out SQLFromSource fs) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          switch(GetWayNode().Data) {
            case 0: {
              SQLFromGroup group = new SQLFromGroup(SQLContext);
              fs = group;
              tableSource(group);
              Get();
              return;
            }
            case 1: {
              SQLFromQuery query = new SQLFromQuery(SQLContext);
              fs = query;
              subSelectStatement(out query.SubQuery);
              Get();
              aliasObject(out fs.Alias);
              return;
            }
            default:
              throw new System.Exception("Inadmissible value.");
          }
        // Case 1 builds a table function: name, consumed 238, parameters, consumed 239 and an
        // alias when Opt16 recorded 1.
        case 1: {
          SQLFromFunction function = new SQLFromFunction(SQLContext);
          fs = function;
          dbObject(out function.FromFunction);
          Get();
          functionParametersList(out function.FunctionParameters);
          Get();
          if(GetWayNode().Data == 1) {
            aliasObject(out fs.Alias);
          }
          return;
        }
        // Case 2 builds a plain object source with an optional alias from Opt17.
        case 2: {
          SQLFromObject fromObject = new SQLFromObject(SQLContext);
          fs = fromObject;
          dbObject(out fromObject.FromObj);
          if(GetWayNode().Data == 1) {
            aliasObject(out fs.Alias);
          }
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Builds one join from Alt10's node. Case 0 consumes token 9 and sets JoinKind to null; case 1
    /// consumes 59 and 129 and sets SQLJoinKindCross; case 2 reads the kind, consumes 129, reads
    /// the source, then consumes 155 and reads JoinOn.
    /// </summary>
    public void joinedTable(out SQLFromSource js) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          subTableSource(out js);
          js.JoinKind = null;
          return;
        case 1:
          Get();
          Get();
          subTableSource(out js);
          js.JoinKind = new SQLJoinKindCross(SQLContext);
          return;
        case 2: {
          SQLJoinKind joinKind;
          // Nested switches follow Alt11, Alt12 and Alt13 in order; a bare 129 reaches case 1 and
          // becomes inner without consuming anything.
          switch(GetWayNode().Data) {
            case 0:
              switch(GetWayNode().Data) {
                case 0:
                  Get();
                  joinKind = new SQLJoinKindInner(SQLContext);
                  break;
                case 1: {
                  SQLJoinKindOuter outerKind;
                  switch(GetWayNode().Data) {
                    case 0:
                      Get();
                      outerKind = new SQLJoinKindLeft(SQLContext);
                      break;
                    case 1:
                      Get();
                      outerKind = new SQLJoinKindRight(SQLContext);
                      break;
                    case 2:
                      Get();
                      outerKind = new SQLJoinKindFull(SQLContext);
                      break;
                    default:
                      throw new System.Exception("Inadmissible value.");
                  }
                  // Opt18's node: 1 consumes token 161 and sets Outer.
                  if(GetWayNode().Data == 1) {
                    Get();
                    outerKind.Outer = true;
                  }
                  joinKind = outerKind;
                  break;
                }
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              break;
            case 1:
              joinKind = new SQLJoinKindInner(SQLContext);
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          // Consumes token 129, which Alt10 expected after the kind.
          Get();
          // Alt14's node: 0 is a single source, 1 an inner chain gathered into a new SQLFromGroup.
          switch(GetWayNode().Data) {
            case 0:
              subTableSource(out js);
              break;
            case 1: {
              SQLFromGroup group = new SQLFromGroup(SQLContext);
              js = group;
              tableSourceInner(group);
              break;
            }
            default:
              throw new System.Exception("Inadmissible value.");
          }
          // The kind is set after the source is built, on whatever object subTableSource or the
          // group returned.
          js.JoinKind = joinKind;
          Get();
          expressionLogical(out js.JoinOn);
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Case 0 consumes token 24 before building SQLAliasObjectAsAlias; case 1 builds
    /// SQLAliasObjectAlias with nothing consumed; both then read the identifier.
    /// </summary>
    public void aliasObject(out SQLAliasObjectAlias alias) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          alias = new SQLAliasObjectAsAlias(SQLContext);
          break;
        case 1:
          alias = new SQLAliasObjectAlias(SQLContext);
          break;
        default:
          throw new System.Exception("Inadmissible value.");
      }
      identifier(out alias.Alias);
    }

    /// <summary>
    /// Returns an empty list when Opt19 recorded 0; otherwise one expression and one more per token
    /// 9.
    /// </summary>
    public void functionParametersList(out AstNodeWithList parameters) {
      parameters = new AstNodeWithList(SQLContext);
      if(GetWayNode().Data == 1) {
        SQLExpressionItem parameter;
        expression(out parameter);
        parameters.Add(parameter);
        while(GetWayNode().Data == 1) {
          Get();
          expression(out parameter);
          parameters.Add(parameter);
        }
      }
    }

    /// <summary>
    /// Unlike tableSource, the first join is read unconditionally, matching
    /// tableSourceInnerWayCalc, and Iter8's nodes drive the rest.
    /// </summary>
    public void tableSourceInner(SQLFromGroup fi) {
      SQLFromSource source;
      subTableSource(out source);
      fi.Add(source);
      joinedTable(out source);
      fi.Add(source);
      while(GetWayNode().Data == 1) {
        joinedTable(out source);
        fi.Add(source);
      }
    }

    /// <summary>
    /// Builds an identifier from Alt16's node. Case 0 keeps the token text and flags false; case 2
    /// lets keywordAsIdentifier consume the token and keeps its text the same way.
    /// </summary>
    public void identifier(out AstTokenIdentifier id) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          id = new AstTokenIdentifier(SQLContext, t.val, false);
          return;
        case 1:
          Get();
          // Case 1 drops the first and last character and flags true; a seven-character token text
          // gives Substring(1, 5), the inner five.
          id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
          return;
        case 2:
          keywordAsIdentifier();
          id = new AstTokenIdentifier(SQLContext, t.val, false);
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Keeps the consumed token's whole text; unlike a case 1 identifier, nothing is stripped.
    /// </summary>
    public void stringLiteral(out AstTokenString sl) {
      Get();
      sl = new AstTokenString(SQLContext, t.val);
    }

    /// <summary>
    /// Builds a list with one expression and one more per token 9, used for the set form of In.
    /// </summary>
    public void expressionList(out SQLExpressionList el) {
      el = new SQLExpressionList(SQLContext);
      SQLExpressionItem item;
      expression(out item);
      el.Add(item);
      while(GetWayNode().Data == 1) {
        Get();
        expression(out item);
        el.Add(item);
      }
    }

    /// <summary>
    /// Builds an and-level the same way expressionLogical builds or: one operand is returned
    /// unwrapped, more are gathered flat into one SQLExpressionAnd.
    /// </summary>
    public void expressionAnd(out SQLExpressionItem ei) {
      SQLExpressionAnd andExpression = null;
      expressionNot(out ei);
      while(GetWayNode().Data == 1) {
        Get();
        if(andExpression == null) {
          andExpression = new SQLExpressionAnd(SQLContext);
          andExpression.Add(ei);
        }
        expressionNot(out ei);
        andExpression.Add(ei);
      }
      if(andExpression != null) {
        ei = andExpression;
      }
    }

    /// <summary>
    /// Case 0 consumes token 149, reads the next negation level and wraps it, so two 149 tokens
    /// give Not(Not(term)).
    /// </summary>
    public void expressionNot(out SQLExpressionItem ei) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          expressionNot(out ei);
          ei = new SQLExpressionNot(SQLContext, ei);
          return;
        case 1:
          expressionLogicalTerm(out ei);
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Builds a logical term from Alt18's node. Case 0 consumes 238, reads a logical expression,
    /// consumes 239 and wraps it in SQLExpressionBrackets.
    /// </summary>
    public void expressionLogicalTerm(out SQLExpressionItem ei) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          expressionLogical(out ei);
          Get();
          ei = new SQLExpressionBrackets(SQLContext, ei);
          return;
        case 1: {
          // Alt19's node: 0 leaves the left operand null (only possible when
          // fStrictLogicalExpressions was false during the walk), 1 reads it.
          switch(GetWayNode().Data) {
            case 0:
              ei = null;
              break;
            case 1:
              expression(out ei);
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          bool haveNot = false;
          // Alt20's node picks the predicate form; every case returns, so nothing follows this
          // switch.
          switch(GetWayNode().Data) {
            case 0: {
              // Consumes token 241, then Alt21's node picks True or False; the result is a binary
              // comparison with a "=" operator built here, not taken from a token.
              Get();
              SQLOperator equalOperator = new SQLOperator(SQLContext, "=");
              SQLExpressionConstant boolConstant = new SQLExpressionConstant(SQLContext);
              switch(GetWayNode().Data) {
                case 0:
                  Get();
                  boolConstant.AddKeyword("True", false, Indent.Row);
                  break;
                case 1:
                  Get();
                  boolConstant.AddKeyword("False", false, Indent.Row);
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              ei = new SQLExpressionOperatorBinary(SQLContext, ei, equalOperator, boolConstant);
              return;
            }
            case 1: {
              // Builds the operator from the token text, then Alt22's node: 0 reads a plain right
              // expression, 1 reads a quantified sub-select.
              SQLOperator compareOperator;
              comparisonOperator(out compareOperator);
              switch(GetWayNode().Data) {
                case 0: {
                  SQLExpressionOperatorBinary binary = new SQLExpressionOperatorBinary(SQLContext, ei, compareOperator);
                  ei = binary;
                  expression(out binary.RExpression);
                  return;
                }
                case 1:
                  expressionCompWithSet(ei, compareOperator, out ei);
                  return;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
            }
            // Consumes 127, an optional 149 (Opt20 node 1, setting HaveNot) and 150.
            case 2: {
              Get();
              if(GetWayNode().Data == 1) {
                Get();
                haveNot = true;
              }
              Get();
              SQLExpressionIsNull isNull = new SQLExpressionIsNull(SQLContext, ei);
              isNull.HaveNot = haveNot;
              ei = isNull;
              return;
            }
            // An optional 149 (Opt21) sets HaveNot, 136 is consumed, the pattern is read into Like
            // and, when Opt22 recorded 1, token 88 and the Escape expression.
            case 3: {
              SQLExpressionLikeTemplate like = new SQLExpressionLikeTemplate(SQLContext, ei);
              ei = like;
              if(GetWayNode().Data == 1) {
                Get();
                like.HaveNot = true;
              }
              Get();
              like.LikeOperator = "Like";
              expression(out like.Like);
              if(GetWayNode().Data == 1) {
                Get();
                expression(out like.Escape);
              }
              return;
            }
            // An optional 149 (Opt23) sets HaveNot, then 30, Min, 21 and Max are read in order.
            case 4: {
              SQLExpressionBetween between = new SQLExpressionBetween(SQLContext, ei);
              between.LExpression = ei;
              ei = between;
              if(GetWayNode().Data == 1) {
                Get();
                between.HaveNot = true;
              }
              Get();
              expression(out between.Min);
              Get();
              expression(out between.Max);
              return;
            }
            // An optional 149 (Opt24) sets HaveNot; the two Gets consume 115 and 238, Alt23's node
            // picks sub-select or value list, and the final Get consumes 239.
            case 5: {
              if(GetWayNode().Data == 1) {
                Get();
                haveNot = true;
              }
              Get();
              Get();
              SQLExpressionIn inExpression;
              switch(GetWayNode().Data) {
                case 0: {
                  SQLExpressionInSubQuery inSubQuery = new SQLExpressionInSubQuery(SQLContext, ei);
                  inExpression = inSubQuery;
                  subSelectStatement(out inSubQuery.SubQuery);
                  break;
                }
                case 1: {
                  SQLExpressionInSet inSet = new SQLExpressionInSet(SQLContext, ei);
                  inExpression = inSet;
                  expressionList(out inSet.SetItems);
                  break;
                }
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              inExpression.HaveNot = haveNot;
              ei = inExpression;
              Get();
              return;
            }
            default:
              throw new System.Exception("Inadmissible value.");
          }
        }
        // Consumes 93 and 238, builds SQLExpressionExists with the sub-select, then consumes 239.
        case 2: {
          Get();
          Get();
          SQLExpressionExists exists = new SQLExpressionExists(SQLContext);
          ei = exists;
          subSelectStatement(out exists.SubQuery);
          Get();
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// All nine recorded cases just consume the operator; the SQLOperator keeps the token text, so
    /// the index itself is not stored.
    /// </summary>
    public void comparisonOperator(out SQLOperator o) {
      switch(GetWayNode().Data) {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
        case 7:
        case 8:
          Get();
          break;
        default:
          throw new System.Exception("Inadmissible value.");
      }
      o = new SQLOperator(SQLContext, t.val);
    }

    /// <summary>
    /// The quantifier node chooses All, Some or Any; the following Get consumes 238, and 239 is
    /// consumed after the sub-select. The left expression and operator come from the caller.
    /// </summary>
    public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei) {
      // The initial value is overwritten in every valid case; any other node value throws before
      // it is used.
      SQLCompareWithSet compareType = SQLCompareWithSet.All;
      switch(GetWayNode().Data) {
        case 0:
          Get();
          compareType = SQLCompareWithSet.All;
          break;
        case 1:
          Get();
          compareType = SQLCompareWithSet.Some;
          break;
        case 2:
          Get();
          compareType = SQLCompareWithSet.Any;
          break;
        default:
          throw new System.Exception("Inadmissible value.");
      }
      Get();
      SQLExpressionCompWithSubQuery compWithSubQuery = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
      ei = compWithSubQuery;
      subSelectStatement(out compWithSubQuery.SubQuery);
      Get();
      compWithSubQuery.CompareType = compareType;
    }

    /// <summary>
    /// Nests additive steps to the left: operands x, y, z with operators p and q give
    /// Binary(Binary(x, p, y), q, z). The operator text comes from t.val after the Get.
    /// </summary>
    public void expressionAdd(out SQLExpressionItem ei) {
      expressionFactor(out ei);
      while(GetWayNode().Data == 1) {
        switch(GetWayNode().Data) {
          case 0:
          case 1:
          case 2:
            Get();
            break;
          default:
            throw new System.Exception("Inadmissible value.");
        }
        SQLOperator addOperator = new SQLOperator(SQLContext, t.val);
        SQLExpressionOperatorBinary binary = new SQLExpressionOperatorBinary(SQLContext, ei, addOperator);
        ei = binary;
        expressionFactor(out binary.RExpression);
      }
    }

    /// <summary>
    /// Same left nesting as expressionAdd, one level tighter, with unary operands.
    /// </summary>
    public void expressionFactor(out SQLExpressionItem ei) {
      expressionUnary(out ei);
      while(GetWayNode().Data == 1) {
        switch(GetWayNode().Data) {
          case 0:
          case 1:
          case 2:
            Get();
            break;
          default:
            throw new System.Exception("Inadmissible value.");
        }
        SQLOperator factorOperator = new SQLOperator(SQLContext, t.val);
        SQLExpressionOperatorBinary binary = new SQLExpressionOperatorBinary(SQLContext, ei, factorOperator);
        ei = binary;
        expressionUnary(out binary.RExpression);
      }
    }

    /// <summary>
    /// Case 0 consumes a prefix token and recurses, so stacked prefixes nest inward; case 1 reads a
    /// term.
    /// </summary>
    public void expressionUnary(out SQLExpressionItem ei) {
      switch(GetWayNode().Data) {
        case 0: {
          switch(GetWayNode().Data) {
            case 0:
            case 1:
            case 2:
              Get();
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          SQLExpressionOperatorPrefix prefix = new SQLExpressionOperatorPrefix(SQLContext, t.val);
          ei = prefix;
          expressionUnary(out prefix.LExpression);
          return;
        }
        case 1:
          expressionTerm(out ei);
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Builds a term from Alt30's node. Case 0 consumes 238, reads an expression, consumes 239 and
    /// wraps it in SQLExpressionBrackets.
    /// </summary>
    public void expressionTerm(out SQLExpressionItem ei) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          expression(out ei);
          Get();
          ei = new SQLExpressionBrackets(SQLContext, ei);
          return;
        case 1:
          constant(out ei);
          return;
        case 2: {
          SQLExpressionColumn column = new SQLExpressionColumn(SQLContext);
          ei = column;
          dbColumn(out column.Column);
          return;
        }
        case 3:
          SQLAggregateFunction(out ei);
          return;
        case 4: {
          SQLExpressionFunction function = new SQLExpressionFunction(SQLContext);
          ei = function;
          SQLfunction(out function.SQLFunction);
          return;
        }
        // Case 5 consumes the 238 and 239 around a sub-select and builds SQLExpressionSelect.
        case 5: {
          SQLExpressionSelect select = new SQLExpressionSelect(SQLContext);
          ei = select;
          Get();
          subSelectStatement(out select.SubQuery);
          Get();
          return;
        }
        case 6:
          caseFunction(out ei);
          return;
        case 7:
          castFunction(out ei);
          return;
        // Case 8 consumes 249; the symbol "?" is set here, and a number name is added only when
        // Opt25 recorded 1.
        case 8: {
          Get();
          SQLExpressionParameter parameter = new SQLExpressionParameter(SQLContext);
          ei = parameter;
          parameter.Symbol = new AstTokenSymbol(SQLContext, "?");
          if(GetWayNode().Data == 1) {
            Get();
            parameter.Name = new AstTokenNumber(SQLContext, t.val);
          }
          return;
        }
        // Case 9 consumes 250, sets the symbol ":" and reads the name from Alt31's node, an
        // identifier or a number.
        case 9: {
          Get();
          SQLExpressionParameter parameter = new SQLExpressionParameter(SQLContext);
          ei = parameter;
          parameter.Symbol = new AstTokenSymbol(SQLContext, ":");
          switch(GetWayNode().Data) {
            case 0: {
              AstTokenIdentifier name;
              identifier(out name);
              parameter.Name = name;
              return;
            }
            case 1:
              Get();
              parameter.Name = new AstTokenNumber(SQLContext, t.val);
              return;
            default:
              throw new System.Exception("Inadmissible value.");
          }
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Fills one SQLExpressionConstant from Alt32's node; each case consumes one token, and only
    /// cases 0, 1, 4 and 5 keep the token text, while 2 and 6 to 9 store fixed keywords.
    /// </summary>
    public void constant(out SQLExpressionItem ei) {
      SQLExpressionConstant constantExpression = new SQLExpressionConstant(SQLContext);
      ei = constantExpression;
      switch(GetWayNode().Data) {
        case 0:
          Get();
          constantExpression.AddNumber(t.val, false, Indent.Row);
          return;
        case 1:
          Get();
          constantExpression.AddNumber(t.val, false, Indent.Row);
          return;
        case 2:
          Get();
          constantExpression.AddKeyword("Null", false, Indent.Row);
          return;
        // Case 3 consumes the token through stringLiteral and adds the whole AstTokenString.
        case 3: {
          AstTokenString text;
          stringLiteral(out text);
          constantExpression.Add(text);
          return;
        }
        case 4:
          Get();
          constantExpression.AddNumber(t.val, false, Indent.Row);
          return;
        case 5:
          Get();
          constantExpression.AddString(t.val, false, Indent.Row);
          return;
        case 6:
          Get();
          constantExpression.AddKeyword("Current_TimeStamp", false, Indent.Row);
          return;
        case 7:
          Get();
          constantExpression.AddKeyword("Current_User", false, Indent.Row);
          return;
        case 8:
          Get();
          constantExpression.AddKeyword("Session_User", false, Indent.Row);
          return;
        case 9:
          Get();
          constantExpression.AddKeyword("System_User", false, Indent.Row);
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Same reverse insertion as dbObject but with four qualifier levels, read from Opt26 to Opt29;
    /// for parts a, b, c the column holds c, b, a.
    /// </summary>
    public void dbColumn(out SQLObjectColumn c) {
      c = new SQLObjectColumn(SQLContext);
      AstTokenIdentifier id;
      if(GetWayNode().Data == 1) {
        if(GetWayNode().Data == 1) {
          if(GetWayNode().Data == 1) {
            if(GetWayNode().Data == 1) {
              identifier(out id);
              c.Insert(0, id);
              Get();
            }
            identifier(out id);
            c.Insert(0, id);
            Get();
          }
          identifier(out id);
          c.Insert(0, id);
          Get();
        }
        identifier(out id);
        c.Insert(0, id);
        Get();
      }
      identifier(out id);
      c.Insert(0, id);
    }

    /// <summary>
    /// Case 0 consumes a name token from 10 to 13, keeps its text as the function name, consumes
    /// 238, reads the prefix, the argument and 239. Prefix node 1 consumes its token without
    /// changing Prefix; only node 2 sets Distinct.
    /// </summary>
    public void SQLAggregateFunction(out SQLExpressionItem ei) {
      SQLExpressionAggregate aggregate;
      SQLQualifiedName funcName;
      switch(GetWayNode().Data) {
        case 0:
          switch(GetWayNode().Data) {
            case 0:
            case 1:
            case 2:
            case 3:
              Get();
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          funcName = new SQLQualifiedName(SQLContext);
          funcName.Add(new AstTokenIdentifier(SQLContext, t.val, false));
          aggregate = new SQLExpressionAggregate(SQLContext);
          ei = aggregate;
          aggregate.FuncName = funcName;
          Get();
          switch(GetWayNode().Data) {
            case 0:
              break;
            case 1:
              Get();
              break;
            case 2:
              Get();
              aggregate.Prefix = SQLAggregateParamPrefix.Distinct;
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          expression(out aggregate.Param);
          Get();
          return;
        // Case 1 consumes token 14 and 238, then Alt36's node: 0 consumes 240 and leaves Param
        // unset, 1 reads the prefix from Alt37 and the argument. The last Get consumes 239 for
        // both.
        case 1:
          Get();
          funcName = new SQLQualifiedName(SQLContext);
          funcName.Add(new AstTokenIdentifier(SQLContext, t.val, false));
          Get();
          switch(GetWayNode().Data) {
            case 0:
              Get();
              aggregate = new SQLExpressionAggregate(SQLContext);
              ei = aggregate;
              aggregate.FuncName = funcName;
              break;
            case 1:
              aggregate = new SQLExpressionAggregate(SQLContext);
              ei = aggregate;
              aggregate.FuncName = funcName;
              switch(GetWayNode().Data) {
                case 0:
                  break;
                case 1:
                  Get();
                  break;
                case 2:
                  Get();
                  aggregate.Prefix = SQLAggregateParamPrefix.Distinct;
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              expression(out aggregate.Param);
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          Get();
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Case 0 names the function with dbObject or builtinFunctionName, then consumes 238, reads
    /// parameters and consumes 239.
    /// </summary>
    public void SQLfunction(out SQLFunction func) {
      switch(GetWayNode().Data) {
        case 0:
          func = new SQLFunction(SQLContext);
          switch(GetWayNode().Data) {
            case 0:
              dbObject(out func.FunctionName);
              break;
            case 1:
              builtinFunctionName(out func.FunctionName);
              break;
            default:
              throw new System.Exception("Inadmissible value.");
          }
          Get();
          functionParametersList(out func.FunctionParameters);
          Get();
          return;
        // Case 1 consumes 200 and 238, reads the first argument, consumes 103, reads the second
        // and, when Opt30 recorded 1, consumes 100 and reads a third, then consumes 239; the
        // arguments go into FunctionParameters in that order.
        case 1: {
          Get();
          Get();
          SQLExpressionItem parameter;
          expression(out parameter);
          func = new SQLFunctionSubString(SQLContext);
          func.FunctionParameters = new AstNodeWithList(SQLContext);
          func.FunctionParameters.Add(parameter);
          Get();
          expression(out parameter);
          func.FunctionParameters.Add(parameter);
          if(GetWayNode().Data == 1) {
            Get();
            expression(out parameter);
            func.FunctionParameters.Add(parameter);
          }
          Get();
          return;
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Consumes 37, then reads the simple form (case 0, with Value and expression tests) or the
    /// searched form (case 1, logical tests); each item is added before its Test and Result are
    /// filled. An optional else part follows, and the last Get consumes 86.
    /// </summary>
    public void caseFunction(out SQLExpressionItem ei) {
      SQLExpressionCaseFunction caseExpression = new SQLExpressionCaseFunction(SQLContext);
      ei = caseExpression;
      Get();
      SQLCaseFunctionItem item;
      switch(GetWayNode().Data) {
        case 0:
          expression(out caseExpression.Value);
          item = new SQLCaseFunctionItem(SQLContext);
          caseExpression.Add(item);
          Get();
          expression(out item.Test);
          Get();
          expression(out item.Result);
          while(GetWayNode().Data == 1) {
            item = new SQLCaseFunctionItem(SQLContext);
            caseExpression.Add(item);
            Get();
            expression(out item.Test);
            Get();
            expression(out item.Result);
          }
          break;
        case 1:
          item = new SQLCaseFunctionItem(SQLContext);
          caseExpression.Add(item);
          Get();
          expressionLogical(out item.Test);
          Get();
          expression(out item.Result);
          while(GetWayNode().Data == 1) {
            item = new SQLCaseFunctionItem(SQLContext);
            caseExpression.Add(item);
            Get();
            expressionLogical(out item.Test);
            Get();
            expression(out item.Result);
          }
          break;
        default:
          throw new System.Exception("Inadmissible value.");
      }
      if(GetWayNode().Data == 1) {
        Get();
        expression(out caseExpression.ElseExpression);
      }
      Get();
    }

    /// <summary>
    /// Consumes 38 and 238, reads the expression, consumes 24, reads the target type and consumes
    /// 239.
    /// </summary>
    public void castFunction(out SQLExpressionItem ei) {
      SQLExpressionCast cast = new SQLExpressionCast(SQLContext);
      ei = cast;
      Get();
      Get();
      expression(out cast.LExpression);
      Get();
      // this. makes plain that the method SQLType is called rather than the type of the same name.
      this.SQLType(out cast.CastToType);
      Get();
    }

    /// <summary>
    /// The out parameter is named t, which hides the base field t holding the last token within
    /// this method.
    /// </summary>
    public void SQLTypeUser(out SQLType t) {
      SQLTypeUser userType = new SQLTypeUser(SQLContext);
      t = userType;
      qualifiedName(out userType.TypeName);
    }

    /// <summary>
    /// Each recorded qualifier part is an identifier followed by a consumed token 8, inserted at
    /// index 0 like dbObject, then the final identifier is inserted at the front.
    /// </summary>
    public void qualifiedName(out SQLQualifiedName qn) {
      qn = new SQLQualifiedName(SQLContext);
      AstTokenIdentifier id;
      while(GetWayNode().Data == 1) {
        identifier(out id);
        Get();
        qn.Insert(0, id);
      }
      identifier(out id);
      qn.Insert(0, id);
    }

    /// <summary>
    /// Builds the cast type. Case 0 is a user type; case 1 fills an SQLTypeStandard with keyword,
    /// space, symbol and number tokens following Alt42 and its nested helpers.
    /// </summary>
    public void SQLType(out SQLType st) {
      switch(GetWayNode().Data) {
        case 0:
          this.SQLTypeUser(out st);
          return;
        case 1: {
          SQLTypeStandard standardType = new SQLTypeStandard(SQLContext);
          AstNodeWithList tokens = new AstNodeWithList(SQLContext);
          standardType.Tokens = tokens;
          st = standardType;
          switch(GetWayNode().Data) {
            case 0:
              switch(GetWayNode().Data) {
                case 0:
                  Get();
                  tokens.AddKeyword("Int");
                  return;
                case 1:
                  Get();
                  tokens.AddKeyword("Integer");
                  return;
                case 2:
                  Get();
                  tokens.AddKeyword("SmallInt");
                  return;
                case 3:
                  Get();
                  tokens.AddKeyword("Real");
                  return;
                case 4:
                  Get();
                  Get();
                  tokens.AddKeyword("Double");
                  tokens.AddKeyword("Precision");
                  return;
                case 5:
                  Get();
                  tokens.AddKeyword("Date");
                  return;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
            case 1:
              switch(GetWayNode().Data) {
                case 0:
                  // Opt32's node: 1 consumes 144 and adds National and a space before the Char or
                  // Character keyword.
                  if(GetWayNode().Data == 1) {
                    Get();
                    tokens.AddKeyword("National");
                    tokens.AddSpace(Indent.Row);
                  }
                  switch(GetWayNode().Data) {
                    case 0:
                      Get();
                      tokens.AddKeyword("Char");
                      break;
                    case 1:
                      Get();
                      tokens.AddKeyword("Character");
                      break;
                    default:
                      throw new System.Exception("Inadmissible value.");
                  }
                  if(GetWayNode().Data == 1) {
                    Get();
                    tokens.AddKeyword("Varying", true);
                  }
                  break;
                case 1:
                  Get();
                  tokens.AddKeyword("VarChar");
                  break;
                case 2:
                  Get();
                  tokens.AddKeyword("NChar");
                  if(GetWayNode().Data == 1) {
                    Get();
                    tokens.AddKeyword("Varying", true);
                  }
                  break;
                case 3:
                  Get();
                  tokens.AddKeyword("Bit");
                  if(GetWayNode().Data == 1) {
                    Get();
                    tokens.AddKeyword("Varying", true);
                  }
                  break;
                case 4:
                  Get();
                  tokens.AddKeyword("Float");
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              // Opt36's node: the two Gets consume 238 and the number, the symbols are written
              // here, and the last Get consumes 239.
              if(GetWayNode().Data == 1) {
                Get();
                Get();
                tokens.AddSymbol("(");
                tokens.AddNumber(t.val);
                tokens.AddSymbol(")");
                Get();
              }
              return;
            case 2:
              switch(GetWayNode().Data) {
                case 0:
                  Get();
                  tokens.AddKeyword("Decimal");
                  break;
                case 1:
                  Get();
                  tokens.AddKeyword("Dec");
                  break;
                case 2:
                  Get();
                  tokens.AddKeyword("Numeric");
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              // Opt37 and Opt38: a number and an optional comma and second number, each number
              // kept from t.val right after its Get.
              if(GetWayNode().Data == 1) {
                Get();
                Get();
                tokens.AddSymbol("(");
                tokens.AddNumber(t.val);
                if(GetWayNode().Data == 1) {
                  Get();
                  Get();
                  tokens.AddSymbol(",");
                  tokens.AddNumber(t.val);
                }
                tokens.AddSymbol(")");
                Get();
              }
              return;
            case 3:
              switch(GetWayNode().Data) {
                case 0:
                  Get();
                  tokens.AddKeyword("Time");
                  break;
                case 1:
                  Get();
                  tokens.AddKeyword("TimeStamp");
                  break;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
              if(GetWayNode().Data == 1) {
                Get();
                Get();
                tokens.AddSymbol("(");
                tokens.AddNumber(t.val);
                tokens.AddSymbol(")");
                Get();
              }
              // Opt40's node: three Gets consume 232, 205 and 236, written as With Time Zone.
              if(GetWayNode().Data == 1) {
                Get();
                Get();
                Get();
                tokens.AddKeyword("With", true);
                tokens.AddKeyword("Time", true);
                tokens.AddKeyword("Zone", true);
              }
              return;
            // Consumes 125 and writes Interval; Alt48's node then chooses a start field, consumed
            // 209 written as To, and an end field, or a single field.
            case 4:
              Get();
              tokens.AddKeyword("Interval");
              tokens.AddSpace(Indent.Row);
              switch(GetWayNode().Data) {
                case 0:
                  startField(tokens);
                  Get();
                  tokens.AddSpace(Indent.Row);
                  tokens.AddKeyword("To", true);
                  tokens.AddSpace(Indent.Row);
                  endField(tokens);
                  return;
                case 1:
                  singleDatetimeField(tokens);
                  return;
                default:
                  throw new System.Exception("Inadmissible value.");
              }
            default:
              throw new System.Exception("Inadmissible value.");
          }
        }
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Adds the field keyword and, when Opt41 recorded 1, a bracketed number whose 238 and 239 are
    /// consumed here.
    /// </summary>
    public void startField(AstNodeWithList tokens) {
      AstTokenKeyword keyword;
      nonSecondDatetimeField(out keyword);
      tokens.Add(keyword);
      if(GetWayNode().Data == 1) {
        Get();
        Get();
        tokens.AddSymbol("(");
        tokens.AddNumber(t.val);
        tokens.AddSymbol(")");
        Get();
      }
    }

    /// <summary>
    /// Case 0 adds a non-second keyword; case 1 consumes 186, writes Second and an optional
    /// bracketed precision from Opt42.
    /// </summary>
    public void endField(AstNodeWithList tokens) {
      switch(GetWayNode().Data) {
        case 0: {
          AstTokenKeyword keyword;
          nonSecondDatetimeField(out keyword);
          tokens.Add(keyword);
          return;
        }
        case 1:
          Get();
          tokens.AddKeyword("Second");
          if(GetWayNode().Data == 1) {
            Get();
            Get();
            tokens.AddSymbol("(");
            tokens.AddNumber(t.val);
            tokens.AddSymbol(")");
            Get();
          }
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Case 0 adds a non-second keyword with optional precision (Opt43); case 1 writes Second with
    /// an optional precision and scale (Opt44 and Opt45).
    /// </summary>
    public void singleDatetimeField(AstNodeWithList tokens) {
      switch(GetWayNode().Data) {
        case 0: {
          AstTokenKeyword keyword;
          nonSecondDatetimeField(out keyword);
          tokens.Add(keyword);
          if(GetWayNode().Data == 1) {
            Get();
            Get();
            tokens.AddSymbol("(");
            tokens.AddNumber(t.val);
            tokens.AddSymbol(")");
            Get();
          }
          return;
        }
        case 1:
          Get();
          tokens.AddKeyword("Second");
          if(GetWayNode().Data == 1) {
            Get();
            Get();
            tokens.AddSymbol("(");
            tokens.AddNumber(t.val);
            if(GetWayNode().Data == 1) {
              Get();
              Get();
              tokens.AddSymbol(",");
              tokens.AddNumber(t.val);
            }
            tokens.AddSymbol(")");
            Get();
          }
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Consumes the field token and returns the fixed keyword for its recorded index, not the token
    /// text.
    /// </summary>
    public void nonSecondDatetimeField(out AstTokenKeyword kw) {
      switch(GetWayNode().Data) {
        case 0:
          Get();
          kw = new AstTokenKeyword(SQLContext, "Year");
          return;
        case 1:
          Get();
          kw = new AstTokenKeyword(SQLContext, "Month");
          return;
        case 2:
          Get();
          kw = new AstTokenKeyword(SQLContext, "Day");
          return;
        case 3:
          Get();
          kw = new AstTokenKeyword(SQLContext, "Hour");
          return;
        case 4:
          Get();
          kw = new AstTokenKeyword(SQLContext, "Minute");
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// Consumes the name token and adds a fixed built-in name chosen by index, so the spelling
    /// stored does not depend on the token text.
    /// </summary>
    public void builtinFunctionName(out SQLDatabaseObject qn) {
      qn = new SQLDatabaseObject(SQLContext);
      switch(GetWayNode().Data) {
        case 0:
          Get();
          qn.AddBuiltin("Position");
          return;
        case 1:
          Get();
          qn.AddBuiltin("Char_Length");
          return;
        case 2:
          Get();
          qn.AddBuiltin("Character_Length");
          return;
        case 3:
          Get();
          qn.AddBuiltin("Octet_Length");
          return;
        case 4:
          Get();
          qn.AddBuiltin("Bit_Length");
          return;
        case 5:
          Get();
          qn.AddBuiltin("Extract");
          return;
        case 6:
          Get();
          qn.AddBuiltin("SubString");
          return;
        case 7:
          Get();
          qn.AddBuiltin("Upper");
          return;
        case 8:
          Get();
          qn.AddBuiltin("Lower");
          return;
        case 9:
          Get();
          qn.AddBuiltin("Convert");
          return;
        case 10:
          Get();
          qn.AddBuiltin("Translate");
          return;
        case 11:
          Get();
          qn.AddBuiltin("Trim");
          return;
        case 12:
          Get();
          qn.AddBuiltin("Current_Time");
          return;
        case 13:
          Get();
          qn.AddBuiltin("Current_Timestamp");
          return;
        case 14:
          Get();
          qn.AddBuiltin("NullIf");
          return;
        case 15:
          Get();
          qn.AddBuiltin("Coalesce");
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// All seven cases just consume the token; identifier reads t.val afterwards to name the
    /// identifier.
    /// </summary>
    public void keywordAsIdentifier() {
      switch(GetWayNode().Data) {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
          Get();
          return;
        default:
          throw new System.Exception("Inadmissible value.");
      }
    }

    /// <summary>
    /// The Parse overrides come in pairs, one walk and one build; each walk records the choices its
    /// build counterpart reads back through GetWayNode, so each pair must start from the same point
    /// in the grammar.
    /// </summary>
    public override void ParseSelectWayCalc(WayPointList ways) {
      selectStatementWayCalc(ways);
    }

    /// <summary>
    /// Builds a full select statement without the trailing 237 that SQL92 accepts.
    /// </summary>
    public override SQLSelectStatement ParseSelect() {
      SQLSelectStatement statement;
      selectStatement(out statement);
      return statement;
    }

    /// <summary>
    /// Walk for an object name of up to four parts.
    /// </summary>
    public override void ParseObjectNameWayCalc(WayPointList ways) {
      dbObjectWayCalc(ways);
    }

    /// <summary>
    /// Builds the object name; its parts are stored in reverse order, as dbObject inserts each at
    /// index 0.
    /// </summary>
    public override SQLDatabaseObject ParseObjectName() {
      SQLDatabaseObject databaseObject;
      dbObject(out databaseObject);
      return databaseObject;
    }

    /// <summary>
    /// Walk for an arithmetic expression.
    /// </summary>
    public override void ParseExpressionWayCalc(WayPointList ways) {
      expressionWayCalc(ways);
    }

    /// <summary>
    /// Builds an arithmetic expression starting at the additive level.
    /// </summary>
    public override SQLExpressionItem ParseExpression() {
      SQLExpressionItem item;
      expression(out item);
      return item;
    }

    /// <summary>
    /// Walk for a single select item.
    /// </summary>
    public override void ParseSelectItemWayCalc(WayPointList ways) {
      selectItemWayCalc(ways);
    }

    /// <summary>
    /// Builds one select item through the four forms of selectItem.
    /// </summary>
    public override SQLSelectItem ParseSelectItem() {
      SQLSelectItem item;
      selectItem(out item);
      return item;
    }

    /// <summary>
    /// Walk for a logical expression, the form used for conditions.
    /// </summary>
    public override void ParseLogicalExpressionWayCalc(WayPointList ways) {
      expressionLogicalWayCalc(ways);
    }

    /// <summary>
    /// Builds a logical expression; a single operand comes back without an SQLExpressionOr wrapper.
    /// </summary>
    public override SQLExpressionItem ParseLogicalExpression() {
      SQLExpressionItem item;
      expressionLogical(out item);
      return item;
    }

    /// <summary>
    /// Walk for one source, without any following joins.
    /// </summary>
    public override void ParseFromSourceWayCalc(WayPointList ways) {
      subTableSourceWayCalc(ways);
    }

    /// <summary>
    /// Builds one source, with no joins attached.
    /// </summary>
    public override SQLFromSource ParseFromSource() {
      SQLFromSource source;
      subTableSource(out source);
      return source;
    }

    /// <summary>
    /// Walk for a single identifier.
    /// </summary>
    public override void ParseIdentifierWayCalc(WayPointList ways) {
      identifierWayCalc(ways);
    }

    /// <summary>
    /// Builds one identifier; a case 1 identifier comes back with its first and last characters
    /// removed and flagged true.
    /// </summary>
    public override AstTokenIdentifier ParseIdentifier() {
      AstTokenIdentifier id;
      identifier(out id);
      return id;
    }
  }
}
