/*
 * Follows MySQL grammar constructs over a list of way points instead of over a single parse path.
 * Each method receives the current way points in `ends`, walks one construct (an optional part, a
 * choice or a repetition), and leaves in the same `ends` object the way points where that
 * construct can finish. Opt methods keep a copy of the entry list as the skip path and merge it
 * back after trying the optional content. Alt methods park the entry list in `entryPoints`, replay
 * it into `ends` for every branch whose look-ahead set matches, and gather all branch results.
 * Iter methods loop until `ends` is empty, collecting each pass's ends. Scratch lists come from
 * `Helpers.WayPointListCache` and go back in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Every rule here has the same calling contract: the caller passes a list it owns, and after
    /// the call that same list object holds the result. Callers therefore chain rules and `Expect`
    /// calls by passing one list through them in order, as in `dbObjectWayCalc(ends); Expect(ends,
    /// 269);`.
    /// </summary>
    internal partial class MySQLParser : BaseParser
    {
        /// <summary>
        /// Optional identifier. The skip copy is marked with 0 only when the look-ahead on it is
        /// token 7, while the present path needs a token from the identifier set below. Both lists
        /// end up merged in `ends`.
        /// </summary>
        protected void Opt26(WayPointList ends)
        {
            // An empty list means no path reached this rule, so the method adds nothing and
            // borrows no scratch list.
            if (ends.Count == 0)
                return;

            // Borrowed from the pool. The finally block returns it on every exit, including when a
            // called rule throws.
            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                // Taken before `ends` is touched, so the copy holds the way points exactly as they
                // were on entry; this is the path where the optional part is left out.
                _localEnds.CopyFrom(ends);

                // The check runs on the copy, not on `ends`, so it tests the skip path's own
                // look-ahead.
                if (CheckLAToken(_localEnds, new int[] { 7 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                // Apart from token 306, this identifier set is the same one that gates
                // `dbObjectWayCalc` in `Alt11` and `Alt14`, so edits to one usually belong in the
                // others.
                if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                }

                // Merging only after the present path has run keeps the skip copy out of
                // `identifierWayCalc`. If the merge came first, the skipped way points would be
                // pushed through the identifier as well.
                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Optional pair of token 49 followed by an identifier. Unlike `Opt26`, the skip path gets
        /// marker 0 with no look-ahead check, so leaving the pair out is always offered.
        /// </summary>
        protected void Opt27(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                AddWayNode(_localEnds, 0);


                // The branch is gated on token 49, the same token `Expect` takes next, so
                // `identifierWayCalc` only sees way points that have passed that token.
                if (CheckLAToken(ends, new int[] { 49 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 49);
                    identifierWayCalc(ends);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Choice of three branches: token 268 alone, a database object closed by token 269, or an
        /// expression with an optional alias via `Opt28`. Every branch whose look-ahead matches
        /// contributes to the result, not just the first one.
        /// </summary>
        protected void Alt11(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                // `entryPoints` now holds the way points. `ends` is refilled from it before each
                // branch, so every branch starts from the same entry state.
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    // Restarting from `entryPoints` keeps one branch's changes to `ends` out of
                    // the next branch's starting list.
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 268 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 268);

                        // Results are added, never replaced, so `_localEnds` grows by one branch's
                        // ends for each matching branch.
                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    // This set overlaps heavily with the set of branch 2. For an identifier-like
                    // look-ahead, both the database object branch and the expression branch run,
                    // and both results are kept.
                    if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends);
                        Expect(ends, 269);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
                    {
                        AddWayNode(ends, 2);

                        expressionWayCalc(ends);
                        // The optional alias is tried only after the expression, on the way points
                        // where the expression finished.
                        Opt28(ends);

                        _localEnds.AddFrom(ends);
                    }

                    // The gathered branch results replace whatever the last branch left in `ends`,
                    // so the caller sees the union of all matching branches.
                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Optional alias after an expression: an optional token 32 from `Opt29`, then
        /// `aliasExpressionWayCalc`. Its look-ahead set is `Opt29`'s skip set plus token 32. For
        /// example, with 32 next, `Opt29` takes its present branch; with an identifier-set token
        /// next, `Opt29` marks its skip path and the alias follows directly.
        /// </summary>
        protected void Opt28(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                // Marker 0 goes on the skip copy with no look-ahead check, so leaving the alias
                // out is always offered.
                AddWayNode(_localEnds, 0);


                if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 7, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 32, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(ends, 1);
                    Opt29(ends);
                    aliasExpressionWayCalc(ends);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Optional token 32 ahead of an alias. The skip copy is marked only when the look-ahead is
        /// in the same set `Opt28` uses, minus token 32 itself.
        /// </summary>
        protected void Opt29(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                // Token 7 is in this skip set but not in `Opt35`'s otherwise matching set. That is
                // the only difference between the two rules.
                if (CheckLAToken(_localEnds, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 7, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                // With token 32 next, this path consumes it, and the alias that `Opt28` calls next
                // starts after it.
                if (CheckLAToken(ends, new int[] { 32 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 32);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Optional part that ends in token 306: `Alt12`, which gives an identifier or nothing,
        /// followed by token 306. The present set is the skip set plus 306, so a 306 look-ahead
        /// goes only into the present path, while identifier tokens go down both paths.
        /// </summary>
        protected void Opt30(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                if (CheckLAToken(_localEnds, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(ends, 1);
                    // `Alt12` must run before the `Expect` below, because its empty branch relies
                    // on token 306 still being next.
                    Alt12(ends);
                    // Both "identifier then 306" and "306 alone" finish at this `Expect`, because
                    // `Alt12`'s second branch passes the list on without taking a token.
                    Expect(ends, 306);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Choice between an identifier and an empty branch chosen when token 306 is next. The two
        /// look-ahead sets share no token, so at most one branch matches any given look-ahead.
        /// </summary>
        protected void Alt12(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    // This branch takes no token. It only records marker 1 and passes `ends` on,
                    // so `Opt30`'s `Expect(ends, 306)` can take the token.
                    if (CheckLAToken(ends, new int[] { 306 }))
                    {
                        AddWayNode(ends, 1);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Choice between an identifier and a string literal. Branch 1's set is branch 0's set plus
        /// token 7. Any look-ahead that enters branch 0 therefore also enters branch 1, and both
        /// results are kept; token 7 reaches only the string literal branch.
        /// </summary>
        protected void Alt13(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 7, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 1);
                        stringLiteralWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Zero or more joined tables. `_localEnds` starts as a marked copy of the entry list,
        /// which is the result for zero repetitions. Each pass appends its end points through
        /// `ListAddWithWayNode` with marker 0.
        /// </summary>
        protected void Iter7(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                AddWayNode(_localEnds, 0);

                // The loop has no counter. It stops only when `ends` has no way points left, and
                // each pass continues from where the previous joined table finished.
                do
                {
                    // The same seven-token set gates `joinedTableWayCalc` in `Opt34` and `Iter8`,
                    // so the three should be changed together.
                    if (CheckLAToken(ends, new int[] { 270, 256, 133, 56, 127, 187, 112 }))
                    {
                        AddWayNode(ends, 1);

                        joinedTableWayCalc(ends);

                        ListAddWithWayNode(_localEnds, ends, 0);
                    }

                } while (ends.Count != 0);

                // The result holds the ends for every repetition count that was reached. For
                // example, after two matching passes it holds the entry state plus the ends after
                // one and after two joined tables.
                ends.MoveFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Three table-source shapes: token 257 followed by `Alt15`; a database object with a
        /// parameter list between tokens 257 and 258 and an optional alias; or a database object
        /// with an optional alias.
        /// </summary>
        protected void Alt14(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 257 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 257);
                        Alt15(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends);
                        Expect(ends, 257);
                        // The parameter list is read only between the two `Expect` calls for 257
                        // and 258, so it sits inside that pair.
                        functionParametersListWayCalc(ends);
                        Expect(ends, 258);
                        Opt31(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    // This set and starting list are the same as branch 1's, so branches 1 and 2
                    // run or skip together. Which of the two parses goes further is left to the
                    // `Expect` calls that follow `dbObjectWayCalc`.
                    if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 2);
                        dbObjectWayCalc(ends);
                        Opt32(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Follows an opening token 257: either a nested table source closed by token 258, or a
        /// sub-select closed by 258 and followed by an alias. Token 257 is in both look-ahead sets,
        /// so when 257 is next, both branches run.
        /// </summary>
        protected void Alt15(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    // Token 257 is included here, which lets the nested table source itself begin
                    // with another 257.
                    if (CheckLAToken(ends, new int[] { 253, 5, 257, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 0);
                        tableSourceWayCalc(ends);
                        Expect(ends, 258);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 192, 257 }))
                    {
                        AddWayNode(ends, 1);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 258);
                        // The alias after a sub-select is called directly, with no Opt wrapper, so
                        // it is not optional. `Opt31` and `Opt32` wrap the same call to make it
                        // optional.
                        aliasObjectWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Optional alias after the parenthesised parameter list in `Alt14`. Marker 0 on the skip
        /// copy is unconditional.
        /// </summary>
        protected void Opt31(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                // Unconditional marking means the table source may always end here without an
                // alias.
                AddWayNode(_localEnds, 0);


                // Token 32 is in this set alongside the identifier tokens, so an alias may begin
                // with it.
                if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 32, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Same body as `Opt31`. It gives the optional alias after a plain database object in
        /// `Alt14`'s last branch.
        /// </summary>
        protected void Opt32(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                AddWayNode(_localEnds, 0);


                if (CheckLAToken(ends, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 32, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Three ways to continue after a table source: token 256 and another sub-table source;
        /// tokens 56 and 127 and a sub-table source; or an optional `Alt17` prefix, token 127, a
        /// sub-table source, optional further joined tables from `Opt34`, then token 160 and a
        /// logical expression.
        /// </summary>
        protected void Alt16(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 256 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 256);
                        subTableSourceWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 56 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 56);
                        Expect(ends, 127);
                        subTableSourceWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    // This set is the union of `Alt17`'s entry sets, 133, 270, 187, 112 and 127,
                    // so every prefix `Alt17` accepts, including none, gets into this branch.
                    if (CheckLAToken(ends, new int[] { 133, 270, 127, 187, 112 }))
                    {
                        AddWayNode(ends, 2);

                        Alt17(ends);
                        Expect(ends, 127);
                        subTableSourceWayCalc(ends);
                        // `Opt34` runs before `Expect(ends, 160)`, and its skip path is marked
                        // only when 160 is next. Any nested joined tables must therefore finish
                        // before the condition token.
                        Opt34(ends);
                        Expect(ends, 160);
                        // The logical expression starts only on the way points that got past token
                        // 160.
                        expressionLogicalWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Optional prefix before token 127. `Alt18` handles tokens 133, 270, 187 and 112, and an
        /// empty branch handles 127 next. The sets are disjoint, so only one branch matches any
        /// given look-ahead.
        /// </summary>
        protected void Alt17(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 133, 270, 187, 112 }))
                    {
                        AddWayNode(ends, 0);
                        Alt18(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 127 }))
                    {
                        // Takes no token, leaving 127 for the `Expect(ends, 127)` that `Alt16`
                        // makes right after this rule.
                        AddWayNode(ends, 1);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Either token 112 alone, or one of 133, 187 and 270 through `Alt19`, followed by an
        /// optional token 167 from `Opt33`. Token 112 is kept apart because it has no optional 167
        /// after it.
        /// </summary>
        protected void Alt18(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 112 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 112);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 133, 270, 187 }))
                    {
                        AddWayNode(ends, 1);

                        Alt19(ends);
                        Opt33(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Single-token choice among 133, 187 and 270, with markers 0, 1 and 2. The three sets are
        /// disjoint, so at most one branch takes any given look-ahead.
        /// </summary>
        protected void Alt19(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 133 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 133);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 187 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 187);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 270 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 270);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Optional token 167. The skip copy is marked only when token 127 is next, which is the
        /// token `Alt16` expects right after this prefix.
        /// </summary>
        protected void Opt33(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                if (CheckLAToken(_localEnds, new int[] { 127 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                if (CheckLAToken(ends, new int[] { 167 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 167);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Optional run of one or more joined tables: one `joinedTableWayCalc` followed by
        /// `Iter8`'s repetitions. The skip copy is marked only when token 160 is next, matching
        /// `Alt16`'s following `Expect`.
        /// </summary>
        protected void Opt34(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                if (CheckLAToken(_localEnds, new int[] { 160 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                // The same seven-token gate as `Iter7` and `Iter8`.
                if (CheckLAToken(ends, new int[] { 270, 256, 133, 56, 127, 187, 112 }))
                {
                    AddWayNode(ends, 1);

                    joinedTableWayCalc(ends);
                    Iter8(ends);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Works like `Iter7`, but the zero-repetition copy is marked only when token 160 is next.
        /// Together with the single call in `Opt34`, it yields one or more joined tables before the
        /// condition.
        /// </summary>
        protected void Iter8(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                if (CheckLAToken(_localEnds, new int[] { 160 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                // The loop stops only when `ends` is empty. Each pass starts where the previous
                // joined table ended.
                do
                {
                    if (CheckLAToken(ends, new int[] { 270, 256, 133, 56, 127, 187, 112 }))
                    {

                        AddWayNode(ends, 1);

                        joinedTableWayCalc(ends);

                        // Each pass's ends are added with marker 0, so the result holds the ends
                        // after every repetition count reached.
                        ListAddWithWayNode(_localEnds, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Optional token 32, with the skip copy marked when an identifier-set token is next. It
        /// matches `Opt29` except that token 7 is absent from the skip set.
        /// </summary>
        protected void Opt35(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                if (CheckLAToken(_localEnds, new int[] { 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                {
                    AddWayNode(_localEnds, 0);

                }

                if (CheckLAToken(ends, new int[] { 32 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 32);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Optional list of expressions: one expression, then `Iter9`'s repeats of token 256 and
        /// another expression. Marker 0 on the skip copy is unconditional, so an empty list is
        /// always offered.
        /// </summary>
        protected void Opt36(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                AddWayNode(_localEnds, 0);


                if (CheckLAToken(ends, new int[] { 346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
                {
                    AddWayNode(ends, 1);

                    expressionWayCalc(ends);
                    Iter9(ends);
                }

                ends.AddFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Zero or more repeats of token 256 followed by an expression. For example, with a
        /// look-ahead of 256, expression, 256, expression and then some other token, the first two
        /// passes each add their ends with marker 0. The result then holds the ends after zero, one
        /// and two repeats.
        /// </summary>
        protected void Iter9(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                // The entry list, marked 0, is the zero-repeat result, so a single expression with
                // no 256 after it still ends here.
                AddWayNode(_localEnds, 0);

                do
                {
                    if (CheckLAToken(ends, new int[] { 256 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 256);
                        expressionWayCalc(ends);

                        ListAddWithWayNode(_localEnds, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Choice of token 4, token 5, or a keyword used as an identifier. The keyword set contains
        /// neither 4 nor 5, so the three branches never overlap.
        /// </summary>
        protected void Alt20(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 4 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 4);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 5 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 5);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 253, 16, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 286, 18, 15, 249, 254, 13, 128, 22, 288, 19, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251 }))
                    {
                        AddWayNode(ends, 2);

                        keywordAsIdentifierWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Same loop as `Iter9`: zero or more repeats of token 256 followed by an expression, with
        /// the marked entry list as the zero-repeat result.
        /// </summary>
        protected void Iter10(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                AddWayNode(_localEnds, 0);

                do
                {
                    if (CheckLAToken(ends, new int[] { 256 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 256);
                        expressionWayCalc(ends);

                        ListAddWithWayNode(_localEnds, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Zero or more repeats of token 31, each followed by `expressionNotWayCalc`. The entry
        /// list, marked 0, is the zero-repeat result, and each pass appends its ends with marker 0.
        /// </summary>
        protected void Iter11(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var _localEnds = Helpers.WayPointListCache.Get();
            try
            {
                _localEnds.CopyFrom(ends);

                AddWayNode(_localEnds, 0);

                do
                {
                    if (CheckLAToken(ends, new int[] { 31 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 31);
                        expressionNotWayCalc(ends);

                        ListAddWithWayNode(_localEnds, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_localEnds);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(_localEnds);
            }
        }
        /// <summary>
        /// Choice between token 156 followed by `expressionNotWayCalc`, and a logical term. Token
        /// 156 is also in branch 1's set. If the token after 156 is 134, 36 or 109, only the
        /// logical term branch runs; otherwise both run.
        /// </summary>
        protected void Alt21(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    // Needs two tokens of look-ahead: 156 next, and the token after it not one of
                    // 134, 36 and 109. Both checks read the same restarted list.
                    if (CheckLA2NotToken(ends, new int[] { 134, 36, 109 }) && CheckLAToken(ends, new int[] { 156 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 156);
                        expressionNotWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
                    {
                        AddWayNode(ends, 1);
                        expressionLogicalTermWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
        /// <summary>
        /// Three shapes: an additive expression, `Alt23` followed by `Alt24`, or token 88 with a
        /// sub-select between tokens 257 and 258. The first two sets share most of their tokens, so
        /// those branches usually run together. Token 88 is only in the third set.
        /// </summary>
        protected void Alt22(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entryPoints = Helpers.WayPointListCache.Get();
            try
            {
                entryPoints.MoveFrom(ends);

                var _localEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 5, 318, 8, 252, 314, 333, 288, 280, 59, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 15, 322, 321, 311, 338, 284, 18, 251, 312, 54, 326, 24, 307, 350, 249, 25, 79, 275, 13, 335, 339, 287, 19, 16, 187, 309, 123, 316, 328, 153, 330, 1, 276, 248, 11, 253, 133 }))
                    {
                        AddWayNode(ends, 0);
                        expressionAddWayCalc(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    // This set has tokens absent from branch 0's set, such as 346, 156, 134 and
                    // 109, so those look-aheads reach only the `Alt23` and `Alt24` path.
                    if (CheckLAToken(ends, new int[] { 153, 5, 318, 8, 252, 314, 317, 333, 288, 280, 328, 342, 329, 308, 315, 349, 254, 17, 313, 14, 286, 182, 21, 10, 9, 125, 158, 139, 134, 336, 250, 348, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 332, 344, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 11, 58, 18, 22, 310, 331, 128, 4, 324, 3, 311, 319, 253, 337, 282, 283, 340, 36, 15, 322, 59, 321, 338, 284, 248, 251, 341, 312, 54, 326, 24, 307, 347, 187, 350, 249, 25, 79, 275, 13, 335, 339, 287, 19, 343, 123, 316, 57, 16, 26, 330, 309, 1, 276, 306, 109, 346, 133, 345 }))
                    {
                        AddWayNode(ends, 1);

                        Alt23(ends);
                        // `Alt24` runs on the way points `Alt23` leaves, so swapping the two calls
                        // would change the order the grammar accepts.
                        Alt24(ends);

                        _localEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(entryPoints);
                    if (CheckLAToken(ends, new int[] { 88 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 88);
                        Expect(ends, 257);
                        // The sub-select is read only after both 88 and 257 have been expected,
                        // and it must be closed by 258 before the branch's ends are gathered.
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 258);

                        _localEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(_localEnds);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_localEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entryPoints);
            }
        }
    }
}
