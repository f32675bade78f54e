/*
 * Computes which parse positions survive each grammar rule of a MySQL SELECT query, so that the
 * editor can tell which tokens may come next. Every method takes a WayPointList named ends, which
 * holds the set of live positions, and leaves in it the positions reachable after its rule.
 * Callers chain these methods in grammar order, starting at MySQLWayCalc. Alt methods run every
 * alternative from the same saved input and merge the results, Opt methods merge a skipped path
 * with a taken one, and Iter methods repeat a body until no position is left. Working lists are
 * rented from Helpers.WayPointListCache and returned in finally blocks, and AddWayNode stamps each
 * path with the index of the branch it chose.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    partial class MySQLParser : BaseParser
    {
        /// <summary>
        /// Two-way choice between tokens 46 and 47. Both branches start from the same saved input.
        /// On return, ends holds the merged results of whichever branches applied, and the way-node
        /// index 0 or 1 records which branch a path took.
        /// </summary>
        protected void Alt44(WayPointList ends)
        {
            // With no live positions there is nothing to extend, so the method returns before
            // renting any list, and ends stays empty for the caller.
            if(ends.Count == 0)
                return;
            
            // Holds the incoming positions for the whole method, so that every branch can restart
            // from them even though each branch changes ends.
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                // The input is parked here. From now on, ends is only a scratch list that each
                // branch refills.
                _set.MoveFrom(ends);
                
            {
            // Collects the results of every branch that applies; this union replaces ends at the
            // end.
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            // Resets ends to the saved input before each branch. Without this, the second branch
            // would start from the positions the first branch produced and would test 47 after 46.
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 46))
            {
                // Index 0 is this branch's position within the rule, and it is stamped before the
                // token is consumed.
                AddWayNode(ends, 0);
                Expect(ends, 46);
                // Adds this branch's surviving positions to the union. The next CopyFrom
                // overwrites ends, so leaving this line out would lose them.
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 47))
            {
                AddWayNode(ends, 1);
                Expect(ends, 47);
                _local.AddFrom(ends);
            }
            
            // Hands the merged result back through ends. Example: with input {p}, if p can read 46
            // but not 47, only branch 0 contributes, and ends returns the positions after 46,
            // stamped 0.
            ends.MoveFrom(_local);
            }
            finally
            {
                // Returned in finally, so an exception from Expect or a nested rule never keeps
                // the list out of the cache. Nothing may touch _local after this call.
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                // Returned after the inner list, in the reverse order of renting.
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Optional token 237. The unchanged input stands for skipping the token and the consumed
        /// token stands for taking it. Both paths are kept, so ends may return positions from
        /// either.
        /// </summary>
        protected void Opt55(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
                // The copy is taken before the token check because the check and Expect work on
                // ends, and the skip path must keep the positions as they came in.
                _local.CopyFrom(ends);
                
                // Index 0 marks the skip path, and index 1 below marks the taken path.
                AddWayNode(_local, 0);
                if(CheckLAToken(ends, 237))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 237);
                }
                // Merges the skip path into the result. Without it, the caller would only see
                // paths that read 237.
                ends.AddFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
        }
        /// <summary>
        /// Optional group of three tokens read in a row: 257, then 1, then 258. Once 257 is taken,
        /// 1 and 258 are required as well. The skip path at index 0 is merged in the same way as in
        /// Opt55.
        /// </summary>
        protected void Opt56(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
                _local.CopyFrom(ends);
                
                AddWayNode(_local, 0);
                if(CheckLAToken(ends, 257))
                {
                    AddWayNode(ends, 1);
                    // Each Expect works on whatever the previous one left in ends, so the three
                    // tokens are matched strictly in this order.
                    Expect(ends, 257);
                    Expect(ends, 1);
                    Expect(ends, 258);
                }
                ends.AddFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
        }
        /// <summary>
        /// Six-way choice between tokens 93, 80, 69, 68, 159 and 304, stamped 0 to 5 in that order.
        /// Only branch 1 continues after its token, letting Opt57 add an optional 169.
        /// </summary>
        protected void Alt45(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            // Every one of the six tests restarts from _set, so a branch that applies does not
            // hide the branches after it.
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 93))
            {
                AddWayNode(ends, 0);
                Expect(ends, 93);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 80))
            {
                AddWayNode(ends, 1);
                Expect(ends, 80);
                // Runs on this branch's ends only, so a 169 can follow 80 but no other token of
                // this rule. Both the path ending after 80 and the path ending after 80 then 169
                // reach _local.
                Opt57(ends);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 69))
            {
                AddWayNode(ends, 2);
                Expect(ends, 69);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 68))
            {
                AddWayNode(ends, 3);
                Expect(ends, 68);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 159))
            {
                AddWayNode(ends, 4);
                Expect(ends, 159);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 304))
            {
                AddWayNode(ends, 5);
                Expect(ends, 304);
                _local.AddFrom(ends);
            }
            
            // Example: if the lookahead fits 80 and a 169 follows, the merged result holds the
            // path that stopped after 80 (stamped 1, then 0 inside Opt57) and the path after 169
            // (stamped 1, then 1).
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Optional token 169, used only after token 80 in Alt45. Index 0 is the skip path and
        /// index 1 is the taken path.
        /// </summary>
        protected void Opt57(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
                _local.CopyFrom(ends);
                
                AddWayNode(_local, 0);
                if(CheckLAToken(ends, 169))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 169);
                }
                ends.AddFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
        }
        /// <summary>
        /// Optional bracketed group: 257, 1, an optional part from Opt59, then 258. It differs from
        /// Opt56 only by letting Opt59 sit between 1 and 258.
        /// </summary>
        protected void Opt58(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
                _local.CopyFrom(ends);
                
                AddWayNode(_local, 0);
                if(CheckLAToken(ends, 257))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 257);
                    Expect(ends, 1);
                    // Must run before 258 is expected, because Opt59 decides whether to stamp its
                    // skip path by checking whether 258 comes next.
                    Opt59(ends);
                    Expect(ends, 258);
                }
                ends.AddFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
        }
        /// <summary>
        /// Optional pair of 256 followed by 1, read at most once here. Unlike Opt55 to Opt58, this
        /// method stamps the skip path only when the next token is 258, the token Opt58 expects
        /// right after this rule.
        /// </summary>
        protected void Opt59(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
                _local.CopyFrom(ends);
                
                // The skip path gets its index 0 only when 258 follows. Otherwise _local still
                // joins the result below, just without the stamp.
                if(CheckLAToken(_local, 258))
                {
                    AddWayNode(_local, 0);
                }
                // Taken path: both 256 and 1 must be read, in that order, on the same list.
                if(CheckLAToken(ends, 256))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 256);
                    Expect(ends, 1);
                }
                ends.AddFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
        }
        /// <summary>
        /// Choice between token 250 (index 0) and token 195 (index 1). Token 250 is also branch 20
        /// of Alt49; the two rules stamp it with different indexes because each index counts
        /// branches within its own rule.
        /// </summary>
        protected void Alt46(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 250))
            {
                AddWayNode(ends, 0);
                Expect(ends, 250);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 195))
            {
                AddWayNode(ends, 1);
                Expect(ends, 195);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Zero or more repetitions of token 256 followed by a string literal. _local gathers every
        /// point where the loop may stop: the input itself and the positions after each repetition.
        /// </summary>
        protected void Iter18(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
                // Snapshot of the input, which is the path that reads no repetition at all.
                _local.CopyFrom(ends);
                
                // The zero-repetition exit is stamped only when 258 is next, matching the check in
                // Opt59.
                if(CheckLAToken(_local, 258))
                {
                    AddWayNode(_local, 0);
                }
                // Each pass extends ends by one more 256 and literal, so pass n leaves the
                // positions after n repetitions.
                do
                {
                    if(CheckLAToken(ends, 256))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 256);
                        stringLiteralWayCalc(ends);
                        // Adds this pass's positions to the exits, stamped 0 for leaving the loop
                        // here, while ends carries on to try another repetition. Example: for
                        // input 256 lit 256 lit, _local ends up holding the input, the positions
                        // after one repetition and the positions after two.
                        ListAddWithWayNode(_local, ends, 0);
                    }
                } while(ends.Count != 0);
            // Only the collected exits are returned; they replace the emptied ends.
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
        }
        /// <summary>
        /// Choice between token 133 (index 0) and token 187 (index 1), using the same merge scheme
        /// as Alt44.
        /// </summary>
        protected void Alt47(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 133))
            {
                AddWayNode(ends, 0);
                Expect(ends, 133);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 187))
            {
                AddWayNode(ends, 1);
                Expect(ends, 187);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// 33-way choice over the consecutive tokens 307 to 339. Branch order follows token order,
        /// so the index is the token minus 307: a path through 320 is stamped 13, and one through
        /// 339 is stamped 32.
        /// </summary>
        protected void Alt48(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            // Each branch restores ends from _set first, so every one of the 33 tests sees the
            // same input, whichever earlier branches applied.
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 307))
            {
                AddWayNode(ends, 0);
                Expect(ends, 307);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 308))
            {
                AddWayNode(ends, 1);
                Expect(ends, 308);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 309))
            {
                AddWayNode(ends, 2);
                Expect(ends, 309);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 310))
            {
                AddWayNode(ends, 3);
                Expect(ends, 310);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 311))
            {
                AddWayNode(ends, 4);
                Expect(ends, 311);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 312))
            {
                AddWayNode(ends, 5);
                Expect(ends, 312);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 313))
            {
                AddWayNode(ends, 6);
                Expect(ends, 313);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 314))
            {
                AddWayNode(ends, 7);
                Expect(ends, 314);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 315))
            {
                AddWayNode(ends, 8);
                Expect(ends, 315);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 316))
            {
                AddWayNode(ends, 9);
                Expect(ends, 316);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 317))
            {
                AddWayNode(ends, 10);
                Expect(ends, 317);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 318))
            {
                AddWayNode(ends, 11);
                Expect(ends, 318);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 319))
            {
                AddWayNode(ends, 12);
                Expect(ends, 319);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 320))
            {
                AddWayNode(ends, 13);
                Expect(ends, 320);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 321))
            {
                AddWayNode(ends, 14);
                Expect(ends, 321);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 322))
            {
                AddWayNode(ends, 15);
                Expect(ends, 322);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 323))
            {
                AddWayNode(ends, 16);
                Expect(ends, 323);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 324))
            {
                AddWayNode(ends, 17);
                Expect(ends, 324);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 325))
            {
                AddWayNode(ends, 18);
                Expect(ends, 325);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 326))
            {
                AddWayNode(ends, 19);
                Expect(ends, 326);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 327))
            {
                AddWayNode(ends, 20);
                Expect(ends, 327);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 328))
            {
                AddWayNode(ends, 21);
                Expect(ends, 328);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 329))
            {
                AddWayNode(ends, 22);
                Expect(ends, 329);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 330))
            {
                AddWayNode(ends, 23);
                Expect(ends, 330);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 331))
            {
                AddWayNode(ends, 24);
                Expect(ends, 331);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 332))
            {
                AddWayNode(ends, 25);
                Expect(ends, 332);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 333))
            {
                AddWayNode(ends, 26);
                Expect(ends, 333);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 334))
            {
                AddWayNode(ends, 27);
                Expect(ends, 334);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 335))
            {
                AddWayNode(ends, 28);
                Expect(ends, 335);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 336))
            {
                AddWayNode(ends, 29);
                Expect(ends, 336);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 337))
            {
                AddWayNode(ends, 30);
                Expect(ends, 337);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 338))
            {
                AddWayNode(ends, 31);
                Expect(ends, 338);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 339))
            {
                AddWayNode(ends, 32);
                Expect(ends, 339);
                _local.AddFrom(ends);
            }
            
            // ends receives the union of all branches that applied. If none matched, _local gained
            // nothing in this method.
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// 40-way choice over a mixed token list. The index is the branch position, not a value
        /// derived from the token. Indexes 1 to 9 take tokens 11 to 19, index 10 takes 340, indexes
        /// 11 to 16 take 21 to 26, and indexes 29 to 37 take 288 down to 280 in descending order.
        /// </summary>
        protected void Alt49(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 305))
            {
                AddWayNode(ends, 0);
                Expect(ends, 305);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 11))
            {
                AddWayNode(ends, 1);
                Expect(ends, 11);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 12))
            {
                AddWayNode(ends, 2);
                Expect(ends, 12);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 13))
            {
                AddWayNode(ends, 3);
                Expect(ends, 13);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 14))
            {
                AddWayNode(ends, 4);
                Expect(ends, 14);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 15))
            {
                AddWayNode(ends, 5);
                Expect(ends, 15);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 16))
            {
                AddWayNode(ends, 6);
                Expect(ends, 16);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 17))
            {
                AddWayNode(ends, 7);
                Expect(ends, 17);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 18))
            {
                AddWayNode(ends, 8);
                Expect(ends, 18);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 19))
            {
                AddWayNode(ends, 9);
                Expect(ends, 19);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 340))
            {
                AddWayNode(ends, 10);
                Expect(ends, 340);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 21))
            {
                AddWayNode(ends, 11);
                Expect(ends, 21);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 22))
            {
                AddWayNode(ends, 12);
                Expect(ends, 22);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 23))
            {
                AddWayNode(ends, 13);
                Expect(ends, 23);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 24))
            {
                AddWayNode(ends, 14);
                Expect(ends, 24);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 25))
            {
                AddWayNode(ends, 15);
                Expect(ends, 25);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 26))
            {
                AddWayNode(ends, 16);
                Expect(ends, 26);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 247))
            {
                AddWayNode(ends, 17);
                Expect(ends, 247);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 248))
            {
                AddWayNode(ends, 18);
                Expect(ends, 248);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 249))
            {
                AddWayNode(ends, 19);
                Expect(ends, 249);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 250))
            {
                AddWayNode(ends, 20);
                Expect(ends, 250);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 251))
            {
                AddWayNode(ends, 21);
                Expect(ends, 251);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 252))
            {
                AddWayNode(ends, 22);
                Expect(ends, 252);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 253))
            {
                AddWayNode(ends, 23);
                Expect(ends, 253);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 254))
            {
                AddWayNode(ends, 24);
                Expect(ends, 254);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 128))
            {
                AddWayNode(ends, 25);
                Expect(ends, 128);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 182))
            {
                AddWayNode(ends, 26);
                Expect(ends, 182);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 79))
            {
                AddWayNode(ends, 27);
                Expect(ends, 79);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 153))
            {
                AddWayNode(ends, 28);
                Expect(ends, 153);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            // Six tokens of this descending run (281 to 284, 286 and 288) form the set that Alt50
            // tests before calling datetimeFieldWayCalc.
            if(CheckLAToken(ends, 288))
            {
                AddWayNode(ends, 29);
                Expect(ends, 288);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 287))
            {
                AddWayNode(ends, 30);
                Expect(ends, 287);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 286))
            {
                AddWayNode(ends, 31);
                Expect(ends, 286);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 285))
            {
                AddWayNode(ends, 32);
                Expect(ends, 285);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 284))
            {
                AddWayNode(ends, 33);
                Expect(ends, 284);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 283))
            {
                AddWayNode(ends, 34);
                Expect(ends, 283);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 282))
            {
                AddWayNode(ends, 35);
                Expect(ends, 282);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 281))
            {
                AddWayNode(ends, 36);
                Expect(ends, 281);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 280))
            {
                AddWayNode(ends, 37);
                Expect(ends, 280);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 220))
            {
                AddWayNode(ends, 38);
                Expect(ends, 220);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 91))
            {
                AddWayNode(ends, 39);
                Expect(ends, 91);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Choice between two sub-rules rather than single tokens. CheckLAToken receives every
        /// token a branch accepts, so the branch is entered if the next token is any of them: 281,
        /// 282, 283, 284, 286 or 288 for datetimeFieldWayCalc, and 351 or 352 for
        /// timeZoneFieldWayCalc.
        /// </summary>
        protected void Alt50(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            // This set is the union of the two branch tests in Alt51: 286, 282, 284, 283 and 288,
            // plus 281.
            if(CheckLAToken(ends, 281, 286, 282, 284, 283, 288))
            {
                AddWayNode(ends, 0);
                // The sub-rule consumes the tokens itself; only its resulting positions go into
                // _local.
                datetimeFieldWayCalc(ends);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            // These two tokens are the same pair that Alt52 chooses between.
            if(CheckLAToken(ends, 351, 352))
            {
                AddWayNode(ends, 1);
                timeZoneFieldWayCalc(ends);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Splits date-time fields into those handled by nonSecondDatetimeFieldWayCalc (286, 282,
        /// 284, 283 and 288, index 0) and the single token 281, which is read directly (index 1).
        /// Example: with 281 next, only branch 1 applies, and ends returns the positions after that
        /// token.
        /// </summary>
        protected void Alt51(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 286, 282, 284, 283, 288))
            {
                AddWayNode(ends, 0);
                // The sub-rule reads the field token itself, so no Expect is called in this
                // branch.
                nonSecondDatetimeFieldWayCalc(ends);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 281))
            {
                AddWayNode(ends, 1);
                Expect(ends, 281);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Choice between 351 (index 0) and 352 (index 1), the two tokens Alt50 tests before
        /// calling timeZoneFieldWayCalc.
        /// </summary>
        protected void Alt52(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 351))
            {
                AddWayNode(ends, 0);
                Expect(ends, 351);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 352))
            {
                AddWayNode(ends, 1);
                Expect(ends, 352);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
        /// <summary>
        /// Five-way choice over 288, 286, 284, 283 and 282, stamped 0 to 4 in that order. It covers
        /// the same tokens as branch 0 of Alt51, which leaves out 281.
        /// </summary>
        protected void Alt53(WayPointList ends)
        {
            if(ends.Count == 0)
                return;
            
            WayPointList _set = Helpers.WayPointListCache.Get();
            try
            {
                _set.MoveFrom(ends);
                
            {
            WayPointList _local = Helpers.WayPointListCache.Get();
            try
            {
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 288))
            {
                AddWayNode(ends, 0);
                Expect(ends, 288);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 286))
            {
                AddWayNode(ends, 1);
                Expect(ends, 286);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 284))
            {
                AddWayNode(ends, 2);
                Expect(ends, 284);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 283))
            {
                AddWayNode(ends, 3);
                Expect(ends, 283);
                _local.AddFrom(ends);
            }
            
            ends.CopyFrom(_set);
            if(CheckLAToken(ends, 282))
            {
                AddWayNode(ends, 4);
                Expect(ends, 282);
                _local.AddFrom(ends);
            }
            
            ends.MoveFrom(_local);
            }
            finally
            {
                Helpers.WayPointListCache.Put(_local);
            }
            }
            }
            finally
            {
                Helpers.WayPointListCache.Put(_set);
            }
        }
        
    
        /// <summary>
        /// Top rule: a select statement followed by the optional part in Opt1. Callers pass the
        /// starting positions in ends and read back the positions after a complete query.
        /// </summary>
        public void MySQLWayCalc(WayPointList ends)
        {
            selectStatementWayCalc(ends);
            Opt1(ends);
        }
        
        /// <summary>
        /// A query expression followed by the optional Opt2 part. subSelectStatementWayCalc shares
        /// the query expression but never runs Opt2.
        /// </summary>
        public void selectStatementWayCalc(WayPointList ends)
        {
            queryExpressionWayCalc(ends);
            Opt2(ends);
        }
        
        /// <summary>
        /// One subquery expression followed by the repetitions in Iter1.
        /// </summary>
        public void queryExpressionWayCalc(WayPointList ends)
        {
            subQueryExpressionWayCalc(ends);
            Iter1(ends);
        }
        
        /// <summary>
        /// Nested select: it yields the same positions as queryExpressionWayCalc, without the Opt2
        /// tail that selectStatementWayCalc adds.
        /// </summary>
        public void subSelectStatementWayCalc(WayPointList ends)
        {
            queryExpressionWayCalc(ends);
        }
        
        /// <summary>
        /// Token 165, then token 41, one item, and further items through Iter2, so at least one
        /// item is required. Token 41 is also the second token of groupByListWayCalc.
        /// </summary>
        public void orderByClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 165);
            Expect(ends, 41);
            orderByItemWayCalc(ends);
            Iter2(ends);
        }
        
        /// <summary>
        /// An expression followed by the optional Opt4 tail.
        /// </summary>
        public void orderByItemWayCalc(WayPointList ends)
        {
            expressionWayCalc(ends);
            Opt4(ends);
        }
        
        /// <summary>
        /// An expressionAnd part followed by Iter3 repetitions. Both expressionLogicalWayCalc and
        /// orderByItemWayCalc build on this method.
        /// </summary>
        public void expressionWayCalc(WayPointList ends)
        {
            expressionAndWayCalc(ends);
            Iter3(ends);
        }
        
        /// <summary>
        /// Delegates entirely to the choice in Alt2.
        /// </summary>
        public void subQueryExpressionWayCalc(WayPointList ends)
        {
            Alt2(ends);
        }
        
        /// <summary>
        /// The select clause comes first, then eight optional parts in a fixed order from Opt5 to
        /// Opt12. Because each Opt merges its skip path, any subset of them may be present, but
        /// only in this order; swapping two calls would change which clause orders are accepted.
        /// </summary>
        public void querySpecificationWayCalc(WayPointList ends)
        {
            selectClauseWayCalc(ends);
            Opt5(ends);
            Opt6(ends);
            Opt7(ends);
            Opt8(ends);
            Opt9(ends);
            Opt10(ends);
            Opt11(ends);
            Opt12(ends);
        }
        
        /// <summary>
        /// Token 192, a choice from Alt3, repetitions from Iter4, the select list and the optional
        /// Opt13 part, in that order.
        /// </summary>
        public void selectClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 192);
            Alt3(ends);
            Iter4(ends);
            // selectListWayCalc only runs Opt25, so the positions from before the list also pass
            // through to Opt13.
            selectListWayCalc(ends);
            Opt13(ends);
        }
        
        /// <summary>
        /// Token 99 followed by the optional Opt22 part, so the token on its own is accepted.
        /// </summary>
        public void fromClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 99);
            Opt22(ends);
        }
        
        /// <summary>
        /// Yields the same positions as expressionWayCalc, with no extra tokens.
        /// </summary>
        public void expressionLogicalWayCalc(WayPointList ends)
        {
            expressionWayCalc(ends);
        }
        
        /// <summary>
        /// Token 102, then token 41, one expression, more expressions through Iter5, and the
        /// optional Opt23 tail.
        /// </summary>
        public void groupByListWayCalc(WayPointList ends)
        {
            Expect(ends, 102);
            Expect(ends, 41);
            expressionWayCalc(ends);
            Iter5(ends);
            Opt23(ends);
        }
        
        /// <summary>
        /// Token 135 followed by one of the choices in Alt6.
        /// </summary>
        public void limitClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 135);
            Alt6(ends);
        }
        
        /// <summary>
        /// Token 171 followed by the call shape from SQLFunctionWayCalc.
        /// </summary>
        public void procedureClauseWayCalc(WayPointList ends)
        {
            Expect(ends, 171);
            SQLFunctionWayCalc(ends);
        }
        
        /// <summary>
        /// Delegates to the choice in Alt7.
        /// </summary>
        public void lockClauseWayCalc(WayPointList ends)
        {
            Alt7(ends);
        }
        
        /// <summary>
        /// A head from Alt8, then 257, the content chosen by Alt9, then 258. The same 257 and 258
        /// pair wraps the groups in Opt56 and Opt58.
        /// </summary>
        public void SQLFunctionWayCalc(WayPointList ends)
        {
            Alt8(ends);
            Expect(ends, 257);
            Alt9(ends);
            Expect(ends, 258);
        }
        
        /// <summary>
        /// Everything here is optional because the method runs only Opt25, so the input positions
        /// always pass through as the skip path.
        /// </summary>
        public void selectListWayCalc(WayPointList ends)
        {
            Opt25(ends);
        }
        
        /// <summary>
        /// Token 7 with an optional part before it (Opt26) and after it (Opt27). Iter18 calls this
        /// method after each 256.
        /// </summary>
        public void stringLiteralWayCalc(WayPointList ends)
        {
            Opt26(ends);
            Expect(ends, 7);
            Opt27(ends);
        }
        
        /// <summary>
        /// Delegates to the choice in Alt11.
        /// </summary>
        public void selectItemWayCalc(WayPointList ends)
        {
            Alt11(ends);
        }
        
        /// <summary>
        /// Optional prefix from Opt30, followed by a required identifier.
        /// </summary>
        public void dbObjectWayCalc(WayPointList ends)
        {
            Opt30(ends);
            identifierWayCalc(ends);
        }
        
        /// <summary>
        /// Delegates to the choice in Alt13.
        /// </summary>
        public void aliasExpressionWayCalc(WayPointList ends)
        {
            Alt13(ends);
        }
        
        /// <summary>
        /// One subTableSource followed by repetitions from Iter7.
        /// </summary>
        public void tableSourceWayCalc(WayPointList ends)
        {
            subTableSourceWayCalc(ends);
            Iter7(ends);
        }
        
        /// <summary>
        /// Delegates to the choice in Alt14.
        /// </summary>
        public void subTableSourceWayCalc(WayPointList ends)
        {
            Alt14(ends);
        }
        
        /// <summary>
        /// Delegates to the choice in Alt16.
        /// </summary>
        public void joinedTableWayCalc(WayPointList ends)
        {
            Alt16(ends);
        }
        
        /// <summary>
        /// Optional Opt35 prefix followed by an identifier. This is the same shape as
        /// dbObjectWayCalc, with a different optional part.
        /// </summary>
        public void aliasObjectWayCalc(WayPointList ends)
        {
            Opt35(ends);
            identifierWayCalc(ends);
        }
        
       /// <summary>
       /// Runs only Opt36, so an empty parameter list passes.
       /// </summary>
       public void functionParametersListWayCalc(WayPointList ends)
        {
            Opt36(ends);
        }
        
        /// <summary>
        /// Delegates to the choice in Alt20.
        /// </summary>
        public void identifierWayCalc(WayPointList ends)
        {
            Alt20(ends);
        }
        
    }
}
