/*
 * Works out, for a SELECT grammar, which parse positions can be reached from a starting set, so
 * that the tokens allowed next can be derived. Every routine takes a WayPointList named ends that
 * holds the positions reached so far. It rewrites that list in place to the positions reached
 * after its own piece of grammar, and it returns at once when the list is empty. Opt routines join
 * a skipped path with a taken path, Alt routines run each alternative from a saved copy and merge
 * what comes out, and Iter routines gather the positions after zero, one or more repetitions.
 * Scratch lists come from Helpers.WayPointListCache and always go back to it in finally blocks.
 * AddWayNode tags each path with the index of the choice it made.
 */

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// The ...WayCalc routines used here are in AccessParser.RuleWaysAndQueryParsing.cs;
    /// CheckLAToken, AddWayNode, Expect, ListAddWithWayNode and ServerVersion come from
    /// BaseParser or its bases. The numeric arguments to AddWayNode are choice indexes local
    /// to each routine, so reordering alternatives inside a routine changes the indexes
    /// recorded on the paths.
    /// </summary>
    internal partial class AccessParser : BaseParser
    {
        /// <summary>
        /// Only forwards both arguments to BaseParser; the routines below read SQLContext and
        /// ServerVersion, which this class does not declare itself.
        /// </summary>
        public AccessParser(BaseScanner scanner, BaseSQLContext sqlContext)
            : base(scanner, sqlContext)
        {
        }

        #region Parsing methods

        /// <summary>
        /// Two alternatives from the same start positions: selectStatement, entered on 240 or 308
        /// and followed by an optional 305 through Opt1, is tagged 0, and qualifiedName, entered on
        /// the sixteen-token identifier set, is tagged 1. The result is the union of both
        /// alternatives' end positions.
        /// </summary>
        protected void Alt1(WayPointList ends)
        {
            // Nothing to extend from an empty set, and returning before Get also avoids taking
            // pooled lists for no work.
            if (ends.Count == 0)
                return;

            // entry keeps the start positions for the whole routine, because ends is overwritten
            // by CopyFrom before each alternative and finally by the merged result.
            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                // branch collects each alternative's result apart from ends, so one alternative's
                // output never becomes the next alternative's start.
                try
                {
                    // check for var selectStatement
                    ends.CopyFrom(entry);
                    // The lookahead is checked on the fresh copy in ends, so this test sees the
                    // original start positions and not anything a previous alternative produced.
                    if (this.CheckLAToken(ends, new int[] { 240, 308 }))
                    {
                        this.AddWayNode(ends, 0);
                        // Opt1 runs on the positions after selectStatement, so 305 may follow a
                        // selectStatement once but never follows a qualifiedName.
                        this.selectStatementWayCalc(ends);
                        this.Opt1(ends);
                        branch.AddFrom(ends);
                    }

                    // check for var qualifiedName
                    ends.CopyFrom(entry);
                    // The same sixteen-token set gates every identifier-led path in this class
                    // (Iter1, Opt14 to Opt16, Alt8, Alt9, Alt10), so qualifiedName is entered
                    // exactly where those paths are.
                    if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.qualifiedNameWayCalc(ends);
                        branch.AddFrom(ends);
                    }

                    // ends becomes the merged result of both alternatives. Both alternatives must
                    // be added to branch first, or the caller would lose one alternative's end
                    // positions.
                    ends.MoveFrom(branch);
                }
                finally
                {
                    // finally returns branch to the cache whether the nested WayCalc calls finish
                    // normally or throw.
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                // entry is returned last, after branch, because it was taken first and the outer
                // try covers the inner one.
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Offers the caller both outcomes at this point: a copy that skips 305, tagged 0, and,
        /// when the lookahead is 305, the path that consumes it, tagged 1.
        /// </summary>
        protected void Opt1(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                // The skip copy is taken before ends changes, because the take path below modifies
                // ends in place.
                branch.CopyFrom(ends);
                // The skip path is tagged unconditionally here. Opt3 and Opt14 to Opt16 instead
                // tag it only when the lookahead fits a given set.
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 305 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Expect(ends, 305);
                }
                // Appending the skip copy last puts both the consumed and the not-consumed
                // positions in the result. Without it, the element would behave as mandatory.
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Optional orderByClause: skip path tagged 0, take path tagged 1 when the lookahead is
        /// 306.
        /// </summary>
        protected void Opt2(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 306 }))
                {
                    this.AddWayNode(ends, 1);
                    // No Expect for 306 is made here. The lookahead check only decides whether
                    // orderByClauseWayCalc runs.
                    this.orderByClauseWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Collects the end positions after any number of passes, where a pass is an identifier
        /// followed by one of Alt2's tokens. Trace from one start P: pass one yields positions
        /// after identifier 328 or identifier 329. These are saved and the loop runs again from
        /// them, so the result is P plus the positions after one, two, three or more such pairs.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                // The zero-pass exit is tagged 0 only when the lookahead is in the identifier set,
                // the same set a pass needs to start. Iter2 to Iter7 tag their exits
                // unconditionally.
                if (this.CheckLAToken(entry, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(entry, 0);
                }

                // The loop exits only once ends is empty. Every position a pass reaches is saved
                // into entry before the next check, so nothing reached is lost when the loop
                // stops.
                do
                {
                    // The check runs on the live ends, not on entry, so each pass starts from
                    // where the previous pass ended.
                    if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.identifierWayCalc(ends);
                        this.Alt2(ends);
                        // Saves this pass's end positions into entry with tag 0, like the
                        // zero-pass exit, so stopping after any pass is a valid outcome; ends
                        // carries on into the next pass.
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                // entry now holds the exit positions for every repetition count and becomes the
                // result in ends.
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Two single-token alternatives: 328 tagged 0 and 329 tagged 1, each tried on its own copy
        /// of the start positions. The same 328 also closes each identifier pair in Opt14 to Opt16.
        /// </summary>
        protected void Alt2(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 328 }))
                    {
                        this.AddWayNode(ends, 0);
                        this.Expect(ends, 328);
                        branch.AddFrom(ends);
                    }

                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 329 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 329);
                        branch.AddFrom(ends);
                    }

                    // Both single-token results are merged back into ends, which also feeds
                    // ListAddWithWayNode in Iter1.
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Repeats a pass made of 277, an optional 24 through Opt3, and a subQueryExpression. It
        /// keeps the positions after every pass count, including none.
        /// </summary>
        protected void Iter2(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                // Unlike Iter1, the exit with no passes is always tagged 0, whatever the
                // lookahead.
                this.AddWayNode(entry, 0);
                do
                {
                    if (this.CheckLAToken(ends, new int[] { 277 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 277);
                        this.Opt3(ends);
                        this.subQueryExpressionWayCalc(ends);
                        // Saves this pass's end positions into entry, so a following 277 may start
                        // another pass or the list may stop here.
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional 24 in front of a subQueryExpression. The skip path is tagged 0 only when the
        /// lookahead is 240 or 308, which is the gate set of Alt1's selectStatement and of Alt11's
        /// subSelectStatement path.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                if (this.CheckLAToken(entry, new int[] { 240, 308 }))
                {
                    this.AddWayNode(entry, 0);
                }
                // The take path is tagged 1 and consumes 24. Its positions are then merged with
                // the skip copy, so Iter2's subQueryExpression is analysed from both.
                if (this.CheckLAToken(ends, new int[] { 24 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Expect(ends, 24);
                }
                ends.AddFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Each pass needs lookahead 307, consumes it and analyses one orderByItem. Every list
        /// length from zero upward is kept, so the caller gets positions after the last item of any
        /// length.
        /// </summary>
        protected void Iter3(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                // Tagging the no-pass exit first means a list with no 307 after its first element
                // is already a finished result.
                this.AddWayNode(entry, 0);
                do
                {
                    if (this.CheckLAToken(ends, new int[] { 307 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 307);
                        this.orderByItemWayCalc(ends);
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Same body as Opt2: an optional orderByClause entered on 306, with the skip path tagged 0
        /// and the take path tagged 1.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 306 }))
                {
                    this.AddWayNode(ends, 1);
                    this.orderByClauseWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// An optional choice between 32 and 98, entered when either token is next. Alt3 then
        /// splits the two. The gate here is exactly the union of Alt3's two single-token gates.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                // Only the gate is checked here. The token itself is consumed inside Alt3, by the
                // Expect of whichever alternative matches.
                if (this.CheckLAToken(ends, new int[] { 32, 98 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Alt3(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Two single-token alternatives: 32 tagged 0 and 98 tagged 1, each run from its own copy
        /// of the start positions.
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    // Each alternative starts with a fresh copy of entry, so the 98 check is not
                    // influenced by what the 32 path did to ends.
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 32 }))
                    {
                        this.AddWayNode(ends, 0);
                        this.Expect(ends, 32);
                        branch.AddFrom(ends);
                    }

                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 98 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 98);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Each pass consumes 314 and then an expressionAnd. The positions before any 314 stay in
        /// entry as a valid exit, so zero passes is also a result.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                AddWayNode(entry, 0);
                do
                {
                    if (this.CheckLAToken(ends, new int[] { 314 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 314);
                        // After 314 only expressionAnd is analysed. A pass therefore ends where
                        // that expression ends, and the next 314 check runs from there.
                        this.expressionAndWayCalc(ends);
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Two ways into a subquery: a querySpecification entered on 240, tagged 0, or a
        /// queryExpression between 308 and 309, tagged 1. The two gates together are {240, 308},
        /// the same set that Alt1 and Opt3 use.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    // check for var subquery
                    ends.CopyFrom(entry);
                    // This path checks only 240 and calls no Expect here;
                    // querySpecificationWayCalc is handed the positions while 240 is still the
                    // lookahead.
                    if (this.CheckLAToken(ends, new int[] { 240 }))
                    {
                        this.AddWayNode(ends, 0);
                        this.querySpecificationWayCalc(ends);
                        branch.AddFrom(ends);
                    }

                    // check for var setQueryExpr
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 308 }))
                    {
                        this.AddWayNode(ends, 1);
                        // The 308 path consumes 308, analyses a full queryExpression and then
                        // requires 309 before its positions join branch.
                        this.Expect(ends, 308);
                        this.queryExpressionWayCalc(ends);
                        this.Expect(ends, 309);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// A two-way choice that makes intoClause optional: alternative 0 runs intoClause on 163,
        /// and alternative 1 is an empty path that is always present. The caller therefore always
        /// gets at least the start positions tagged 1.
        /// </summary>
        protected void Alt5(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    // check for var intoClause
                    ends.CopyFrom(entry);
                    // The DenyIntoClause flag is tested before the lookahead. When the syntax
                    // provider sets it, the 163 check is short-circuited and only the empty
                    // alternative contributes.
                    if ((!SQLContext.SyntaxProvider.DenyIntoClause && CheckLAToken(ends, new int[] { 163 })))
                    {
                        AddWayNode(ends, 0);
                        intoClauseWayCalc(ends);
                        branch.AddFrom(ends);
                    }

                    // The empty alternative starts from a fresh copy of entry, not from the
                    // intoClause result, so its positions are the start positions plus tag 1.
                    ends.CopyFrom(entry);
                    // Tagging without a lookahead check is what makes this alternative the
                    // always-taken empty path.
                    AddWayNode(ends, 1);
                    branch.AddFrom(ends);

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional fromClause entered on 129; the skip path is tagged 0 and the take path 1.
        /// </summary>
        protected void Opt6(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 129 }))
                {
                    this.AddWayNode(ends, 1);
                    // No Expect for 129 is made here. The check only decides whether
                    // fromClauseWayCalc runs from the current positions.
                    this.fromClauseWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Optional clause made of 297 followed by a logical expression. The skip and take paths
        /// are merged, so the positions after the expression and the positions before 297 both
        /// reach the caller.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 297 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Expect(ends, 297);
                    this.expressionLogicalWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Optional groupByList entered on 137. As in Opt2 and Opt6, the gate token is only checked
        /// here and is not consumed.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 137 }))
                {
                    this.AddWayNode(ends, 1);
                    this.groupByListWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Same shape as Opt7 with 139 as the leading token. The token is consumed here and then
        /// expressionLogicalWayCalc analyses what follows it.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 139 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Expect(ends, 139);
                    this.expressionLogicalWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Four alternatives from the same start: an always-taken empty path tagged 0, then single
        /// tokens 24, 104 and 310 tagged 1 to 3. Because the empty path is always included, the
        /// start positions always reach the caller along with any consumed-token positions.
        /// </summary>
        protected void Alt6(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entry);
                    // No lookahead check here: this is the empty alternative and is tagged 0 on a
                    // plain copy of entry.
                    this.AddWayNode(ends, 0);
                    branch.AddFrom(ends);

                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 24 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 24);
                        branch.AddFrom(ends);
                    }

                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 104 }))
                    {
                        this.AddWayNode(ends, 2);
                        this.Expect(ends, 104);
                        branch.AddFrom(ends);
                    }

                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 310 }))
                    {
                        this.AddWayNode(ends, 3);
                        this.Expect(ends, 310);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional clause: 269, then an expression, then Alt7. Alt7's empty alternative lets 215
        /// be left out after the expression.
        /// </summary>
        protected void Opt10(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 269 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Expect(ends, 269);
                    this.expressionWayCalc(ends);
                    // Alt7 runs on the positions after the expression, so 215 can only appear
                    // directly after it.
                    this.Alt7(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Either nothing, tagged 0 and always present, or 215, tagged 1. The start positions
        /// therefore always survive into the result.
        /// </summary>
        protected void Alt7(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entry);
                    this.AddWayNode(ends, 0);
                    branch.AddFrom(ends);

                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 215 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 215);
                        branch.AddFrom(ends);
                    }

                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional tableSource. The gate is the sixteen-token identifier set plus 308, the same
        /// set as Alt11's joinWithoutAlias gate.
        /// </summary>
        protected void Opt11(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 171, 18, 13, 16, 19, 191, 17, 308, 87, 11, 54, 3, 15, 233, 12, 14, 4 }))
                {
                    this.AddWayNode(ends, 1);
                    this.tableSourceWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Expressions separated by 307, zero or more additional items. Each pass consumes 307 and
        /// one expression, and the positions after every pass are saved as possible ends.
        /// </summary>
        protected void Iter5(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                this.AddWayNode(entry, 0);
                do
                {
                    if (this.CheckLAToken(ends, new int[] { 307 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 307);
                        this.expressionWayCalc(ends);
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional select list: one selectItem, then Iter6 for further items after 307. The long
        /// gate set includes 311, which Alt8 also takes as a whole-item alternative, and 308, which
        /// opens subqueries elsewhere in this class.
        /// </summary>
        protected void Opt12(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 221, 183, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 207, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 140, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 106, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 311, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 13, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 108, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 232, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 255, 318, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 73, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126 }))
                {
                    this.AddWayNode(ends, 1);
                    this.selectItemWayCalc(ends);
                    // Iter6 runs on the positions after the first selectItem, so 307 can only
                    // appear after an item, never at the start of the list.
                    this.Iter6(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Each pass consumes 307 and one more selectItem. Stopping after any item is kept as a
        /// valid exit.
        /// </summary>
        protected void Iter6(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                this.AddWayNode(entry, 0);
                do
                {
                    if (this.CheckLAToken(ends, new int[] { 307 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.Expect(ends, 307);
                        this.selectItemWayCalc(ends);
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Three forms of one select item: 311 alone, tagged 0; a dbObject followed by 312, tagged
        /// 1; or an expression with an optional alias through Opt13, tagged 2. The identifier set
        /// also lies inside the long expression set (14 and 4 appear in both), so an identifier
        /// lookahead starts both path 1 and path 2, and only the 312 after the object tells them
        /// apart.
        /// </summary>
        protected void Alt8(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(entry);
                    if (CheckLAToken(ends, new int[] { 311 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 311);
                        branch.AddFrom(ends);
                    }

                    // check for var dbObjAsterisk
                    ends.CopyFrom(entry);
                    if (CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.dbObjectWayCalc(ends);
                        // The dbObjAsterisk path requires 312 right after the object; positions
                        // that continue differently belong only to the expression path.
                        this.Expect(ends, 312);
                        branch.AddFrom(ends);
                    }

                    // check for var simpleSelectSubExpr
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 97, 220, 169, 150, 286, 123, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 322, 188, 146, 233, 247, 94, 10, 176, 103, 235, 49, 156, 134, 212, 295, 217, 53, 24, 83, 186, 88, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 229, 238, 317, 281, 297, 118, 71, 315, 260, 52, 62, 137, 248, 42, 110, 56, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 232, 7, 63, 67, 99, 192, 294, 147, 70, 171, 223, 6, 175, 183, 245, 86, 228, 274, 282, 298, 89, 256, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 106, 91, 279, 78, 259, 289, 230, 254, 320, 209, 30, 250, 253, 47, 141, 16, 127, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 301, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 316, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 237, 112, 3, 288, 159, 102, 241, 87, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 13, 255, 318, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 321, 28, 128, 84, 72, 231, 140, 299, 284, 168, 41, 319, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 21, 224, 239, 271, 126 }))
                    {
                        this.AddWayNode(ends, 2);
                        this.expressionWayCalc(ends);
                        // Opt13 runs after the expression, so an alias can follow an expression
                        // item but not 311 or the dbObject-and-312 form.
                        this.Opt13(ends);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional alias introduced by 31 and followed by aliasExpression. Opt17's gate also
        /// includes 31 next to the identifier set.
        /// </summary>
        protected void Opt13(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                if (this.CheckLAToken(ends, new int[] { 31 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Expect(ends, 31);
                    this.aliasExpressionWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Chains up to three identifier-and-328 pairs: Opt14 can take a pair and hands to Opt15,
        /// which can take another and hands to Opt16, which takes at most one more. Each take path
        /// runs the inner option before its own pair, so for a 328 b 328 c 328, Opt16 takes a,
        /// Opt15 takes b and Opt14 takes c.
        /// </summary>
        protected void Opt14(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                // The skip path is tagged 0 only when the lookahead is in the identifier set,
                // which is also the set the take path needs.
                if (this.CheckLAToken(branch, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(branch, 0);
                }

                if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(ends, 1);
                    // Opt15 runs before this level's identifier, so extra leading pairs are
                    // consumed first and this level's pair is always the last one in the text.
                    this.Opt15(ends);
                    this.identifierWayCalc(ends);
                    this.Expect(ends, 328);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Middle level of the chain: same shape as Opt14, but nests Opt16 instead of itself.
        /// </summary>
        protected void Opt15(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                if (this.CheckLAToken(branch, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(branch, 0);
                }

                if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(ends, 1);
                    this.Opt16(ends);
                    this.identifierWayCalc(ends);
                    this.Expect(ends, 328);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// Innermost level: takes at most one identifier and 328 with no further nesting. This caps
        /// the chain at three pairs.
        /// </summary>
        protected void Opt16(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                if (this.CheckLAToken(branch, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(branch, 0);
                }

                if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                {
                    this.AddWayNode(ends, 1);
                    this.identifierWayCalc(ends);
                    this.Expect(ends, 328);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }

        /// <summary>
        /// An alias as either an identifier on the sixteen-token set, tagged 0, or a string literal
        /// entered on 6, tagged 1.
        /// </summary>
        protected void Alt9(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    // check for var aliasName
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                    {
                        this.AddWayNode(ends, 0);
                        this.identifierWayCalc(ends);
                        branch.AddFrom(ends);
                    }

                    // check for var aliasString
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 6 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.stringLiteralWayCalc(ends);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Repeats joinedTable passes while the lookahead is one of 166, 78, 307, 152, 171 or 233.
        /// Tokens 171 and 233 are also in the identifier set, so a pass may begin on those
        /// identifier tokens as well as on 307.
        /// </summary>
        protected void Iter7(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                entry.CopyFrom(ends);
                // The exit with no passes is tagged 0 unconditionally, so a table source with no
                // joins after it is a complete result.
                AddWayNode(entry, 0);
                do
                {
                    if (this.CheckLAToken(ends, new int[] { 166, 78, 307, 152, 171, 233 }))
                    {
                        this.AddWayNode(ends, 1);
                        // joinedTableWayCalc consumes its own leading token; this routine only
                        // checks the gate and saves the positions after each pass into entry.
                        this.joinedTableWayCalc(ends);
                        this.ListAddWithWayNode(entry, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(entry);
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Three table-source forms: a joinedSubquery opened by 308 and continued in Alt11, tagged
        /// 0; a dbObject used with 308, a function parameter list and 309, tagged 1; or a dbObject
        /// with an optional alias through Opt17, tagged 2. Paths 1 and 2 share the identifier gate
        /// and the dbObject prefix, so both are explored for an identifier lookahead and only
        /// diverge on whether 308 follows the object.
        /// </summary>
        protected void Alt10(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    // check for var joinedSubquery
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 308 }))
                    {
                        this.AddWayNode(ends, 0);
                        this.Expect(ends, 308);
                        // Alt11 continues from the positions after 308, so both of its forms sit
                        // inside the opened pair and each must close with 309.
                        this.Alt11(ends);
                        branch.AddFrom(ends);
                    }

                    // check for var dbObj
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.dbObjectWayCalc(ends);
                        this.Expect(ends, 308);
                        // The parameter list is bracketed by Expect calls for 308 and 309; only
                        // positions after the closing 309 reach branch.
                        this.functionParametersListWayCalc(ends);
                        this.Expect(ends, 309);
                        branch.AddFrom(ends);
                    }

                    // check for var dbTable
                    ends.CopyFrom(entry);
                    if (this.CheckLAToken(ends, new int[] { 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13 }))
                    {
                        this.AddWayNode(ends, 2);
                        this.dbObjectWayCalc(ends);
                        // Opt17's skip path keeps the positions directly after the object, so a
                        // table without an alias is a complete dbTable.
                        this.Opt17(ends);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// The content after the 308 of a joinedSubquery: a tableSource then 309, tagged 0, or,
        /// when ServerVersion is at least 4, a subSelectStatement, 309 and an aliasObject, tagged
        /// 1. A 308 lookahead fits both gates, so with ServerVersion at least 4 both continuations
        /// are explored.
        /// </summary>
        protected void Alt11(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var entry = Helpers.WayPointListCache.Get();
            try
            {
                // create new stack
                entry.MoveFrom(ends);

                // create new variant
                var branch = Helpers.WayPointListCache.Get();
                try
                {
                    // check for var joinWithoutAlias
                    ends.CopyFrom(entry);
                    // Gate is the identifier set plus 308, the same set as Opt11. Nested
                    // tableSource input is allowed here before the closing 309.
                    if (this.CheckLAToken(ends, new int[] { 171, 18, 13, 16, 19, 191, 17, 308, 87, 11, 54, 3, 15, 233, 12, 14, 4 }))
                    {
                        this.AddWayNode(ends, 0);
                        this.tableSourceWayCalc(ends);
                        this.Expect(ends, 309);
                        branch.AddFrom(ends);
                    }

                    // check for var joinOrTableExpr
                    ends.CopyFrom(entry);
                    // ServerVersion is tested first, so below 4 the lookahead is not checked and
                    // this alternative adds nothing to branch.
                    if (ServerVersion >= 4 && CheckLAToken(ends, new int[] { 240, 308 }))
                    {
                        this.AddWayNode(ends, 1);
                        this.subSelectStatementWayCalc(ends);
                        this.Expect(ends, 309);
                        // The alias is analysed after 309, so this form requires the alias to
                        // follow the closed subselect rather than sit inside it.
                        this.aliasObjectWayCalc(ends);
                        branch.AddFrom(ends);
                    }

                    // merge current branch with total
                    ends.MoveFrom(branch);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(branch);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(entry);
            }
        }

        /// <summary>
        /// Optional aliasObject. The gate is the sixteen-token identifier set plus 31, which
        /// matches 31 introducing an alias in Opt13 and a bare identifier as the alias itself.
        /// </summary>
        protected void Opt17(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            var branch = Helpers.WayPointListCache.Get();
            try
            {
                branch.CopyFrom(ends);
                this.AddWayNode(branch, 0);
                // When the lookahead is outside this set, no alias is analysed and the tagged skip
                // copy carries the positions after the table name on to the caller.
                if (this.CheckLAToken(ends, new int[] { 18, 13, 16, 19, 191, 17, 171, 87, 11, 31, 54, 3, 15, 233, 12, 14, 4 }))
                {
                    this.AddWayNode(ends, 1);
                    this.aliasObjectWayCalc(ends);
                }
                ends.AddFrom(branch);
            }
            finally
            {
                Helpers.WayPointListCache.Put(branch);
            }
        }
        #endregion
    }
}
