
/*
 * Parses SQLite select text in two passes over one grammar. The way methods (the WayCalc methods
 * and their numbered Opt, Iter and Alt helpers) carry a set of live token positions through every
 * path the input allows, drop positions that stop fitting, and tag each choice with AddWayNode.
 * The parse methods then follow one recorded path. They read the tags back in the same order
 * through GetWayNode().Data, consume tokens with Get, and build statement, clause, expression and
 * type nodes, taking token text from t.val. Scratch position sets come from WayPointListCache and
 * go back in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// SQLiteParser runs the same grammar twice. The *WayCalc methods walk every path the tokens
    /// allow and tag each decision point with AddWayNode. The parse methods (selectStatement,
    /// expression and the rest) then replay a recorded path, reading those tags back with
    /// GetWayNode().Data in the same order. Any change to one side needs the matching change on the
    /// other. A read that is added, dropped or moved shifts every read after it onto the wrong
    /// decision.
    /// </summary>
    internal partial class SQLiteParser : BaseParser
    {
        /// <summary>
        /// Nothing is set up here beyond the base constructor, which receives the scanner and the
        /// context. Every node built later by the parse methods is created with this.SQLContext,
        /// and the way methods work only on the lists handed to them.
        /// </summary>
        public SQLiteParser(BaseScanner AScanner, BaseSQLContext ASQLContext)
            : base(AScanner, ASQLContext)
        {

        }

        /// <summary>
        /// Opt1 shows the shape every Opt method uses. ends0 keeps the incoming ends tagged 0 (part
        /// skipped), while ends goes through the optional part tagged 1. Both sets are merged at
        /// the end, so the skip path and the take path stay open together until later tokens settle
        /// them. SQLite() reads this Opt as a single GetWayNode().Data == 1 test after
        /// selectStatement.
        /// </summary>
        protected void Opt1(WayPointList ends)
        {
            // An empty list means no path is alive any more. Returning keeps the result empty and
            // saves a round trip through WayPointListCache.
            if (ends.Count == 0) return;
            // ends0 is taken from the pool before the try block. So if Get itself fails, the
            // finally block is never entered and no list that was never obtained is put back into
            // WayPointListCache.
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                // The copy is made before ends is touched, so the skip path and the take path
                // start from exactly the same positions: those reached just before the optional
                // 18.
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                // The lookahead test works on ends only. If no position has 18 next, ends loses
                // all of them and no take path is recorded. Only the untouched copy in ends0 then
                // reaches the result.
                if (CheckLAToken(ends, new int[] { 18 }))
                {
                    AddWayNode(ends, 1);
                    // Expect moves each remaining position past the 18, so the take path continues
                    // one token later than the skip path.
                    Expect(ends, 18);
                }
                // Merging keeps both outcomes alive. Example: one position with 18 next becomes
                // two positions. One is tagged 0 and still stands before the 18; the other is
                // tagged 1 and stands past it. Later tokens decide which of the two survives.
                ends.AddFrom(ends0);
            }
            finally
            {
                // The finally hands the pooled list back on every exit, including an exception
                // from a nested call. No reference to ends0 is kept past this point.
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt2 is the optional order by of the outer statement. Its skip tag is added with no
        /// lookahead test, so the path without an order by survives whatever comes next.
        /// selectStatement reads this tag with its first test after queryExpression and calls
        /// orderByClause only when the tag is 1.
        /// </summary>
        protected void Opt2(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 19 }))
                {
                    // The tag goes on before orderByClauseWayCalc adds the tags for the whole
                    // clause. So on the parse side the 1 is read first, and orderByClause then
                    // reads the item tags in the order they were written.
                    AddWayNode(ends, 1);
                    // The check only looks ahead at 19. orderByClauseWayCalc consumes it with its
                    // own Expect.
                    orderByClauseWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt3 is the optional trailing 18 of selectStatementWayCalc, built with the same shape as
        /// Opt1. selectStatement reads it with its second test and consumes the token with Get on
        /// 1. subSelectStatementWayCalc has no such part, so a subquery never records this tag.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 18 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 18);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter1 shows the shape every Iter method uses. ends0 gathers the exit points, each tagged
        /// 0: the incoming ends (no repetition) and, through ListAddWithWayNode, the ends left
        /// after each finished repetition. A repetition is tagged 1. The parse side reads one 1 per
        /// repetition and a 0 where it stops, which is the while loop in queryExpression.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    // The do-while ends only once ends is empty, and nothing happens when the
                    // check fails. So a failing CheckLAToken must take the rejected ends out of
                    // the list; if it left them in place, this loop would never exit. The same
                    // holds for every Iter method.
                    if (CheckLAToken(ends, new int[] { 29, 30, 27 }))
                    {
                        AddWayNode(ends, 1);
                        // Alt1 records which operator joins the next specification, and Opt4
                        // inside it records the optional 28. Those tags come after Iter1's 1 and
                        // before all tags of the next specification. That is the order
                        // queryExpression reads them in: loop test, operator switch, optional All
                        // test, then subQueryExpression.
                        Alt1(ends);
                        subQueryExpressionWayCalc(ends);
                        // The positions reached after this repetition join the exits in ends0 with
                        // a 0 tag, since the input may stop here. The next pass of the loop then
                        // tests ends for one more operator from the same point.
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                // The collected exits become the result. They hold the starting positions (no
                // operator at all) and the positions after each completed repetition, each closed
                // by the 0 that stops the while loop in queryExpression.
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt1 shows the shape every Alt method uses. The incoming ends move to ends0, and each
        /// alternative restarts from a copy of them. The ends of every alternative that gets
        /// through collect in ends1. More than one alternative can stay alive at once. The index
        /// given to AddWayNode is the case number the parse side switches on, so alternatives must
        /// not be renumbered or reordered on one side only.
        /// </summary>
        protected void Alt1(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                // The incoming positions are parked in ends0. Each alternative below begins with
                // ends refilled from this saved set, so a failed test in one alternative cannot
                // shrink the set that the next alternative starts from.
                ends0.MoveFrom(ends);
                // ends1 collects the survivors of all alternatives. It is borrowed inside the
                // outer try with its own finally block, so both pooled lists go back to the cache
                // even when an alternative throws.
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 27 }))
                    {
                        // Tag 0 is 27, the only operator that Opt4 may follow. queryExpression
                        // turns this tag into the operator text "Union".
                        AddWayNode(ends, 0);
                        Expect(ends, 27);
                        Opt4(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 29 }))
                    {
                        // Tag 1 is 29, stored by queryExpression as "Except", with no optional
                        // word after it.
                        AddWayNode(ends, 1);
                        Expect(ends, 29);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 30 }))
                    {
                        // Tag 2 is 30, stored by queryExpression as "Intersect", again with no
                        // optional word.
                        AddWayNode(ends, 2);
                        Expect(ends, 30);
                        ends1.AddFrom(ends);
                    }
                    // ends is replaced by the union of the survivors. If no alternative matched,
                    // ends comes back empty, and every helper called after this one returns at
                    // once on its Count test.
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// In Opt4 the skip path is kept only when 33 follows, and the take path only when 28
        /// follows. After 27, the next token alone decides whether the optional 28 is there.
        /// queryExpression reads this choice as the All flag.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 33 }))
                {
                    AddWayNode(ends0, 0);
                }

                // The take path has its own test on 28, run on ends and not on ends0, so the two
                // tests work on separate copies and cannot interfere.
                if (CheckLAToken(ends, new int[] { 28 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 28);
                }
                // Worked cases: after 27 with 28 next, only the tagged-1 position survives. After
                // 27 with 33 next, only the tagged-0 copy survives. With any other token next,
                // both lists are empty and this path ends here.
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter2 repeats 21 and another order-by item. orderByClause reads a 1 before each extra
        /// item and consumes the 21 with Get. The first item is read before this loop, so an order
        /// by always holds at least one item.
        /// </summary>
        protected void Iter2(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 21);
                        // orderByItemWayCalc adds the tags of one whole item: those inside its
                        // expression, then Opt7's collation and Opt8's direction. orderByItem
                        // reads them back in that order.
                        orderByItemWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt5 is the optional order by of a subquery, and Opt6 after it is the optional limit.
        /// subSelectStatement reads their two tags in that order. Like Opt2, Opt5 adds its skip tag
        /// with no lookahead test.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 19 }))
                {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt6 takes the limit only when 25 is next. limitClauseWayCalc then expects that same 25,
        /// and limitClause consumes it with its leading Get.
        /// </summary>
        protected void Opt6(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 25 }))
                {
                    AddWayNode(ends, 1);
                    limitClauseWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// All three alternatives of Alt2 start with token 1, so the one-token check cannot choose
        /// between them. They all stay open, and the tokens after the first 1 (a 26, a 21, or
        /// neither) decide which ones survive. limitClause switches on the result: 0, 1 or 2.
        /// </summary>
        protected void Alt2(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        // Alternative 0 is 1 26 1. Its two Expects after the first number drop
                        // this path when 26 or the second number is missing. The lookahead on the
                        // first 1 alone cannot settle it.
                        AddWayNode(ends, 0);
                        Expect(ends, 1);
                        Expect(ends, 26);
                        Expect(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        // Alternative 1 is 1 21 1, the same shape with 21 between the two numbers.
                        // limitClause reads the numbers in the opposite roles from alternative 0.
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        Expect(ends, 21);
                        Expect(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        // Alternative 2 is a lone 1, which limitClause stores as a limit with no
                        // offset.
                        AddWayNode(ends, 2);
                        Expect(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// A 22 followed by an identifier. orderByItem stores it as the Collate on the item's
        /// extender.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 22 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 22);
                    // The collation name goes through identifierWayCalc, so it may take any of the
                    // three identifier forms that Alt4 accepts, keywords 13 to 17 included.
                    identifierWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt8 is an optional 23 or 24. orderByItem marks only 24 (Alt3 alternative 1) as Desc.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                // The take set is exactly 23 and 24, the two tokens that open Alt3's alternatives,
                // so the take path can survive only when Alt3 can match too.
                if (CheckLAToken(ends, new int[] { 23, 24 }))
                {
                    AddWayNode(ends, 1);
                    // Alt3 adds a second tag after Opt8's 1. orderByItem reads the two tags as an
                    // if test followed by a switch.
                    Alt3(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt3 tags 23 as 0 and 24 as 1. orderByItem consumes the token in both cases but changes
        /// Sort only for 1.
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 23 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 23);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 24 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 24);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Each 50 joins another expressionAnd operand. expression collects them all into one
        /// SQLExpressionOr.
        /// </summary>
        protected void Iter3(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 50 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 50);
                        // Each operand after a 50 is a whole expressionAnd, so every 51 chain is
                        // complete before the next 50 is tested. The Iter9 loops run inside this
                        // call, and their tags come before the next 1 of this loop.
                        expressionAndWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt4 reads an identifier in one of three forms: a plain token 4, a token 5 that
        /// identifier() trims by one character at each end, or one of the keywords 13 to 17.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 4 }))
                    {
                        AddWayNode(ends, 0);
                        // Tag 0 is token 4, whose text identifier() keeps unchanged and marks with
                        // a false flag.
                        Expect(ends, 4);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 5 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 5);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 14, 16 }))
                    {
                        AddWayNode(ends, 2);
                        // keywordAsIdentifierWayCalc adds a second tag for which keyword was used.
                        // identifier() reaches it in case 2 through keywordAsIdentifier, which
                        // reads that tag right after Alt4's.
                        keywordAsIdentifierWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt9 is the optional from clause, opened only when 39 is next. fromClauseWayCalc then
        /// expects the same 39, which fromClause consumes with its Get.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 39 }))
                {
                    AddWayNode(ends, 1);
                    fromClauseWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt10 is the where part: 31 and then a logical expression. querySpecification reads its
        /// tag second, consumes the 31 with Get and fills Where through expressionLogical.
        /// </summary>
        protected void Opt10(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 31 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 31);
                    expressionLogicalWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt11 is the group by list, tried only when 35 is next. groupByListWayCalc expects 35
        /// and 20 itself, and groupByList consumes both with its two Gets.
        /// </summary>
        protected void Opt11(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 35 }))
                {
                    AddWayNode(ends, 1);
                    groupByListWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt12 is the having part: 32 and then a logical expression. querySpecification reads
        /// this tag last of the four and stores the result in Having.
        /// </summary>
        protected void Opt12(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 32 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 32);
                    expressionLogicalWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt5 has no check and consumes nothing, so it is always open.
        /// selectClause maps 1 (token 28) to All and 2 (token 34) to Distinct.
        /// </summary>
        protected void Alt5(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    // The empty alternative is added without a test. So even when 28 or 34 comes
                    // next, the path that reads no select mode stays alive, and later tokens
                    // decide between them.
                    AddWayNode(ends, 0);
                    ends1.AddFrom(ends);
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 28 }))
                    {
                        AddWayNode(ends, 1);
                        // Tag 1 consumes 28, which selectClause stores as a
                        // SQLSubQuerySelectModeAll. Tag 2 below consumes 34, stored as
                        // SQLSubQuerySelectModeDistinct.
                        Expect(ends, 28);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 34 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 34);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// FROM may be followed by no source. fromClause then returns an empty SQLFromClause.
        /// </summary>
        protected void Opt13(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                // The take set is the set of tokens that can open a table source: the seven
                // identifier tokens plus 40, which opens a nested source list or a subquery in
                // Alt10.
                if (CheckLAToken(ends, new int[] { 14, 15, 5, 40, 4, 17, 13, 16 }))
                {
                    AddWayNode(ends, 1);
                    tableSourceWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter4 repeats 21 and another expression in a group by list. groupByList reads a 1 before
        /// each extra expression, consumes the 21 with Get, and adds the expression to the list.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 21);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt14 has no check on either path, so an empty select list is always a candidate.
        /// </summary>
        protected void Opt14(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                // The take path is tagged before any test, and selectItemWayCalc then decides
                // whether any of it survives. An empty select list and a list with items can
                // therefore be alive at the same time.
                AddWayNode(ends, 1);
                selectItemWayCalc(ends);
                // Iter5 adds the further items, each after a 21. Its first 1 is read inside
                // selectList's while loop, not by the if test that reads Opt14's tag.
                Iter5(ends);
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter5 repeats 21 and another select item. selectList reads a 1 before each extra item,
        /// consumes the 21 with Get, and adds the item built by selectItem.
        /// </summary>
        protected void Iter5(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 21);
                        selectItemWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 2 has no check, so it is tried for every select item. Alternatives 1 and 2
        /// can both open on an identifier, and only the 37 after dbObject keeps alternative 1
        /// alive. selectItem maps 0 to all columns, 1 to all columns of one object, and 2 to an
        /// expression with an optional alias.
        /// </summary>
        protected void Alt6(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 36 }))
                    {
                        // Tag 0 is 36 on its own, which selectItem builds as a
                        // SQLSelectItemAllColumns with no object name.
                        AddWayNode(ends, 0);
                        Expect(ends, 36);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 1);
                        // dbObjectWayCalc runs before the test on 37. So for a name the path dies
                        // only when the object name is not followed by 37, and alternative 2 may
                        // still read the same name as an expression.
                        dbObjectWayCalc(ends);
                        Expect(ends, 37);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Alternative 2 is tagged without any lookahead test. expressionWayCalc alone
                    // decides whether it survives, and Opt15 then adds the optional alias.
                    AddWayNode(ends, 2);
                    expressionWayCalc(ends);
                    Opt15(ends);
                    ends1.AddFrom(ends);
                    // All survivors, possibly from more than one alternative, become the result.
                    // For a name followed by 37, alternative 1 survives; for a plain name, only
                    // alternative 2 does.
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The take set of Opt15 holds 38, 7 and the identifier tokens, so an alias may start with
        /// 38, a name or a string literal.
        /// </summary>
        protected void Opt15(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 14, 15, 5, 4, 17, 13, 7, 16, 38 }))
                {
                    AddWayNode(ends, 1);
                    // Alt7 records whether 38 came before the alias. aliasExpressionWayCalc then
                    // records whether the alias is an identifier or a string. selectItem reads
                    // Opt15's tag first, then Alt7's, and aliasExpression reads Alt8's last.
                    Alt7(ends);
                    aliasExpressionWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 1 of Alt7 takes no token and only records that no 38 came before the alias.
        /// </summary>
        protected void Alt7(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 38 }))
                    {
                        // Tag 0 consumes the 38 before the alias. selectItem turns it into a
                        // SQLAliasExpressionAsAlias and consumes the 38 with its own Get.
                        AddWayNode(ends, 0);
                        Expect(ends, 38);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // The test on the alias start consumes nothing, so aliasExpressionWayCalc
                    // still sees the name or string literal that follows.
                    if (CheckLAToken(ends, new int[] { 14, 15, 5, 4, 17, 13, 7, 16 }))
                    {
                        AddWayNode(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt16 lets both paths open on the same identifier tokens. Whether the first identifier
        /// is a qualifier is settled only by the 136 that the take path expects after it. Until
        /// then both stay alive in ends. dbObject reads the result as its leading GetWayNode().Data
        /// == 1 test.
        /// </summary>
        protected void Opt16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                    // The Expect on 136 kills the take path for a name with no qualifier. The skip
                    // path is then the only survivor, and dbObject reads a 0.
                    Expect(ends, 136);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt8 reads the alias as an identifier (alternative 0) or a string literal (alternative
        /// 1). aliasExpression switches on this index.
        /// </summary>
        protected void Alt8(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 7 }))
                    {
                        AddWayNode(ends, 1);
                        stringLiteralWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The check lists exactly the tokens that can open Alt11, so a further join is tried only
        /// when one of them follows.
        /// </summary>
        protected void Iter6(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 42, 44, 45, 43, 47, 46, 21 }))
                    {
                        AddWayNode(ends, 1);
                        // joinedTableWayCalc records Alt11's tag. tableSource reads it inside
                        // joinedTable, right after Iter6's 1.
                        joinedTableWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternatives 1 and 2 of Alt9 start on the same identifier tokens. Only the 40 after
        /// dbObject keeps alternative 1 (table function) apart from alternative 2 (plain object).
        /// subTableSource maps 0 to a bracketed group or subquery, 1 to SQLFromFunction and 2 to
        /// SQLFromObject.
        /// </summary>
        protected void Alt9(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 40 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 40);
                        // Alt10 records, right after the 40, whether a nested source list or a
                        // subquery follows. subTableSource reads this tag in its inner switch.
                        Alt10(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends);
                        Expect(ends, 40);
                        // The parameters between 40 and 41 use the same Opt20 list as an ordinary
                        // function call, so an empty list is allowed here too.
                        functionParametersListWayCalc(ends);
                        Expect(ends, 41);
                        // Opt17 is the optional alias of the table function. subTableSource reads
                        // its tag after the 41 has been consumed.
                        Opt17(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 2);
                        dbObjectWayCalc(ends);
                        // Opt18 is the optional alias of a plain object. Its take set lets a
                        // following identifier or 38 be read as that alias.
                        Opt18(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt10 chooses what follows a leading 40: a nested table source, or a subquery starting
        /// with 33. The subquery form ends with aliasObjectWayCalc and no Opt around it, so a
        /// bracketed subquery in a FROM list is accepted only when it carries an alias.
        /// </summary>
        protected void Alt10(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 14, 15, 5, 40, 4, 17, 13, 16 }))
                    {
                        AddWayNode(ends, 0);
                        // The nested source list goes through tableSourceWayCalc, so it may
                        // contain joins of its own before the 41 that closes it.
                        tableSourceWayCalc(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 33 }))
                    {
                        AddWayNode(ends, 1);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 41);
                        aliasObjectWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt17 is the optional alias after a table function's 41. It opens on 38 or an identifier
        /// token, the same tokens aliasObjectWayCalc can start with through Alt15.
        /// </summary>
        protected void Opt17(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 14, 15, 5, 4, 17, 13, 16, 38 }))
                {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt18 is the same optional alias after a plain object. subTableSource reads its tag in
        /// case 2 and calls aliasObject only on 1.
        /// </summary>
        protected void Opt18(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 14, 15, 5, 4, 17, 13, 16, 38 }))
                {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt11 covers the three joined-source forms. Alternative 0 is 21 then a source, with no
        /// join kind. Alternative 1 is 42 43 then a source. Alternative 2 is optional kind words,
        /// 43, a source, 49 and the join condition.
        /// </summary>
        protected void Alt11(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        // Tag 0 is 21 and another source, with no join kind and no condition.
                        // joinedTable sets JoinKind to null for it.
                        AddWayNode(ends, 0);
                        Expect(ends, 21);
                        subTableSourceWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 42 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 42);
                        // The two Expects of alternative 1 line up with the two Gets in
                        // joinedTable case 1, which builds a SQLJoinKindCross for the source.
                        Expect(ends, 43);
                        subTableSourceWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 46, 44, 45, 43, 47 }))
                    {
                        AddWayNode(ends, 2);
                        // Alt12 records a kind word or no kind word. In both cases the 43 is then
                        // expected here and not inside Alt12.
                        Alt12(ends);
                        Expect(ends, 43);
                        subTableSourceWayCalc(ends);
                        // 49 separates the joined source from its condition. joinedTable consumes
                        // it with the Get just before expressionLogical fills JoinOn.
                        Expect(ends, 49);
                        expressionLogicalWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 1 of Alt12 takes no kind word and leaves the 43 to Alt11, which expects it
        /// next.
        /// </summary>
        protected void Alt12(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 46, 44, 45, 47 }))
                    {
                        AddWayNode(ends, 0);
                        // Alt13 records which kind word was used: 44, or one of 45, 46 and 47 with
                        // an optional 48.
                        Alt13(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 43 }))
                    {
                        // Tag 1 only tests for 43 and consumes nothing. joinedTable turns it into
                        // an inner join kind, the same node class that 44 gives.
                        AddWayNode(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt13 is 44 (inner). Alternative 1 is one of 45, 46 or 47 (left, right,
        /// full), optionally followed by 48.
        /// </summary>
        protected void Alt13(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 44 }))
                    {
                        AddWayNode(ends, 0);
                        // Tag 0 is 44, which joinedTable builds as SQLJoinKindInner with no Outer
                        // flag to set.
                        Expect(ends, 44);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 46, 45, 47 }))
                    {
                        AddWayNode(ends, 1);
                        // Alt14 records which of 45, 46 and 47 was used, and Opt19 records the
                        // optional 48 after it. joinedTable reads them in that order.
                        Alt14(ends);
                        Opt19(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt14 tags 45, 46 and 47 as 0, 1 and 2. joinedTable turns these into left, right and
        /// full join kinds.
        /// </summary>
        protected void Alt14(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 45 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 45);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 46 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 46);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 47 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 47);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path for 48 is kept only when 43 follows, because Alt11 alternative 2 expects
        /// 43 right after the join kind.
        /// </summary>
        protected void Opt19(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 43 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 48 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 48);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 1 of Alt15 consumes nothing. It only marks that the alias name follows
        /// without 38. aliasObject maps 0 to SQLAliasObjectAsAlias and 1 to SQLAliasObjectAlias.
        /// </summary>
        protected void Alt15(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 38 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 38);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // The test only looks at the alias name. identifierWayCalc, called next in
                    // aliasObjectWayCalc, consumes it.
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt20 has no check on either path, so a call with no parameters is always a candidate.
        /// </summary>
        protected void Opt20(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                AddWayNode(ends, 1);
                expressionWayCalc(ends);
                Iter7(ends);
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter7 repeats 21 and another expression in a function's parameter list.
        /// functionParametersList adds one parameter for each repetition.
        /// </summary>
        protected void Iter7(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 21);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter8 has the same shape for expressionsList, the list that an in form with tag 1 of
        /// Alt20 holds. expressionsList reads it and adds one item per repetition.
        /// </summary>
        protected void Iter8(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 21);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Each 51 joins another expressionNot operand. expressionAnd collects them into one
        /// SQLExpressionAnd.
        /// </summary>
        protected void Iter9(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 51 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 51);
                        // Each operand after a 51 is an expressionNot, so a leading 52 binds to
                        // this operand only and not to the whole chain.
                        expressionNotWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt16 consumes 52 and recurses, so any run of 52 is allowed.
        /// Alternative 1 has no check.
        /// </summary>
        protected void Alt16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 52 }))
                    {
                        // Tag 0 consumes one 52 and calls expressionNotWayCalc again, so each 52
                        // adds one more tag 0 before the final tag 1. Example: 52 52 x records 0,
                        // 0, then 1 and x's tags.
                        AddWayNode(ends, 0);
                        Expect(ends, 52);
                        expressionNotWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Alternative 1 has no lookahead test, so it is tried even when 52 comes next.
                    // expressionCompare1WayCalc decides whether it survives.
                    AddWayNode(ends, 1);
                    expressionCompare1WayCalc(ends);
                    ends1.AddFrom(ends);
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// When fStrictLogicalExpressions is false, alternative 0 consumes nothing, so the left
        /// operand may be missing altogether. expressionCompare1 turns that choice into a null ei,
        /// and the binary or postfix nodes built on it then hold a null left side. In strict mode
        /// only alternative 1 can be recorded.
        /// </summary>
        protected void Alt17(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    // The flag is tested only here on the way side. expressionCompare1 does not
                    // look at it; it just reads whichever tag was recorded.
                    if (fStrictLogicalExpressions == false)
                    {
                        AddWayNode(ends, 0);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Alternative 1 is always tried. expressionCompare2WayCalc decides whether it
                    // survives, and in strict mode it is the only one left.
                    AddWayNode(ends, 1);
                    expressionCompare2WayCalc(ends);
                    ends1.AddFrom(ends);
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The check set is the union of the tokens that open Alt18's forms, including 52 for the
        /// negated forms.
        /// </summary>
        protected void Iter10(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 143, 52, 55, 57, 62, 61, 142, 140, 59, 53, 56, 60, 141 }))
                    {
                        AddWayNode(ends, 1);
                        // Alt18 records which of the seven postfix forms this repetition is. The
                        // switch inside expressionCompare1's loop reads that tag right after
                        // Iter10's 1.
                        Alt18(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt18 covers the seven postfix forms that expressionCompare1 switches on (cases 0 to 6).
        /// Alternatives 2, 3 and 4 can all open on 52, and all three stay open together. Each
        /// begins with an Opt whose skip path survives only before its own keyword (55/56/57, then
        /// 59, then 60). The keyword that follows therefore leaves just one of them.
        /// </summary>
        protected void Alt18(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 142, 140, 143, 141 }))
                    {
                        AddWayNode(ends, 0);
                        // Alternative 0 is an operator from 140 to 143 read by Alt22, then a right
                        // operand at compare2 level. expressionCompare1 builds a
                        // SQLExpressionOperatorBinary from the two.
                        comparisonOperator1WayCalc(ends);
                        expressionCompare2WayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 53 }))
                    {
                        AddWayNode(ends, 1);
                        // Alternative 1 is 53, an optional 52 (Opt21) and 54. expressionCompare1
                        // builds it as a SQLExpressionIsNull and sets HaveNot when the 52 was
                        // taken.
                        Expect(ends, 53);
                        Opt21(ends);
                        Expect(ends, 54);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 56, 52, 55, 57 }))
                    {
                        AddWayNode(ends, 2);
                        // Alternative 2 is an optional 52 (Opt22), a keyword from Alt19, a pattern
                        // at compare2 level, and an optional escape part (Opt23). The tags are
                        // recorded in that order.
                        Opt22(ends);
                        Alt19(ends);
                        expressionCompare2WayCalc(ends);
                        Opt23(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 52, 59 }))
                    {
                        AddWayNode(ends, 3);
                        // Alternative 3 reads Opt24's optional 52, then 59 and the two bounds.
                        // expressionCompare1 stores them as Min and Max of a SQLExpressionBetween.
                        Opt24(ends);
                        Expect(ends, 59);
                        // Both bounds are parsed at expressionCompare2 level, which is below
                        // Iter9. So the 51 between the two bounds belongs to this form and not to
                        // the operator that expressionAnd joins on. A second 51 after the upper
                        // bound goes back to Iter9 as usual.
                        expressionCompare2WayCalc(ends);
                        Expect(ends, 51);
                        expressionCompare2WayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 60, 52 }))
                    {
                        AddWayNode(ends, 4);
                        // Alternative 4 reads Opt25's optional 52, then 60, then the content
                        // between 40 and 41 from Alt20. expressionCompare1 picks one of three in
                        // nodes by Alt20's tag.
                        Opt25(ends);
                        Expect(ends, 60);
                        Expect(ends, 40);
                        Alt20(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 61 }))
                    {
                        AddWayNode(ends, 5);
                        // Alternatives 5 and 6 are single tokens, 61 and 62. Each wraps the
                        // operand so far in a node with no right side.
                        Expect(ends, 61);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 62 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 62);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path for the optional 52 is kept only when 54 follows, since the form expects
        /// 54 next.
        /// </summary>
        protected void Opt21(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 54 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 52 }))
                {
                    AddWayNode(ends, 1);
                    // The take path is recorded on ends after the skip copy has been tested, so
                    // both tags may be present for the same starting position when 52 and 54 could
                    // each come next.
                    Expect(ends, 52);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path is kept only before 55, 56 or 57, which Alt19 needs next. A 52 opens the
        /// take path.
        /// </summary>
        protected void Opt22(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 56, 55, 57 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 52 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 52);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt19 tags 55, 56 and 57 as 0, 1 and 2. The switch in expressionCompare1 case 2 consumes
        /// the token and sets LikeOperator from the tag.
        /// </summary>
        protected void Alt19(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 55 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 55);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 56 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 56);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 57 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 57);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt23 is the escape part: 58, then an expression at bitwise level. expressionCompare1
        /// consumes the 58 with Get and stores the expression as Escape on the template.
        /// </summary>
        protected void Opt23(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 58 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 58);
                    expressionBitwiseWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path is kept only before 59. A leading 52 opens the take path instead.
        /// </summary>
        protected void Opt24(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 59 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 52 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 52);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path is kept only before 60. A leading 52 opens the take path instead.
        /// </summary>
        protected void Opt25(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 60 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 52 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 52);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt20 is the content of the bracket after 60: a subquery (33), a list of expressions, or
        /// a database object. Alternatives 1 and 2 both open on identifier tokens, and later tokens
        /// settle which one stays.
        /// </summary>
        protected void Alt20(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    // Tag 0 opens on 33 and reads a whole subquery, including its own optional
                    // order by and limit, before the 41 that Alt18 expects.
                    if (CheckLAToken(ends, new int[] { 33 }))
                    {
                        AddWayNode(ends, 0);
                        subSelectStatementWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Besides the expression-start tokens, the set holds tokens such as 41 and 21.
                    // When fStrictLogicalExpressions is false, Alt17 and Alt21 can match nothing,
                    // so an expression can be empty and the tokens after it come first.
                    if (CheckLAToken(ends, new int[] { 14, 9, 61, 74, 135, 60, 3, 75, 50, 21, 5, 41, 7, 1, 12, 141, 52, 143, 51, 142, 139, 77, 67, 68, 140, 4, 16, 62, 17, 73, 11, 40, 55, 56, 53, 76, 2, 138, 59, 72, 57, 10, 6, 15, 54, 71, 137, 13 }))
                    {
                        AddWayNode(ends, 1);
                        expressionsListWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Tag 2 is a database object, which expressionCompare1 builds as
                    // SQLiteExpressionInTable. It can stay alive beside tag 1, as both open on
                    // identifier tokens.
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 2);
                        dbObjectWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt21 is the same non-strict rule one level down. An empty alternative 0 leads
        /// expressionCompare2 to start from a null ei. The operand branch sits behind
        /// CheckLANotToken over 9 to 12, the tokens Iter11 uses as comparison operators.
        /// </summary>
        protected void Alt21(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (fStrictLogicalExpressions == false)
                    {
                        AddWayNode(ends, 0);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLANotToken(ends, new int[] { 9, 10, 12, 11 }))
                    {
                        // The inner set lists the tokens that can open an expressionBitwise. Both
                        // tests must pass before tag 1 is recorded, so a leading 9 to 12 is left
                        // to Iter11 as an operator.
                        if (CheckLAToken(ends, new int[] { 1, 40, 2, 76, 67, 73, 137, 15, 16, 54, 4, 68, 138, 75, 14, 74, 6, 135, 17, 139, 71, 5, 3, 77, 72, 7, 13 }))
                        {
                            AddWayNode(ends, 1);
                            expressionBitwiseWayCalc(ends);
                            ends1.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter11 is for operators 9 to 12 between expressionBitwise operands, read by
        /// comparisonOperator2.
        /// </summary>
        protected void Iter11(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 10, 11, 9, 12 }))
                    {
                        AddWayNode(ends, 1);
                        // comparisonOperator2WayCalc records Alt24's tag for the operator, and
                        // expressionBitwiseWayCalc records the right operand's tags after it.
                        comparisonOperator2WayCalc(ends);
                        expressionBitwiseWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt22 tags 140, 141, 142 and 143 as 0 to 3. comparisonOperator1 reads the tag only to
        /// consume the token and takes the operator text from t.val.
        /// </summary>
        protected void Alt22(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 140 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 140);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 141 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 141);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 142 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 142);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 143 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 143);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter12 is for operators 63 to 66 between expressionAdd operands. Alt23's index only
        /// selects the token. The text comes from t.val.
        /// </summary>
        protected void Iter12(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    // The test set is exactly the four operators of Alt23, so a repetition is only
                    // tried when one of them is next.
                    if (CheckLAToken(ends, new int[] { 63, 66, 65, 64 }))
                    {
                        AddWayNode(ends, 1);
                        Alt23(ends);
                        expressionAddWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt23 picks one of 63 to 66, tagged 0 to 3 in numeric order. expressionBitwise reads the
        /// tag in its switch, and every case just consumes the token.
        /// </summary>
        protected void Alt23(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 63 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 63);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 64 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 64);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 65 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 65);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 66 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 66);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt24 tags 10, 11, 9 and 12 as 0 to 3. The order of the alternatives here, not the token
        /// numbers, fixes the tags comparisonOperator2 reads.
        /// </summary>
        protected void Alt24(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 10 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 10);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 11 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 11);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 9 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 9);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 12 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 12);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter13 is for operators 67 and 68 between expressionFactor operands.
        /// </summary>
        protected void Iter13(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 68, 67 }))
                    {
                        AddWayNode(ends, 1);
                        Alt25(ends);
                        expressionFactorWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt25 tags 67 as 0 and 68 as 1 for expressionAdd's switch, which consumes the token and
        /// then takes the operator text from t.val.
        /// </summary>
        protected void Alt25(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 67 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 67);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 68 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 68);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter14 is for operators 36, 69 and 70 between expressionUnary operands.
        /// </summary>
        protected void Iter14(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get(); ;
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 69, 36, 70 }))
                    {
                        AddWayNode(ends, 1);
                        Alt26(ends);
                        expressionUnaryWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt26 tags 36, 69 and 70 as 0, 1 and 2 for expressionFactor's switch. 36 also opens a
        /// bare select item in Alt6, but there it is read before any expression starts.
        /// </summary>
        protected void Alt26(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 36 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 36);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 69 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 69);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 70 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 70);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt27 is a prefix (68, 67, 71 or 72) followed by another unary
        /// expression, so prefixes can stack.
        /// </summary>
        protected void Alt27(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 68, 67, 71, 72 }))
                    {
                        AddWayNode(ends, 0);
                        // Alt28 adds a second tag naming the prefix. expressionUnary reads it in
                        // the inner switch before recursing for the operand.
                        Alt28(ends);
                        expressionUnaryWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Alternative 1 opens on the tokens that can start a term: constants,
                    // identifier tokens, 40, 73 to 77, 135 and 137 to 139.
                    if (CheckLAToken(ends, new int[] { 1, 40, 4, 76, 73, 137, 138, 54, 15, 75, 14, 2, 74, 6, 135, 17, 139, 77, 16, 5, 3, 7, 13 }))
                    {
                        AddWayNode(ends, 1);
                        expressionTermWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt28 tags 68, 67, 71 and 72 as 0 to 3. expressionUnary consumes the token in every case
        /// and keeps its text from t.val.
        /// </summary>
        protected void Alt28(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 68 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 68);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 67 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 67);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 71 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 71);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 72 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 72);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt29 holds the term alternatives that expressionTerm switches on (cases 0 to 11).
        /// Alternatives 0 and 5 both open on 40. Only alternative 5 goes on into
        /// subSelectStatementWayCalc, which needs 33 first, so the token after 40 separates a
        /// bracketed expression from a bracketed subquery. Alternatives 2, 3 and 4 overlap on
        /// identifier tokens, and later tokens settle those too.
        /// </summary>
        protected void Alt29(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 40 }))
                    {
                        // Tag 0 reads an expression between 40 and 41. Tag 5 below also opens on
                        // 40, and the token after the 40 decides which of the two survives.
                        AddWayNode(ends, 0);
                        Expect(ends, 40);
                        expressionWayCalc(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 2, 54, 3, 1, 6, 7 }))
                    {
                        AddWayNode(ends, 1);
                        // Tag 1 opens on the constant tokens and leaves the choice among them to
                        // Alt31.
                        constantWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 14, 15, 5, 4, 138, 137, 17, 139, 13, 16 }))
                    {
                        AddWayNode(ends, 2);
                        // Tag 2 opens on identifier tokens and 137 to 139. dbColumnWayCalc reads
                        // up to two qualifiers before the column name.
                        dbColumnWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 14, 16 }))
                    {
                        AddWayNode(ends, 3);
                        // Tag 3 opens only on 13 to 17, the keywords that Alt33 accepts as
                        // aggregate names. A name among them can also stay alive as a column under
                        // tag 2.
                        SQLAggregateFunctionWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // The outer check excludes 13 to 17 from the function branch. Of the
                    // identifier tokens listed in the inner check, that leaves only 4 and 5 able
                    // to open it. Names 13 to 17 followed by 40 go to the aggregate branch
                    // (alternative 3) instead.
                    if (CheckLANotToken(ends, new int[] { 13, 14, 15, 16, 17 }))
                    {
                        if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                        {
                            AddWayNode(ends, 4);
                            SQLfunctionWayCalc(ends);
                            ends1.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 40 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 40);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 77 }))
                    {
                        AddWayNode(ends, 6);
                        // Tag 6 is the 77 form, whose tags caseFunctionWayCalc adds in full.
                        // expressionTerm hands the whole form to caseFunction.
                        caseFunctionWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 135 }))
                    {
                        AddWayNode(ends, 7);
                        // Tag 7 is the 135 form, handled by castFunctionWayCalc. castFunction
                        // replays its six steps in order.
                        castFunctionWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 73 }))
                    {
                        AddWayNode(ends, 8);
                        // Tag 8 is 73 with a subquery between 40 and 41. expressionTerm builds a
                        // SQLExpressionExists for it.
                        Expect(ends, 73);
                        Expect(ends, 40);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 74 }))
                    {
                        AddWayNode(ends, 9);
                        // Tag 9 is 74 with an optional number (Opt26). expressionTerm uses the
                        // symbol "?" for this parameter.
                        Expect(ends, 74);
                        Opt26(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 75 }))
                    {
                        AddWayNode(ends, 10);
                        // Tag 10 is 75 followed by a name or a number (Alt30). expressionTerm uses
                        // the symbol ":" for this parameter.
                        Expect(ends, 75);
                        Alt30(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 76 }))
                    {
                        AddWayNode(ends, 11);
                        // Tag 11 is 76 followed by an identifier. expressionTerm uses the symbol
                        // "$" and stores the identifier as the parameter's Name.
                        Expect(ends, 76);
                        identifierWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt26 is an optional number 1 after 74. expressionTerm stores it as the Name of the "?"
        /// parameter.
        /// </summary>
        protected void Opt26(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 1 }))
                {
                    AddWayNode(ends, 1);
                    // The number is consumed only on the take path. expressionTerm reads its text
                    // from t.val after a matching Get.
                    Expect(ends, 1);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// After 75 comes an identifier or a number 1. expressionTerm uses either as the ":"
        /// parameter's Name.
        /// </summary>
        protected void Alt30(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt31 covers the constant forms. Indexes 0 to 5 match the cases in constant().
        /// </summary>
        protected void Alt31(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 1);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 2 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 2);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 54 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 54);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 7 }))
                    {
                        AddWayNode(ends, 3);
                        stringLiteralWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 6 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 6);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 3 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 3);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path is kept only when a column name or 137 to 139 follows. The take path needs
        /// an identifier and a 136, with one more optional qualifier before it (Opt28).
        /// </summary>
        protected void Opt27(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 14, 15, 5, 4, 138, 137, 17, 139, 13, 16 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                {
                    AddWayNode(ends, 1);
                    // Opt28 comes before the identifier, so a second qualifier is tried first. The
                    // two nested Opts together allow zero, one or two qualifiers before the column
                    // name.
                    Opt28(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 136);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Both paths open on the same identifier tokens. Only the 136 after the identifier shows
        /// whether this was a second qualifier.
        /// </summary>
        protected void Opt28(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                {
                    AddWayNode(ends, 1);
                    // As in Opt16, the Expect on 136 decides it. Without a 136 after the
                    // identifier, only the skip path survives.
                    identifierWayCalc(ends);
                    Expect(ends, 136);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt32 is a named column. Alternatives 1 to 3 (137, 138, 139) are stored
        /// as the fixed keywords "RowId", "OId" and "_RowId_".
        /// </summary>
        protected void Alt32(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 0);
                        // Tag 0 is a named column read through identifierWayCalc. The other three
                        // tags each consume one fixed token.
                        identifierWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 137 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 137);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 138 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 138);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 139 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 139);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt33 covers aggregate calls. Alternative 0 uses one of 13, 15, 14 or 16 and requires an
        /// expression in brackets. Alternative 1 uses 17 and takes either 36 or an expression.
        /// </summary>
        protected void Alt33(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 13, 15, 14, 16 }))
                    {
                        AddWayNode(ends, 0);
                        // Alt34 records which of 13, 15, 14 and 16 named the aggregate.
                        // SQLAggregateFunction reads that tag in its inner switch.
                        Alt34(ends);
                        Expect(ends, 40);
                        expressionWayCalc(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        Expect(ends, 40);
                        // Alt35 decides between 36 and an expression inside the 40 and 41.
                        Alt35(ends);
                        Expect(ends, 41);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt34 tags 13, 15, 14 and 16 as 0 to 3. SQLAggregateFunction only consumes the token and
        /// copies t.val as the function name.
        /// </summary>
        protected void Alt34(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 13 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 13);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 15 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 15);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 14 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 14);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 16 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 16);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt35 accepts 36 alone, with no expression after it.
        /// </summary>
        protected void Alt35(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 36 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 36);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // The take set holds the expression-start tokens plus 41, since an expression
                    // can be empty when strict mode is off and the 41 is then next.
                    if (CheckLAToken(ends, new int[] { 14, 9, 61, 74, 135, 60, 3, 75, 50, 5, 41, 7, 1, 12, 141, 52, 143, 51, 142, 139, 77, 67, 68, 140, 4, 16, 62, 17, 73, 11, 40, 55, 56, 53, 76, 2, 138, 59, 72, 57, 10, 6, 15, 54, 71, 137, 13 }))
                    {
                        AddWayNode(ends, 1);
                        expressionWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt36 holds the two forms of the 77 expression. Alternative 0 reads a leading expression
        /// and then 78 and 79 pairs of expressions. Alternative 1 starts at 78 and reads each test
        /// as a logical expression. The loops after the first pair are Iter15 and Iter16.
        /// </summary>
        protected void Alt36(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    // The set for tag 0 also holds 78. In non-strict mode the leading expression
                    // can be empty and 78 then comes first, so both alternatives can open on 78
                    // and stay alive together.
                    if (CheckLAToken(ends, new int[] { 14, 9, 61, 74, 135, 60, 3, 75, 50, 5, 7, 1, 12, 141, 52, 143, 51, 142, 139, 77, 67, 68, 140, 4, 16, 62, 17, 73, 11, 40, 78, 55, 56, 53, 76, 2, 138, 59, 72, 57, 10, 6, 15, 54, 71, 137, 13 }))
                    {
                        AddWayNode(ends, 0);
                        expressionWayCalc(ends);
                        Expect(ends, 78);
                        expressionWayCalc(ends);
                        Expect(ends, 79);
                        expressionWayCalc(ends);
                        // Iter15 adds the further 78 and 79 pairs of alternative 0, each with
                        // plain expressions on both sides.
                        Iter15(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 78 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 78);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 79);
                        expressionWayCalc(ends);
                        // Iter16 adds the further pairs of alternative 1, each test read as a
                        // logical expression.
                        Iter16(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter15 keeps the exit with no further 78 items only when 80 or 81 follows. Those are the
        /// tokens that can come after the last 78 and 79 pair in caseFunctionWayCalc.
        /// </summary>
        protected void Iter15(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 80, 81 }))
                {
                    AddWayNode(ends0, 0);
                }
                do
                {
                    if (CheckLAToken(ends, new int[] { 78 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 78);
                        expressionWayCalc(ends);
                        Expect(ends, 79);
                        expressionWayCalc(ends);
                        // Each finished pair joins the exits tagged 0, so caseFunction's while
                        // loop stops at the first 0 after any pair.
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter16 is Iter15 for the form without a leading operand. Each further 78 is followed by
        /// a logical expression, and its exit is likewise kept only before 80 or 81.
        /// </summary>
        protected void Iter16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 80, 81 }))
                {
                    AddWayNode(ends0, 0);
                }
                do
                {
                    if (CheckLAToken(ends, new int[] { 78 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 78);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 79);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// The skip path for the 80 part is kept only when 81 follows, since caseFunctionWayCalc
        /// always expects 81 next.
        /// </summary>
        protected void Opt29(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 81 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 80 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 80);
                    // The else value is a full expression. caseFunction consumes the 80 with Get
                    // and stores the value in ElseExpression.
                    expressionWayCalc(ends);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Iter17 keeps the exit with no qualifiers only when an identifier follows, because
        /// qualifiedNameWayCalc always needs one last identifier after the loop.
        /// </summary>
        protected void Iter17(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                {
                    AddWayNode(ends0, 0);
                }
                do
                {
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 1);
                        // Each qualifier is an identifier and its 136. qualifiedName consumes the
                        // 136 with Get and inserts the identifier at position 0.
                        identifierWayCalc(ends);
                        Expect(ends, 136);
                        ListAddWithWayNode(ends0, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt37 splits types into user-defined ones, read as a qualified name, and built-in ones.
        /// Alternative 1 has no check, so the built-in path is always tried as well.
        /// </summary>
        protected void Alt37(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17, 13, 15, 5, 14, 4, 16 }))
                    {
                        AddWayNode(ends, 0);
                        // A user-defined type is a qualified name, so its tags come from Iter17
                        // and the final identifier.
                        SQLTypeUserWayCalc(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // The built-in path is tagged without a test. Alt38 then decides which
                    // families survive, so a type name can be alive both as user type and as
                    // built-in type.
                    AddWayNode(ends, 1);
                    Alt38(ends);
                    ends1.AddFrom(ends);
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt38 splits built-in types into families: 0 single keywords (Alt39), 1 sized character
        /// and binary types (Alt40 plus Opt32), 2 tokens 130 and 131 with precision and scale, 3
        /// tokens 114 and 116 with precision and zone. Tokens 114 and 116 also appear in Alt39, so
        /// families 0 and 3 both open on them and stay open together.
        /// </summary>
        protected void Alt38(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 101, 102, 87, 86, 92, 116, 91, 90, 112, 89, 117, 114, 85, 82, 84, 105, 93, 108, 100, 110, 113, 96, 111, 98, 94, 106, 104, 109, 115, 107, 95, 103, 83, 99, 88 }))
                    {
                        AddWayNode(ends, 0);
                        // Family 0 hands the keyword choice to Alt39, whose tag SQLType reads in
                        // its innermost switch.
                        Alt39(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    // Family 1 has no lookahead test, so it is tried for every type, including
                    // tokens that open families 0, 2 and 3. Alt40 and Opt32 then decide what
                    // survives.
                    AddWayNode(ends, 1);
                    Alt40(ends);
                    Opt32(ends);
                    ends1.AddFrom(ends);
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 130, 131 }))
                    {
                        AddWayNode(ends, 2);
                        // Family 2 reads 130 or 131 through Alt42 and an optional precision and
                        // scale through Opt33.
                        Alt42(ends);
                        Opt33(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 114, 116 }))
                    {
                        AddWayNode(ends, 3);
                        // Family 3 reads 114 or 116, an optional size (Opt35) and an optional zone
                        // part (Opt36), in that order.
                        Alt43(ends);
                        Opt35(ends);
                        Opt36(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt39 lists 35 single-keyword types. SQLType maps indexes 0 to 34 to the keyword text it
        /// stores. Alternative 14 needs two tokens, 96 and 97.
        /// </summary>
        protected void Alt39(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 82 }))
                    {
                        AddWayNode(ends, 0);
                        // Each alternative here is one Expect under a test on the same token. The
                        // tokens are all different, except that alternative 14 takes two, so at
                        // most one alternative survives for a given next token.
                        Expect(ends, 82);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 83 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 83);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 84 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 84);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 85 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 85);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 86 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 86);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 87 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 87);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 88 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 88);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 89 }))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 89);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 90 }))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 90);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 91 }))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 91);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 92 }))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 92);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 93 }))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 93);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 94 }))
                    {
                        AddWayNode(ends, 12);
                        Expect(ends, 94);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 95 }))
                    {
                        AddWayNode(ends, 13);
                        Expect(ends, 95);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 96 }))
                    {
                        AddWayNode(ends, 14);
                        Expect(ends, 96);
                        Expect(ends, 97);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 98 }))
                    {
                        AddWayNode(ends, 15);
                        Expect(ends, 98);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 99 }))
                    {
                        AddWayNode(ends, 16);
                        Expect(ends, 99);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 100 }))
                    {
                        AddWayNode(ends, 17);
                        Expect(ends, 100);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 101 }))
                    {
                        AddWayNode(ends, 18);
                        Expect(ends, 101);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 102 }))
                    {
                        AddWayNode(ends, 19);
                        Expect(ends, 102);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 103 }))
                    {
                        AddWayNode(ends, 20);
                        Expect(ends, 103);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 104 }))
                    {
                        AddWayNode(ends, 21);
                        Expect(ends, 104);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 105 }))
                    {
                        AddWayNode(ends, 22);
                        Expect(ends, 105);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 106 }))
                    {
                        AddWayNode(ends, 23);
                        Expect(ends, 106);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 107 }))
                    {
                        AddWayNode(ends, 24);
                        Expect(ends, 107);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 108 }))
                    {
                        AddWayNode(ends, 25);
                        Expect(ends, 108);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 109 }))
                    {
                        AddWayNode(ends, 26);
                        Expect(ends, 109);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 110 }))
                    {
                        AddWayNode(ends, 27);
                        Expect(ends, 110);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 111 }))
                    {
                        AddWayNode(ends, 28);
                        Expect(ends, 111);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 112 }))
                    {
                        AddWayNode(ends, 29);
                        Expect(ends, 112);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 113 }))
                    {
                        AddWayNode(ends, 30);
                        Expect(ends, 113);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 114 }))
                    {
                        AddWayNode(ends, 31);
                        Expect(ends, 114);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 115 }))
                    {
                        AddWayNode(ends, 32);
                        Expect(ends, 115);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 116 }))
                    {
                        AddWayNode(ends, 33);
                        Expect(ends, 116);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 117 }))
                    {
                        AddWayNode(ends, 34);
                        Expect(ends, 117);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alternative 0 of Alt40 consumes no token and has no check, so this family can match
        /// nothing at all. Tokens 123 and 128 each open more than one alternative, and alternative
        /// 11 differs from 9 only by the 119 it expects next.
        /// </summary>
        protected void Alt40(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    AddWayNode(ends, 0);
                    ends1.AddFrom(ends);
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 118 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 118);
                        // Opt30 is the optional 119 after 118. SQLType reads its tag in case 1 of
                        // family 1.
                        Opt30(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 120 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 120);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 121, 122 }))
                    {
                        AddWayNode(ends, 3);
                        // Alt41 picks 121 or 122, and Opt31 records an optional 119 after either.
                        Alt41(ends);
                        Opt31(ends);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 123 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 123);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 124 }))
                    {
                        AddWayNode(ends, 5);
                        // Tag 5 is the two-token form 124 125. SQLType consumes both with two Gets
                        // and stores two keywords.
                        Expect(ends, 124);
                        Expect(ends, 125);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 126);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 127 }))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 127);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 123 }))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 123);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 128 }))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 128);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 129 }))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 129);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 128 }))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 128);
                        Expect(ends, 119);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// An optional 119 after 118, which SQLType stores as "Varying".
        /// </summary>
        protected void Opt30(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 119 }))
                {
                    AddWayNode(ends, 1);
                    // SQLType consumes the 119 only when this tag is 1, and then adds "Varying"
                    // after "Bit".
                    Expect(ends, 119);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt41 tags 121 as 0 and 122 as 1. SQLType stores them as "Char" and "Character".
        /// </summary>
        protected void Alt41(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 121 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 121);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 122 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 122);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// An optional 119 after 121 or 122, likewise stored as "Varying".
        /// </summary>
        protected void Opt31(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 119 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 119);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt32 is the optional size in brackets: 40, one number 1, 41.
        /// </summary>
        protected void Opt32(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 40 }))
                {
                    AddWayNode(ends, 1);
                    // Once 40 is seen, all three tokens are required. SQLType keeps only the
                    // number's text, between the symbols it adds itself.
                    Expect(ends, 40);
                    Expect(ends, 1);
                    Expect(ends, 41);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt42 tags 130 as 0 and 131 as 1. SQLType stores them as "Decimal" and "Numeric".
        /// </summary>
        protected void Alt42(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 130 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 130);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 131 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 131);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt33 is the optional precision in brackets. A second number after 21 is allowed
        /// (Opt34).
        /// </summary>
        protected void Opt33(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 40 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    // The first number is required inside the 40 and 41. Opt34 then allows a
                    // second one after 21.
                    Expect(ends, 1);
                    Opt34(ends);
                    Expect(ends, 41);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Inside the bracket, the skip path is kept only before 41. A 21 opens the second number.
        /// </summary>
        protected void Opt34(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                if (CheckLAToken(ends0, new int[] { 41 }))
                {
                    AddWayNode(ends0, 0);
                }

                if (CheckLAToken(ends, new int[] { 21 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 21);
                    Expect(ends, 1);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt43 tags 114 as 0 and 116 as 1. SQLType stores them in family 3 as "Time" and
        /// "TimeStamp".
        /// </summary>
        protected void Alt43(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 114 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 114);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 116 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 116);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt35 is an optional 40, number 1 and 41 after the time keyword. SQLType stores the
        /// number between "(" and ")".
        /// </summary>
        protected void Opt35(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 40 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    Expect(ends, 1);
                    Expect(ends, 41);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Opt36 reads 132 or 133, then 114 and 134, which SQLType stores as "With" or "Without",
        /// then "Time", "Zone".
        /// </summary>
        protected void Opt36(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.CopyFrom(ends);
                AddWayNode(ends0, 0);
                if (CheckLAToken(ends, new int[] { 132, 133 }))
                {
                    AddWayNode(ends, 1);
                    // Alt44 records the first word of the zone part. The two Expects after it
                    // require 114 and 134 in that order.
                    Alt44(ends);
                    Expect(ends, 114);
                    Expect(ends, 134);
                }
                ends.AddFrom(ends0);
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt44 tags 132 as 0 and 133 as 1. The switch inside Opt36's branch of SQLType reads this
        /// tag.
        /// </summary>
        protected void Alt44(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 132 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 132);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 133 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 133);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// Alt45 lists keywords 13 to 17 as names. identifier() then builds the identifier from the
        /// consumed token's text.
        /// </summary>
        protected void Alt45(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList ends0 = WayPointListCache.Get();
            try
            {
                ends0.MoveFrom(ends);
                WayPointList ends1 = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends0);
                    // Each alternative tests and consumes one keyword. The tags 0 to 4 follow the
                    // order 13, 15, 14, 16, 17, not the token numbers.
                    if (CheckLAToken(ends, new int[] { 13 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 13);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 15 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 15);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 14 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 14);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 16 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 16);
                        ends1.AddFrom(ends);
                    }
                    ends.CopyFrom(ends0);
                    if (CheckLAToken(ends, new int[] { 17 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 17);
                        ends1.AddFrom(ends);
                    }
                    ends.MoveFrom(ends1);
                }
                finally
                {
                    WayPointListCache.Put(ends1);
                }
            }
            finally
            {
                WayPointListCache.Put(ends0);
            }
        }

        /// <summary>
        /// SQLiteWayCalc is the way calculation for a whole input: one select statement, then a
        /// further optional 18 (Opt1).
        /// </summary>
        public void SQLiteWayCalc(WayPointList ends)
        {
            // The statement's tags come first and Opt1's tag last. SQLite() reads them in the same
            // order: selectStatement, then the final test.
            selectStatementWayCalc(ends);
            Opt1(ends);
        }

        /// <summary>
        /// The top-level statement takes an optional order by and an optional trailing 18. In this
        /// class only subSelectStatementWayCalc reaches limitClauseWayCalc.
        /// </summary>
        public void selectStatementWayCalc(WayPointList ends)
        {
            // Opt2 and Opt3 follow the query expression, so an order by applies to the whole set
            // of specifications and not to the last one alone.
            queryExpressionWayCalc(ends);
            Opt2(ends);
            Opt3(ends);
        }

        /// <summary>
        /// One specification, then any number of set operators, each followed by another
        /// specification (Iter1).
        /// </summary>
        public void queryExpressionWayCalc(WayPointList ends)
        {
            subQueryExpressionWayCalc(ends);
            Iter1(ends);
        }

        /// <summary>
        /// The two leading Expects match the two Gets at the start of orderByClause.
        /// </summary>
        public void orderByClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 19);
            Expect(ends, 20);
            orderByItemWayCalc(ends);
            Iter2(ends);
        }

        /// <summary>
        /// Unlike selectStatementWayCalc, a subquery has no trailing 18. Instead it may end with a
        /// limit (Opt6) after its optional order by (Opt5).
        /// </summary>
        public void subSelectStatementWayCalc(WayPointList ends)
        {
            queryExpressionWayCalc(ends);
            Opt5(ends);
            Opt6(ends);
        }

        /// <summary>
        /// 25, then one of the three number forms in Alt2.
        /// </summary>
        public void limitClauseWayCalc(WayPointList ends)
        {
            // The Expect matches the leading Get in limitClause. Alt2 then chooses among the three
            // number forms.
            Expect(ends, 25);
            Alt2(ends);
        }

        /// <summary>
        /// An expression, then the optional collation (Opt7) and the optional direction (Opt8).
        /// orderByItem reads them in the same order.
        /// </summary>
        public void orderByItemWayCalc(WayPointList ends)
        {
            expressionWayCalc(ends);
            Opt7(ends);
            Opt8(ends);
        }

        /// <summary>
        /// expressionWayCalc starts the precedence chain: expression (50), expressionAnd (51),
        /// expressionNot (52), compare1, compare2, bitwise, add, factor, unary, term. Each lower
        /// level binds tighter. For example, a 50 b 51 c parses as Or(a, And(b, c)).
        /// </summary>
        public void expressionWayCalc(WayPointList ends)
        {
            expressionAndWayCalc(ends);
            Iter3(ends);
        }

        /// <summary>
        /// A single Alt4 decision. identifier() reads its tag and, for keywords, one more.
        /// </summary>
        public void identifierWayCalc(WayPointList ends)
        {
            Alt4(ends);
        }

        public void subQueryExpressionWayCalc(WayPointList ends)
        {
            // subQueryExpressionWayCalc only forwards to querySpecificationWayCalc, as
            // subQueryExpression forwards to querySpecification, so the two sides stay in step.
            querySpecificationWayCalc(ends);
        }

        /// <summary>
        /// The optional clauses are recorded in a fixed order. querySpecification reads them back
        /// in that same order.
        /// </summary>
        public void querySpecificationWayCalc(WayPointList ends)
        {
            selectClauseWayCalc(ends);
            Opt9(ends);
            Opt10(ends);
            Opt11(ends);
            Opt12(ends);
        }

        /// <summary>
        /// 33, then the optional select mode (Alt5), then the item list.
        /// </summary>
        public void selectClauseWayCalc(WayPointList ends)
        {
            // The Expect matches the Get at the start of selectClause. Alt5's tag is read right
            // after it.
            Expect(ends, 33);
            Alt5(ends);
            selectListWayCalc(ends);
        }

        public void fromClauseWayCalc(WayPointList ends)
        {
            // 39, then an optional table source (Opt13). fromClause consumes the 39 and reads
            // Opt13's tag.
            Expect(ends, 39);
            Opt13(ends);
        }

        public void expressionLogicalWayCalc(WayPointList ends)
        {
            // expressionLogicalWayCalc adds no decision of its own. It matches expressionLogical,
            // which also only forwards to expression.
            expressionWayCalc(ends);
        }

        public void groupByListWayCalc(WayPointList ends)
        {
            // 35 and 20, then one or more expressions joined by 21 (Iter4). groupByList consumes
            // the first two with two Gets.
            Expect(ends, 35);
            Expect(ends, 20);
            expressionWayCalc(ends);
            Iter4(ends);
        }

        public void selectListWayCalc(WayPointList ends)
        {
            // The whole select list is Opt14, so a list with no items can survive.
            Opt14(ends);
        }

        public void selectItemWayCalc(WayPointList ends)
        {
            Alt6(ends);
        }

        /// <summary>
        /// An optional qualifier with its 136 (Opt16), then the name itself.
        /// </summary>
        public void dbObjectWayCalc(WayPointList ends)
        {
            Opt16(ends);
            identifierWayCalc(ends);
        }

        public void aliasExpressionWayCalc(WayPointList ends)
        {
            // aliasExpressionWayCalc is just Alt8. aliasExpression reads its tag to choose between
            // identifier and string literal.
            Alt8(ends);
        }

        public void tableSourceWayCalc(WayPointList ends)
        {
            // A first source, then any number of joined sources (Iter6). tableSource reads them in
            // the same order.
            subTableSourceWayCalc(ends);
            Iter6(ends);
        }

        public void subTableSourceWayCalc(WayPointList ends)
        {
            Alt9(ends);
        }

        public void joinedTableWayCalc(WayPointList ends)
        {
            Alt11(ends);
        }

        /// <summary>
        /// An optional 38 (Alt15), then a required identifier.
        /// </summary>
        public void aliasObjectWayCalc(WayPointList ends)
        {
            Alt15(ends);
            identifierWayCalc(ends);
        }

        public void functionParametersListWayCalc(WayPointList ends)
        {
            // functionParametersListWayCalc is Opt20: an empty list, or expressions joined by 21.
            Opt20(ends);
        }

        public void expressionsListWayCalc(WayPointList ends)
        {
            // At least one expression, then more after 21 (Iter8).
            expressionWayCalc(ends);
            Iter8(ends);
        }

        public void expressionAndWayCalc(WayPointList ends)
        {
            // expressionNot operands joined by 51 (Iter9).
            expressionNotWayCalc(ends);
            Iter9(ends);
        }

        public void expressionNotWayCalc(WayPointList ends)
        {
            // Either a 52 prefix applied to another expressionNot, or a compare1 expression
            // (Alt16).
            Alt16(ends);
        }

        public void expressionCompare1WayCalc(WayPointList ends)
        {
            // An optional left operand (Alt17), then any number of postfix forms (Iter10).
            Alt17(ends);
            Iter10(ends);
        }

        public void expressionCompare2WayCalc(WayPointList ends)
        {
            // Alt21 gives the first bitwise operand or nothing, and Iter11 the chain of operators
            // 9 to 12 after it.
            Alt21(ends);
            Iter11(ends);
        }

        public void comparisonOperator1WayCalc(WayPointList ends)
        {
            Alt22(ends);
        }

        public void expressionBitwiseWayCalc(WayPointList ends)
        {
            // expressionAdd operands joined by 63 to 66 (Iter12).
            expressionAddWayCalc(ends);
            Iter12(ends);
        }

        public void comparisonOperator2WayCalc(WayPointList ends)
        {
            Alt24(ends);
        }

        public void expressionAddWayCalc(WayPointList ends)
        {
            // expressionFactor operands joined by 67 or 68 (Iter13).
            expressionFactorWayCalc(ends);
            Iter13(ends);
        }

        public void expressionFactorWayCalc(WayPointList ends)
        {
            // expressionUnary operands joined by 36, 69 or 70 (Iter14).
            expressionUnaryWayCalc(ends);
            Iter14(ends);
        }

        public void expressionUnaryWayCalc(WayPointList ends)
        {
            Alt27(ends);
        }

        public void expressionTermWayCalc(WayPointList ends)
        {
            Alt29(ends);
        }

        public void constantWayCalc(WayPointList ends)
        {
            Alt31(ends);
        }

        public void dbColumnWayCalc(WayPointList ends)
        {
            // Up to two qualifiers (Opt27 with Opt28 inside it), then a column name or one of 137
            // to 139 (Alt32).
            Opt27(ends);
            Alt32(ends);
        }

        public void SQLAggregateFunctionWayCalc(WayPointList ends)
        {
            Alt33(ends);
        }

        /// <summary>
        /// The name, then parameters between 40 and 41, matching the two Gets in SQLfunction.
        /// </summary>
        public void SQLfunctionWayCalc(WayPointList ends)
        {
            dbObjectWayCalc(ends);
            Expect(ends, 40);
            functionParametersListWayCalc(ends);
            Expect(ends, 41);
        }

        /// <summary>
        /// 77, one of the two item forms, an optional 80 part, then 81.
        /// </summary>
        public void caseFunctionWayCalc(WayPointList ends)
        {
            Expect(ends, 77);
            Alt36(ends);
            Opt29(ends);
            Expect(ends, 81);
        }

        /// <summary>
        /// The six steps line up with the Gets and calls in castFunction: 135, 40, expression, 38,
        /// type, 41.
        /// </summary>
        public void castFunctionWayCalc(WayPointList ends)
        {
            Expect(ends, 135);
            Expect(ends, 40);
            expressionWayCalc(ends);
            Expect(ends, 38);
            SQLTypeWayCalc(ends);
            Expect(ends, 41);
        }

        public void SQLTypeUserWayCalc(WayPointList ends)
        {
            // A user type is just a qualified name. SQLTypeUser stores it as TypeName.
            qualifiedNameWayCalc(ends);
        }

        public void qualifiedNameWayCalc(WayPointList ends)
        {
            // Any number of identifier and 136 pairs (Iter17), then the last identifier.
            Iter17(ends);
            identifierWayCalc(ends);
        }

        public void SQLTypeWayCalc(WayPointList ends)
        {
            Alt37(ends);
        }

        public void keywordAsIdentifierWayCalc(WayPointList ends)
        {
            Alt45(ends);
        }

        /// <summary>
        /// One token 7. stringLiteral builds the node from that token's text.
        /// </summary>
        public void stringLiteralWayCalc(WayPointList ends)
        {
            Expect(ends, 7);
        }

        /// <summary>
        /// SQLite() replays SQLiteWayCalc, so it must run on a way list built by SQLiteWayCalc. The
        /// extra test after selectStatement reads Opt1's node, which ParseSelect does not read.
        /// </summary>
        public void SQLite()
        {
            // The local shares the name SQLiteWayCalc with the way method but only holds the
            // statement. The statement is not kept once this method returns.
            SQLSelectStatement SQLiteWayCalc;
            selectStatement(out SQLiteWayCalc);
            if (GetWayNode().Data == 1)
            {
                // The Get consumes the trailing 18 that Opt1 recorded.
                this.Get();
            }

        }

        public void selectStatement(out SQLSelectStatement stmt)
        {
            // The statement is created before queryExpression runs, because the query
            // specifications are added straight into it.
            stmt  = new SQLSelectStatement(this.SQLContext);
            queryExpression(stmt);
            // This test reads Opt2's tag, and the next test reads Opt3's. Each consumes only what
            // its Opt recorded.
            if (GetWayNode().Data == 1)
            {
                this.orderByClause(out stmt.OrderBy);
            }

            if (GetWayNode().Data == 1)
            {
                // The Get consumes the trailing 18 of the statement.
                this.Get();
            }

        }

        /// <summary>
        /// Each repetition reads two way nodes: Iter1's node (1 = another part follows) and then
        /// Alt1's node (which operator).
        /// </summary>
        public void queryExpression(SQLSubQueryExpressions QueryExpressions)
        {
            // querySpecification always creates a new specification, so the null tests here never
            // skip one built by it; they only guard the Add.
            SQLSubQueryExpression subQueryExpressionWayCalc = null;
            this.subQueryExpression(out subQueryExpressionWayCalc);
            if (subQueryExpressionWayCalc != null)
            {
                QueryExpressions.Add(subQueryExpressionWayCalc);
            }

            // Each 1 from Iter1 means an operator and another specification follow. The 0 recorded
            // after the last specification ends the loop.
            while (GetWayNode().Data == 1)
            {
                // all is reset on every repetition, so a 28 after one operator does not carry over
                // to the next.
                bool all = false;
                string uo;
                // This switch reads Alt1's tag. Case 0 reads one more tag, Opt4's, for the
                // optional 28.
                switch ((GetWayNode().Data))
                {
                    case 0:
                        // The Get consumes 27.
                        this.Get();
                        uo = "Union";
                        if (GetWayNode().Data == 1)
                        {
                            // The Get consumes 28, and all marks the following specification as
                            // All.
                            this.Get();
                            all = true;
                        }

                        break;
                    case 1:
                        this.Get();
                        uo = "Except";
                        break;
                    case 2:
                        this.Get();
                        uo = "Intersect";
                        break;
                    default:
                        // Alt1 records only 0, 1 or 2, so any other tag throws.
                        throw new System.Exception("Inadmissible value.");
                }

                this.subQueryExpression(out subQueryExpressionWayCalc);
                if (subQueryExpressionWayCalc != null)
                {
                    QueryExpressions.Add(subQueryExpressionWayCalc);
                    // The operator and All go on the specification that follows the operator. The
                    // first one has neither set. For A 27 B 29 C, B gets "Union" and C gets
                    // "Except".
                    subQueryExpressionWayCalc.UnionOperator = uo;
                    subQueryExpressionWayCalc.All = all;
                }

            }
        }

        public void orderByClause(out SQLOrderByClause ob)
        {
            // The clause is created first, and each item is added in input order.
            ob = new SQLOrderByClause(this.SQLContext);
            // These two Gets consume the 19 and 20 that orderByClauseWayCalc expects.
            this.Get();
            this.Get();
            SQLOrderByItem obi;
            // The first item has no loop tag of its own. The loop after it reads Iter2's 1 before
            // each further item.
            this.orderByItem(out obi);
            ob.Add(obi);
            while (GetWayNode().Data == 1)
            {
                // The Get consumes the 21 before the next item.
                this.Get();
                this.orderByItem(out obi);
                ob.Add(obi);
            }

        }

        public void subSelectStatement(out SQLSubSelectStatement stmt)
        {
            stmt = new SQLSubSelectStatement(this.SQLContext);
            // The limit is stored on the SQLite extender, not on the statement itself. The cast
            // assumes a SQLiteSubSelectStatementExtender is what SQLSubSelectStatement gives back.
            SQLiteSubSelectStatementExtender SQLiteWayCalc = (SQLiteSubSelectStatementExtender)stmt.Extender;
            // The specifications are added straight into the subquery statement, as for the outer
            // statement.
            queryExpression(stmt);
            // This test reads Opt5's tag, and the next test reads Opt6's.
            if (GetWayNode().Data == 1)
            {
                orderByClause(out stmt.OrderBy);
            }

            if (GetWayNode().Data == 1)
            {
                // The out argument writes into the extender's Limit field, so the statement keeps
                // the limit through its extender.
                limitClause(out SQLiteWayCalc.Limit);
            }

        }

        /// <summary>
        /// limitClause reads the choice made in Alt2. The leading Get consumes the 25 that
        /// limitClauseWayCalc expects. int.Parse throws FormatException for text that is not an
        /// integer and OverflowException beyond Int32, for example 2147483648.
        /// </summary>
        public void limitClause(out SQLLimit Limit)
        {
            this.Get();
            // This switch reads Alt2's tag.
            switch ((GetWayNode().Data))
            {
                // In case 0 the first number is the limit and the second the offset: 1 26 1 with
                // texts "10" and "5" gives Limit 10, Offset 5.
                case 0:
                    // The Get consumes the first number, whose text is parsed as the limit.
                    this.Get();
                    Limit = new SQLLimitOffset(this.SQLContext);
                    Limit.Limit = int.Parse(this.t.val);
                    this.Get();
                    // These two Gets consume the separator and the second number, so t.val then
                    // holds the second number's text.
                    this.Get();
                    ((SQLLimitOffset)Limit).Offset = int.Parse(this.t.val);
                    break;
                // In case 1 the order is reversed: 1 21 1 with texts "10" and "5" gives Offset 10,
                // Limit 5.
                case 1:
                    // The Get consumes the first number, which in this form is the offset.
                    this.Get();
                    Limit = new SQLOffsetLimit(this.SQLContext);
                    ((SQLOffsetLimit)Limit).Offset = int.Parse(this.t.val);
                    // As in case 0, two Gets consume the 21 and the second number, which becomes
                    // the limit.
                    this.Get();
                    this.Get();
                    Limit.Limit = int.Parse(this.t.val);
                    break;
                case 2:
                    // Case 2 builds a plain SQLLimit with no offset. A single 1 with text "20"
                    // gives Limit 20.
                    this.Get();
                    Limit = new SQLLimit(this.SQLContext);
                    Limit.Limit = int.Parse(this.t.val);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void orderByItem(out SQLOrderByItem obi)
        {
            obi = new SQLOrderByItem(this.SQLContext);
            // The collation is likewise stored on the extender. Its Collate node is created only
            // when Opt7 was taken.
            SQLOrderByItemExtender SQLiteWayCalc = (SQLOrderByItemExtender)obi.Extender;
            // The expression comes first and fills obi.Expression directly.
            expression(out obi.Expression);
            if (GetWayNode().Data == 1)
            {
                // The Get consumes 22. identifier then reads the collation name into the new
                // Collate node.
                this.Get();
                SQLiteWayCalc.Collate = new SQLiteCollate(this.SQLContext);
                identifier(out SQLiteWayCalc.Collate.Collation);
            }

            // The Opt8 node is read first and Alt3's node second. Case 0 only consumes the token,
            // so Sort keeps the value the new SQLOrderByItem started with.
            if (GetWayNode().Data == 1)
            {
                switch ((GetWayNode().Data))
                {
                    case 0:
                        this.Get();
                        break;
                    case 1:
                        this.Get();
                        obi.Sort = SQLOrderByOrders.Desc;
                        break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                }

            }

        }

        public void expression(out SQLExpressionItem ei)
        {
            // The SQLExpressionOr is created only when a 50 actually appears. A single operand is
            // returned as it is, and a chain stays flat: a 50 b 50 c gives one SQLExpressionOr
            // with three items, not a nested pair.
            SQLExpressionOr SQLiteWayCalc = null;
            this.expressionAnd(out ei);
            while (GetWayNode().Data == 1)
            {
                // The Get consumes the 50.
                this.Get();
                // The wrapper is created at the first 50 and takes the operand already parsed as
                // its first item.
                if (SQLiteWayCalc == null)
                {
                    SQLiteWayCalc = new SQLExpressionOr(this.SQLContext);
                    SQLiteWayCalc.Add(ei);
                }

                this.expressionAnd(out ei);
                SQLiteWayCalc.Add(ei);
            }

            if (SQLiteWayCalc != null)
            {
                ei = SQLiteWayCalc;
            }

        }

        public void identifier(out AstTokenIdentifier id)
        {
            // This switch reads Alt4's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    this.Get();
                    id = new AstTokenIdentifier(this.SQLContext, this.t.val, false);
                    break;
                case 1:
                    this.Get();
                    // Alternative 1 of Alt4 (token 5) drops the first and last character and flags
                    // the identifier. A 4-character token keeps its middle 2 characters. A token
                    // shorter than 2 characters makes Substring throw ArgumentOutOfRangeException.
                    id = new AstTokenIdentifier(this.SQLContext, this.t.val.Substring(1, this.t.val.Length - 2), true);
                    break;
                case 2:
                    // keywordAsIdentifier reads Alt45's tag next and consumes the keyword.
                    this.keywordAsIdentifier();
                    // keywordAsIdentifier leaves t on the keyword it consumed, so its text becomes
                    // the identifier as written.
                    id = new AstTokenIdentifier(this.SQLContext, this.t.val, false);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void subQueryExpression(out SQLSubQueryExpression subExpr)
        {
            this.querySpecification(out subExpr);
        }

        public void querySpecification(out SQLSubQueryExpression subExpr)
        {
            // The casts below rely on subExpr being the SQLSubQuerySelectExpression created here.
            subExpr = new SQLSubQuerySelectExpression(this.SQLContext);
            // selectClause fills the select mode and the item list. Its tags come before those of
            // the four optional clauses.
            selectClause((SQLSubQuerySelectExpression)subExpr);
            // The clauses are read in the order querySpecificationWayCalc records them: from
            // (Opt9), where (Opt10), group by (Opt11), having (Opt12).
            if (GetWayNode().Data == 1)
            {
                // fromClause fills From through its out argument.
                fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
            }

            if (GetWayNode().Data == 1)
            {
                // The Get consumes 31, which opens the where part.
                this.Get();
                expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
            }

            if (GetWayNode().Data == 1)
            {
                // groupByList consumes 35 and 20 and fills GroupBy.
                groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
            }

            if (GetWayNode().Data == 1)
            {
                // The Get consumes 32 before the having condition.
                this.Get();
                expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
            }

        }

        public void selectClause(SQLSubQuerySelectExpression subExpr)
        {
            // The Get consumes the 33 that starts every specification.
            this.Get();
            // Case 0 is Alt5's empty alternative: no token is consumed and SelectMode stays null.
            switch ((GetWayNode().Data))
            {
                case 0:
                    subExpr.SelectMode = null;
                    break;
                case 1:
                    // The Get consumes 28.
                    this.Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeAll(this.SQLContext);
                    break;
                case 2:
                    // The Get consumes 34.
                    this.Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(this.SQLContext);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // selectList always assigns a list, possibly empty, so SelectItems is never null after
            // parsing.
            this.selectList(out subExpr.SelectItems);
        }

        public void fromClause(out SQLFromClause fc)
        {
            // The Get consumes 39. Opt13 allows nothing after it, and the FROM clause then stays
            // empty.
            fc = new SQLFromClause(this.SQLContext); this.Get();
            // This test reads Opt13's tag.
            if (GetWayNode().Data == 1)
            {
                tableSource(fc);
            }

        }

        public void expressionLogical(out SQLExpressionItem ei)
        {
            this.expression(out ei);
        }

        public void groupByList(out SQLGroupByList gbc)
        {
            gbc = new SQLGroupByList(this.SQLContext);
            // These two Gets consume the 35 and 20 that groupByListWayCalc expects.
            this.Get();
            this.Get();
            SQLExpressionItem ei;
            // The first expression has no loop tag of its own, so a group by always holds at least
            // one item.
            this.expression(out ei);
            gbc.Add(ei);
            while (GetWayNode().Data == 1)
            {
                // The Get consumes the 21 before the next expression.
                this.Get();
                this.expression(out ei);
                gbc.Add(ei);
            }

        }

        public void selectList(out SQLSelectItems selectList)
        {
            selectList = new SQLSelectItems(this.SQLContext);
            // Opt14 allows an empty list. Its skip path is never filtered, so SelectItems can come
            // back with no items.
            if (GetWayNode().Data == 1)
            {
                SQLSelectItem si;
                // This first item needs no 21. Each later item comes after Iter5's 1 and a Get.
                this.selectItem(out si);
                selectList.Add(si);
                while (GetWayNode().Data == 1)
                {
                    // The Get consumes the 21.
                    this.Get();
                    this.selectItem(out si);
                    selectList.Add(si);
                }

            }

        }

        public void selectItem(out SQLSelectItem si)
        {
            // si starts as null so the out parameter is assigned before the switch. Every case
            // replaces it or throws.
            si = null;
            SQLAliasExpression alias;
            switch ((GetWayNode().Data))
            {
                case 0:
                    // The Get consumes 36.
                    this.Get();
                    si = new SQLSelectItemAllColumns(this.SQLContext);
                    break;
                case 1:
                    si = new SQLSelectItemAllTableColumns(this.SQLContext);
                    // dbObject runs before the Get, which then consumes the 37 that closes this
                    // form.
                    this.dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                    this.Get();
                    break;
                case 2:
                    // An expression item is created before its expression is parsed, so the out
                    // argument writes into it directly.
                    si = new SQLSelectItemExpression(this.SQLContext);
                    this.expression(out ((SQLSelectItemExpression)si).Expression);
                    // This test reads Opt15's node. The switch inside reads Alt7's node, where 0
                    // means a 38 came first and 1 means the alias follows with no token in
                    // between.
                    if (GetWayNode().Data == 1)
                    {
                        // alias is set in both cases before aliasExpression fills its Alias field.
                        alias = null;
                        switch ((GetWayNode().Data))
                        {
                            case 0:
                                this.Get();
                                // The Get consumes 38.
                                alias = new SQLAliasExpressionAsAlias(this.SQLContext);
                                break;
                            case 1:
                                // Case 1 consumes nothing, matching Alt7's empty alternative.
                                alias = new SQLAliasExpressionAlias(this.SQLContext);
                                break;
                            default:
                                throw new System.Exception("Inadmissible value.");
                        }

                        // aliasExpression reads Alt8's tag next.
                        this.aliasExpression(alias);
                        ((SQLSelectItemExpression)si).Alias = alias;
                    }

                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void dbObject(out SQLDatabaseObject o)
        {
            // The object is created empty, and identifiers are inserted at position 0.
            o = new SQLDatabaseObject(this.SQLContext);
            AstTokenIdentifier id;
            // Parts are inserted at position 0, so the list ends up last part first. For a 136 b,
            // the list holds [b, a] after both inserts.
            if (GetWayNode().Data == 1)
            {
                // This branch reads the qualifier.
                this.identifier(out id);
                o.Insert(0, id);
                // The Get consumes the 136 after the qualifier.
                this.Get();
            }

            // The last name is always read.
            this.identifier(out id);
            o.Insert(0, id);
        }

        public void aliasExpression(SQLAliasExpression a)
        {
            // aliasExpression reads Alt8's tag. The caller creates a and chooses its class from
            // Alt7's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    AstTokenIdentifier on1;
                    // Case 0 stores an identifier as the alias.
                    this.identifier(out on1);
                    a.Alias = on1;
                    break;
                case 1:
                    AstTokenString s;
                    // Case 1 stores the string token itself as the alias.
                    this.stringLiteral(out s);
                    a.Alias = s;
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        /// <summary>
        /// The first source is required. Each further one is read while Iter6 recorded a
        /// repetition.
        /// </summary>
        public void tableSource(SQLFromGroup fi)
        {
            SQLFromSource fs;
            // subTableSource always assigns fs or throws, so the null tests never skip a source
            // built here.
            this.subTableSource(out fs);
            if (fs != null)
            {
                fi.Add(fs);
            }

            // Each 1 from Iter6 is followed by Alt11's tag, which joinedTable reads.
            while (GetWayNode().Data == 1)
            {
                // joinedTable always assigns js or throws.
                this.joinedTable(out fs);
                if (fs != null)
                {
                    fi.Add(fs);
                }

            }

        }

        /// <summary>
        /// The outer switch reads Alt9's node. A nested switch inside case 0 reads Alt10's.
        /// </summary>
        public void subTableSource(out SQLFromSource fs)
        {
            switch ((GetWayNode().Data))
            {
                case 0:
                    // The Get consumes the 40 that opens tag 0.
                    this.Get();
                    // The inner switch reads Alt10's node after the 40 has been consumed. Case 0
                    // consumes the closing 41 after the nested group. Case 1 consumes it before
                    // the alias.
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            fs = new SQLFromGroup(this.SQLContext);
                            tableSource((SQLFromGroup)fs);
                            this.Get();
                            break;
                        case 1:
                            fs = new SQLFromQuery(this.SQLContext);
                            subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
                            this.Get();
                            aliasObject(out fs.Alias);
                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    break;
                case 1:
                    // Tag 1 builds a SQLFromFunction: the name first, then the parameter list.
                    fs = new SQLFromFunction(this.SQLContext);
                    dbObject(out ((SQLFromFunction)fs).FromFunction);
                    // The two Gets around functionParametersList consume 40 and 41.
                    this.Get();
                    functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
                    this.Get();
                    // This test reads Opt17's tag.
                    if (GetWayNode().Data == 1)
                    {
                        aliasObject(out fs.Alias);
                    }

                    break;
                case 2:
                    // Tag 2 builds a SQLFromObject from the name.
                    fs = new SQLFromObject(this.SQLContext);
                    dbObject(out ((SQLFromObject)fs).FromObj);
                    // This test reads Opt18's tag.
                    if (GetWayNode().Data == 1)
                    {
                        this.aliasObject(out fs.Alias);
                    }

                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void joinedTable(out SQLFromSource js)
        {
            // The outer switch reads Alt11's node. Case 2 reads up to three more nodes: Alt12,
            // Alt13, and then Alt14.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // The Get consumes the 21.
                    this.Get();
                    subTableSource(out js);
                    // A null JoinKind marks a source joined with 21 rather than with join words.
                    js.JoinKind = null;
                    break;
                case 1:
                    // The two Gets consume 42 and 43.
                    this.Get();
                    this.Get();
                    subTableSource(out js);
                    // Case 1 marks the source as a cross join.
                    js.JoinKind = new SQLJoinKindCross(this.SQLContext);
                    break;
                case 2:
                    // The kind is held in a local because js does not exist until subTableSource
                    // creates it below.
                    SQLJoinKind joinKind = null;
                    // This switch reads Alt12's tag.
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            // This switch reads Alt13's tag.
                            switch ((GetWayNode().Data))
                            {
                                case 0:
                                    // The Get consumes 44.
                                    this.Get();
                                    joinKind = new SQLJoinKindInner(this.SQLContext);
                                    break;
                                case 1:
                                    // This switch reads Alt14's tag.
                                    switch ((GetWayNode().Data))
                                    {
                                        case 0:
                                            this.Get();
                                            joinKind = new SQLJoinKindLeft(this.SQLContext);
                                            break;
                                        case 1:
                                            this.Get();
                                            joinKind = new SQLJoinKindRight(this.SQLContext);
                                            break;
                                        case 2:
                                            this.Get();
                                            joinKind = new SQLJoinKindFull(this.SQLContext);
                                            break;
                                        default:
                                            throw new System.Exception("Inadmissible value.");
                                    }

                                    // This test reads Opt19's node: 48 after a left, right or full
                                    // kind sets Outer.
                                    if (GetWayNode().Data == 1)
                                    {
                                        // The Get consumes 48. The cast treats the left, right or
                                        // full kind just created as a SQLJoinKindOuter.
                                        this.Get();
                                        ((SQLJoinKindOuter)joinKind).Outer = true;
                                    }

                                    break;
                                default:
                                    throw new System.Exception("Inadmissible value.");
                            }

                            break;
                        case 1:
                            // A bare 43 with no kind word is stored as an inner join.
                            joinKind = new SQLJoinKindInner(this.SQLContext);
                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    // The Gets around the joined source consume 43 and 49. The join condition
                    // follows 49.
                    this.Get();
                    // The source is built first, and then it receives the kind held in the local.
                    subTableSource(out js);
                    js.JoinKind = joinKind;
                    // The Get consumes 49. The condition is then stored in JoinOn.
                    this.Get();
                    expressionLogical(out js.JoinOn);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void aliasObject(out SQLAliasObjectAlias a)
        {
            // This switch reads Alt15's tag.
            switch ((GetWayNode().Data))
            {
                // Case 0 consumes a 38 before the alias name. Case 1 reads the name directly.
                case 0:
                    this.Get();
                    a = new SQLAliasObjectAsAlias(this.SQLContext);
                    break;
                case 1:
                    a = new SQLAliasObjectAlias(this.SQLContext);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // Both cases end with this identifier call, so the alias name is always read.
            this.identifier(out a.Alias);
        }

        public void functionParametersList(out AstNodeWithList parameters)
        {
            // The list is created empty, and parameters are added in order.
            parameters = new AstNodeWithList(this.SQLContext);
            // Opt20 allows an empty parameter list, and parameters then stays empty.
            if (GetWayNode().Data == 1)
            {
                // The first parameter has no loop tag of its own.
                SQLExpressionItem ei;
                this.expression(out ei);
                parameters.Add(ei);
                while (GetWayNode().Data == 1)
                {
                    // The Get consumes the 21.
                    this.Get();
                    this.expression(out ei);
                    parameters.Add(ei);
                }

            }

        }

        public void expressionsList(out SQLExpressionList el)
        {
            // Unlike functionParametersList, this list always holds at least one expression, as
            // Iter8 runs only after a first expressionWayCalc.
            el = new SQLExpressionList(this.SQLContext);
            SQLExpressionItem ei;
            // The first item is read without a loop tag, so the list has at least one item.
            this.expression(out ei);
            el.Add(ei);
            while (GetWayNode().Data == 1)
            {
                // The Get consumes the 21.
                this.Get();
                this.expression(out ei);
                el.Add(ei);
            }

        }

        public void expressionAnd(out SQLExpressionItem ei)
        {
            // The same lazy wrapping as in expression: one operand comes back unwrapped, and a 51
            // b 51 c gives one SQLExpressionAnd holding all three.
            SQLExpressionAnd SQLiteWayCalc = null;
            this.expressionNot(out ei);
            while (GetWayNode().Data == 1)
            {
                // The Get consumes the 51.
                this.Get();
                if (SQLiteWayCalc == null)
                {
                    // The wrapper is created at the first 51 and takes the operand already parsed
                    // as its first item.
                    SQLiteWayCalc = new SQLExpressionAnd(this.SQLContext);
                    SQLiteWayCalc.Add(ei);
                }

                this.expressionNot(out ei);
                SQLiteWayCalc.Add(ei);
            }

            if (SQLiteWayCalc != null)
            {
                ei = SQLiteWayCalc;
            }

        }

        public void expressionNot(out SQLExpressionItem ei)
        {
            // Each 52 adds one wrapper around whatever follows: 52 52 x gives Not(Not(x)).
            switch ((GetWayNode().Data))
            {
                case 0:
                    // The Get consumes 52. The recursive call reads the next tag of Alt16.
                    this.Get();
                    this.expressionNot(out ei);
                    ei = new SQLExpressionNot(this.SQLContext, ei);
                    break;
                case 1:
                    // Case 1 reads Alt17's tag inside expressionCompare1.
                    this.expressionCompare1(out ei);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void expressionCompare1(out SQLExpressionItem ei)
        {
            SQLOperator op;
            SQLExpressionItem ei2;
            SQLExpressionLikeTemplate lk;
            SQLExpressionBetween b;
            // not is declared once and reset in case 4 before each use.
            bool not = false;

            // This switch reads Alt17's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // This is the non-strict empty operand from Alt17. Everything built in the
                    // loop below then starts from null.
                    ei = null;
                    break;
                case 1:
                    expressionCompare2(out ei);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // Each 1 from Iter10 is followed by Alt18's tag, which the switch inside the loop
            // reads.
            while (GetWayNode().Data == 1)
            {
                // Each repetition wraps everything parsed so far. With two postfix forms in a row,
                // the second node holds the first as its left side.
                switch ((GetWayNode().Data))
                {
                    case 0:
                        // comparisonOperator1 reads Alt22's tag and takes the operator text.
                        comparisonOperator1(out op);
                        expressionCompare2(out ei2);
                        ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, op, ei2);
                        break;
                    case 1:
                        // The Get consumes 53. The node wraps the expression parsed so far.
                        this.Get();
                        ei = new SQLExpressionIsNull(this.SQLContext, ei);
                        if (GetWayNode().Data == 1)
                        {
                            this.Get();
                            ((SQLExpressionIs)ei).HaveNot = true;
                        }

                        // After the optional 52 sets HaveNot, this Get consumes the 54 that
                        // Opt21's form ends with.
                        this.Get();
                        break;
                    case 2:
                        // The template is created first and takes the expression so far as its
                        // left side.
                        lk = new SQLExpressionLikeTemplate(this.SQLContext);
                        lk.LExpression = ei;
                        ei = lk;
                        if (GetWayNode().Data == 1)
                        {
                            this.Get();
                            lk.HaveNot = true;
                        }

                        // Alt19's index picks the operator: 0, 1, 2 give "Like", "GLOB", "RegExp".
                        // The escape part that follows is Opt23.
                        switch ((GetWayNode().Data))
                        {
                            case 0:
                                this.Get();
                                lk.LikeOperator = "Like";
                                break;
                            case 1:
                                this.Get();
                                lk.LikeOperator = "GLOB";
                                break;
                            case 2:
                                this.Get();
                                lk.LikeOperator = "RegExp";
                                break;
                            default:
                                throw new System.Exception("Inadmissible value.");
                        }

                        // The pattern is read at compare2 level.
                        expressionCompare2(out lk.Like);
                        // This test reads Opt23's tag.
                        if (GetWayNode().Data == 1)
                        {
                            this.Get();
                            expressionBitwise(out lk.Escape);
                        }

                        break;
                    case 3:
                        // The between node takes the expression so far as its left side.
                        b = new SQLExpressionBetween(this.SQLContext);
                        b.LExpression = ei;
                        ei = b;
                        if (GetWayNode().Data == 1)
                        {
                            this.Get();
                            b.HaveNot = true;
                        }

                        // The Gets consume 59 before the lower bound and 51 before the upper
                        // bound.
                        this.Get();
                        expressionCompare2(out b.Min);
                        this.Get();
                        expressionCompare2(out b.Max);
                        break;
                    case 4:
                        // not is reset here so that an earlier repetition of this case does not
                        // carry over.
                        not = false;
                        if (GetWayNode().Data == 1)
                        {
                            this.Get();
                            not = true;
                        }

                        // These Gets consume 60 and the 40 that opens the set. The Get after the
                        // switch consumes the closing 41.
                        this.Get();
                        // This Get consumes the 40.
                        this.Get();
                        // This switch reads Alt20's node: 0 builds SQLExpressionInSubQuery, 1
                        // SQLExpressionInSet, 2 SQLiteExpressionInTable.
                        switch ((GetWayNode().Data))
                        {
                            case 0:
                                // Case 0 builds a SQLExpressionInSubQuery holding the subquery.
                                ei = new SQLExpressionInSubQuery(this.SQLContext, ei);
                                this.subSelectStatement(out ((SQLExpressionInSubQuery)ei).SubQuery);
                                break;
                            case 1:
                                // Case 1 builds a SQLExpressionInSet holding the expression list.
                                ei = new SQLExpressionInSet(this.SQLContext, ei);
                                this.expressionsList(out ((SQLExpressionInSet)ei).SetItems);
                                break;
                            case 2:
                                // Case 2 builds a SQLiteExpressionInTable holding the table.
                                ei = new SQLiteExpressionInTable(this.SQLContext, ei);
                                this.dbObject(out ((SQLiteExpressionInTable)ei).Table);
                                break;
                            default:
                                throw new System.Exception("Inadmissible value.");
                        }

                        ((SQLExpressionIn)ei).HaveNot = not;
                        // The Get consumes the closing 41.
                        this.Get();
                        break;
                    case 5:
                        // The Get consumes 61. The node wraps the expression so far.
                        this.Get();
                        ei = new SQLExpressionNotNull(this.SQLContext, ei);
                        break;
                    case 6:
                        // The Get consumes 62. The node wraps the expression so far.
                        this.Get();
                        ei = new SQLExpressionIsNullOp(this.SQLContext, ei);
                        break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                }

            }
        }

        public void expressionCompare2(out SQLExpressionItem ei)
        {
            // This switch reads Alt21's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // Case 0 is the non-strict empty operand, so the chain below starts from null.
                    ei = null;
                    break;
                case 1:
                    expressionBitwise(out ei);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // Chains build to the left: a op b op c gives Binary(Binary(a, op, b), op, c). The
            // same shape comes out of expressionBitwise, expressionAdd and expressionFactor.
            while (GetWayNode().Data == 1)
            {
                SQLOperator op;
                // comparisonOperator2 reads Alt24's tag and takes the operator text.
                comparisonOperator2(out op);
                SQLExpressionItem ei2;
                expressionBitwise(out ei2);
                ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, op, ei2);
            }
        }

        public void comparisonOperator1(out SQLOperator o)
        {
            // This switch reads Alt22's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    this.Get();
                    break;
                case 1:
                    this.Get();
                    break;
                case 2:
                    this.Get();
                    break;
                case 3:
                    this.Get();
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // The switch does no work per case, but it still reads the way node Alt22 recorded.
            // Removing it would leave that node for the next reader. The operator text comes from
            // t.val after whichever Get ran.
            o = new SQLOperator(this.SQLContext, this.t.val);
        }

        public void expressionBitwise(out SQLExpressionItem ei)
        {
            // The first operand is parsed before the loop.
            this.expressionAdd(out ei);
            while (GetWayNode().Data == 1)
            {
                // This switch reads Alt23's tag.
                switch ((GetWayNode().Data))
                {
                    case 0:
                        this.Get();
                        break;
                    case 1:
                        this.Get();
                        break;
                    case 2:
                        this.Get();
                        break;
                    case 3:
                        this.Get();
                        break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                }

                // The operator text must be taken here, before expressionAdd runs its own Gets and
                // t moves on to a later token. The same holds in expressionAdd and
                // expressionFactor.
                SQLOperator op = new SQLOperator(this.SQLContext, this.t.val);
                SQLExpressionItem ei2;
                this.expressionAdd(out ei2);
                // The new node takes the chain so far as its left side.
                ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, op, ei2);
            }

        }

        public void comparisonOperator2(out SQLOperator o)
        {
            // As in comparisonOperator1, this switch exists to read Alt24's way node. Its cases
            // only consume the token.
            switch ((GetWayNode().Data))
            {
                case 0:
                    this.Get();
                    break;
                case 1:
                    this.Get();
                    break;
                case 2:
                    this.Get();
                    break;
                case 3:
                    this.Get();
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // The operator text is taken right after the switch's Get.
            o = new SQLOperator(this.SQLContext, this.t.val);
        }

        public void expressionAdd(out SQLExpressionItem ei)
        {
            // The first operand is parsed before the loop.
            this.expressionFactor(out ei);
            while (GetWayNode().Data == 1)
            {
                // This switch reads Alt25's tag.
                switch ((GetWayNode().Data))
                {
                    case 0:
                        this.Get();
                        break;
                    case 1:
                        this.Get();
                        break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                }

                SQLOperator op = new SQLOperator(this.SQLContext, this.t.val);
                SQLExpressionItem ei2;
                this.expressionFactor(out ei2);
                ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, op, ei2);
            }

        }

        public void expressionFactor(out SQLExpressionItem ei)
        {
            // The first operand is parsed before the loop.
            this.expressionUnary(out ei);
            while (GetWayNode().Data == 1)
            {
                // This switch reads Alt26's tag.
                switch ((GetWayNode().Data))
                {
                    case 0:
                        this.Get();
                        break;
                    case 1:
                        this.Get();
                        break;
                    case 2:
                        this.Get();
                        break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                }

                SQLOperator op = new SQLOperator(this.SQLContext, this.t.val);
                SQLExpressionItem ei2;
                this.expressionUnary(out ei2);
                ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, op, ei2);
            }

        }

        public void expressionUnary(out SQLExpressionItem ei)
        {
            // This switch reads Alt27's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // This switch reads Alt28's tag.
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            this.Get();
                            break;
                        case 1:
                            this.Get();
                            break;
                        case 2:
                            this.Get();
                            break;
                        case 3:
                            this.Get();
                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    // The prefix token's text is captured before the recursive call, for the same
                    // reason. With two prefixes in a row, the outer node gets the first one and
                    // its LExpression holds the second.
                    ei = new SQLExpressionOperatorPrefix(this.SQLContext, this.t.val);
                    expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
                    break;
                case 1:
                    // Case 1 reads Alt29's tag inside expressionTerm.
                    this.expressionTerm(out ei);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void expressionTerm(out SQLExpressionItem ei)
        {
            AstTokenIdentifier on1;
            // This switch reads Alt29's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // The Gets consume 40 and 41, and the inner expression is wrapped in
                    // SQLExpressionBrackets.
                    this.Get();
                    expression(out ei);
                    this.Get();
                    ei = new SQLExpressionBrackets(this.SQLContext, ei);
                    break;
                case 1:
                    // constant reads Alt31's tag.
                    constant(out ei);
                    break;
                case 2:
                    ei = new SQLExpressionColumn(this.SQLContext);
                    // dbColumn fills the column of the new node.
                    dbColumn(out ((SQLExpressionColumn)ei).Column);
                    break;
                case 3:
                    // SQLAggregateFunction reads Alt33's tag.
                    SQLAggregateFunction(out ei);
                    break;
                case 4:
                    ei = new SQLExpressionFunction(this.SQLContext);
                    // SQLfunction fills the function of the new node.
                    this.SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
                    break;
                case 5:
                    ei = new SQLExpressionSelect(this.SQLContext);
                    // Case 5 is the bracketed subquery that Alt29 tells apart from case 0 by its
                    // 33.
                    this.Get();
                    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
                    this.Get();
                    break;
                case 6:
                    // caseFunction parses the whole 77 form.
                    caseFunction(out ei);
                    break;
                case 7:
                    // castFunction parses the whole 135 form.
                    castFunction(out ei);
                    break;
                case 8:
                    // These two Gets consume 73 and 40, and the Get after the subquery consumes
                    // 41.
                    this.Get();
                    this.Get();
                    ei = new SQLExpressionExists(this.SQLContext);
                    this.subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
                    this.Get();
                    break;
                case 9:
                    this.Get();
                    // The Get consumes 74.
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, "?");
                    // This test reads Opt26's node. Only with it does the "?" parameter get a
                    // numeric Name.
                    if (GetWayNode().Data == 1)
                    {
                        this.Get();
                        ((SQLExpressionParameter)ei).Name = new AstTokenNumber(this.SQLContext, this.t.val);
                    }

                    break;
                case 10:
                    // The Get consumes 75.
                    this.Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, ":");
                    // This switch reads Alt30's node: an identifier name or a number after ":".
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            this.identifier(out on1);
                            ((SQLExpressionParameter)ei).Name = on1;
                            break;
                        case 1:
                            this.Get();
                            ((SQLExpressionParameter)ei).Name = new AstTokenNumber(this.SQLContext, this.t.val);
                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    break;
                case 11:
                    // The Get consumes 76.
                    this.Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, "$");
                    this.identifier(out on1);
                    ((SQLExpressionParameter)ei).Name = on1;
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void constant(out SQLExpressionItem ei)
        {
            // Alt31's index maps as follows: 0, 1 and 4 store the token as a number, 2 (token 54)
            // stores the keyword "Null" rather than the token text, 3 goes through stringLiteral,
            // and 5 stores the token as a string.
            ei = new SQLExpressionConstant(this.SQLContext);
            AstTokenString s;
            // This switch reads Alt31's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // The Get consumes 1.
                    this.Get();
                    ((SQLExpressionConstant)ei).AddNumber(this.t.val, false, Indent.Row);
                    break;
                case 1:
                    this.Get();
                    ((SQLExpressionConstant)ei).AddNumber(this.t.val, false, Indent.Row);
                    break;
                case 2:
                    this.Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
                    break;
                case 3:
                    this.stringLiteral(out s);
                    ((SQLExpressionConstant)ei).Add(s);
                    break;
                case 4:
                    this.Get();
                    ((SQLExpressionConstant)ei).AddNumber(this.t.val, false, Indent.Row);
                    break;
                case 5:
                    this.Get();
                    ((SQLExpressionConstant)ei).AddString(this.t.val, false, Indent.Row);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void dbColumn(out SQLObjectColumn c)
        {
            // The column is created empty, and identifiers are inserted at position 0.
            c = new SQLObjectColumn(this.SQLContext);
            AstTokenIdentifier id;
            // A column takes up to two qualifiers: Opt27, with Opt28 nested inside it. Each part
            // is inserted at position 0, so s 136 t 136 c ends as [c, t, s]. The two nested tests
            // read Opt27's node first and Opt28's second.
            if (GetWayNode().Data == 1)
            {
                if (GetWayNode().Data == 1)
                {
                    this.identifier(out id);
                    c.Insert(0, id);
                    // The Get consumes the 136 after the second qualifier.
                    this.Get();
                }

                this.identifier(out id);
                c.Insert(0, id);
                // The Get consumes the 136 after the first qualifier.
                this.Get();
            }

            // This switch reads Alt32's node. Cases 1 to 3 store fixed keyword text in place of
            // the token.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // Case 0 inserts the column name.
                    this.identifier(out id);
                    c.Insert(0, id);
                    break;
                case 1:
                    this.Get();
                    c.InsertKeyword(0, "RowId", false, Indent.Row);
                    break;
                case 2:
                    this.Get();
                    c.InsertKeyword(0, "OId", false, Indent.Row);
                    break;
                case 3:
                    this.Get();
                    c.InsertKeyword(0, "_RowId_", false, Indent.Row);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void SQLAggregateFunction(out SQLExpressionItem ei)
        {
            SQLExpressionAggregate SQLiteWayCalc;
            SQLQualifiedName f;
            // This switch reads Alt33's node. Case 0 is a name from 13, 15, 14 or 16 with a
            // required argument. Case 1 is 17 with either 36 or an expression.
            switch ((GetWayNode().Data))
            {
                case 0:
                    // This switch reads Alt34's tag.
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            this.Get();
                            break;
                        case 1:
                            this.Get();
                            break;
                        case 2:
                            this.Get();
                            break;
                        case 3:
                            this.Get();
                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    SQLiteWayCalc = new SQLExpressionAggregate(this.SQLContext);
                    ei = SQLiteWayCalc;
                    SQLiteWayCalc.FuncName = new SQLQualifiedName(this.SQLContext);
                    // The name is taken from t.val before the Get that consumes 40.
                    SQLiteWayCalc.FuncName.AddIdentifier(this.t.val, false, Indent.Row);
                    // The Get consumes 40.
                    this.Get();
                    expression(out SQLiteWayCalc.Param);
                    // The Get consumes 41.
                    this.Get();
                    break;
                case 1:
                    // The Get consumes 17.
                    this.Get();
                    f = new SQLQualifiedName(this.SQLContext);
                    // The name is taken from t.val before the Get that consumes 40.
                    f.AddIdentifier(this.t.val, false, Indent.Row);
                    // The Get consumes 40.
                    this.Get();
                    // This switch reads Alt35's tag.
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            // The 36 form leaves Param as the new SQLExpressionAggregate left it.
                            this.Get();
                            SQLiteWayCalc = new SQLExpressionAggregate(this.SQLContext);
                            ei = SQLiteWayCalc;
                            SQLiteWayCalc.FuncName = f;
                            break;
                        case 1:
                            SQLiteWayCalc = new SQLExpressionAggregate(this.SQLContext);
                            ei = SQLiteWayCalc;
                            SQLiteWayCalc.FuncName = f;
                            expression(out SQLiteWayCalc.Param);
                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    // The Get consumes 41.
                    this.Get();
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        public void SQLfunction(out SQLFunction func)
        {
            func = new SQLFunction(this.SQLContext);
            // The Gets around functionParametersList consume 40 and 41.
            this.dbObject(out func.FunctionName);
            // The Get consumes 40.
            this.Get();
            functionParametersList(out func.FunctionParameters);
            // The Get consumes 41.
            this.Get();
        }

        public void caseFunction(out SQLExpressionItem ei)
        {
            // The Get below consumes 77 and the final Get consumes 81. Case 0 stores the leading
            // operand in Value and reads each test with expression. Case 1 has no operand and
            // reads each test with expressionLogical.
            SQLExpressionCaseFunction SQLiteWayCalc = new SQLExpressionCaseFunction(this.SQLContext);
            ei = SQLiteWayCalc;
            // The Get consumes 77.
            this.Get();
            SQLCaseFunctionItem cfi;
            // This switch reads Alt36's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    expression(out SQLiteWayCalc.Value);
                    cfi = new SQLCaseFunctionItem(this.SQLContext);
                    SQLiteWayCalc.Add(cfi);
                    // The Get consumes 78.
                    this.Get();
                    expression(out cfi.Test);
                    // The Get consumes 79.
                    this.Get();
                    expression(out cfi.Result);
                    // Each further pair is read while Iter15 recorded 1.
                    while (GetWayNode().Data == 1)
                    {
                        cfi = new SQLCaseFunctionItem(this.SQLContext);
                        SQLiteWayCalc.Add(cfi);
                        this.Get();
                        expression(out cfi.Test);
                        this.Get();
                        expression(out cfi.Result);
                    }

                    break;
                case 1:
                    cfi = new SQLCaseFunctionItem(this.SQLContext);
                    SQLiteWayCalc.Add(cfi);
                    // The Get consumes 78.
                    this.Get();
                    expressionLogical(out cfi.Test);
                    this.Get();
                    expression(out cfi.Result);
                    // Each further pair is read while Iter16 recorded 1.
                    while (GetWayNode().Data == 1)
                    {
                        cfi = new SQLCaseFunctionItem(this.SQLContext);
                        SQLiteWayCalc.Add(cfi);
                        this.Get();
                        expressionLogical(out cfi.Test);
                        this.Get();
                        expression(out cfi.Result);
                    }

                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

            // This test reads Opt29's node: 80 followed by the else expression.
            if (GetWayNode().Data == 1)
            {
                // The Get consumes 80.
                this.Get();
                expression(out SQLiteWayCalc.ElseExpression);
            }

            // The Get consumes 81.
            this.Get();
        }

        public void castFunction(out SQLExpressionItem ei)
        {
            SQLExpressionCast SQLiteWayCalc = new SQLExpressionCast(this.SQLContext);
            ei = SQLiteWayCalc;
            // The Gets in castFunction consume 135 and 40 here, 38 before the type, and 41 at the
            // end.
            this.Get();
            this.Get();
            // The expression fills LExpression.
            expression(out SQLiteWayCalc.LExpression);
            this.Get();
            // SQLType reads Alt37's tag.
            this.SQLType(out SQLiteWayCalc.CastToType);
            this.Get();
        }

        public void SQLTypeUser(out SQLType t)
        {
            t = new SQLTypeUser(this.SQLContext);
            // qualifiedName fills TypeName.
            qualifiedName(out ((SQLTypeUser)t).TypeName);
        }

        public void qualifiedName(out SQLQualifiedName qn)
        {
            qn = new SQLQualifiedName(this.SQLContext);
            AstTokenIdentifier id;
            // Every qualifier needs its 136, which the Get consumes. The last identifier has none.
            // Inserts at position 0 reverse the order, so a 136 b gives [b, a].
            while (GetWayNode().Data == 1)
            {
                // identifier reads the qualifier.
                this.identifier(out id);
                // The Get consumes 136.
                this.Get();
                qn.Insert(0, id);
            }

            // The last name is always read.
            this.identifier(out id);
            qn.Insert(0, id);
        }

        public void SQLType(out SQLType st)
        {
            // Up to three switches run here in a row: Alt37's node, then Alt38's node, then the
            // node of the family chosen. They read in the order SQLTypeWayCalc records.
            switch ((GetWayNode().Data))
            {
                // Case 0 is a user type.
                case 0:
                    this.SQLTypeUser(out st);
                    break;
                case 1:
                    // Case 1 builds a standard type with a token list.
                    SQLTypeStandard s = new SQLTypeStandard(this.SQLContext);
                    AstNodeWithList ts = new AstNodeWithList(this.SQLContext);
                    s.Tokens = ts;
                    st = s;
                    // This switch reads Alt38's tag.
                    switch ((GetWayNode().Data))
                    {
                        case 0:
                            // This switch reads Alt39's tag.
                            switch ((GetWayNode().Data))
                            {
                                case 0:
                                    // Each case consumes one token and adds fixed keyword text,
                                    // not the token's text.
                                    this.Get();
                                    ts.AddKeyword("BigInt");
                                    break;
                                case 1:
                                    this.Get();
                                    ts.AddKeyword("Int8");
                                    break;
                                case 2:
                                    this.Get();
                                    ts.AddKeyword("BigSerial");
                                    break;
                                case 3:
                                    this.Get();
                                    ts.AddKeyword("Serial8");
                                    break;
                                case 4:
                                    this.Get();
                                    ts.AddKeyword("Int");
                                    break;
                                case 5:
                                    this.Get();
                                    ts.AddKeyword("Int4");
                                    break;
                                case 6:
                                    this.Get();
                                    ts.AddKeyword("Integer");
                                    break;
                                case 7:
                                    this.Get();
                                    ts.AddKeyword("Bool");
                                    break;
                                case 8:
                                    this.Get();
                                    ts.AddKeyword("Boolean");
                                    break;
                                case 9:
                                    this.Get();
                                    ts.AddKeyword("Box");
                                    break;
                                case 10:
                                    this.Get();
                                    ts.AddKeyword("ByteA");
                                    break;
                                case 11:
                                    this.Get();
                                    ts.AddKeyword("cidr");
                                    break;
                                case 12:
                                    this.Get();
                                    ts.AddKeyword("Circle");
                                    break;
                                case 13:
                                    this.Get();
                                    ts.AddKeyword("Date");
                                    break;
                                case 14:
                                    this.Get();
                                    // Alternative 14 of Alt39 is two tokens (96, 97), so two Gets
                                    // and two keywords.
                                    this.Get();
                                    ts.AddKeyword("Double");
                                    ts.AddKeyword("Precision", true);
                                    break;
                                case 15:
                                    this.Get();
                                    ts.AddKeyword("Float8");
                                    break;
                                case 16:
                                    this.Get();
                                    ts.AddKeyword("INet");
                                    break;
                                case 17:
                                    this.Get();
                                    ts.AddKeyword("Line");
                                    break;
                                case 18:
                                    this.Get();
                                    ts.AddKeyword("LSeg");
                                    break;
                                case 19:
                                    this.Get();
                                    ts.AddKeyword("MACAddr");
                                    break;
                                case 20:
                                    this.Get();
                                    ts.AddKeyword("Money");
                                    break;
                                case 21:
                                    this.Get();
                                    ts.AddKeyword("Path");
                                    break;
                                case 22:
                                    this.Get();
                                    ts.AddKeyword("Point");
                                    break;
                                case 23:
                                    this.Get();
                                    ts.AddKeyword("Polygon");
                                    break;
                                case 24:
                                    this.Get();
                                    ts.AddKeyword("Real");
                                    break;
                                case 25:
                                    this.Get();
                                    ts.AddKeyword("Float4");
                                    break;
                                case 26:
                                    this.Get();
                                    ts.AddKeyword("SmallInt");
                                    break;
                                case 27:
                                    this.Get();
                                    ts.AddKeyword("Int2");
                                    break;
                                case 28:
                                    this.Get();
                                    ts.AddKeyword("Serial");
                                    break;
                                case 29:
                                    this.Get();
                                    ts.AddKeyword("Serial4");
                                    break;
                                case 30:
                                    this.Get();
                                    ts.AddKeyword("Text");
                                    break;
                                case 31:
                                    this.Get();
                                    ts.AddKeyword("Time");
                                    break;
                                case 32:
                                    this.Get();
                                    ts.AddKeyword("TimeTZ");
                                    break;
                                case 33:
                                    this.Get();
                                    ts.AddKeyword("TimeStamp");
                                    break;
                                case 34:
                                    this.Get();
                                    ts.AddKeyword("TimeStampTZ");
                                    break;
                                default:
                                    throw new System.Exception("Inadmissible value.");
                            }

                            break;
                        case 1:
                            // This switch reads Alt40's tag.
                            switch ((GetWayNode().Data))
                            {
                                case 0:
                                    // Case 0 of Alt40 consumes nothing, so this branch can produce
                                    // an empty Tokens list unless a size follows.
                                    break;
                                case 1:
                                    this.Get();
                                    ts.AddKeyword("Bit");
                                    // This test reads Opt30's tag.
                                    if (GetWayNode().Data == 1)
                                    {
                                        this.Get();
                                        ts.AddKeyword("Varying", true);
                                    }

                                    break;
                                case 2:
                                    this.Get();
                                    ts.AddKeyword("VarBit");
                                    break;
                                case 3:
                                    // This switch reads Alt41's tag.
                                    switch ((GetWayNode().Data))
                                    {
                                        case 0:
                                            this.Get();
                                            ts.AddKeyword("Char");
                                            break;
                                        case 1:
                                            this.Get();
                                            ts.AddKeyword("Character");
                                            break;
                                        default:
                                            throw new System.Exception("Inadmissible value.");
                                    }

                                    // This test reads Opt31's tag.
                                    if (GetWayNode().Data == 1)
                                    {
                                        this.Get();
                                        ts.AddKeyword("Varying", true);
                                    }

                                    break;
                                case 4:
                                    this.Get();
                                    ts.AddKeyword("VarChar");
                                    break;
                                case 5:
                                    // Case 5 consumes 124 and 125 with two Gets.
                                    this.Get();
                                    ts.AddKeyword("Interval");
                                    this.Get();
                                    ts.AddKeyword("Float");
                                    break;
                                case 6:
                                    this.Get();
                                    ts.AddKeyword("NChar");
                                    break;
                                case 7:
                                    this.Get();
                                    ts.AddKeyword("NVarChar");
                                    break;
                                case 8:
                                    this.Get();
                                    ts.AddKeyword("VarChar");
                                    break;
                                case 9:
                                    this.Get();
                                    ts.AddKeyword("Binary");
                                    break;
                                case 10:
                                    this.Get();
                                    ts.AddKeyword("VarBinary");
                                    break;
                                case 11:
                                    // Case 11 consumes 128 and 119 with two Gets.
                                    this.Get();
                                    this.Get();
                                    ts.AddKeyword("Binary");
                                    ts.AddKeyword("Varying", true);
                                    break;
                                default:
                                    throw new System.Exception("Inadmissible value.");
                            }

                            // This test reads Opt32's node. The Gets consume 40, then 1, whose
                            // text is stored, and the last Get consumes 41. AddNumber must run
                            // before that last Get, or t.val would be the closing token.
                            if (GetWayNode().Data == 1)
                            {
                                this.Get();
                                this.Get();
                                ts.AddSymbol("(");
                                ts.AddNumber(this.t.val);
                                ts.AddSymbol(")");
                                this.Get();
                            }

                            break;
                        case 2:
                            // This switch reads Alt42's tag.
                            switch ((GetWayNode().Data))
                            {
                                case 0:
                                    this.Get();
                                    ts.AddKeyword("Decimal");
                                    break;
                                case 1:
                                    this.Get();
                                    ts.AddKeyword("Numeric");
                                    break;
                                default:
                                    throw new System.Exception("Inadmissible value.");
                            }

                            // This test reads Opt33's node. For (10,2), ts receives "(", "10",
                            // ",", "2", ")". The inner test reads Opt34's node for the second
                            // number.
                            if (GetWayNode().Data == 1)
                            {
                                this.Get();
                                this.Get();
                                ts.AddSymbol("(");
                                ts.AddNumber(this.t.val);
                                if (GetWayNode().Data == 1)
                                {
                                    this.Get();
                                    this.Get();
                                    ts.AddSymbol(",");
                                    ts.AddNumber(this.t.val);
                                }

                                ts.AddSymbol(")");
                                this.Get();
                            }

                            break;
                        case 3:
                            // This switch reads Alt43's tag.
                            switch ((GetWayNode().Data))
                            {
                                case 0:
                                    this.Get();
                                    ts.AddKeyword("Time");
                                    break;
                                case 1:
                                    this.Get();
                                    ts.AddKeyword("TimeStamp");
                                    break;
                                default:
                                    throw new System.Exception("Inadmissible value.");
                            }

                            // This test reads Opt35's tag.
                            if (GetWayNode().Data == 1)
                            {
                                this.Get();
                                this.Get();
                                ts.AddSymbol("(");
                                ts.AddNumber(this.t.val);
                                ts.AddSymbol(")");
                                this.Get();
                            }

                            // This test reads Opt36's node. The switch reads Alt44's node, and the
                            // two Gets then consume the 114 and 134 that Opt36 expects.
                            if (GetWayNode().Data == 1)
                            {
                                switch ((GetWayNode().Data))
                                {
                                    case 0:
                                        this.Get();
                                        ts.AddKeyword("With", true);
                                        break;
                                    case 1:
                                        this.Get();
                                        ts.AddKeyword("Without", true);
                                        break;
                                    default:
                                        throw new System.Exception("Inadmissible value.");
                                }

                                this.Get();
                                this.Get();
                                ts.AddKeyword("Time", true);
                                ts.AddKeyword("Zone", true);
                            }

                            break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                    }

                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        /// <summary>
        /// keywordAsIdentifier reads Alt45's way node and consumes one of 13 to 17. Callers build
        /// the identifier from t.val afterwards.
        /// </summary>
        public void keywordAsIdentifier()
        {
            // This switch reads Alt45's tag.
            switch ((GetWayNode().Data))
            {
                case 0:
                    this.Get();
                    break;
                case 1:
                    this.Get();
                    break;
                case 2:
                    this.Get();
                    break;
                case 3:
                    this.Get();
                    break;
                case 4:
                    this.Get();
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
            }

        }

        /// <summary>
        /// The Get consumes the 7 token, and its text is kept as the string token's value.
        /// </summary>
        public void stringLiteral(out AstTokenString sl)
        {
            this.Get();
            // The string token keeps t.val as its text.
            sl = new AstTokenString(this.SQLContext, this.t.val);
        }

        /// <summary>
        /// Each ParseX override replays the way list that the ParseXWayCalc override with the same
        /// name fills. The pair must be used together, because a list from another entry point
        /// would hold nodes in a different order.
        /// </summary>
        public override void ParseSelectWayCalc(WayPointList ways)
        {
            // selectStatementWayCalc fills ways for ParseSelect.
            selectStatementWayCalc(ways);
        }

        public override SQLSelectStatement ParseSelect()
        {
            SQLSelectStatement SQLiteWayCalc;
            // ParseSelect replays the same list.
            selectStatement(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }

        public override void ParseObjectNameWayCalc(WayPointList ways)
        {
            // dbObjectWayCalc fills ways for ParseObjectName.
            dbObjectWayCalc(ways);
        }

        public override SQLDatabaseObject ParseObjectName()
        {
            SQLDatabaseObject SQLiteWayCalc;
            // ParseObjectName replays that list.
            dbObject(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }

        public override void ParseExpressionWayCalc(WayPointList ways)
        {
            // expressionWayCalc fills ways for ParseExpression.
            expressionWayCalc(ways);
        }

        public override SQLExpressionItem ParseExpression()
        {
            SQLExpressionItem SQLiteWayCalc;
            // ParseExpression replays that list.
            expression(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }

        public override void ParseSelectItemWayCalc(WayPointList ways)
        {
            // selectItemWayCalc fills ways for ParseSelectItem.
            selectItemWayCalc(ways);
        }

        public override SQLSelectItem ParseSelectItem()
        {
            SQLSelectItem SQLiteWayCalc;
            // ParseSelectItem replays that list.
            selectItem(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }

        /// <summary>
        /// In this class a logical expression is parsed exactly like expression, since
        /// expressionLogical forwards to it.
        /// </summary>
        public override void ParseLogicalExpressionWayCalc(WayPointList ways)
        {
            expressionLogicalWayCalc(ways);
        }

        public override SQLExpressionItem ParseLogicalExpression()
        {
            SQLExpressionItem SQLiteWayCalc;
            // ParseLogicalExpression replays that list.
            expressionLogical(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }

        /// <summary>
        /// The from-source pair works on subTableSource only. Joins that follow the first source
        /// are not part of it.
        /// </summary>
        public override void ParseFromSourceWayCalc(WayPointList ways)
        {
            subTableSourceWayCalc(ways);
        }

        public override SQLFromSource ParseFromSource()
        {
            SQLFromSource SQLiteWayCalc;
            // ParseFromSource replays that list.
            subTableSource(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }

        public override void ParseIdentifierWayCalc(WayPointList ways)
        {
            // identifierWayCalc fills ways for ParseIdentifier.
            identifierWayCalc(ways);
        }

        public override AstTokenIdentifier ParseIdentifier()
        {
            AstTokenIdentifier SQLiteWayCalc;
            // ParseIdentifier replays that list.
            identifier(out SQLiteWayCalc);
            return SQLiteWayCalc;
        }
    }
}
