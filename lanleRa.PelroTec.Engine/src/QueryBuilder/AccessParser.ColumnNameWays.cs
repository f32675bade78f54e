/*
 * Walks one grammar alternative for every live parse position at once: each candidate branch is
 * tried from the same starting positions, and the positions reached by all branches that apply are
 * merged into one result. Alt32 parks the incoming positions in a pooled snapshot. Then, for each
 * of 284 branches, it refills ends from that snapshot, asks CheckLAToken whether the branch can
 * start, tags the branch with AddWayNode and consumes input through identifierWayCalc or Expect.
 * Each branch's outcome is appended to a second pooled list, which finally replaces the contents
 * of ends. Both pooled lists go back to Helpers.WayPointListCache however the method exits.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
    
    
    internal partial class AccessParser : BaseParser {
        
        /// <summary>
        /// ends is both input and output. On entry it holds the positions from which this
        /// alternative may start. On return the same list object holds every position reached by
        /// any branch whose check passed. Only its contents change, so a caller that keeps a
        /// reference to it sees the result without any return value. The branches are separate if
        /// statements rather than an else chain, so one look-ahead token can advance through two
        /// branches; the output then carries positions from both, and the caller has to be ready
        /// for more than one reading.
        /// </summary>
        protected void Alt32(WayPointList ends) {
            // An empty ends means no parse position survives to this point, so no branch could
            // start from anywhere. The up-front test avoids borrowing two lists from the cache and
            // running 284 look-ahead checks that would all work on nothing. In that case ends
            // leaves the method exactly as empty as it came in.
            if ((ends.Count == 0)) {
                // This return comes before either Get, so nothing has been borrowed and no finally
                // block is entered. Any early exit placed after the first Get has to pass through
                // the try blocks below instead, so the borrowed lists still reach Put.
                return;
            }
            // ends1 is the entry snapshot that every branch restarts from. It is borrowed from
            // Helpers.WayPointListCache rather than created, and this Get is matched by exactly
            // one Put in the outer finally. For that reason the list must not be stored in a field
            // or handed to anything that outlives this call.
            WayPointList ends1 = Helpers.WayPointListCache.Get();
            // The outer try covers everything done while ends1 is borrowed, including the
            // borrowing of temp_ends. ends1 therefore goes back to the cache even if taking the
            // second list, a look-ahead check or any branch throws.
            try {
                // MoveFrom hands the starting positions over to ends1, leaving ends free to be
                // overwritten by each branch in turn. From here on ends1 is only read, through the
                // CopyFrom calls. Its contents stay the same snapshot for the identifier branch
                // and for all 283 keyword branches.
                ends1.MoveFrom(ends);
                // temp_ends accumulates the output of every branch that runs. Branches only ever
                // append to it with AddFrom, so nothing one branch contributes is overwritten by a
                // later branch. Its contents reach the caller only through the single MoveFrom
                // after the last branch.
                WayPointList temp_ends = Helpers.WayPointListCache.Get();
                // The inner try guards temp_ends alone. Its finally runs before the outer one, so
                // the two lists go back to the cache in the reverse of the order they were taken:
                // temp_ends first, then ends1. Both are returned even when a branch throws partway
                // through the sequence.
                try {
                    // Each branch has to test and advance from the entry positions, not from
                    // another branch's leftovers, so ends is refilled from the snapshot here and
                    // again before every later branch. The first refill is needed too, because the
                    // starting positions were handed over to ends1 by the MoveFrom just above.
                    ends.CopyFrom(ends1);
                    // The identifier branch starts on any of sixteen token numbers rather than
                    // one. Ten of them (11, 12, 13, 14, 15, 54, 87, 171, 191 and 233) also have a
                    // keyword branch of their own further down. The other six (3, 4, 16, 17, 18
                    // and 19) can enter this alternative only through here. Changing this list
                    // changes which keyword tokens may also be read as an identifier, so it has to
                    // be kept in step with the keyword branches below.
                    if (this.CheckLAToken(ends, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) {
                        // Node 0 stands for the identifier branch. It is recorded while ends still
                        // holds this branch's starting positions, before identifierWayCalc
                        // consumes anything. Every branch below keeps the same order, tag first
                        // and consume second, and the keyword branches are numbered 1 to 283.
                        this.AddWayNode(ends, 0);
                        // start identifierWay
                        this.identifierWayCalc(ends);
                        // Appends whatever positions identifierWayCalc left in ends. Copying them
                        // out now is what keeps them, because the next CopyFrom refills ends from
                        // the snapshot. If identifierWayCalc leaves ends empty, nothing is added
                        // here, and the keyword branches still run from the full snapshot.
                        temp_ends.AddFrom(ends);
                    }
                    // Starts the keyword branches from the entry positions again. Without this
                    // copy, branch 1 would test its look-ahead against wherever identifierWayCalc
                    // finished, chaining two alternatives that are meant to be tried side by side.
                    ends.CopyFrom(ends1);
                    // Token 11 is both in the identifier set and the opener of a keyword branch of
                    // its own. With 11 as the look-ahead, branch 0 and branch 1 both pass and both
                    // run from the same snapshot. Both sets of end positions are merged in
                    // temp_ends; this method records both choices with AddWayNode instead of
                    // picking one.
                    if (this.CheckLAToken(ends, 11)) {
                        // The AddWayNode argument is the branch's place among the alternatives,
                        // not the token number. For the first five keyword branches the two differ
                        // by 10: node 1 expects token 11 and node 5 expects token 15. The
                        // difference grows each time the token sequence below skips numbers.
                        this.AddWayNode(ends, 1);
                        // Expect names the same token that CheckLAToken has just accepted, so this
                        // branch consumes exactly the token that opened it. The check and the
                        // Expect must always be edited together. If they disagreed, the branch
                        // would be entered on one token and then demand another.
                        this.Expect(ends, 11);
                        // Branch 1's positions join whatever branch 0 contributed. When the
                        // look-ahead is 11, temp_ends therefore holds the identifier reading and
                        // the keyword reading at once, and the caller receives both.
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 12 behaves like token 11. It is also in the identifier set, so with 12
                    // as the look-ahead this branch, node 2, runs in addition to branch 0, not
                    // instead of it.
                    if (this.CheckLAToken(ends, 12)) {
                        this.AddWayNode(ends, 2);
                        this.Expect(ends, 12);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 13, node 3, is another overlap with the identifier set, still at the
                    // difference of 10 between node and token.
                    if (this.CheckLAToken(ends, 13)) {
                        this.AddWayNode(ends, 3);
                        this.Expect(ends, 13);
                        temp_ends.AddFrom(ends);
                    }
                    // CopyFrom, unlike the MoveFrom calls at the start and end, leaves ends1
                    // untouched. That is what lets a single snapshot seed all 284 branches without
                    // being rebuilt.
                    ends.CopyFrom(ends1);
                    // Token 14 opens branch 4 and is also the first entry in the identifier set,
                    // so both readings are kept when it is the look-ahead.
                    if (this.CheckLAToken(ends, 14)) {
                        this.AddWayNode(ends, 4);
                        this.Expect(ends, 14);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 15, node 5, is the last of the unbroken run 11 to 15 in which every
                    // keyword branch overlaps the identifier branch.
                    if (this.CheckLAToken(ends, 15)) {
                        this.AddWayNode(ends, 5);
                        this.Expect(ends, 15);
                        temp_ends.AddFrom(ends);
                    }
                    // Reset after branch 5. No keyword branch expects tokens 16, 17, 18 or 19. All
                    // four are in the identifier set, so a look-ahead among them enters this
                    // alternative only through branch 0.
                    ends.CopyFrom(ends1);
                    // The difference between node and token becomes 14 here: node 6 expects token
                    // 20, node 7 token 21, and the pattern holds without a break up to token 146.
                    // Within that run the branch for token t is node t − 14. For example, token 20
                    // is node 6 and token 146 is node 132.
                    if (this.CheckLAToken(ends, 20)) {
                        this.AddWayNode(ends, 6);
                        this.Expect(ends, 20);
                        temp_ends.AddFrom(ends);
                    }
                    // Every reset copies the whole snapshot rather than undoing only the previous
                    // branch. Each branch's starting point is therefore the entry positions,
                    // whatever the previous branch left in ends, including an empty list after a
                    // branch that reached nothing.
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 21)) {
                        this.AddWayNode(ends, 7);
                        this.Expect(ends, 21);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 22)) {
                        this.AddWayNode(ends, 8);
                        this.Expect(ends, 22);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 23)) {
                        this.AddWayNode(ends, 9);
                        this.Expect(ends, 23);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 24)) {
                        this.AddWayNode(ends, 10);
                        this.Expect(ends, 24);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 25, node 11, is the only keyword branch that names 25, and 25 is not
                    // in the identifier set. A look-ahead of 25 therefore reaches temp_ends
                    // through this branch alone. With the difference of 14, node 11 plus 14 gives
                    // the token number back.
                    if (this.CheckLAToken(ends, 25)) {
                        this.AddWayNode(ends, 11);
                        this.Expect(ends, 25);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 26)) {
                        this.AddWayNode(ends, 12);
                        this.Expect(ends, 26);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 27)) {
                        this.AddWayNode(ends, 13);
                        this.Expect(ends, 27);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 28)) {
                        this.AddWayNode(ends, 14);
                        this.Expect(ends, 28);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 29)) {
                        this.AddWayNode(ends, 15);
                        this.Expect(ends, 29);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 30)) {
                        this.AddWayNode(ends, 16);
                        this.Expect(ends, 30);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 31)) {
                        this.AddWayNode(ends, 17);
                        this.Expect(ends, 31);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 32)) {
                        this.AddWayNode(ends, 18);
                        this.Expect(ends, 32);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 33)) {
                        this.AddWayNode(ends, 19);
                        this.Expect(ends, 33);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Each of the 283 keyword branches names a different token number. Any token
                    // that opens two branches of this alternative therefore does so only through
                    // the identifier set, never through two keyword branches.
                    if (this.CheckLAToken(ends, 34)) {
                        this.AddWayNode(ends, 20);
                        this.Expect(ends, 34);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 35)) {
                        this.AddWayNode(ends, 21);
                        this.Expect(ends, 35);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 36)) {
                        this.AddWayNode(ends, 22);
                        this.Expect(ends, 36);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 37)) {
                        this.AddWayNode(ends, 23);
                        this.Expect(ends, 37);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 38)) {
                        this.AddWayNode(ends, 24);
                        this.Expect(ends, 38);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 39)) {
                        this.AddWayNode(ends, 25);
                        this.Expect(ends, 39);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 40)) {
                        this.AddWayNode(ends, 26);
                        this.Expect(ends, 40);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 41)) {
                        this.AddWayNode(ends, 27);
                        this.Expect(ends, 41);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 42)) {
                        this.AddWayNode(ends, 28);
                        this.Expect(ends, 42);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 43)) {
                        this.AddWayNode(ends, 29);
                        this.Expect(ends, 43);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 44)) {
                        this.AddWayNode(ends, 30);
                        this.Expect(ends, 44);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 45)) {
                        this.AddWayNode(ends, 31);
                        this.Expect(ends, 45);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 46)) {
                        this.AddWayNode(ends, 32);
                        this.Expect(ends, 46);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 47)) {
                        this.AddWayNode(ends, 33);
                        this.Expect(ends, 47);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 48)) {
                        this.AddWayNode(ends, 34);
                        this.Expect(ends, 48);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 49)) {
                        this.AddWayNode(ends, 35);
                        this.Expect(ends, 49);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 50)) {
                        this.AddWayNode(ends, 36);
                        this.Expect(ends, 50);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 51)) {
                        this.AddWayNode(ends, 37);
                        this.Expect(ends, 51);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 52)) {
                        this.AddWayNode(ends, 38);
                        this.Expect(ends, 52);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 53)) {
                        this.AddWayNode(ends, 39);
                        this.Expect(ends, 53);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 54, node 40, lies outside the 11–15 run but is still in the identifier
                    // set. A look-ahead of 54 is therefore taken both as an identifier through
                    // branch 0 and as this keyword, and both outcomes are merged.
                    if (this.CheckLAToken(ends, 54)) {
                        this.AddWayNode(ends, 40);
                        this.Expect(ends, 54);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 55)) {
                        this.AddWayNode(ends, 41);
                        this.Expect(ends, 55);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 56)) {
                        this.AddWayNode(ends, 42);
                        this.Expect(ends, 56);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 57)) {
                        this.AddWayNode(ends, 43);
                        this.Expect(ends, 57);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 58)) {
                        this.AddWayNode(ends, 44);
                        this.Expect(ends, 58);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 59)) {
                        this.AddWayNode(ends, 45);
                        this.Expect(ends, 59);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 60)) {
                        this.AddWayNode(ends, 46);
                        this.Expect(ends, 60);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 61)) {
                        this.AddWayNode(ends, 47);
                        this.Expect(ends, 61);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 62)) {
                        this.AddWayNode(ends, 48);
                        this.Expect(ends, 62);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 63)) {
                        this.AddWayNode(ends, 49);
                        this.Expect(ends, 63);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 64)) {
                        this.AddWayNode(ends, 50);
                        this.Expect(ends, 64);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 65)) {
                        this.AddWayNode(ends, 51);
                        this.Expect(ends, 65);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 66)) {
                        this.AddWayNode(ends, 52);
                        this.Expect(ends, 66);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 67)) {
                        this.AddWayNode(ends, 53);
                        this.Expect(ends, 67);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 68)) {
                        this.AddWayNode(ends, 54);
                        this.Expect(ends, 68);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 69)) {
                        this.AddWayNode(ends, 55);
                        this.Expect(ends, 69);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 70)) {
                        this.AddWayNode(ends, 56);
                        this.Expect(ends, 70);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 71)) {
                        this.AddWayNode(ends, 57);
                        this.Expect(ends, 71);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 72)) {
                        this.AddWayNode(ends, 58);
                        this.Expect(ends, 72);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 73)) {
                        this.AddWayNode(ends, 59);
                        this.Expect(ends, 73);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 74)) {
                        this.AddWayNode(ends, 60);
                        this.Expect(ends, 74);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 75)) {
                        this.AddWayNode(ends, 61);
                        this.Expect(ends, 75);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 76)) {
                        this.AddWayNode(ends, 62);
                        this.Expect(ends, 76);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 77)) {
                        this.AddWayNode(ends, 63);
                        this.Expect(ends, 77);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // There is no early exit after a branch has passed. Every call performs all
                    // 284 refills and checks, even when the look-ahead matched the very first
                    // branch. The later checks are what allow a token shared with the identifier
                    // set to be taken both ways.
                    if (this.CheckLAToken(ends, 78)) {
                        this.AddWayNode(ends, 64);
                        this.Expect(ends, 78);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 79)) {
                        this.AddWayNode(ends, 65);
                        this.Expect(ends, 79);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 80)) {
                        this.AddWayNode(ends, 66);
                        this.Expect(ends, 80);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 81)) {
                        this.AddWayNode(ends, 67);
                        this.Expect(ends, 81);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 82)) {
                        this.AddWayNode(ends, 68);
                        this.Expect(ends, 82);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 83)) {
                        this.AddWayNode(ends, 69);
                        this.Expect(ends, 83);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 84)) {
                        this.AddWayNode(ends, 70);
                        this.Expect(ends, 84);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 85)) {
                        this.AddWayNode(ends, 71);
                        this.Expect(ends, 85);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 86)) {
                        this.AddWayNode(ends, 72);
                        this.Expect(ends, 86);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 87, node 73 (87 − 14), is another identifier-set token. Here too both
                    // branches run and both results are merged in temp_ends.
                    if (this.CheckLAToken(ends, 87)) {
                        this.AddWayNode(ends, 73);
                        this.Expect(ends, 87);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 88)) {
                        this.AddWayNode(ends, 74);
                        this.Expect(ends, 88);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 89)) {
                        this.AddWayNode(ends, 75);
                        this.Expect(ends, 89);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 90)) {
                        this.AddWayNode(ends, 76);
                        this.Expect(ends, 90);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 91)) {
                        this.AddWayNode(ends, 77);
                        this.Expect(ends, 91);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 92)) {
                        this.AddWayNode(ends, 78);
                        this.Expect(ends, 92);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 93)) {
                        this.AddWayNode(ends, 79);
                        this.Expect(ends, 93);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 94)) {
                        this.AddWayNode(ends, 80);
                        this.Expect(ends, 94);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 95)) {
                        this.AddWayNode(ends, 81);
                        this.Expect(ends, 95);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 96)) {
                        this.AddWayNode(ends, 82);
                        this.Expect(ends, 96);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 97)) {
                        this.AddWayNode(ends, 83);
                        this.Expect(ends, 97);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 98)) {
                        this.AddWayNode(ends, 84);
                        this.Expect(ends, 98);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 99)) {
                        this.AddWayNode(ends, 85);
                        this.Expect(ends, 99);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Lookup inside the difference-14 run: token 100 minus 14 gives node 86, the
                    // value passed to AddWayNode here.
                    if (this.CheckLAToken(ends, 100)) {
                        this.AddWayNode(ends, 86);
                        this.Expect(ends, 100);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 101)) {
                        this.AddWayNode(ends, 87);
                        this.Expect(ends, 101);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 102)) {
                        this.AddWayNode(ends, 88);
                        this.Expect(ends, 102);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 103)) {
                        this.AddWayNode(ends, 89);
                        this.Expect(ends, 103);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 104)) {
                        this.AddWayNode(ends, 90);
                        this.Expect(ends, 104);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 105)) {
                        this.AddWayNode(ends, 91);
                        this.Expect(ends, 105);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 106)) {
                        this.AddWayNode(ends, 92);
                        this.Expect(ends, 106);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 107)) {
                        this.AddWayNode(ends, 93);
                        this.Expect(ends, 107);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 108)) {
                        this.AddWayNode(ends, 94);
                        this.Expect(ends, 108);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 109)) {
                        this.AddWayNode(ends, 95);
                        this.Expect(ends, 109);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 110)) {
                        this.AddWayNode(ends, 96);
                        this.Expect(ends, 110);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 111)) {
                        this.AddWayNode(ends, 97);
                        this.Expect(ends, 111);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 112)) {
                        this.AddWayNode(ends, 98);
                        this.Expect(ends, 112);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 113)) {
                        this.AddWayNode(ends, 99);
                        this.Expect(ends, 113);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 114)) {
                        this.AddWayNode(ends, 100);
                        this.Expect(ends, 114);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 115)) {
                        this.AddWayNode(ends, 101);
                        this.Expect(ends, 115);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 116)) {
                        this.AddWayNode(ends, 102);
                        this.Expect(ends, 116);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Every keyword branch repeats the same five steps: refill ends from ends1,
                    // check its token, record its node number, Expect the same token and append to
                    // temp_ends. Without the append, a branch's result would be lost at the next
                    // refill. Without the refill, a branch would start from where the previous
                    // branch ended.
                    if (this.CheckLAToken(ends, 117)) {
                        this.AddWayNode(ends, 103);
                        this.Expect(ends, 117);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 118)) {
                        this.AddWayNode(ends, 104);
                        this.Expect(ends, 118);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 119)) {
                        this.AddWayNode(ends, 105);
                        this.Expect(ends, 119);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 120)) {
                        this.AddWayNode(ends, 106);
                        this.Expect(ends, 120);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 121)) {
                        this.AddWayNode(ends, 107);
                        this.Expect(ends, 121);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 122)) {
                        this.AddWayNode(ends, 108);
                        this.Expect(ends, 122);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 123)) {
                        this.AddWayNode(ends, 109);
                        this.Expect(ends, 123);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 124)) {
                        this.AddWayNode(ends, 110);
                        this.Expect(ends, 124);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 125)) {
                        this.AddWayNode(ends, 111);
                        this.Expect(ends, 125);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 126)) {
                        this.AddWayNode(ends, 112);
                        this.Expect(ends, 126);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // The AddWayNode numbers run 1, 2, 3 and on in the order the branches appear,
                    // with no gaps, even where the token numbers skip. Moving a block to a
                    // different place therefore means deciding whether its node number moves with
                    // it.
                    if (this.CheckLAToken(ends, 127)) {
                        this.AddWayNode(ends, 113);
                        this.Expect(ends, 127);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 128)) {
                        this.AddWayNode(ends, 114);
                        this.Expect(ends, 128);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 129)) {
                        this.AddWayNode(ends, 115);
                        this.Expect(ends, 129);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 130)) {
                        this.AddWayNode(ends, 116);
                        this.Expect(ends, 130);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 131)) {
                        this.AddWayNode(ends, 117);
                        this.Expect(ends, 131);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 132)) {
                        this.AddWayNode(ends, 118);
                        this.Expect(ends, 132);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 133)) {
                        this.AddWayNode(ends, 119);
                        this.Expect(ends, 133);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 134)) {
                        this.AddWayNode(ends, 120);
                        this.Expect(ends, 134);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 135)) {
                        this.AddWayNode(ends, 121);
                        this.Expect(ends, 135);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 136)) {
                        this.AddWayNode(ends, 122);
                        this.Expect(ends, 136);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 137)) {
                        this.AddWayNode(ends, 123);
                        this.Expect(ends, 137);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 138)) {
                        this.AddWayNode(ends, 124);
                        this.Expect(ends, 138);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 139)) {
                        this.AddWayNode(ends, 125);
                        this.Expect(ends, 139);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 140)) {
                        this.AddWayNode(ends, 126);
                        this.Expect(ends, 140);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 141)) {
                        this.AddWayNode(ends, 127);
                        this.Expect(ends, 141);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 142)) {
                        this.AddWayNode(ends, 128);
                        this.Expect(ends, 142);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 143)) {
                        this.AddWayNode(ends, 129);
                        this.Expect(ends, 143);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 144)) {
                        this.AddWayNode(ends, 130);
                        this.Expect(ends, 144);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 145)) {
                        this.AddWayNode(ends, 131);
                        this.Expect(ends, 145);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Node 132 with token 146 closes the difference-14 run.
                    if (this.CheckLAToken(ends, 146)) {
                        this.AddWayNode(ends, 132);
                        this.Expect(ends, 146);
                        temp_ends.AddFrom(ends);
                    }
                    // Reset after node 132. Tokens 147 and 148 have no branch in this alternative
                    // and are not in the identifier set either, so none of the checks here names
                    // them.
                    ends.CopyFrom(ends1);
                    // After the skipped 147 and 148 the difference becomes 16: node 133 expects
                    // token 149, and a token t from 149 to 195 is node t − 16.
                    if (this.CheckLAToken(ends, 149)) {
                        this.AddWayNode(ends, 133);
                        this.Expect(ends, 149);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 150)) {
                        this.AddWayNode(ends, 134);
                        this.Expect(ends, 150);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 151)) {
                        this.AddWayNode(ends, 135);
                        this.Expect(ends, 151);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 152)) {
                        this.AddWayNode(ends, 136);
                        this.Expect(ends, 152);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 153)) {
                        this.AddWayNode(ends, 137);
                        this.Expect(ends, 153);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 154)) {
                        this.AddWayNode(ends, 138);
                        this.Expect(ends, 154);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 155)) {
                        this.AddWayNode(ends, 139);
                        this.Expect(ends, 155);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 156)) {
                        this.AddWayNode(ends, 140);
                        this.Expect(ends, 156);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 157)) {
                        this.AddWayNode(ends, 141);
                        this.Expect(ends, 157);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 158)) {
                        this.AddWayNode(ends, 142);
                        this.Expect(ends, 158);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 159)) {
                        this.AddWayNode(ends, 143);
                        this.Expect(ends, 159);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 160)) {
                        this.AddWayNode(ends, 144);
                        this.Expect(ends, 160);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 161)) {
                        this.AddWayNode(ends, 145);
                        this.Expect(ends, 161);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 162)) {
                        this.AddWayNode(ends, 146);
                        this.Expect(ends, 162);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 163)) {
                        this.AddWayNode(ends, 147);
                        this.Expect(ends, 163);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 164)) {
                        this.AddWayNode(ends, 148);
                        this.Expect(ends, 164);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 165)) {
                        this.AddWayNode(ends, 149);
                        this.Expect(ends, 165);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 166)) {
                        this.AddWayNode(ends, 150);
                        this.Expect(ends, 166);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 167)) {
                        this.AddWayNode(ends, 151);
                        this.Expect(ends, 167);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 168)) {
                        this.AddWayNode(ends, 152);
                        this.Expect(ends, 168);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 169)) {
                        this.AddWayNode(ends, 153);
                        this.Expect(ends, 169);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 170)) {
                        this.AddWayNode(ends, 154);
                        this.Expect(ends, 170);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 171 is in the identifier set and also opens node 155 (171 − 16), so a
                    // look-ahead of 171 runs this branch as well as branch 0.
                    if (this.CheckLAToken(ends, 171)) {
                        this.AddWayNode(ends, 155);
                        this.Expect(ends, 171);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 172)) {
                        this.AddWayNode(ends, 156);
                        this.Expect(ends, 172);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 173)) {
                        this.AddWayNode(ends, 157);
                        this.Expect(ends, 173);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 174)) {
                        this.AddWayNode(ends, 158);
                        this.Expect(ends, 174);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 175)) {
                        this.AddWayNode(ends, 159);
                        this.Expect(ends, 175);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 176)) {
                        this.AddWayNode(ends, 160);
                        this.Expect(ends, 176);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 177)) {
                        this.AddWayNode(ends, 161);
                        this.Expect(ends, 177);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 178)) {
                        this.AddWayNode(ends, 162);
                        this.Expect(ends, 178);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Each block reads only ends1 and writes only to ends and temp_ends, so no
                    // block passes data to the next. Their only link is the order in which their
                    // results are appended to temp_ends.
                    if (this.CheckLAToken(ends, 179)) {
                        this.AddWayNode(ends, 163);
                        this.Expect(ends, 179);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 180)) {
                        this.AddWayNode(ends, 164);
                        this.Expect(ends, 180);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 181)) {
                        this.AddWayNode(ends, 165);
                        this.Expect(ends, 181);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 182)) {
                        this.AddWayNode(ends, 166);
                        this.Expect(ends, 182);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 183)) {
                        this.AddWayNode(ends, 167);
                        this.Expect(ends, 183);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 184)) {
                        this.AddWayNode(ends, 168);
                        this.Expect(ends, 184);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 185)) {
                        this.AddWayNode(ends, 169);
                        this.Expect(ends, 185);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 186)) {
                        this.AddWayNode(ends, 170);
                        this.Expect(ends, 186);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 187)) {
                        this.AddWayNode(ends, 171);
                        this.Expect(ends, 187);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 188)) {
                        this.AddWayNode(ends, 172);
                        this.Expect(ends, 188);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 189)) {
                        this.AddWayNode(ends, 173);
                        this.Expect(ends, 189);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 190)) {
                        this.AddWayNode(ends, 174);
                        this.Expect(ends, 190);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 191, node 175, is the last identifier-set token in the difference-16
                    // run, so a look-ahead of 191 again yields two readings.
                    if (this.CheckLAToken(ends, 191)) {
                        this.AddWayNode(ends, 175);
                        this.Expect(ends, 191);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 192)) {
                        this.AddWayNode(ends, 176);
                        this.Expect(ends, 192);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 193)) {
                        this.AddWayNode(ends, 177);
                        this.Expect(ends, 193);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 194)) {
                        this.AddWayNode(ends, 178);
                        this.Expect(ends, 194);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Node 179 with token 195 ends the difference-16 run.
                    if (this.CheckLAToken(ends, 195)) {
                        this.AddWayNode(ends, 179);
                        this.Expect(ends, 195);
                        temp_ends.AddFrom(ends);
                    }
                    // No branch names token 196, so from the next branch on the difference is 17.
                    ends.CopyFrom(ends1);
                    // Node 180 expects token 197, and a token t from 197 to 201 is node t − 17.
                    if (this.CheckLAToken(ends, 197)) {
                        this.AddWayNode(ends, 180);
                        this.Expect(ends, 197);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 198)) {
                        this.AddWayNode(ends, 181);
                        this.Expect(ends, 198);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 199)) {
                        this.AddWayNode(ends, 182);
                        this.Expect(ends, 199);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 200)) {
                        this.AddWayNode(ends, 183);
                        this.Expect(ends, 200);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Node 184 with token 201 ends the difference-17 run, which holds only five
                    // branches.
                    if (this.CheckLAToken(ends, 201)) {
                        this.AddWayNode(ends, 184);
                        this.Expect(ends, 201);
                        temp_ends.AddFrom(ends);
                    }
                    // Tokens 202 and 203 are not named by any branch, which moves the difference
                    // to 19 for the next two branches.
                    ends.CopyFrom(ends1);
                    // Node 185 expects token 204 and node 186 expects token 205, both at a
                    // difference of 19.
                    if (this.CheckLAToken(ends, 204)) {
                        this.AddWayNode(ends, 185);
                        this.Expect(ends, 204);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 205)) {
                        this.AddWayNode(ends, 186);
                        this.Expect(ends, 205);
                        temp_ends.AddFrom(ends);
                    }
                    // No branch names token 206. The difference then settles at 20 for the longest
                    // run, tokens 207 to 301.
                    ends.CopyFrom(ends1);
                    // Node 187 expects token 207. Within this run token t is node t − 20; for
                    // example, token 216 is node 196.
                    if (this.CheckLAToken(ends, 207)) {
                        this.AddWayNode(ends, 187);
                        this.Expect(ends, 207);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 208)) {
                        this.AddWayNode(ends, 188);
                        this.Expect(ends, 208);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 209)) {
                        this.AddWayNode(ends, 189);
                        this.Expect(ends, 209);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 210)) {
                        this.AddWayNode(ends, 190);
                        this.Expect(ends, 210);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 211)) {
                        this.AddWayNode(ends, 191);
                        this.Expect(ends, 211);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 212)) {
                        this.AddWayNode(ends, 192);
                        this.Expect(ends, 212);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 213)) {
                        this.AddWayNode(ends, 193);
                        this.Expect(ends, 213);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 214)) {
                        this.AddWayNode(ends, 194);
                        this.Expect(ends, 214);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 215)) {
                        this.AddWayNode(ends, 195);
                        this.Expect(ends, 215);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 216)) {
                        this.AddWayNode(ends, 196);
                        this.Expect(ends, 216);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 217)) {
                        this.AddWayNode(ends, 197);
                        this.Expect(ends, 217);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 218)) {
                        this.AddWayNode(ends, 198);
                        this.Expect(ends, 218);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 219)) {
                        this.AddWayNode(ends, 199);
                        this.Expect(ends, 219);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 220)) {
                        this.AddWayNode(ends, 200);
                        this.Expect(ends, 220);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 221)) {
                        this.AddWayNode(ends, 201);
                        this.Expect(ends, 221);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 222)) {
                        this.AddWayNode(ends, 202);
                        this.Expect(ends, 222);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 223)) {
                        this.AddWayNode(ends, 203);
                        this.Expect(ends, 223);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 224)) {
                        this.AddWayNode(ends, 204);
                        this.Expect(ends, 224);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 225)) {
                        this.AddWayNode(ends, 205);
                        this.Expect(ends, 225);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 226)) {
                        this.AddWayNode(ends, 206);
                        this.Expect(ends, 226);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 227)) {
                        this.AddWayNode(ends, 207);
                        this.Expect(ends, 227);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 228)) {
                        this.AddWayNode(ends, 208);
                        this.Expect(ends, 228);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 229)) {
                        this.AddWayNode(ends, 209);
                        this.Expect(ends, 229);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 230)) {
                        this.AddWayNode(ends, 210);
                        this.Expect(ends, 230);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 231)) {
                        this.AddWayNode(ends, 211);
                        this.Expect(ends, 231);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 232)) {
                        this.AddWayNode(ends, 212);
                        this.Expect(ends, 232);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Token 233 is the last identifier-set token with a keyword branch, node 213
                    // (233 − 20). It is not the same as node 233, which expects token 253 further
                    // down.
                    if (this.CheckLAToken(ends, 233)) {
                        this.AddWayNode(ends, 213);
                        this.Expect(ends, 233);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 234)) {
                        this.AddWayNode(ends, 214);
                        this.Expect(ends, 234);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 235)) {
                        this.AddWayNode(ends, 215);
                        this.Expect(ends, 235);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 236)) {
                        this.AddWayNode(ends, 216);
                        this.Expect(ends, 236);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 237)) {
                        this.AddWayNode(ends, 217);
                        this.Expect(ends, 237);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 238)) {
                        this.AddWayNode(ends, 218);
                        this.Expect(ends, 238);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 239)) {
                        this.AddWayNode(ends, 219);
                        this.Expect(ends, 239);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 240)) {
                        this.AddWayNode(ends, 220);
                        this.Expect(ends, 240);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 241)) {
                        this.AddWayNode(ends, 221);
                        this.Expect(ends, 241);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 242)) {
                        this.AddWayNode(ends, 222);
                        this.Expect(ends, 242);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 243)) {
                        this.AddWayNode(ends, 223);
                        this.Expect(ends, 243);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 244)) {
                        this.AddWayNode(ends, 224);
                        this.Expect(ends, 244);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 245)) {
                        this.AddWayNode(ends, 225);
                        this.Expect(ends, 245);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 246)) {
                        this.AddWayNode(ends, 226);
                        this.Expect(ends, 246);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 247)) {
                        this.AddWayNode(ends, 227);
                        this.Expect(ends, 247);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 248)) {
                        this.AddWayNode(ends, 228);
                        this.Expect(ends, 248);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 249)) {
                        this.AddWayNode(ends, 229);
                        this.Expect(ends, 249);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 250)) {
                        this.AddWayNode(ends, 230);
                        this.Expect(ends, 250);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 251)) {
                        this.AddWayNode(ends, 231);
                        this.Expect(ends, 251);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 252)) {
                        this.AddWayNode(ends, 232);
                        this.Expect(ends, 252);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 253)) {
                        // Node 233 expects token 253, not 233. The matching-looking number comes
                        // from the difference of 20; the keyword token 233 is handled by node 213.
                        this.AddWayNode(ends, 233);
                        this.Expect(ends, 253);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 254)) {
                        this.AddWayNode(ends, 234);
                        this.Expect(ends, 254);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 255)) {
                        this.AddWayNode(ends, 235);
                        this.Expect(ends, 255);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 256)) {
                        this.AddWayNode(ends, 236);
                        this.Expect(ends, 256);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 257)) {
                        this.AddWayNode(ends, 237);
                        this.Expect(ends, 257);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 258)) {
                        this.AddWayNode(ends, 238);
                        this.Expect(ends, 258);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 259)) {
                        this.AddWayNode(ends, 239);
                        this.Expect(ends, 259);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 260)) {
                        this.AddWayNode(ends, 240);
                        this.Expect(ends, 260);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 261)) {
                        this.AddWayNode(ends, 241);
                        this.Expect(ends, 261);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 262)) {
                        this.AddWayNode(ends, 242);
                        this.Expect(ends, 262);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 263)) {
                        this.AddWayNode(ends, 243);
                        this.Expect(ends, 263);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 264)) {
                        this.AddWayNode(ends, 244);
                        this.Expect(ends, 264);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 265)) {
                        this.AddWayNode(ends, 245);
                        this.Expect(ends, 265);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 266)) {
                        this.AddWayNode(ends, 246);
                        this.Expect(ends, 266);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 267)) {
                        this.AddWayNode(ends, 247);
                        this.Expect(ends, 267);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 268)) {
                        this.AddWayNode(ends, 248);
                        this.Expect(ends, 268);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 269)) {
                        this.AddWayNode(ends, 249);
                        this.Expect(ends, 269);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 270)) {
                        this.AddWayNode(ends, 250);
                        this.Expect(ends, 270);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 271)) {
                        this.AddWayNode(ends, 251);
                        this.Expect(ends, 271);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 272)) {
                        this.AddWayNode(ends, 252);
                        this.Expect(ends, 272);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 273)) {
                        this.AddWayNode(ends, 253);
                        this.Expect(ends, 273);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 274)) {
                        this.AddWayNode(ends, 254);
                        this.Expect(ends, 274);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Lookup in the difference-20 run: token 275 minus 20 gives node 255, the
                    // value passed to AddWayNode here.
                    if (this.CheckLAToken(ends, 275)) {
                        this.AddWayNode(ends, 255);
                        this.Expect(ends, 275);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 276)) {
                        this.AddWayNode(ends, 256);
                        this.Expect(ends, 276);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 277)) {
                        this.AddWayNode(ends, 257);
                        this.Expect(ends, 277);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 278)) {
                        this.AddWayNode(ends, 258);
                        this.Expect(ends, 278);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 279)) {
                        this.AddWayNode(ends, 259);
                        this.Expect(ends, 279);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 280)) {
                        this.AddWayNode(ends, 260);
                        this.Expect(ends, 280);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 281)) {
                        this.AddWayNode(ends, 261);
                        this.Expect(ends, 281);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 282)) {
                        this.AddWayNode(ends, 262);
                        this.Expect(ends, 282);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 283)) {
                        this.AddWayNode(ends, 263);
                        this.Expect(ends, 283);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 284)) {
                        this.AddWayNode(ends, 264);
                        this.Expect(ends, 284);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 285)) {
                        this.AddWayNode(ends, 265);
                        this.Expect(ends, 285);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 286)) {
                        this.AddWayNode(ends, 266);
                        this.Expect(ends, 286);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 287)) {
                        this.AddWayNode(ends, 267);
                        this.Expect(ends, 287);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 288)) {
                        this.AddWayNode(ends, 268);
                        this.Expect(ends, 288);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 289)) {
                        this.AddWayNode(ends, 269);
                        this.Expect(ends, 289);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 290)) {
                        this.AddWayNode(ends, 270);
                        this.Expect(ends, 290);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 291)) {
                        this.AddWayNode(ends, 271);
                        this.Expect(ends, 291);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 292)) {
                        this.AddWayNode(ends, 272);
                        this.Expect(ends, 292);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 293)) {
                        this.AddWayNode(ends, 273);
                        this.Expect(ends, 293);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 294)) {
                        this.AddWayNode(ends, 274);
                        this.Expect(ends, 294);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 295)) {
                        this.AddWayNode(ends, 275);
                        this.Expect(ends, 295);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 296)) {
                        this.AddWayNode(ends, 276);
                        this.Expect(ends, 296);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 297)) {
                        this.AddWayNode(ends, 277);
                        this.Expect(ends, 297);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 298)) {
                        this.AddWayNode(ends, 278);
                        this.Expect(ends, 298);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 299)) {
                        this.AddWayNode(ends, 279);
                        this.Expect(ends, 299);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    if (this.CheckLAToken(ends, 300)) {
                        this.AddWayNode(ends, 280);
                        this.Expect(ends, 300);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // Node 281 with token 301 ends the difference-20 run.
                    if (this.CheckLAToken(ends, 301)) {
                        this.AddWayNode(ends, 281);
                        this.Expect(ends, 301);
                        temp_ends.AddFrom(ends);
                    }
                    // No branch names token 302, so the final two branches use a difference of 21.
                    ends.CopyFrom(ends1);
                    // Node 282 expects token 303.
                    if (this.CheckLAToken(ends, 303)) {
                        this.AddWayNode(ends, 282);
                        this.Expect(ends, 303);
                        temp_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends1);
                    // The last branch, node 283, expects token 304. That is both the highest token
                    // number this alternative names and the highest branch number it records.
                    if (this.CheckLAToken(ends, 304)) {
                        this.AddWayNode(ends, 283);
                        this.Expect(ends, 304);
                        // The final append. After it, temp_ends holds the merged outcome of the
                        // identifier branch and of every keyword branch that passed its check.
                        temp_ends.AddFrom(ends);
                    }
                    // Hands the merged result to ends, the list the caller owns. What the last
                    // branch left in ends is already in temp_ends, so nothing is lost by
                    // overwriting it. If no check passed, no branch appended anything, and ends
                    // receives only what temp_ends held when it was borrowed.
                    ends.MoveFrom(temp_ends);
                }
                finally {
                    // Returns temp_ends to the cache once its contents have moved into ends. When
                    // a branch throws, it goes back holding whatever the earlier branches had
                    // appended.
                    Helpers.WayPointListCache.Put(temp_ends);
                }
            }
            finally {
                // Returns the snapshot last. After this Put neither pooled list may be used by
                // this method, and ends is the only list the caller keeps.
                Helpers.WayPointListCache.Put(ends1);
            }
        }
    }
}
