/*
 * Works out which way points survive each piece of the grammar. Each method takes the current
 * positions in ends, walks every path whose lookahead check passes, and leaves in ends the
 * positions reachable afterwards. Alt methods save the input, restart every branch from that saved
 * set and union the exits of the branches that ran. Opt methods merge a skip copy with the walked
 * path. Iter methods repeat an item while ends still holds points and collect the exits of each
 * pass. Scratch lists come from Helpers.WayPointListCache and go back in finally blocks, so they
 * are returned even when a nested WayCalc throws, and every method returns at once on an empty
 * set.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
    internal partial class OracleParser : BaseParser {
        
        /// <summary>
        /// Three alternatives: token 153 then 154, token 155 then 154, or nothing. Every branch
        /// whose gate passes contributes, so the result is a union. For one way point whose
        /// lookahead is 153, branch 0 yields its position after 153 154, branch 1 is skipped, and
        /// branch 2 passes the point on unchanged, giving two exits.
        /// </summary>
        protected void Alt15(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt116 = Helpers.WayPointListCache.Get();
            try {
                // The incoming set is parked in _alt116 so each branch below can start again from
                // the same positions.
                _alt116.MoveFrom(ends);
                // _alt155 collects the exits of each branch that runs.
                WayPointList _alt155 = Helpers.WayPointListCache.Get();
                try {
                    {
                        // Each branch restores ends from the saved input first, because the
                        // previous branch's Expect calls have already carried ends forward.
                        ends.CopyFrom(_alt116);
                        if ((CheckLAToken(ends, new int[] {153}))) {
                            AddWayNode(ends,0);
                            Expect(ends, 153);
                            Expect(ends, 154);
                            // Adding rather than replacing keeps the exits of earlier branches in
                            // the union.
                            _alt155.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt116);
                        if ((CheckLAToken(ends, new int[] {155}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 155);
                            Expect(ends, 154);
                            _alt155.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt116);
                        // The empty alternative has no gate, so the untouched input always reaches
                        // the exits; this is what makes the whole choice optional.
                        AddWayNode(ends, 2);
                        _alt155.AddFrom(ends);
                    }
                    // ends ends up holding only the union gathered in _alt155, not whatever the
                    // last branch left.
                    ends.MoveFrom(_alt155);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt155);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt116);
            }
        }
        
        /// <summary>
        /// Same three-way shape as Alt15, but the first two alternatives share the gate 117. A way
        /// point seeing 117 is sent down both branches, continuing after 117 148 in one and after
        /// 117 156 147 in the other. The branches are therefore not exclusive, and each copy is
        /// carried on by its own Expect sequence. The ungated third alternative keeps the input as
        /// well.
        /// </summary>
        protected void Alt16(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt126 = Helpers.WayPointListCache.Get();
            try {
                _alt126.MoveFrom(ends);
                WayPointList _alt1510 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt126);
                        if ((CheckLAToken(ends, new int[] {117}))) {
                            AddWayNode(ends, 0);
                            Expect(ends, 117);
                            Expect(ends, 148);
                            _alt1510.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt126);
                        if ((CheckLAToken(ends, new int[] {117}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 117);
                            Expect(ends, 156);
                            Expect(ends, 147);
                            _alt1510.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt126);
                        AddWayNode(ends, 2);
                        _alt1510.AddFrom(ends);
                    }
                    ends.MoveFrom(_alt1510);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1510);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt126);
            }
        }
        
        /// <summary>
        /// Choice between token 23 and token 152 with no empty alternative. _alt1615 receives exits
        /// only from gated branches, so a way point whose lookahead is neither 23 nor 152 produces
        /// no exit.
        /// </summary>
        protected void Alt17(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt136 = Helpers.WayPointListCache.Get();
            try {
                _alt136.MoveFrom(ends);
                WayPointList _alt1615 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt136);
                        if ((CheckLAToken(ends, new int[] {23}))) {
                            AddWayNode(ends, 0);
                            Expect(ends, 23);
                            _alt1615.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt136);
                        if ((CheckLAToken(ends, new int[] {152}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 152);
                            _alt1615.AddFrom(ends);
                        }
                    }
                    // If no gate passed, _alt1615 received nothing and ends comes back empty,
                    // which makes every caller after this return early.
                    ends.MoveFrom(_alt1615);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1615);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt136);
            }
        }
        
        /// <summary>
        /// Optional modelCellReferenceOptionsWayCalc with no lookahead gate on either path. The
        /// skip path is tagged with way node 0 and the walked path with 1, and both sets are
        /// merged, so every input point survives at least by skipping.
        /// </summary>
        protected void Opt22(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop21 = Helpers.WayPointListCache.Get();
            try {
                // The copy is taken before ends is walked, because the skip path must start from
                // the original positions.
                _loop21.CopyFrom(ends);
                {
                    AddWayNode(_loop21, 0);
                    AddWayNode(ends, 1);
                    //(ModelCellReferenceOptions)?
                    modelCellReferenceOptionsWayCalc(ends);
                }
                // Merging keeps both the walked exits and the skipped input points.
                ends.AddFrom(_loop21);
            } finally {
                Helpers.WayPointListCache.Put(_loop21);
            }
        }
        
        /// <summary>
        /// Optional token 137 followed by an identifier, taken only when the lookahead is 137. The
        /// skip copy is tagged with way node 0 only when the lookahead is 150 or 148, but it is
        /// merged back whatever the lookahead is.
        /// </summary>
        protected void Opt23(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop24 = Helpers.WayPointListCache.Get();
            try {
                _loop24.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop24, new int[] {150,148})) {
                        AddWayNode(_loop24, 0);
                    }
                    if (CheckLAToken(ends, new int[] {137})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 137);
                        identifierWayCalc(ends);
                    }
                }
                ends.AddFrom(_loop24);
            } finally {
                Helpers.WayPointListCache.Put(_loop24);
            }
        }
        
        /// <summary>
        /// Optional modelCellReferenceOptionsWayCalc, walked when the lookahead is 117, 155, 138 or
        /// 153. Token 138 is in both the skip gate and the take gate. A way point seeing 138 is
        /// therefore tagged on the skip path and also sent through the options, and both results
        /// reach ends.
        /// </summary>
        protected void Opt24(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop25 = Helpers.WayPointListCache.Get();
            try {
                _loop25.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop25, new int[] {138})) {
                        AddWayNode(_loop25, 0);
                    }
                    if (CheckLAToken(ends, new int[] {117,155,138,153})) {
                        AddWayNode(ends, 1);
                        //(ModelCellReferenceOptions)?
                        modelCellReferenceOptionsWayCalc(ends);
                    }
                }
                ends.AddFrom(_loop25);
            } finally {
                Helpers.WayPointListCache.Put(_loop25);
            }
        }
        
        /// <summary>
        /// Optional part opened by token 150: queryPartitionClauseWayCalc followed by Opt26's
        /// optional identifier. The skip path is tagged when the lookahead is 148, the same token
        /// Opt26's own skip gate checks.
        /// </summary>
        protected void Opt25(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop26 = Helpers.WayPointListCache.Get();
            try {
                _loop26.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop26, new int[] {148})) {
                        AddWayNode(_loop26, 0);
                    }
                    if (CheckLAToken(ends, new int[] {150})) {
                        AddWayNode(ends, 1);
                        //(QueryPartitionClause)?
                        queryPartitionClauseWayCalc(ends);
                        // Opt26 runs only on the exits of the partition clause, so its identifier
                        // can only follow that clause and never appears without it.
                        Opt26(ends);
                    }
                }
                ends.AddFrom(_loop26);
            } finally {
                Helpers.WayPointListCache.Put(_loop26);
            }
        }
        
        /// <summary>
        /// Optional identifier. The take gate is the large token set that also gates
        /// identifierWayCalc in Iter10, Alt22 and Alt24. Alt21, Opt30 and Iter10's exit gate use
        /// that set with 229 added. The skip path is tagged when the lookahead is 148.
        /// </summary>
        protected void Opt26(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop27 = Helpers.WayPointListCache.Get();
            try {
                _loop27.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop27, new int[] {148})) {
                        AddWayNode(_loop27, 0);
                    }
                    if (CheckLAToken(ends, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252})) {
                        AddWayNode(ends, 1);
                        identifierWayCalc(ends);
                    }
                }
                ends.AddFrom(_loop27);
            } finally {
                Helpers.WayPointListCache.Put(_loop27);
            }
        }
        
        /// <summary>
        /// Three alternatives. Branch 0 consumes nothing and runs only when the lookahead is 141,
        /// 142, 130 or 140, so it is an empty alternative limited to those tokens. Branch 1 takes
        /// token 118. Branch 2 takes token 139 and then Opt27's optional 23. A way point seeing any
        /// other token produces no exit.
        /// </summary>
        protected void Alt18(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1712 = Helpers.WayPointListCache.Get();
            try {
                _alt1712.MoveFrom(ends);
                WayPointList _alt1715 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1712);
                        if ((CheckLAToken(ends, new int[] {141,142,130,140}))) {
                            AddWayNode(ends, 0);
                            _alt1715.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1712);
                        if ((CheckLAToken(ends, new int[] {118}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 118);
                            _alt1715.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1712);
                        if ((CheckLAToken(ends, new int[] {139}))) {
                            AddWayNode(ends, 2);
                            Expect(ends, 139);
                            // Opt27 runs on the points left after 139, so 23 can only follow 139
                            // here.
                            Opt27(ends);
                            _alt1715.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1715);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1715);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1712);
            }
        }
        
        /// <summary>
        /// Optional token 23. Its skip gate repeats Alt18's branch 0 set, so after 139 the same
        /// tokens that allow the empty branch also allow leaving out 23.
        /// </summary>
        protected void Opt27(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop28 = Helpers.WayPointListCache.Get();
            try {
                _loop28.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop28, new int[] {141,142,130,140})) {
                        AddWayNode(_loop28, 0);
                    }
                    if (CheckLAToken(ends, new int[] {23})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 23);
                    }
                }
                ends.AddFrom(_loop28);
            } finally {
                Helpers.WayPointListCache.Put(_loop28);
            }
        }
        
        /// <summary>
        /// Two alternatives. The first is empty and allowed before 142 or 130. The second starts
        /// with 141 or 140, passes that token through Alt20 and then requires token 90. For
        /// example, a point whose lookahead is 140 goes only to branch 1, passes 140 in Alt20 and
        /// must then meet 90. A point seeing 130 exits untouched.
        /// </summary>
        protected void Alt19(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1717 = Helpers.WayPointListCache.Get();
            try {
                _alt1717.MoveFrom(ends);
                WayPointList _alt1719 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1717);
                        if ((CheckLAToken(ends, new int[] {142,130}))) {
                            AddWayNode(ends, 0);
                            _alt1719.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1717);
                        if ((CheckLAToken(ends, new int[] {141,140}))) {
                            AddWayNode(ends, 1);
                            Alt20(ends);
                            Expect(ends, 90);
                            _alt1719.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1719);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1719);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1717);
            }
        }
        
        /// <summary>
        /// Plain choice of token 140 or 141, each taken by Expect. It has no empty branch, and
        /// Alt19 gates its call on the same two tokens.
        /// </summary>
        protected void Alt20(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1720 = Helpers.WayPointListCache.Get();
            try {
                _alt1720.MoveFrom(ends);
                WayPointList _alt1721 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1720);
                        if ((CheckLAToken(ends, new int[] {140}))) {
                            AddWayNode(ends, 0);
                            Expect(ends, 140);
                            _alt1721.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1720);
                        if ((CheckLAToken(ends, new int[] {141}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 141);
                            _alt1721.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1721);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1721);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1720);
            }
        }
        
        /// <summary>
        /// Optional fixed sequence 142 130 1 131 followed by Opt29's optional group. Each Expect
        /// carries on from the previous one's exits, so Opt29 sees only points that got through
        /// token 131. The skip path is tagged when the lookahead is 130.
        /// </summary>
        protected void Opt28(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop29 = Helpers.WayPointListCache.Get();
            try {
                _loop29.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop29, new int[] {130})) {
                        AddWayNode(_loop29, 0);
                    }
                    if (CheckLAToken(ends, new int[] {142})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 142);
                        Expect(ends, 130);
                        Expect(ends, 1);
                        Expect(ends, 131);
                        Opt29(ends);
                    }
                }
                ends.AddFrom(_loop29);
            } finally {
                Helpers.WayPointListCache.Put(_loop29);
            }
        }
        
        /// <summary>
        /// Optional group opened by 143: token 130, a logical expression, then 131. Because
        /// expressionLogicalWayCalc sits between the two Expects, 131 is checked against every exit
        /// that the expression leaves in ends. The skip path is tagged when the lookahead is 130.
        /// </summary>
        protected void Opt29(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop30 = Helpers.WayPointListCache.Get();
            try {
                _loop30.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop30, new int[] {130})) {
                        AddWayNode(_loop30, 0);
                    }
                    if (CheckLAToken(ends, new int[] {143})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 143);
                        Expect(ends, 130);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 131);
                    }
                }
                ends.AddFrom(_loop30);
            } finally {
                Helpers.WayPointListCache.Put(_loop30);
            }
        }
        
        /// <summary>
        /// Repeated list tail in which each pass takes token 129 and a modelRuleItemWayCalc.
        /// _loop21 starts as a copy of the input, so a point with no 129 ahead is still an exit,
        /// and its way node 0 is recorded when the lookahead is 131.
        /// </summary>
        protected void Iter8(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop21 = Helpers.WayPointListCache.Get();
            try {
                _loop21.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop21, new int[] {131})) {
                        AddWayNode(_loop21, 0);
                    }
                    // The loop repeats while ends still holds way points. The body itself changes
                    // nothing when the lookahead is not 129, so stopping depends on the calls
                    // inside leaving ends empty.
                    do {
                        if ((CheckLAToken(ends, new int[] {129  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 129);
                            modelRuleItemWayCalc(ends);
                            // Each pass's exits are added to _loop21 under way node 0, the same
                            // index used to tag the exit path above.
                            ListAddWithWayNode(_loop21, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                // The result is the accumulated set, not what the last pass left. With two 129-led
                // items ahead, _loop21 holds the points after zero, one and two repetitions.
                ends.MoveFrom(_loop21);
            } finally {
                Helpers.WayPointListCache.Put(_loop21);
            }
        }
        
        /// <summary>
        /// Same shape as Alt18, but the empty branch 0 is gated on the identifier token set plus
        /// 229 instead of 141, 142, 130 and 140. Branch 2's optional 23 after 139 comes from Opt30,
        /// whose skip gate uses that same set.
        /// </summary>
        protected void Alt21(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1721 = Helpers.WayPointListCache.Get();
            try {
                _alt1721.MoveFrom(ends);
                WayPointList _alt1723 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1721);
                        if ((CheckLAToken(ends, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,229,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252}))) {
                            AddWayNode(ends, 0);
                            _alt1723.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1721);
                        if ((CheckLAToken(ends, new int[] {118}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 118);
                            _alt1723.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1721);
                        if ((CheckLAToken(ends, new int[] {139}))) {
                            AddWayNode(ends, 2);
                            Expect(ends, 139);
                            Opt30(ends);
                            _alt1723.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1723);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1723);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1721);
            }
        }
        
        /// <summary>
        /// Optional token 23 after 139. The skip path is tagged on the same set that Alt21's branch
        /// 0 checks, so the tokens allowed after the empty branch also allow leaving out 23.
        /// </summary>
        protected void Opt30(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop32 = Helpers.WayPointListCache.Get();
            try {
                _loop32.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop32, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,229,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252})) {
                        AddWayNode(_loop32, 0);
                    }
                    if (CheckLAToken(ends, new int[] {23})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 23);
                    }
                }
                ends.AddFrom(_loop32);
            } finally {
                Helpers.WayPointListCache.Put(_loop32);
            }
        }
        
        /// <summary>
        /// Optional orderByClauseWayCalc, walked when the lookahead is 90. The skip path is tagged
        /// when the lookahead is 144 and merged back in every case.
        /// </summary>
        protected void Opt31(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop33 = Helpers.WayPointListCache.Get();
            try {
                _loop33.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop33, new int[] {144})) {
                        AddWayNode(_loop33, 0);
                    }
                    if (CheckLAToken(ends, new int[] {90})) {
                        AddWayNode(ends, 1);
                        orderByClauseWayCalc(ends);
                    }
                }
                ends.AddFrom(_loop33);
            } finally {
                Helpers.WayPointListCache.Put(_loop33);
            }
        }
        
        /// <summary>
        /// Same loop as Iter8, with modelCellAssignmentItemWayCalc as the item after each 129. The
        /// exit path is tagged when the lookahead is 146.
        /// </summary>
        protected void Iter9(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop34 = Helpers.WayPointListCache.Get();
            try {
                _loop34.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop34, new int[] {146})) {
                        AddWayNode(_loop34, 0);
                    }
                    do {
                        if ((CheckLAToken(ends, new int[] {129  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 129);
                            modelCellAssignmentItemWayCalc(ends);
                            ListAddWithWayNode(_loop34, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop34);
            } finally {
                Helpers.WayPointListCache.Put(_loop34);
            }
        }
        
        /// <summary>
        /// Repeated identifier followed by token 228, with no separator between repeats. _loop36
        /// starts as a copy of the input, so zero repeats is a valid exit, tagged when the
        /// lookahead is an identifier token or 229. A point seeing an identifier token is both
        /// tagged as an exit and walked through identifier and 228.
        /// </summary>
        protected void Iter10(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop36 = Helpers.WayPointListCache.Get();
            try {
                _loop36.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop36, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,229,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252})) {
                        AddWayNode(_loop36, 0);
                    }
                    do {
                        if ((CheckLAToken(ends, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252  }))) {
                            AddWayNode(ends, 1);
                            identifierWayCalc(ends);
                            // Token 228 must close every repeat; an identifier without it
                            // contributes nothing to _loop36.
                            Expect(ends, 228);
                            ListAddWithWayNode(_loop36, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop36);
            } finally {
                Helpers.WayPointListCache.Put(_loop36);
            }
        }
        
        /// <summary>
        /// Identifier or token 229. There is no empty branch, so any other lookahead produces no
        /// exit.
        /// </summary>
        protected void Alt22(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1724 = Helpers.WayPointListCache.Get();
            try {
                _alt1724.MoveFrom(ends);
                WayPointList _alt1725 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1724);
                        if ((CheckLAToken(ends, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252}))) {
                            AddWayNode(ends, 0);
                            identifierWayCalc(ends);
                            _alt1725.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1724);
                        if ((CheckLAToken(ends, new int[] {229}))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 229);
                            _alt1725.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1725);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1725);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1724);
            }
        }
        
        /// <summary>
        /// Optional group 130 162 131. The skip path is tagged without a gate, so every input point
        /// exits unchanged. When the lookahead is 130, the point also exits after the group.
        /// </summary>
        protected void Opt32(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop38 = Helpers.WayPointListCache.Get();
            try {
                _loop38.CopyFrom(ends);
                {
                    AddWayNode(_loop38, 0);
                    if (CheckLAToken(ends, new int[] {130})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 130);
                        Expect(ends, 162);
                        Expect(ends, 131);
                    }
                }
                ends.AddFrom(_loop38);
            } finally {
                Helpers.WayPointListCache.Put(_loop38);
            }
        }
        
        /// <summary>
        /// Logical expression or plain expression, each gated on its own start set. The sets
        /// overlap on most tokens, so a point usually goes through both branches and ends receives
        /// both sets of exits. Tokens such as 268, 30, 70, 60 and 80 appear only in the first set
        /// and send a point down the logical branch alone.
        /// </summary>
        protected void Alt23(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1723 = Helpers.WayPointListCache.Get();
            try {
                _alt1723.MoveFrom(ends);
                WayPointList _alt1729 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1723);
                        if ((CheckLAToken(ends, new int[] {233,162,253,158,103,259,174,268,20,69,235,261,159,255,241,208,238,136,256,244,30,70,117,232,265,224,251,163,12,262,171,248,130,6,234,115,2,207,9,240,173,144,231,5,60,236,206,80,270,175,216,15,167,155,245,17,23,82,242,3,13,18,1,172,264,68,239,7,10,263,249,252,50,19,271,110,246,14,269,250,247,257,4,237,225,11,260,243,272,186,92,119,95,229,16,230,46,266,258,254,267}))) {
                            AddWayNode(ends, 0);
                            expressionLogicalWayCalc(ends);
                            _alt1729.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1723);
                        if ((CheckLAToken(ends, new int[] {233,162,253,158,103,259,174,119,95,69,15,159,255,241,20,238,261,256,244,92,232,224,251,163,12,262,171,248,130,6,234,115,2,207,9,5,173,136,231,117,236,206,175,235,167,155,245,17,23,216,208,3,13,18,1,242,172,264,239,7,82,10,263,249,252,19,110,246,14,250,247,257,4,237,225,11,260,243,16,186,240,258,229,230,46,254}))) {
                            AddWayNode(ends, 1);
                            expressionWayCalc(ends);
                            _alt1729.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1729);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1729);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1723);
            }
        }
        
        /// <summary>
        /// List tail of 129-separated expressions. The exit path is tagged with no lookahead check,
        /// so the input points always stay valid exits, and each pass's exits are added to them.
        /// </summary>
        protected void Iter11(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop39 = Helpers.WayPointListCache.Get();
            try {
                _loop39.CopyFrom(ends);
                {
                    AddWayNode(_loop39, 0);
                    do {
                        if ((CheckLAToken(ends, new int[] {129  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 129);
                            expressionWayCalc(ends);
                            ListAddWithWayNode(_loop39, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop39);
            } finally {
                Helpers.WayPointListCache.Put(_loop39);
            }
        }
        
        /// <summary>
        /// Same 129-separated loop as Iter11, with modelColumnWayCalc as the item.
        /// </summary>
        protected void Iter12(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop41 = Helpers.WayPointListCache.Get();
            try {
                _loop41.CopyFrom(ends);
                {
                    AddWayNode(_loop41, 0);
                    do {
                        if ((CheckLAToken(ends, new int[] {129  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 129);
                            modelColumnWayCalc(ends);
                            ListAddWithWayNode(_loop41, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop41);
            } finally {
                Helpers.WayPointListCache.Put(_loop41);
            }
        }
        
        /// <summary>
        /// Optional alias: Opt34's optional token 27 followed by aliasExpressionWayCalc. The gate
        /// is the identifier set plus 7 and 27. A point may therefore enter through 27, through 7
        /// or through an identifier token. The skip path is tagged unconditionally.
        /// </summary>
        protected void Opt33(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop43 = Helpers.WayPointListCache.Get();
            try {
                _loop43.CopyFrom(ends);
                {
                    AddWayNode(_loop43, 0);
                    if (CheckLAToken(ends, new int[] {254,240,257,262,260,18,235,19,249,251,263,173,159,16,253,95,136,241,17,7,4,27,236,230,172,5,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,247,13,243,171,256,252})) {
                        AddWayNode(ends, 1);
                        Opt34(ends);
                        aliasExpressionWayCalc(ends);
                    }
                }
                ends.AddFrom(_loop43);
            } finally {
                Helpers.WayPointListCache.Put(_loop43);
            }
        }
        
        /// <summary>
        /// Optional token 27. The skip path is tagged on the rest of Opt33's gate, without 27. A
        /// point seeing 27 takes only the Expect path. A point seeing 7 is only tagged as skipping,
        /// so aliasExpressionWayCalc then starts at 7.
        /// </summary>
        protected void Opt34(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop44 = Helpers.WayPointListCache.Get();
            try {
                _loop44.CopyFrom(ends);
                {
                    if (CheckLAToken(_loop44, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,7,4,236,230,172,5,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252})) {
                        AddWayNode(_loop44, 0);
                    }
                    if (CheckLAToken(ends, new int[] {27})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 27);
                    }
                }
                ends.AddFrom(_loop44);
            } finally {
                Helpers.WayPointListCache.Put(_loop44);
            }
        }
        
        /// <summary>
        /// Identifier, or a string literal through stringLiteralWayCalc when the lookahead is 7.
        /// There is no empty branch.
        /// </summary>
        protected void Alt24(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1736 = Helpers.WayPointListCache.Get();
            try {
                _alt1736.MoveFrom(ends);
                WayPointList _alt1740 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1736);
                        if ((CheckLAToken(ends, new int[] {254,240,257,262,260,18,235,19,249,263,173,159,16,251,95,136,241,17,4,236,230,172,5,258,259,158,14,242,12,155,186,239,206,250,255,174,237,216,261,245,232,208,231,264,246,234,15,244,233,20,238,175,248,253,247,13,243,171,256,252}))) {
                            AddWayNode(ends, 0);
                            identifierWayCalc(ends);
                            _alt1740.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1736);
                        if ((CheckLAToken(ends, new int[] {7}))) {
                            AddWayNode(ends, 1);
                            stringLiteralWayCalc(ends);
                            _alt1740.AddFrom(ends);
                        }
                    }
                    ends.MoveFrom(_alt1740);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1740);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1736);
            }
        }
        
        /// <summary>
        /// Optional item list: a first selectItemWayCalc followed by Iter13's 129-led repeats. The
        /// list is entered when the lookahead is in the select-item start set. The skip path is
        /// tagged unconditionally, so an input point also exits with no items at all.
        /// </summary>
        protected void Opt35(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop45 = Helpers.WayPointListCache.Get();
            try {
                _loop45.CopyFrom(ends);
                {
                    AddWayNode(_loop45, 0);
                    if (CheckLAToken(ends, new int[] {233,162,253,158,103,259,174,15,159,255,241,20,238,261,256,244,92,232,224,251,69,12,262,171,248,6,234,115,2,165,207,9,5,173,136,231,117,250,236,206,175,163,167,245,17,23,216,208,3,13,95,1,242,172,264,239,7,82,18,10,263,155,252,19,110,246,14,130,247,257,4,237,225,11,260,243,240,16,186,119,258,229,230,46,249,235,254})) {
                        AddWayNode(ends, 1);
                        selectItemWayCalc(ends);
                        // Iter13 runs on the exits of the first item, so 129 is accepted only
                        // after at least one item.
                        Iter13(ends);
                    }
                }
                ends.AddFrom(_loop45);
            } finally {
                Helpers.WayPointListCache.Put(_loop45);
            }
        }
        
        /// <summary>
        /// Repeats 129 and selectItemWayCalc. _loop39 keeps the points before any repeat together
        /// with the exits of each pass, so the list may end after any item.
        /// </summary>
        protected void Iter13(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop39 = Helpers.WayPointListCache.Get();
            try {
                _loop39.CopyFrom(ends);
                {
                    AddWayNode(_loop39, 0);
                    do {
                        if ((CheckLAToken(ends, new int[] {129  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 129);
                            selectItemWayCalc(ends);
                            ListAddWithWayNode(_loop39, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop39);
            } finally {
                Helpers.WayPointListCache.Put(_loop39);
            }
        }
        
        /// <summary>
        /// Same 129-separated expression loop as Iter11 and Iter14, kept as its own method with its
        /// own scratch list.
        /// </summary>
        protected void Iter14(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop39 = Helpers.WayPointListCache.Get();
            try {
                _loop39.CopyFrom(ends);
                {
                    AddWayNode(_loop39, 0);
                    do {
                        if ((CheckLAToken(ends, new int[] {129  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 129);
                            expressionWayCalc(ends);
                            ListAddWithWayNode(_loop39, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop39);
            } finally {
                Helpers.WayPointListCache.Put(_loop39);
            }
        }
        
        /// <summary>
        /// Repeats token 25 followed by expressionNotWayCalc. For an input like a 25 b 25 c, the
        /// exits after a, after b and after c are all kept in _loop52.
        /// </summary>
        protected void Iter15(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _loop52 = Helpers.WayPointListCache.Get();
            try {
                _loop52.CopyFrom(ends);
                {
                    AddWayNode(_loop52, 0);
                    do {
                        if ((CheckLAToken(ends, new int[] {25  }))) {
                            AddWayNode(ends, 1);
                            Expect(ends, 25);
                            expressionNotWayCalc(ends);
                            ListAddWithWayNode(_loop52, ends, 0);
                        }
                    } while (((ends.Count != 0)));
                }
                ends.MoveFrom(_loop52);
            } finally {
                Helpers.WayPointListCache.Put(_loop52);
            }
        }
        
        /// <summary>
        /// Two alternatives. Branch 0 takes token 80 and then expressionNotWayCalc, but only when
        /// CheckLAToken sees 80 and CheckLA2NotToken passes for 70, 30 and 60. Branch 1 passes the
        /// point to expressionLogicalTermWayCalc on a start set that itself contains 80. A point
        /// seeing 80 therefore goes down both branches when the CheckLA2NotToken test passes, and
        /// down branch 1 alone when it fails.
        /// </summary>
        protected void Alt25(WayPointList ends) 
        {
            if (((ends.Count == 0))) {
                return;
            }
            WayPointList _alt1717 = Helpers.WayPointListCache.Get();
            try {
                _alt1717.MoveFrom(ends);
                WayPointList _alt1754 = Helpers.WayPointListCache.Get();
                try {
                    {
                        ends.CopyFrom(_alt1717);
                        if ((CheckLA2NotToken(ends, new int[] {70,30,60}) && CheckLAToken(ends, new int[] {80}))) {
                            AddWayNode(ends, 0);
                            Expect(ends, 80);
                            expressionNotWayCalc(ends);
                            _alt1754.AddFrom(ends);
                        }
                        ends.CopyFrom(_alt1717);
                        if ((CheckLAToken(ends, new int[] {233,162,253,158,103,259,174,268,20,69,235,261,159,255,241,208,238,136,256,244,30,70,117,232,265,224,251,163,12,262,171,248,130,6,234,115,2,207,9,240,173,144,231,5,60,236,206,80,270,175,216,15,167,155,245,17,23,82,242,3,13,18,1,172,264,68,239,7,10,263,249,252,50,19,271,110,246,14,269,250,247,257,4,237,225,11,260,243,272,186,92,119,95,229,16,230,46,266,258,254,267}))) {
                            AddWayNode(ends, 1);
                            expressionLogicalTermWayCalc(ends);
                            _alt1754.AddFrom(ends);
                        }
                    }
                    // Only exits from branches whose gates passed reach ends. A point whose
                    // lookahead is in neither gate produces no exit.
                    ends.MoveFrom(_alt1754);
                    return;
                } finally {
                    Helpers.WayPointListCache.Put(_alt1754);
                }
            } finally {
                Helpers.WayPointListCache.Put(_alt1717);
            }
        }
    }
}
