/*
 * Each routine takes the set of parse positions held in ends, advances it over one piece of
 * grammar, and leaves in ends every position where that piece can finish, so an ambiguity is
 * carried forward as a set instead of being settled early. Alt routines run every branch whose
 * lookahead check passes, each from the same saved start, and merge the results. Opt routines
 * merge a taken path with a skip path, and Iter routines gather the positions after zero, one or
 * more rounds. AddWayNode is called with the index of the branch or path being entered. All
 * scratch lists are rented from Helpers.WayPointListCache and returned in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
        /// <summary>
        /// Tries thirteen branches, indexes 0 to 12, in order, and no branch stops the others: each
        /// branch whose CheckLAToken passes runs from a fresh copy of the start set and adds its
        /// end positions to _fromEnds. Several lookahead lists overlap, so one token can run more
        /// than one branch. With 40 ahead, branch 1 (40, expression, 41, Iter24) and branch 6 (40,
        /// subSelectStatementWayCalc, 41) both run, and ends comes back holding the union of both
        /// outcomes.
        /// </summary>
        protected void Alt46(WayPointList ends)
        
        {
            // An empty set has nowhere to advance, so it is returned unchanged and no list is
            // rented from the cache.
            if (ends.Count == 0)
                
                return;
            // _begins keeps the start positions for the whole method. Every branch restores ends
            // from it, so no branch sees how far an earlier branch moved.
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        // _fromEnds collects the end positions of every branch that ran and becomes the result
        // once the last branch is done.
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            // Resetting before the lookahead test matters: without it, this branch would test and
            // advance whatever the previous branch left in ends.
            ends.CopyFrom( _begins );
            // This list is exactly the union of the two lists Alt47 tests: 156 and 10 for
            // SQLOperatorWayCalc, and the other nine for Alt48. The branch therefore runs whenever
            // either inner branch could.
            if ( CheckLAToken(ends,12, 78, 156, 10, 77, 79, 11, 85, 86, 13, 51  ))
            {
            // The second argument is the branch's position within this method. Every Alt here
            // numbers its branches the same way, starting at 0.
            AddWayNode(ends, 0 );
            //[State 81]
            Alt47(ends);
            //[State 88]
            expressionWayCalc(ends);
            // [State 89]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 6 also tests 40, so with 40 ahead both branches run and their ends are
            // merged; only the tokens after the bracket can tell them apart. After the closing 41,
            // this branch goes on to Iter24, which allows any number of 86-identifier rounds,
            // including none.
            if ( CheckLAToken(ends,40  ))
            {
            AddWayNode(ends, 1 );
            //[State 82]
            Expect(ends,40 );
            //[State 90]
            expressionWayCalc(ends);
            // [State 91]
            Expect(ends,41 );
            //[State 92]
            Iter24(ends);
            // [State 93]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 2 hands the whole match to constantWayCalc once any of these eleven tokens is
            // ahead. None of them opens another branch of this method.
            if ( CheckLAToken(ends,73, 71, 8, 3, 9, 6, 7, 72, 144, 4, 5  ))
            {
            AddWayNode(ends, 2 );
            //[State 83]
            constantWayCalc(ends);
            // [State 99]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 3 needs 87 followed by 3. Iter25 then adds zero or more 86-identifier rounds,
            // the same loop shape that follows branch 1.
            if ( CheckLAToken(ends,87  ))
            {
            AddWayNode(ends, 3 );
            //[State 84]
            Expect(ends,87 );
            //[State 100]
            Expect(ends,3 );
            //[State 101]
            Iter25(ends);
            // [State 102]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branches 4 and 5 test the same list, except that only this one includes 86. An 86
            // ahead therefore runs branch 4 and branch 0 (through Alt48) but not branch 5, while
            // every other token in the list opens both 4 and 5.
            if ( CheckLAToken(ends,201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163  ))
            {
            AddWayNode(ends, 4 );
            //[State 94]
            dbColumnWayCalc(ends);
            // [State 111]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // When both branches pass, the dbColumnWayCalc and SQLFunctionWayCalc outcomes stay
            // side by side in _fromEnds; only the tokens after the name can drop one of them.
            if ( CheckLAToken(ends,201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163  ))
            {
            AddWayNode(ends, 5 );
            //[State 95]
            SQLFunctionWayCalc(ends);
            // [State 112]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Unlike branch 1, nothing may repeat after this branch's closing 41, because no Iter
            // routine is called.
            if ( CheckLAToken(ends,40  ))
            {
            AddWayNode(ends, 6 );
            //[State 96]
            Expect(ends,40 );
            //[State 113]
            subSelectStatementWayCalc(ends);
            // [State 114]
            Expect(ends,41 );
            // [State 115]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branches 7, 8 and 9 each hand the whole match to a single routine as soon as one of
            // its listed opening tokens is ahead.
            if ( CheckLAToken(ends,157  ))
            {
            AddWayNode(ends, 7 );
            //[State 97]
            caseFunctionWayCalc(ends);
            // [State 116]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,162  ))
            {
            AddWayNode(ends, 8 );
            //[State 103]
            castFunctionWayCalc(ends);
            // [State 117]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,92, 94, 93, 90, 91  ))
            {
            AddWayNode(ends, 9 );
            //[State 104]
            numericValueFunctionWayCalc(ends);
            // [State 118]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 10 is branch 6 with a leading 88: it expects 88, 40, a sub-select and 41, in
            // that order.
            if ( CheckLAToken(ends,88  ))
            {
            AddWayNode(ends, 10 );
            //[State 105]
            Expect(ends,88 );
            //[State 119]
            Expect(ends,40 );
            //[State 120]
            subSelectStatementWayCalc(ends);
            // [State 121]
            Expect(ends,41 );
            // [State 122]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 11 is 89 followed by the optional 3 from Opt39, so its ends include both the
            // positions after 89 alone and the positions after 89 3.
            if ( CheckLAToken(ends,89  ))
            {
            AddWayNode(ends, 11 );
            //[State 106]
            Expect(ends,89 );
            //[State 123]
            Opt39(ends);
            // [State 124]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 12 is 83 followed by Alt49, which takes either an identifier or a single 3.
            if ( CheckLAToken(ends,83  ))
            {
            AddWayNode(ends, 12 );
            //[State 109]
            Expect(ends,83 );
            //[State 129]
            Alt49(ends);
            // [State 130]
            _fromEnds.AddFrom(ends);
            }
         
        
            // ends receives the merged branch results only after the last branch, because until
            // then it served as each branch's working copy.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         // The two lists are handed back in the reverse order they were rented. Because this
         // happens in finally blocks, both return to the cache even if a called routine throws.
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Covers the leading piece of Alt46 branch 0: SQLOperatorWayCalc when 156 or 10 is ahead,
        /// otherwise Alt48 for a single token. The two lists share no token, so the branches never
        /// both run on the same token.
        /// </summary>
        protected void Alt47(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            // Each branch again starts from the saved entry set, so branch 1 is not affected by
            // what SQLOperatorWayCalc did to ends.
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,156, 10  ))
            {
            AddWayNode(ends, 0 );
            //[State 85]
            SQLOperatorWayCalc(ends);
            // [State 94]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,12, 78, 77, 79, 11, 85, 86, 13, 51  ))
            {
            AddWayNode(ends, 1 );
            //[State 86]
            Alt48(ends);
            // [State 95]
            _fromEnds.AddFrom(ends);
            }
         
        
            // The merged ends become the input for expressionWayCalc back in Alt46 branch 0.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Has nine single-token branches, one for each token that Alt47's branch 1 sends here, and
        /// tags each with its own index, so the index records which token matched. For example,
        /// with 51 ahead only branch 3 passes: it expects 51, and ends comes back holding the
        /// positions just after that token.
        /// </summary>
        protected void Alt48(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            // Branch order follows the token order 11, 12, 13, 51, 77, 78, 79, 85, 86, not the
            // order of Alt47's list; the index, not the list position, identifies the token.
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,11  ))
            {
            AddWayNode(ends, 0 );
            //[State 87]
            Expect(ends,11 );
            // [State 96]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,12  ))
            {
            AddWayNode(ends, 1 );
            //[State 154]
            Expect(ends,12 );
            // [State 160]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,13  ))
            {
            AddWayNode(ends, 2 );
            //[State 155]
            Expect(ends,13 );
            // [State 161]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,51  ))
            {
            AddWayNode(ends, 3 );
            //[State 156]
            Expect(ends,51 );
            // [State 162]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,77  ))
            {
            AddWayNode(ends, 4 );
            //[State 157]
            Expect(ends,77 );
            // [State 163]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,78  ))
            {
            AddWayNode(ends, 5 );
            //[State 158]
            Expect(ends,78 );
            // [State 164]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,79  ))
            {
            AddWayNode(ends, 6 );
            //[State 159]
            Expect(ends,79 );
            // [State 165]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,85  ))
            {
            AddWayNode(ends, 7 );
            //[State 207]
            Expect(ends,85 );
            // [State 212]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // 86 is also the token that opens an Iter24 or Iter25 round. Here it stands alone as a
            // complete branch.
            if ( CheckLAToken(ends,86  ))
            {
            AddWayNode(ends, 8 );
            //[State 208]
            Expect(ends,86 );
            // [State 213]
            _fromEnds.AddFrom(ends);
            }
         
        
            // At most one branch can have passed, so the result is that branch's end positions.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Collects the positions after zero, one, two or more rounds of 86 followed by an
        /// identifier. _begins starts as a copy of the entry set tagged with node 0. After each
        /// round, ListAddWithWayNode adds that round's end positions to _begins, also under node 0,
        /// while ends carries on into the next round. After two rounds, _begins holds the entry
        /// points plus the points after one round and after two rounds, and that whole set becomes
        /// the result.
        /// </summary>
        protected void Iter24(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            
        WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        // This is a copy, not a move, because ends must still hold the entry positions for the
        // first round's lookahead test.
        _begins.CopyFrom(ends); 
        //[State 90] 
        //(... _repn90 = R)*
        AddWayNode(_begins, 0 ); 
        // The loop stops only when ends has no positions left. Each round therefore relies on
        // CheckLAToken, Expect or identifierWayCalc leaving ends empty once no position can take
        // another 86.
        do { 
        
                // Node 1 marks entry into a round. Node 0 on _begins marks a way out, whether
                // before any round or after one.
                if ( CheckLAToken(ends,86  ))
                {
                AddWayNode(ends, 1 );
                //[State 91]
                Expect(ends,86 );
                //[State 97]
                identifierWayCalc(ends);
                // [State 98]
                ListAddWithWayNode(_begins, ends, 0 );
                }
             
        
        } while (ends.Count != 0); 
        
        // The result is the gathered exit set, not what is left in ends, which is always empty
        // once the loop condition fails.
        ends.MoveFrom( _begins); 
        } finally { 
        Helpers.WayPointListCache.Put(_begins); 
        }}

        /// <summary>
        /// Runs the same repetition of 86 followed by an identifier as Iter24, with its own state
        /// markers; it follows 87 3 in Alt46 branch 3.
        /// </summary>
        protected void Iter25(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            
        WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        // _begins starts with the positions right after 87 3, so skipping every round is a valid
        // outcome.
        _begins.CopyFrom(ends); 
        //[State 101] 
        //(... _repn101 = R)*
        AddWayNode(_begins, 0 ); 
        do { 
        
                if ( CheckLAToken(ends,86  ))
                {
                AddWayNode(ends, 1 );
                //[State 102]
                Expect(ends,86 );
                //[State 107]
                identifierWayCalc(ends);
                // [State 108]
                ListAddWithWayNode(_begins, ends, 0 );
                }
             
        
        } while (ends.Count != 0); 
        
        // ends receives the entry positions plus the positions after each completed round; the
        // loop itself always leaves ends empty.
        ends.MoveFrom( _begins); 
        } finally { 
        Helpers.WayPointListCache.Put(_begins); 
        }}

        /// <summary>
        /// Makes a single 3 after 89 optional. _optbegins holds the skip path: a copy of the entry
        /// positions tagged with node 0. ends tries the taken path, tagged with node 1, through 3.
        /// The result contains both sets, so a caller sees the positions after 89 alone and after
        /// 89 3.
        /// </summary>
        protected void Opt39(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 123] 
            //(... _opt123 = R)?
            
        
                //[State 123] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                // The skip path is copied before the lookahead test, so it keeps the entry
                // positions whatever the taken path later does to ends.
                _optbegins.CopyFrom(ends); 
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            if ( CheckLAToken(ends,3  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 174]
            Expect(ends,3 );
            }
         
                
                
                // The skip positions are added to, not swapped for, the taken path, so both
                // outcomes reach the caller.
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Chooses what follows 83: an identifier or a single 3. The identifier list is the one
        /// from Alt46 branch 5, without 86, and it does not contain 3, so the two branches never
        /// both run on the same token.
        /// </summary>
        protected void Alt49(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            // Both branches begin from the same saved positions right after 83.
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163  ))
            {
            AddWayNode(ends, 0 );
            //[State 131]
            identifierWayCalc(ends);
            // [State 166]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,3  ))
            {
            AddWayNode(ends, 1 );
            //[State 132]
            Expect(ends,3 );
            // [State 167]
            _fromEnds.AddFrom(ends);
            }
         
        
            // The merged ends are what Alt46 branch 12 adds to its own results.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Forms the top of a nested choice: SQLTypeUserWayCalc for the identifier-like tokens, or
        /// Alt51 for the 48 tokens that its four branches accept between them. The two lists share
        /// no token, so one branch at most runs per token.
        /// </summary>
        protected void Alt50(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            ends.CopyFrom( _begins );
            // This is the same list that Alt46 branch 5 and Alt49 branch 0 test, so the same names
            // open all three.
            if ( CheckLAToken(ends,201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163  ))
            {
            AddWayNode(ends, 0 );
            //[State 133]
            SQLTypeUserWayCalc(ends);
            // [State 168]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // This list is the union of Alt51's four lists: 103 to 138 without 118 from branch 0,
            // the eleven tokens from 139 to 150 without 140 from branch 1, and 151 and 152 from
            // branch 2. Branch 3 adds nothing new, because 135 and 137 are already in branch 0's
            // list.
            if ( CheckLAToken(ends,110, 148, 119, 137, 134, 145, 123, 112, 144, 133, 138, 142, 151, 143, 146, 116, 124, 136, 132, 130, 131, 128, 122, 120, 129, 135, 114, 127, 106, 105, 108, 141, 104, 111, 149, 103, 125, 150, 126, 147, 109, 139, 107, 117, 113, 115, 121, 152  ))
            {
            AddWayNode(ends, 1 );
            //[State 134]
            Alt51(ends);
            // [State 169]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Has four branches: single tokens through Alt52; Alt53 with an optional 40 3 41 after it;
        /// Alt55 with a longer optional bracket; and Alt56 with two optional tails. 135 and 137 are
        /// in both branch 0 and branch 3, so with 135 ahead both run. Branch 0 ends after the lone
        /// 135, branch 3 ends after 135 with or without the tails from Opt45 and Opt46, and all of
        /// those ends are merged.
        /// </summary>
        protected void Alt51(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            ends.CopyFrom( _begins );
            // This list holds every token from 103 to 138 except 118. 118 is left out because it
            // only appears as the second token of Alt52 branch 14, never as a first token.
            if ( CheckLAToken(ends,110, 119, 137, 134, 123, 112, 133, 138, 116, 124, 136, 132, 130, 131, 128, 122, 120, 129, 135, 114, 127, 106, 105, 108, 104, 111, 103, 125, 126, 109, 107, 117, 113, 115, 121  ))
            {
            AddWayNode(ends, 0 );
            //[State 135]
            Alt52(ends);
            // [State 180]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,139, 143, 144, 146, 142, 145, 149, 148, 150, 147, 141  ))
            {
            // Alt53 consumes the leading token or tokens, then Opt42 offers an optional 40 3 41 on
            // every position where Alt53 ended.
            AddWayNode(ends, 1 );
            //[State 149]
            Alt53(ends);
            // [State 181]
            Opt42(ends);
            // [State 182]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,152, 151  ))
            {
            // Here Opt43 may take 40 and 3, then an optional 30 3 through Opt44, then 41; skipping
            // the whole bracket also stays possible.
            AddWayNode(ends, 2 );
            //[State 150]
            Alt55(ends);
            // [State 186]
            Opt43(ends);
            // [State 187]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,135, 137  ))
            {
            // Both optional tails apply in order on every position, so the ends include the
            // positions after Alt56 alone, after either tail, and after both tails.
            AddWayNode(ends, 3 );
            //[State 151]
            Alt56(ends);
            // [State 194]
            Opt45(ends);
            // [State 195]
            Opt46(ends);
            // [State 196]
            _fromEnds.AddFrom(ends);
            }
         
        
            // The result can hold positions from two branches at once whenever 135 or 137 opened
            // both branch 0 and branch 3.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Has thirty-five branches, one for each token from 103 to 138 except 118, and the index
        /// rises with the token. Branch i tests 103 + i up to branch 14 (117); from 119 onward the
        /// index is one lower than 103 + i would suggest, because 118 belongs to branch 14. For
        /// example, 125 lands in branch 21 and 138 in branch 34.
        /// </summary>
        protected void Alt52(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            // Each branch tests a single distinct token, so at most one of the thirty-five runs
            // for any one token.
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,103  ))
            {
            AddWayNode(ends, 0 );
            //[State 136]
            Expect(ends,103 );
            // [State 197]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,104  ))
            {
            AddWayNode(ends, 1 );
            //[State 203]
            Expect(ends,104 );
            // [State 214]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,105  ))
            {
            AddWayNode(ends, 2 );
            //[State 204]
            Expect(ends,105 );
            // [State 215]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,106  ))
            {
            AddWayNode(ends, 3 );
            //[State 205]
            Expect(ends,106 );
            // [State 216]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,107  ))
            {
            AddWayNode(ends, 4 );
            //[State 206]
            Expect(ends,107 );
            // [State 217]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,108  ))
            {
            AddWayNode(ends, 5 );
            //[State 226]
            Expect(ends,108 );
            // [State 228]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,109  ))
            {
            AddWayNode(ends, 6 );
            //[State 227]
            Expect(ends,109 );
            // [State 229]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,110  ))
            {
            AddWayNode(ends, 7 );
            //[State 231]
            Expect(ends,110 );
            // [State 233]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,111  ))
            {
            AddWayNode(ends, 8 );
            //[State 232]
            Expect(ends,111 );
            // [State 234]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,112  ))
            {
            AddWayNode(ends, 9 );
            //[State 236]
            Expect(ends,112 );
            // [State 238]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,113  ))
            {
            AddWayNode(ends, 10 );
            //[State 237]
            Expect(ends,113 );
            // [State 239]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,114  ))
            {
            AddWayNode(ends, 11 );
            //[State 241]
            Expect(ends,114 );
            // [State 243]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,115  ))
            {
            AddWayNode(ends, 12 );
            //[State 242]
            Expect(ends,115 );
            // [State 244]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,116  ))
            {
            AddWayNode(ends, 13 );
            //[State 246]
            Expect(ends,116 );
            // [State 248]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // Branch 14 is the only one that needs two tokens: 117 and then 118. Only 117 is
            // tested before the branch is entered.
            if ( CheckLAToken(ends,117  ))
            {
            AddWayNode(ends, 14 );
            //[State 247]
            Expect(ends,117 );
            // [State 249]
            Expect(ends,118 );
            // [State 250]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,119  ))
            {
            AddWayNode(ends, 15 );
            //[State 252]
            Expect(ends,119 );
            // [State 253]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,120  ))
            {
            AddWayNode(ends, 16 );
            //[State 255]
            Expect(ends,120 );
            // [State 256]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,121  ))
            {
            AddWayNode(ends, 17 );
            //[State 260]
            Expect(ends,121 );
            // [State 261]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,122  ))
            {
            AddWayNode(ends, 18 );
            //[State 259]
            Expect(ends,122 );
            // [State 263]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,123  ))
            {
            AddWayNode(ends, 19 );
            //[State 266]
            Expect(ends,123 );
            // [State 267]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,124  ))
            {
            AddWayNode(ends, 20 );
            //[State 270]
            Expect(ends,124 );
            // [State 271]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,125  ))
            {
            AddWayNode(ends, 21 );
            //[State 272]
            Expect(ends,125 );
            // [State 273]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,126  ))
            {
            AddWayNode(ends, 22 );
            //[State 276]
            Expect(ends,126 );
            // [State 277]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,127  ))
            {
            AddWayNode(ends, 23 );
            //[State 279]
            Expect(ends,127 );
            // [State 280]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,128  ))
            {
            AddWayNode(ends, 24 );
            //[State 281]
            Expect(ends,128 );
            // [State 282]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,129  ))
            {
            AddWayNode(ends, 25 );
            //[State 284]
            Expect(ends,129 );
            // [State 285]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,130  ))
            {
            AddWayNode(ends, 26 );
            //[State 286]
            Expect(ends,130 );
            // [State 287]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,131  ))
            {
            AddWayNode(ends, 27 );
            //[State 292]
            Expect(ends,131 );
            // [State 293]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,132  ))
            {
            AddWayNode(ends, 28 );
            //[State 291]
            Expect(ends,132 );
            // [State 294]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,133  ))
            {
            AddWayNode(ends, 29 );
            //[State 298]
            Expect(ends,133 );
            // [State 299]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,134  ))
            {
            AddWayNode(ends, 30 );
            //[State 309]
            Expect(ends,134 );
            // [State 310]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,135  ))
            {
            AddWayNode(ends, 31 );
            //[State 311]
            Expect(ends,135 );
            // [State 312]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,136  ))
            {
            AddWayNode(ends, 32 );
            //[State 318]
            Expect(ends,136 );
            // [State 319]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,137  ))
            {
            AddWayNode(ends, 33 );
            //[State 324]
            Expect(ends,137 );
            // [State 325]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,138  ))
            {
            AddWayNode(ends, 34 );
            //[State 320]
            Expect(ends,138 );
            // [State 326]
            _fromEnds.AddFrom(ends);
            }
         
        
            // The result is the end positions of the one branch whose token matched.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Has eleven branches over the tokens 139 to 150. Branches 8 and 10 both start with 149,
        /// so with 149 ahead both run, and the ends include the positions after 149 alone and after
        /// 149 140. Branch 0 (139) and branch 2 (142 or 143 through Alt54) may each be followed by
        /// an optional 140.
        /// </summary>
        protected void Alt53(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            ends.CopyFrom( _begins );
            // Opt40 after 139 keeps the positions both with and without a following 140.
            if ( CheckLAToken(ends,139  ))
            {
            AddWayNode(ends, 0 );
            //[State 142]
            Expect(ends,139 );
            //[State 175]
            Opt40(ends);
            // [State 176]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,141  ))
            {
            AddWayNode(ends, 1 );
            //[State 301]
            Expect(ends,141 );
            // [State 302]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // 142 and 143 are exactly the tokens that Alt54's two branches test.
            if ( CheckLAToken(ends,142, 143  ))
            {
            AddWayNode(ends, 2 );
            //[State 303]
            Alt54(ends);
            //[State 304]
            Opt41(ends);
            // [State 305]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,144  ))
            {
            AddWayNode(ends, 3 );
            //[State 148]
            Expect(ends,144 );
            // [State 184]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,145  ))
            {
            AddWayNode(ends, 4 );
            //[State 307]
            Expect(ends,145 );
            // [State 308]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,146  ))
            {
            AddWayNode(ends, 5 );
            //[State 314]
            Expect(ends,146 );
            // [State 315]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,147  ))
            {
            AddWayNode(ends, 6 );
            //[State 316]
            Expect(ends,147 );
            // [State 317]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,148  ))
            {
            AddWayNode(ends, 7 );
            //[State 322]
            Expect(ends,148 );
            // [State 323]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,149  ))
            {
            AddWayNode(ends, 8 );
            //[State 328]
            Expect(ends,149 );
            // [State 329]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,150  ))
            {
            AddWayNode(ends, 9 );
            //[State 330]
            Expect(ends,150 );
            // [State 331]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            // This branch has the same opening token as branch 8; the extra 140 is the only
            // difference, and both results are kept.
            if ( CheckLAToken(ends,149  ))
            {
            AddWayNode(ends, 10 );
            //[State 332]
            Expect(ends,149 );
            //[State 336]
            Expect(ends,140 );
            // [State 337]
            _fromEnds.AddFrom(ends);
            }
         
        
            // Every position collected here then goes through Opt42 in Alt51 branch 1.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Makes a 140 after 139 optional: the skip path is tagged 0 from the entry copy, the taken
        /// path is tagged 1, and both are returned together.
        /// </summary>
        protected void Opt40(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 175] 
            //(... _opt175 = R)?
            
        
                //[State 175] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            // Only 140 can start the taken path, so no other token ahead adds positions to it.
            if ( CheckLAToken(ends,140  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 177]
            Expect(ends,140 );
            }
         
                
                
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Has two single-token branches, for 142 and 143. Their lists share nothing, so at most
        /// one runs per token.
        /// </summary>
        protected void Alt54(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,142  ))
            {
            AddWayNode(ends, 0 );
            //[State 146]
            Expect(ends,142 );
            // [State 182]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,143  ))
            {
            AddWayNode(ends, 1 );
            //[State 147]
            Expect(ends,143 );
            // [State 183]
            _fromEnds.AddFrom(ends);
            }
         
        
            // Whichever of 142 or 143 matched, Opt41 then applies the same optional 140.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Applies the same optional 140 as Opt40, here after whichever of 142 or 143 Alt54
        /// matched.
        /// </summary>
        protected void Opt41(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 304] 
            //(... _opt304 = R)?
            
        
                //[State 304] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            // The taken path is entered only when 140 is ahead; the skip path was already tagged
            // with node 0 above.
            if ( CheckLAToken(ends,140  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 306]
            Expect(ends,140 );
            }
         
                
                
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Adds an optional bracket, 40 3 41, after Alt53. Only 40 is tested before the taken path
        /// is entered, and the skip path keeps the entry positions under node 0.
        /// </summary>
        protected void Opt42(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 181] 
            //(... _opt181 = R)?
            
        
                //[State 181] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            // Once 40 is seen, 3 and 41 must follow in that order for a position to survive to the
            // end of the taken path.
            if ( CheckLAToken(ends,40  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 300]
            Expect(ends,40 );
            //[State 334]
            Expect(ends,3 );
            //[State 335]
            Expect(ends,41 );
            }
         
                
                
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Has two single-token branches, for 151 and 152, the two tokens Alt51 branch 2 tests
        /// before calling here.
        /// </summary>
        protected void Alt55(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,151  ))
            {
            AddWayNode(ends, 0 );
            //[State 152]
            Expect(ends,151 );
            // [State 189]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,152  ))
            {
            AddWayNode(ends, 1 );
            //[State 153]
            Expect(ends,152 );
            // [State 190]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Adds an optional bracket after Alt55: 40, then 3, then Opt44, then 41. The taken path
        /// ends after 40 3 41 or after 40 3 30 3 41, and the skip path adds back the entry
        /// positions.
        /// </summary>
        protected void Opt43(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 187] 
            //(... _opt187 = R)?
            
        
                //[State 187] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            // Opt44 sits between the 3 and the closing 41, so 41 may follow either the 3 directly
            // or the inner 30 3.
            if ( CheckLAToken(ends,40  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 192]
            Expect(ends,40 );
            //[State 202]
            Expect(ends,3 );
            //[State 230]
            Opt44(ends);
            // [State 245]
            Expect(ends,41 );
            }
         
                
                
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Makes a 30 3 pair optional inside Opt43's bracket. The taken path is 30 followed by 3.
        /// </summary>
        protected void Opt44(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 230] 
            //(... _opt230 = R)?
            
        
                //[State 230] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                // Unlike the other optional routines, node 0 goes on the skip path only when 41 is
                // ahead, and 41 is the token Opt43 expects right after this routine.
                if ( CheckLAToken(_optbegins,41  ))
                {
                AddWayNode(_optbegins, 0 );
                }
             
                
                    
            // The taken path is tested on 30 alone; the 3 after it is then expected without a
            // separate lookahead test.
            if ( CheckLAToken(ends,30  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 240]
            Expect(ends,30 );
            //[State 341]
            Expect(ends,3 );
            }
         
                
                
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Has two branches, for 135 and 137. These same two tokens also open Alt52 branches 31 and
        /// 33, which is why Alt51 runs two branches for either token.
        /// </summary>
        protected void Alt56(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            WayPointList _begins =  Helpers.WayPointListCache.Get(); 
        try { 
        _begins.MoveFrom(ends); 
        WayPointList _fromEnds =  Helpers.WayPointListCache.Get(); 
        try { 
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,135  ))
            {
            AddWayNode(ends, 0 );
            //[State 310]
            Expect(ends,135 );
            // [State 313]
            _fromEnds.AddFrom(ends);
            }
         
        
            ends.CopyFrom( _begins );
            if ( CheckLAToken(ends,137  ))
            {
            AddWayNode(ends, 1 );
            //[State 324]
            Expect(ends,137 );
            // [State 327]
            _fromEnds.AddFrom(ends);
            }
         
        
            // The positions after 135 or 137 then pass through Opt45 and Opt46 in Alt51 branch 3.
            ends.MoveFrom(_fromEnds); 
        return;} 
         finally { 
         Helpers.WayPointListCache.Put(_fromEnds); 
         }} 
         finally { 
         Helpers.WayPointListCache.Put(_begins); 
         }}

        /// <summary>
        /// Adds an optional 40 3 41 after Alt56. It is built like Opt42: the skip path is tagged 0
        /// and the taken path is tagged 1.
        /// </summary>
        protected void Opt45(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 195] 
            //(... _opt195 = R)?
            
        
                //[State 195] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            if ( CheckLAToken(ends,40  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 216]
            Expect(ends,40 );
            //[State 230]
            Expect(ends,3 );
            //[State 339]
            Expect(ends,41 );
            }
         
                
                
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }

        /// <summary>
        /// Adds an optional tail after Opt45. The taken path is tested on 153 or 154 only, then
        /// runs Alt57 and expects 135 and 155 in turn.
        /// </summary>
        protected void Opt46(WayPointList ends)
        
        {
            if (ends.Count == 0)
                
                return;
            //[State 196] 
            //(... _opt196 = R)?
            
        
                //[State 196] 
                WayPointList _optbegins =  Helpers.WayPointListCache.Get(); 
        try { 
                _optbegins.CopyFrom(ends); 
                // The skip path is tagged before the taken path is tried, so a position with
                // neither 153 nor 154 ahead still leaves through it.
                AddWayNode(_optbegins, 0 ); 
                
                    
                    
            if ( CheckLAToken(ends,153, 154  ))
             
            {
            AddWayNode(ends, 1 );
            //[State 288]
            Alt57(ends);
            //[State 338]
            Expect(ends,135 );
            //[State 342]
            Expect(ends,155 );
            }
         
                
                
                // The result merges the positions with and without this tail, which completes the
                // last step of Alt51 branch 3.
                ends.AddFrom( _optbegins );
                }
                 finally { 
                 Helpers.WayPointListCache.Put(_optbegins); 
                 }
        }
    }
}
