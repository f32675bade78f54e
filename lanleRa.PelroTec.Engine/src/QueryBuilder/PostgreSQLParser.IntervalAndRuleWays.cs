/*
 * Works out every parse position a PostgreSQL SELECT can reach and records, at each choice, which
 * branch was taken; then replays those recorded choices to build a statement object. Each *WayCalc
 * method takes a WayPointList of live positions and moves it through one grammar rule. It does
 * this with Expect for fixed tokens and AltN, OptN and IterN helpers for choices, and leaves the
 * reachable end positions in the same list. The parse methods at the end read the way nodes back
 * with GetWayNode, so both sides must change together. Scratch lists are borrowed from
 * Helpers.WayPointListCache and returned in finally blocks.
 */
using System.Linq;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
        /// <summary>
        /// Token codes accepted by Alt71. The index of a code here is the alternative number that
        /// AddWayNode records, so inserting or reordering entries shifts the numbers every reader
        /// of those way nodes sees. The table has 55 entries: 163 is alternative 0, 212 is 49, and
        /// the trailing 17 is 50.
        /// </summary>
        private static readonly int[] KeywordAsIdentifierTokens =
        {
            163, 164, 165, 166, 167, 168, 169, 170, 171, 172,
            173, 174, 175, 176, 177, 178, 179, 180, 181, 182,
            183, 184, 185, 186, 187, 188, 189, 190, 191, 192,
            193, 194, 195, 196, 197, 198, 199, 200, 201, 202,
            203, 204, 205, 206, 207, 208, 209, 210, 211, 212,
            17, 19, 18, 20, 21
        };

        /// <summary>
        /// Alternative rule behind keywordAsIdentifierWayCalc. Each code in
        /// KeywordAsIdentifierTokens is its own branch, tried from the same saved start points. The
        /// points that get through any branch are merged into the result, so more than one branch
        /// may stay live.
        /// </summary>
        protected void Alt71(WayPointList ends)
        {
            // No live positions means nothing to extend. Returning here also avoids borrowing
            // cache lists, and every Alt and Opt method below returns the same way, so a dead path
            // costs almost nothing.
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                // ends1 keeps the incoming start points, and ends becomes the working list that
                // each branch overwrites.
                ends1.MoveFrom(ends);

                // ends0_0 gathers the end points of every branch that got through.
                WayPointList ends0_0 = Helpers.WayPointListCache.Get();
                try
                {
                    for (int i = 0; i < KeywordAsIdentifierTokens.Length; i++)
                    {
                        int token = KeywordAsIdentifierTokens[i];
                        // Reset the working list to the saved start points so a branch never
                        // begins where an earlier branch stopped.
                        ends.CopyFrom(ends1);
                        if (this.CheckLAToken(ends, token))
                        {
                            // Record the table index before consuming the token; for code 19 this
                            // records 51.
                            AddWayNode(ends, i);
                            Expect(ends, token);
                            // Merge instead of returning on the first match, so the loop always
                            // scans the whole table and every matching branch contributes.
                            ends0_0.AddFrom(ends);
                        }
                    }

                    // Only points that passed some branch were gathered in ends0_0, and that set
                    // becomes the result. If it is empty, every later rule method returns at its
                    // Count check.
                    ends.MoveFrom(ends0_0);
                    return;
                }
                finally
                {
                    // Returns the pooled list on every exit, including an exception from Expect or
                    // AddWayNode; on the normal path its points were already moved into ends.
                    Helpers.WayPointListCache.Put(ends0_0);
                }
            }
            finally
            {
                // ends1 goes back to the cache after ends0_0, once no branch needs the saved start
                // points.
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Three-way choice for stringLiteralWayCalc: code 9 records 0, code 8 records 1 and code 7
        /// records 2. It uses the same save, reset, try and merge steps as Alt71, written out per
        /// branch.
        /// </summary>
        protected void Alt72(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.MoveFrom(ends);

                WayPointList ends0_0 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 9))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 9);
                        ends0_0.AddFrom(ends);
                    }

                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 8))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 8);
                        ends0_0.AddFrom(ends);
                    }

                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 7))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 7);
                        ends0_0.AddFrom(ends);
                    }

                    ends.MoveFrom(ends0_0);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(ends0_0);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Optional part of intervalLiteralWayCalc that comes before the string literal. The skip
        /// path is a copy in ends1 that records way node 0 only when the lookahead is 7, 8 or 9,
        /// the codes Alt72 starts with. The take path needs 75 or 76, records 1 and continues into
        /// Alt73.
        /// </summary>
        protected void Opt54(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                // CopyFrom rather than MoveFrom, because ends must keep its points for the take
                // path.
                ends1.CopyFrom(ends);
                if (this.CheckLAToken(ends1, 7, 8, 9))
                {
                    AddWayNode(ends1, 0);
                }

                if (this.CheckLAToken(ends, 76, 75))
                {
                    AddWayNode(ends, 1);
                    Alt73(ends);
                }

                // Join the skip path to the take path's end points, so both remain possible for
                // the string literal that follows.
                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Choice used by Opt54's take path: code 75 records way node 0 and code 76 records 1, each
        /// consuming its token.
        /// </summary>
        protected void Alt73(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.MoveFrom(ends);

                WayPointList ends0_0 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 75))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 75);
                        ends0_0.AddFrom(ends);
                    }

                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 76))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 76);
                        ends0_0.AddFrom(ends);
                    }

                    ends.MoveFrom(ends0_0);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(ends0_0);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Optional interval qualifier after the interval string. Unlike Opt54, the skip path
        /// records node 0 without any lookahead test. The qualifier is taken with node 1 when the
        /// lookahead is any code from 97 through 102.
        /// </summary>
        protected void Opt55(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.CopyFrom(ends);
                AddWayNode(ends1, 0);
                if (this.CheckLAToken(ends, 100, 97, 98, 99, 101, 102))
                {
                    AddWayNode(ends, 1);
                    intervalQualifierWayCalc(ends);
                }

                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Interval qualifier with two overlapping branches. Branch 0 needs 98 through 102 (not 97)
        /// and reads a start field, token 68, then an end field; branch 1 also accepts 97 and reads
        /// a single field. With lookahead 100 both branches run and both results are merged, so
        /// later tokens such as the 68 decide which one survives.
        /// </summary>
        protected void Alt74(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.MoveFrom(ends);

                WayPointList ends0_0 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 100, 98, 99, 101, 102))
                    {
                        AddWayNode(ends, 0);
                        startFieldWayCalc(ends);
                        Expect(ends, 68);
                        endFieldWayCalc(ends);
                        ends0_0.AddFrom(ends);
                    }

                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 100, 97, 98, 99, 101, 102))
                    {
                        AddWayNode(ends, 1);
                        singleDatetimeFieldWayCalc(ends);
                        ends0_0.AddFrom(ends);
                    }

                    ends.MoveFrom(ends0_0);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(ends0_0);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Optional bracketed part after a start field. The skip path records 0; with lookahead 40
        /// the take path records 1 and expects 40, 3 and 41 in that order. Opt57 and Opt58 have the
        /// same shape.
        /// </summary>
        protected void Opt56(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.CopyFrom(ends);
                AddWayNode(ends1, 0);
                if (this.CheckLAToken(ends, 40))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    Expect(ends, 3);
                    Expect(ends, 41);
                }

                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// End field. Branch 0 is a non-second field on 98 through 102; branch 1 is token 97,
        /// optionally followed by Opt57's 40, 3, 41. The two lookahead sets do not overlap, so for
        /// a given point at most one branch passes its check.
        /// </summary>
        protected void Alt75(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.MoveFrom(ends);

                WayPointList ends0_0 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 100, 98, 99, 101, 102))
                    {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        ends0_0.AddFrom(ends);
                    }

                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 97))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 97);
                        Opt57(ends);
                        ends0_0.AddFrom(ends);
                    }

                    ends.MoveFrom(ends0_0);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(ends0_0);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Same shape as Opt56, applied after token 97 in the end field.
        /// </summary>
        protected void Opt57(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.CopyFrom(ends);
                AddWayNode(ends1, 0);
                if (this.CheckLAToken(ends, 40))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    Expect(ends, 3);
                    Expect(ends, 41);
                }

                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Single datetime field, like Alt75 except that each branch has its own trailing option.
        /// Opt58 follows the non-second field, and Opt59 follows 97; Opt59 can also read a second
        /// number.
        /// </summary>
        protected void Alt76(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.MoveFrom(ends);

                WayPointList ends0_0 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 100, 98, 99, 101, 102))
                    {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        Opt58(ends);
                        ends0_0.AddFrom(ends);
                    }

                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 97))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 97);
                        Opt59(ends);
                        ends0_0.AddFrom(ends);
                    }

                    ends.MoveFrom(ends0_0);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(ends0_0);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Same 40, 3, 41 option as Opt56, reached after a non-second field in Alt76.
        /// </summary>
        protected void Opt58(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.CopyFrom(ends);
                AddWayNode(ends1, 0);
                if (this.CheckLAToken(ends, 40))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    Expect(ends, 3);
                    Expect(ends, 41);
                }

                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// After 97, this option reads 40 and 3, then Opt60's optional part, then 41. The skip path
        /// records 0 and the take path records 1.
        /// </summary>
        protected void Opt59(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.CopyFrom(ends);
                AddWayNode(ends1, 0);
                if (this.CheckLAToken(ends, 40))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    Expect(ends, 3);
                    Opt60(ends);
                    Expect(ends, 41);
                }

                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// Inner option of Opt59. The skip path records node 0 only when the lookahead is 41, the
        /// token Opt59 expects next; the take path reads 30 then 3. So 97 40 3 30 3 41 goes through
        /// the take path, and 97 40 3 41 goes through the skip path.
        /// </summary>
        protected void Opt60(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends1 = Helpers.WayPointListCache.Get();
            try
            {
                ends1.CopyFrom(ends);
                if (this.CheckLAToken(ends1, 41))
                {
                    AddWayNode(ends1, 0);
                }

                if (this.CheckLAToken(ends, 30))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                    Expect(ends, 3);
                }

                ends.AddFrom(ends1);
                return;
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends1);
            }
        }

        /// <summary>
        /// root node
        /// </summary>
        /// <param name="ends">The ends.</param>
        public void PostgreSQLWayCalc(WayPointList ends)
        {
            // After the statement, Opt1 handles the optional tail; PostgreSQL() reads one more way
            // node after selectStatement to match it.
            this.selectStatementWayCalc(ends);
            Opt1(ends);
        }

        public void selectStatementWayCalc(WayPointList ends)
        {
            // Opt2 to Opt5 are the four optional parts whose way nodes selectStatement reads in
            // this order: order-by, limit, offset, then a trailing token.
            this.queryExpressionWayCalc(ends);
            Opt2(ends);
            Opt3(ends);
            Opt4(ends);
            Opt5(ends);
            return;
        }

        public void queryExpressionWayCalc(WayPointList ends)
        {
            this.subQueryExpressionWayCalc(ends);
            Iter1(ends);
            return;
        }

        public void orderByClauseWayCalc(WayPointList ends)
        {
            // Order-by starts with codes 28 and 29, needs at least one item, and takes further
            // items through Iter2.
            Expect(ends, 28);
            Expect(ends, 29);
            this.orderByItemWayCalc(ends);
            Iter2(ends);
            return;
        }

        public void limitClauseWayCalc(WayPointList ends)
        {
            // Limit is code 26 followed by one code-3 token; offsetClauseWayCalc has the same
            // shape with 27.
            Expect(ends, 26);
            Expect(ends, 3);
            return;
        }

        public void offsetClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 27);
            Expect(ends, 3);
            return;
        }

        public void subSelectStatementWayCalc(WayPointList ends)
        {
            // Same start as selectStatementWayCalc, but with three optional parts instead of four.
            this.queryExpressionWayCalc(ends);
            Opt7(ends);
            Opt8(ends);
            Opt9(ends);
            return;
        }

        public void orderByItemWayCalc(WayPointList ends)
        {
            // Each item is a full expression followed by two independent optional parts.
            this.expressionWayCalc(ends);
            Opt10(ends);
            Opt11(ends);
            return;
        }

        public void expressionWayCalc(WayPointList ends)
        {
            // Top of the operator layers. Each layer first runs the next tighter layer and then
            // its own Iter helper, down through expressionAnd, expressionNot, expressionAdd,
            // expressionFactor, expressionExp and expressionUnary.
            this.expressionAndWayCalc(ends);
            Iter3(ends);
            return;
        }

        public void subQueryExpressionWayCalc(WayPointList ends)
        {
            Alt4(ends);
            return;
        }

        public void querySpecificationWayCalc(WayPointList ends)
        {
            // The select clause is required, Alt5 then chooses the next part, and four optional
            // parts follow in fixed order.
            this.selectClauseWayCalc(ends);
            Alt5(ends);
            Opt12(ends);
            Opt13(ends);
            Opt14(ends);
            Opt15(ends);
            return;
        }

        public void selectClauseWayCalc(WayPointList ends)
        {
            // Code 48 must come first; Alt6 chooses a part before the select list.
            Expect(ends, 48);
            Alt6(ends);
            this.selectListWayCalc(ends);
            return;
        }

        public void intoClauseWayCalc(WayPointList ends)
        {
            // Code 44, two independent options, then a qualified name.
            Expect(ends, 44);
            Opt16(ends);
            Opt17(ends);
            this.qualifiedNameWayCalc(ends);
            return;
        }

        public void fromClauseWayCalc(WayPointList ends)
        {
            // Code 54, which extractExpressionWayCalc also expects between its field and its
            // expression.
            Expect(ends, 54);
            Opt18(ends);
            return;
        }

        public void groupByListWayCalc(WayPointList ends)
        {
            // Code 50 then 29; 29 is also the second token of orderByClauseWayCalc. One expression
            // is required, and more come through Iter4.
            Expect(ends, 50);
            Expect(ends, 29);
            this.expressionWayCalc(ends);
            Iter4(ends);
            return;
        }

        public void qualifiedNameWayCalc(WayPointList ends)
        {
            // Iter5 runs before the final identifier, so a qualified name always ends in an
            // identifier.
            Iter5(ends);
            this.identifierWayCalc(ends);
            return;
        }

        public void selectListWayCalc(WayPointList ends)
        {
            Opt19(ends);
            return;
        }

        public void selectItemWayCalc(WayPointList ends)
        {
            Alt8(ends);
            return;
        }

        public void dbObjectWayCalc(WayPointList ends)
        {
            Opt21(ends);
            this.identifierWayCalc(ends);
            return;
        }

        public void aliasExpressionWayCalc(WayPointList ends)
        {
            this.identifierWayCalc(ends);
            return;
        }

        public void tableSourceWayCalc(WayPointList ends)
        {
            this.subTableSourceWayCalc(ends);
            Iter7(ends);
            return;
        }

        public void subTableSourceWayCalc(WayPointList ends)
        {
            Alt12(ends);
            return;
        }

        public void joinedTableWayCalc(WayPointList ends)
        {
            Alt14(ends);
            return;
        }

        public void aliasObjectWayCalc(WayPointList ends)
        {
            Opt28(ends);
            this.identifierWayCalc(ends);
            return;
        }

        public void functionParametersListWayCalc(WayPointList ends)
        {
            Opt29(ends);
            return;
        }

        public void expressionAndWayCalc(WayPointList ends)
        {
            this.expressionNotWayCalc(ends);
            Iter10(ends);
            return;
        }

        public void expressionNotWayCalc(WayPointList ends)
        {
            Alt18(ends);
            return;
        }

        public void expressionCompareWayCalc(WayPointList ends)
        {
            Alt19(ends);
            Opt30(ends);
            return;
        }

        public void expressionGreatLessWayCalc(WayPointList ends)
        {
            Alt21(ends);
            Opt31(ends);
            return;
        }

        public void expressionCompWithSetWayCalc(WayPointList ends)
        {
            // Alt24 picks the comparison, then Alt25 runs between codes 40 and 41.
            Alt24(ends);
            Expect(ends, 40);
            Alt25(ends);
            Expect(ends, 41);
            return;
        }

        public void expressionLogicalWayCalc(WayPointList ends)
        {
            Alt26(ends);
            return;
        }

        public void expressionBetweenWayCalc(WayPointList ends)
        {
            Alt27(ends);
            Iter11(ends);
            return;
        }

        public void expressionOvelapsWayCalc(WayPointList ends)
        {
            // Two operand pairs, each written as 40, operand, 30, operand, 41, joined by code 70.
            // Each of the eleven steps narrows the live points in a fixed order.
            Expect(ends, 40);
            expressionOperWayCalc(ends);
            Expect(ends, 30);
            expressionOperWayCalc(ends);
            Expect(ends, 41);
            Expect(ends, 70);
            Expect(ends, 40);
            expressionOperWayCalc(ends);
            Expect(ends, 30);
            expressionOperWayCalc(ends);
            Expect(ends, 41);
            return;
        }

        public void expressionLikeWayCalc(WayPointList ends)
        {
            // Alt28, the optional Opt33, and Alt29 come before the right-hand operand; Opt34 ends
            // the rule.
            Alt28(ends);
            Opt33(ends);
            Alt29(ends);
            expressionOperWayCalc(ends);
            Opt34(ends);
            return;
        }

        public void expressionOperWayCalc(WayPointList ends)
        {
            // Alt30 picks the operand form; Iter12 and Iter13 then run one after the other on the
            // resulting points.
            Alt30(ends);
            Iter12(ends);
            Iter13(ends);
            return;
        }

        public void expressionInWayCalc(WayPointList ends)
        {
            Alt32(ends);
            Iter14(ends);
            return;
        }

        public void expressionsListWayCalc(WayPointList ends)
        {
            this.expressionWayCalc(ends);
            Iter15(ends);
            return;
        }

        public void expressionIsNotNullWayCalc(WayPointList ends)
        {
            Alt34(ends);
            Iter16(ends);
            return;
        }

        public void SQLOperatorWayCalc(WayPointList ends)
        {
            Alt35(ends);
            return;
        }

        public void expressionIsNullWayCalc(WayPointList ends)
        {
            Alt36(ends);
            Iter17(ends);
            return;
        }

        public void expressionIsCheckWayCalc(WayPointList ends)
        {
            Alt37(ends);
            Iter18(ends);
            return;
        }

        public void expressionAddWayCalc(WayPointList ends)
        {
            // Addition sits on factor, factor on exp and exp on unary, so each tighter layer
            // finishes before the looser layer's Iter runs.
            this.expressionFactorWayCalc(ends);
            Iter19(ends);
            return;
        }

        public void expressionFactorWayCalc(WayPointList ends)
        {
            this.expressionExpWayCalc(ends);
            Iter20(ends);
            return;
        }

        public void expressionExpWayCalc(WayPointList ends)
        {
            this.expressionUnaryWayCalc(ends);
            Iter21(ends);
            return;
        }

        public void expressionUnaryWayCalc(WayPointList ends)
        {
            Alt44(ends);
            return;
        }

        public void expressionArrayElementWayCalc(WayPointList ends)
        {
            // Array-element access wraps cast, which wraps term; Iter22 runs after the cast layer.
            this.expressionCastWayCalc(ends);
            Iter22(ends);
            return;
        }

        public void expressionCastWayCalc(WayPointList ends)
        {
            this.expressionTermWayCalc(ends);
            Iter23(ends);
            return;
        }

        public void expressionTermWayCalc(WayPointList ends)
        {
            Alt46(ends);
            return;
        }

        public void SQLTypeWayCalc(WayPointList ends)
        {
            Alt50(ends);
            return;
        }

        public void identifierWayCalc(WayPointList ends)
        {
            Alt58(ends);
            return;
        }

        public void constantWayCalc(WayPointList ends)
        {
            Alt59(ends);
            return;
        }

        public void dbColumnWayCalc(WayPointList ends)
        {
            Opt47(ends);
            this.identifierWayCalc(ends);
            return;
        }

        public void SQLFunctionWayCalc(WayPointList ends)
        {
            this.qualifiedNameWayCalc(ends);
            // Function call: a qualified name, then Alt63 between 40 and 41, the same bracketing
            // as expressionCompWithSetWayCalc.
            Expect(ends, 40);
            Alt63(ends);
            Expect(ends, 41);
            return;
        }

        public void caseFunctionWayCalc(WayPointList ends)
        {
            // Case form: 157, an optional Opt52, then 158 expression 159 expression at least once
            // with more through Iter26, an optional Opt53, and finally 161.
            Expect(ends, 157);
            Opt52(ends);
            Expect(ends, 158);
            expressionWayCalc(ends);
            Expect(ends, 159);
            expressionWayCalc(ends);
            Iter26(ends);
            Opt53(ends);
            Expect(ends, 161);
            return;
        }

        public void castFunctionWayCalc(WayPointList ends)
        {
            // Cast form: 162, 40, an expression, 53, a type and 41, all required and in this
            // order.
            Expect(ends, 162);
            Expect(ends, 40);
            expressionWayCalc(ends);
            Expect(ends, 53);
            SQLTypeWayCalc(ends);
            Expect(ends, 41);
            return;
        }

        public void numericValueFunctionWayCalc(WayPointList ends)
        {
            Alt65(ends);
            return;
        }

        public void extractExpressionWayCalc(WayPointList ends)
        {
            // Extract form: 94 and 40, a field from Alt67, 54, an expression, then 41.
            Expect(ends, 94);
            Expect(ends, 40);
            extractFieldWayCalc(ends);
            Expect(ends, 54);
            expressionWayCalc(ends);
            Expect(ends, 41);
            return;
        }

        public void lengthExpressionWayCalc(WayPointList ends)
        {
            // Alt66 chooses the leading token; the bracketed expression after it is the same for
            // every choice.
            Alt66(ends);
            Expect(ends, 40);
            expressionWayCalc(ends);
            Expect(ends, 41);
            return;
        }

        public void extractFieldWayCalc(WayPointList ends)
        {
            Alt67(ends);
            return;
        }

        public void datetimeFieldWayCalc(WayPointList ends)
        {
            Alt68(ends);
            return;
        }

        public void timeZoneFieldWayCalc(WayPointList ends)
        {
            Alt69(ends);
            return;
        }

        public void nonSecondDatetimeFieldWayCalc(WayPointList ends)
        {
            Alt70(ends);
            return;
        }

        public void SQLTypeUserWayCalc(WayPointList ends)
        {
            this.qualifiedNameWayCalc(ends);
            return;
        }

        public void keywordAsIdentifierWayCalc(WayPointList ends)
        {
            // Routes to Alt71, whose recorded node is the index into KeywordAsIdentifierTokens.
            Alt71(ends);
            return;
        }

        public void stringLiteralWayCalc(WayPointList ends)
        {
            Alt72(ends);
            return;
        }

        public void intervalLiteralWayCalc(WayPointList ends)
        {
            // Interval literal. For 144 75 9, Opt54 records 1 and Alt73 records 0, Alt72 then
            // records 0 for the 9, and Opt55 decides on whatever follows.
            Expect(ends, 144);
            Opt54(ends);
            this.stringLiteralWayCalc(ends);
            Opt55(ends);
            return;
        }

        public void intervalQualifierWayCalc(WayPointList ends)
        {
            Alt74(ends);
            return;
        }

        public void startFieldWayCalc(WayPointList ends)
        {
            // Start field is a non-second field with Opt56's optional 40, 3, 41 after it.
            this.nonSecondDatetimeFieldWayCalc(ends);
            Opt56(ends);
            return;
        }

        public void endFieldWayCalc(WayPointList ends)
        {
            Alt75(ends);
            return;
        }

        public void singleDatetimeFieldWayCalc(WayPointList ends)
        {
            Alt76(ends);
            return;
        }

        /// <summary>
        /// root node
        /// </summary>
        public void PostgreSQL()
        {
            SQLSelectStatement stmt;
            this.selectStatement(out stmt);
            // Data 1 means the optional tail was taken; Get consumes that token.
            if (GetWayNode().Data == 1)
            {
                Get();
            }
        }

        public void selectStatement(out SQLSelectStatement stmt)
        {
            // The statement is bound to this.SQLContext before any clause is parsed, so clause
            // parsers fill an existing object.
            stmt = new SQLSelectStatement(this.SQLContext);
            // Limit and offset are stored on the extender, not on stmt. The explicit cast throws
            // InvalidCastException if the extender is any other type.
            PostgreSQLSubSelectStatementExtender ext = (PostgreSQLSubSelectStatementExtender)stmt.Extender;
            this.queryExpression(stmt);
            // These four checks rely on the way nodes that Opt2 to Opt5 recorded in
            // selectStatementWayCalc, in the same order. Reordering one side gives a decision to
            // the wrong clause.
            if (GetWayNode().Data == 1)
            {
                this.orderByClause(out stmt.OrderBy);
            }
            if (GetWayNode().Data == 1)
            {
                this.limitClause(out ext.Limit);
            }
            if (GetWayNode().Data == 1)
            {
                this.offsetClause(out ext.Offset);
            }
            // The fourth recorded choice: a value of 1 consumes one trailing token with Get.
            if (GetWayNode().Data == 1)
            {
                Get();
            }
        }
    }
}
