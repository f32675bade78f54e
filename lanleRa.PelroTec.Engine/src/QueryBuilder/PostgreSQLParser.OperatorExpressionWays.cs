/*
 * Works out, for each piece of the expression grammar, which parse positions can be reached after
 * it, so that every possible continuation is kept instead of choosing one. Each method takes the
 * current set of parse ends in a WayPointList and leaves in that same list the ends reachable
 * after its piece. An empty list means no path survives, and every method then returns at once.
 * Alternatives restart from a saved copy for each branch and join the results. Optional and
 * repeated pieces merge a skip path back in, and AddWayNode records the number of each branch
 * taken. Scratch lists come from Helpers.WayPointListCache and are always returned in finally
 * blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
    internal partial class PostgreSQLParser : BaseParser {
        /// <summary>
        /// Leaves in ends the union of three alternatives: token 22 alone, token 66 alone, or token
        /// 67 followed by 68. These are recorded as branch numbers 0, 1 and 2. A branch whose
        /// lookahead check fails adds nothing, so if none match, ends comes back empty.
        /// </summary>
        protected void Alt29(WayPointList ends) {
            // An empty input means no parse path reached this point. Returning keeps it empty, and
            // every later step in the caller sees Count == 0 and also returns, so a dead path dies
            // out without any further work.
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                // The entry ends are taken over into mark so that every branch below can start
                // again from the same set of starting points.
                mark.MoveFrom(ends);

                // alt29 gathers the ends of every branch that succeeds. Branches are not
                // exclusive: each one that passes its check contributes, and ends is replaced by
                // the union only after all branches have run.
                WayPointList alt29 = Helpers.WayPointListCache.Get();
                try {
                    // ends is reloaded from mark before each branch because the previous branch's
                    // Expect calls advanced it. Without the reload, the second branch would start
                    // after token 22 instead of at the entry point.
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 22 })) {
                        // The second argument is the branch number. Moving a branch block changes
                        // which number is recorded for its token, so the order of these blocks has
                        // to stay as it is.
                        AddWayNode(ends, 0);
                        Expect(ends, 22);
                        alt29.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 66 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 66);
                        alt29.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 67 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 67);
                        // This branch adds to alt29 only after both 67 and then 68 are expected. A
                        // 67 without a following 68 leaves ends empty, so that branch adds
                        // nothing.
                        Expect(ends, 68);
                        alt29.AddFrom(ends);
                    }

                    // ends now holds every end reached by any branch. For example, if only the
                    // token-66 branch passed, ends holds just that branch's ends.
                    ends.MoveFrom(alt29);
                } finally {
                    // The scratch list goes back to the pool even if a branch throws, so it must
                    // not be touched after Put. mark is released the same way by the outer
                    // finally.
                    Helpers.WayPointListCache.Put(alt29);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Optional piece: token 69 followed by an operator expression, or nothing. Unlike the
        /// other optional methods here, the skip path is marked with node 0 without any lookahead
        /// check on the following token.
        /// </summary>
        protected void Opt34(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                // The copy in mark keeps the skip path: the entry ends as they are, marked with
                // branch 0. ends itself is used to try the optional part.
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                // Only if token 69 is accepted is branch 1 recorded and the tokens consumed.
                // Otherwise ends is not advanced here, and the skip copy is merged in afterwards.
                if (CheckLAToken(ends, new int[] { 69 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 69);
                    expressionOperWayCalc(ends);
                }
                // The result joins the ends after "69 expression" with the skip ends. A caller
                // therefore continues from both positions, for example right after the expression
                // and right before 69.
                ends.AddFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Chooses between an empty branch and a NOT-NULL-style continuation. The empty branch 0
        /// exists only when fStrictLogicalExpressions is false. In strict mode this piece must be
        /// present, or the path is dropped.
        /// </summary>
        protected void Alt30(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt30 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    // When the strict flag is set, this block adds nothing. If the check below
                    // also fails, alt30 stays empty, ends comes back empty, and the caller's path
                    // dies.
                    if (!fStrictLogicalExpressions) {
                        AddWayNode(ends, 0);
                        alt30.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    // Branch 1 is gated by CheckLANotComparisonOperator rather than by a token
                    // list. Both branches can add ends in the same call when the flag is off.
                    if (CheckLANotComparisonOperator(ends)) {
                        AddWayNode(ends, 1);
                        expressionIsNotNullWayCalc(ends);
                        alt30.AddFrom(ends);
                    }

                    ends.MoveFrom(alt30);
                } finally {
                    Helpers.WayPointListCache.Put(alt30);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Zero-or-more repetition of "operator, then Alt31", entered on lookahead 156 or 10. On
        /// exit, ends holds the exit point after zero, one or more repetitions. Each exit is marked
        /// with node 0, and each repetition taken is marked with node 1.
        /// </summary>
        protected void Iter12(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                // The exit after zero repetitions is stored in mark first. This way a path that
                // never loops still leaves through node 0.
                AddWayNode(mark, 0);
                // The loop ends only when ends is empty, and nothing in the body breaks out.
                // Ending the loop therefore relies on the called helpers draining ends once no
                // further repetition is possible.
                do {
                    if (CheckLAToken(ends,
                                new int[] { 156, 10 })) {
                        AddWayNode(ends, 1);
                        SQLOperatorWayCalc(ends);
                        Alt31(ends);
                        // The ends after this repetition are added to the exit set, marked with
                        // node 0. For example, with two rounds, mark holds the entry exit plus the
                        // exits after round one and after round two.
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                // ends is replaced by the collected exit set, so the caller sees every possible
                // stopping point of the repetition.
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Two alternatives: branch 0 runs with no lookahead check, and branch 1 runs on 81, 39 or
        /// 80. With lookahead 81, both branches run from the same copy and their ends are joined,
        /// so the ambiguity is kept.
        /// </summary>
        protected void Alt31(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt31 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    AddWayNode(ends, 0);
                    expressionIsNotNullWayCalc(ends);
                    alt31.AddFrom(ends);

                    ends.CopyFrom(mark);
                    // This token set is the start of expressionCompWithSetWayCalc. The same three
                    // tokens gate it in Alt40, Alt42 and Alt43.
                    if (CheckLAToken(ends,
                            new int[] { 81, 39, 80 })) {
                        AddWayNode(ends, 1);
                        expressionCompWithSetWayCalc(ends);
                        alt31.AddFrom(ends);
                    }

                    ends.MoveFrom(alt31);
                } finally {
                    Helpers.WayPointListCache.Put(alt31);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Same repetition and lookahead as Iter12, but each round parses only the operator, with
        /// no following Alt31.
        /// </summary>
        protected void Iter13(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends,
                                new int[] { 156, 10 })) {
                        AddWayNode(ends, 1);
                        SQLOperatorWayCalc(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// An empty branch exists only when fStrictLogicalExpressions is false. Branch 1 always
        /// tries an operator expression with no lookahead gate, so in strict mode the result is
        /// whatever expressionOperWayCalc leaves.
        /// </summary>
        protected void Alt32(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt32 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (!fStrictLogicalExpressions) {
                        AddWayNode(ends, 0);
                        alt32.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    AddWayNode(ends, 1);
                    expressionOperWayCalc(ends);
                    alt32.AddFrom(ends);

                    ends.MoveFrom(alt32);
                } finally {
                    Helpers.WayPointListCache.Put(alt32);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "optional 65, then 24, 40, Alt33, 41". The loop lookahead {24, 65} covers both
        /// starts: 65 when the option is taken, or 24 directly when it is skipped.
        /// </summary>
        protected void Iter14(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 24, 65 })) {
                        AddWayNode(ends, 1);
                        // Opt35 joins the paths with and without 65, so the Expect for 24 below
                        // runs for both together.
                        Opt35(ends);
                        Expect(ends, 24);
                        Expect(ends, 40);
                        // Alt33 sits between the expected 40 and 41. Its ends must reach 41,
                        // otherwise ends empties and this round adds nothing to the exit set.
                        Alt33(ends);
                        Expect(ends, 41);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Optional token 65. Branch 0, the skip path, is recorded only if CheckLAToken accepts 24,
        /// the token Iter14 expects right after this option.
        /// </summary>
        protected void Opt35(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                // The check is made on the skip copy. If it fails, mark is still merged below but
                // carries no node 0.
                if (CheckLAToken(mark, new int[] { 24 })) {
                    AddWayNode(mark, 0);
                }
                if (CheckLAToken(ends, new int[] { 65 })) {
                    AddWayNode(ends, 1);
                    // When 65 is accepted, it is consumed on ends as branch 1, and ends then sits
                    // just before the 24 that Iter14 expects.
                    Expect(ends, 65);
                }
                // The result joins the ends after 65 with the skip copy, so Iter14's Expect(24)
                // sees both.
                ends.AddFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Either a sub-select, gated on 48 or 40, or an expression list, gated on the large set.
        /// Token 40 appears in both gates, so with lookahead 40 both branches run and alt33 holds
        /// the ends of each.
        /// </summary>
        protected void Alt33(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt33 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 48, 40 })) {
                        AddWayNode(ends, 0);
                        subSelectStatementWayCalc(ends);
                        alt33.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    // This is the lookahead set for expressionsListWayCalc. Any token outside it
                    // and outside {48, 40} leaves alt33 empty, and the surrounding Iter14 round
                    // fails at its Expect(41).
                    if (CheckLAToken(ends, new int[] { 10,
                                191, 144, 187, 206, 166, 174, 18, 64, 63,
                                181, 188, 1, 77, 186, 76, 168, 163, 86, 22,
                                83, 17, 23, 157, 209, 8, 202, 178, 169, 176,
                                21, 6, 40, 196, 156, 200, 193, 198, 210, 162,
                                11, 173, 4, 13, 207, 66, 15, 177, 20, 92,
                                175, 190, 19, 3, 183, 204, 2, 24, 197, 179,
                                72, 192, 79, 172, 171, 89, 30, 75, 41, 195,
                                194, 184, 211, 170, 78, 7, 67, 185, 93, 199,
                                73, 180, 91, 9, 71, 164, 65, 16, 208, 212,
                                167, 85, 51, 90, 182, 88, 189, 201, 165, 203,
                                12, 205, 5, 14, 87, 94 })) {
                        AddWayNode(ends, 1);
                        expressionsListWayCalc(ends);
                        alt33.AddFrom(ends);
                    }

                    ends.MoveFrom(alt33);
                } finally {
                    Helpers.WayPointListCache.Put(alt33);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "30, then expression" for as long as token 30 follows. Each stopping point,
        /// including the one before any 30, goes into the exit set with node 0.
        /// </summary>
        protected void Iter15(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 30 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 30);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// The empty branch 0 exists only in non-strict mode. Branch 1 parses an IS NULL-style
        /// continuation but is skipped when the next token is 14, the token that Iter16 loops on.
        /// </summary>
        protected void Alt34(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt34 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (!fStrictLogicalExpressions) {
                        AddWayNode(ends, 0);
                        alt34.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    // Because of this CheckLANotToken guard, a 14 at this point never enters
                    // expressionIsNullWayCalc, and the non-strict empty branch becomes the only
                    // way forward.
                    if (CheckLANotToken(ends, new int[] { 14 })) {
                        AddWayNode(ends, 1);
                        expressionIsNullWayCalc(ends);
                        alt34.AddFrom(ends);
                    }

                    ends.MoveFrom(alt34);
                } finally {
                    Helpers.WayPointListCache.Put(alt34);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats a bare token 14 zero or more times. Each round only expects 14 and records the
        /// exit after it.
        /// </summary>
        protected void Iter16(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 14 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 14);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Two alternatives: token 10 alone (branch 0), or 156, 40, an optional identifier with 86,
        /// then 10 and 41 (branch 1). Both end having consumed a 10.
        /// </summary>
        protected void Alt35(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt35 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 10 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 10);
                        alt35.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    // Branch 1 needs the whole sequence. A failure at any Expect empties ends, and
                    // this branch then adds nothing to alt35.
                    if (CheckLAToken(ends, new int[] { 156 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 156);
                        Expect(ends, 40);
                        Opt36(ends);
                        Expect(ends, 10);
                        Expect(ends, 41);
                        alt35.AddFrom(ends);
                    }

                    ends.MoveFrom(alt35);
                } finally {
                    Helpers.WayPointListCache.Put(alt35);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Optional "identifier then 86" inside Alt35's second branch. The skip path gets node 0
        /// only when the next token is 10, which is what Alt35 expects straight after.
        /// </summary>
        protected void Opt36(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                if (CheckLAToken(mark, new int[] { 10 })) {
                    AddWayNode(mark, 0);
                }
                // This identifier start set does not contain 10. As a result, the skip mark and
                // the taken branch are decided by different tokens and do not overlap.
                if (CheckLAToken(ends, new int[] { 201,
                            208, 167, 18, 185, 202, 193, 199, 173, 188, 197,
                            196, 183, 192, 164, 209, 198, 172, 191, 203, 200,
                            165, 187, 206, 180, 20, 168, 178, 170, 189, 177,
                            184, 1, 204, 182, 2, 212, 210, 211, 166, 17,
                            174, 171, 21, 194, 181, 207, 186, 195, 175, 205,
                            190, 19, 179, 169, 176, 163 })) {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                    // After the identifier, 86 must follow. If it is missing, the taken path
                    // empties and only the skip copy is merged back.
                    Expect(ends, 86);
                }
                ends.AddFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// The empty branch 0 exists only in non-strict mode. Branch 1 parses an IS-check
        /// continuation but is skipped when the next token is 15, the token that Iter17 repeats.
        /// </summary>
        protected void Alt36(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt36 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (!fStrictLogicalExpressions) {
                        AddWayNode(ends, 0);
                        alt36.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLANotToken(ends, new int[] { 15 })) {
                        AddWayNode(ends, 1);
                        expressionIsCheckWayCalc(ends);
                        alt36.AddFrom(ends);
                    }

                    ends.MoveFrom(alt36);
                } finally {
                    Helpers.WayPointListCache.Put(alt36);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats a bare token 15 zero or more times, in the same exit-set pattern as Iter16.
        /// </summary>
        protected void Iter17(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 15 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 15);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// The empty branch 0 exists only in non-strict mode. Branch 1 parses an additive
        /// expression and needs two things: the lookahead is not 16, and it is in the listed start
        /// set.
        /// </summary>
        protected void Alt37(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt37 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (!fStrictLogicalExpressions) {
                        AddWayNode(ends, 0);
                        alt37.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    // Both checks run on the same ends, and the second runs only if the first
                    // passes. Both must accept before branch 1 is recorded.
                    if (CheckLANotToken(ends, new int[] { 16 }) &&
                            CheckLAToken(ends, new int[] { 10,
                                191, 144, 187, 206, 166, 174, 18, 181, 188, 1,
                                77, 186, 76, 168, 163, 86, 83, 17, 157, 209,
                                8, 202, 178, 169, 176, 21, 6, 40, 196, 156,
                                200, 193, 198, 210, 162, 11, 173, 4, 13, 207,
                                177, 20, 92, 175, 190, 19, 3, 183, 204, 2,
                                79, 197, 179, 72, 192, 172, 171, 89, 75, 195,
                                194, 184, 211, 170, 78, 7, 185, 93, 73, 180,
                                91, 9, 71, 164, 199, 208, 212, 167, 85, 51,
                                90, 88, 189, 201, 165, 203, 182, 12, 205, 5,
                                87, 94 })) {
                        AddWayNode(ends, 1);
                        expressionAddWayCalc(ends);
                        alt37.AddFrom(ends);
                    }

                    ends.MoveFrom(alt37);
                } finally {
                    Helpers.WayPointListCache.Put(alt37);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Each round expects 16, then an optional 65, then one of 71 to 74. The exit after every
        /// complete round is added with node 0.
        /// </summary>
        protected void Iter18(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 16 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 16);
                        // Opt37 and Alt38 must stay in this order, because Opt37 marks its skip
                        // path only when the next token is one that Alt38 accepts.
                        Opt37(ends);
                        Alt38(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Optional token 65. The skip path is marked as branch 0 only if the next token is 71, 74,
        /// 73 or 72, exactly the tokens Alt38 can consume next.
        /// </summary>
        protected void Opt37(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                // The order inside this array has no effect on the branch numbers. Those come from
                // Alt38's branch order: 71→0, 72→1, 73→2, 74→3.
                if (CheckLAToken(mark, new int[] { 71, 74,
                            73,
                            72 })) {
                    AddWayNode(mark, 0);
                }
                if (CheckLAToken(ends, new int[] { 65 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 65);
                }
                ends.AddFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Exactly one of four single tokens. The branch number follows the token: 71 is 0, 72 is
        /// 1, 73 is 2 and 74 is 3. Any other token leaves ends empty.
        /// </summary>
        protected void Alt38(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt38 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 71 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 71);
                        alt38.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 72 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 72);
                        alt38.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 73 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 73);
                        alt38.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 74 })) {
                        AddWayNode(ends, 3);
                        Expect(ends, 74);
                        alt38.AddFrom(ends);
                    }

                    ends.MoveFrom(alt38);
                } finally {
                    Helpers.WayPointListCache.Put(alt38);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "75 or 76, then a factor or set comparison". The lookahead {76, 75} is the union
        /// of Alt39's two branch tokens.
        /// </summary>
        protected void Iter19(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 76, 75 })) {
                        AddWayNode(ends, 1);
                        Alt39(ends);
                        Alt40(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Takes token 75 as branch 0 or 76 as branch 1. Alt45 numbers the same two tokens the
        /// other way round, so the recorded numbers differ between the two methods.
        /// </summary>
        protected void Alt39(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt39 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 75 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 75);
                        alt39.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 76 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 76);
                        alt39.AddFrom(ends);
                    }

                    ends.MoveFrom(alt39);
                } finally {
                    Helpers.WayPointListCache.Put(alt39);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Either a factor expression (branch 0) or a set comparison on 81, 39 or 80 (branch 1).
        /// None of 81, 39 or 80 is in the first set, so at most one branch runs for a given
        /// lookahead.
        /// </summary>
        protected void Alt40(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt40 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 10,
                                191, 144, 187, 206, 166, 174, 18, 181, 188, 1,
                                77, 186, 76, 168, 163, 86, 83, 17, 157, 209,
                                8, 202, 178, 169, 176, 21, 6, 40, 196, 156,
                                200, 193, 198, 210, 162, 11, 173, 4, 13, 207,
                                177, 20, 92, 175, 190, 19, 3, 183, 204, 2,
                                79, 197, 179, 72, 192, 172, 171, 89, 75, 195,
                                194, 184, 211, 170, 78, 7, 185, 93, 73, 180,
                                91, 9, 71, 164, 199, 208, 212, 167, 85, 51,
                                90, 88, 189, 201, 165, 203, 182, 12, 205, 5,
                                87, 94 })) {
                        AddWayNode(ends, 0);
                        expressionFactorWayCalc(ends);
                        alt40.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends,
                            new int[] { 81, 39, 80 })) {
                        AddWayNode(ends, 1);
                        expressionCompWithSetWayCalc(ends);
                        alt40.AddFrom(ends);
                    }

                    ends.MoveFrom(alt40);
                } finally {
                    Helpers.WayPointListCache.Put(alt40);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "51, 77 or 78, then an exponent-level expression or set comparison". The loop
        /// lookahead lists the same three tokens as Alt41.
        /// </summary>
        protected void Iter20(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends,
                                new int[] { 78, 51, 77 })) {
                        AddWayNode(ends, 1);
                        Alt41(ends);
                        Alt42(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Takes a single token as a branch: 51 as 0, 77 as 1 and 78 as 2.
        /// </summary>
        protected void Alt41(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt41 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 51 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 51);
                        alt41.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 77 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 77);
                        alt41.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 78 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 78);
                        alt41.AddFrom(ends);
                    }

                    ends.MoveFrom(alt41);
                } finally {
                    Helpers.WayPointListCache.Put(alt41);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Same choice as Alt40, except that branch 0 continues with expressionExpWayCalc. The two
        /// gate sets share no tokens, so at most one branch runs.
        /// </summary>
        protected void Alt42(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt42 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 10,
                                191, 144, 187, 206, 166, 174, 18, 181, 188, 1,
                                77, 186, 76, 168, 163, 86, 83, 17, 157, 209,
                                8, 202, 178, 169, 176, 21, 6, 40, 196, 156,
                                200, 193, 198, 210, 162, 11, 173, 4, 13, 207,
                                177, 20, 92, 175, 190, 19, 3, 183, 204, 2,
                                79, 197, 179, 72, 192, 172, 171, 89, 75, 195,
                                194, 184, 211, 170, 78, 7, 185, 93, 73, 180,
                                91, 9, 71, 164, 199, 208, 212, 167, 85, 51,
                                90, 88, 189, 201, 165, 203, 182, 12, 205, 5,
                                87, 94 })) {
                        AddWayNode(ends, 0);
                        expressionExpWayCalc(ends);
                        alt42.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends,
                            new int[] { 81, 39, 80 })) {
                        AddWayNode(ends, 1);
                        expressionCompWithSetWayCalc(ends);
                        alt42.AddFrom(ends);
                    }

                    ends.MoveFrom(alt42);
                } finally {
                    Helpers.WayPointListCache.Put(alt42);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "79, then a unary expression or set comparison" for as long as 79 follows.
        /// </summary>
        protected void Iter21(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 79 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 79);
                        Alt43(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Same structure as Alt40 and Alt42, except that branch 0 continues with
        /// expressionUnaryWayCalc.
        /// </summary>
        protected void Alt43(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt43 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 10,
                                191, 144, 187, 206, 166, 174, 18, 181, 188, 1,
                                77, 186, 76, 168, 163, 86, 83, 17, 157, 209,
                                8, 202, 178, 169, 176, 21, 6, 40, 196, 156,
                                200, 193, 198, 210, 162, 11, 173, 4, 13, 207,
                                177, 20, 92, 175, 190, 19, 3, 183, 204, 2,
                                79, 197, 179, 72, 192, 172, 171, 89, 75, 195,
                                194, 184, 211, 170, 78, 7, 185, 93, 73, 180,
                                91, 9, 71, 164, 199, 208, 212, 167, 85, 51,
                                90, 88, 189, 201, 165, 203, 182, 12, 205, 5,
                                87, 94 })) {
                        AddWayNode(ends, 0);
                        expressionUnaryWayCalc(ends);
                        alt43.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends,
                            new int[] { 81, 39, 80 })) {
                        AddWayNode(ends, 1);
                        expressionCompWithSetWayCalc(ends);
                        alt43.AddFrom(ends);
                    }

                    ends.MoveFrom(alt43);
                } finally {
                    Helpers.WayPointListCache.Put(alt43);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// A leading 76 or 75, read by Alt45, followed by another unary expression, or else an
        /// array element. The large set has neither 75 nor 76, so the two branches never both run.
        /// </summary>
        protected void Alt44(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt44 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 76, 75 })) {
                        AddWayNode(ends, 0);
                        Alt45(ends);
                        // The unary expression is parsed again after the sign token, so a run of
                        // signs is handled one token per call.
                        expressionUnaryWayCalc(ends);
                        alt44.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    // This gate set for expressionArrayElementWayCalc lacks 75 and 76, which go to
                    // branch 0. It also lacks 81, 39 and 80.
                    if (CheckLAToken(ends, new int[] { 10,
                                191, 144, 187, 206, 166, 174, 90, 181, 188, 1,
                                77, 186, 40, 168, 163, 86, 83, 17, 157, 209,
                                8, 202, 178, 169, 176, 21, 6, 196, 156, 200,
                                193, 198, 210, 162, 11, 173, 4, 13, 207, 177,
                                20, 92, 175, 190, 19, 78, 3, 183, 204, 2,
                                79, 197, 179, 72, 192, 172, 171, 89, 18, 195,
                                194, 184, 211, 170, 212, 7, 185, 93, 73, 180,
                                91, 9, 71, 164, 199, 208, 167, 85, 51, 182,
                                88, 189, 201, 165, 203, 12, 205, 5, 87, 94 })) {
                        AddWayNode(ends, 1);
                        expressionArrayElementWayCalc(ends);
                        alt44.AddFrom(ends);
                    }

                    ends.MoveFrom(alt44);
                } finally {
                    Helpers.WayPointListCache.Put(alt44);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Takes token 76 as branch 0 or 75 as branch 1. This is the reverse of Alt39's numbering.
        /// </summary>
        protected void Alt45(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.MoveFrom(ends);

                WayPointList alt45 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 76 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 76);
                        alt45.AddFrom(ends);
                    }

                    ends.CopyFrom(mark);
                    if (CheckLAToken(ends, new int[] { 75 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 75);
                        alt45.AddFrom(ends);
                    }

                    ends.MoveFrom(alt45);
                } finally {
                    Helpers.WayPointListCache.Put(alt45);
                }
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "82, expression, optional 83 expression, 84". Each completed round adds its exit
        /// with node 0, so several trailers in a row are all collected.
        /// </summary>
        protected void Iter22(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 82 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 82);
                        expressionWayCalc(ends);
                        // Opt38 marks its skip path only when 84 follows. This matches the
                        // Expect(84) straight after it, which closes the round.
                        Opt38(ends);
                        Expect(ends, 84);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Optional "83 then expression". Branch 0, the skip path, is marked only if the next token
        /// is 84. Otherwise the skip copy is merged unmarked.
        /// </summary>
        protected void Opt38(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                if (CheckLAToken(mark, new int[] { 84 })) {
                    AddWayNode(mark, 0);
                }
                if (CheckLAToken(ends, new int[] { 83 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 83);
                    // A second expression after 83 is parsed only on the taken branch. Its ends
                    // are then joined with the skip copy, ready for Iter22's Expect(84).
                    expressionWayCalc(ends);
                }
                ends.AddFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }

        /// <summary>
        /// Repeats "85, then a type" zero or more times, so any number of these suffixes in a row
        /// is accepted, and each stopping point is kept.
        /// </summary>
        protected void Iter23(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }

            WayPointList mark = Helpers.WayPointListCache.Get();
            try {
                mark.CopyFrom(ends);
                AddWayNode(mark, 0);
                do {
                    if (CheckLAToken(ends, new int[] { 85 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 85);
                        SQLTypeWayCalc(ends);
                        ListAddWithWayNode(mark, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(mark);
            } finally {
                Helpers.WayPointListCache.Put(mark);
            }
        }
    }
}
