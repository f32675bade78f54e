
/*
 * Walks a set of parse positions (a WayPointList) through small pieces of an SQL grammar:
 * alternatives (Alt), optional parts (Opt) and repetitions (Iter). It keeps every way that can
 * still go on rather than picking one. Each method reads ends, replaces it with the positions
 * reachable after its piece, and tags each step with AddWayNode and the index of the branch taken,
 * so the route through the grammar is recorded. CheckLAToken gates each branch on a set of token
 * codes, Expect consumes one code, and the named ...WayCalc methods handle whole rules. An empty
 * ends means no way is left, so every method returns at once on it and callers' later steps do the
 * same; scratch lists are borrowed from WayPointListCache and returned in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SQL2003Parser : BaseParser
	{
        /// <summary>
        /// Chooses between token 132 alone (branch 0) and Alt14 followed by Opt22 (branch 1). If
        /// the lookahead allows both, both are followed. The incoming positions are parked in
        /// base_ends so each branch starts from the same set. The results of every branch are
        /// gathered in alt_ends, and whatever was gathered, possibly nothing, becomes the new ends.
        /// </summary>
        protected void Alt13( WayPointList ends )
        {
            // An empty set has no way to extend; returning here also avoids borrowing lists from
            // the cache for nothing.
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                // base_ends keeps the starting positions; ends is rebuilt from it before every
                // branch below.
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    // The reset before each branch matters: a branch's parsing advances ends, and
                    // without the copy the next branch would start where the previous one stopped.
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 132,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,132);

                        // Appended, not assigned, so the next branch adds its positions instead of
                        // overwriting these.
                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    // Branch 1 starts with Alt14, so its gate is the union of the three single
                    // codes Alt14 accepts.
                    if( CheckLAToken( ends, new int[]{ 148, 225, 118,}) )
                    {
                        AddWayNode( ends, 1 );

                        Alt14( ends );

                        Opt22( ends );

                        alt_ends.AddFrom( ends );
                    }

                    // Example: if branch 0 leaves two positions and branch 1 leaves one, ends now
                    // holds three. If neither check passed, alt_ends is empty and so is ends, and
                    // the caller's following steps return early.
                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    // The nested finally blocks return each pooled list exactly once, even when a
                    // called step throws. alt_ends goes back first because it was taken last.
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Three one-token branches for codes 148, 225 and 118, tagged 0, 1 and 2 in that order.
        /// Each gate holds one distinct code, so no two branches share a lookahead code. The
        /// results are unioned as in Alt13.
        /// </summary>
        protected void Alt14( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    // Every branch starts from the positions saved in base_ends, not from what an
                    // earlier branch left behind.
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 148,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,148);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 225,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,225);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 118,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,118);

                        alt_ends.AddFrom( ends );
                    }

                    // If no code matched, alt_ends is empty and the caller receives an empty set.
                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Makes token 188 optional. whole_alt_ends is a copy of the incoming positions and stands
        /// for the skip path; it is tagged 0 only when the lookahead is 143. The taken path is
        /// tagged 1 and consumes 188. Both paths are merged at the end, so the caller continues
        /// with positions that took the token and positions that skipped it.
        /// </summary>
        protected void Opt22( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                // The copy is made before ends is advanced, so the skip path keeps the original
                // positions.
                whole_alt_ends.CopyFrom( ends );

                if( CheckLAToken( whole_alt_ends, new int []{ 143,}) )
                    AddWayNode( whole_alt_ends, 0 );

                if( CheckLAToken( ends, new int []{ 188,}) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends,188);
                }
                // AddFrom merges rather than replaces, keeping the positions from both paths
                // together.
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Two branches with the same thirteen-code gate: subTableSourceWayCalc (branch 0) and
        /// tableSourceInnerWayCalc (branch 1). Both checks see the same reset positions and the
        /// same codes, so the two rules are gated alike and can be followed side by side, with
        /// their results unioned. The Alt14-style reset keeps the second rule from starting where
        /// the first one ended.
        /// </summary>
        protected void Alt15( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 156, 256, 274, 318, 317, 160, 25, 3, 109, 300, 60, 316, 4,}) )
                    {
                        AddWayNode( ends, 0 );

                        // Whatever positions this rule leaves are collected; the tag 0 added above
                        // tells them apart from branch 1's later.
                        subTableSourceWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 156, 256, 274, 318, 317, 160, 25, 3, 109, 300, 60, 316, 4,}) )
                    {
                        AddWayNode( ends, 1 );

                        // Starts again from base_ends because of the reset just above.
                        tableSourceInnerWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Branch 0 consumes token 19. Branch 1 consumes nothing and only tags the positions with
        /// index 1, so it acts as an empty alternative that is allowed only when the lookahead is
        /// in its set. That set is Alt15's gate without code 300.
        /// </summary>
        protected void Alt16( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 19,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,19);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4,}) )
                    {
                        AddWayNode( ends, 1 );

                        // Without an Expect, the positions pass through unchanged except for the
                        // tag, so the caller's next rule starts at the same token.
                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// An optional expression followed by Iter9's repetitions. Unlike Opt22, the skip path is
        /// tagged 0 with no lookahead check, so the skip path is always kept. The taken path is
        /// entered only when the lookahead is in the expression start set.
        /// </summary>
        protected void Opt23( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                whole_alt_ends.CopyFrom( ends );

                AddWayNode( whole_alt_ends, 0 );

                // This same code set gates expressionWayCalc in Alt20 and Alt23 and
                // expressionsListWayCalc in Alt24.
                if( CheckLAToken( ends, new int []{ 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71,}) )
                {
                    AddWayNode( ends, 1 );

                    expressionWayCalc( ends );

                    // Iter9 runs only on the positions that took the expression; the skip copy
                    // joins afterwards without passing through it.
                    Iter9( ends );
                }
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Zero or more repetitions of token 10 followed by an expression. ori_ends collects every
        /// exit point. It holds the incoming positions tagged 0 (no repetition) and, after each
        /// pass, the positions reached, tagged 0 again by ListAddWithWayNode. ends carries the
        /// positions going around once more, tagged 1. Example: with one incoming position and one
        /// position surviving each of two passes, ori_ends ends with three exits, after zero, one
        /// and two repetitions.
        /// </summary>
        protected void Iter9( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList ori_ends = WayPointListCache.Get();
            try
            {
                // The copy is taken before any pass, which keeps the no-repetition exit.
                ori_ends.CopyFrom( ends );
                AddWayNode( ori_ends, 0 );

                do
                {
                    // The loop stops only once ends is empty, so it depends on positions that
                    // cannot go on being dropped along the way. A pass that leaves nothing adds
                    // nothing to ori_ends.
                    if( CheckLAToken( ends, new int []{ 10,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,10);

                        expressionWayCalc( ends );

                        // Each pass's result is stored as an exit while ends keeps the same
                        // positions to try another pass from.
                        ListAddWithWayNode( ori_ends, ends, 0 );
                    }
                }
                while( ends.Count != 0 );
                // After the loop ends is empty, so MoveFrom hands back just the collected exits.
                ends.MoveFrom( ori_ends );
            }
            finally
            {
                WayPointListCache.Put( ori_ends );
            }
        }

        /// <summary>
        /// Same repetition scheme as Iter9, but each pass runs joinedTableWayCalc. A pass is
        /// entered only when the lookahead is one of seven codes, and no separator token is
        /// consumed here. The incoming positions are again kept as the zero-repetition exit.
        /// </summary>
        protected void Iter10( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList ori_ends = WayPointListCache.Get();
            try
            {
                ori_ends.CopyFrom( ends );
                AddWayNode( ori_ends, 0 );

                do
                {
                    // The seven codes include Alt13's gates 132, 148, 225 and 118 and Opt22's skip
                    // code 143.
                    if( CheckLAToken( ends, new int []{ 132, 143, 10, 148, 64, 225, 118,}) )
                    {
                        AddWayNode( ends, 1 );

                        joinedTableWayCalc( ends );

                        ListAddWithWayNode( ori_ends, ends, 0 );
                    }
                }
                while( ends.Count != 0 );
                // ends is empty here by the loop condition, so only exits tagged 0 are handed
                // back.
                ends.MoveFrom( ori_ends );
            }
            finally
            {
                WayPointListCache.Put( ori_ends );
            }
        }

        /// <summary>
        /// Four one-token branches for codes 5, 6, 7 and 8, tagged 0 to 3 in that order. Each
        /// branch starts from base_ends, and any that match are unioned.
        /// </summary>
        protected void Alt17( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 5,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,5);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 6,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,6);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 7,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,7);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 8,}) )
                    {
                        AddWayNode( ends, 3 );

                        Expect( ends,8);

                        alt_ends.AddFrom( ends );
                    }

                    // If none of the four codes matched, the result is an empty set.
                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Same steps and codes as Iter9: repeats token 10 followed by expressionWayCalc and
        /// records an exit after the start and after every pass.
        /// </summary>
        protected void Iter11( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList ori_ends = WayPointListCache.Get();
            try
            {
                ori_ends.CopyFrom( ends );
                AddWayNode( ori_ends, 0 );

                do
                {
                    // A pass starts only on code 10; a pass that leaves nothing adds no exit.
                    if( CheckLAToken( ends, new int []{ 10,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,10);

                        expressionWayCalc( ends );

                        ListAddWithWayNode( ori_ends, ends, 0 );
                    }
                }
                while( ends.Count != 0 );
                ends.MoveFrom( ori_ends );
            }
            finally
            {
                WayPointListCache.Put( ori_ends );
            }
        }

        /// <summary>
        /// Repeats token 15 followed by expressionNotWayCalc, recording an exit before the first
        /// pass and after each one. Example: with one position surviving one pass and then none,
        /// ori_ends holds two exits, tagged 0, and ends receives them.
        /// </summary>
        protected void Iter12( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList ori_ends = WayPointListCache.Get();
            try
            {
                ori_ends.CopyFrom( ends );
                AddWayNode( ori_ends, 0 );

                do
                {
                    if( CheckLAToken( ends, new int []{ 15,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,15);

                        // Each pass uses expressionNotWayCalc, not expressionWayCalc, so every
                        // repeated operand is parsed by that rule.
                        expressionNotWayCalc( ends );

                        ListAddWithWayNode( ori_ends, ends, 0 );
                    }
                }
                while( ends.Count != 0 );
                ends.MoveFrom( ori_ends );
            }
            finally
            {
                WayPointListCache.Put( ori_ends );
            }
        }

        /// <summary>
        /// Branch 0 consumes token 175 and then expressionNotWayCalc; branch 1 goes straight to
        /// expressionLogicalTermWayCalc. Branch 1's gate also contains 175, so on that lookahead
        /// both readings are followed and kept side by side. Branch 1's gate includes 105, which
        /// Alt19's otherwise matching gate leaves out.
        /// </summary>
        protected void Alt18( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 175,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,175);

                        expressionNotWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 274, 152, 74, 273, 326, 197, 150, 293, 191, 238, 8, 269, 5, 45, 282, 1, 105, 256, 142, 70, 305, 3, 179, 198, 140, 300, 38, 109, 177, 313, 149, 25, 162, 176, 160, 327, 317, 249, 106, 72, 308, 2, 281, 324, 259, 60, 39, 40, 264, 153, 307, 11, 36, 6, 239, 49, 154, 27, 108, 130, 71, 57, 314, 78, 41, 113, 69, 263, 284, 4, 318, 328, 43, 312, 7, 255, 174, 175, 73, 323, 156, 325, 278, 316, 75,}) )
                    {
                        AddWayNode( ends, 1 );
                        // No token is consumed before the rule call; the tag is the only mark that
                        // branch 1 was taken.
                        expressionLogicalTermWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Three branches: token 300, expressionLogicalWayCalc, token 301 (branch 0); Alt20 then
        /// Alt21 (branch 1); or tokens 105 and 300, subSelectStatementWayCalc, token 301 (branch
        /// 2). Branch 1's gate also contains 300, so a 300 lookahead enters both branch 0 and
        /// branch 1. Code 105 appears only in branch 2's gate.
        /// </summary>
        protected void Alt19( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 300,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,300);

                        expressionLogicalWayCalc( ends );

                        // The closing 301 is expected only after the inner rule has advanced the
                        // positions; swapping the steps would look for it too early.
                        Expect( ends,301);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 274, 152, 74, 273, 326, 197, 150, 293, 191, 238, 8, 269, 5, 45, 282, 1, 256, 142, 70, 305, 3, 179, 198, 140, 300, 38, 109, 177, 313, 149, 25, 162, 176, 160, 327, 317, 249, 106, 72, 308, 2, 281, 324, 259, 60, 39, 40, 264, 153, 307, 11, 36, 6, 239, 49, 154, 27, 108, 130, 71, 57, 314, 78, 41, 113, 69, 263, 284, 4, 318, 328, 43, 312, 7, 255, 174, 175, 73, 323, 156, 325, 278, 316, 75,}) )
                    {
                        AddWayNode( ends, 1 );

                        // Alt21 continues from what Alt20 leaves. In non-strict mode, Alt20's
                        // empty branch lets Alt21 begin at the current token.
                        Alt20( ends );

                        Alt21( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 105,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,105);

                        // Branch 2 consumes 105 and then 300 before the subselect, and 301 after
                        // it, in that fixed order.
                        Expect( ends,300);

                        subSelectStatementWayCalc( ends );

                        Expect( ends,301);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Branch 1 reads an expression. Branch 0 consumes nothing and is used only when
        /// fStrictLogicalExpressions is false and the lookahead is one of twelve codes. Those
        /// twelve are exactly the union of Alt21's branch gates, so Alt21 can follow with no
        /// expression before it. With the flag set, only branch 1 remains.
        /// </summary>
        protected void Alt20( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    // The flag is tested first, so with the flag set CheckLAToken is not called
                    // for this branch at all.
                    if( !fStrictLogicalExpressions && CheckLAToken( ends, new int []{ 130, 327, 175, 325, 328, 27, 323, 305, 149, 142, 326, 324,}) )
                    {
                        AddWayNode( ends, 0 );

                        // Positions are only tagged 0 and passed on unchanged.
                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71,}) )
                    {
                        AddWayNode( ends, 1 );

                        expressionWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Six branches for what follows the left side, tagged 0 to 5, with results unioned. Branch
        /// 0 (non-strict only) takes 305 then Alt22. Branch 1 takes a comparison operator then
        /// Alt23. Branch 2 takes 142, an optional 175 and then 176. Branches 3, 4 and 5 each allow
        /// a leading 175 through their Opt method before 149, 27 or 130 and the rest.
        /// </summary>
        protected void Alt21( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    // The inner if with its block is the whole body of this flag test, so with the
                    // flag set branch 0 is skipped and ends is simply reset below.
                    if( !fStrictLogicalExpressions )
                      if( CheckLAToken( ends, new int []{ 305,}) )
                        {
                            AddWayNode( ends, 0 );

                            Expect( ends,305);

                            Alt22( ends );

                            alt_ends.AddFrom( ends );
                        }

                    ends.CopyFrom( base_ends );

                    // This gate also holds 305, so in non-strict mode a 305 lookahead runs both
                    // branch 0 and branch 1.
                    if( CheckLAToken( ends, new int []{ 327, 305, 328, 325, 324, 326, 323,}) )
                    {
                        AddWayNode( ends, 1 );

                        comparisonOperatorWayCalc( ends );

                        Alt23( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 142,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,142);

                        // Opt24 runs between 142 and the expected 176, so the 176 is matched after
                        // any optional 175.
                        Opt24( ends );

                        Expect( ends,176);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    // Code 175 is in the gates of branches 3, 4 and 5 because each may open with
                    // it. On a 175 lookahead all three are entered and are told apart by the token
                    // each expects after its Opt step.
                    if( CheckLAToken( ends, new int []{ 149, 175,}) )
                    {
                        AddWayNode( ends, 3 );

                        Opt25( ends );

                        Expect( ends,149);

                        expressionWayCalc( ends );

                        // Opt26 tags its skip path unconditionally, so positions leave this branch
                        // with or without the trailing part.
                        Opt26( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 27, 175,}) )
                    {
                        AddWayNode( ends, 4 );

                        Opt27( ends );

                        Expect( ends,27);

                        expressionWayCalc( ends );

                        // Fixed order: expression, token 15, expression. Each step works on the
                        // positions the previous one left.
                        Expect( ends,15);

                        expressionWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 130, 175,}) )
                    {
                        AddWayNode( ends, 5 );

                        Opt28( ends );

                        Expect( ends,130);

                        Expect( ends,300);

                        // Between 300 and 301, Alt24 chooses between a subselect and an expression
                        // list.
                        Alt24( ends );

                        Expect( ends,301);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Two one-token branches, 274 and 109, tagged 0 and 1. They are reached after the 305
        /// consumed by Alt21's branch 0.
        /// </summary>
        protected void Alt22( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 274,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,274);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 109,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,109);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// After a comparison operator: either an expression (branch 0) or
        /// expressionCompWithSetWayCalc (branch 1), which is gated on 242, 12 or 16. The two gates
        /// share no code.
        /// </summary>
        protected void Alt23( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71,}) )
                    {
                        AddWayNode( ends, 0 );

                        expressionWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    // These three codes are the ones Alt26 accepts as single tokens.
                    if( CheckLAToken( ends, new int []{ 242, 12, 16,}) )
                    {
                        AddWayNode( ends, 1 );

                        expressionCompWithSetWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Optional 175 before the 176 that Alt21's branch 2 expects. The skip path is tagged 0
        /// only when the lookahead is already 176.
        /// </summary>
        protected void Opt24( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                whole_alt_ends.CopyFrom( ends );

                if( CheckLAToken( whole_alt_ends, new int []{ 176,}) )
                    AddWayNode( whole_alt_ends, 0 );

                // The taken path is tagged 1 and consumes 175. Positions from both paths are
                // merged afterwards.
                if( CheckLAToken( ends, new int []{ 175,}) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends,175);
                }
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Optional 175 ahead of Alt21's branch 3. The skip path is tagged 0 only when the
        /// lookahead is 149, the token that branch expects next.
        /// </summary>
        protected void Opt25( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                whole_alt_ends.CopyFrom( ends );

                if( CheckLAToken( whole_alt_ends, new int []{ 149,}) )
                    AddWayNode( whole_alt_ends, 0 );

                if( CheckLAToken( ends, new int []{ 175,}) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends,175);
                }
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Optional trailing part: token 100 followed by an expression. The skip path is tagged 0
        /// without any check, so every incoming position also continues unchanged.
        /// </summary>
        protected void Opt26( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                whole_alt_ends.CopyFrom( ends );

                AddWayNode( whole_alt_ends, 0 );

                if( CheckLAToken( ends, new int []{ 100,}) )
                {
                    AddWayNode( ends, 1 );

                    // Token 100 is consumed before the expression, and only on the taken path.
                    Expect( ends,100);

                    expressionWayCalc( ends );
                }
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Optional 175 ahead of Alt21's branch 4. The skip path is tagged 0 only when the
        /// lookahead is 27, the token that branch expects next.
        /// </summary>
        protected void Opt27( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                whole_alt_ends.CopyFrom( ends );

                if( CheckLAToken( whole_alt_ends, new int []{ 27,}) )
                    AddWayNode( whole_alt_ends, 0 );

                if( CheckLAToken( ends, new int []{ 175,}) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends,175);
                }
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Optional 175 ahead of Alt21's branch 5. The skip path is tagged 0 only when the
        /// lookahead is 130, which that branch expects next.
        /// </summary>
        protected void Opt28( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList whole_alt_ends = WayPointListCache.Get();
            try
            {
                whole_alt_ends.CopyFrom( ends );

                if( CheckLAToken( whole_alt_ends, new int []{ 130,}) )
                    AddWayNode( whole_alt_ends, 0 );

                if( CheckLAToken( ends, new int []{ 175,}) )
                {
                    AddWayNode( ends, 1 );

                    Expect( ends,175);
                }
                ends.AddFrom( whole_alt_ends );
            }
            finally
            {
                WayPointListCache.Put( whole_alt_ends );
            }
        }

        /// <summary>
        /// Used inside Alt21's 300 … 301 pair: branch 0 is a subselect gated on 300 or 236, and
        /// branch 1 is an expression list. Code 300 is in both gates, so on that lookahead both
        /// readings are followed and unioned.
        /// </summary>
        protected void Alt24( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 300, 236,}) )
                    {
                        AddWayNode( ends, 0 );

                        subSelectStatementWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71,}) )
                    {
                        AddWayNode( ends, 1 );

                        // The list rule is gated by the same expression start set used before
                        // expressionWayCalc elsewhere in this class.
                        expressionsListWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Seven one-token branches for codes 305 and 323 to 328, tagged 0 to 6. They are the same
        /// seven codes as the gate of Alt21's branch 1.
        /// </summary>
        protected void Alt25( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 305,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,305);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 323,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,323);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 324,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,324);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 325,}) )
                    {
                        AddWayNode( ends, 3 );

                        Expect( ends,325);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 326,}) )
                    {
                        AddWayNode( ends, 4 );

                        Expect( ends,326);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 327,}) )
                    {
                        AddWayNode( ends, 5 );

                        Expect( ends,327);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 328,}) )
                    {
                        AddWayNode( ends, 6 );

                        Expect( ends,328);

                        alt_ends.AddFrom( ends );
                    }

                    // Each code sits in one branch only, so the tag shows which single code was
                    // consumed.
                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Three one-token branches for 12, 242 and 16, tagged 0 to 2. These are the same codes
        /// that gate Alt23's branch 1.
        /// </summary>
        protected void Alt26( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 12,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,12);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 242,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,242);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 16,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,16);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Repeats one of 307, 308 or 309 (via Alt27) followed by expressionFactorWayCalc,
        /// recording an exit before the first pass and after each pass. The loop gate lists the
        /// same three codes Alt27 accepts, so a pass starts only when one of them can be consumed.
        /// </summary>
        protected void Iter13( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList ori_ends = WayPointListCache.Get();
            try
            {
                ori_ends.CopyFrom( ends );
                AddWayNode( ori_ends, 0 );

                do
                {
                    if( CheckLAToken( ends, new int []{ 308, 307, 309,}) )
                    {
                        AddWayNode( ends, 1 );

                        // The operator is consumed before the operand within each pass; the
                        // reverse order would not match the gate above.
                        Alt27( ends );

                        expressionFactorWayCalc( ends );

                        ListAddWithWayNode( ori_ends, ends, 0 );
                    }
                }
                while( ends.Count != 0 );
                ends.MoveFrom( ori_ends );
            }
            finally
            {
                WayPointListCache.Put( ori_ends );
            }
        }

        /// <summary>
        /// One-token branches for 307, 308 and 309, tagged 0, 1 and 2.
        /// </summary>
        protected void Alt27( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 307,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,307);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 308,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,308);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 309,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,309);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Repeats one of 304, 310 or 311 (via Alt28) followed by expressionUnaryWayCalc, with an
        /// exit recorded before and after every pass. Its gate holds exactly Alt28's three codes.
        /// </summary>
        protected void Iter14( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList ori_ends = WayPointListCache.Get();
            try
            {
                ori_ends.CopyFrom( ends );
                AddWayNode( ori_ends, 0 );

                do
                {
                    if( CheckLAToken( ends, new int []{ 311, 310, 304,}) )
                    {
                        AddWayNode( ends, 1 );

                        Alt28( ends );

                        expressionUnaryWayCalc( ends );

                        ListAddWithWayNode( ori_ends, ends, 0 );
                    }
                }
                while( ends.Count != 0 );
                ends.MoveFrom( ori_ends );
            }
            finally
            {
                WayPointListCache.Put( ori_ends );
            }
        }

        /// <summary>
        /// One-token branches for 304, 310 and 311, tagged 0, 1 and 2 in that order.
        /// </summary>
        protected void Alt28( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 304,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,304);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 310,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,310);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 311,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,311);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// Branch 0 takes one of 308, 307 or 312 through Alt30 and then expressionUnaryWayCalc.
        /// Branch 1 goes to expressionTermWayCalc. Branch 1's gate is the expression start set from
        /// Opt23 with exactly those three codes removed. The two gates therefore never share a
        /// code, and together they cover that start set.
        /// </summary>
        protected void Alt29( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 308, 307, 312,}) )
                    {
                        AddWayNode( ends, 0 );

                        // Alt30 consumes the leading code before the unary expression rule
                        // continues from there.
                        Alt30( ends );

                        expressionUnaryWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 75, 274, 255, 43, 154, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 176, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 45, 113, 108, 174, 3, 249, 69, 238, 318, 259, 150, 6, 2, 256, 60, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 179, 198, 282, 293, 71,}) )
                    {
                        AddWayNode( ends, 1 );

                        expressionTermWayCalc( ends );

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }

        /// <summary>
        /// One-token branches for 308, 307 and 312, tagged 0, 1 and 2. These are the codes that
        /// gate Alt29's branch 0.
        /// </summary>
        protected void Alt30( WayPointList ends )
        {
            if( ends.Count == 0 ) return ;
            WayPointList base_ends = WayPointListCache.Get();
            try
            {
                base_ends.MoveFrom( ends );
                WayPointList alt_ends = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 308,}) )
                    {
                        AddWayNode( ends, 0 );

                        Expect( ends,308);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 307,}) )
                    {
                        AddWayNode( ends, 1 );

                        Expect( ends,307);

                        alt_ends.AddFrom( ends );
                    }

                    ends.CopyFrom( base_ends );

                    if( CheckLAToken( ends, new int []{ 312,}) )
                    {
                        AddWayNode( ends, 2 );

                        Expect( ends,312);

                        alt_ends.AddFrom( ends );
                    }

                    ends.MoveFrom( alt_ends );
                }
                finally
                {
                    WayPointListCache.Put( alt_ends );
                }
            }
            finally
            {
                WayPointListCache.Put( base_ends );
            }
        }
	}
}
