/*
 * Traces every way a set of parse positions can continue through a group of grammar rules, without
 * building a tree. Each method takes a WayPointList of current way points, tags them with the
 * chosen branch index through AddWayNode, consumes tokens with Expect, and leaves in that same
 * list the way points that got through its rule. Alt methods restart each branch from a saved copy
 * of the input and combine the results, so every branch whose lookahead fits is followed, not just
 * the first. Opt and Iter methods keep a copy for the skip or exit path and merge it back at the
 * end, and IsIDS(0) gates several branches. Working lists are taken from Helpers.WayPointListCache
 * and handed back in finally blocks, so each Get is paired with a Put even when a nested call
 * throws.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class InformixParser : BaseParser
    {
        /// <summary>
        /// Chooses between token 70 (branch 0) and token 69 (branch 1), each consumed on its own;
        /// ends comes back holding only what the matching branches collected in orEnds, so an input
        /// whose lookahead fits neither branch returns with no way points.
        /// </summary>
        protected void Alt33(WayPointList ends)
        {
            // An empty input means no way point reaches this rule, so nothing is traced and no
            // pooled list is taken; the later methods return early the same way.
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                // The incoming way points are parked in entryEnds so that every branch below
                // starts from the same positions, not from wherever the previous branch stopped.
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    // Each branch first resets ends from entryEnds; without this reset the second
                    // branch would continue from positions already moved past token 70.
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 70))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 70);
                        // This branch's survivors are gathered in orEnds, which acts as the union
                        // of all branches; ends itself is only scratch space until the final move.
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 69))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 69);
                        orEnds.AddFrom(ends);
                    }
                    // The union of all branches becomes the result; the entry set is no longer
                    // needed once every branch has been tried.
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    // The inner list goes back to the pool before the outer one, and both returns
                    // sit in finally blocks, so a throw inside Expect or a nested rule still
                    // returns both lists.
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Zero or more rounds of Alt34. The exit path is recorded first by tagging a copy of the
        /// input with node 0; each round that sees 73, 76 or 74 tags node 1, runs Alt34, and adds
        /// its survivors to iterList again with node 0, so a way point may leave after any round.
        /// </summary>
        protected void Iter13(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList iterList = Helpers.WayPointListCache.Get();
            try
            {
                // Because iterList starts as a copy of the input, zero rounds are allowed: if the
                // next token is none of 73, 76 or 74, only the copy tagged 0 survives into ends.
                iterList.CopyFrom(ends);
                AddWayNode(iterList, 0);
                do
                {
                    // The loop's only exit is ends becoming empty, so each round relies on
                    // CheckLAToken and Alt34 to remove way points that cannot start another round.
                    if (CheckLAToken(ends, 73, 76, 74))
                    {
                        AddWayNode(ends, 1);
                        Alt34(ends);
                        ListAddWithWayNode(iterList, ends, 0);
                    }
                }
                while (ends.Count != 0);
                // The collected exits from every round, including the zero-round path, replace
                // whatever is left in ends.
                ends.MoveFrom(iterList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(iterList);
            }
        }

        /// <summary>
        /// Three branches: 73 followed by an SQL type (0), 74 followed by Alt35 (1), or 76 followed
        /// by the fixed run 1, 23, 1, 77 (2). The gates match the three tokens Iter13 checks before
        /// each round.
        /// </summary>
        protected void Alt34(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 73))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 73);
                        // The type rule continues from the positions just after token 73, so its
                        // result is this branch's contribution.
                        SQLTypeWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 74))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 74);
                        Alt35(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 76))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 76);
                        // The tail of this branch is five plain Expect calls with no branching;
                        // all of 76, 1, 23, 1, 77 must follow in that order for this branch to add
                        // anything to orEnds.
                        Expect(ends, 1);
                        Expect(ends, 23);
                        Expect(ends, 1);
                        Expect(ends, 77);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Three branches: an identifier (0), token 75 only when IsIDS(0) is true (1), or token 42
        /// (2).
        /// </summary>
        protected void Alt35(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    // These thirteen tokens are the same gate used before identifierWayCalc in
                    // Alt37, Alt38 and the user-type branch of Alt39.
                    if (CheckLAToken(ends, 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);

                    // When IsIDS(0) is false this branch adds nothing, so token 75 gives no way
                    // through this rule, although Alt37 accepts 75 with no such check.
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 75))
                        {
                            AddWayNode(ends, 1);
                            Expect(ends, 75);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 42))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 42);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Twelve branches, indices 0 to 11, many of which share lookahead tokens: 8 and 9 both
        /// start with 30, 3 and 4 both accept 82 under IsIDS(0), and the identifier tokens appear
        /// in branches 1, 5, 6 and 7. Since every branch restarts from entryEnds, all fitting
        /// branches are followed and their survivors are merged; with next token 30, both the
        /// subquery and the bracketed expression paths end up in ends.
        /// </summary>
        protected void Alt36(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 128))
                    {
                        AddWayNode(ends, 0);
                        // Branch 0 is gated on token 128 alone and hands the whole construct to
                        // castExpressionWayCalc.
                        castExpressionWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // This gate is Alt37's two gates combined: the thirteen identifier tokens plus
                    // 75.
                    if (CheckLAToken(ends, 11, 75, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5))
                    {
                        AddWayNode(ends, 1);
                        Alt37(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 84))
                    {
                        AddWayNode(ends, 2);
                        caseFunctionWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // The && means CheckLAToken is not evaluated at all when IsIDS(0) is false;
                    // the gate tokens 80 to 83 are the ones Alt47 chooses between.
                    if (IsIDS(0) && CheckLAToken(ends, 80, 83, 82, 81))
                    {
                        AddWayNode(ends, 3);
                        constructorExpressionWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // Same IsIDS(0) gate as branch 3 but only for 82, so with IsIDS(0) true and
                    // next token 82 both the constructor and the collection subquery paths are
                    // traced.
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 82))
                        {
                            AddWayNode(ends, 4);
                            collectionSubqueryWayCalc(ends);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    // The constant gate also contains most identifier tokens (for example 11, 12
                    // and 59), so such a token can lead through both this branch and branches 1, 6
                    // or 7.
                    if (CheckLAToken(ends, 136, 129, 5, 13, 12, 61, 14, 126, 16, 132, 1, 58, 15, 4, 2, 131, 134, 59, 125, 137, 135, 10, 133, 9, 7, 11))
                    {
                        AddWayNode(ends, 5);
                        constantWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // The two checks together leave only 59, 129, 58, 74, 4 and 5: a next token of
                    // 11, for example, is in the second set but is rejected by the first, so it
                    // cannot reach SQLfunctionWayCalc through this branch.
                    if (CheckLANotToken(ends, 9, 10, 11, 12, 13, 14, 15, 16) && CheckLAToken(ends, 11, 59, 12, 129, 58, 74, 16, 9, 4, 14, 10, 13, 15, 5))
                    {
                        AddWayNode(ends, 6);
                        SQLfunctionWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // This gate is exactly 9 to 16, the tokens branch 6 excludes, so for those
                    // tokens the aggregate path is traced and the plain function path is not.
                    if (CheckLAToken(ends, 11, 12, 15, 16, 9, 13, 14, 10))
                    {
                        AddWayNode(ends, 7);
                        SQLAggregateFunctionWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 30))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 30);
                        // Between the 30 and 31 this branch expects a sub-select, while branch 9
                        // expects a general expression after the same opening token; both are
                        // tried.
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 31);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 30))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 30);
                        expressionWayCalc(ends);
                        Expect(ends, 31);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 78))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 78);
                        // After 78 the rest is optional: Opt29 returns both the path that consumes
                        // token 1 and the one that skips it.
                        Opt29(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 79))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 79);
                        // After 79 either an identifier or token 1 must follow, as chosen in
                        // Alt38.
                        Alt38(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Two branches: an identifier (0) or token 75 (1). Unlike Alt35, the 75 branch has no
        /// IsIDS(0) gate, so Alt36 can always reach it.
        /// </summary>
        protected void Alt37(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 75))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 75);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Optional token 1. A copy of the input tagged 0 keeps the skip path no matter what comes
        /// next; when the next token is 1 the main list is tagged 1 and the token consumed. With
        /// next token 1, both the consumed and the skipped way point are returned.
        /// </summary>
        protected void Opt29(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                AddWayNode(optList, 0);
                if (CheckLAToken(ends, 1))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 1);
                }
                // AddFrom merges rather than replaces, so ends ends up with the taken path and the
                // skip path together.
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Two branches after token 79 in Alt36: an identifier (0) or token 1 (1).
        /// </summary>
        protected void Alt38(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// A type is either a user type (0), only when IsIDS(0) holds and an identifier token
        /// follows, or a built-in type handled by Alt40 (1).
        /// </summary>
        protected void Alt39(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (IsIDS(0) && CheckLAToken(ends, 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5))
                    {
                        AddWayNode(ends, 0);
                        SQLTypeUserWayCalc(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // These 33 tokens are exactly the union of Alt40's branch gates: 96 to 116,
                    // 118, 119, 121 to 126 and 80 to 83. The IsIDS(0) check is not applied here,
                    // so Alt40 itself filters the branches that need it.
                    if (CheckLAToken(ends, 108, 105, 96, 110, 100, 99, 111, 112, 97, 116, 119, 80, 122, 118, 82, 104, 123, 107, 114, 124, 125, 109, 98, 106, 101, 121, 103, 81, 102, 126, 113, 115, 83))
                    {
                        AddWayNode(ends, 1);
                        Alt40(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Six kinds of built-in type, indices 0 to 5: single-word names from Alt41; Alt42 names
        /// with an optional Opt30 suffix; Alt43 names with an optional Opt31 suffix; a 125 or 126
        /// form with two qualifiers; and, only under IsIDS(0), a bracketed field list after 80 or
        /// an 81/82/83 keyword wrapping one type.
        /// </summary>
        protected void Alt40(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 96, 107, 106, 100, 99, 98, 97, 102, 101, 104, 108, 105, 103))
                    {
                        AddWayNode(ends, 0);
                        Alt41(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // Token 110 is in this gate and in branch 2's gate. Both are traced: Alt42
                    // consumes 110 alone, while Alt43 needs 110 followed by 120.
                    if (CheckLAToken(ends, 111, 113, 109, 112, 110, 114, 115, 116))
                    {
                        AddWayNode(ends, 1);
                        Alt42(ends);
                        Opt30(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 119, 110, 124, 121, 118, 122, 123))
                    {
                        AddWayNode(ends, 2);
                        Alt43(ends);
                        Opt31(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // Steps in order: Alt44 takes 125 or 126, a qualifier, optional Opt33, then
                    // 127 and a second qualifier with optional Opt34. Opt33 records its skip path
                    // only when the next token is 127, which is what Expect needs here.
                    if (CheckLAToken(ends, 125, 126))
                    {
                        AddWayNode(ends, 3);
                        Alt44(ends);
                        SQLDateTimeQualifierWayCalc(ends);
                        Opt33(ends);
                        Expect(ends, 127);
                        SQLDateTimeQualifierWayCalc(ends);
                        Opt34(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // Branch 4 needs IsIDS(0) and token 80, then 30, at least one identifier and
                    // type pair, any further pairs from Iter14, and 31.
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 80))
                        {
                            AddWayNode(ends, 4);
                            Expect(ends, 80);
                            Expect(ends, 30);
                            identifierWayCalc(ends);
                            SQLTypeWayCalc(ends);
                            // Iter14 adds zero or more pairs introduced by token 23; its exit path
                            // is tagged only when the next token is 31, matching the Expect that
                            // follows.
                            Iter14(ends);
                            Expect(ends, 31);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    // IsIDS(0) is checked first so the lookahead test is skipped when it is false;
                    // Alt45 then records which of 81, 82 or 83 was seen before the bracketed type.
                    if (IsIDS(0) && CheckLAToken(ends, 83, 82, 81))
                    {
                        AddWayNode(ends, 5);
                        Alt45(ends);
                        Expect(ends, 30);
                        SQLTypeWayCalc(ends);
                        Expect(ends, 31);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Thirteen single-token branches: tokens 96 to 108 map in order to indices 0 to 12, so
        /// token 100 is branch 4. Tokens 105 to 108 (indices 9 to 12) count only when IsIDS(0) is
        /// true.
        /// </summary>
        protected void Alt41(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 96))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 96);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 97))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 97);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 98))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 98);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 99))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 99);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 100))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 100);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 101))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 101);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 102))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 102);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 103))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 103);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 104))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 104);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    // From here on each branch sits inside an IsIDS(0) check; when it is false,
                    // tokens 105 to 108 pass Alt40's gate but produce nothing here.
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 105))
                        {
                            AddWayNode(ends, 9);
                            Expect(ends, 105);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 106))
                        {
                            AddWayNode(ends, 10);
                            Expect(ends, 106);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 107))
                        {
                            AddWayNode(ends, 11);
                            Expect(ends, 107);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 108))
                        {
                            AddWayNode(ends, 12);
                            Expect(ends, 108);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Eight branches, tokens 109 to 116 mapped in order to indices 0 to 7. Token 112 (index 3)
        /// needs IsIDS(0), and 116 (index 7) must be followed by 117.
        /// </summary>
        protected void Alt42(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 109))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 109);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 110))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 110);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 111))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 111);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (IsIDS(0))
                    {
                        if (CheckLAToken(ends, 112))
                        {
                            AddWayNode(ends, 3);
                            Expect(ends, 112);
                            orEnds.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 113))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 113);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 114))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 114);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 115))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 115);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 116))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 116);
                        Expect(ends, 117);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Optional suffix 30, 1, 31 after an Alt42 name; the skip path is tagged 0 whatever
        /// follows, and the taken path is tagged 1.
        /// </summary>
        protected void Opt30(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                AddWayNode(optList, 0);
                if (CheckLAToken(ends, 30))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                    Expect(ends, 1);
                    Expect(ends, 31);
                }
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Seven branches in index order: 118, 119, 110 followed by 120, 121, 122, 123, 124. Only
        /// the 110 branch takes two tokens, which keeps it apart from the lone 110 in Alt42.
        /// </summary>
        protected void Alt43(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 118))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 118);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 119))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 119);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 110))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 110);
                        Expect(ends, 120);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 121))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 121);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 122))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 122);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 123))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 123);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 124))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 124);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Optional suffix after an Alt43 name: 30, then 1, then an optional Opt32 part, then 31.
        /// The skip path tagged 0 is kept unconditionally.
        /// </summary>
        protected void Opt31(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                AddWayNode(optList, 0);
                if (CheckLAToken(ends, 30))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                    Expect(ends, 1);
                    Opt32(ends);
                    Expect(ends, 31);
                }
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Optional 23 then 1 inside Opt31's brackets.
        /// </summary>
        protected void Opt32(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                // The skip path is tagged only when the next token is 31, the token Opt31 expects
                // next, unlike Opt30 and Opt31, which tag it every time.
                if (CheckLAToken(optList, 31))
                {
                    AddWayNode(optList, 0);
                }
                if (CheckLAToken(ends, 23))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 23);
                    Expect(ends, 1);
                }
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Two branches: 125 (0) or 126 (1), the same two tokens that gate branch 3 of Alt40.
        /// </summary>
        protected void Alt44(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 125))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 125);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 126))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Optional 30, 1, 31 between the first qualifier and 127 in Alt40.
        /// </summary>
        protected void Opt33(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                // The skip path is tagged only when the next token is 127, the token Alt40 expects
                // right after this rule.
                if (CheckLAToken(optList, 127))
                {
                    AddWayNode(optList, 0);
                }
                if (CheckLAToken(ends, 30))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                    Expect(ends, 1);
                    Expect(ends, 31);
                }
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Optional 30, 1, 31 after the second qualifier, the last step of Alt40's branch 3. As the
        /// rule is last, the skip path is tagged 0 with no lookahead check.
        /// </summary>
        protected void Opt34(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                AddWayNode(optList, 0);
                if (CheckLAToken(ends, 30))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                    Expect(ends, 1);
                    Expect(ends, 31);
                }
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Zero or more rounds of 23, identifier, type inside Alt40's bracketed field list.
        /// </summary>
        protected void Iter14(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList iterList = Helpers.WayPointListCache.Get();
            try
            {
                iterList.CopyFrom(ends);
                // The exit path is tagged 0 only when the next token is 31, the closing token
                // Alt40 expects after this rule.
                if (CheckLAToken(iterList, 31))
                {
                    AddWayNode(iterList, 0);
                }
                do
                {
                    if (CheckLAToken(ends, 23))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 23);
                        identifierWayCalc(ends);
                        SQLTypeWayCalc(ends);
                        // Each round's survivors are tagged 0 and added to the exit set, so the
                        // list may close after any number of pairs.
                        ListAddWithWayNode(iterList, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(iterList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(iterList);
            }
        }

        /// <summary>
        /// Three branches: 81 (0), 82 (1), 83 (2). Alt47 covers 80 to 83 with indices 0 to 3, so
        /// the same token gets a different index there: 81 is branch 0 here but branch 1 in Alt47.
        /// </summary>
        protected void Alt45(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 81))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 81);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 82))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 82);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 83))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 83);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Two forms: branch 0 starts with an expression, then 85, expression, 86, expression, with
        /// more 85/86 pairs from Iter15; branch 1 starts with 85, takes a logical expression before
        /// 86, and repeats through Iter16.
        /// </summary>
        protected void Alt46(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    // Token 85 is not in this gate, so a next token of 85 leads only into branch
                    // 1, and the two branches never both apply to one way point.
                    if (CheckLAToken(ends, 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7))
                    {
                        AddWayNode(ends, 0);
                        expressionWayCalc(ends);
                        Expect(ends, 85);
                        expressionWayCalc(ends);
                        Expect(ends, 86);
                        expressionWayCalc(ends);
                        // The first 85/86 pair is required by the Expect calls above; Iter15 adds
                        // only the optional further pairs.
                        Iter15(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 85))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 85);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 86);
                        expressionWayCalc(ends);
                        Iter16(ends);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }

        /// <summary>
        /// Repeats 85, expression, 86, expression for branch 0 of Alt46.
        /// </summary>
        protected void Iter15(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList iterList = Helpers.WayPointListCache.Get();
            try
            {
                iterList.CopyFrom(ends);
                // The exit path is tagged only when the next token is 87 or 88, the two tokens
                // Opt35 handles: 87 takes its branch and 88 its skip path.
                if (CheckLAToken(iterList, 87, 88))
                {
                    AddWayNode(iterList, 0);
                }
                do
                {
                    if (CheckLAToken(ends, 85))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 85);
                        expressionWayCalc(ends);
                        Expect(ends, 86);
                        expressionWayCalc(ends);
                        // Each round's survivors are tagged 0 and added to the exit set, so the
                        // repetition may stop after any round.
                        ListAddWithWayNode(iterList, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(iterList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(iterList);
            }
        }

        /// <summary>
        /// Same as Iter15, except that between 85 and 86 each round takes a logical expression,
        /// matching branch 1 of Alt46.
        /// </summary>
        protected void Iter16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList iterList = Helpers.WayPointListCache.Get();
            try
            {
                iterList.CopyFrom(ends);
                // Exits are recorded on 87 or 88, as in Iter15.
                if (CheckLAToken(iterList, 87, 88))
                {
                    AddWayNode(iterList, 0);
                }
                do
                {
                    if (CheckLAToken(ends, 85))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 85);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 86);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(iterList, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(iterList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(iterList);
            }
        }

        /// <summary>
        /// Optional 87 followed by an expression. The skip path is tagged 0 only when the next
        /// token is 88; the taken path is tagged 1.
        /// </summary>
        protected void Opt35(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList optList = Helpers.WayPointListCache.Get();
            try
            {
                optList.CopyFrom(ends);
                if (CheckLAToken(optList, 88))
                {
                    AddWayNode(optList, 0);
                }
                if (CheckLAToken(ends, 87))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 87);
                    expressionWayCalc(ends);
                }
                // Both paths are merged: with next token 87 only the taken path was tagged, and
                // with 88 only the skip path was tagged.
                ends.AddFrom(optList);
            }
            finally
            {
                Helpers.WayPointListCache.Put(optList);
            }
        }

        /// <summary>
        /// Four branches, tokens 80 to 83 mapped in order to indices 0 to 3, with no IsIDS(0) gate
        /// on any of them.
        /// </summary>
        protected void Alt47(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList entryEnds = Helpers.WayPointListCache.Get();
            try
            {
                entryEnds.MoveFrom(ends);
                WayPointList orEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 80))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 80);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 81))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 81);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 82))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 82);
                        orEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(entryEnds);
                    if (CheckLAToken(ends, 83))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 83);
                        orEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(orEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(orEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryEnds);
            }
        }
    }
}
