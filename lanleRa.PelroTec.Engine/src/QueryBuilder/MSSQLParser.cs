/*
 * Works out the parse positions that can follow each part of a query by following every possible
 * path at once, not one at a time. Each rule takes a WayPointList of live positions and changes it
 * in place, so the positions left in ends are the rule's result and become the input of whatever
 * the caller runs next. Three shapes repeat. Opt rules keep a skip copy of the input and merge it
 * back after trying the optional part. Iter rules collect each completed repetition in a saved
 * list and return that list when the loop finishes. Alt rules run every branch from the same saved
 * input and merge what each leaves, and every rule takes scratch lists from
 * Helpers.WayPointListCache and returns them in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  using System;

  using lanleRa.PelroTec.Engine.QueryBuilder;

  using TokenType = System.Int32;

    internal partial class MSSQLParser : BaseParser
    {
        /// <summary>
        /// Hands scanner and sqlContext straight to BaseParser and adds no fields here, so the
        /// rules below keep no state between calls except the WayPointList passed to them.
        /// </summary>
        public MSSQLParser(BaseScanner scanner, BaseSQLContext sqlContext)
            : base(scanner, sqlContext)
        {
        }

        #region production rules

        /// <summary>
        /// Optional token 200. The skip copy in begins gets way node 0 and the input in ends gets
        /// way node 1 before it passes through the check and Expect, so the two outcomes can be
        /// told apart once they are merged back into ends.
        /// </summary>
        protected void Opt1(WayPointList ends)
        {
            // An empty set means no position reached this rule, so it returns at once, leaves ends
            // empty and takes no pooled list. Every rule below opens with this guard.
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                // Copy rather than move, because ends must keep its positions for the lookahead
                // check below.
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 200 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 200);
                }

                // This merges rather than replaces, so ends holds both the positions past token
                // 200 and the skip copies that never touched it. That is what makes the token
                // optional for the caller.
                ends.AddFrom(begins);
            }
            finally {
                // The pooled list goes back to the cache in finally, so it is returned even when
                // Expect or a sub-rule throws. Every rule below releases its lists the same way,
                // inner list first in the Alt rules.
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 201. begins starts as the input tagged 0, the path
        /// with no repetitions. Each pass that consumes a 201 is recorded into begins through
        /// ListAddWithWayNode, so begins grows to hold the position after zero, one, two items and
        /// so on.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                // Each pass works on the positions left by the previous pass, so the n-th pass
                // only sees positions that got through n-1 items. The loop exits only once ends is
                // empty, so only the calls in its body can end it.
                do {
                    if (CheckLAToken(ends, new int[] { 201 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 201);

                        // The recording happens inside the matched branch, so a pass whose
                        // lookahead check fails adds nothing to begins.
                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                // ends is empty here because the loop only exits on that, so after MoveFrom the
                // result is exactly what begins collected: the zero-item path plus the end of
                // every completed item.
                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Two alternatives. A lookahead of 103 or 203 takes branch 0, which only tags the
        /// positions and consumes nothing. A lookahead of 196 takes branch 1 into
        /// withClauseWayCalc.
        /// </summary>
        protected void Alt1(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                // The input is parked in begins so that every branch can restart from it. ends
                // then serves as each branch's scratch list, and finalyEnds collects what each
                // branch leaves.
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();
                try {
                    // Each branch restarts from a fresh copy of begins, so the narrowing done by
                    // one branch's check never reaches the next branch.
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 103, 203 })) {
                        AddWayNode(ends, 0);
                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    // The && short-circuits, so when ServerVersion is below 9 the lookahead is
                    // never checked and branch 1 adds nothing to finalyEnds.
                    if (ServerVersion >= 9 && CheckLAToken(ends, new int[] { 196 })) {
                        AddWayNode(ends, 1);
                        withClauseWayCalc(ends);
                        finalyEnds.AddFrom(ends);
                    }

                    // What the branches pooled in finalyEnds is handed back through ends. With
                    // both branches matching, the caller gets positions tagged 0 and 1 side by
                    // side.
                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional clause entered on lookahead 192. No Expect for 192 runs in this rule before
        /// orderByClauseWayCalc is called. Otherwise it has the same skip-and-merge shape as Opt1,
        /// with skip tag 0 and taken tag 1.
        /// </summary>
        protected void Opt2(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 192 })) {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional clause entered on lookahead 101 and handed to computeClauseWayCalc with no
        /// Expect of its own. The skip copy tagged 0 is merged back afterwards.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 101 })) {
                    AddWayNode(ends, 1);
                    computeClauseWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional clause entered on lookahead 52 and handed to forClauseWayCalc. The skip copy
        /// tagged 0 always rejoins ends after the attempt.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 52 })) {
                    AddWayNode(ends, 1);
                    forClauseWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional clause entered on lookahead 186 and handed to optionClauseWayCalc. The skip and
        /// taken paths get way nodes 0 and 1 as in Opt1.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 186 })) {
                    AddWayNode(ends, 1);
                    optionClauseWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// The same steps as Opt1: optional token 200, skip path tagged 0, consumed path tagged 1,
        /// both merged into ends.
        /// </summary>
        protected void Opt6(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 200 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 200);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// The same steps as Iter1: zero or more repetitions of token 201, each completed one
        /// recorded into begins, which becomes the result once ends runs empty.
        /// </summary>
        protected void Iter2(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 201 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 201);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 202 followed by withClauseItemWayCalc. Only a position
        /// that gets through both steps of a pass is recorded into begins.
        /// </summary>
        protected void Iter3(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 202 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 202);
                        withClauseItemWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Repeats Alt2 followed by subQueryExpressionWayCalc. The entry set 28, 111, 157 is
        /// exactly the union of the first tokens of Alt2's three branches, and Alt2 then checks
        /// them one by one to pick a branch.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    // Way node 1 marks a position that entered another repetition, while the
                    // zero-repetition copy in begins carries 0.
                    if (CheckLAToken(ends, new int[] { 28, 111, 157 })) {
                        AddWayNode(ends, 1);
                        Alt2(ends);
                        subQueryExpressionWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Three alternatives tagged 0, 1 and 2: token 157 followed by Opt7, or token 28 alone, or
        /// token 111 alone. The last two are tried only when ServerVersion is at least 9, so with
        /// an older version and a lookahead of 28 or 111 no branch adds anything.
        /// </summary>
        protected void Alt2(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 157 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 157);
                        // Opt7 runs only on the positions that consumed 157, so its optional token
                        // 30 can only follow 157 and never 28 or 111.
                        Opt7(ends);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);

                    if (ServerVersion >= 9 && CheckLAToken(ends, new int[] { 28 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 28);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);

                    if (ServerVersion >= 9 && CheckLAToken(ends, new int[] { 111 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 111);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional token 30. Unlike Opt1, the skip copy is tagged 0 only when the lookahead is 103
        /// or 203, the same set that starts Alt1's first branch.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);

                // The check and tag work on begins, not ends, so they decide only the way node of
                // the skip path. They do not decide whether that path is kept.
                if (CheckLAToken(begins, new int[] { 103, 203 })) {
                    AddWayNode(begins, 0);
                }

                if (CheckLAToken(ends, new int[] { 30 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                }

                // begins is merged into ends whether or not the check above passed.
                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 202 followed by orderByItemWayCalc. Each position that
        /// gets through both steps is recorded into begins alongside the zero-item path tagged 0.
        /// </summary>
        protected void Iter5(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 202 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 202);
                        orderByItemWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of a five-step item. For one item the positions pass
        /// Expect(202), computeFunctionWayCalc, Expect(203), expressionWayCalc and Expect(204) in
        /// that order, and only what leaves the last step is recorded into begins.
        /// </summary>
        protected void Iter6(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 202 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 202);
                        computeFunctionWayCalc(ends);
                        Expect(ends, 203);
                        expressionWayCalc(ends);
                        Expect(ends, 204);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional token 69 followed by one expression and then Iter7. The taken path therefore
        /// covers 69 e, 69 e 202 e, 69 e 202 e 202 e and so on, while the skip path tagged 0 covers
        /// the case with no 69 at all.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
        	if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 69 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 69);
                    expressionWayCalc(ends);
                    // Iter7 runs only on positions that already consumed 69 and one expression, so
                    // a list item can never open the construct.
                    Iter7(ends);
                }

            	ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 202 followed by expressionWayCalc. Used by Opt8 to
        /// extend its first expression into a list.
        /// </summary>
        protected void Iter7(WayPointList ends)
        {
        	if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 202 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 202);
                        expressionWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Two alternatives: token 63 alone as branch 0, or token 220 followed by Alt4 and then
        /// Opt9, Opt10 and Opt11 in that fixed order as branch 1.
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 63 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 63);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    
                    if (CheckLAToken(ends, new int[] { 220 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 220);
                        // Alt4 must pick one of 221, 222 or 223 before any optional tail. Because
                        // each Opt that follows merges its skip path back, branch 1 yields
                        // positions for every mix of present and absent tails that keeps this
                        // order.
                        Alt4(ends);
                        Opt9(ends);
                        Opt10(ends);
                        Opt11(ends);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Three single-token alternatives: 221 tagged 0, 222 tagged 1 and 223 tagged 2. Each
        /// branch starts from the same saved input, so at most the branch whose token matches adds
        /// consumed positions.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 221 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 221);

                        finalyEnds.AddFrom(ends);
                    }


                    ends.CopyFrom(begins);
                    
                    if (CheckLAToken(ends, new int[] { 222 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 222);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    
                    if (CheckLAToken(ends, new int[] { 223 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 223);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional pair: token 202 then 224. Opt9, Opt10 and Opt11 all enter on the same lookahead
        /// 202 and differ only in the tokens expected after it, so the token after 202 decides
        /// which taken path can get through its Expect calls.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 202 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 202);
                    Expect(ends, 224);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional pair: token 202 then 225. It has the same entry check as Opt9, and the skip
        /// copy tagged 0 carries the positions on when the pair is absent.
        /// </summary>
        protected void Opt10(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 202 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 202);
                    Expect(ends, 225);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional triple: token 202, then 226, then 227, each consumed by its own Expect in that
        /// order on the taken path.
        /// </summary>
        protected void Opt11(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 202 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 202);
                    Expect(ends, 226);
                    Expect(ends, 227);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 202 followed by queryHintWayCalc. As in Opt7, the
        /// zero-repetition copy is tagged 0 only when the lookahead is 204, yet begins still goes
        /// into the loop and comes back as the result.
        /// </summary>
        protected void Iter8(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);

                if (CheckLAToken(begins, new int[] { 204 })) {
                    AddWayNode(begins, 0);
                }

                do {
                    if (CheckLAToken(ends, new int[] { 202 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 202);
                        queryHintWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                // The loop only exits with ends empty, so the result is the zero-repetition copy
                // plus each completed hint recorded by ListAddWithWayNode.
                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// The same steps as Opt2: optional clause on lookahead 192 handed to orderByClauseWayCalc,
        /// skip path tagged 0 and taken path tagged 1.
        /// </summary>
        protected void Opt12(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 192 })) {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 202 followed by aliasExpressionWayCalc. Each completed
        /// item is added to begins together with the zero-item copy tagged 0.
        /// </summary>
        protected void Iter9(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 202 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 202);
                        aliasExpressionWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Two alternatives: an identifier as branch 0, entered when the lookahead is in the
        /// 87-entry set, or a string literal as branch 1, entered on 9 or 8. Neither branch calls
        /// Expect here, so consuming the token is left to identifierWayCalc or
        /// stringLiteralWayCalc.
        /// </summary>
        protected void Alt5(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    // Alt6's keyword set is this set without 4, 5 and 6, and Opt21's set is this
                    // set plus 110, 61, 251, 203, 268 and 177. When extending one set, compare it
                    // with the other two.
                    if (CheckLAToken(ends,
                        new int[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 })) {
                        AddWayNode(ends, 0);

                        identifierWayCalc(ends);

                        finalyEnds.AddFrom(ends);
                    }


                    ends.CopyFrom(begins);
                    
                    if (CheckLAToken(ends, new int[] { 9, 8 })) {
                        AddWayNode(ends, 1);

                        stringLiteralWayCalc(ends);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        protected void Opt13(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);

                if (CheckLAToken(begins, new int[] { 42 })) {
                    AddWayNode(begins, 0);
                }

                if (CheckLAToken(ends, new int[] { 203 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 203);
                    aliasExpressionListWayCalc(ends);
                    Expect(ends, 204);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Four alternatives tagged 0 to 3: tokens 4, 5 or 6 consumed directly, or
        /// keywordAsIdentifierWayCalc for the long set.
        /// </summary>
        protected void Alt6(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 4 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 4);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 5 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 5);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 6 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 6);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    
                    // This set has 84 entries, which is Alt5's 87 minus 4, 5 and 6. A lookahead of
                    // 4, 5 or 6 therefore enters only its own branch above and never branch 3.
                    if (CheckLAToken(ends,
                        new int[] { 227, 305, 258, 230, 262, 15, 140, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 259, 319, 256, 304, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 218, 318, 206, 18, 323, 16, 209, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 322, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 316, 35, 252 }
                    )) {
                        AddWayNode(ends, 3);

                        keywordAsIdentifierWayCalc(ends);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional choice entered when the lookahead is 164 or 45. Alt7 then tests the two tokens
        /// separately, so the taken path consumes exactly one of them.
        /// </summary>
        protected void Opt14(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 164, 45 })) {
                    AddWayNode(ends, 1);
                    Alt7(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }


        /// <summary>
        /// Two single-token alternatives: 45 tagged 0 and 164 tagged 1. The order is the reverse of
        /// Opt14's entry set, and the branch indices follow the order here.
        /// </summary>
        protected void Alt7(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 45 })) {
                        AddWayNode(ends, 0);
                        Expect(ends, 45);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 164 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 164);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Two alternatives. A lookahead of 103 goes to querySpecificationWayCalc with no Expect
        /// here. A lookahead of 203 runs Expect(203), a nested queryExpressionWayCalc and
        /// Expect(204).
        /// </summary>
        protected void Alt8(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 103 })) {
                        AddWayNode(ends, 0);
                        querySpecificationWayCalc(ends);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 203 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 203);
                        // This calls back into the query expression rule, so nesting depth follows
                        // the input. For example, two nested 203 ... 204 groups give two stacked
                        // calls.
                        queryExpressionWayCalc(ends);
                        Expect(ends, 204);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Two alternatives. Branch 0 runs intoClauseWayCalc on lookahead 114, but only when
        /// SQLContext.SyntaxProvider.DenyIntoClause is false. Branch 1 adds a tagged copy of the
        /// input with no check and no token, so the whole rule acts as optional.
        /// </summary>
        protected void Alt9(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    // The flag is tested before the lookahead and short-circuits the &&. With
                    // DenyIntoClause set, branch 0 adds nothing, and only branch 1's positions
                    // tagged 1 come back.
                    if (!SQLContext.SyntaxProvider.DenyIntoClause && CheckLAToken(ends, new int[] { 114 })) {
                        AddWayNode(ends, 0);
                        intoClauseWayCalc(ends);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    // There is no lookahead test here. Every input position reaches finalyEnds
                    // tagged 1 whatever the next token is.
                    AddWayNode(ends, 1);

                    finalyEnds.AddFrom(ends);

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional clause entered on lookahead 64 and handed to fromClauseWayCalc with no Expect
        /// of its own. The skip copy tagged 0 is merged back.
        /// </summary>
        protected void Opt15(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 64 })) {
                    AddWayNode(ends, 1);
                    fromClauseWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional part: token 190 consumed, then expressionLogicalWayCalc. The skip copy tagged 0
        /// covers input with no 190.
        /// </summary>
        protected void Opt16(WayPointList ends)
        {
        	if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 190 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 190);
                    expressionLogicalWayCalc(ends);
                }

            	ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional clause entered on lookahead 79. Unlike Opt16 and Opt18, it calls
        /// groupByListWayCalc without an Expect for its entry token.
        /// </summary>
        protected void Opt17(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 79 })) {
                    AddWayNode(ends, 1);
                    groupByListWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional part: token 82 consumed, then expressionLogicalWayCalc, with the same shape as
        /// Opt16 but a different entry token.
        /// </summary>
        protected void Opt18(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 82 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 82);
                    expressionLogicalWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Three alternatives. Branch 0 is empty: it is tagged with no check and consumes nothing.
        /// Branches 1 and 2 consume token 30 or token 170.
        /// </summary>
        protected void Alt10(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    // Because branch 0 always passes the input on, the result is the unchanged
                    // input plus any positions past 30 or 170. In effect this is an optional
                    // choice between those two tokens.
                    AddWayNode(ends, 0);

                    finalyEnds.AddFrom(ends);

                    ends.CopyFrom(begins);
                    
                    if (CheckLAToken(ends, new int[] { 30 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 30);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(begins);
                    
                    if (CheckLAToken(ends, new int[] { 170 })) {
                        AddWayNode(ends, 2);
                        Expect(ends, 170);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional part: token 139, one expression, then Alt11 and Opt20. The taken path covers
        /// 139 e, 139 e 29, 139 e 196 205 and 139 e 29 196 205, in that order of parts.
        /// </summary>
        protected void Opt19(WayPointList ends)
        {
       		if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 139 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 139);
                    expressionWayCalc(ends);
                    Alt11(ends);
                    Opt20(ends);
                }

            	ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Two alternatives: an empty branch 0 with no check, or token 29 as branch 1. Together
        /// they make 29 optional while giving each outcome its own way node.
        /// </summary>
        protected void Alt11(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }
            WayPointList begins = Helpers.WayPointListCache.Get();
            try {
                begins.MoveFrom(ends);

                WayPointList finalyEnds = Helpers.WayPointListCache.Get();

                try {
                    ends.CopyFrom(begins);
                    AddWayNode(ends, 0);

                    finalyEnds.AddFrom(ends);

                    ends.CopyFrom(begins);
                    if (CheckLAToken(ends, new int[] { 29 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 29);

                        finalyEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(finalyEnds);
                }
                finally {
                    Helpers.WayPointListCache.Put(finalyEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional pair: token 196 then 205, both consumed by Expect on the taken path. The skip
        /// copy tagged 0 covers their absence.
        /// </summary>
        protected void Opt20(WayPointList ends)
        {
        	if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends, new int[] { 196 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 196);
                    Expect(ends, 205);
                }

            	ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional table source tagged 1, entered when the lookahead is in the 93-entry set. That
        /// set is Alt5's identifier set plus 110, 61, 251, 203, 268 and 177, and it does not
        /// include 8 or 9.
        /// </summary>
        protected void Opt21(WayPointList ends)
        {
            if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                if (CheckLAToken(ends,
                    new int[] { 227, 305, 258, 230, 262, 15, 322, 110, 22, 302, 317, 212, 229, 191, 61, 205, 207, 216, 321, 6, 259, 251, 319, 256, 140, 19, 264, 17, 324, 255, 203, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252, 177 })) {
                    AddWayNode(ends, 1);

                    // No Expect runs before this call, so every token in the set above is still
                    // ahead of the positions when tableSourceWayCalc starts.
                    tableSourceWayCalc(ends);
                }

                ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 189 followed by expressionAndWayCalc. Each operand
        /// that completes is recorded into begins alongside the zero-repetition copy tagged 0.
        /// </summary>
        protected void Iter10(WayPointList ends)
        {
        	if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);
                AddWayNode(begins, 0);

                do {
                    if (CheckLAToken(ends, new int[] { 189 })) {
                        AddWayNode(ends, 1);
                        Expect(ends, 189);
                        expressionAndWayCalc(ends);

                        ListAddWithWayNode(begins, ends, 0);
                    }
                }
                while (ends.Count != 0);

                ends.MoveFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }

        /// <summary>
        /// Optional token 30. As in Opt7, the skip copy gets way node 0 only when the lookahead is
        /// in the long set tested on begins, and begins is merged back into ends whether or not
        /// that test passed.
        /// </summary>
        protected void Opt22(WayPointList ends)
        {
        	if (ends.Count == 0) {
                return;
            }

            WayPointList begins = Helpers.WayPointListCache.Get();

            try {
                begins.CopyFrom(ends);

                if (CheckLAToken(begins,
                    new int[] { 274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273 })) {
                    AddWayNode(begins, 0);
                }

                // The taken path is tested on ends, separately from the skip test above. A
                // lookahead of 30 is itself in that long set, so it can leave both a tagged skip
                // copy and a consumed path.
                if (CheckLAToken(ends, new int[] { 30 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                }

            	ends.AddFrom(begins);
            }
            finally {
                Helpers.WayPointListCache.Put(begins);
            }
        }
        #endregion
    }
}
