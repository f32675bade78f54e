/*
 * Walks one region of the grammar over every parse path at once. Each method takes the list of
 * live way points, advances it across its rule in place, and leaves in the same list every
 * position at which the rule can end. The branching methods restart each branch from a saved copy
 * of the incoming positions and pool the results of all branches. The optional methods keep a skip
 * path alongside the taken path. Iter23 repeats a rule and gathers the exit point of every round.
 * Scratch lists are borrowed from WayPointListCache and returned in finally blocks, so they go
 * back to the pool even when a nested call throws. An empty list means no path is alive, and every
 * method then returns before borrowing anything.
 */
using lanleRa.PelroTec.Engine.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class MSSQLParser : BaseParser
    {

        /// <summary>
        /// Four branches all start from the same positions: token 232 alone; aliasExpression, then
        /// 228, then an expression; dbObject followed by 250; or an expression with an optional
        /// trailing alias through Opt44. The lookahead sets overlap, so one input can feed several
        /// branches. For example, a lookahead of 268 passes the checks of both the dbObject branch
        /// and the expression branch, though not the aliasExpression branch, and the result then
        /// holds the ends of both.
        /// </summary>
        protected void Alt49( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            // Moving the incoming positions aside lets every branch restart from them. Without
            // this, a branch would begin where the previous branch had stopped.
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                // Receives the end positions of every branch whose lookahead check passed.
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    // Every branch resets ends to the saved start before its check. This keeps the
                    // branches independent of each other's progress.
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{232} ) ) {
                        AddWayNode( ends, 0 ) ;
                        Expect( ends, 232 ) ;
                        // The branch's ends are saved here because the next CopyFrom overwrites
                        // ends.
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    // This set differs from the dbObject set below by holding 9 and 8 and lacking
                    // 268.
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 9, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252, 8} ) ) {
                        AddWayNode( ends, 1 ) ;
                        this.aliasExpressionWayCalc( ends ) ;
                        // Token 228 must sit between the alias expression and the expression it
                        // names.
                        Expect( ends, 228 ) ;
                        this.expressionWayCalc( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 2 ) ;
                        this.dbObjectWayCalc( ends ) ;
                        Expect( ends, 250 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    // This is the widest of the four sets. Many tokens here also open the branches
                    // above, so this branch is often explored in parallel with them.
                    if ( this.CheckLAToken( ends, new int[]{274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273} ) ) {
                        AddWayNode( ends, 3 ) ;
                        this.expressionWayCalc( ends ) ;
                        // The optional alias is parsed only on the paths that got through the
                        // expression.
                        this.Opt44( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    // The pooled branch ends are handed back to the caller through ends.
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    // The lists go back to the pool in reverse order of borrowing; the inner list
                    // is returned before the outer one.
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// This is an optional alias. The skip path is copied and tagged 0 before any check, so it
        /// is always kept whatever the lookahead. When the lookahead fits, the paths in ends are
        /// tagged 1 and run through Opt45 and aliasExpressionWayCalc, and both sets are merged at
        /// the end. The set holds 42 in addition to the alias-start tokens because Opt45 lets token
        /// 42 come first.
        /// </summary>
        protected void Opt44( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                // The copy has to be taken before parsing, because the parse advances ends in
                // place and would lose the starting positions.
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;
         
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 42, 249, 313, 307, 312, 247, 9, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252, 8} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.Opt45( ends ) ;
                    this.aliasExpressionWayCalc( ends ) ;
                }
         
                // Merges the untouched skip path with whatever the taken path reached.
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// Token 42 is optional here. Unlike Opt44, the skip path is kept only when the lookahead
        /// can begin an alias expression, and the taken path is followed only on 42. The two sets
        /// are disjoint, so exactly one applies: a lookahead of 42 tags ends 1 and consumes it,
        /// while a name-like lookahead adds only the skip copy tagged 0.
        /// </summary>
        protected void Opt45( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
         
                // The check runs on localEnds, so the skip path depends on what may follow rather
                // than being kept unconditionally.
                if ( this.CheckLAToken( localEnds, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 9, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252, 8} ) ) {
                    AddWayNode( localEnds, 0 ) ;
                }
                if ( this.CheckLAToken( ends, new int[]{42} ) ) {
                    AddWayNode( ends, 1 ) ;
                    Expect( ends, 42 ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// This is the outermost of up to three nested prefix segments. Each segment is an optional
        /// identifier closed by token 268. The skip set lacks 268 and the take set holds it, so a
        /// lookahead of 268 keeps only the taken path. A token found in both sets keeps both paths,
        /// leaving the choice to later tokens.
        /// </summary>
        protected void Opt46( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
         
                if ( this.CheckLAToken( localEnds, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( localEnds, 0 ) ;
                }
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( ends, 1 ) ;
                    // Opt47 runs before this level's own segment, so segments are consumed left to
                    // right. Tracing the input x 268 y 268 z 268: Opt48 takes x 268, Opt47 takes y
                    // 268, and this level takes z 268.
                    this.Opt47( ends ) ;
                    this.Alt52( ends ) ;
                    // The closing 268 is required here even when Alt52 took its empty branch.
                    Expect( ends, 268 ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// This is the middle prefix segment, called only from Opt46. Both of its sets contain 268,
        /// so a lookahead of 268 keeps the skip path and the taken path alive together.
        /// </summary>
        protected void Opt47( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
         
                if ( this.CheckLAToken( localEnds, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( localEnds, 0 ) ;
                }
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.Opt48( ends ) ;
                    // Alt51 supplies this level's identifier, or nothing when the next token is
                    // 268.
                    this.Alt51( ends ) ;
                    Expect( ends, 268 ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// This is the innermost prefix segment: Alt50 followed by 268. As in Opt47, both checks
        /// accept 268, so skip and take are both explored on it.
        /// </summary>
        protected void Opt48( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
         
                if ( this.CheckLAToken( localEnds, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( localEnds, 0 ) ;
                }
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.Alt50( ends ) ;
                    Expect( ends, 268 ) ;
                }
         
                // Adds the skip path, which was kept only if the lookahead check on localEnds
                // passed.
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// Either an identifier or nothing. The empty branch is chosen only on a lookahead of 268,
        /// which the identifier set lacks, so at most one branch runs. A segment can therefore be
        /// empty, as when two 268 tokens appear in a row.
        /// </summary>
        protected void Alt50( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.identifierWayCalc( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    // This branch consumes nothing and leaves 268 for the caller's Expect.
                    if ( this.CheckLAToken( ends, new int[]{268} ) ) {
                        AddWayNode( ends, 1 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// Same choice as Alt50, used at Opt47's level. The separate method gives this level its
        /// own way-node numbering.
        /// </summary>
        protected void Alt51( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.identifierWayCalc( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{268} ) ) {
                        AddWayNode( ends, 1 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    // Passes back the identifier ends, the unchanged ends of the empty branch, or
                    // both.
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// Same choice as Alt50, used at Opt46's level, the outermost segment.
        /// </summary>
        protected void Alt52( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.identifierWayCalc( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{268} ) ) {
                        AddWayNode( ends, 1 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// Matches zero or more joined tables. localEnds starts as the incoming positions tagged 0,
        /// so the zero-round path always exists. Each round that passes the join-start check is
        /// tagged 1, parsed by joinedTableWayCalc, and its end positions are recorded in localEnds.
        /// With two joins, the result holds the exits after zero, one and two rounds.
        /// </summary>
        protected void Iter23( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
            WayPointList localEnds = WayPointListCache.Get() ;
            try {
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;

                do{ 
                    // The join-start set is checked on every round, not just the first.
                    if ( this.CheckLAToken( ends, new int[]{129, 120, 83, 105, 202, 67, 122} ) ) {
                        AddWayNode( ends, 1 ) ;
                        this.joinedTableWayCalc( ends ) ;
                        // Records the positions reached after this round, tagged 0, as a point
                        // where repetition may stop.
                        ListAddWithWayNode( localEnds, ends, 0 ) ;
                    }
                } while (ends.Count!=0);
                // The gathered exit points, not the last round's ends, become the result.
                ends.MoveFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }
        /// <summary>
        /// A table source is either one of the forms in Alt54 or token 177 with a parenthesized
        /// parameter list and Opt56. The first set includes 203, 61, 110 and 251, which open
        /// Alt54's branches, and it excludes 177, so the two branches never overlap.
        /// </summary>
        protected void Alt53( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 110, 22, 302, 317, 212, 229, 191, 61, 205, 207, 216, 321, 6, 259, 251, 319, 256, 140, 19, 264, 17, 324, 255, 203, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.Alt54( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{177} ) ) {
                        AddWayNode( ends, 1 ) ;
                        // The 177 consumed here is the same token the lookahead check tested.
                        this.Expect( ends, 177 ) ;
                        this.Expect( ends, 203 ) ;
                        this.functionParametersListWayCalc( ends ) ;
                        this.Expect( ends, 204 ) ;
                        this.Opt56( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// Five table-source forms: a parenthesized body; a name with a parameter list and an
        /// optional alias; a name with an optional alias and hint; a 110/61 form with a fixed
        /// argument sequence; or 251 with a call. Branches 1 and 2 have identical lookahead sets
        /// and both start with dbObject, so both are explored on a name. Only the token after the
        /// name, 203 or not, separates them.
        /// </summary>
        protected void Alt54( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    // Only 203 leads into the parenthesized form; Alt55 parses the inside and the
                    // closing 204.
                    if ( this.CheckLAToken( ends, new int[]{203} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.Expect( ends, 203 ) ;
                        this.Alt55( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 1 ) ;
                        this.dbObjectWayCalc( ends ) ;
                        // This 203 opens the parameter list and is what sets this branch apart
                        // from the next one.
                        this.Expect( ends, 203 ) ;
                        this.functionParametersListWayCalc( ends ) ;
                        this.Expect( ends, 204 ) ;
                        this.Opt50( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 2 ) ;
                        this.dbObjectWayCalc( ends ) ;
                        // The alias and the hint are each optional and may appear alone, so a bare
                        // name also ends this branch.
                        this.Opt51( ends ) ;
                        this.Opt52( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    // Alt56 takes 110 or 61. Then come 203, an object, 202, a column or 232, 202,
                    // a string literal, an optional 202 with token 1, the closing 204, and an
                    // optional alias. The two 202 tokens separate the three fixed arguments.
                    if ( this.CheckLAToken( ends, new int[]{61, 110} ) ) {
                        AddWayNode( ends, 3 ) ;
                        this.Alt56( ends ) ;
                        this.Expect( ends, 203 ) ;
                        this.dbObjectWayCalc( ends ) ;
                        this.Expect( ends, 202 ) ;
                        this.Alt57( ends ) ;
                        this.Expect( ends, 202 ) ;
                        this.stringLiteralWayCalc( ends ) ;
                        this.Opt53( ends ) ;
                        this.Expect( ends, 204 ) ;
                        this.Opt54( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    // A leading 251 marks a call form that otherwise matches branch 1's shape.
                    if ( this.CheckLAToken( ends, new int[]{251} ) ) {
                        AddWayNode( ends, 4 ) ;
                        this.Expect( ends, 251 ) ;
                        this.dbObjectWayCalc( ends ) ;
                        this.Expect( ends, 203 ) ;
                        this.functionParametersListWayCalc( ends ) ;
                        this.Expect( ends, 204 ) ;
                        this.Opt55( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// Parses what follows the 203 opened in Alt54. It is either a table source closed by 204,
        /// or a sub-select closed by 204 that is then followed by an alias and an optional column
        /// list. Token 203 appears in both sets, so a nested opening is tried both as a table
        /// source and as a sub-select, and both results are kept.
        /// </summary>
        protected void Alt55( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 110, 22, 302, 317, 212, 229, 191, 61, 205, 207, 216, 321, 6, 259, 251, 319, 256, 140, 19, 264, 17, 324, 255, 203, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252, 177} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.tableSourceWayCalc( ends ) ;
                        // The 204 closes the parenthesis consumed by Alt54's branch 0.
                        this.Expect( ends, 204 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{103, 203} ) ) {
                        AddWayNode( ends, 1 ) ;
                        this.subSelectStatementWayCalc( ends ) ;
                        this.Expect( ends, 204 ) ;
                        // After a sub-select, the alias comes through aliasObjectWayCalc with no
                        // optional wrapper, unlike the aliases in Opt50, Opt51 and Opt54.
                        this.aliasObjectWayCalc( ends ) ;
                        this.Opt49( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// An optional parenthesized alias list after a sub-select's alias. The skip path is tagged
        /// and kept unconditionally, and the list is parsed only on a lookahead of 203.
        /// </summary>
        protected void Opt49( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;
         
                if ( this.CheckLAToken( ends, new int[]{203} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.Expect( ends, 203 ) ;
                    // The list sits between 203 and 204, both of which are required once the
                    // branch is taken.
                    this.aliasExpressionListWayCalc( ends ) ;
                    this.Expect( ends, 204 ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// An optional alias after a call's closing 204. The skip path is always kept, and the set
        /// adds token 42 to the name tokens that can start an alias.
        /// </summary>
        protected void Opt50( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;
         
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 42, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.aliasObjectWayCalc( ends ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// An optional alias after an object name in Alt54's branch 2, with the same set as Opt50.
        /// Because the skip path is always kept, a following Opt52 hint can come directly after the
        /// name.
        /// </summary>
        protected void Opt51( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;
         
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 42, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.aliasObjectWayCalc( ends ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// An optional hint, taken only on token 196. The skip path tagged 0 is kept either way.
        /// </summary>
        protected void Opt52( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;
         
                if ( this.CheckLAToken( ends, new int[]{196} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.joinObjectHintWayCalc( ends ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// Chooses the opening token of Alt54's branch 3. The sets {110} and {61} are disjoint, so
        /// only one branch can run for a given lookahead.
        /// </summary>
        protected void Alt56( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    // Each branch re-consumes the exact token it checked, so the way node records
                    // which of the two was present.
                    if ( this.CheckLAToken( ends, new int[]{110} ) ) {
                        AddWayNode( ends, 0 ) ;
                        this.Expect( ends, 110 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{61} ) ) {
                        AddWayNode( ends, 1 ) ;
                        this.Expect( ends, 61 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// The second argument of Alt54's branch 3: a column reference or token 232. The column set
        /// adds 93 and 91 to the name tokens and lacks 232, so the branches do not overlap.
        /// </summary>
        protected void Alt57( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList alternativeEnds = WayPointListCache.Get() ;
      
            try {
                alternativeEnds.MoveFrom( ends ) ;
         
                WayPointList partialEnds = WayPointListCache.Get() ;
         
                try {          
                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 93, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 91, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                        AddWayNode( ends, 0 ) ;
                        // Column parsing is handed off whole; the caller's Expect for 202 follows.
                        this.dbColumnWayCalc( ends ) ;
                        partialEnds.AddFrom( ends ) ;
                    }

                    ends.CopyFrom( alternativeEnds ) ;
                    if ( this.CheckLAToken( ends, new int[]{232} ) ) {
                        AddWayNode( ends, 1 ) ;
                        this.Expect( ends, 232 ) ;
                        partialEnds.AddFrom( ends ) ;
                    }
            
                    ends.MoveFrom( partialEnds ) ;
                } finally {
                    WayPointListCache.Put( partialEnds ) ;
                }
            } finally {
                WayPointListCache.Put( alternativeEnds ) ;
            }
        }

        /// <summary>
        /// An optional trailing argument before the closing 204. The skip path is kept only on a
        /// lookahead of 204, and the taken path only on 202, which is then followed by token 1. For
        /// example, a lookahead of 202 consumes 202 and then 1, while a lookahead of 204 keeps just
        /// the skip copy for the Expect in Alt54.
        /// </summary>
        protected void Opt53( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
         
                if ( this.CheckLAToken( localEnds, new int[]{204} ) ) {
                    AddWayNode( localEnds, 0 ) ;
                }
                // This check runs on ends, the take path, while the check above runs on localEnds,
                // the skip copy.
                if ( this.CheckLAToken( ends, new int[]{202} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.Expect( ends, 202 ) ;
                    this.Expect( ends, 1 ) ;
                }
         
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

        /// <summary>
        /// An optional alias after the closing 204 of Alt54's branch 3, using the same lookahead
        /// set as Opt50 and Opt51.
        /// </summary>
        protected void Opt54( WayPointList ends ) {
            if ( ends.Count == 0 ) {
                return ;
            }
      
            WayPointList localEnds = WayPointListCache.Get() ;
             try {
                localEnds.CopyFrom( ends ) ;
                AddWayNode( localEnds, 0 ) ;
         
                if ( this.CheckLAToken( ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 42, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252} ) ) {
                    AddWayNode( ends, 1 ) ;
                    this.aliasObjectWayCalc( ends ) ;
                }
         
                // The skip path is merged in regardless, so a form with no alias still ends here.
                ends.AddFrom( localEnds ) ;
            }
            finally {
                WayPointListCache.Put( localEnds ) ;
            }
        }

    }
}
