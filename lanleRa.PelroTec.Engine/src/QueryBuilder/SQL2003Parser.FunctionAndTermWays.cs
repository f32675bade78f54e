
/*
 * Walks a token grammar for value terms, function calls, constants and date-time fields without
 * building a tree. Each method receives a list of way points, the places the walk can currently
 * be, and leaves in that same list every place that can follow the construct. AltN methods reset
 * the list to the shared start before each branch and merge every branch whose look-ahead test
 * passes, so overlapping branches are all kept rather than one being picked. OptN and IterN
 * methods merge a skip path with the taken path, and AddWayNode tags each path with the branch
 * index it followed. All temporary lists are borrowed from Helpers.WayPointListCache and handed
 * back in finally blocks, inner list first.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SQL2003Parser : BaseParser	
	{
        /// <summary>
        /// Chooses among the eleven term forms named by the branch comments below. The branches are
        /// not exclusive: token 300 passes both alternative 0 and alternative 5, so both are walked
        /// and their end points merged. Token 274 or 109 passes alternatives 1, 2 and 4, and 73
        /// passes 1 and 4. Token 156 passes 2 and 3, while the negative test keeps 4 out.
        /// </summary>
        protected void Alt31(WayPointList ends)
        {
            // An empty list means no way point reached this term, so nothing is walked and no
            // pooled list is borrowed.
            if (ends.Count == 0) { return; }

            // Borrowed list; the Put in the outer finally returns it even if a branch throws.
            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                // Moves the start points out so that ends can serve as the working list of each
                // branch; every later CopyFrom restores it from alt1.
                alt1.MoveFrom(ends);

                // Collects the end points of every branch that was followed; it is returned to the
                // pool before alt1.
                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: block
                    ends.CopyFrom(alt1);
                    // The block form is token 300, an expression, then token 301; the Expect calls
                    // advance the working list past each token.
                    if (CheckLAToken(ends, new int[] { 300, }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 300);
                        expressionWayCalc(ends);
                        Expect(ends, 301);
                        // AddFrom copies rather than moves, because ends is about to be
                        // overwritten by the next branch's CopyFrom.
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: constant
                    ends.CopyFrom(alt1);
                    // This set contains exactly the tokens tested by Alt33's twenty-one branches.
                    if (CheckLAToken(ends, new int[] { 176, 2, 78, 282, 109, 6, 238, 263, 69, 74, 284, 75, 140, 5, 259, 73, 7, 8, 70, 278, 1, 264, 274, 71 }))
                    {
                        AddWayNode(ends, 1);
                        constantWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 2: dbColumn
                    ends.CopyFrom(alt1);
                    // The same twelve-token set guards identifier in Alt32, dbObject in Alt40 and
                    // both paths of the Opt30 chain.
                    if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                    {
                        AddWayNode(ends, 2);
                        dbColumnWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 3: SQLAggregateFunction
                    ends.CopyFrom(alt1);
                    // All five tokens are also in the column set above, so a look-ahead that
                    // passes here also passes the column test, and both branches are walked.
                    if (CheckLAToken(ends, new int[] { 25, 156, 256, 160, 60 }))
                    {
                        AddWayNode(ends, 3);
                        SQLAggregateFunctionWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 4: SQLfunction<>{25,156,160,256,60}
                    ends.CopyFrom(alt1);
                    // The negative test takes the five aggregate start tokens 25, 60, 156, 160 and
                    // 256 out of the larger function set. Those tokens then reach alternatives 2
                    // and 3 but never this one; without the test, they would also be walked as a
                    // plain function call.
                    if (CheckLANotToken(ends, new int[] { 25, 160, 156, 256, 60 })
                     && CheckLAToken(ends, new int[] { 274, 317, 43, 316, 57, 49, 177, 162, 191, 281, 153, 4, 160, 156, 11, 152, 25, 73, 273, 41, 45, 113, 108, 174, 3, 249, 154, 318, 197, 60, 150, 36, 255, 109, 293, 269, 239, 106, 72, 40, 179, 198, 256 }))
                    {
                        AddWayNode(ends, 4);
                        SQLfunctionWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 5: subSelectStatement
                    ends.CopyFrom(alt1);
                    // Shares guard token 300 with alternative 0. Both branches run on the same
                    // start points, and each branch adds its own ends to the merged result.
                    if (CheckLAToken(ends, new int[] { 300 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 300);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 301);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 6: caseFunction
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 38 }))
                    {
                        AddWayNode(ends, 6);
                        caseFunctionWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 7: castFunction
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 39 }))
                    {
                        AddWayNode(ends, 7);
                        castFunctionWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 8: numericValueFunction
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 108 }))
                    {
                        AddWayNode(ends, 8);
                        numericValueFunctionWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 9: Expect(313)/Opt29
                    ends.CopyFrom(alt1);
                    // Token 313 may be followed by token 1, which Opt29 makes optional.
                    if (CheckLAToken(ends, new int[] { 313 }))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 313);
                        Opt29(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 10: Expect(314)/Alt32
                    ends.CopyFrom(alt1);
                    // Token 314 must be followed by an identifier or by token 1; Alt32 chooses
                    // between them.
                    if (CheckLAToken(ends, new int[] { 314 }))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 314);
                        Alt32(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // ends now holds the merged end points of all branches whose guard passed.
                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Optional token 1. okEnds is the skip path and gets way node 0 before any test. By
        /// contrast, Opt30 to Opt35 tag their skip path only when a follow token is seen.
        /// </summary>
        protected void Opt29(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                // The tag is unconditional, so the skip path is always recorded, even when token 1
                // is next.
                AddWayNode(okEnds, 0);
                // The taken path tests ends itself, leaving okEnds as the untouched copy of the
                // start points.
                if (CheckLAToken(ends, new int[] { 1 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 1);
                }
                // Merging keeps both the position before token 1 and, if it was taken, the one
                // after it.
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// Choice after token 314 in Alt31: either an identifier or token 1. The two guard sets
        /// share no token.
        /// </summary>
        protected void Alt32(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: identifier
                    ends.CopyFrom(alt1);
                    // Same identifier-start set as the column branch of Alt31.
                    if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(1)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Picks one of twenty-one constant forms. These are single tokens, string literals that
        /// start on 5 to 8 with or without a leading 78, 263 or 264, an interval literal on 140,
        /// and a qualified name after 74. No two guard sets share a token, so, unlike Alt31, no
        /// look-ahead token passes two branches.
        /// </summary>
        protected void Alt33(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Expect(1)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 1 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 1);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(2)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 2 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 2);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 2: Expect(176)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 176 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 176);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 3: stringLiteral
                    ends.CopyFrom(alt1);
                    // A string literal can begin with any of 5, 6, 7 or 8. The same call is reused
                    // after the prefix tokens 78, 263 and 264 below.
                    if (CheckLAToken(ends, new int[] { 5, 6, 7, 8 }))
                    {
                        AddWayNode(ends, 3);
                        stringLiteralWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 4: Expect(78)/stringLiteral
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 78 }))
                    {
                        AddWayNode(ends, 4);
                        // The prefix token is consumed first, so stringLiteralWayCalc starts at
                        // the token after 78; branches 5 and 6 work the same way for 263 and 264.
                        Expect(ends, 78);
                        stringLiteralWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 5: Expect(263)/stringLiteral
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 263 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 263);
                        stringLiteralWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 6: Expect(264)/stringLiteral
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 264 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 264);
                        stringLiteralWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 7: intervalLiteral
                    ends.CopyFrom(alt1);
                    // Token 140 is only tested here, not consumed; intervalLiteralWayCalc is given
                    // the list positioned at it.
                    if (CheckLAToken(ends, new int[] { 140 }))
                    {
                        AddWayNode(ends, 7);
                        intervalLiteralWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 8: Expect(274)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 274 }))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 274);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 9: Expect(109)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 109 }))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 109);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 10: Expect(278)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 278 }))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 278);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 11: Expect(69)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 69 }))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 69);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 12: Expect(70)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 70 }))
                    {
                        AddWayNode(ends, 12);
                        Expect(ends, 70);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 13: Expect(71)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 71 }))
                    {
                        AddWayNode(ends, 13);
                        Expect(ends, 71);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 14: Expect(74)/qualifiedName
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 74 }))
                    {
                        AddWayNode(ends, 14);
                        // Token 74 is consumed here, so qualifiedNameWayCalc starts on the
                        // following token.
                        Expect(ends, 74);
                        qualifiedNameWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 15: Expect(75)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 75 }))
                    {
                        AddWayNode(ends, 15);
                        Expect(ends, 75);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 16: Expect(238)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 238 }))
                    {
                        AddWayNode(ends, 16);
                        Expect(ends, 238);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 17: Expect(259)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 259 }))
                    {
                        AddWayNode(ends, 17);
                        Expect(ends, 259);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 18: Expect(282)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 282 }))
                    {
                        AddWayNode(ends, 18);
                        Expect(ends, 282);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 19: Expect(284)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 284 }))
                    {
                        AddWayNode(ends, 19);
                        Expect(ends, 284);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 20: Expect(73)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 73 }))
                    {
                        AddWayNode(ends, 20);
                        Expect(ends, 73);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// First link of the four-deep chain Opt30, Opt31, Opt32, Opt33. The chain accepts zero to
        /// four pairs of an identifier followed by token 9. When a level is taken, it first lets
        /// the next level run and then requires its own identifier and token 9. The innermost level
        /// nests nothing, which caps the count at four.
        /// </summary>
        protected void Opt30(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                // Both paths test the same identifier set. When an identifier is next, the skip
                // path and the taken path are therefore both kept, and the tokens that follow
                // decide which survives.
                if (CheckLAToken(okEnds, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(okEnds, 0);
                }
                if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(ends, 1);
                    // The nested level runs before this level's own identifier and 9, so the extra
                    // optional pairs come earlier in the input than this level's pair.
                    Opt31(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 9);
                }
                // The result merges the positions after this level's pair with the skip positions
                // held in okEnds.
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// Second link of the chain: same shape as Opt30, nesting Opt32.
        /// </summary>
        protected void Opt31(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                if (CheckLAToken(okEnds, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(okEnds, 0);
                }
                if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(ends, 1);
                    Opt32(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 9);
                }
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// Third link of the chain: same shape, nesting Opt33.
        /// </summary>
        protected void Opt32(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                if (CheckLAToken(okEnds, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(okEnds, 0);
                }
                if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(ends, 1);
                    Opt33(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 9);
                }
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// Innermost link of the chain: the same two tests, but no further nesting, so at most four
        /// identifier and 9 pairs can be absorbed.
        /// </summary>
        protected void Opt33(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                if (CheckLAToken(okEnds, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(okEnds, 0);
                }
                if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                    Expect(ends, 9);
                }
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// Aggregate call forms. Alternative 0 is one of 25, 156, 160 or 256 (Alt35), then 300, an
        /// optional 12 or 91 (Alt36), an expression and 301. Alternative 1 is 60, then 300, then
        /// either 304 alone or an expression (Alt37), then 301. Together the two guards are the
        /// five tokens that Alt31 sends to its aggregate branch.
        /// </summary>
        protected void Alt34(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Alt35/Expect(300)/Alt36/expression
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 25, 156, 256, 160 }))
                    {
                        AddWayNode(ends, 0);
                        // Alt35 consumes the leading token that the guard has just seen; 300 is
                        // expected only after it.
                        Alt35(ends);
                        Expect(ends, 300);
                        Alt36(ends);
                        expressionWayCalc(ends);
                        Expect(ends, 301);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(60)/Expect(300)/Alt37
                    ends.CopyFrom(alt1);
                    // Token 60 gets its own form because its argument may be the lone token 304,
                    // which the form in alternative 0 does not allow.
                    if (CheckLAToken(ends, new int[] { 60 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 60);
                        Expect(ends, 300);
                        Alt37(ends);
                        Expect(ends, 301);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Consumes exactly one of the four tokens accepted by Alt34's first guard. Each token has
        /// its own branch index, so the way nodes tell them apart.
        /// </summary>
        protected void Alt35(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Expect(25)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 25 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 25);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(156)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 156 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 156);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 2: Expect(160)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 160 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 160);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 3: Expect(256)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 256 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 256);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }

        /// <summary>
        /// Optional token 12 or 91 in front of an expression. Alternative 0 consumes nothing and is
        /// taken when the next token can start an expression. Its set leaves out 12 and 91, so
        /// those two go only to branches 1 and 2.
        /// </summary>
        protected void Alt36(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Node annotation ImaginaryNode (Old WayVarListNode=None)<>{12,91}
                    ends.CopyFrom(alt1);
                    // This is the same expression-start set as alternative 0 of Alt41.
                    if (CheckLAToken(ends, new int[] { 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71 }))
                    {
                        // Tags the empty choice. Nothing is consumed, so the merged ends keep
                        // these positions unchanged for the expression that follows.
                        AddWayNode(ends, 0);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(12)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 12 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 12);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 2: Expect(91)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 91 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 91);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Argument of the 60 form in Alt34: either token 304 alone or an expression that may carry
        /// a leading 12 or 91. The second guard is Alt36's set plus 12 and 91, so input that starts
        /// with one of those two reaches Alt38 through this branch.
        /// </summary>
        protected void Alt37(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Expect(304)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 304 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 304);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: expression
                    ends.CopyFrom(alt1);
                    // 304 is not in this set, so the two branches never both pass on 304.
                    if (CheckLAToken(ends, new int[] { 75, 274, 91, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 12, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71 }))
                    {
                        AddWayNode(ends, 1);
                        // Alt38 consumes the optional 12 or 91 before the expression, in the same
                        // way Alt36 does for the other aggregate form.
                        Alt38(ends);
                        expressionWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Same three branches and guard sets as Alt36, used inside Alt37.
        /// </summary>
        protected void Alt38(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Node annotation ImaginaryNode (Old WayVarListNode=None)<>{12,91}
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71 }))
                    {
                        AddWayNode(ends, 0);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(12)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 12 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 12);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 2: Expect(91)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 91 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 91);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }

        /// <summary>
        /// Function call forms. Alternative 0 is a name from Alt40, then 300, a parameter list and
        /// 301. Its 43-token guard is exactly the union of Alt40's two sets. Alternative 1 starts
        /// with 255, which is also in that union, so for 255 both forms are walked. That form is
        /// 255, 300, expression, 117, expression, an optional 114 with an expression, and 301.
        /// </summary>
        protected void Alt39(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Alt40/Expect(300)/functionParametersList
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 274, 317, 43, 316, 57, 49, 177, 162, 191, 281, 153, 4, 160, 156, 11, 152, 25, 73, 273, 41, 45, 113, 108, 174, 3, 249, 154, 318, 197, 60, 150, 36, 255, 109, 293, 269, 239, 106, 72, 40, 179, 198, 256 }))
                    {
                        AddWayNode(ends, 0);
                        // The name comes before 300, so Alt40 must leave the list positioned at
                        // the token after the name.
                        Alt40(ends);
                        Expect(ends, 300);
                        functionParametersListWayCalc(ends);
                        Expect(ends, 301);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(255)/Expect(300)/expression/Expect(117)/expression/Opt34
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 255 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 255);
                        Expect(ends, 300);
                        expressionWayCalc(ends);
                        Expect(ends, 117);
                        expressionWayCalc(ends);
                        // Opt34 allows the extra 114 and expression part before the closing 301 is
                        // expected.
                        Opt34(ends);
                        Expect(ends, 301);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Function name: a database object name on the twelve identifier-start tokens, or a
        /// built-in function name on thirty-one other tokens. The two sets share no token.
        /// </summary>
        protected void Alt40(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: dbObject
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
                    {
                        AddWayNode(ends, 0);
                        dbObjectWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: builtInFunctionName
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 41, 191, 57, 36, 49, 108, 11, 154, 293, 152, 249, 239, 198, 281, 106, 43, 269, 113, 179, 72, 73, 255, 197, 174, 40, 273, 153, 177, 150, 162, 45 }))
                    {
                        AddWayNode(ends, 1);
                        builtInFunctionNameWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }

        /// <summary>
        /// Optional 114 followed by an expression. The skip path is tagged only when 301 is next,
        /// which is the token Alt39 expects right after this part.
        /// </summary>
        protected void Opt34(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                if (CheckLAToken(okEnds, new int[] { 301 }))
                {
                    AddWayNode(okEnds, 0);
                }
                // The taken path tests ends, so a list without 114 next keeps only what okEnds
                // adds back.
                if (CheckLAToken(ends, new int[] { 114 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 114);
                    expressionWayCalc(ends);
                }
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// Two forms that each contain at least one round of 290, expression, 262, expression.
        /// Alternative 0 opens with an expression and repeats rounds through Iter15. Alternative 1
        /// opens directly with 290, uses expressionLogical after each 290, and repeats through
        /// Iter16. Token 290 is not in the expression start set, so the two guards never both pass
        /// on it.
        /// </summary>
        protected void Alt41(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: expression/Expect(290)/expression/Expect(262)/expression/Iter15
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71 }))
                    {
                        AddWayNode(ends, 0);
                        expressionWayCalc(ends);
                        Expect(ends, 290);
                        expressionWayCalc(ends);
                        Expect(ends, 262);
                        expressionWayCalc(ends);
                        // The first round is written out above; Iter15 adds zero or more further
                        // rounds.
                        Iter15(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(290)/expressionLogical/Expect(262)/expression/Iter16
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 290 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 290);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 262);
                        expressionWayCalc(ends);
                        // Iter16 repeats rounds with the same expressionLogical test part as the
                        // first round.
                        Iter16(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Repeats rounds of 290, expression, 262, expression. iterEnds starts as the exit after
        /// zero extra rounds. Each finished round adds its end points to iterEnds through
        /// ListAddWithWayNode, so every repeat count stays a possible exit. Example: with two more
        /// rounds ahead, iterEnds collects the positions after zero, one and two rounds.
        /// </summary>
        protected void Iter15(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var iterEnds = Helpers.WayPointListCache.Get();
            try
            {
                iterEnds.CopyFrom(ends);
                // The zero-round exit is tagged only when 98 or 97 is next; Opt35 tests for the
                // same two tokens.
                if (CheckLAToken(iterEnds, new int[] { 98, 97 }))
                {
                    AddWayNode(iterEnds, 0);
                }

                do
                {
                    // Each pass tests the current working list, which after the first pass holds
                    // the positions left by the previous round.
                    if (CheckLAToken(ends, new int[] { 290 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 290);
                        expressionWayCalc(ends);
                        Expect(ends, 262);
                        expressionWayCalc(ends);
                        // Adds this round's end points to the exits with way node 0. ends itself
                        // is left as the input for the next pass.
                        ListAddWithWayNode(iterEnds, ends, 0);
                    }
                } while (ends.Count != 0);

                // Only the collected exits remain; the working positions are replaced by them.
                ends.MoveFrom(iterEnds);


            }
            finally { Helpers.WayPointListCache.Put(iterEnds); }
        }

        /// <summary>
        /// Same loop as Iter15, but the part after each 290 is expressionLogical, matching the
        /// second form of Alt41.
        /// </summary>
        protected void Iter16(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var iterEnds = Helpers.WayPointListCache.Get();
            try
            {
                iterEnds.CopyFrom(ends);
                if (CheckLAToken(iterEnds, new int[] { 98, 97 }))
                {
                    AddWayNode(iterEnds, 0);
                }

                do
                {
                    if (CheckLAToken(ends, new int[] { 290 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 290);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 262);
                        expressionWayCalc(ends);
                        // Each round's end points join the exits under way node 0, as in Iter15.
                        ListAddWithWayNode(iterEnds, ends, 0);
                    }
                } while (ends.Count != 0);

                ends.MoveFrom(iterEnds);


            }
            finally { Helpers.WayPointListCache.Put(iterEnds); }
        }

        /// <summary>
        /// Optional 97 followed by an expression. The skip path is tagged only when 98 is next.
        /// These are the same two tokens on which Iter15 and Iter16 tag their exits.
        /// </summary>
        protected void Opt35(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var okEnds = Helpers.WayPointListCache.Get();
            try
            {
                okEnds.CopyFrom(ends);
                if (CheckLAToken(okEnds, new int[] { 98 }))
                {
                    AddWayNode(okEnds, 0);
                }
                // The taken path consumes 97 itself before handing the list to expressionWayCalc.
                if (CheckLAToken(ends, new int[] { 97 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 97);
                    expressionWayCalc(ends);
                }
                ends.AddFrom(okEnds);
            }
            finally { Helpers.WayPointListCache.Put(okEnds); }
        }
        /// <summary>
        /// A date-time field or a time-zone field. The first guard combines Alt43's two sets: 128,
        /// 165, 298, 79 and 161, plus 235. The second guard is Alt44's pair, 265 and 266.
        /// </summary>
        protected void Alt42(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: datetimeField
                    ends.CopyFrom(alt1);
                    // The two guard sets share no token, so at most one branch is walked here.
                    if (CheckLAToken(ends, new int[] { 128, 165, 235, 298, 79, 161 }))
                    {
                        AddWayNode(ends, 0);
                        datetimeFieldWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: timeZoneField
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 265, 266 }))
                    {
                        AddWayNode(ends, 1);
                        timeZoneFieldWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Splits a date-time field into the five non-second fields and token 235 on its own. The
        /// five tokens are exactly those Alt45 picks among.
        /// </summary>
        protected void Alt43(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: nonSecondDatetimeField
                    ends.CopyFrom(alt1);
                    // 235 is absent from this set, so it reaches only branch 1.
                    if (CheckLAToken(ends, new int[] { 128, 165, 298, 79, 161 }))
                    {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(235)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 235 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 235);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// Consumes 265 or 266, each as its own branch, so the way node records which one was read.
        /// </summary>
        protected void Alt44(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Expect(265)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 265 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 265);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(266)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 266 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 266);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
        /// <summary>
        /// One of five single tokens: 298, 165, 79, 128 or 161. Each has its own branch index from
        /// 0 to 4, so the way node shows which field was read.
        /// </summary>
        protected void Alt45(WayPointList ends)
        {
            if (ends.Count == 0) { return; }

            var alt1 = Helpers.WayPointListCache.Get();
            try
            {
                alt1.MoveFrom(ends);

                var alt1Ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Alternative 0: Expect(298)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 298 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 298);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 1: Expect(165)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 165 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 165);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 2: Expect(79)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 79 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 79);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 3: Expect(128)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 128 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 128);
                        alt1Ends.AddFrom(ends);
                    }

                    // Alternative 4: Expect(161)
                    ends.CopyFrom(alt1);
                    if (CheckLAToken(ends, new int[] { 161 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 161);
                        alt1Ends.AddFrom(ends);
                    }

                    ends.MoveFrom(alt1Ends);
                }
                finally { Helpers.WayPointListCache.Put(alt1Ends); }
            }
            finally { Helpers.WayPointListCache.Put(alt1); }
        }
    }
}
