/*
 * Advances a set of parser way points through small grammar pieces: optional parts (the Opt
 * methods), choices between alternatives (Alt) and repetitions (Iter), each chosen by the token
 * that comes next. Every method treats each entry of the caller's WayPointList as one live path
 * and leaves in that same list the paths that got through the piece, so callers chain steps by
 * passing one list along. AddWayNode is given the index of the branch a path enters, Expect is
 * given the token that branch requires, and the WayCalc calls cover larger rules. Scratch lists
 * come from Helpers.WayPointListCache and go back in finally blocks. An empty list means no path
 * is left, and every method then returns at once without touching the cache.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder;

internal partial class SybaseParser : BaseParser
{
    /// <summary>
    /// Optional single token 1. buffer holds the skip route and ends tries the taken route. The
    /// final AddFrom joins them, so the caller gets paths that consumed token 1 and paths that did
    /// not. Unlike Opt27 to Opt33, the skip route gets branch 0 with no lookahead test.
    /// </summary>
    protected void Opt26(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        // The list is borrowed from the shared cache and returned in the finally block even if a
        // call inside throws. Do not keep a reference to it after Put.
        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            // CopyFrom rather than MoveFrom, because ends must keep its points to try the token,
            // so the skip route needs its own copy.
            buffer.CopyFrom(ends);
            // Branch 0 is marked unconditionally here, while the other Opt methods mark it only
            // when the next token is in a follow set.
            AddWayNode(buffer, 0);
            if (CheckLAToken(ends, [1]))
            {
                AddWayNode(ends, 1);
                Expect(ends, 1);
            }

            // Merges the skip paths back in after the taken paths have moved past token 1.
            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Two-way choice: identifierWayCalc as branch 0, or token 1 as branch 1. Token 1 is not in the
    /// branch 0 set, so at most one branch matches a given next token.
    /// </summary>
    protected void Alt27(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            // The starting points move into buffer so that every branch can restart from them.
            // ends is refilled from buffer before each branch, so no branch sees points that an
            // earlier branch has already advanced.
            buffer.MoveFrom(ends);
            // newEnds gathers the paths that come out of each matching branch. It is a second
            // pooled list, so the cache must hand out a different list from buffer.
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                // The same token set appears in Alt28, Alt30 to Alt33 and Iter14 in front of
                // identifierWayCalc.
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 0);
                    identifierWayCalc(ends);
                    // AddFrom appends, so results from every matching branch survive together.
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [1]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 1);
                    newEnds.AddFrom(ends);
                }

                // If no branch matched, newEnds is empty and ends becomes empty too, so the
                // methods here that get this list next return at once.
                ends.MoveFrom(newEnds);
            }
            finally
            {
                // Lists go back in reverse order of borrowing: newEnds in this inner finally,
                // buffer in the outer one.
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Same two branches and token sets as Alt27: identifierWayCalc as branch 0, token 1 as branch
    /// 1.
    /// </summary>
    protected void Alt28(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 0);
                    identifierWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [1]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 1);
                    newEnds.AddFrom(ends);
                }

                // ends now holds only the paths produced by the branches, never the untouched
                // starting points.
                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Eleven-way choice with branches 0 to 10. Nine branches are a single token (1, 2, 69, 6, 3,
    /// 198, 199, 200, 201). Branch 3 passes token 7 on to stringLiteralWayCalc and branch 6 passes
    /// a token from its set on to systemVariableWayCalc. Branch numbers follow the order of the if
    /// blocks, not the token values: token 69 is branch 2 and token 6 is branch 4.
    /// </summary>
    protected void Alt29(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                // Each branch starts again from the full set of entry points saved in buffer.
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [1]))
                {
                    AddWayNode(ends, 0);
                    Expect(ends, 1);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [2]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 2);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [69]))
                {
                    AddWayNode(ends, 2);
                    Expect(ends, 69);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [7]))
                {
                    AddWayNode(ends, 3);
                    // Unlike the single-token branches, no Expect call follows the check; from the
                    // checked token onward, stringLiteralWayCalc takes over.
                    stringLiteralWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [6]))
                {
                    AddWayNode(ends, 4);
                    Expect(ends, 6);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [3]))
                {
                    AddWayNode(ends, 5);
                    Expect(ends, 3);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // Branch 6 uses its own token set, which shares no value with the other ten
                // branches' tokens.
                if (CheckLAToken(ends, [
                        179, 176, 167, 168, 194, 171, 164, 170, 182, 183, 184, 187, 189, 165, 191, 185, 188, 175,
                        192, 178, 181, 193, 163, 180, 169, 177, 172, 190, 174, 162, 173, 166, 186
                    ]))
                {
                    AddWayNode(ends, 6);
                    // As in branch 3, a WayCalc call rather than Expect handles this branch after
                    // the token test.
                    systemVariableWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [198]))
                {
                    AddWayNode(ends, 7);
                    Expect(ends, 198);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [199]))
                {
                    AddWayNode(ends, 8);
                    Expect(ends, 199);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [200]))
                {
                    AddWayNode(ends, 9);
                    Expect(ends, 200);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [201]))
                {
                    AddWayNode(ends, 10);
                    Expect(ends, 201);
                    newEnds.AddFrom(ends);
                }

                // Paths from all matching branches replace the entry points. With no match, ends
                // ends up empty.
                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Optional prefix: Opt28, then identifierWayCalc, then token 159. Fully expanded through
    /// Opt28, Opt29 and Opt30 it reads Alt30 159 Alt31 159 Alt32 159 identifier 159, and each Opt
    /// level can drop everything before its own part. For a next token in the ends set, the paths
    /// enter as branch 1, Opt28 splits them into paths with and without its part, and
    /// identifierWayCalc and Expect(159) run on all of them.
    /// </summary>
    protected void Opt27(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            // Follow-set test for the skip route. It is the identifier set plus 160 and 161, the
            // two single tokens Alt33 accepts besides an identifier. On a match buffer gets branch
            // 0. buffer is merged back at the end either way.
            if (CheckLAToken(buffer, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 161, 55, 41, 44, 149, 59, 5, 9, 4,
                         160, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(buffer, 0);
            }

            // 159 is in this set because Alt30, Alt31 and Alt32 each have an empty branch, so the
            // body can open directly with token 159.
            if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
                 ]))
            {
                // Order matters: the nested optional parts must run before the identifier, because
                // they come first in the input.
                AddWayNode(ends, 1);
                Opt28(ends);
                identifierWayCalc(ends);
                Expect(ends, 159);
            }

            // Joins the skip paths to the paths that took the whole prefix.
            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Optional part: Opt29, then Alt32, then token 159. It is nested inside Opt27 ahead of its
    /// identifier.
    /// </summary>
    protected void Opt28(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            // The skip set leaves out 159: skipping Opt28 leads in Opt27 straight to
            // identifierWayCalc, not to a choice with an empty branch.
            if (CheckLAToken(buffer, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(buffer, 0);
            }

            // 159 is allowed as the first token because Opt29 can be skipped and Alt32 can be
            // empty, which leaves just the closing 159.
            if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(ends, 1);
                // Opt29 runs first and may return paths both with and without its part. Alt32 and
                // Expect then continue every one of them.
                Opt29(ends);
                Alt32(ends);
                Expect(ends, 159);
            }

            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Optional part: Opt30, then Alt31, then token 159.
    /// </summary>
    protected void Opt29(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            // Unlike Opt28, this skip set includes 159. When Opt29 is skipped, Alt32 runs next in
            // Opt28, and its empty branch 1 accepts a next token of 159 without consuming it.
            if (CheckLAToken(buffer, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(buffer, 0);
            }

            if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(ends, 1);
                // Opt30 may leave some paths past its part and others untouched, and Alt31 then
                // handles both kinds alike.
                Opt30(ends);
                Alt31(ends);
                Expect(ends, 159);
            }

            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Innermost optional part: Alt30 then token 159. Its skip set includes 159 because Alt31,
    /// which follows in Opt29, can be empty.
    /// </summary>
    protected void Opt30(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            if (CheckLAToken(buffer, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(buffer, 0);
            }

            if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(ends, 1);
                // Alt30 either consumes an identifier or leaves a waiting 159 for the Expect
                // below.
                Alt30(ends);
                Expect(ends, 159);
            }

            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Either identifierWayCalc as branch 0, or an empty branch 1 chosen when the next token is
    /// 159. Alt31 and Alt32 have the same body.
    /// </summary>
    protected void Alt30(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 0);
                    identifierWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // Branch 1 only marks the path and consumes nothing. For input 159 159 ..., Alt30
                // takes branch 1, and Opt30's Expect(ends, 159) then reads that first 159 itself.
                if (CheckLAToken(ends, [159]))
                {
                    AddWayNode(ends, 1);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Same two branches as Alt30: an identifier or nothing. It is called from Opt29 between Opt30
    /// and the closing 159.
    /// </summary>
    protected void Alt31(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 0);
                    identifierWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // Empty branch. The 159 seen here is consumed by Opt29's Expect after this call
                // returns.
                if (CheckLAToken(ends, [159]))
                {
                    AddWayNode(ends, 1);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Same two branches as Alt30: an identifier or nothing. It is called from Opt28 between Opt29
    /// and the closing 159.
    /// </summary>
    protected void Alt32(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 0);
                    identifierWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // Empty branch. The 159 seen here is consumed by Opt28's Expect after this call
                // returns.
                if (CheckLAToken(ends, [159]))
                {
                    AddWayNode(ends, 1);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Three-way choice: identifierWayCalc as branch 0, token 160 as branch 1, token 161 as branch
    /// 2. Neither 160 nor 161 is in the identifier set, so the branches never overlap on the first
    /// token.
    /// </summary>
    protected void Alt33(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 0);
                    identifierWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [160]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 160);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [161]))
                {
                    AddWayNode(ends, 2);
                    Expect(ends, 161);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Two forms chosen by the first token. Branch 0, for 9, 12, 8 or 13: Alt35 takes that token,
    /// then 18, Alt36, expressionWayCalc and 19. Branch 1, for 10 or 11: Alt37 takes that token,
    /// then 18, Alt38 and 19, with no separate expression step because Alt38 contains one.
    /// </summary>
    protected void Alt34(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                // These are exactly the four tokens that Alt35 splits into its branches, so the
                // test here and Alt35's tests agree.
                if (CheckLAToken(ends, [9, 12, 8, 13]))
                {
                    AddWayNode(ends, 0);
                    // Alt35 consumes the leading token itself, so no Expect for it appears here.
                    Alt35(ends);
                    Expect(ends, 18);
                    // Alt36 may consume 25 or 31, or nothing, before the expression. Leaving out
                    // Alt36 would reject input that has those tokens.
                    Alt36(ends);
                    expressionWayCalc(ends);
                    Expect(ends, 19);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // Exactly the two tokens Alt37 splits on.
                if (CheckLAToken(ends, [10, 11]))
                {
                    AddWayNode(ends, 1);
                    Alt37(ends);
                    Expect(ends, 18);
                    // Between 18 and 19 there is either token 84 or an optional 25/31 followed by
                    // an expression, as decided inside Alt38.
                    Alt38(ends);
                    Expect(ends, 19);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Four single-token branches. Index follows block order (8 is 0, 12 is 1, 13 is 2, 9 is 3),
    /// not the order of the set tested in Alt34.
    /// </summary>
    protected void Alt35(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [8]))
                {
                    AddWayNode(ends, 0);
                    Expect(ends, 8);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [12]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 12);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [13]))
                {
                    AddWayNode(ends, 2);
                    Expect(ends, 13);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [9]))
                {
                    AddWayNode(ends, 3);
                    Expect(ends, 9);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Optional leading token in three branches. Branch 0 consumes nothing and is taken when the
    /// next token is in the large set, branch 1 takes 25 and branch 2 takes 31. The large set holds
    /// neither 25 nor 31, so no next token opens two branches. Alt39 has the same body.
    /// </summary>
    protected void Alt36(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                // The empty branch's set is the same one Alt40 tests before its expressionWayCalc
                // branch.
                if (CheckLAToken(ends, [127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91,
                             176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
                             166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193, 12, 195,
                             66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165, 8, 181, 58, 38,
                             145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178, 51, 90, 42, 49, 191,
                             152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190
                     ]))
                {
                    // No Expect: the path passes on unchanged apart from the branch mark.
                    AddWayNode(ends, 0);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [25]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 25);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [31]))
                {
                    AddWayNode(ends, 2);
                    Expect(ends, 31);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Two single-token branches: 10 as branch 0 and 11 as branch 1, matching Alt34's branch 1
    /// test.
    /// </summary>
    protected void Alt37(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [10]))
                {
                    AddWayNode(ends, 0);
                    Expect(ends, 10);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [11]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 11);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Branch 0 takes token 84 alone. Branch 1 runs Alt39 and then expressionWayCalc. Token 84 is
    /// in neither set, so the two branches do not compete.
    /// </summary>
    protected void Alt38(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [84]))
                {
                    AddWayNode(ends, 0);
                    Expect(ends, 84);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // The large set plus 25 and 31. That way a path gets in whichever of Alt39's three
                // branches will apply: empty, 25 or 31.
                if (CheckLAToken(ends, [127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 31, 161, 151, 91,
                             176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
                             166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193, 12, 195,
                             66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165, 8, 181, 58, 38,
                             145, 159, 87, 194, 140, 116, 25, 89, 192, 144, 141, 149, 169, 50, 178, 51, 90, 42, 49, 191,
                             152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190
                     ]))
                {
                    AddWayNode(ends, 1);
                    // Alt39 must run before the expression, because it may consume a leading 25 or
                    // 31.
                    Alt39(ends);
                    expressionWayCalc(ends);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Same three branches and sets as Alt36: empty on the large set, 25, or 31.
    /// </summary>
    protected void Alt39(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91,
                             176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
                             166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193, 12, 195,
                             66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165, 8, 181, 58, 38,
                             145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178, 51, 90, 42, 49, 191,
                             152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190
                     ]))
                {
                    AddWayNode(ends, 0);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [25]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 25);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [31]))
                {
                    AddWayNode(ends, 2);
                    Expect(ends, 31);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Two forms. Branch 0 starts with an expression: expression 157 expression 153 expression,
    /// then Iter12 for more rounds of 157 expression 153 expression. Branch 1 starts with 157: 157,
    /// expressionLogicalWayCalc, 153, expressionWayCalc, then Iter13 for more rounds of that shape.
    /// The large set has no 157, so a path enters at most one branch.
    /// </summary>
    protected void Alt40(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.MoveFrom(ends);
            WayPointList newEnds = Helpers.WayPointListCache.Get();
            try
            {
                ends.CopyFrom(buffer);
                if (CheckLAToken(ends, [127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91,
                             176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
                             166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193, 12, 195,
                             66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165, 8, 181, 58, 38,
                             145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178, 51, 90, 42, 49, 191,
                             152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190
                     ]))
                {
                    AddWayNode(ends, 0);
                    // Trace for input x 157 a 153 b 157 c 153 d: this call takes x, Expect reads
                    // 157, the next call takes a, Expect reads 153, the third takes b, and Iter12
                    // handles 157 c 153 d.
                    expressionWayCalc(ends);
                    Expect(ends, 157);
                    expressionWayCalc(ends);
                    Expect(ends, 153);
                    expressionWayCalc(ends);
                    Iter12(ends);
                    newEnds.AddFrom(ends);
                }

                ends.CopyFrom(buffer);
                // The second form has no expression before its first 157.
                if (CheckLAToken(ends, [157]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 157);
                    expressionLogicalWayCalc(ends);
                    Expect(ends, 153);
                    expressionWayCalc(ends);
                    Iter13(ends);
                    newEnds.AddFrom(ends);
                }

                ends.MoveFrom(newEnds);
            }
            finally
            {
                Helpers.WayPointListCache.Put(newEnds);
            }
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Zero or more rounds of 157 expression 153 expression, used after Alt40's branch 0. buffer
    /// collects every point where a path may leave the loop, and ends carries the paths going round
    /// again.
    /// </summary>
    protected void Iter12(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            // Copying the entry points makes zero rounds a valid result.
            buffer.CopyFrom(ends);
            // Exit mark for the entry points: they may leave when the next token is 154 or 158,
            // the same two tokens Opt31 tests.
            if (CheckLAToken(buffer, [154, 158]))
            {
                AddWayNode(buffer, 0);
            }

            // The loop stops only when ends is empty. Ending it therefore depends on CheckLAToken
            // and the calls in the body removing paths that cannot take another round.
            do
            {
                if (CheckLAToken(ends, [157]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 157);
                    expressionWayCalc(ends);
                    Expect(ends, 153);
                    expressionWayCalc(ends);
                    // Paths that completed this round are added to buffer with branch index 0, the
                    // exit mark, while ends keeps them for the next round. For 157 e 153 e 157 e
                    // 153 e 158, buffer ends up with the points after zero, one and two rounds.
                    ListAddWithWayNode(buffer, ends, 0);
                }
            }
            while (ends.Count != 0);
            // ends is empty when the loop exits, so all the gathered exit points become the
            // result.
            ends.MoveFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Same loop as Iter12, but each round's first part is expressionLogicalWayCalc, matching
    /// Alt40's branch 1. Exit points are marked for 154 or 158.
    /// </summary>
    protected void Iter13(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            if (CheckLAToken(buffer, [154, 158]))
            {
                AddWayNode(buffer, 0);
            }

            do
            {
                if (CheckLAToken(ends, [157]))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 157);
                    // This must stay expressionLogicalWayCalc to match the first round in Alt40's
                    // branch 1. Repeat rounds use the same form as the first.
                    expressionLogicalWayCalc(ends);
                    Expect(ends, 153);
                    expressionWayCalc(ends);
                    ListAddWithWayNode(buffer, ends, 0);
                }
            }
            while (ends.Count != 0);
            ends.MoveFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Optional 154 followed by an expression. The skip route is marked only when the next token is
    /// 158.
    /// </summary>
    protected void Opt31(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            if (CheckLAToken(buffer, [158]))
            {
                AddWayNode(buffer, 0);
            }

            if (CheckLAToken(ends, [154]))
            {
                AddWayNode(ends, 1);
                // Expect reads the 154 that has just been checked, before the expression runs on
                // the remaining input.
                Expect(ends, 154);
                expressionWayCalc(ends);
            }

            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Same body as Opt31, but the skip route is marked when the next token is 155 instead of 158.
    /// </summary>
    protected void Opt32(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            if (CheckLAToken(buffer, [155]))
            {
                AddWayNode(buffer, 0);
            }

            if (CheckLAToken(ends, [154]))
            {
                AddWayNode(ends, 1);
                Expect(ends, 154);
                expressionWayCalc(ends);
            }

            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Optional pair: token 16 then token 1. The skip route is marked when the next token is 19,
    /// the token Alt34 expects after its inner parts.
    /// </summary>
    protected void Opt33(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            if (CheckLAToken(buffer, [19]))
            {
                AddWayNode(buffer, 0);
            }

            if (CheckLAToken(ends, [16]))
            {
                AddWayNode(ends, 1);
                Expect(ends, 16);
                // Both tokens are required once 16 is seen: 16 on its own does not complete this
                // part.
                Expect(ends, 1);
            }

            ends.AddFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }

    /// <summary>
    /// Zero or more rounds of identifierWayCalc followed by token 159. Exit points are marked when
    /// an identifier comes next, so the last identifier, with no 159 after it, is left for the
    /// caller. For a 159 b 159 c, buffer holds the points before a, before b and before c.
    /// </summary>
    protected void Iter14(WayPointList ends)
    {
        if (ends.Count == 0)
        {
            return;
        }

        WayPointList buffer = Helpers.WayPointListCache.Get();
        try
        {
            buffer.CopyFrom(ends);
            if (CheckLAToken(buffer, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                         197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                         40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                 ]))
            {
                AddWayNode(buffer, 0);
            }

            do
            {
                // The round's test uses the identifier set without 159, because every round must
                // start with an identifier.
                if (CheckLAToken(ends, [196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4,
                             197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
                             40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145
                     ]))
                {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                    Expect(ends, 159);
                    // Each finished round is also a possible exit and goes to buffer under branch
                    // 0, while ends tries another round.
                    ListAddWithWayNode(buffer, ends, 0);
                }
            }
            while (ends.Count != 0);
            // The loop exits only with ends empty, so the gathered exit points become the whole
            // result.
            ends.MoveFrom(buffer);
        }
        finally
        {
            Helpers.WayPointListCache.Put(buffer);
        }
    }
}
