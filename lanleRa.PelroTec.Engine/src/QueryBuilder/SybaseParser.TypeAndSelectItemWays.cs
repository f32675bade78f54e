/*
 * Tracks every way the token stream may still be parsed through a run of rules, carrying a list of
 * way points from one rule method to the next instead of committing to a single parse. Alt methods
 * choose among alternatives, Opt methods combine a skip path with a take path, and Iter15 repeats
 * one part; each takes the incoming list, keeps a snapshot, runs each branch whose lookahead token
 * set matches, records the branch index with AddWayNode, and hands the combined result back in the
 * same list object. Scratch lists are borrowed from Helpers.WayPointListCache and returned in
 * finally blocks, so no borrowed list outlives the call that took it. An empty incoming list makes
 * each method return at once, which is how a dead path stops spreading into later rules.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class SybaseParser : BaseParser
    {
        /// <summary>
        /// Two alternatives: branch 0 runs SQLTypeUserWayCalc on the large first set, and branch 1
        /// delegates to Alt42 on the second set. Tokens 54, 60, 116 and 119 appear in both sets, so
        /// for those lookaheads both branches run and the result holds way points from each of
        /// them.
        /// </summary>
        protected void Alt41( WayPointList ends )
        {
            // Nothing to extend; the caller gets its empty list back and the cache is not touched.
            if ( ends.Count == 0 ) return;

            // tmpways keeps the incoming snapshot and ways collects the output of every matching
            // branch; both are returned to the pool in the finally block, even when a branch
            // throws.
            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                // From here on the caller's list is only a work area that each branch rebuilds
                // from tmpways, so branches never see each other's progress.
                tmpways.MoveFrom( ends );

                // Each branch starts from a fresh copy of the snapshot, so a branch that consumes
                // tokens leaves the next branch's starting point unchanged.
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    // The branch index is recorded before any token of the branch is consumed.
                    AddWayNode( ends, 0 );

                    SQLTypeUserWayCalc( ends );
                    // AddFrom sits inside the if, so a branch whose lookahead check fails
                    // contributes nothing to the result.
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 119, 97, 117, 113, 125, 101, 112, 105, 118, 100, 124, 95, 102, 115, 111, 98, 110, 106, 122, 107, 114, 93, 108, 60, 123, 103, 104, 120, 96, 92, 94, 99, 54, 116 } ) )
                {
                    AddWayNode( ends, 1 );

                    Alt42( ends );
                    ways.AddFrom( ends );
                }
                // Hands the union of all matching branches back through the caller's list.
                ends.MoveFrom( ways );
            }
            finally
            {
                // Returning both lists in finally gives the pool its lists back on every exit
                // path, including exceptions from the branch calls.
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Three alternatives behind Alt41's second branch: branch 0 hands single-token forms to
        /// Alt43, branch 1 runs Alt44 and then the optional Opt36 suffix, and branch 2 runs Alt46
        /// and then the optional Opt37 suffix. Each lookahead set holds exactly the tokens the
        /// called method tests first; token 105 is in both of the first two sets, so it runs
        /// branches 0 and 1 together.
        /// </summary>
        protected void Alt42( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 100, 114, 101, 103, 92, 93, 112, 98, 110, 104, 105, 102, 54, 107, 113, 99, 97, 95, 106, 96, 111, 108, 94 } ) )
                {
                    AddWayNode( ends, 0 );

                    Alt43( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 120, 117, 116, 105, 118, 115, 122, 60, 119 } ) )
                {
                    AddWayNode( ends, 1 );

                    Alt44( ends );
                    // Opt36 runs on whatever way points Alt44 produced, so it starts after Alt44's
                    // tokens have been consumed.
                    Opt36( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 125, 123, 124 } ) )
                {
                    AddWayNode( ends, 2 );

                    Alt46( ends );
                    // Same pattern as branch 1: the optional suffix is tried on the output of
                    // Alt46.
                    Opt37( ends );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// One branch per lookahead token, 23 in all, each consuming the token it tested. Branch 13
        /// needs 105 followed by 103 and branch 16 needs 108 followed by 109; these are the only
        /// two-token forms in this method.
        /// </summary>
        protected void Alt43( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                // The same token is tested as lookahead and then consumed by Expect, so a way
                // point that passes here moves past 92.
                if ( CheckLAToken( ends, new int[] { 92 } ) )
                {
                    AddWayNode( ends, 0 );

                    Expect( ends, 92 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 93 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 93 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 94 } ) )
                {
                    AddWayNode( ends, 2 );

                    Expect( ends, 94 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 95 } ) )
                {
                    AddWayNode( ends, 3 );

                    Expect( ends, 95 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 96 } ) )
                {
                    AddWayNode( ends, 4 );

                    Expect( ends, 96 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 97 } ) )
                {
                    AddWayNode( ends, 5 );

                    Expect( ends, 97 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 98 } ) )
                {
                    AddWayNode( ends, 6 );

                    Expect( ends, 98 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 99 } ) )
                {
                    AddWayNode( ends, 7 );

                    Expect( ends, 99 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 100 } ) )
                {
                    AddWayNode( ends, 8 );

                    Expect( ends, 100 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 101 } ) )
                {
                    AddWayNode( ends, 9 );

                    Expect( ends, 101 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 102 } ) )
                {
                    AddWayNode( ends, 10 );

                    Expect( ends, 102 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 103 } ) )
                {
                    AddWayNode( ends, 11 );

                    Expect( ends, 103 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 104 } ) )
                {
                    AddWayNode( ends, 12 );

                    Expect( ends, 104 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                // Token 103 on its own is branch 11; this branch is kept apart from it by its
                // first token, 105, and only then expects 103.
                if ( CheckLAToken( ends, new int[] { 105 } ) )
                {
                    AddWayNode( ends, 13 );

                    Expect( ends, 105 );
                    Expect( ends, 103 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 106 } ) )
                {
                    AddWayNode( ends, 14 );

                    Expect( ends, 106 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 107 } ) )
                {
                    AddWayNode( ends, 15 );

                    Expect( ends, 107 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 108 } ) )
                {
                    AddWayNode( ends, 16 );

                    // 109 is not a lookahead token anywhere in these methods; it is reached only
                    // after 108.
                    Expect( ends, 108 );
                    Expect( ends, 109 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 110 } ) )
                {
                    AddWayNode( ends, 17 );

                    Expect( ends, 110 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 111 } ) )
                {
                    AddWayNode( ends, 18 );

                    Expect( ends, 111 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 112 } ) )
                {
                    AddWayNode( ends, 19 );

                    Expect( ends, 112 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 113 } ) )
                {
                    AddWayNode( ends, 20 );

                    Expect( ends, 113 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 114 } ) )
                {
                    AddWayNode( ends, 21 );

                    Expect( ends, 114 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                // Token 54 lies outside the 92–114 run but is handled the same way, as the last
                // branch.
                if ( CheckLAToken( ends, new int[] { 54 } ) )
                {
                    AddWayNode( ends, 22 );

                    Expect( ends, 54 );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Eight alternatives. Branches 5 and 7 share lookahead 60, so on token 60 both run: branch
        /// 5 yields way points that stop after 60 and branch 7 yields way points that also expect
        /// 121, and the result carries both.
        /// </summary>
        protected void Alt44( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 115 } ) )
                {
                    AddWayNode( ends, 0 );

                    Expect( ends, 115 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 116 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 116 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 117 } ) )
                {
                    AddWayNode( ends, 2 );

                    Expect( ends, 117 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 118 } ) )
                {
                    AddWayNode( ends, 3 );

                    Expect( ends, 118 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                // Branch 4 is entered on 105, 119 or 120 because its first step is optional: Opt34
                // may consume 105, and Alt45 then needs 119 or 120.
                if ( CheckLAToken( ends, new int[] { 105, 120, 119 } ) )
                {
                    AddWayNode( ends, 4 );

                    // Trace for input 105 then 119: Opt34's take path consumes 105, Alt45 branch 0
                    // consumes 119, and Opt35 then keeps the stop-here path together with, if 121
                    // follows, the path that consumed it.
                    Opt34( ends );
                    Alt45( ends );
                    Opt35( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 60 } ) )
                {
                    AddWayNode( ends, 5 );

                    Expect( ends, 60 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 122 } ) )
                {
                    AddWayNode( ends, 6 );

                    Expect( ends, 122 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                // Repeats branch 5's lookahead on purpose of the set check; both branches run on
                // 60 and this one additionally requires 121.
                if ( CheckLAToken( ends, new int[] { 60 } ) )
                {
                    AddWayNode( ends, 7 );

                    Expect( ends, 60 );
                    Expect( ends, 121 );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Optional leading 105. tmpways carries the skip path and gets index 0 only when the
        /// lookahead is 119 or 120, the tokens Alt45 needs next; ends carries the take path, marked
        /// 1 and past 105.
        /// </summary>
        protected void Opt34( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            // The copy is taken before ends changes, so the skip path starts at the same position
            // as the take path.
            tmpways.CopyFrom( ends );
            try
            {
                if ( CheckLAToken( tmpways, new int[] { 120, 119 } ) )
                {
                    AddWayNode( tmpways, 0 );

                }
                if ( CheckLAToken( ends, new int[] { 105 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 105 );
                }
                // Both the skip path and the take path go back to the caller in ends.
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Two single-token alternatives, 119 and 120, reached from Alt44 branch 4 after the
        /// optional 105.
        /// </summary>
        protected void Alt45( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 119 } ) )
                {
                    AddWayNode( ends, 0 );

                    Expect( ends, 119 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 120 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 120 );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Optional trailing 121. Unlike Opt34, the skip path is marked 0 without a lookahead
        /// check, so stopping before 121 is kept whatever token comes next.
        /// </summary>
        protected void Opt35( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                AddWayNode( tmpways, 0 );

                if ( CheckLAToken( ends, new int[] { 121 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 121 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Optional suffix after Alt44: the take path needs 18, 1 and 19 in that order, while the
        /// skip path is marked 0 unconditionally. For input 18 1 19 the result holds way points
        /// still before 18 and way points already past 19.
        /// </summary>
        protected void Opt36( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                AddWayNode( tmpways, 0 );

                if ( CheckLAToken( ends, new int[] { 18 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 18 );
                    Expect( ends, 1 );
                    Expect( ends, 19 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Three single-token alternatives checked in the order 123, 124, 125; the recorded index
        /// follows this order, not the order of the set Alt42 tests.
        /// </summary>
        protected void Alt46( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 123 } ) )
                {
                    AddWayNode( ends, 0 );

                    Expect( ends, 123 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 124 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 124 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 125 } ) )
                {
                    AddWayNode( ends, 2 );

                    Expect( ends, 125 );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Same shape as Opt36 but with Opt38 between 1 and the closing 19, so the take path
        /// accepts both 18 1 19 and 18 1 16 1 19.
        /// </summary>
        protected void Opt37( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                AddWayNode( tmpways, 0 );

                if ( CheckLAToken( ends, new int[] { 18 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 18 );
                    Expect( ends, 1 );
                    // Opt38 runs between the 1 and the closing 19, so its skip path is guarded by
                    // a lookahead of 19.
                    Opt38( ends );
                    Expect( ends, 19 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Optional 16 1 pair inside Opt37. The skip path gets index 0 only when the lookahead is
        /// 19, the token Opt37 expects next; the take path consumes 16 and then 1.
        /// </summary>
        protected void Opt38( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                if ( CheckLAToken( tmpways, new int[] { 19 } ) )
                {
                    AddWayNode( tmpways, 0 );

                }
                if ( CheckLAToken( ends, new int[] { 16 } ) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends, 16 );
                    Expect( ends, 1 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Four alternatives: branch 0 takes token 84 alone; branch 1 reads an aliasExpression,
        /// token 65 and an expression; branch 2 reads a dbObject and expects 128; branch 3 reads an
        /// expression with the optional part from Opt39. Any lookahead in branch 1's set also
        /// enters branch 3, and all of them except 7 enter branch 2 too, so these branches usually
        /// run side by side.
        /// </summary>
        protected void Alt47( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 84 } ) )
                {
                    AddWayNode( ends, 0 );

                    Expect( ends, 84 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 7, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 1 );

                    aliasExpressionWayCalc( ends );
                    // Token 65 must sit between the alias part and the expression in this branch.
                    Expect( ends, 65 );

                    expressionWayCalc( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                // Compared with branch 1's set this one drops 7 and adds 159.
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 2 );

                    dbObjectWayCalc( ends );
                    // Branch 2 has to end with 128 right after the dbObject.
                    Expect( ends, 128 );

                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91, 176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18, 166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193, 12, 195, 66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165, 8, 181, 58, 38, 145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178, 51, 90, 42, 49, 191, 152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190 } ) )
                {
                    AddWayNode( ends, 3 );

                    expressionWayCalc( ends );
                    // Opt39 may add a trailing alias; paths with and without it both reach ways.
                    Opt39( ends );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Optional alias after an expression. The skip path is marked 0 unconditionally; the take
        /// path runs Alt48, which may consume 17, and then aliasExpressionWayCalc. Its take set is
        /// Alt48's second set plus 17, so 17 enters here and Alt48 decides whether it is consumed.
        /// </summary>
        protected void Opt39( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                AddWayNode( tmpways, 0 );

                if ( CheckLAToken( ends, new int[] { 196, 138, 149, 54, 51, 195, 143, 137, 58, 10, 67, 46, 55, 41, 44, 17, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 7, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 1 );

                    Alt48( ends );
                    aliasExpressionWayCalc( ends );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Two ways into an alias: branch 0 consumes 17 first; branch 1 consumes nothing and only
        /// records index 1, leaving every token for aliasExpressionWayCalc in Opt39.
        /// </summary>
        protected void Alt48( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 17 } ) )
                {
                    AddWayNode( ends, 0 );

                    Expect( ends, 17 );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 7, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 1 );

                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Branch 0 reads an identifier on the common set, and branch 1 reads a string literal when
        /// the next token is 7. The identifier set here lacks 7, so both branches cannot run on the
        /// same lookahead.
        /// </summary>
        protected void Alt49( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 0 );

                    identifierWayCalc( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 7 } ) )
                {
                    AddWayNode( ends, 1 );

                    stringLiteralWayCalc( ends );
                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Optional chain of nested parts, each ending in 159: Opt40 takes Opt41, Alt52 and 159;
        /// Opt41 takes Opt42, Alt51 and 159; Opt42 takes Alt50 and 159. Each Alt5x reads an
        /// identifier or, on lookahead 159, consumes nothing, so a part can be a bare 159. For
        /// input 159 alone, one path enters Opt40's take path, Opt41 and Opt42 keep their skip
        /// paths, Alt52 branch 1 consumes nothing, and the closing Expect reads the 159.
        /// </summary>
        protected void Opt40( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                // This skip set lacks 159, so unlike in Opt41 and Opt42 the skip path is not
                // marked 0 when the next token is 159.
                if ( CheckLAToken( tmpways, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( tmpways, 0 );

                }
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 1 );

                    Opt41( ends );
                    Alt52( ends );
                    // The closing 159 of the outermost part; the 159 tokens of inner parts are
                    // consumed inside Opt41 and Opt42.
                    Expect( ends, 159 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Middle link of the chain. The same set guards both paths, so the skip path is marked 0
        /// exactly when the take path is entered too.
        /// </summary>
        protected void Opt41( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                if ( CheckLAToken( tmpways, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( tmpways, 0 );

                }
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 1 );

                    Opt42( ends );
                    Alt51( ends );
                    Expect( ends, 159 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Innermost link: Alt50 and then 159, with one set guarding both paths as in Opt41.
        /// </summary>
        protected void Opt42( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            tmpways.CopyFrom( ends );
            try
            {
                if ( CheckLAToken( tmpways, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( tmpways, 0 );

                }
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 1 );

                    Alt50( ends );
                    Expect( ends, 159 );
                }
                ends.AddFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }

        /// <summary>
        /// Identifier or nothing: branch 1 enters on lookahead 159 without consuming it, so the
        /// caller's Expect( ends, 159 ) reads that token.
        /// </summary>
        protected void Alt50( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 0 );

                    identifierWayCalc( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 159 } ) )
                {
                    AddWayNode( ends, 1 );

                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Same shape as Alt50, used by Opt41 before its own 159.
        /// </summary>
        protected void Alt51( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 0 );

                    identifierWayCalc( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 159 } ) )
                {
                    AddWayNode( ends, 1 );

                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Same shape as Alt50, used by Opt40 before its closing 159.
        /// </summary>
        protected void Alt52( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            WayPointList ways = Helpers.WayPointListCache.Get();
            try
            {
                tmpways.MoveFrom( ends );

                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 119, 49, 13, 148, 145 } ) )
                {
                    AddWayNode( ends, 0 );

                    identifierWayCalc( ends );
                    ways.AddFrom( ends );
                }
                ends.CopyFrom( tmpways );
                if ( CheckLAToken( ends, new int[] { 159 } ) )
                {
                    AddWayNode( ends, 1 );

                    ways.AddFrom( ends );
                }
                ends.MoveFrom( ways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways ); Helpers.WayPointListCache.Put( ways );
            }
        }

        /// <summary>
        /// Zero or more repetitions of joinedTableWayCalc. tmpways starts as the zero-repetition
        /// exit marked 0; each pass whose lookahead is in the join set marks the current way points
        /// 1, parses one more join and adds the result to tmpways through ListAddWithWayNode with
        /// index 0. After two joins, tmpways holds the exits after zero, one and two joins.
        /// </summary>
        protected void Iter15( WayPointList ends )
        {
            if ( ends.Count == 0 ) return;

            WayPointList tmpways = Helpers.WayPointListCache.Get();
            try
            {
                // Taken before the first pass so the no-join exit is kept even when joins follow.
                tmpways.CopyFrom( ends );
                AddWayNode( tmpways, 0 );

                // The loop stops only once ends is empty, so the calls in its body have to drop
                // way points that cannot go on; a pass whose lookahead check fails adds nothing to
                // tmpways.
                do
                {
                    ////// JoinedTable
                    if ( CheckLAToken( ends, new int[] { 39, 134, 130, 131, 133, 16, 132 } ) )
                    {
                        AddWayNode( ends, 1 );

                        joinedTableWayCalc( ends );
                        // Each pass adds its exits while ends still holds them, because the next
                        // pass continues from the same list.
                        ListAddWithWayNode( tmpways, ends, 0 );
                    }
                } while ( ends.Count != 0 );
                // The exits from every repetition count go back to the caller; by the loop
                // condition ends is empty at this point.
                ends.MoveFrom( tmpways );
            }
            finally
            {
                Helpers.WayPointListCache.Put( tmpways );
            }
        }
    }
}
