/*
 * Computes, for one region of the grammar, the parse positions (way points) that can follow each
 * optional, alternative or repeated element. Each method takes the current ends, changes them in
 * place through CheckLAToken, Expect, AddWayNode and the rule methods named *WayCalc, and leaves
 * in ends the positions reachable after its element. Opt methods keep both the skipped and the
 * taken route. Alt methods run every matching branch from the same start and join the results.
 * Iter methods collect the positions after zero or more repetitions. Scratch lists come from
 * Helpers.WayPointListCache and go back in finally blocks, so calls may nest to any depth without
 * sharing a list.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class OracleParser : BaseParser
    {
        //-----------------------------------------------------------------------------------        
        protected void Opt24(WayPointList ends)
        {
            // Optional-element pattern: endsTmp keeps the positions that skip the element while
            // ends walks through it, and both are joined at the end, so the caller gets every
            // position reachable either way.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            // Pooled list from Helpers.WayPointListCache; the finally block returns it even when a
            // rule method throws, so each Get here is paired with exactly one Put.
            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                // The skip route begins from the same positions the taken route starts from.
                endsTmp.CopyFrom(ends);
                // Node 0 marks the skip choice and is recorded only when the next token is 142;
                // Opt25 tests the same token for its own skip route.
                if (CheckLAToken(endsTmp, new int[] { 142 })) AddWayNode(endsTmp, 0);
                // Node 1 marks the taken route. No Expect consumes 144 here, so
                // queryPartitionClauseWayCalc starts at that token, and Opt25 continues from
                // wherever that rule leaves ends.
                if (CheckLAToken(ends, new int[] { 144 }))
                {
                    AddWayNode(ends, 1);
                    queryPartitionClauseWayCalc(ends);
                    Opt25(ends);
                }
                // endsTmp is merged whatever its check returned, because that result only decides
                // whether node 0 was recorded. After this line, ends holds the taken-route
                // positions plus the skip-route ones.
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt25(WayPointList ends)
        {
            // Same optional shape as Opt24: the skip check is on 142, and the taken route is a
            // single identifier.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                if (CheckLAToken(endsTmp, new int[] { 142 })) AddWayNode(endsTmp, 0);
                // Alt19, Alt22 and the loop check of Iter10 test this same token set before
                // identifierWayCalc. None of them consume the token first, so identifierWayCalc
                // starts at it.
                if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 }))
                {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt15(WayPointList ends)
        {
            // Alternative pattern: each branch is tried from the same starting positions, and only
            // branches whose lookahead matched add their results to newEnds.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                // Parks the starting positions in oldEnds. ends is reset from it before every
                // branch, so one branch's progress cannot leak into the next.
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // Branch 0 consumes nothing and only records the choice on 136, 134, 127 or
                    // 135, the same set Opt26 tests for its skip route.
                    if (CheckLAToken(ends, new int[] { 136, 134, 127, 135 })) { AddWayNode(ends, 0); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // Branch 1 consumes exactly token 115.
                    if (CheckLAToken(ends, new int[] { 115 })) { AddWayNode(ends, 1); Expect(ends, 115); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // Branch 2 consumes 133 and then the optional 20 handled by Opt26.
                    if (CheckLAToken(ends, new int[] { 133 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 133);
                        Opt26(ends);
                        newEnds.AddFrom(ends);
                    }
                    // ends becomes the union of all matched branches. When no branch matched it
                    // stays empty, which the early return of each method here treats as a dead
                    // path.
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    // This inner finally runs before the outer one, so both pooled lists go back
                    // to the cache even if a branch throws.
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt26(WayPointList ends)
        {
            // Optional token 20: skipped when 136, 134, 127 or 135 is next, taken when 20 itself
            // is next.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                if (CheckLAToken(endsTmp, new int[] { 136, 134, 127, 135 })) AddWayNode(endsTmp, 0);
                if (CheckLAToken(ends, new int[] { 20 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 20);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt16(WayPointList ends)
        {
            // Two-way choice: an empty branch on 136 or 127, or a 134 or 135 token followed by 87.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // Branch 0 consumes nothing; it only records the choice.
                    if (CheckLAToken(ends, new int[] { 136, 127 })) { AddWayNode(ends, 0); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // 134 and 135 are only tested here. Alt17 consumes whichever one is present,
                    // then 87 must follow.
                    if (CheckLAToken(ends, new int[] { 134, 135 }))
                    {
                        AddWayNode(ends, 1);
                        Alt17(ends);
                        Expect(ends, 87);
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
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt17(WayPointList ends)
        {
            // Chooses between the single tokens 134 and 135, each consumed by its own branch; with
            // 134 next, only branch 0 adds to newEnds.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 134 })) { AddWayNode(ends, 0); Expect(ends, 134); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 135 })) { AddWayNode(ends, 1); Expect(ends, 135); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt27(WayPointList ends)
        {
            // Optional fixed sequence: skipped on 127; otherwise 136, 127, 1 and 128 in that
            // order, then the optional part in Opt28.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                if (CheckLAToken(endsTmp, new int[] { 127 })) AddWayNode(endsTmp, 0);
                if (CheckLAToken(ends, new int[] { 136 }))
                {
                    AddWayNode(ends, 1);
                    // 136 was only tested by the check above, so it is consumed here first.
                    Expect(ends, 136);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    Expect(ends, 128);
                    Opt28(ends);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt28(WayPointList ends)
        {
            // Optional part with its own skip check on 127, the same token Opt27 tests for
            // skipping.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                if (CheckLAToken(endsTmp, new int[] { 127 })) AddWayNode(endsTmp, 0);
                if (CheckLAToken(ends, new int[] { 137 }))
                {
                    AddWayNode(ends, 1);
                    // Taken route: 137, then expressionLogicalWayCalc between 127 and 128.
                    Expect(ends, 137);
                    Expect(ends, 127);
                    expressionLogicalWayCalc(ends);
                    Expect(ends, 128);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter8(WayPointList ends)
        {
            // Repetition pattern: res gathers every position where the list may stop, while ends
            // moves one item further on each pass of the loop.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                // res starts from the incoming positions, which is the case of no further items;
                // it gets node 0 only when 128 comes next.
                res.CopyFrom(ends);
                if (CheckLAToken(res, new int[] { 128 })) AddWayNode(res, 0);
                // The loop runs until ends is empty. A pass whose 126 check fails adds nothing to
                // res.
                do
                {
                    // Each pass needs a leading 126, so no item before the first 126 is parsed
                    // here. With three items and two 126 tokens between them, res ends with the
                    // starting point plus the points after the second and third items.
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        modelRuleItemWayCalc(ends);
                        // Positions after this item join res with node 0, the same index as the
                        // zero-item exit, so the list may stop after any item.
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                // ends is replaced by all the collected stopping positions.
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt18(WayPointList ends)
        {
            // Same three-branch shape as Alt15, except that the empty branch is chosen on the
            // identifier token set plus 222.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // Branch 0 consumes nothing; its set equals the one Opt29 tests for its skip
                    // route.
                    if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 222, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) { AddWayNode(ends, 0); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 115 })) { AddWayNode(ends, 1); Expect(ends, 115); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 133 }))
                    {
                        AddWayNode(ends, 2);
                        // Branch 2 consumes 133, then the optional 20 in Opt29.
                        Expect(ends, 133);
                        Opt29(ends);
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
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt29(WayPointList ends)
        {
            // Optional token 20, skipped when the next token is in the identifier token set plus
            // 222.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                if (CheckLAToken(endsTmp, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 222, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) AddWayNode(endsTmp, 0);
                if (CheckLAToken(ends, new int[] { 20 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 20);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt30(WayPointList ends)
        {
            // Optional tail: skipped on 138, taken on 87.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                if (CheckLAToken(endsTmp, new int[] { 138 })) AddWayNode(endsTmp, 0);
                // 87 is only tested, not consumed here, so orderByClauseWayCalc starts at it.
                if (CheckLAToken(ends, new int[] { 87 }))
                {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter9(WayPointList ends)
        {
            // Same repetition shape as Iter8, with 140 as the exit token and
            // modelCellAssignmentItemWayCalc as the item.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                if (CheckLAToken(res, new int[] { 140 })) AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        modelCellAssignmentItemWayCalc(ends);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter10(WayPointList ends)
        {
            // Repeats items made of an identifier followed by 221. Unlike Iter8 and Iter9, no
            // separator comes before an item, so the loop check is the identifier token set
            // itself.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                // The exit set holds every token of the loop set below plus 222, so the repetition
                // may also stop in front of 222. Between them, Alt19's two branches accept exactly
                // these tokens.
                if (CheckLAToken(res, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 222, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 }))
                    {
                        AddWayNode(ends, 1);
                        identifierWayCalc(ends);
                        // 221 closes each item; ListAddWithWayNode then records a possible stop
                        // right after it.
                        Expect(ends, 221);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt19(WayPointList ends)
        {
            // Either an identifier parsed by identifierWayCalc, or the single token 222 consumed
            // directly. The two branch sets share no token.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) { AddWayNode(ends, 0); identifierWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 222 })) { AddWayNode(ends, 1); Expect(ends, 222); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt31(WayPointList ends)
        {
            // Optional run of 127, 156 and 128.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                // The skip route is tagged without any lookahead test, so skipping is recorded as
                // an option whatever token comes next.
                AddWayNode(endsTmp, 0);
                if (CheckLAToken(ends, new int[] { 127 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 156);
                    Expect(ends, 128);
                }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt20(WayPointList ends)
        {
            // Two overlapping branches: a logical expression or a plain expression.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // Both sets contain 127 and 20, among others, so one lookahead can enter both
                    // branches, and ends receives the results of expressionLogicalWayCalc and
                    // expressionWayCalc together. Tokens such as 77 and 138 appear only in this
                    // first set.
                    if (CheckLAToken(ends, new int[] { 226, 116, 247, 6, 138, 254, 13, 161, 241, 162, 256, 3, 249, 234, 7, 231, 239, 251, 237, 264, 225, 57, 260, 245, 112, 17, 257, 263, 242, 127, 43, 227, 218, 66, 114, 261, 47, 5, 12, 27, 224, 258, 229, 16, 67, 14, 228, 157, 265, 149, 238, 1, 250, 201, 100, 152, 2, 173, 235, 11, 10, 65, 20, 222, 262, 9, 243, 246, 79, 217, 240, 153, 244, 92, 252, 4, 230, 259, 255, 236, 15, 107, 233, 253, 89, 156, 223, 77, 232, 248 })) { AddWayNode(ends, 0); expressionLogicalWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246 })) { AddWayNode(ends, 1); expressionWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter11(WayPointList ends)
        {
            // Repetition with an unconditional zero-item exit; each further item is 126 followed
            // by an expression.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter12(WayPointList ends)
        {
            // Same as Iter11, with modelColumnWayCalc as the item.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        modelColumnWayCalc(ends);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt32(WayPointList ends)
        {
            // Optional item whose skip route is recorded for any next token.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                AddWayNode(endsTmp, 0);
                // The test set is 24 plus the set of Alt21's empty branch, so whichever Alt21
                // branch applies, aliasExpressionWayCalc runs right after it.
                if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 24, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 7, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) { AddWayNode(ends, 1); Alt21(ends); aliasExpressionWayCalc(ends); }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt21(WayPointList ends)
        {
            // Optional 24 before the alias: branch 0 consumes it; otherwise branch 1 records the
            // choice and consumes nothing.
            if (ends.Count == 0) return;

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 24 })) { AddWayNode(ends, 0); Expect(ends, 24); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // 24 is missing from this set, so with 24 next only branch 0 adds to newEnds.
                    if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 7, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) { AddWayNode(ends, 1); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt22(WayPointList ends)
        {
            // Either an identifier or a string item. 7 is only tested here and left for
            // stringLiteralWayCalc to consume.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246 })) { AddWayNode(ends, 0); identifierWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 7 })) { AddWayNode(ends, 1); stringLiteralWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Opt33(WayPointList ends)
        {
            // Optional list of select items, with the skip route recorded for any next token.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList endsTmp = Helpers.WayPointListCache.Get();
            try
            {
                endsTmp.CopyFrom(ends);
                AddWayNode(endsTmp, 0);
                // Taken route: one selectItemWayCalc, then Iter13 for any further 126-separated
                // items, so this route covers one or more items.
                if (CheckLAToken(ends, new int[] { 248, 233, 159, 252, 257, 255, 2, 228, 79, 243, 114, 66, 217, 9, 12, 3, 156, 245, 43, 241, 239, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 254, 6, 20, 222, 153, 235, 17, 149, 107, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 161, 10, 240, 227, 157, 237, 127, 226, 7, 231, 14, 242, 247, 112, 100, 92, 162, 152, 236, 15, 251, 246 })) { AddWayNode(ends, 1); selectItemWayCalc(ends); Iter13(ends); }
                ends.AddFrom(endsTmp);
            }
            finally
            {
                Helpers.WayPointListCache.Put(endsTmp);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter13(WayPointList ends)
        {
            // Zero or more further select items, each being 126 followed by selectItemWayCalc; the
            // zero case is recorded unconditionally.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        selectItemWayCalc(ends);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter14(WayPointList ends)
        {
            // Same as Iter11: 126-separated expressions with an unconditional zero-item exit.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 126 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 126);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Iter15(WayPointList ends)
        {
            // Repetition whose separator is 22 instead of 126, with expressionNotWayCalc as each
            // item.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList res = Helpers.WayPointListCache.Get();
            try
            {
                res.CopyFrom(ends);
                AddWayNode(res, 0);
                do
                {
                    if (CheckLAToken(ends, new int[] { 22 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 22);
                        expressionNotWayCalc(ends);
                        ListAddWithWayNode(res, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(res);
            }
            finally
            {
                Helpers.WayPointListCache.Put(res);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt23(WayPointList ends)
        {
            // Either 77 followed by expressionNotWayCalc, or an expressionLogicalTermWayCalc.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 77 })) { AddWayNode(ends, 0); Expect(ends, 77); expressionNotWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // 77 is in this set too, so with 77 next both branches run. The first consumes
                    // 77 itself, while this one leaves it for expressionLogicalTermWayCalc.
                    if (CheckLAToken(ends, new int[] { 226, 116, 247, 6, 138, 254, 13, 161, 241, 162, 256, 3, 249, 234, 7, 231, 239, 251, 237, 264, 225, 57, 260, 245, 112, 17, 257, 263, 242, 127, 43, 227, 218, 66, 114, 261, 47, 5, 12, 27, 224, 258, 229, 16, 67, 14, 228, 157, 265, 149, 238, 1, 250, 201, 100, 152, 2, 173, 235, 11, 10, 65, 20, 222, 262, 9, 243, 246, 79, 217, 240, 153, 244, 92, 252, 4, 230, 259, 255, 236, 15, 107, 233, 253, 89, 156, 223, 77, 232, 248 })) { AddWayNode(ends, 1); expressionLogicalTermWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt24(WayPointList ends)
        {
            // Three branches: a bracketed logical expression, a predicate built by Alt25 then
            // Alt26, or 47 introducing a bracketed sub-select.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // Branch 0: 127, expressionLogicalWayCalc, then 128.
                    if (CheckLAToken(ends, new int[] { 127 })) { AddWayNode(ends, 0); Expect(ends, 127); expressionLogicalWayCalc(ends); Expect(ends, 128); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // 127 is in this set as well, so a leading 127 is tried both as branch 0 and
                    // as the start of Alt25. 47 is left out of this set and so reaches only branch
                    // 2.
                    if (CheckLAToken(ends, new int[] { 226, 116, 247, 6, 138, 254, 13, 161, 241, 162, 256, 3, 249, 234, 7, 231, 239, 251, 237, 264, 225, 57, 260, 245, 112, 17, 257, 263, 242, 127, 43, 227, 218, 66, 114, 261, 5, 12, 27, 224, 258, 229, 16, 67, 14, 228, 157, 265, 149, 238, 1, 250, 201, 100, 152, 2, 173, 235, 11, 10, 65, 20, 222, 262, 9, 243, 246, 79, 217, 240, 153, 244, 92, 252, 4, 230, 259, 255, 236, 15, 107, 233, 253, 89, 156, 223, 77, 232, 248 })) { AddWayNode(ends, 1); Alt25(ends); Alt26(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // Branch 2 consumes 47, then subSelectStatementWayCalc between 127 and 128.
                    if (CheckLAToken(ends, new int[] { 47 })) { AddWayNode(ends, 2); Expect(ends, 47); Expect(ends, 127); subSelectStatementWayCalc(ends); Expect(ends, 128); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt25(WayPointList ends)
        {
            // Left operand of the predicate: optional in non-strict mode, otherwise an expression.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // This empty branch exists only when fStrictLogicalExpressions is false. Its
                    // token set is exactly the union of the starting sets of Alt26's six branches,
                    // so Alt26 may begin straight away without a left operand.
                    if ((!fStrictLogicalExpressions) && (CheckLAToken(ends, new int[] { 77, 264, 258, 263, 261, 259, 262, 265, 57, 65, 67, 260, 27, 138 }))) { AddWayNode(ends, 0); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // The expression branch is taken in either mode, and its set shares no token
                    // with the empty branch's set.
                    if (CheckLAToken(ends, new int[] { 248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246 })) { AddWayNode(ends, 1); expressionWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt26(WayPointList ends)
        {
            // Right-hand side of the predicate: branches 0 to 5 are tried from the same start, and
            // every matched one adds to newEnds.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    // Branch 0 exists only in non-strict mode: 138 followed by 152 or 153 through
                    // Alt27.
                    if (!fStrictLogicalExpressions)
                    {
                        if (CheckLAToken(ends, new int[] { 138 })) { AddWayNode(ends, 0); Expect(ends, 138); Alt27(ends); newEnds.AddFrom(ends); }
                    }
                    ends.CopyFrom(oldEnds);
                    // 138 is in this set too, so in non-strict mode a leading 138 enters both
                    // branch 0 and branch 1. Here comparisonOperatorWayCalc consumes the operator,
                    // then Alt28 runs.
                    if (CheckLAToken(ends, new int[] { 264, 258, 263, 261, 259, 262, 265, 260, 138 })) { AddWayNode(ends, 1); comparisonOperatorWayCalc(ends); Alt28(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // Branch 2: 65, the optional part Opt34, then 79.
                    if (CheckLAToken(ends, new int[] { 65 })) { AddWayNode(ends, 2); Expect(ends, 65); Opt34(ends); Expect(ends, 79); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // 77 starts branches 3, 4 and 5 alike. Each first runs its own optional part
                    // and then expects 67, 27 or 57, so which branches keep way points depends on
                    // the tokens that follow.
                    if (CheckLAToken(ends, new int[] { 77, 67 })) { AddWayNode(ends, 3); Opt35(ends); Expect(ends, 67); expressionWayCalc(ends); Opt36(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // Branch 4: optional part, 27, an expression, 22, then another expression.
                    if (CheckLAToken(ends, new int[] { 27, 77 })) { AddWayNode(ends, 4); Opt37(ends); Expect(ends, 27); expressionWayCalc(ends); Expect(ends, 22); expressionWayCalc(ends); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    // Branch 5: optional part, 57, then Alt29 between 127 and 128.
                    if (CheckLAToken(ends, new int[] { 57, 77 })) { AddWayNode(ends, 5); Opt38(ends); Expect(ends, 57); Expect(ends, 127); Alt29(ends); Expect(ends, 128); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        //-----------------------------------------------------------------------------------
        protected void Alt27(WayPointList ends)
        {
            // Chooses between 152 and 153, each consumed by its own branch.
            if (ends.Count == 0) return; // если дальше ничего нет, то путь неверный

            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try
            {
                oldEnds.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 152 })) { AddWayNode(ends, 0); Expect(ends, 152); newEnds.AddFrom(ends); }
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, new int[] { 153 })) { AddWayNode(ends, 1); Expect(ends, 153); newEnds.AddFrom(ends); }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
    }
}
