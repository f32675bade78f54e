/*
 * Carries every parse path that can still be alive at the current token through the optional,
 * repeated and alternative parts of the SELECT grammar, all together. Each rule takes a
 * WayPointList named ends and returns at once when it is empty. Otherwise it leaves in ends the
 * positions reached after the rule. Rules chain by passing the same ends from one call to the
 * next, as Opt14 does with Opt15, Opt16 and Opt18. Optional rules keep a copy of the incoming
 * positions as the skip path, repeat rules loop over a separator and gather every exit, and
 * alternative rules restart each branch from the same saved positions and merge the branches that
 * matched. AddWayNode tags a path with the index of the branch it took, and every scratch list
 * comes from WayPointListCache and goes back in a finally block.
 */
using lanleRa.PelroTec.Engine.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class MySQLParser : BaseParser
    {
        

        /// <summary>
        /// Adds no fields. Each rule below keeps its working lists local and takes them from
        /// WayPointListCache, so the only shared state a rule touches is the ends list it is handed
        /// and whatever AddWayNode, CheckLAToken and Expect act on.
        /// </summary>
        public MySQLParser(BaseScanner scanner, BaseSQLContext sqlContext) : base(scanner, sqlContext) { }

        /// <summary>
        /// Optional token 255. The result merges the positions that skip it, marked with way node
        /// 0, with the positions after consuming it, marked with way node 1.
        /// </summary>
        protected void Opt1(WayPointList ends)
        {
            // An empty ends means no parse path reaches this rule, so it returns before taking a
            // list from the cache and marks nothing.
            if (ends.Count == 0)
                return;

            // follower is a pooled scratch list; the finally block returns it through Put even if
            // a call below throws, so the cache never loses it.
            var follower = WayPointListCache.Get();
            try
            {
                // The copy is taken before anything consumes 255, so follower keeps the positions
                // as they were on entry and can serve as the skip path.
                follower.CopyFrom(ends);

                // Node 0 on the copy marks the skip branch and node 1 below marks the taken
                // branch, which lets the two be told apart once they are merged.
                AddWayNode(follower, 0);

                // The lookahead is tested against the incoming positions, and the token is
                // consumed only inside this block.
                if (CheckLAToken(ends, 255))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 255);
                }
                
                // Merging appends the skip paths to whatever ends now holds, so both the with-255
                // and the without-255 continuations reach the next rule.
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Body matches Opt1 step for step, including token 255 and way nodes 0 and 1; an edit to
        /// one does not carry over to the other.
        /// </summary>
        protected void Opt2(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 255))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 255);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Zero or more repetitions of token 222, an optional Opt3 part and a subquery expression.
        /// follower starts as the zero-repetition exit and gains the positions after each full
        /// repetition, and those gathered exits become the result.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                // Node 0 on the copy is the exit mark, and the loop reuses node 0 for every later
                // exit, so all ways out of the list carry the same mark.
                AddWayNode(follower, 0);
                // The loop stops only once ends is empty. Each pass that finds 222 consumes one
                // repetition and leaves ends at its end, ready for the next 222 test.
                do
                {
                    if (CheckLAToken(ends, 222))
                    {
                        AddWayNode(ends, 1);
                        
                        Expect(ends, 222);
                        // Opt3 sits between 222 and the subquery, so its 28 token, when present,
                        // is consumed before subQueryExpressionWayCalc sees the input.
                        Opt3(ends);
                        
                       
                        subQueryExpressionWayCalc(ends);
                        // The positions after this repetition go into follower under node 0,
                        // making them valid exits alongside the zero-repetition one.
                        ListAddWithWayNode(follower, ends, 0);
                    }
                } while (ends.Count != 0);

                // The gathered exits in follower become ends, so the caller continues only from
                // points where a repetition was complete.
                ends.MoveFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Optional token 28 ahead of a subquery. Unlike the plain optional rules, the skip mark is
        /// set only when the lookahead is 192 or 257, the same two tokens Alt2 branches on.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);

                // The test is made on follower, not ends. The copy is merged back below even when
                // the test fails, but in that case it carries no node 0 mark.
                if (CheckLAToken(follower, 192, 257))
                    AddWayNode(follower, 0);
                if (CheckLAToken(ends, 28))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 28);
                }

                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Zero or more repetitions of token 256 followed by an order-by item, with the same exit
        /// handling as Iter1: node 0 on every exit, and the gathered exits become the result.
        /// </summary>
        protected void Iter2(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
           
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                do
                {
                    if (CheckLAToken(ends, 256))
                    {
                        AddWayNode(ends, 1);
                        
                        Expect(ends, 256);
                        
                        // orderByItemWayCalc moves ends past one item, and the positions it leaves
                        // are then recorded as another exit.
                        orderByItemWayCalc(ends);
                        ListAddWithWayNode(follower, ends, 0);
                    }
                } while (ends.Count != 0);

                ends.MoveFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional choice between tokens 74 and 33. The test accepts either one, and Alt1 then
        /// sorts out which one the input holds.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 74, 33))
                {
                    AddWayNode(ends, 1);
                    Alt1(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Chooses between token 33 (node 0) and token 74 (node 1). Branch numbers follow the order
        /// of the branches here, not the order Opt4 lists the tokens in.
        /// </summary>
        protected void Alt1(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                // The incoming positions move into follower so every branch can restart from them,
                // while ends becomes the working list for one branch at a time.
                follower.MoveFrom(ends);
                // newEnds is taken inside the outer try, so follower still goes back to the cache
                // if anything from here on throws; newEnds has its own finally.
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    // Each branch begins with CopyFrom, so tokens consumed by an earlier branch do
                    // not shift the starting point of the next one.
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 33))
                    {
                        AddWayNode(ends, 0);
                        
                        Expect(ends, 33);
                        // newEnds gathers the end positions of every branch that matched; if both
                        // tests pass, both results are kept.
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 74))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 74);
                        newEnds.AddFrom(ends);
                    }

                    // The union of the matched branches, held in newEnds, becomes the result
                    // handed back to the caller.
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);   
                }


            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Zero or more repetitions of token 164 followed by expressionAndWayCalc, with exits
        /// gathered under node 0 in the same way as Iter1.
        /// </summary>
        protected void Iter3(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();

            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                do
                {
                    if (CheckLAToken(ends, 164))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 164);

                        expressionAndWayCalc(ends);
                        ListAddWithWayNode(follower, ends, 0);
                    }
                } while (ends.Count != 0);

                ends.MoveFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Chooses between a query specification starting at 192 (node 0) and a query expression
        /// enclosed by tokens 257 and 258 (node 1).
        /// </summary>
        protected void Alt2(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 192))
                    {
                        AddWayNode(ends, 0);
                        // Token 192 is tested but not consumed here; querySpecificationWayCalc
                        // receives ends still positioned on it.
                        querySpecificationWayCalc(ends);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 257))
                    {
                        AddWayNode(ends, 1);

                        // 257 must come first and 258 must close the inner query expression; only
                        // the positions after 258 are added to newEnds from this branch.
                        Expect(ends, 257);
                        queryExpressionWayCalc(ends);
                        Expect(ends, 258);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Optional clause introduced by 99. The token is left for fromClauseWayCalc rather than
        /// consumed here, and the skip copy is merged back either way.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 99))
                {
                    AddWayNode(ends, 1);
                    fromClauseWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Optional clause in which token 239 is consumed here and a logical expression follows;
        /// Opt8 has the same shape with token 103.
        /// </summary>
        protected void Opt6(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if (CheckLAToken(ends, 239))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 239);
                    expressionLogicalWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Optional clause starting at 102. groupByListWayCalc receives ends with that token not
        /// yet consumed.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 102))
                {
                    AddWayNode(ends, 1);
                    groupByListWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Optional token 103 followed by a logical expression, with the skip and taken paths
        /// merged as in Opt1.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 103))
                {
                    AddWayNode(ends, 1);
                    
                    Expect(ends, 103);
                    expressionLogicalWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Optional clause starting at 165, handed whole to orderByClauseWayCalc with the token
        /// unconsumed.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if (CheckLAToken(ends, 165))
                {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }
               
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
          
        }

        /// <summary>
        /// Optional clause starting at 135, handed whole to limitClauseWayCalc with the token
        /// unconsumed.
        /// </summary>
        protected void Opt10(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {   
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 135))
                {
                    AddWayNode(ends, 1);
                    limitClauseWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional clause starting at 171, handed whole to procedureClauseWayCalc with the token
        /// unconsumed.
        /// </summary>
        protected void Opt11(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 171))
                {
                    AddWayNode(ends, 1);
                    procedureClauseWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional clause starting at 96 or 140, the two tokens Alt7 branches on, handed to
        /// lockClauseWayCalc with the token unconsumed.
        /// </summary>
        protected void Opt12(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 96, 140))
                {
                    AddWayNode(ends, 1);
                    lockClauseWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Four-way choice: token 28, 77 or 78 (nodes 0 to 2), or nothing at all (node 3).
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 28))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 28);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 77))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 77);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 78))
                    {
                        AddWayNode(ends, 2);

                        Expect(ends, 78);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    // There is no lookahead test here; this is the empty alternative, so the
                    // starting positions are always added to newEnds under node 3.
                    AddWayNode(ends, 3);
                    newEnds.AddFrom(ends);

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);   
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Zero or more tokens from a fixed set of eight, in any order and with repeats allowed,
        /// each pass picking one through Alt4; no separator comes between them.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                do
                {
                     // These eight tokens are exactly the eight that Alt4 branches on, so a pass
                     // enters Alt4 only when one of its branches can match.
                     if (CheckLAToken(ends, 104, 264, 262, 206, 205, 207, 210, 263))
                    {
                        AddWayNode(ends, 1);
                        Alt4(ends);
                        ListAddWithWayNode(follower, ends, 0);
                    }
                } while (ends.Count != 0);

                ends.MoveFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Eight single-token branches, numbered 0 to 7 in the order 104, 210, 207, 205, 262, 263,
        /// 264, 206. This numbering, not the order of Iter4's list, is what the way nodes record.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 104))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 104);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 210))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 210);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 207))
                    {
                        AddWayNode(ends, 2);

                        Expect(ends, 207);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 205))
                    {
                        AddWayNode(ends, 3);

                        Expect(ends, 205);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 262))
                    {
                        AddWayNode(ends, 4);

                        Expect(ends, 262);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 263))
                    {
                        AddWayNode(ends, 5);

                        Expect(ends, 263);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 264))
                    {
                        AddWayNode(ends, 6);

                        Expect(ends, 264);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 206))
                    {
                        AddWayNode(ends, 7);

                        Expect(ends, 206);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);   
                }
            }
            finally
            {
                WayPointListCache.Put(follower); 
            }

        }

        /// <summary>
        /// Optional clause starting at 124, handled by Alt5. When Alt5 yields nothing, as it does
        /// when DenyIntoClause is set, the merged skip copy still lets parsing continue past this
        /// point.
        /// </summary>
        protected void Opt13(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if (CheckLAToken(ends, 124))
                {
                    AddWayNode(ends, 1);
                    Alt5(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower); 
            }
        }

        /// <summary>
        /// Two branches that both start with 124. Branch 0 (node 0) is 124, 168, a string, then
        /// Opt14 and Opt19. Branch 1 (node 1) is 124, 266 and a string. The shared first token
        /// means both are tried, and the second token tells them apart.
        /// </summary>
        protected void Alt5(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
           
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    
                    // Both branches require DenyIntoClause to be false. When it is true, neither
                    // runs and this rule contributes no positions.
                    if (this.SQLContext.SyntaxProvider.DenyIntoClause == false && CheckLAToken(ends, 124))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 124);
                        Expect(ends, 168);
                        stringLiteralWayCalc(ends);

                        // Opt14 and Opt19 run, in this order, only on the 168 branch; the 266
                        // branch ends right after its string.
                        Opt14(ends);
                        Opt19(ends);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);

                    if (this.SQLContext.SyntaxProvider.DenyIntoClause == false && CheckLAToken(ends, 124))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 124);
                        Expect(ends, 266);
                        stringLiteralWayCalc(ends);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);
                }

            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Optional block opened by 265, which may then hold Opt15, Opt16 and Opt18 in that fixed
        /// order, each of them optional.
        /// </summary>
        protected void Opt14(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 265))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 265);
                    Opt15(ends);
                    Opt16(ends);
                    Opt18(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower); 
            }
            
        }

        /// <summary>
        /// Optional token 212, then 41 and a string literal. Opt21 has the same body.
        /// </summary>
        protected void Opt15(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 212))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 212);
                    Expect(ends, 41);
                    stringLiteralWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

            
        }

        /// <summary>
        /// Optional part that may start with 163 or 86: an optional 163 through Opt17, then 86, 41
        /// and a string. For input 163 86 41 'x', Opt17 consumes 163 and this rule the rest; for 86
        /// 41 'x', Opt17 takes its skip path.
        /// </summary>
        protected void Opt16(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
           
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 163, 86))
                {
                    AddWayNode(ends, 1);
                    Opt17(ends);
                    Expect(ends, 86);
                    Expect(ends, 41);
                    stringLiteralWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional 163. The skip mark is set only when the next token is 86, the token Opt16
        /// expects right after this rule.
        /// </summary>
        protected void Opt17(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
           
            try
            {
                follower.CopyFrom(ends);

                if(CheckLAToken(follower, 86))
                    AddWayNode(follower, 0);
                if(CheckLAToken(ends, 163))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 163);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Optional token 87, then 41 and a string literal; inside the 265 block it is tried after
        /// Opt16.
        /// </summary>
        protected void Opt18(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();

            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 87))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 87);
                    Expect(ends, 41);
                    stringLiteralWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional block opened by 136, holding Opt20 and then Opt21, both optional.
        /// </summary>
        protected void Opt19(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 136))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 136);
                    Opt20(ends);
                    Opt21(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
            
        }

        /// <summary>
        /// Optional token 209, then 41 and a string literal.
        /// </summary>
        protected void Opt20(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 209))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 209);
                    Expect(ends, 41);
                    stringLiteralWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }


        }

        /// <summary>
        /// Optional 212, 41 and a string, the same steps as Opt15, but reached after 136 rather
        /// than inside the 265 block.
        /// </summary>
        protected void Opt21(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 212))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 212);
                    Expect(ends, 41);
                    stringLiteralWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            } 
        }

        /// <summary>
        /// Optional table source, entered when the lookahead is in the listed set. This list equals
        /// Alt8's qualified-name list plus 257 and 306. Each is a separate literal, so a token
        /// added to one is not added to the other.
        /// </summary>
        protected void Opt22(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();

            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                if(CheckLAToken(ends, 253, 5, 257, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 306, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251))
                {
                    AddWayNode(ends, 1);
                    tableSourceWayCalc(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Zero or more repetitions of 256 followed by an expression, with exits gathered under
        /// node 0 as in Iter1.
        /// </summary>
        protected void Iter5(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                do
                {
                    if (CheckLAToken(ends, 256))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 256);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(follower, ends, 0);
                    }
                } while (ends.Count != 0);


                    ends.MoveFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional pair in which 241 must be followed by 267; no path takes 241 on its own.
        /// </summary>
        protected void Opt23(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);
                AddWayNode(follower, 0);

                if (CheckLAToken(ends, 241))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 241);
                    Expect(ends, 267);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Three branches that all start with token 1: 1, 261, 1 (node 0); 1, 256, 1 (node 1); or a
        /// lone 1 (node 2). All three tests see the same lookahead, so the choice rests on the
        /// tokens after the first 1, which the Expect calls check.
        /// </summary>
        protected void Alt6(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 1);
                        Expect(ends, 261);
                        Expect(ends, 1);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);

                        Expect(ends, 256);
                        Expect(ends, 1);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 1);
                        newEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Two forms, each consumed in order: 96 then 226 (node 0), or 140 then 109, 259 and 260
        /// (node 1).
        /// </summary>
        protected void Alt7(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
               
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 96))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 96);
                        Expect(ends, 226);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 140))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 140);
                        Expect(ends, 109);
                        Expect(ends, 259);
                        Expect(ends, 260);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }


        }

        /// <summary>
        /// Chooses between a built-in function name when the lookahead is 133 or 187 (node 0) and a
        /// qualified name for the listed tokens (node 1). Neither 133 nor 187 is in the second
        /// list, so only one branch can start on a given lookahead.
        /// </summary>
        protected void Alt8(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 133, 187))
                    {
                        AddWayNode(ends, 0);

                        builtInFunctionNameWayCalc(ends);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 253, 5, 285, 287, 11, 248, 281, 250, 26, 23, 17, 79, 12, 282, 284, 153, 16, 19, 18, 15, 249, 254, 13, 128, 286, 22, 288, 4, 280, 283, 24, 305, 21, 14, 220, 247, 252, 25, 340, 91, 182, 251))
                    {
                        AddWayNode(ends, 1);
                        qualifiedNameWayCalc(ends);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }


        }

        /// <summary>
        /// Either the single token 268 (node 0) or an optional Opt24 prefix followed by a function
        /// parameter list (node 1).
        /// </summary>
        protected void Alt9(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 268))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 268);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    // 268 is not in this list, so the two branches never both start on the same
                    // lookahead.
                    if (CheckLAToken(ends, 346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 275, 342, 344, 329, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 77, 9, 57, 158, 139, 125, 134, 336, 250, 317, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 11, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 24, 307, 28, 347, 350, 249, 25, 79, 258, 326, 13, 335, 339, 287, 348, 19, 16, 187, 345, 123, 316, 10, 88, 328, 153, 330, 309, 1, 276, 248, 109, 253, 133))
                    {
                        AddWayNode(ends, 1);
                        
                        // Opt24 runs first, so its 28 or 77 token, when present, is consumed
                        // before functionParametersListWayCalc sees the input.
                        Opt24(ends);
                        functionParametersListWayCalc(ends);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Optional 28 or 77 ahead of function parameters. The skip-mark set contains neither 77
        /// nor 28, so a path is marked as skipping only when the next token cannot start Alt10.
        /// </summary>
        protected void Opt24(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);

                if (CheckLAToken(follower, 346, 5, 318, 8, 252, 314, 349, 333, 288, 280, 59, 342, 344, 343, 308, 315, 332, 254, 17, 313, 14, 286, 182, 21, 10, 9, 57, 158, 139, 125, 134, 336, 250, 329, 6, 285, 91, 138, 247, 257, 323, 156, 305, 327, 320, 325, 337, 306, 279, 281, 23, 2, 334, 271, 12, 7, 60, 44, 220, 317, 58, 22, 310, 331, 128, 4, 324, 3, 26, 319, 282, 283, 340, 36, 15, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 326, 24, 307, 347, 350, 249, 25, 79, 258, 275, 13, 335, 339, 287, 348, 109, 19, 16, 187, 345, 309, 123, 316, 88, 328, 153, 330, 1, 276, 248, 11, 253, 133))
                    AddWayNode(follower, 0);
                if(CheckLAToken(ends, 77, 28))
                {
                    AddWayNode(ends, 1);
                    Alt10(ends);
                }
                
                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }

        /// <summary>
        /// Token 28 (node 0) or token 77 (node 1), with exactly one token consumed on each path.
        /// </summary>
        protected void Alt10(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.MoveFrom(ends);
                var newEnds = WayPointListCache.Get();
                
                try
                {
                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 28))
                    {
                        AddWayNode(ends, 0);

                        Expect(ends, 28);
                        newEnds.AddFrom(ends);
                    }

                    ends.CopyFrom(follower);
                    if (CheckLAToken(ends, 77))
                    {
                        AddWayNode(ends, 1);

                        Expect(ends, 77);
                        newEnds.AddFrom(ends);
                    }

                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    WayPointListCache.Put(newEnds);   
                }
            }
            finally
            {
                WayPointListCache.Put(follower);
            }

        }

        /// <summary>
        /// Optional select-item list: one selectItemWayCalc and then Iter6 for the rest, entered
        /// only when the lookahead is in the listed set.
        /// </summary>
        protected void Opt25(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            try
            {
                follower.CopyFrom(ends);


                AddWayNode(follower, 0);
                if (CheckLAToken(ends, 346, 5, 318, 252, 314, 333, 288, 280, 187, 248, 268, 349, 329, 323, 286, 315, 332, 254, 17, 313, 14, 182, 21, 10, 9, 334, 158, 139, 125, 134, 336, 250, 317, 6, 285, 91, 138, 247, 257, 22, 156, 281, 305, 327, 320, 325, 337, 344, 16, 2, 23, 15, 279, 271, 12, 7, 60, 44, 220, 11, 308, 58, 275, 310, 331, 128, 4, 324, 3, 26, 319, 19, 282, 283, 8, 36, 59, 322, 321, 311, 338, 284, 18, 251, 341, 312, 54, 24, 307, 342, 347, 350, 249, 25, 79, 326, 13, 335, 339, 287, 348, 340, 343, 345, 123, 316, 88, 57, 328, 153, 330, 309, 1, 276, 306, 109, 253, 133))
                {
                    AddWayNode(ends, 1);
                    selectItemWayCalc(ends);
                    Iter6(ends);
                }

                ends.AddFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }


        }

        /// <summary>
        /// Zero or more further select items, each preceded by 256, with exits gathered under node
        /// 0 and made the result as in Iter1.
        /// </summary>
        protected void Iter6(WayPointList ends)
        {
            if (ends.Count == 0)
                return;

            var follower = WayPointListCache.Get();
            
            try
            {
                follower.CopyFrom(ends);

                AddWayNode(follower, 0);
                do
                {
                   if(CheckLAToken(ends, 256))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 256);
                        selectItemWayCalc(ends);
                        ListAddWithWayNode(follower, ends, 0);
                    }
                } while (ends.Count != 0);

                // Only the gathered exits remain, so the caller resumes after the last complete
                // select item, or where Iter6 began if none followed.
                ends.MoveFrom(follower);
            }
            finally
            {
                WayPointListCache.Put(follower);
            }
        }
    }
}
