/*
 * Extends OracleParser with way-tracing routines for a group of grammar fragments that hand off to
 * rules such as startFieldWayCalc, singleDatetimeFieldWayCalc, dbObjectWayCalc, expressionWayCalc
 * and the table-source rules. Each routine receives in ends the way points reached so far and
 * rewrites that same list in place to the points reached after its fragment, tagging each path
 * with AddWayNode so the choice it took is recorded. Alternatives (AltN) restore the saved
 * incoming points before testing each branch and union the exits of every branch whose lookahead
 * test passes. Options (OptN) merge a skip path with a taken path, and Iter22 collects the points
 * after each repetition. Scratch lists come from Helpers.WayPointListCache and go back in finally
 * blocks, and an empty ends makes every routine return before taking any list.
 */
namespace lanleRa.PelroTec.QueryBuilder {
    using System.Windows.Forms;
    using lanleRa.PelroTec.QueryBuilder.Helpers;
    
    
    internal partial class OracleParser : BaseParser {
        
        /// <summary>
        /// Choice between the single tokens 180, 62, 103, 181 and 38 and the pair 182 then 183.
        /// Every branch restarts from the same saved incoming points, so tokens consumed in one
        /// branch cannot change what the next branch sees. The exits of every branch that ran are
        /// joined into ends.
        /// </summary>
        protected void Alt57(WayPointList ends) {
            // With no incoming points there is nothing to extend. Returning here also keeps empty
            // calls from taking lists out of the pool.
            if (ends.Count == 0) {
                return;
            }
            // n4 holds the incoming points for the whole choice. Each branch refills ends from it
            // with CopyFrom before its lookahead test, because earlier branches leave ends
            // advanced past their own tokens.
            WayPointList n4 = Helpers.WayPointListCache.Get();
            try {
                n4.MoveFrom(ends);
                // temp5 gathers the exit points of each branch that passes its lookahead test. It
                // is kept apart from ends so that a later branch's restore does not wipe out what
                // an earlier branch produced.
                WayPointList temp5 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n4);
                    // Branch index 0 is recorded before the token is consumed. The node therefore
                    // marks which alternative the path entered, not only which token it matched.
                    if (CheckLAToken(ends, new int[] {
                                180})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 180);
                        // AddFrom appends this branch's exits and leaves the earlier branches'
                        // points in temp5.
                        temp5.AddFrom(ends);
                    }
                    ends.CopyFrom(n4);
                    if (CheckLAToken(ends, new int[] {
                                62})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 62);
                        temp5.AddFrom(ends);
                    }
                    ends.CopyFrom(n4);
                    if (CheckLAToken(ends, new int[] {
                                103})) {
                        AddWayNode(ends, 2);
                        Expect(ends, 103);
                        temp5.AddFrom(ends);
                    }
                    ends.CopyFrom(n4);
                    if (CheckLAToken(ends, new int[] {
                                181})) {
                        AddWayNode(ends, 3);
                        Expect(ends, 181);
                        temp5.AddFrom(ends);
                    }
                    ends.CopyFrom(n4);
                    // Branch 4 is the only branch here that needs two tokens in a row. A path has
                    // to get through both Expect calls, 182 and then 183, before its points are
                    // added to temp5.
                    if (CheckLAToken(ends, new int[] {
                                182})) {
                        AddWayNode(ends, 4);
                        Expect(ends, 182);
                        Expect(ends, 183);
                        temp5.AddFrom(ends);
                    }
                    ends.CopyFrom(n4);
                    if (CheckLAToken(ends, new int[] {
                                38})) {
                        AddWayNode(ends, 5);
                        Expect(ends, 38);
                        temp5.AddFrom(ends);
                    }
                    // Hands the collected union back to the caller through ends. A point whose
                    // next token is in none of the six tests contributes nothing to it.
                    ends.MoveFrom(temp5);
                }
                finally {
                    // Both pooled lists go back to the cache even when a called routine throws.
                    // The inner temp list is returned before the outer saved list.
                    Helpers.WayPointListCache.Put(temp5);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n4);
            }
        }
        
        /// <summary>
        /// Four-way choice. Branch 0 opens on either 185 or 184 because Opt52 may or may not
        /// consume a 184 before the 185 that is always required. Branch 1 is 119, branch 2 is 187
        /// with an optional 186, and branch 3 is 49.
        /// </summary>
        protected void Alt58(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n9 keeps the incoming points so every branch starts from the same state.
            WayPointList n9 = Helpers.WayPointListCache.Get();
            try {
                n9.MoveFrom(ends);
                WayPointList temp10 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n9);
                    if (CheckLAToken(ends, new int[] {
                                185, 
                                184})) {
                        AddWayNode(ends, 0);
                        // Opt52 runs before the Expect for 185 because its skip-path test looks at
                        // that same upcoming 185.
                        Opt52(ends);
                        Expect(ends, 185);
                        // The optional 186 comes after 185, so Opt53 has to follow the Expect and
                        // not precede it.
                        Opt53(ends);
                        temp10.AddFrom(ends);
                    }
                    ends.CopyFrom(n9);
                    if (CheckLAToken(ends, new int[] {
                                119})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 119);
                        temp10.AddFrom(ends);
                    }
                    ends.CopyFrom(n9);
                    if (CheckLAToken(ends, new int[] {
                                187})) {
                        // Branch 2 takes 187 and then the same optional 186 tail that Opt53 gives
                        // branch 0, this time through Opt54.
                        AddWayNode(ends, 2);
                        Expect(ends, 187);
                        Opt54(ends);
                        temp10.AddFrom(ends);
                    }
                    ends.CopyFrom(n9);
                    if (CheckLAToken(ends, new int[] {
                                49})) {
                        AddWayNode(ends, 3);
                        Expect(ends, 49);
                        temp10.AddFrom(ends);
                    }
                    // ends becomes the union of the four branch results.
                    ends.MoveFrom(temp10);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp10);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n9);
            }
        }
        
        /// <summary>
        /// Optional token 184. The skip path is tagged 0 only when the next token is 185, the token
        /// Alt58 expects right after this call. The taken path is tagged 1 and consumes 184.
        /// </summary>
        protected void Opt52(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n14 = Helpers.WayPointListCache.Get();
            try {
                // n14 is the skip path: a copy of the incoming points taken before anything is
                // consumed, so that the taken path below cannot alter it.
                n14.CopyFrom(ends);
                // The lookahead test runs on the copy, so it decides only whether the skip path
                // gets its node and leaves the taken path untouched.
                if (CheckLAToken(n14, new int[] {
                            185})) {
                    AddWayNode(n14, 0);
                }
                // The taken path works on ends itself. After this block ends holds the points that
                // lie past 184.
                if (CheckLAToken(ends, new int[] {
                            184})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 184);
                }
                // Merging the skip copy back means ends carries both outcomes of the option to the
                // caller. Tags 0 and 1 tell them apart.
                ends.AddFrom(n14);
            }
            finally {
                Helpers.WayPointListCache.Put(n14);
            }
        }
        
        /// <summary>
        /// Optional token 186. Unlike Opt52, the skip path is tagged 0 without any lookahead test,
        /// so it is always offered alongside the taken path.
        /// </summary>
        protected void Opt53(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n17 = Helpers.WayPointListCache.Get();
            try {
                // Copy first, then tag. The skip path's node is attached to n17 only and never
                // reaches the points that go on to consume 186.
                n17.CopyFrom(ends);
                AddWayNode(n17, 0);
                if (CheckLAToken(ends, new int[] {
                            186})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 186);
                }
                // ends now holds the points after 186, tagged 1, followed by the skip copy, tagged
                // 0.
                ends.AddFrom(n17);
            }
            finally {
                Helpers.WayPointListCache.Put(n17);
            }
        }
        
        /// <summary>
        /// Same shape as Opt53: an optional 186 whose skip path is tagged 0 unconditionally. Here
        /// it follows token 187 in Alt58's branch 2.
        /// </summary>
        protected void Opt54(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n19 = Helpers.WayPointListCache.Get();
            try {
                // n19 keeps the incoming points for the skip path before the taken path advances
                // ends.
                n19.CopyFrom(ends);
                AddWayNode(n19, 0);
                if (CheckLAToken(ends, new int[] {
                            186})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 186);
                }
                // Joins the taken and skipped results for the caller.
                ends.AddFrom(n19);
            }
            finally {
                Helpers.WayPointListCache.Put(n19);
            }
        }
        
        /// <summary>
        /// Optional group of the three tokens 127, 1 and 128 in that order. The skip path is tagged
        /// 0 without a test. The taken path is tagged 1 and has to get through all three Expect
        /// calls.
        /// </summary>
        protected void Opt55(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n21 = Helpers.WayPointListCache.Get();
            try {
                // n21 is filled before any Expect runs, so the skip path still sits before token
                // 127.
                n21.CopyFrom(ends);
                AddWayNode(n21, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    // The three Expect calls run in sequence on the same list, so each one
                    // continues from the points the previous one left.
                    Expect(ends, 1);
                    Expect(ends, 128);
                }
                // Merges the skip path back in after the group.
                ends.AddFrom(n21);
            }
            finally {
                Helpers.WayPointListCache.Put(n21);
            }
        }
        
        /// <summary>
        /// Three single-token alternatives: 39, 188 and 189, tagged 0, 1 and 2. It uses the same
        /// save, restore and union scheme as Alt57.
        /// </summary>
        protected void Alt59(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n26 holds the incoming points that each branch restores from.
            WayPointList n26 = Helpers.WayPointListCache.Get();
            try {
                n26.MoveFrom(ends);
                WayPointList temp27 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n26);
                    if (CheckLAToken(ends, new int[] {
                                39})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 39);
                        temp27.AddFrom(ends);
                    }
                    ends.CopyFrom(n26);
                    if (CheckLAToken(ends, new int[] {
                                188})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 188);
                        temp27.AddFrom(ends);
                    }
                    ends.CopyFrom(n26);
                    if (CheckLAToken(ends, new int[] {
                                189})) {
                        AddWayNode(ends, 2);
                        Expect(ends, 189);
                        temp27.AddFrom(ends);
                    }
                    // ends receives every branch exit gathered in temp27.
                    ends.MoveFrom(temp27);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp27);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n26);
            }
        }
        
        /// <summary>
        /// Optional group: 127, then 1, then an optional 126 1 pair through Opt57, then 128. The
        /// skip path is tagged 0 unconditionally.
        /// </summary>
        protected void Opt56(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n30 = Helpers.WayPointListCache.Get();
            try {
                n30.CopyFrom(ends);
                AddWayNode(n30, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    // Opt57 sits between the 1 and the closing 128 because its skip-path test
                    // looks for that 128.
                    Opt57(ends);
                    Expect(ends, 128);
                }
                // The caller receives the points after the full group together with the skipped
                // copy.
                ends.AddFrom(n30);
            }
            finally {
                Helpers.WayPointListCache.Put(n30);
            }
        }
        
        /// <summary>
        /// Optional pair 126 then 1. The skip path is tagged 0 only when the next token is 128, the
        /// token Opt56 expects directly after this call.
        /// </summary>
        protected void Opt57(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n33 = Helpers.WayPointListCache.Get();
            try {
                // n33 is the skip path, copied before ends is advanced.
                n33.CopyFrom(ends);
                // Testing n33 and not ends keeps this check from touching the points that go on to
                // consume 126.
                if (CheckLAToken(n33, new int[] {
                            128})) {
                    AddWayNode(n33, 0);
                }
                // The taken path needs 126 and then 1. Both Expect calls run on ends in that
                // order.
                if (CheckLAToken(ends, new int[] {
                            126})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 126);
                    Expect(ends, 1);
                }
                // ends ends up holding the pair-consumed points plus the skip copy.
                ends.AddFrom(n33);
            }
            finally {
                Helpers.WayPointListCache.Put(n33);
            }
        }
        
        /// <summary>
        /// Two single-token alternatives: 190, tagged 0, and 191, tagged 1.
        /// </summary>
        protected void Alt60(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n35 keeps the incoming points so the second branch is not affected by the first
            // one's Expect.
            WayPointList n35 = Helpers.WayPointListCache.Get();
            try {
                n35.MoveFrom(ends);
                WayPointList temp36 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n35);
                    if (CheckLAToken(ends, new int[] {
                                190})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 190);
                        temp36.AddFrom(ends);
                    }
                    ends.CopyFrom(n35);
                    if (CheckLAToken(ends, new int[] {
                                191})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 191);
                        temp36.AddFrom(ends);
                    }
                    // Returns the union of both branches through ends.
                    ends.MoveFrom(temp36);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp36);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n35);
            }
        }
        
        /// <summary>
        /// Optional 127 1 128 group of the same shape as Opt55: an unconditional skip path tagged 0
        /// and a taken path tagged 1.
        /// </summary>
        protected void Opt58(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n38 = Helpers.WayPointListCache.Get();
            try {
                // The skip copy is taken before any token is consumed.
                n38.CopyFrom(ends);
                AddWayNode(n38, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    Expect(ends, 128);
                }
                // Joins the taken and skipped results.
                ends.AddFrom(n38);
            }
            finally {
                Helpers.WayPointListCache.Put(n38);
            }
        }
        
        /// <summary>
        /// Optional sequence: 124, then an optional 192 through Opt60, then 190 and 193. The skip
        /// path is tagged 0 with no lookahead test.
        /// </summary>
        protected void Opt59(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n42 = Helpers.WayPointListCache.Get();
            try {
                // n42 preserves the points in front of 124 for the skip path.
                n42.CopyFrom(ends);
                AddWayNode(n42, 0);
                if (CheckLAToken(ends, new int[] {
                            124})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 124);
                    Opt60(ends);
                    Expect(ends, 190);
                    Expect(ends, 193);
                }
                // ends carries both the full sequence result and the skipped copy.
                ends.AddFrom(n42);
            }
            finally {
                Helpers.WayPointListCache.Put(n42);
            }
        }
        
        /// <summary>
        /// Optional token 192. The skip path is tagged 0 only when the next token is 190, which
        /// Opt59 expects right after this call.
        /// </summary>
        protected void Opt60(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n46 = Helpers.WayPointListCache.Get();
            try {
                // Copying first means the skip path still sits before 192 whatever the taken path
                // does.
                n46.CopyFrom(ends);
                if (CheckLAToken(n46, new int[] {
                            190})) {
                    AddWayNode(n46, 0);
                }
                // The taken path, tagged 1, consumes 192 from ends.
                if (CheckLAToken(ends, new int[] {
                            192})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 192);
                }
                // Merges the skip copy into the taken result.
                ends.AddFrom(n46);
            }
            finally {
                Helpers.WayPointListCache.Put(n46);
            }
        }
        
        /// <summary>
        /// Two-way choice whose lookahead sets overlap. Both contain 196, 197, 198, 199 and 200,
        /// and only branch 1 also accepts 195. Example: with next token 197, ends is restored
        /// twice. Branch 0 runs startFieldWayCalc, token 110 and endFieldWayCalc, branch 1 runs
        /// singleDatetimeFieldWayCalc, and the points from both land in temp49. With next token
        /// 195, only branch 1 runs.
        /// </summary>
        protected void Alt61(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n48 keeps the incoming points so the overlapping branches each start from the same
            // state.
            WayPointList n48 = Helpers.WayPointListCache.Get();
            try {
                n48.MoveFrom(ends);
                WayPointList temp49 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n48);
                    if (CheckLAToken(ends, new int[] {
                                199, 
                                200, 
                                196, 
                                197, 
                                198})) {
                        AddWayNode(ends, 0);
                        // startFieldWayCalc, Expect(110) and endFieldWayCalc have to stay in this
                        // order, because each call continues from the points the previous one left
                        // in ends.
                        startFieldWayCalc(ends);
                        Expect(ends, 110);
                        endFieldWayCalc(ends);
                        temp49.AddFrom(ends);
                    }
                    // The restore is needed even after branch 0 ran, since that branch has moved
                    // ends past its own tokens.
                    ends.CopyFrom(n48);
                    if (CheckLAToken(ends, new int[] {
                                199, 
                                200, 
                                195, 
                                196, 
                                197, 
                                198})) {
                        AddWayNode(ends, 1);
                        singleDatetimeFieldWayCalc(ends);
                        temp49.AddFrom(ends);
                    }
                    // ends receives the union. For an overlapping token it holds paths tagged 0
                    // and paths tagged 1 side by side.
                    ends.MoveFrom(temp49);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp49);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n48);
            }
        }
        
        /// <summary>
        /// Optional 127 1 128 group. The skip path is tagged 0 without a test, and the taken path,
        /// tagged 1, must get through all three Expect calls.
        /// </summary>
        protected void Opt61(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n54 = Helpers.WayPointListCache.Get();
            try {
                // Skip copy made before the taken path consumes anything.
                n54.CopyFrom(ends);
                AddWayNode(n54, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    Expect(ends, 128);
                }
                // Caller receives both outcomes of the option.
                ends.AddFrom(n54);
            }
            finally {
                Helpers.WayPointListCache.Put(n54);
            }
        }
        
        /// <summary>
        /// Two branches with disjoint lookahead sets. Branch 0 takes next tokens 196 to 200 and
        /// passes them to nonSecondDatetimeFieldWayCalc. Branch 1 consumes 195 and then an optional
        /// 127 1 128 group through Opt62. For any single next token, at most one of the two tests
        /// can pass.
        /// </summary>
        protected void Alt62(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n58 holds the incoming points for both branch restores.
            WayPointList n58 = Helpers.WayPointListCache.Get();
            try {
                n58.MoveFrom(ends);
                WayPointList temp59 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n58);
                    if (CheckLAToken(ends, new int[] {
                                199, 
                                200, 
                                196, 
                                197, 
                                198})) {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        temp59.AddFrom(ends);
                    }
                    ends.CopyFrom(n58);
                    if (CheckLAToken(ends, new int[] {
                                195})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 195);
                        // The optional group is tried only after 195 has been consumed, so Opt62
                        // sees the points that lie past 195.
                        Opt62(ends);
                        temp59.AddFrom(ends);
                    }
                    // Hands the union of both branches back through ends.
                    ends.MoveFrom(temp59);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp59);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n58);
            }
        }
        
        /// <summary>
        /// Optional 127 1 128 group following token 195 in Alt62. The skip path is tagged 0
        /// unconditionally.
        /// </summary>
        protected void Opt62(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n62 = Helpers.WayPointListCache.Get();
            try {
                // The skip path is copied before 127 is expected.
                n62.CopyFrom(ends);
                AddWayNode(n62, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    Expect(ends, 128);
                }
                // ends carries the group-consumed points and the skip copy.
                ends.AddFrom(n62);
            }
            finally {
                Helpers.WayPointListCache.Put(n62);
            }
        }
        
        /// <summary>
        /// Like Alt62, except that both branches take an optional tail. Branch 0 (next tokens 196
        /// to 200) adds an optional 127 1 128 through Opt63. Branch 1 (next token 195) adds Opt64's
        /// group, which can hold an inner 126 1 pair.
        /// </summary>
        protected void Alt63(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n64 holds the incoming points that each branch restores from.
            WayPointList n64 = Helpers.WayPointListCache.Get();
            try {
                n64.MoveFrom(ends);
                WayPointList temp65 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n64);
                    if (CheckLAToken(ends, new int[] {
                                199, 
                                200, 
                                196, 
                                197, 
                                198})) {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        // Opt63 runs on whatever nonSecondDatetimeFieldWayCalc left in ends, so
                        // the option applies after the field and never replaces it.
                        Opt63(ends);
                        temp65.AddFrom(ends);
                    }
                    ends.CopyFrom(n64);
                    if (CheckLAToken(ends, new int[] {
                                195})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 195);
                        // Opt64 continues from the points after 195.
                        Opt64(ends);
                        temp65.AddFrom(ends);
                    }
                    // ends receives every branch exit gathered in temp65.
                    ends.MoveFrom(temp65);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp65);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n64);
            }
        }
        
        /// <summary>
        /// Optional 127 1 128 group with an untested skip path tagged 0 and a taken path tagged 1.
        /// </summary>
        protected void Opt63(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n70 = Helpers.WayPointListCache.Get();
            try {
                // Copy before consumption keeps the skip path in front of 127.
                n70.CopyFrom(ends);
                AddWayNode(n70, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    Expect(ends, 128);
                }
                // Merges skip and taken results.
                ends.AddFrom(n70);
            }
            finally {
                Helpers.WayPointListCache.Put(n70);
            }
        }
        
        /// <summary>
        /// Optional group 127, 1, an optional 126 1 pair through Opt65, then 128. It has the same
        /// shape as Opt56.
        /// </summary>
        protected void Opt64(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n73 = Helpers.WayPointListCache.Get();
            try {
                // The skip copy is taken before 127 is consumed.
                n73.CopyFrom(ends);
                AddWayNode(n73, 0);
                if (CheckLAToken(ends, new int[] {
                            127})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 127);
                    Expect(ends, 1);
                    // Opt65 comes before the closing Expect(ends, 128) because its skip test
                    // checks for that 128.
                    Opt65(ends);
                    Expect(ends, 128);
                }
                // ends holds the full-group points plus the skipped copy.
                ends.AddFrom(n73);
            }
            finally {
                Helpers.WayPointListCache.Put(n73);
            }
        }
        
        /// <summary>
        /// Optional pair 126 then 1. The skip path is tagged 0 only when the next token is 128,
        /// which Opt64 expects right after this call.
        /// </summary>
        protected void Opt65(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n76 = Helpers.WayPointListCache.Get();
            try {
                // n76 is the skip path, copied before 126 is expected.
                n76.CopyFrom(ends);
                // The test runs on the copy only, leaving the taken path's points alone.
                if (CheckLAToken(n76, new int[] {
                            128})) {
                    AddWayNode(n76, 0);
                }
                if (CheckLAToken(ends, new int[] {
                            126})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 126);
                    Expect(ends, 1);
                }
                // Combines the consumed-pair points with the skip copy.
                ends.AddFrom(n76);
            }
            finally {
                Helpers.WayPointListCache.Put(n76);
            }
        }
        
        /// <summary>
        /// Five single-token alternatives, 196 to 200, each tagged in the order tested. Example:
        /// next token 198 gives node 2 and token 200 gives node 4. The node numbers follow the
        /// order of the tests, not the token values.
        /// </summary>
        protected void Alt64(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n78 keeps the incoming points for the five restores.
            WayPointList n78 = Helpers.WayPointListCache.Get();
            try {
                n78.MoveFrom(ends);
                WayPointList temp79 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n78);
                    if (CheckLAToken(ends, new int[] {
                                196})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 196);
                        temp79.AddFrom(ends);
                    }
                    ends.CopyFrom(n78);
                    if (CheckLAToken(ends, new int[] {
                                197})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 197);
                        temp79.AddFrom(ends);
                    }
                    ends.CopyFrom(n78);
                    if (CheckLAToken(ends, new int[] {
                                198})) {
                        AddWayNode(ends, 2);
                        Expect(ends, 198);
                        temp79.AddFrom(ends);
                    }
                    ends.CopyFrom(n78);
                    if (CheckLAToken(ends, new int[] {
                                199})) {
                        AddWayNode(ends, 3);
                        Expect(ends, 199);
                        temp79.AddFrom(ends);
                    }
                    ends.CopyFrom(n78);
                    if (CheckLAToken(ends, new int[] {
                                200})) {
                        AddWayNode(ends, 4);
                        Expect(ends, 200);
                        temp79.AddFrom(ends);
                    }
                    // ends receives the exits of whichever branches matched.
                    ends.MoveFrom(temp79);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp79);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n78);
            }
        }
        
        /// <summary>
        /// Three-way choice. Branch 0 is token 159. Branch 1 is dbObjectWayCalc followed by 202.
        /// Branch 2 is expressionWayCalc with an optional alias through Opt66. The sets for
        /// branches 1 and 2 share many tokens, for example 248 and 233, so a point in front of such
        /// a token is followed down both. Only branch 1 then requires a 202.
        /// </summary>
        protected void Alt65(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n87 holds the incoming points each branch restores from.
            WayPointList n87 = Helpers.WayPointListCache.Get();
            try {
                n87.MoveFrom(ends);
                WayPointList temp88 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n87);
                    if (CheckLAToken(ends, new int[] {
                                159})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 159);
                        temp88.AddFrom(ends);
                    }
                    ends.CopyFrom(n87);
                    // Branch 1 opens on this set of tokens. Tokens such as 127 and 1 are absent
                    // from it but present in branch 2's set, so a point before one of them goes
                    // down the expression branch alone.
                    if (CheckLAToken(ends, new int[] {
                                248, 
                                233, 
                                252, 
                                257, 
                                255, 
                                228, 
                                243, 
                                9, 
                                12, 
                                245, 
                                241, 
                                239, 
                                234, 
                                4, 
                                229, 
                                223, 
                                11, 
                                5, 
                                253, 
                                254, 
                                153, 
                                235, 
                                17, 
                                149, 
                                232, 
                                16, 
                                244, 
                                249, 
                                13, 
                                230, 
                                250, 
                                256, 
                                238, 
                                225, 
                                201, 
                                224, 
                                10, 
                                240, 
                                227, 
                                237, 
                                226, 
                                231, 
                                14, 
                                242, 
                                247, 
                                92, 
                                152, 
                                236, 
                                15, 
                                251, 
                                246})) {
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends);
                        // Token 202 must follow the object for branch 1's points to reach temp88.
                        Expect(ends, 202);
                        temp88.AddFrom(ends);
                    }
                    // ends is restored again here, because branch 1 has moved it past the object
                    // and 202.
                    ends.CopyFrom(n87);
                    if (CheckLAToken(ends, new int[] {
                                248, 
                                233, 
                                127, 
                                257, 
                                240, 
                                228, 
                                79, 
                                239, 
                                114, 
                                66, 
                                217, 
                                20, 
                                12, 
                                3, 
                                245, 
                                43, 
                                241, 
                                9, 
                                234, 
                                1, 
                                173, 
                                4, 
                                229, 
                                223, 
                                11, 
                                116, 
                                5, 
                                89, 
                                218, 
                                253, 
                                244, 
                                6, 
                                222, 
                                153, 
                                235, 
                                17, 
                                149, 
                                107, 
                                232, 
                                14, 
                                2, 
                                249, 
                                13, 
                                230, 
                                250, 
                                256, 
                                238, 
                                254, 
                                157, 
                                201, 
                                224, 
                                161, 
                                10, 
                                156, 
                                252, 
                                227, 
                                243, 
                                237, 
                                236, 
                                7, 
                                231, 
                                255, 
                                242, 
                                247, 
                                112, 
                                100, 
                                92, 
                                162, 
                                152, 
                                226, 
                                15, 
                                251, 
                                16, 
                                225, 
                                246})) {
                        AddWayNode(ends, 2);
                        expressionWayCalc(ends);
                        // The optional alias is tried on the points expressionWayCalc produced,
                        // and both the aliased and unaliased paths survive.
                        Opt66(ends);
                        temp88.AddFrom(ends);
                    }
                    // ends becomes the union of the three branches.
                    ends.MoveFrom(temp88);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp88);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n87);
            }
        }
        
        /// <summary>
        /// Optional alias after an expression: Alt66, which may consume token 24, followed by
        /// aliasExpressionWayCalc. The skip path is tagged 0 with no test. The taken path, tagged
        /// 1, opens on 24 or on any token in Alt66's branch 1 set.
        /// </summary>
        protected void Opt66(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n94 = Helpers.WayPointListCache.Get();
            try {
                // n94 preserves the unaliased points before the alias is attempted.
                n94.CopyFrom(ends);
                AddWayNode(n94, 0);
                if (CheckLAToken(ends, new int[] {
                            248, 
                            233, 
                            252, 
                            257, 
                            255, 
                            228, 
                            243, 
                            9, 
                            12, 
                            245, 
                            241, 
                            239, 
                            234, 
                            4, 
                            229, 
                            223, 
                            11, 
                            5, 
                            253, 
                            254, 
                            24, 
                            153, 
                            235, 
                            17, 
                            149, 
                            232, 
                            16, 
                            244, 
                            249, 
                            13, 
                            230, 
                            250, 
                            256, 
                            238, 
                            225, 
                            201, 
                            224, 
                            10, 
                            240, 
                            227, 
                            237, 
                            226, 
                            7, 
                            231, 
                            14, 
                            242, 
                            247, 
                            92, 
                            152, 
                            236, 
                            15, 
                            251, 
                            246})) {
                    AddWayNode(ends, 1);
                    // Alt66 has to run first so that aliasExpressionWayCalc starts from points
                    // with or without token 24 already consumed.
                    Alt66(ends);
                    aliasExpressionWayCalc(ends);
                }
                // ends now carries both the aliased and the unaliased outcomes.
                ends.AddFrom(n94);
            }
            finally {
                Helpers.WayPointListCache.Put(n94);
            }
        }
        
        /// <summary>
        /// Two alternatives. Branch 0 consumes token 24. Branch 1 consumes nothing and is tagged 1
        /// whenever the next token is already in its set. It therefore serves as the path with no
        /// 24, before Opt66's aliasExpressionWayCalc.
        /// </summary>
        protected void Alt66(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n102 keeps the incoming points so the empty branch starts where branch 0 did.
            WayPointList n102 = Helpers.WayPointListCache.Get();
            try {
                n102.MoveFrom(ends);
                WayPointList temp103 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n102);
                    if (CheckLAToken(ends, new int[] {
                                24})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 24);
                        temp103.AddFrom(ends);
                    }
                    ends.CopyFrom(n102);
                    if (CheckLAToken(ends, new int[] {
                                248, 
                                233, 
                                252, 
                                257, 
                                255, 
                                228, 
                                243, 
                                9, 
                                12, 
                                245, 
                                241, 
                                239, 
                                234, 
                                4, 
                                229, 
                                223, 
                                11, 
                                5, 
                                253, 
                                254, 
                                153, 
                                235, 
                                17, 
                                149, 
                                232, 
                                16, 
                                244, 
                                249, 
                                13, 
                                230, 
                                250, 
                                256, 
                                238, 
                                225, 
                                201, 
                                224, 
                                10, 
                                240, 
                                227, 
                                237, 
                                226, 
                                7, 
                                231, 
                                14, 
                                242, 
                                247, 
                                92, 
                                152, 
                                236, 
                                15, 
                                251, 
                                246})) {
                        // No Expect here. The tagged points are added to temp103 unchanged, so
                        // this branch only records the choice.
                        AddWayNode(ends, 1);
                        temp103.AddFrom(ends);
                    }
                    // ends holds points after 24 (tag 0) and points still in front of the alias
                    // (tag 1).
                    ends.MoveFrom(temp103);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp103);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n102);
            }
        }
        
        /// <summary>
        /// Optional identifierWayCalc followed by token 221. The skip path and the taken path test
        /// the same token set, so the skip path is tagged 0 only when the next token could also
        /// begin the identifier.
        /// </summary>
        protected void Opt67(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n107 = Helpers.WayPointListCache.Get();
            try {
                // n107 is the skip path, copied before the identifier is consumed.
                n107.CopyFrom(ends);
                // Same token set as the taken path's test below. The two tests differ only in
                // which list they are applied to.
                if (CheckLAToken(n107, new int[] {
                            248, 
                            233, 
                            252, 
                            257, 
                            255, 
                            228, 
                            243, 
                            9, 
                            12, 
                            245, 
                            241, 
                            239, 
                            234, 
                            4, 
                            229, 
                            223, 
                            11, 
                            5, 
                            253, 
                            254, 
                            153, 
                            235, 
                            17, 
                            149, 
                            232, 
                            16, 
                            244, 
                            249, 
                            13, 
                            230, 
                            250, 
                            256, 
                            238, 
                            225, 
                            201, 
                            224, 
                            10, 
                            240, 
                            227, 
                            237, 
                            226, 
                            231, 
                            14, 
                            242, 
                            247, 
                            92, 
                            152, 
                            236, 
                            15, 
                            251, 
                            246})) {
                    AddWayNode(n107, 0);
                }
                if (CheckLAToken(ends, new int[] {
                            248, 
                            233, 
                            252, 
                            257, 
                            255, 
                            228, 
                            243, 
                            9, 
                            12, 
                            245, 
                            241, 
                            239, 
                            234, 
                            4, 
                            229, 
                            223, 
                            11, 
                            5, 
                            253, 
                            254, 
                            153, 
                            235, 
                            17, 
                            149, 
                            232, 
                            16, 
                            244, 
                            249, 
                            13, 
                            230, 
                            250, 
                            256, 
                            238, 
                            225, 
                            201, 
                            224, 
                            10, 
                            240, 
                            227, 
                            237, 
                            226, 
                            231, 
                            14, 
                            242, 
                            247, 
                            92, 
                            152, 
                            236, 
                            15, 
                            251, 
                            246})) {
                    AddWayNode(ends, 1);
                    // Token 221 is required after the identifier for the taken path to survive.
                    identifierWayCalc(ends);
                    Expect(ends, 221);
                }
                // Merges the skip copy with the identifier-consumed points.
                ends.AddFrom(n107);
            }
            finally {
                Helpers.WayPointListCache.Put(n107);
            }
        }
        
        /// <summary>
        /// Zero or more repetitions of joinedTableWayCalc. result is seeded with the incoming
        /// points tagged 0 for the zero-repetition case. Each pass that matches the lookahead
        /// consumes one more repetition and appends the new points to result, again tagged 0, so
        /// after two passes result holds the points for zero, one and two repetitions.
        /// </summary>
        protected void Iter22(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList result = Helpers.WayPointListCache.Get();
            try {
                // The seed copy is taken before the loop advances ends, so the no-repetition path
                // is kept.
                result.CopyFrom(ends);
                AddWayNode(result, 0);
                do {
                    // This set, 126 and 210 to 215, is the same as the union of the tokens that
                    // open Alt68's three branches.
                    if (CheckLAToken(ends, new int[] {
                                213, 
                                211, 
                                210, 
                                214, 
                                212, 
                                126, 
                                215})) {
                        // Tag 1 marks the start of another repetition on the points about to go
                        // through joinedTableWayCalc.
                        AddWayNode(ends, 1);
                        joinedTableWayCalc(ends);
                        // ListAddWithWayNode adds the points after this repetition to result with
                        // node 0. ends keeps them as the starting points for the next pass.
                        ListAddWithWayNode(result, ends, 0);
                    }
                }
                while (ends.Count != 0);
                // ends is replaced by the collected points of every repetition count.
                ends.MoveFrom(result);
            }
            finally {
                Helpers.WayPointListCache.Put(result);
            }
        }
        
        /// <summary>
        /// Two-way choice. Branch 0 opens on 127 and is tableSourceWayCalc between 127 and 128.
        /// Branch 1 is subTableSourceSimpleWayCalc with an optional alias through Opt68. Branch 1's
        /// set also contains 127, so a point in front of 127 is followed down both branches and
        /// both results are kept.
        /// </summary>
        protected void Alt67(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n114 holds the incoming points both branches restore from.
            WayPointList n114 = Helpers.WayPointListCache.Get();
            try {
                n114.MoveFrom(ends);
                WayPointList temp115 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n114);
                    if (CheckLAToken(ends, new int[] {
                                127})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 127);
                        // tableSourceWayCalc works on the points after 127, and the closing 128 is
                        // expected on whatever it leaves.
                        tableSourceWayCalc(ends);
                        Expect(ends, 128);
                        temp115.AddFrom(ends);
                    }
                    // Restoring here is required, because branch 0 has advanced ends past the
                    // whole bracketed source.
                    ends.CopyFrom(n114);
                    if (CheckLAToken(ends, new int[] {
                                248, 
                                233, 
                                252, 
                                257, 
                                255, 
                                228, 
                                243, 
                                9, 
                                12, 
                                245, 
                                241, 
                                239, 
                                234, 
                                4, 
                                229, 
                                223, 
                                11, 
                                108, 
                                5, 
                                253, 
                                254, 
                                153, 
                                235, 
                                17, 
                                149, 
                                203, 
                                232, 
                                16, 
                                244, 
                                249, 
                                13, 
                                230, 
                                250, 
                                256, 
                                238, 
                                225, 
                                201, 
                                224, 
                                10, 
                                240, 
                                227, 
                                237, 
                                127, 
                                226, 
                                231, 
                                14, 
                                242, 
                                247, 
                                92, 
                                152, 
                                236, 
                                15, 
                                251, 
                                246})) {
                        AddWayNode(ends, 1);
                        subTableSourceSimpleWayCalc(ends);
                        // The optional alias is tried after the source, and both aliased and
                        // unaliased paths survive.
                        Opt68(ends);
                        temp115.AddFrom(ends);
                    }
                    // ends receives the union of both branches.
                    ends.MoveFrom(temp115);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp115);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n114);
            }
        }
        
        /// <summary>
        /// Optional aliasObjectWayCalc. The skip path is tagged 0 unconditionally. The taken path,
        /// tagged 1, opens on any token in the set, which includes 24.
        /// </summary>
        protected void Opt68(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n120 = Helpers.WayPointListCache.Get();
            try {
                // n120 keeps the points without an alias.
                n120.CopyFrom(ends);
                AddWayNode(n120, 0);
                if (CheckLAToken(ends, new int[] {
                            248, 
                            233, 
                            252, 
                            257, 
                            255, 
                            228, 
                            243, 
                            9, 
                            12, 
                            245, 
                            241, 
                            239, 
                            234, 
                            4, 
                            229, 
                            223, 
                            11, 
                            5, 
                            253, 
                            254, 
                            24, 
                            153, 
                            235, 
                            17, 
                            149, 
                            232, 
                            16, 
                            244, 
                            249, 
                            13, 
                            230, 
                            250, 
                            256, 
                            238, 
                            225, 
                            201, 
                            224, 
                            10, 
                            240, 
                            227, 
                            237, 
                            226, 
                            231, 
                            14, 
                            242, 
                            247, 
                            92, 
                            152, 
                            236, 
                            15, 
                            251, 
                            246})) {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }
                // ends ends up with the aliased points plus the skip copy.
                ends.AddFrom(n120);
            }
            finally {
                Helpers.WayPointListCache.Put(n120);
            }
        }
        
        /// <summary>
        /// Three branches. Branch 0 (token 126, then subTableSourceWayCalc) is always tested.
        /// Branches 1 and 2 are tested only when ServerVersion &gt; 8. Example: with ServerVersion
        /// 8 only branch 0 can add points; with ServerVersion 9 all three can. Branch 1 is 210, 211
        /// and a sub table source. Branch 2 is Alt69, 211, Alt71, token 83 and
        /// expressionLogicalWayCalc.
        /// </summary>
        protected void Alt68(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n123 holds the incoming points for all three restores.
            WayPointList n123 = Helpers.WayPointListCache.Get();
            try {
                n123.MoveFrom(ends);
                WayPointList temp124 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n123);
                    if (CheckLAToken(ends, new int[] {
                                126})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 126);
                        subTableSourceWayCalc(ends);
                        temp124.AddFrom(ends);
                    }
                    ends.CopyFrom(n123);
                    // When this gate fails, the lookahead test is not run at all and branch 1 adds
                    // nothing to temp124.
                    if (ServerVersion > 8) {
                        if (CheckLAToken(ends, new int[] {
                                    210})) {
                            AddWayNode(ends, 1);
                            Expect(ends, 210);
                            // Branch 1 needs both 210 and 211 before its sub table source.
                            Expect(ends, 211);
                            subTableSourceWayCalc(ends);
                            temp124.AddFrom(ends);
                        }
                    }
                    // The restore runs even if branch 1 was skipped or failed, so branch 2 always
                    // starts from the same incoming points.
                    ends.CopyFrom(n123);
                    // The version check comes first, so with ServerVersion of 8 or lower
                    // CheckLAToken is never called for this branch. The effect is the same as the
                    // nested form used for branch 1.
                    if ((ServerVersion > 8)
                            && (CheckLAToken(ends, new int[] {
                                213, 
                                211, 
                                215, 
                                214, 
                                212}))) {
                        AddWayNode(ends, 2);
                        // Alt69 settles the optional prefix before 211, and each of its branches
                        // leaves ends in front of that 211.
                        Alt69(ends);
                        Expect(ends, 211);
                        // Alt71 follows both of its branches, so the points reaching 83 may come
                        // from either one.
                        Alt71(ends);
                        Expect(ends, 83);
                        // expressionLogicalWayCalc starts on the points after token 83.
                        expressionLogicalWayCalc(ends);
                        temp124.AddFrom(ends);
                    }
                    // ends becomes the union of the branches that were allowed and matched.
                    ends.MoveFrom(temp124);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp124);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n123);
            }
        }
        
        /// <summary>
        /// Prefix choice before token 211. Branch 0 is 212. Branch 1 is one of 213, 214 or 215
        /// (through Alt70) with an optional 216. Branch 2 consumes nothing and is tagged 2 when the
        /// next token is already 211, the token Alt68 expects after this call.
        /// </summary>
        protected void Alt69(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n137 keeps the incoming points for the three restores.
            WayPointList n137 = Helpers.WayPointListCache.Get();
            try {
                n137.MoveFrom(ends);
                WayPointList temp138 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n137);
                    if (CheckLAToken(ends, new int[] {
                                212})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 212);
                        temp138.AddFrom(ends);
                    }
                    ends.CopyFrom(n137);
                    if (CheckLAToken(ends, new int[] {
                                213, 
                                215, 
                                214})) {
                        AddWayNode(ends, 1);
                        // Alt70 consumes the keyword, and Opt69 then looks at what follows it.
                        Alt70(ends);
                        Opt69(ends);
                        temp138.AddFrom(ends);
                    }
                    ends.CopyFrom(n137);
                    if (CheckLAToken(ends, new int[] {
                                211})) {
                        // Empty branch: the tag records the choice and the points pass on
                        // unchanged.
                        AddWayNode(ends, 2);
                        temp138.AddFrom(ends);
                    }
                    // ends holds the exits of every matching branch.
                    ends.MoveFrom(temp138);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp138);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n137);
            }
        }
        
        /// <summary>
        /// Three single-token alternatives: 213, 214 and 215, tagged 0, 1 and 2 in that order.
        /// </summary>
        protected void Alt70(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n143 holds the incoming points that each branch restores from.
            WayPointList n143 = Helpers.WayPointListCache.Get();
            try {
                n143.MoveFrom(ends);
                WayPointList temp144 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n143);
                    if (CheckLAToken(ends, new int[] {
                                213})) {
                        AddWayNode(ends, 0);
                        Expect(ends, 213);
                        temp144.AddFrom(ends);
                    }
                    ends.CopyFrom(n143);
                    if (CheckLAToken(ends, new int[] {
                                214})) {
                        AddWayNode(ends, 1);
                        Expect(ends, 214);
                        temp144.AddFrom(ends);
                    }
                    ends.CopyFrom(n143);
                    if (CheckLAToken(ends, new int[] {
                                215})) {
                        AddWayNode(ends, 2);
                        Expect(ends, 215);
                        temp144.AddFrom(ends);
                    }
                    // ends receives the union of the matched branches.
                    ends.MoveFrom(temp144);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp144);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n143);
            }
        }
        
        /// <summary>
        /// Optional token 216. The skip path is tagged 0 only when the next token is 211, which
        /// Alt68 expects once Alt69 returns. The taken path, tagged 1, consumes 216.
        /// </summary>
        protected void Opt69(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList n149 = Helpers.WayPointListCache.Get();
            try {
                // n149 is the skip path, copied before 216 is consumed.
                n149.CopyFrom(ends);
                // The test runs on the copy, so it has no effect on the taken path.
                if (CheckLAToken(n149, new int[] {
                            211})) {
                    AddWayNode(n149, 0);
                }
                if (CheckLAToken(ends, new int[] {
                            216})) {
                    AddWayNode(ends, 1);
                    Expect(ends, 216);
                }
                // Merges the skip copy with the points after 216.
                ends.AddFrom(n149);
            }
            finally {
                Helpers.WayPointListCache.Put(n149);
            }
        }
        
        /// <summary>
        /// Two branches with identical lookahead sets. Every point that passes the test is followed
        /// both into subTableSourceWayCalc (tag 0) and into tableSourceInnerWayCalc (tag 1), and
        /// both results are kept.
        /// </summary>
        protected void Alt71(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            // n151 keeps the incoming points so the second branch starts from the same state as
            // the first.
            WayPointList n151 = Helpers.WayPointListCache.Get();
            try {
                n151.MoveFrom(ends);
                WayPointList temp152 = Helpers.WayPointListCache.Get();
                try {
                    ends.CopyFrom(n151);
                    if (CheckLAToken(ends, new int[] {
                                248, 
                                233, 
                                127, 
                                257, 
                                255, 
                                228, 
                                243, 
                                9, 
                                12, 
                                108, 
                                245, 
                                241, 
                                239, 
                                234, 
                                4, 
                                229, 
                                223, 
                                11, 
                                236, 
                                5, 
                                253, 
                                254, 
                                153, 
                                235, 
                                17, 
                                149, 
                                203, 
                                232, 
                                16, 
                                244, 
                                249, 
                                13, 
                                230, 
                                250, 
                                256, 
                                238, 
                                225, 
                                201, 
                                224, 
                                10, 
                                240, 
                                252, 
                                227, 
                                237, 
                                231, 
                                14, 
                                242, 
                                247, 
                                92, 
                                152, 
                                226, 
                                15, 
                                251, 
                                246})) {
                        AddWayNode(ends, 0);
                        subTableSourceWayCalc(ends);
                        temp152.AddFrom(ends);
                    }
                    // The restore is needed because branch 0 has advanced ends through its own sub
                    // table source.
                    ends.CopyFrom(n151);
                    if (CheckLAToken(ends, new int[] {
                                248, 
                                233, 
                                127, 
                                257, 
                                255, 
                                228, 
                                243, 
                                9, 
                                12, 
                                108, 
                                245, 
                                241, 
                                239, 
                                234, 
                                4, 
                                229, 
                                223, 
                                11, 
                                236, 
                                5, 
                                253, 
                                254, 
                                153, 
                                235, 
                                17, 
                                149, 
                                203, 
                                232, 
                                16, 
                                244, 
                                249, 
                                13, 
                                230, 
                                250, 
                                256, 
                                238, 
                                225, 
                                201, 
                                224, 
                                10, 
                                240, 
                                252, 
                                227, 
                                237, 
                                231, 
                                14, 
                                242, 
                                247, 
                                92, 
                                152, 
                                226, 
                                15, 
                                251, 
                                246})) {
                        AddWayNode(ends, 1);
                        tableSourceInnerWayCalc(ends);
                        temp152.AddFrom(ends);
                    }
                    // ends receives the union, so the caller sees the paths of both readings at
                    // once.
                    ends.MoveFrom(temp152);
                }
                finally {
                    Helpers.WayPointListCache.Put(temp152);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(n151);
            }
        }
    }
}
