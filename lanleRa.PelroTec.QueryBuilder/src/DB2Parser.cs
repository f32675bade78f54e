/*
 * Extends the parser with routines for optional parts (Opt), choices (Alt) and repetitions (Iter)
 * of the grammar. Each routine takes a WayPointList of live paths, tests the next token with
 * CheckLAToken, records the branch taken with AddWayNode, and consumes tokens with Expect or the
 * named *WayCalc rules. Every routine changes the caller's list in place, so that on return it
 * holds the paths leaving that grammar piece. The routines call one another: Opt4 calls Alt1,
 * Iter2 calls Alt2 and Opt8, Opt9 calls Iter4, Opt10 calls Alt6, and Opt11 calls Opt12. Scratch
 * lists are borrowed from WayPointListCache and handed back in finally blocks, so nested calls
 * share the pool and no routine keeps a list after it returns. An empty list on entry means no
 * path reaches the piece, and every routine then returns at once without touching it.
 */
using lanleRa.PelroTec.QueryBuilder.Grammar;
using lanleRa.PelroTec.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.QueryBuilder
{
    partial class DB2Parser : BaseParser
    {
        /// <summary>
        /// Passes the scanner and SQL context straight to BaseParser; this part of the class
        /// declares no fields, so the routines below work only on the lists they are handed and on
        /// base-class state.
        /// </summary>
        public DB2Parser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext) {}

        /// <summary>
        /// Optional ';' (token 508). Paths that skip it get way node 0, paths that read it get way
        /// node 1, and both sets leave together. Example: with one entry path P and ';' next, ends
        /// comes back holding P marked 0 from the snapshot plus the paths after P marked 1 and the
        /// ';'.
        /// </summary>
        protected void Opt1(WayPointList ends)
        {
            // No live path reaches this point, so there is nothing to extend; returning here also
            // avoids borrowing a pooled list.
            if (ends.Count == 0) return;

            // Borrowed scratch list; the finally block returns it to the cache even when a nested
            // call throws, and it must not be used after Put.
            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                // Snapshot of the entry paths, taken before the body changes ends, so the skip
                // branch still starts from where the caller was.
                _backup_ends.CopyFrom(ends);

                // Marks the snapshot as the skip branch (way node 0) whatever the lookahead is, so
                // skipping the ';' is always recorded as an option.
                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 508 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    Expect(ends, 508); // ;
                }

                // Merges the skip paths back in, so ends now holds both the paths that went
                // through the body and those that did not.
                ends.AddFrom(_backup_ends);
            }
            finally
            {
                // Returned only after the merge above has finished reading it.
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Unlike Opt1, this routine marks the skip branch with way node 0 only when token 517 or
        /// 339 is next; with any other token the snapshot is merged back unmarked. The body branch,
        /// way node 1, is taken when token 399 is next and continues through withClauseWayCalc.
        /// </summary>
        protected void Opt2(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                // Snapshot taken before the body runs; here it is marked only by the test that
                // follows, not unconditionally.
                _backup_ends.CopyFrom(ends);

                // Test set for Opt
                if (CheckLAToken(_backup_ends, new int[] { 517, 339}))
                {
                    /* Body of Opt */
                    AddWayNode(_backup_ends, 0);
                }

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 399}))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    // Runs withClauseWayCalc on the paths that entered the body, leaving ends at
                    // the paths after it.
                    withClauseWayCalc(ends);
                }

                // Adds the snapshot, marked or not by the 517/339 test above, to the body's
                // result.
                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional part introduced by token 270 and parsed by orderByClauseWayCalc, with the same
        /// marking as Opt1 (skip as way node 0, body as way node 1) and the same merge.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 270 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    orderByClauseWayCalc(ends);
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional part introduced by token 163 whose body is the two-way choice in Alt1. Skip
        /// paths carry way node 0 and body paths carry way node 1 before Alt1 adds its own node.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 163 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    // Alt1 tests token 163 again itself, on the paths that have already passed
                    // this test.
                    Alt1(ends);
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Choice between forUpdateClauseWayCalc (way node 0) and forReadOnlyClauseWayCalc (way
        /// node 1). Both tests use token 163, so when it is next both branches are followed from
        /// the same entry paths, and their results are collected together rather than one being
        /// picked.
        /// </summary>
        protected void Alt1(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                // Keeps the entry paths aside; ends is refilled from them before every test, so
                // each alternative restarts from the same place.
                _backup_ends.MoveFrom(ends);

                // Collects the exit paths of every alternative that matches; a second pooled list,
                // released in its own finally block.
                WayPointList _temp_ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Starts the first alternative from the saved entry paths.
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 163 }))
                    {
                        // Way node 0 marks the first alternative on these paths.
                        AddWayNode(ends, 0);

                        forUpdateClauseWayCalc(ends);

                        // Keeps this branch's exit paths before ends is overwritten for the next
                        // alternative.
                        _temp_ends.AddFrom(ends);
                    }

                    // Resets ends so that the second alternative starts from the entry paths, not
                    // from where the first one ended.
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 163 }))
                    {
                        AddWayNode(ends, 1);

                        forReadOnlyClauseWayCalc(ends);

                        _temp_ends.AddFrom(ends);
                    }

                    // Hands the union of all matched branches back to the caller; if no test
                    // matched, this call added nothing to _temp_ends.
                    ends.MoveFrom(_temp_ends);
                }
                finally
                {
                    // Released before the outer list, in the reverse order of borrowing.
                    Helpers.WayPointListCache.Put(_temp_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional part introduced by token 267 and parsed by optimizeForClauseWayCalc; its
        /// marking and merge follow Opt1.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 267 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    optimizeForClauseWayCalc(ends);
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional part introduced by token 399 and parsed by isolationClauseWayCalc, with skip
        /// paths as way node 0 and body paths as way node 1.
        /// </summary>
        protected void Opt6(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 399 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    isolationClauseWayCalc(ends);
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Same shape as Opt1: an optional ';' (token 508), with skip marked 0 and read marked 1,
        /// and both kept.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 508 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    Expect(ends, 508); // ;
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Zero or more repetitions of ',' followed by withClauseItemWayCalc. Way node 0 marks
        /// leaving the loop and way node 1 marks one more repetition; the result holds the exits
        /// after every number of repetitions reached.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                // Zero repetitions is a valid exit, so the entry paths are recorded as leaving
                // (node 0) before the loop starts.
                AddWayNode(_backup_ends, 0);

                // The loop's only exit is an empty ends, which only the calls inside it can bring
                // about; each pass continues from where the previous repetition ended.
                do
                {
                    if (CheckLAToken(ends, new int[] { 9 }))
                    {
                        /* Body of Iter */
                        AddWayNode(ends, 1);

                        Expect(ends, 9); // ,

                        withClauseItemWayCalc(ends);

                        // Adds the paths after this repetition to the exit set with way node 0.
                        // Example: entry P is an exit as P then 0; after one ', item' the paths P,
                        // 1, ',', item, 0 are exits too, and so on for each further item.
                        ListAddWithWayNode(_backup_ends, ends, 0);
                    }

                } while (ends.Count != 0);

                // Fills ends with the exits collected for every repetition count, in place of the
                // loop's final empty list.
                ends.MoveFrom(_backup_ends);
            }
            finally
            {
                // Returned after MoveFrom has taken its contents.
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Repeats a group made of Alt2 (token 378, 148 or 201), the optional token 39 in Opt8, and
        /// an operand read by subQueryExpressionWayCalc. The entry test uses the same three tokens
        /// that Alt2's branches test. Exits are recorded after zero or more groups, as in Iter1.
        /// </summary>
        protected void Iter2(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                // The exit with no repetition is recorded as way node 0 before the first pass.
                AddWayNode(_backup_ends, 0);

                do
                {
                    // Checked again on every pass, against the paths left by the previous group.
                    if (CheckLAToken(ends, new int[] { 378, 201, 148 }))
                    {
                        /* Body of Iter */
                        AddWayNode(ends, 1);

                        Alt2(ends);

                        // Runs on the paths left by Alt2, so the optional token 39 can only follow
                        // one of the three choice tokens.
                        Opt8(ends);

                        // Reads the operand after the keyword and the optional token 39; its exit
                        // paths feed both the next pass and the exit set.
                        subQueryExpressionWayCalc(ends);

                        // Each finished group joins the exit set under way node 0.
                        ListAddWithWayNode(_backup_ends, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Three-way choice on the next token: LEFT (378) as way node 0, token 148 as way node 1
        /// and INNER (201) as way node 2. The node numbers follow the order of the branches in the
        /// code, not the order of the tokens in Iter2's test set.
        /// </summary>
        protected void Alt2(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.MoveFrom(ends);

                WayPointList _temp_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 378 }))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 378);   // LEFT

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 148 }))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 148);

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 201 }))
                    {
                        AddWayNode(ends, 2);

                        Expect(ends, 201); // INNER

                        _temp_ends.AddFrom(ends);
                    }

                    // Only the branches whose token matched contribute exit paths.
                    ends.MoveFrom(_temp_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_temp_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional BY (token 39) after the Alt2 choice. As in Opt2, the skip branch is marked 0
        /// only when token 517 or 339 is next; the body branch, marked 1, reads the BY.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                // Test set for Opt
                if (CheckLAToken(_backup_ends, new int[] { 517, 339}))
                {
                    /* Body of Opt */
                    AddWayNode(_backup_ends, 0);
                }

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 39}))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    Expect(ends, 39); // BY
                }

                // Merges the skip snapshot back whether or not the 517/339 test marked it.
                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Repeats ',' followed by orderByItemWayCalc, recording an exit at every repetition count
        /// as Iter1 does.
        /// </summary>
        protected void Iter3(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                do
                {
                    if (CheckLAToken(ends, new int[] { 9 }))
                    {
                        /* Body of Iter */
                        AddWayNode(ends, 1);

                        Expect(ends, 9); // ,

                        orderByItemWayCalc(ends);

                        ListAddWithWayNode(_backup_ends, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional token 261, followed by a first dbColumnWayCalc and then Iter4's further
        /// comma-separated columns; skip is way node 0 and body is way node 1.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 261 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    Expect(ends, 261);

                    dbColumnWayCalc(ends);

                    // Iter4 starts from the paths after the first column, so a single column with
                    // no comma is already a valid exit.
                    Iter4(ends);
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Repeats ',' and dbColumnWayCalc, recording an exit after each column count, as Iter1
        /// does with withClauseItemWayCalc.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                do
                {
                    if (CheckLAToken(ends, new int[] { 9 }))
                    {
                        /* Body of Iter */
                        AddWayNode(ends, 1);

                        Expect(ends, 9); // ,

                        dbColumnWayCalc(ends);

                        ListAddWithWayNode(_backup_ends, ends, 0);
                    }

                } while (ends.Count != 0);

                ends.MoveFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Choice of ASC (302) as way node 0 or DESC (159) as way node 1. With neither token next,
        /// this call collects nothing in _temp_ends.
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.MoveFrom(ends);

                WayPointList _temp_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 302 }))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 302);   // ASC

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 159 }))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 159); // DESC

                        _temp_ends.AddFrom(ends);
                    }

                    ends.MoveFrom(_temp_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_temp_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Choice of NO (323) as way node 0 or OPTIMIZE (326) as way node 1, built like Alt3.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.MoveFrom(ends);

                WayPointList _temp_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 323 }))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 323);   // NO

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 326 }))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 326); // OPTIMIZE

                        _temp_ends.AddFrom(ends);
                    }

                    ends.MoveFrom(_temp_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_temp_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Four-way choice among READ (509), RESOURCE (510), RR (511) and RS (512), numbered 0 to 3
        /// in code order; each branch restarts from the saved entry paths and reads its one token.
        /// </summary>
        protected void Alt5(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.MoveFrom(ends);

                WayPointList _temp_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 509 }))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 509);   // READ

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 510 }))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 510); // RESOURCE

                        _temp_ends.AddFrom(ends);
                    }

                    // Every branch is reset from _backup_ends, so the paths reached in one branch
                    // never carry into the next.
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 511 }))
                    {
                        AddWayNode(ends, 2);

                        Expect(ends, 511); // RR

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 512 }))
                    {
                        AddWayNode(ends, 3);

                        Expect(ends, 512); // RS

                        _temp_ends.AddFrom(ends);
                    }

                    ends.MoveFrom(_temp_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_temp_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional fixed sequence: tokens 513, 43 and 514, then the Alt6 choice, then token 516.
        /// Skip paths are way node 0; paths that enter at 513 are way node 1 and then go through
        /// every later Expect in order.
        /// </summary>
        protected void Opt10(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                AddWayNode(_backup_ends, 0);

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 513 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    // Only token 513 is tested before entering; the tokens after it are handled by
                    // Expect on the paths that remain.
                    Expect(ends, 513);

                    Expect(ends, 43);

                    Expect(ends, 514);

                    // Alt6 supplies the one token between 514 and 516.
                    Alt6(ends);

                    Expect(ends, 516);
                }

                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Choice among tokens 515, 381 and 151 as way nodes 0, 1 and 2, each read with a single
        /// Expect.
        /// </summary>
        protected void Alt6(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.MoveFrom(ends);

                WayPointList _temp_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 515 }))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 515);

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 381 }))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 381);

                        _temp_ends.AddFrom(ends);
                    }

                    ends.CopyFrom(_backup_ends);

                    // Test set for Alt
                    if (CheckLAToken(ends, new int[] { 151 }))
                    {
                        AddWayNode(ends, 2);

                        Expect(ends, 151);

                        _temp_ends.AddFrom(ends);
                    }

                    ends.MoveFrom(_temp_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(_temp_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Optional prefix made of identifierWayCalc followed by token 8, itself preceded by
        /// Opt12's optional prefix of the same shape. The skip test and the body test each use a
        /// long token list; a next token found in both marks the snapshot with way node 0 and sends
        /// the body paths on as way node 1.
        /// </summary>
        protected void Opt11(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                // Test set for Opt
                if (CheckLAToken(_backup_ends, new int[] { 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274 }))
                {
                    /* Body of Opt */
                    AddWayNode(_backup_ends, 0);
                }

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    // Reads the optional earlier prefix first, so the identifier read below is the
                    // one directly before token 8.
                    Opt12(ends);

                    identifierWayCalc(ends);

                    // The skip snapshot does not pass through these three calls, so only body
                    // paths are taken on through token 8.
                    Expect(ends, 8);
                }

                // Skip paths join the body paths here.
                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }

        /// <summary>
        /// Same shape as Opt11, one level deeper: an optional identifierWayCalc plus token 8,
        /// preceded by Opt13, with skip as way node 0 and body as way node 1 under long token test
        /// lists.
        /// </summary>
        protected void Opt12(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList _backup_ends = Helpers.WayPointListCache.Get();
            try
            {
                _backup_ends.CopyFrom(ends);

                // Test set for Opt
                if (CheckLAToken(_backup_ends, new int[] { 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274 }))
                {
                    /* Body of Opt */
                    AddWayNode(_backup_ends, 0);
                }

                // Test set for Opt
                if (CheckLAToken(ends, new int[] { 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274 }))
                {
                    /* Body of Opt */
                    AddWayNode(ends, 1);

                    // Opt13 handles any prefix that comes before this one, so the calls nest
                    // Opt11, Opt12 and Opt13 from outermost to innermost.
                    Opt13(ends);

                    identifierWayCalc(ends);

                    Expect(ends, 8);
                }

                // Returns skip and body paths together, and Opt11 then continues from them with
                // its own identifierWayCalc.
                ends.AddFrom(_backup_ends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_backup_ends);
            }
        }
    }
}
