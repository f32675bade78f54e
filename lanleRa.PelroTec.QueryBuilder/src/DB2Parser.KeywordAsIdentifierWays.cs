/*
 * Alt62 tries a long run of single-token alternatives against the parse positions held in ends and
 * merges what every passing branch produces. The entry positions are parked in a cached list,
 * branchRet, and ends is refilled from it before each test, so every branch starts from the same
 * positions. A passing branch records its way node index, calls Expect with the same code and adds
 * the resulting ends to a second cached list, tail. After all 486 branches have run, ends takes
 * tail's contents, and both lists go back to the cache in finally blocks.
 */
namespace lanleRa.PelroTec.QueryBuilder {
using lanleRa.PelroTec.QueryBuilder.Helpers;
internal partial class DB2Parser : BaseParser {
    /// <summary>
    /// The branches are not exclusive. There is no else, so every one of the 486 tests runs on each
    /// call that gets past the empty check, and every branch that passes adds to the result. Way
    /// node indices run from 0 to 485 in branch order. Token codes rise from 10 to 507 with a few
    /// gaps, and after that 496 and 438 are tested a second time. The caller gets the result back
    /// through ends itself, which on return holds what tail gathered.
    /// </summary>
    protected void Alt62(WayPointList ends) {
        // An empty ends returns at once, before any list is taken from the cache, so there is
        // nothing to hand back, ends stays empty and none of the tests run.
        if (ends.Count == 0) {
            return ;
        }
        
        // After the move below, branchRet is the source every branch is reset from. It is only
        // read from then on, which is what lets all 486 branches start from identical positions.
        WayPointList branchRet = Helpers.WayPointListCache.Get();
        
        // The outer finally puts branchRet back in the cache even when a later call throws, so a
        // failing test or Expect cannot leave this list checked out.
        try {
            // MoveFrom hands the entry positions to branchRet, and ends is then free to be
            // overwritten by each branch's reset.
            branchRet.MoveFrom(ends);
            // tail collects what each passing branch leaves in ends. It is taken inside the outer
            // try, so if anything from here on throws, branchRet is still returned.
            WayPointList tail = Helpers.WayPointListCache.Get();
            
            // The inner finally returns tail. It runs before the outer one, so the two lists go
            // back to the cache in the reverse of the order they were taken.
            try {
                // The first branch needs the reset as well, because ends has just been handed off
                // to branchRet and the test below reads ends.
                ends.CopyFrom(branchRet);
                // Token code 10 maps to way node 0. Through code 105 the node index is the code
                // minus 10, so code 57, for example, pairs with node 47.
                if (CheckLAToken(ends, new int[] { 10 })) {
                    // The index given to AddWayNode is the branch's place in the list, counting
                    // from 0, and not the token code. Indices run without gaps up to 485 even
                    // where token codes skip.
                    AddWayNode(ends, 0);
                    // Expect receives the same code the test just checked. Every branch keeps this
                    // pairing, and if the two codes in a branch ever differed, it would test for
                    // one token and hand Expect another.
                    Expect(ends, 10);
                    // AddFrom adds to tail instead of replacing it, so the results of several
                    // passing branches accumulate. The reset that comes next changes ends but not
                    // tail.
                    tail.AddFrom(ends);
                }

                // Without this reset, the second test would read ends as Expect(ends, 10) left it,
                // so whenever the first branch passed, code 11 would be checked at the wrong
                // place.
                ends.CopyFrom(branchRet);
                // Each test builds a fresh one-element array, so across the 486 branches every
                // call that reaches the tests makes 486 small allocations.
                if (CheckLAToken(ends, new int[] { 11 })) {
                    AddWayNode(ends, 1);
                    Expect(ends, 11);
                    tail.AddFrom(ends);
                }

                // Each reset copies branchRet into ends, so the work per call grows with both the
                // number of entry positions and the number of branches.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 12 })) {
                    AddWayNode(ends, 2);
                    Expect(ends, 12);
                    tail.AddFrom(ends);
                }

                // Whether codes 10 to 12 matched has no bearing here, because the reset gives this
                // test the same starting positions the first test saw.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 13 })) {
                    AddWayNode(ends, 3);
                    Expect(ends, 13);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 14 })) {
                    AddWayNode(ends, 4);
                    Expect(ends, 14);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // A pass on code 15 does not end the method. With no else, the tests for codes 16
                // onward still run, each one after its own reset.
                if (CheckLAToken(ends, new int[] { 15 })) {
                    AddWayNode(ends, 5);
                    Expect(ends, 15);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 16 })) {
                    // Node 6 is a hand-written literal, as every index is. Inserting a branch in
                    // the middle would mean renumbering each later branch by hand.
                    AddWayNode(ends, 6);
                    Expect(ends, 16);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 17 })) {
                    AddWayNode(ends, 7);
                    Expect(ends, 17);
                    // If an earlier branch also passed, tail now holds the results of both
                    // branches, added in the order the branches ran.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 18 })) {
                    // Code 18 pairs with node 8 because 18 minus 10 is 8. The same offset of 10
                    // applies to the first 96 branches, codes 10 to 105.
                    AddWayNode(ends, 8);
                    Expect(ends, 18);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 19 })) {
                    // On every branch AddWayNode comes before Expect, so node 9 is passed in
                    // before Expect(ends, 19) runs on this copy of ends.
                    AddWayNode(ends, 9);
                    Expect(ends, 19);
                    tail.AddFrom(ends);
                }

                // Code 20 lands on node 10, since 20 minus 10 is 10.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 20 })) {
                    AddWayNode(ends, 10);
                    Expect(ends, 20);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 21 })) {
                    AddWayNode(ends, 11);
                    // Expect gets 21, the code that was just tested. If a branch's two codes ever
                    // differed, it would test for one token and expect another.
                    Expect(ends, 21);
                    tail.AddFrom(ends);
                }

                // This reset also throws away whatever Expect(ends, 21) did to ends, so code 22 is
                // checked at the entry positions and not after code 21.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 22 })) {
                    AddWayNode(ends, 12);
                    Expect(ends, 22);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 23 is tested against the whole of the freshly reset ends, and the result
                // decides only whether node 13 and its Expect run.
                if (CheckLAToken(ends, new int[] { 23 })) {
                    AddWayNode(ends, 13);
                    Expect(ends, 23);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 24 })) {
                    AddWayNode(ends, 14);
                    Expect(ends, 24);
                    // tail keeps growing from branch to branch. If k branches pass, it has
                    // received k sets of ends by the time the last test runs.
                    tail.AddFrom(ends);
                }

                // Sixteen branches, nodes 0 to 15, have run their test once the test below has
                // run, and 470 remain after it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 25 })) {
                    AddWayNode(ends, 15);
                    Expect(ends, 25);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // The array holding 26 is built even when this test fails and nothing else in the
                // branch runs.
                if (CheckLAToken(ends, new int[] { 26 })) {
                    AddWayNode(ends, 16);
                    Expect(ends, 26);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 27 })) {
                    // Node 17 trails code 27 by the offset of 10 that holds from code 10 to code
                    // 105.
                    AddWayNode(ends, 17);
                    Expect(ends, 27);
                    tail.AddFrom(ends);
                }

                // As at every branch, ends starts over from branchRet. Branches 0 to 17 may
                // already have added to tail, but no test reads tail.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 28 })) {
                    AddWayNode(ends, 18);
                    Expect(ends, 28);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 29 })) {
                    AddWayNode(ends, 19);
                    Expect(ends, 29);
                    // Whatever Expect(ends, 29) left in ends is added to tail here. The reset that
                    // follows overwrites ends but leaves tail alone.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 30 minus 10 gives node 20. A code outside the tested list, such as 9,
                // reaches no branch and adds nothing to tail.
                if (CheckLAToken(ends, new int[] { 30 })) {
                    AddWayNode(ends, 20);
                    Expect(ends, 30);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 31 })) {
                    AddWayNode(ends, 21);
                    Expect(ends, 31);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 32 })) {
                    AddWayNode(ends, 22);
                    Expect(ends, 32);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 33 })) {
                    AddWayNode(ends, 23);
                    // Expect uses 33, the code the test checked. When editing, keep the two in
                    // step, since nothing else in the branch ties them together.
                    Expect(ends, 33);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 34 })) {
                    AddWayNode(ends, 24);
                    Expect(ends, 34);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // No branch returns early, so even after a pass on code 35 there are still 460
                // tests to run.
                if (CheckLAToken(ends, new int[] { 35 })) {
                    AddWayNode(ends, 25);
                    Expect(ends, 35);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 36 })) {
                    AddWayNode(ends, 26);
                    Expect(ends, 36);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 37 })) {
                    // Node 27 goes with code 37, again an offset of 10. The node index comes from
                    // this branch's place in the list and is not computed from the code.
                    AddWayNode(ends, 27);
                    Expect(ends, 37);
                    tail.AddFrom(ends);
                }

                // Each reset copies from branchRet, and since branchRet is only read after the
                // move at the top, every branch sees the same source.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 38 })) {
                    AddWayNode(ends, 28);
                    Expect(ends, 38);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 39 })) {
                    AddWayNode(ends, 29);
                    Expect(ends, 39);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 40 })) {
                    AddWayNode(ends, 30);
                    Expect(ends, 40);
                    // If code 40 passes, its ends joins tail after the results of any earlier
                    // passing branch, such as the one for code 10.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 41 goes with node 31. A new one-element array is passed to CheckLAToken
                // each time.
                if (CheckLAToken(ends, new int[] { 41 })) {
                    AddWayNode(ends, 31);
                    Expect(ends, 41);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 42 })) {
                    AddWayNode(ends, 32);
                    Expect(ends, 42);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 43 })) {
                    // Node 33 for code 43 keeps the offset of 10. The node indices so far have
                    // been 0 to 33 with no gaps.
                    AddWayNode(ends, 33);
                    Expect(ends, 43);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 44 })) {
                    AddWayNode(ends, 34);
                    Expect(ends, 44);
                    tail.AddFrom(ends);
                }

                // Without this reset, whenever the branch for code 44 passed, the test for code 45
                // would run on ends as that branch left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 45 })) {
                    AddWayNode(ends, 35);
                    Expect(ends, 45);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 46 })) {
                    AddWayNode(ends, 36);
                    Expect(ends, 46);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Tests run in ascending code order here, but since each branch starts from the
                // same positions, the order only affects the order in which results reach tail.
                if (CheckLAToken(ends, new int[] { 47 })) {
                    AddWayNode(ends, 37);
                    Expect(ends, 47);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 48 })) {
                    AddWayNode(ends, 38);
                    // The 48 passed to Expect matches the 48 tested above, and node 38 is 48 minus
                    // 10.
                    Expect(ends, 48);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 49 })) {
                    AddWayNode(ends, 39);
                    Expect(ends, 49);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 50 goes with node 40. Any node index n below 96 pairs with code n plus 10.
                if (CheckLAToken(ends, new int[] { 50 })) {
                    AddWayNode(ends, 40);
                    Expect(ends, 50);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 51 })) {
                    AddWayNode(ends, 41);
                    Expect(ends, 51);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 52 })) {
                    AddWayNode(ends, 42);
                    Expect(ends, 52);
                    // If code 52 passes, tail receives this branch's ends and the next line resets
                    // ends for code 53.
                    tail.AddFrom(ends);
                }

                // Forty-three branches, nodes 0 to 42, have run before this reset, and 443 remain
                // including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 53 })) {
                    AddWayNode(ends, 43);
                    Expect(ends, 53);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 54 })) {
                    AddWayNode(ends, 44);
                    Expect(ends, 54);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 55 })) {
                    // Node 45 is recorded for code 55 only when the test passed, so a code that
                    // never passes never contributes its node index.
                    AddWayNode(ends, 45);
                    Expect(ends, 55);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 56 })) {
                    AddWayNode(ends, 46);
                    Expect(ends, 56);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 57 minus 10 gives node 47, the worked case from the first branch.
                if (CheckLAToken(ends, new int[] { 57 })) {
                    AddWayNode(ends, 47);
                    Expect(ends, 57);
                    tail.AddFrom(ends);
                }

                // The reset runs even when no earlier branch passed, so that each test reads the
                // entry positions no matter what came before.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 58 })) {
                    AddWayNode(ends, 48);
                    Expect(ends, 58);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 59 })) {
                    AddWayNode(ends, 49);
                    Expect(ends, 59);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 60 })) {
                    AddWayNode(ends, 50);
                    // Expect(ends, 60) follows AddWayNode(ends, 50), the same order as every
                    // branch, and the node index is still the code minus 10.
                    Expect(ends, 60);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 61 })) {
                    AddWayNode(ends, 51);
                    Expect(ends, 61);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 62's array is allocated before the test, so a failing test costs the
                // allocation and the reset, but no AddWayNode or Expect.
                if (CheckLAToken(ends, new int[] { 62 })) {
                    AddWayNode(ends, 52);
                    Expect(ends, 62);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 63 })) {
                    AddWayNode(ends, 53);
                    Expect(ends, 63);
                    // After this AddFrom, tail holds the results of every passing branch from node
                    // 0 to node 53.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 64 })) {
                    AddWayNode(ends, 54);
                    Expect(ends, 64);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 65 })) {
                    // Node 55 goes with code 65. Together with the 55 branches before it, that
                    // makes 56 branches so far.
                    AddWayNode(ends, 55);
                    Expect(ends, 65);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 66 })) {
                    AddWayNode(ends, 56);
                    Expect(ends, 66);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 67 is tested on ends exactly as reset, however many of the 57 earlier
                // branches passed.
                if (CheckLAToken(ends, new int[] { 67 })) {
                    AddWayNode(ends, 57);
                    Expect(ends, 67);
                    tail.AddFrom(ends);
                }

                // Skipping this reset would make the test for code 68 depend on whether the branch
                // for code 67 passed.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 68 })) {
                    AddWayNode(ends, 58);
                    Expect(ends, 68);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 69 })) {
                    AddWayNode(ends, 59);
                    Expect(ends, 69);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 70 minus 10 gives node 60, so the offset holds 60 branches into the list.
                if (CheckLAToken(ends, new int[] { 70 })) {
                    AddWayNode(ends, 60);
                    Expect(ends, 70);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 71 })) {
                    AddWayNode(ends, 61);
                    Expect(ends, 71);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 72 })) {
                    AddWayNode(ends, 62);
                    Expect(ends, 72);
                    // The AddFrom for code 72 adds to what tail already holds and does not clear
                    // it, so results from nodes 0 to 62 remain.
                    tail.AddFrom(ends);
                }

                // Branches are independent of one another, so a branch can be removed without
                // touching the others, apart from renumbering later node indices if the sequence
                // is to stay without gaps.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 73 })) {
                    AddWayNode(ends, 63);
                    Expect(ends, 73);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 74 })) {
                    AddWayNode(ends, 64);
                    Expect(ends, 74);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 75 })) {
                    AddWayNode(ends, 65);
                    // The code 75 passed to Expect and the node 65 passed to AddWayNode differ by
                    // 10, as they do for every branch up to node 95.
                    Expect(ends, 75);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 76 })) {
                    AddWayNode(ends, 66);
                    Expect(ends, 76);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 77 goes with node 67. Its test cannot see whether the branches for codes 10
                // to 76 passed.
                if (CheckLAToken(ends, new int[] { 77 })) {
                    AddWayNode(ends, 67);
                    Expect(ends, 77);
                    tail.AddFrom(ends);
                }

                // This is the 69th reset; each one copies the same branchRet, which nothing after
                // the move at the top alters.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 78 })) {
                    AddWayNode(ends, 68);
                    Expect(ends, 78);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 79 })) {
                    AddWayNode(ends, 69);
                    Expect(ends, 79);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 80 })) {
                    // Node 70 is recorded before Expect(ends, 80), so a branch's node index is in
                    // place before its Expect call.
                    AddWayNode(ends, 70);
                    Expect(ends, 80);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 81 })) {
                    AddWayNode(ends, 71);
                    Expect(ends, 81);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 82 minus 10 gives node 72.
                if (CheckLAToken(ends, new int[] { 82 })) {
                    AddWayNode(ends, 72);
                    Expect(ends, 82);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 83 })) {
                    AddWayNode(ends, 73);
                    Expect(ends, 83);
                    // If codes 10 and 83 both pass, tail holds the ends left by node 0's branch
                    // followed by those left by node 73's branch.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 84 })) {
                    AddWayNode(ends, 74);
                    Expect(ends, 84);
                    tail.AddFrom(ends);
                }

                // Seventy-six branches have been entered by this reset, and 410 remain after node
                // 75 completes.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 85 })) {
                    AddWayNode(ends, 75);
                    Expect(ends, 85);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 86 })) {
                    AddWayNode(ends, 76);
                    Expect(ends, 86);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 87 is tested against the reset ends, just like every earlier code, and a
                // pass still leaves the later tests to run.
                if (CheckLAToken(ends, new int[] { 87 })) {
                    AddWayNode(ends, 77);
                    Expect(ends, 87);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 88 })) {
                    AddWayNode(ends, 78);
                    // Expect receives 88, matching the test above, and node 78 is 88 minus 10.
                    Expect(ends, 88);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 89 })) {
                    AddWayNode(ends, 79);
                    Expect(ends, 89);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 90 })) {
                    // Node 80 for code 90, so the offset of 10 is still in force.
                    AddWayNode(ends, 80);
                    Expect(ends, 90);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 91 })) {
                    AddWayNode(ends, 81);
                    Expect(ends, 91);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 92 goes with node 82, and this test allocates its own array just as the 82
                // before it did.
                if (CheckLAToken(ends, new int[] { 92 })) {
                    AddWayNode(ends, 82);
                    Expect(ends, 92);
                    tail.AddFrom(ends);
                }

                // Resetting ends here means the outcome of the branch for code 92 cannot affect
                // the test for code 93.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 93 })) {
                    AddWayNode(ends, 83);
                    Expect(ends, 93);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 94 })) {
                    AddWayNode(ends, 84);
                    Expect(ends, 94);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 95 })) {
                    AddWayNode(ends, 85);
                    Expect(ends, 95);
                    // If code 95 passes, tail gets one more set of ends, and with at most 86
                    // branches passed so far, it holds at most 86 added sets.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 96 })) {
                    AddWayNode(ends, 86);
                    Expect(ends, 96);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 97 minus 10 gives node 87.
                if (CheckLAToken(ends, new int[] { 97 })) {
                    AddWayNode(ends, 87);
                    Expect(ends, 97);
                    tail.AddFrom(ends);
                }

                // The reset before code 98 runs whether or not code 97 matched, keeping each
                // branch's start identical.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 98 })) {
                    AddWayNode(ends, 88);
                    Expect(ends, 98);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 99 })) {
                    AddWayNode(ends, 89);
                    Expect(ends, 99);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 100 goes with node 90, and the offset of 10 still holds, five branches
                // before it changes.
                if (CheckLAToken(ends, new int[] { 100 })) {
                    AddWayNode(ends, 90);
                    Expect(ends, 100);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 101 })) {
                    AddWayNode(ends, 91);
                    Expect(ends, 101);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 102 })) {
                    // Node 92 goes with code 102, and it is a literal here, so inserting a branch
                    // above would shift it by hand.
                    AddWayNode(ends, 92);
                    Expect(ends, 102);
                    tail.AddFrom(ends);
                }

                // This reset serves the test for code 103, three branches before the run with
                // offset 10 ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 103 })) {
                    AddWayNode(ends, 93);
                    Expect(ends, 103);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 104 })) {
                    AddWayNode(ends, 94);
                    Expect(ends, 104);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 105, node 95, is the last of the run with offset 10, and the next code
                // tested is 108, not 106.
                if (CheckLAToken(ends, new int[] { 105 })) {
                    AddWayNode(ends, 95);
                    Expect(ends, 105);
                    tail.AddFrom(ends);
                }

                // Codes 106 and 107 are not tested, so code 108 takes node 96. From here through
                // code 183, the node index is the code minus 12.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 108 })) {
                    AddWayNode(ends, 96);
                    Expect(ends, 108);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 109 })) {
                    // Node 97 pairs with code 109, which is 109 minus 12. Codes and indices now
                    // differ by 12 instead of 10.
                    AddWayNode(ends, 97);
                    Expect(ends, 109);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 110 })) {
                    AddWayNode(ends, 98);
                    Expect(ends, 110);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 111 minus 12 gives node 99.
                if (CheckLAToken(ends, new int[] { 111 })) {
                    AddWayNode(ends, 99);
                    Expect(ends, 111);
                    tail.AddFrom(ends);
                }

                // One hundred branches, nodes 0 to 99, come before this reset, and 386 remain
                // counting this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 112 })) {
                    AddWayNode(ends, 100);
                    Expect(ends, 112);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 113 })) {
                    AddWayNode(ends, 101);
                    Expect(ends, 113);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 114 })) {
                    AddWayNode(ends, 102);
                    Expect(ends, 114);
                    // tail gains this branch's ends only if code 114 passed, and untested codes
                    // such as 106 and 107 never add anything.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 115 goes with node 103 under the offset of 12.
                if (CheckLAToken(ends, new int[] { 115 })) {
                    AddWayNode(ends, 103);
                    Expect(ends, 115);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 116 })) {
                    AddWayNode(ends, 104);
                    Expect(ends, 116);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 117 })) {
                    AddWayNode(ends, 105);
                    // Expect receives 117, matching the test, and node 105 is 117 minus 12.
                    Expect(ends, 117);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 118 })) {
                    AddWayNode(ends, 106);
                    Expect(ends, 118);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 119 minus 12 gives node 107. The test does not consult tail or any earlier
                // result.
                if (CheckLAToken(ends, new int[] { 119 })) {
                    AddWayNode(ends, 107);
                    Expect(ends, 119);
                    tail.AddFrom(ends);
                }

                // The reset before code 120 discards whatever the branch for code 119 did to ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 120 })) {
                    AddWayNode(ends, 108);
                    Expect(ends, 120);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 121 })) {
                    AddWayNode(ends, 109);
                    Expect(ends, 121);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 122 })) {
                    // Node 110 goes with code 122, and node indices have not skipped any number
                    // even though the codes skipped 106 and 107.
                    AddWayNode(ends, 110);
                    Expect(ends, 122);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 123 })) {
                    AddWayNode(ends, 111);
                    Expect(ends, 123);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 124 minus 12 gives node 112.
                if (CheckLAToken(ends, new int[] { 124 })) {
                    AddWayNode(ends, 112);
                    Expect(ends, 124);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 125 })) {
                    AddWayNode(ends, 113);
                    Expect(ends, 125);
                    // If code 125 passes, its ends is appended to tail, and ends is then
                    // overwritten by the next reset.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 126 })) {
                    AddWayNode(ends, 114);
                    Expect(ends, 126);
                    tail.AddFrom(ends);
                }

                // Every branch from node 96 up to here was reset from the same branchRet, and so
                // is this one for code 127.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 127 })) {
                    AddWayNode(ends, 115);
                    Expect(ends, 127);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 128 })) {
                    AddWayNode(ends, 116);
                    Expect(ends, 128);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 129 goes with node 117. With no else, a pass here still lets the remaining
                // 368 tests run.
                if (CheckLAToken(ends, new int[] { 129 })) {
                    AddWayNode(ends, 117);
                    Expect(ends, 129);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 130 })) {
                    AddWayNode(ends, 118);
                    // The 130 passed to Expect matches the test, and 130 minus 12 gives node 118.
                    Expect(ends, 130);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 131 })) {
                    AddWayNode(ends, 119);
                    Expect(ends, 131);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 132 })) {
                    // Node 120 goes with code 132 under the offset of 12, which holds until code
                    // 183.
                    AddWayNode(ends, 120);
                    Expect(ends, 132);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 133 })) {
                    AddWayNode(ends, 121);
                    Expect(ends, 133);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 134 minus 12 gives node 122.
                if (CheckLAToken(ends, new int[] { 134 })) {
                    AddWayNode(ends, 122);
                    Expect(ends, 134);
                    tail.AddFrom(ends);
                }

                // The reset for code 135 comes first, as in every branch, so the test below reads
                // the entry positions.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 135 })) {
                    AddWayNode(ends, 123);
                    Expect(ends, 135);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 136 })) {
                    AddWayNode(ends, 124);
                    Expect(ends, 136);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 137 })) {
                    AddWayNode(ends, 125);
                    Expect(ends, 137);
                    // After this AddFrom, tail holds the results of each passing branch from nodes
                    // 0 to 125.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 138 })) {
                    AddWayNode(ends, 126);
                    Expect(ends, 138);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 139 goes with node 127, with its own freshly allocated array like every
                // test.
                if (CheckLAToken(ends, new int[] { 139 })) {
                    AddWayNode(ends, 127);
                    Expect(ends, 139);
                    tail.AddFrom(ends);
                }

                // One hundred twenty-eight branches, nodes 0 to 127, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 140 })) {
                    AddWayNode(ends, 128);
                    Expect(ends, 140);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 141 })) {
                    AddWayNode(ends, 129);
                    Expect(ends, 141);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 142 minus 12 gives node 130.
                if (CheckLAToken(ends, new int[] { 142 })) {
                    AddWayNode(ends, 130);
                    Expect(ends, 142);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 143 })) {
                    AddWayNode(ends, 131);
                    Expect(ends, 143);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 144 })) {
                    // Node 132 goes with code 144. If the test above failed, this call and Expect
                    // are skipped and tail is left as it was.
                    AddWayNode(ends, 132);
                    Expect(ends, 144);
                    tail.AddFrom(ends);
                }

                // Without the reset, the test for code 145 would read ends as the branch for code
                // 144 left it whenever that branch passed.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 145 })) {
                    AddWayNode(ends, 133);
                    Expect(ends, 145);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 146 })) {
                    AddWayNode(ends, 134);
                    Expect(ends, 146);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 147 })) {
                    AddWayNode(ends, 135);
                    // Expect(ends, 147) matches the test for 147, and node 135 is 147 minus 12.
                    Expect(ends, 147);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 148 })) {
                    AddWayNode(ends, 136);
                    Expect(ends, 148);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 149 goes with node 137.
                if (CheckLAToken(ends, new int[] { 149 })) {
                    AddWayNode(ends, 137);
                    Expect(ends, 149);
                    tail.AddFrom(ends);
                }

                // The reset before code 150 restores the entry positions no matter how many
                // branches have passed so far.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 150 })) {
                    AddWayNode(ends, 138);
                    Expect(ends, 150);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 151 })) {
                    AddWayNode(ends, 139);
                    Expect(ends, 151);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 152 })) {
                    AddWayNode(ends, 140);
                    Expect(ends, 152);
                    // A pass on code 152 adds to tail, and nothing removes what earlier branches
                    // put there.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 153 })) {
                    AddWayNode(ends, 141);
                    Expect(ends, 153);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 154 minus 12 gives node 142.
                if (CheckLAToken(ends, new int[] { 154 })) {
                    AddWayNode(ends, 142);
                    Expect(ends, 154);
                    tail.AddFrom(ends);
                }

                // This branch, for code 155, starts from the same copy of branchRet as all 143
                // before it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 155 })) {
                    AddWayNode(ends, 143);
                    Expect(ends, 155);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 156 })) {
                    AddWayNode(ends, 144);
                    Expect(ends, 156);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 157 })) {
                    // Node 145 goes with code 157 under the offset of 12.
                    AddWayNode(ends, 145);
                    Expect(ends, 157);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 158 })) {
                    AddWayNode(ends, 146);
                    Expect(ends, 158);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 159 goes with node 147, and its test runs whatever the 147 earlier tests
                // returned.
                if (CheckLAToken(ends, new int[] { 159 })) {
                    AddWayNode(ends, 147);
                    Expect(ends, 159);
                    tail.AddFrom(ends);
                }

                // The reset for code 160 keeps this branch independent of the one before it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 160 })) {
                    AddWayNode(ends, 148);
                    Expect(ends, 160);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 161 })) {
                    AddWayNode(ends, 149);
                    Expect(ends, 161);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 162 })) {
                    AddWayNode(ends, 150);
                    // Expect receives 162 and AddWayNode got 150, which differ by 12, as they do
                    // for nodes 96 to 171.
                    Expect(ends, 162);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 163 })) {
                    AddWayNode(ends, 151);
                    Expect(ends, 163);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 164 minus 12 gives node 152.
                if (CheckLAToken(ends, new int[] { 164 })) {
                    AddWayNode(ends, 152);
                    Expect(ends, 164);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 165 })) {
                    AddWayNode(ends, 153);
                    Expect(ends, 165);
                    // If code 165 passes, its result joins tail after those of any passing
                    // branches with lower node indices.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 166 })) {
                    AddWayNode(ends, 154);
                    Expect(ends, 166);
                    tail.AddFrom(ends);
                }

                // One hundred fifty-five branches, nodes 0 to 154, come before this reset, and 331
                // remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 167 })) {
                    AddWayNode(ends, 155);
                    Expect(ends, 167);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 168 })) {
                    AddWayNode(ends, 156);
                    Expect(ends, 168);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 169 goes with node 157.
                if (CheckLAToken(ends, new int[] { 169 })) {
                    AddWayNode(ends, 157);
                    Expect(ends, 169);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 170 })) {
                    // Node 158 goes with code 170, so twelve branches remain in the run with
                    // offset 12.
                    AddWayNode(ends, 158);
                    Expect(ends, 170);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 171 })) {
                    AddWayNode(ends, 159);
                    Expect(ends, 171);
                    tail.AddFrom(ends);
                }

                // The reset before code 172 runs even when no branch has passed so far, which is
                // the common path when the entry positions match none of the codes.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 172 })) {
                    AddWayNode(ends, 160);
                    Expect(ends, 172);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 173 })) {
                    AddWayNode(ends, 161);
                    Expect(ends, 173);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 174 minus 12 gives node 162.
                if (CheckLAToken(ends, new int[] { 174 })) {
                    AddWayNode(ends, 162);
                    Expect(ends, 174);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 175 })) {
                    AddWayNode(ends, 163);
                    // Expect receives 175, matching the test, and node 163 is 175 minus 12.
                    Expect(ends, 175);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 176 })) {
                    AddWayNode(ends, 164);
                    Expect(ends, 176);
                    tail.AddFrom(ends);
                }

                // This reset prepares the test for code 177, six branches before the offset
                // changes again.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 177 })) {
                    AddWayNode(ends, 165);
                    Expect(ends, 177);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 178 })) {
                    AddWayNode(ends, 166);
                    Expect(ends, 178);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 179 goes with node 167.
                if (CheckLAToken(ends, new int[] { 179 })) {
                    AddWayNode(ends, 167);
                    Expect(ends, 179);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 180 })) {
                    AddWayNode(ends, 168);
                    Expect(ends, 180);
                    // tail gains this branch's ends when code 180 passed, and ends is then
                    // overwritten for code 181.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 181 })) {
                    AddWayNode(ends, 169);
                    Expect(ends, 181);
                    tail.AddFrom(ends);
                }

                // The branch for code 182 starts from branchRet like every other one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 182 })) {
                    AddWayNode(ends, 170);
                    Expect(ends, 182);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 183, node 171, is the last of the run with offset 12, and codes 184 and 185
                // are never tested.
                if (CheckLAToken(ends, new int[] { 183 })) {
                    AddWayNode(ends, 171);
                    Expect(ends, 183);
                    tail.AddFrom(ends);
                }

                // Codes 184 and 185 are skipped, so code 186 takes node 172. Through code 233 the
                // index is the code minus 14.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 186 })) {
                    AddWayNode(ends, 172);
                    Expect(ends, 186);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 187 })) {
                    AddWayNode(ends, 173);
                    Expect(ends, 187);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 188 })) {
                    // Node 174 goes with code 188, which is 188 minus 14.
                    AddWayNode(ends, 174);
                    Expect(ends, 188);
                    tail.AddFrom(ends);
                }

                // The reset for code 189 means this test reads the entry positions whether or not
                // code 188 matched.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 189 })) {
                    AddWayNode(ends, 175);
                    Expect(ends, 189);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 190 })) {
                    AddWayNode(ends, 176);
                    Expect(ends, 190);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 191 minus 14 gives node 177.
                if (CheckLAToken(ends, new int[] { 191 })) {
                    AddWayNode(ends, 177);
                    Expect(ends, 191);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 192 })) {
                    AddWayNode(ends, 178);
                    // The 192 passed to Expect matches the test, and node 178 is 192 minus 14.
                    Expect(ends, 192);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 193 })) {
                    AddWayNode(ends, 179);
                    Expect(ends, 193);
                    tail.AddFrom(ends);
                }

                // One hundred eighty branches, nodes 0 to 179, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 194 })) {
                    AddWayNode(ends, 180);
                    Expect(ends, 194);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 195 })) {
                    AddWayNode(ends, 181);
                    Expect(ends, 195);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 196 goes with node 182, and its array is built fresh like every other
                // test's.
                if (CheckLAToken(ends, new int[] { 196 })) {
                    AddWayNode(ends, 182);
                    Expect(ends, 196);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 197 })) {
                    AddWayNode(ends, 183);
                    Expect(ends, 197);
                    // If code 197 passes, tail takes its ends and keeps everything added before.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 198 })) {
                    AddWayNode(ends, 184);
                    Expect(ends, 198);
                    tail.AddFrom(ends);
                }

                // Without this reset, the test for code 199 would see ends as the branch for code
                // 198 left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 199 })) {
                    AddWayNode(ends, 185);
                    Expect(ends, 199);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 200 })) {
                    AddWayNode(ends, 186);
                    Expect(ends, 200);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 201 minus 14 gives node 187.
                if (CheckLAToken(ends, new int[] { 201 })) {
                    AddWayNode(ends, 187);
                    Expect(ends, 201);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 202 })) {
                    // Node 188 goes with code 202 under the offset of 14.
                    AddWayNode(ends, 188);
                    Expect(ends, 202);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 203 })) {
                    AddWayNode(ends, 189);
                    Expect(ends, 203);
                    tail.AddFrom(ends);
                }

                // The branch for code 204 starts from the same source as every other branch, since
                // branchRet is not changed after the move.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 204 })) {
                    AddWayNode(ends, 190);
                    Expect(ends, 204);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 205 })) {
                    AddWayNode(ends, 191);
                    Expect(ends, 205);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 206 goes with node 192, and a pass here still leaves 293 tests to run.
                if (CheckLAToken(ends, new int[] { 206 })) {
                    AddWayNode(ends, 192);
                    Expect(ends, 206);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 207 })) {
                    AddWayNode(ends, 193);
                    // Expect(ends, 207) matches the test, and 207 minus 14 gives node 193.
                    Expect(ends, 207);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 208 })) {
                    AddWayNode(ends, 194);
                    Expect(ends, 208);
                    tail.AddFrom(ends);
                }

                // The reset for code 209 discards whatever the branch for code 208 left in ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 209 })) {
                    AddWayNode(ends, 195);
                    Expect(ends, 209);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 210 })) {
                    AddWayNode(ends, 196);
                    Expect(ends, 210);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 211 minus 14 gives node 197.
                if (CheckLAToken(ends, new int[] { 211 })) {
                    AddWayNode(ends, 197);
                    Expect(ends, 211);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 212 })) {
                    AddWayNode(ends, 198);
                    Expect(ends, 212);
                    // After this AddFrom, tail holds the results of each passing branch from node
                    // 0 to node 198.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 213 })) {
                    AddWayNode(ends, 199);
                    Expect(ends, 213);
                    tail.AddFrom(ends);
                }

                // Two hundred branches, nodes 0 to 199, come before this reset, and 286 remain
                // including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 214 })) {
                    AddWayNode(ends, 200);
                    Expect(ends, 214);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 215 })) {
                    AddWayNode(ends, 201);
                    Expect(ends, 215);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 216 goes with node 202.
                if (CheckLAToken(ends, new int[] { 216 })) {
                    AddWayNode(ends, 202);
                    Expect(ends, 216);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 217 })) {
                    // Node 203 goes with code 217, and the index is a literal like every other, so
                    // it does not follow changes to the code.
                    AddWayNode(ends, 203);
                    Expect(ends, 217);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 218 })) {
                    AddWayNode(ends, 204);
                    Expect(ends, 218);
                    tail.AddFrom(ends);
                }

                // The reset before code 219 runs whether the branch for 218 passed or not.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 219 })) {
                    AddWayNode(ends, 205);
                    Expect(ends, 219);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 220 })) {
                    AddWayNode(ends, 206);
                    Expect(ends, 220);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 221 minus 14 gives node 207.
                if (CheckLAToken(ends, new int[] { 221 })) {
                    AddWayNode(ends, 207);
                    Expect(ends, 221);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 222 })) {
                    AddWayNode(ends, 208);
                    // Expect receives 222, matching the test, and node 208 is 222 minus 14.
                    Expect(ends, 222);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 223 })) {
                    AddWayNode(ends, 209);
                    Expect(ends, 223);
                    tail.AddFrom(ends);
                }

                // This reset for code 224 begins one of the last ten branches with offset 14.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 224 })) {
                    AddWayNode(ends, 210);
                    Expect(ends, 224);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 225 })) {
                    AddWayNode(ends, 211);
                    Expect(ends, 225);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 226 goes with node 212.
                if (CheckLAToken(ends, new int[] { 226 })) {
                    AddWayNode(ends, 212);
                    Expect(ends, 226);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 227 })) {
                    AddWayNode(ends, 213);
                    Expect(ends, 227);
                    // If code 227 passes, its ends is appended to tail, and the next reset does
                    // not touch tail.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 228 })) {
                    AddWayNode(ends, 214);
                    Expect(ends, 228);
                    tail.AddFrom(ends);
                }

                // The branch for code 229 reads ends only after this reset, so it sees the entry
                // positions.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 229 })) {
                    AddWayNode(ends, 215);
                    Expect(ends, 229);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 230 })) {
                    AddWayNode(ends, 216);
                    Expect(ends, 230);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 231 minus 14 gives node 217.
                if (CheckLAToken(ends, new int[] { 231 })) {
                    AddWayNode(ends, 217);
                    Expect(ends, 231);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 232 })) {
                    // Node 218 goes with code 232, the second-to-last index with offset 14.
                    AddWayNode(ends, 218);
                    Expect(ends, 232);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 233, node 219, ends the run with offset 14.
                if (CheckLAToken(ends, new int[] { 233 })) {
                    AddWayNode(ends, 219);
                    Expect(ends, 233);
                    tail.AddFrom(ends);
                }

                // Four codes, 234 to 237, are skipped, so code 238 takes node 220. The offset
                // becomes 18 for codes 238 to 240.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 238 })) {
                    AddWayNode(ends, 220);
                    Expect(ends, 238);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 239 })) {
                    // Node 221 goes with code 239. This run of three codes, 238 to 240, is the
                    // only stretch with offset 18.
                    AddWayNode(ends, 221);
                    Expect(ends, 239);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 240, node 222, is the last of that run, and codes 241 and 242 follow
                // untested.
                if (CheckLAToken(ends, new int[] { 240 })) {
                    AddWayNode(ends, 222);
                    Expect(ends, 240);
                    tail.AddFrom(ends);
                }

                // Codes 241 and 242 are skipped, so code 243 takes node 223. The offset of 20
                // holds from here through code 334.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 243 })) {
                    AddWayNode(ends, 223);
                    Expect(ends, 243);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 244 })) {
                    AddWayNode(ends, 224);
                    Expect(ends, 244);
                    tail.AddFrom(ends);
                }

                // The reset for code 245 restores the entry positions exactly as for every earlier
                // branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 245 })) {
                    AddWayNode(ends, 225);
                    Expect(ends, 245);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 246 })) {
                    AddWayNode(ends, 226);
                    Expect(ends, 246);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 247 minus 20 gives node 227.
                if (CheckLAToken(ends, new int[] { 247 })) {
                    AddWayNode(ends, 227);
                    Expect(ends, 247);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 248 })) {
                    AddWayNode(ends, 228);
                    // Expect receives 248, matching the test, and node 228 is 248 minus 20.
                    Expect(ends, 248);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 249 })) {
                    AddWayNode(ends, 229);
                    Expect(ends, 249);
                    tail.AddFrom(ends);
                }

                // Two hundred thirty branches, nodes 0 to 229, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 250 })) {
                    AddWayNode(ends, 230);
                    Expect(ends, 250);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 251 })) {
                    AddWayNode(ends, 231);
                    Expect(ends, 251);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 252 goes with node 232, and the test ignores whatever tail holds so far.
                if (CheckLAToken(ends, new int[] { 252 })) {
                    AddWayNode(ends, 232);
                    Expect(ends, 252);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 253 })) {
                    AddWayNode(ends, 233);
                    Expect(ends, 253);
                    // A pass on code 253 adds one more set of ends to tail, after any added by
                    // earlier branches.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 254 })) {
                    AddWayNode(ends, 234);
                    Expect(ends, 254);
                    tail.AddFrom(ends);
                }

                // Without this reset, the test for code 255 would read ends as the branch for code
                // 254 left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 255 })) {
                    AddWayNode(ends, 235);
                    Expect(ends, 255);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 256 })) {
                    AddWayNode(ends, 236);
                    Expect(ends, 256);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 257 minus 20 gives node 237.
                if (CheckLAToken(ends, new int[] { 257 })) {
                    AddWayNode(ends, 237);
                    Expect(ends, 257);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 258 })) {
                    // Node 238 goes with code 258 under the offset of 20.
                    AddWayNode(ends, 238);
                    Expect(ends, 258);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 259 })) {
                    AddWayNode(ends, 239);
                    Expect(ends, 259);
                    tail.AddFrom(ends);
                }

                // The branch for code 260 starts from branchRet like the 240 branches before it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 260 })) {
                    AddWayNode(ends, 240);
                    Expect(ends, 260);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 261 })) {
                    AddWayNode(ends, 241);
                    Expect(ends, 261);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 262 goes with node 242, and this test builds its own one-element array.
                if (CheckLAToken(ends, new int[] { 262 })) {
                    AddWayNode(ends, 242);
                    Expect(ends, 262);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 263 })) {
                    AddWayNode(ends, 243);
                    // The 263 passed to Expect matches the test, and 263 minus 20 gives node 243.
                    Expect(ends, 263);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 264 })) {
                    AddWayNode(ends, 244);
                    Expect(ends, 264);
                    tail.AddFrom(ends);
                }

                // This reset for code 265 runs even if every earlier test failed.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 265 })) {
                    AddWayNode(ends, 245);
                    Expect(ends, 265);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 266 })) {
                    AddWayNode(ends, 246);
                    Expect(ends, 266);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 267 minus 20 gives node 247.
                if (CheckLAToken(ends, new int[] { 267 })) {
                    AddWayNode(ends, 247);
                    Expect(ends, 267);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 268 })) {
                    AddWayNode(ends, 248);
                    Expect(ends, 268);
                    // If code 268 passes, tail takes its ends, and tail is not read again until
                    // the final move into ends.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 269 })) {
                    AddWayNode(ends, 249);
                    Expect(ends, 269);
                    tail.AddFrom(ends);
                }

                // Two hundred fifty branches, nodes 0 to 249, come before this reset, and 236
                // remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 270 })) {
                    AddWayNode(ends, 250);
                    Expect(ends, 270);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 271 })) {
                    AddWayNode(ends, 251);
                    Expect(ends, 271);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 272 goes with node 252.
                if (CheckLAToken(ends, new int[] { 272 })) {
                    AddWayNode(ends, 252);
                    Expect(ends, 272);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 273 })) {
                    // Node 253 goes with code 273, since 273 minus 20 is 253.
                    AddWayNode(ends, 253);
                    Expect(ends, 273);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 274 })) {
                    AddWayNode(ends, 254);
                    Expect(ends, 274);
                    tail.AddFrom(ends);
                }

                // The reset for code 275 means the outcome of code 274's branch has no effect
                // here.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 275 })) {
                    AddWayNode(ends, 255);
                    Expect(ends, 275);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 276 })) {
                    AddWayNode(ends, 256);
                    Expect(ends, 276);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 277 minus 20 gives node 257. A pass still leaves 228 tests to run.
                if (CheckLAToken(ends, new int[] { 277 })) {
                    AddWayNode(ends, 257);
                    Expect(ends, 277);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 278 })) {
                    AddWayNode(ends, 258);
                    // Expect(ends, 278) matches the test, and node 258 follows from the offset of
                    // 20.
                    Expect(ends, 278);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 279 })) {
                    AddWayNode(ends, 259);
                    Expect(ends, 279);
                    tail.AddFrom(ends);
                }

                // The branch for code 280 reads the entry positions restored by this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 280 })) {
                    AddWayNode(ends, 260);
                    Expect(ends, 280);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 281 })) {
                    AddWayNode(ends, 261);
                    Expect(ends, 281);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 282 goes with node 262.
                if (CheckLAToken(ends, new int[] { 282 })) {
                    AddWayNode(ends, 262);
                    Expect(ends, 282);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 283 })) {
                    AddWayNode(ends, 263);
                    Expect(ends, 283);
                    // After this AddFrom, tail holds the results of each passing branch from node
                    // 0 to node 263.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 284 })) {
                    AddWayNode(ends, 264);
                    Expect(ends, 284);
                    tail.AddFrom(ends);
                }

                // Without the reset, code 285 would be tested wherever the branch for code 284
                // left ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 285 })) {
                    AddWayNode(ends, 265);
                    Expect(ends, 285);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 286 })) {
                    AddWayNode(ends, 266);
                    Expect(ends, 286);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 287 minus 20 gives node 267.
                if (CheckLAToken(ends, new int[] { 287 })) {
                    AddWayNode(ends, 267);
                    Expect(ends, 287);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 288 })) {
                    // Node 268 goes with code 288, and the index is a literal that has to be kept
                    // in sequence by hand.
                    AddWayNode(ends, 268);
                    Expect(ends, 288);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 289 })) {
                    AddWayNode(ends, 269);
                    Expect(ends, 289);
                    tail.AddFrom(ends);
                }

                // Two hundred seventy branches, nodes 0 to 269, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 290 })) {
                    AddWayNode(ends, 270);
                    Expect(ends, 290);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 291 })) {
                    AddWayNode(ends, 271);
                    Expect(ends, 291);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 292 goes with node 272, and its test allocates a fresh array.
                if (CheckLAToken(ends, new int[] { 292 })) {
                    AddWayNode(ends, 272);
                    Expect(ends, 292);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 293 })) {
                    AddWayNode(ends, 273);
                    // The 293 passed to Expect matches the test, and 293 minus 20 gives node 273.
                    Expect(ends, 293);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 294 })) {
                    AddWayNode(ends, 274);
                    Expect(ends, 294);
                    tail.AddFrom(ends);
                }

                // The reset for code 295 runs whether or not any branch has passed.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 295 })) {
                    AddWayNode(ends, 275);
                    Expect(ends, 295);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 296 })) {
                    AddWayNode(ends, 276);
                    Expect(ends, 296);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 297 minus 20 gives node 277.
                if (CheckLAToken(ends, new int[] { 297 })) {
                    AddWayNode(ends, 277);
                    Expect(ends, 297);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 298 })) {
                    AddWayNode(ends, 278);
                    Expect(ends, 298);
                    // If code 298 passes, its ends is appended to tail without disturbing earlier
                    // results.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 299 })) {
                    AddWayNode(ends, 279);
                    Expect(ends, 299);
                    tail.AddFrom(ends);
                }

                // The branch for code 300 starts from branchRet, which is unchanged since the move
                // at the top.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 300 })) {
                    AddWayNode(ends, 280);
                    Expect(ends, 300);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 301 })) {
                    AddWayNode(ends, 281);
                    Expect(ends, 301);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 302 goes with node 282, which is 302 minus 20.
                if (CheckLAToken(ends, new int[] { 302 })) {
                    AddWayNode(ends, 282);
                    Expect(ends, 302);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 303 })) {
                    // Node 283 goes with code 303, and AddWayNode runs before Expect here as in
                    // every branch.
                    AddWayNode(ends, 283);
                    Expect(ends, 303);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 304 })) {
                    AddWayNode(ends, 284);
                    Expect(ends, 304);
                    tail.AddFrom(ends);
                }

                // This reset isolates code 305's test from whatever the branch for code 304 did.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 305 })) {
                    AddWayNode(ends, 285);
                    Expect(ends, 305);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 306 })) {
                    AddWayNode(ends, 286);
                    Expect(ends, 306);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 307 minus 20 gives node 287.
                if (CheckLAToken(ends, new int[] { 307 })) {
                    AddWayNode(ends, 287);
                    Expect(ends, 307);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 308 })) {
                    AddWayNode(ends, 288);
                    // Expect receives 308, matching the test, and node 288 follows from the offset
                    // of 20.
                    Expect(ends, 308);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 309 })) {
                    AddWayNode(ends, 289);
                    Expect(ends, 309);
                    tail.AddFrom(ends);
                }

                // Two hundred ninety branches, nodes 0 to 289, come before this reset, and 196
                // remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 310 })) {
                    AddWayNode(ends, 290);
                    Expect(ends, 310);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 311 })) {
                    AddWayNode(ends, 291);
                    Expect(ends, 311);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 312 goes with node 292.
                if (CheckLAToken(ends, new int[] { 312 })) {
                    AddWayNode(ends, 292);
                    Expect(ends, 312);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 313 })) {
                    AddWayNode(ends, 293);
                    Expect(ends, 313);
                    // A pass on code 313 adds one more set of ends to tail, and no earlier result
                    // is replaced.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 314 })) {
                    AddWayNode(ends, 294);
                    Expect(ends, 314);
                    tail.AddFrom(ends);
                }

                // The reset for code 315 restores the entry positions for this branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 315 })) {
                    AddWayNode(ends, 295);
                    Expect(ends, 315);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 316 })) {
                    AddWayNode(ends, 296);
                    Expect(ends, 316);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 317 minus 20 gives node 297.
                if (CheckLAToken(ends, new int[] { 317 })) {
                    AddWayNode(ends, 297);
                    Expect(ends, 317);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 318 })) {
                    // Node 298 goes with code 318 under the offset of 20.
                    AddWayNode(ends, 298);
                    Expect(ends, 318);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 319 })) {
                    AddWayNode(ends, 299);
                    Expect(ends, 319);
                    tail.AddFrom(ends);
                }

                // The branch for code 320 is reset like every other branch, so the order of the
                // branches does not change any test's outcome.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 320 })) {
                    AddWayNode(ends, 300);
                    Expect(ends, 320);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 321 })) {
                    AddWayNode(ends, 301);
                    Expect(ends, 321);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 322 goes with node 302, and a pass still leaves 183 tests to run.
                if (CheckLAToken(ends, new int[] { 322 })) {
                    AddWayNode(ends, 302);
                    Expect(ends, 322);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 323 })) {
                    AddWayNode(ends, 303);
                    // Expect(ends, 323) matches the test, and 323 minus 20 gives node 303.
                    Expect(ends, 323);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 324 })) {
                    AddWayNode(ends, 304);
                    Expect(ends, 324);
                    tail.AddFrom(ends);
                }

                // Three hundred five branches, nodes 0 to 304, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 325 })) {
                    AddWayNode(ends, 305);
                    Expect(ends, 325);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 326 })) {
                    AddWayNode(ends, 306);
                    Expect(ends, 326);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 327 minus 20 gives node 307.
                if (CheckLAToken(ends, new int[] { 327 })) {
                    AddWayNode(ends, 307);
                    Expect(ends, 327);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 328 })) {
                    AddWayNode(ends, 308);
                    Expect(ends, 328);
                    // If code 328 passes, tail takes its ends after those of any passing branch
                    // with a lower node index.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 329 })) {
                    AddWayNode(ends, 309);
                    Expect(ends, 329);
                    tail.AddFrom(ends);
                }

                // Without this reset, the test for code 330 would depend on whether code 329
                // matched.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 330 })) {
                    AddWayNode(ends, 310);
                    Expect(ends, 330);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 331 })) {
                    AddWayNode(ends, 311);
                    Expect(ends, 331);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 332 goes with node 312.
                if (CheckLAToken(ends, new int[] { 332 })) {
                    AddWayNode(ends, 312);
                    Expect(ends, 332);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 333 })) {
                    // Node 313 goes with code 333, the second-to-last index with offset 20.
                    AddWayNode(ends, 313);
                    Expect(ends, 333);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 334, node 314, is the last of the run with offset 20, and codes 335 and 336
                // are not tested.
                if (CheckLAToken(ends, new int[] { 334 })) {
                    AddWayNode(ends, 314);
                    Expect(ends, 334);
                    tail.AddFrom(ends);
                }

                // Codes 335 and 336 are skipped, so code 337 takes node 315. The offset of 22
                // holds through code 403.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 337 })) {
                    AddWayNode(ends, 315);
                    Expect(ends, 337);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 338 })) {
                    AddWayNode(ends, 316);
                    Expect(ends, 338);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 339 minus 22 gives node 317.
                if (CheckLAToken(ends, new int[] { 339 })) {
                    AddWayNode(ends, 317);
                    Expect(ends, 339);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 340 })) {
                    AddWayNode(ends, 318);
                    // Expect receives 340, matching the test, and node 318 is 340 minus 22.
                    Expect(ends, 340);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 341 })) {
                    AddWayNode(ends, 319);
                    Expect(ends, 341);
                    tail.AddFrom(ends);
                }

                // The reset for code 342 restores the entry positions, as before every test.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 342 })) {
                    AddWayNode(ends, 320);
                    Expect(ends, 342);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 343 })) {
                    AddWayNode(ends, 321);
                    Expect(ends, 343);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 344 goes with node 322, and this test allocates its own array.
                if (CheckLAToken(ends, new int[] { 344 })) {
                    AddWayNode(ends, 322);
                    Expect(ends, 344);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 345 })) {
                    AddWayNode(ends, 323);
                    Expect(ends, 345);
                    // After this AddFrom, tail holds the results of each passing branch from node
                    // 0 to node 323.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 346 })) {
                    AddWayNode(ends, 324);
                    Expect(ends, 346);
                    tail.AddFrom(ends);
                }

                // Three hundred twenty-five branches, nodes 0 to 324, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 347 })) {
                    AddWayNode(ends, 325);
                    Expect(ends, 347);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 348 })) {
                    AddWayNode(ends, 326);
                    Expect(ends, 348);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 349 minus 22 gives node 327.
                if (CheckLAToken(ends, new int[] { 349 })) {
                    AddWayNode(ends, 327);
                    Expect(ends, 349);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 350 })) {
                    // Node 328 goes with code 350 under the offset of 22.
                    AddWayNode(ends, 328);
                    Expect(ends, 350);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 351 })) {
                    AddWayNode(ends, 329);
                    Expect(ends, 351);
                    tail.AddFrom(ends);
                }

                // The branch for code 352 starts from the same copy as every earlier branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 352 })) {
                    AddWayNode(ends, 330);
                    Expect(ends, 352);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 353 })) {
                    AddWayNode(ends, 331);
                    Expect(ends, 353);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 354 goes with node 332. A pass still leaves 153 tests to run.
                if (CheckLAToken(ends, new int[] { 354 })) {
                    AddWayNode(ends, 332);
                    Expect(ends, 354);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 355 })) {
                    AddWayNode(ends, 333);
                    // The 355 passed to Expect matches the test, and 355 minus 22 gives node 333.
                    Expect(ends, 355);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 356 })) {
                    AddWayNode(ends, 334);
                    Expect(ends, 356);
                    tail.AddFrom(ends);
                }

                // Without the reset, code 357 would be tested wherever the branch for code 356
                // left ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 357 })) {
                    AddWayNode(ends, 335);
                    Expect(ends, 357);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 358 })) {
                    AddWayNode(ends, 336);
                    Expect(ends, 358);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 359 minus 22 gives node 337.
                if (CheckLAToken(ends, new int[] { 359 })) {
                    AddWayNode(ends, 337);
                    Expect(ends, 359);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 360 })) {
                    AddWayNode(ends, 338);
                    Expect(ends, 360);
                    // If code 360 passes, its ends is appended to tail, and ends is then reset for
                    // code 361.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 361 })) {
                    AddWayNode(ends, 339);
                    Expect(ends, 361);
                    tail.AddFrom(ends);
                }

                // Three hundred forty branches, nodes 0 to 339, come before this reset, and 146
                // remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 362 })) {
                    AddWayNode(ends, 340);
                    Expect(ends, 362);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 363 })) {
                    AddWayNode(ends, 341);
                    Expect(ends, 363);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 364 goes with node 342.
                if (CheckLAToken(ends, new int[] { 364 })) {
                    AddWayNode(ends, 342);
                    Expect(ends, 364);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 365 })) {
                    // Node 343 goes with code 365, which is 365 minus 22.
                    AddWayNode(ends, 343);
                    Expect(ends, 365);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 366 })) {
                    AddWayNode(ends, 344);
                    Expect(ends, 366);
                    tail.AddFrom(ends);
                }

                // The reset for code 367 runs even when every earlier branch failed its test.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 367 })) {
                    AddWayNode(ends, 345);
                    Expect(ends, 367);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 368 })) {
                    AddWayNode(ends, 346);
                    Expect(ends, 368);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 369 minus 22 gives node 347.
                if (CheckLAToken(ends, new int[] { 369 })) {
                    AddWayNode(ends, 347);
                    Expect(ends, 369);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 370 })) {
                    AddWayNode(ends, 348);
                    // Expect(ends, 370) matches the test, and node 348 follows from the offset of
                    // 22.
                    Expect(ends, 370);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 371 })) {
                    AddWayNode(ends, 349);
                    Expect(ends, 371);
                    tail.AddFrom(ends);
                }

                // This reset keeps the branch for code 372 from seeing what the branch for 371 did
                // to ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 372 })) {
                    AddWayNode(ends, 350);
                    Expect(ends, 372);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 373 })) {
                    AddWayNode(ends, 351);
                    Expect(ends, 373);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 374 goes with node 352, with a fresh one-element array for the test.
                if (CheckLAToken(ends, new int[] { 374 })) {
                    AddWayNode(ends, 352);
                    Expect(ends, 374);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 375 })) {
                    AddWayNode(ends, 353);
                    Expect(ends, 375);
                    // A pass on code 375 adds to tail, and nothing in the method removes entries
                    // from tail before the final move.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 376 })) {
                    AddWayNode(ends, 354);
                    Expect(ends, 376);
                    tail.AddFrom(ends);
                }

                // The branch for code 377 starts from branchRet, unchanged since the move at the
                // top.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 377 })) {
                    AddWayNode(ends, 355);
                    Expect(ends, 377);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 378 })) {
                    AddWayNode(ends, 356);
                    Expect(ends, 378);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 379 minus 22 gives node 357.
                if (CheckLAToken(ends, new int[] { 379 })) {
                    AddWayNode(ends, 357);
                    Expect(ends, 379);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 380 })) {
                    // Node 358 goes with code 380 under the offset of 22.
                    AddWayNode(ends, 358);
                    Expect(ends, 380);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 381 })) {
                    AddWayNode(ends, 359);
                    Expect(ends, 381);
                    tail.AddFrom(ends);
                }

                // Three hundred sixty branches, nodes 0 to 359, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 382 })) {
                    AddWayNode(ends, 360);
                    Expect(ends, 382);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 383 })) {
                    AddWayNode(ends, 361);
                    Expect(ends, 383);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 384 goes with node 362.
                if (CheckLAToken(ends, new int[] { 384 })) {
                    AddWayNode(ends, 362);
                    Expect(ends, 384);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 385 })) {
                    AddWayNode(ends, 363);
                    // Expect receives 385, matching the test, and 385 minus 22 gives node 363.
                    Expect(ends, 385);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 386 })) {
                    AddWayNode(ends, 364);
                    Expect(ends, 386);
                    tail.AddFrom(ends);
                }

                // Without this reset, the test for code 387 would read ends as the branch for code
                // 386 left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 387 })) {
                    AddWayNode(ends, 365);
                    Expect(ends, 387);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 388 })) {
                    AddWayNode(ends, 366);
                    Expect(ends, 388);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 389 minus 22 gives node 367.
                if (CheckLAToken(ends, new int[] { 389 })) {
                    AddWayNode(ends, 367);
                    Expect(ends, 389);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 390 })) {
                    AddWayNode(ends, 368);
                    Expect(ends, 390);
                    // If code 390 passes, tail takes its ends, after those of any passing branch
                    // from node 0 to node 367.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 391 })) {
                    AddWayNode(ends, 369);
                    Expect(ends, 391);
                    tail.AddFrom(ends);
                }

                // The reset for code 392 restores the entry positions for this test.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 392 })) {
                    AddWayNode(ends, 370);
                    Expect(ends, 392);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 393 })) {
                    AddWayNode(ends, 371);
                    Expect(ends, 393);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 394 goes with node 372, and a pass still leaves 113 tests to run.
                if (CheckLAToken(ends, new int[] { 394 })) {
                    AddWayNode(ends, 372);
                    Expect(ends, 394);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 395 })) {
                    // Node 373 goes with code 395, and like every index it is a literal in
                    // sequence.
                    AddWayNode(ends, 373);
                    Expect(ends, 395);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 396 })) {
                    AddWayNode(ends, 374);
                    Expect(ends, 396);
                    tail.AddFrom(ends);
                }

                // Three hundred seventy-five branches, nodes 0 to 374, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 397 })) {
                    AddWayNode(ends, 375);
                    Expect(ends, 397);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 398 })) {
                    AddWayNode(ends, 376);
                    Expect(ends, 398);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 399 minus 22 gives node 377.
                if (CheckLAToken(ends, new int[] { 399 })) {
                    AddWayNode(ends, 377);
                    Expect(ends, 399);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 400 })) {
                    AddWayNode(ends, 378);
                    // The 400 passed to Expect matches the test, and 400 minus 22 gives node 378.
                    Expect(ends, 400);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 401 })) {
                    AddWayNode(ends, 379);
                    Expect(ends, 401);
                    tail.AddFrom(ends);
                }

                // The branch for code 402 is reset from branchRet like the 380 branches before it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 402 })) {
                    AddWayNode(ends, 380);
                    Expect(ends, 402);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 403, node 381, is the last of the run with offset 22, and codes 404 and 405
                // are not tested.
                if (CheckLAToken(ends, new int[] { 403 })) {
                    AddWayNode(ends, 381);
                    Expect(ends, 403);
                    tail.AddFrom(ends);
                }

                // Codes 404 and 405 are skipped, so code 406 takes node 382. The offset of 24
                // holds through code 507 at node 483.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 406 })) {
                    AddWayNode(ends, 382);
                    Expect(ends, 406);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 407 })) {
                    AddWayNode(ends, 383);
                    Expect(ends, 407);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 408 minus 24 gives node 384.
                if (CheckLAToken(ends, new int[] { 408 })) {
                    AddWayNode(ends, 384);
                    Expect(ends, 408);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 409 })) {
                    AddWayNode(ends, 385);
                    Expect(ends, 409);
                    // If code 409 passes, its ends joins tail, and the reset that follows leaves
                    // tail untouched.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 410 })) {
                    AddWayNode(ends, 386);
                    Expect(ends, 410);
                    tail.AddFrom(ends);
                }

                // This reset for code 411 discards whatever the branch for code 410 left in ends.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 411 })) {
                    AddWayNode(ends, 387);
                    Expect(ends, 411);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 412 })) {
                    AddWayNode(ends, 388);
                    Expect(ends, 412);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 413 goes with node 389.
                if (CheckLAToken(ends, new int[] { 413 })) {
                    AddWayNode(ends, 389);
                    Expect(ends, 413);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 414 })) {
                    // Node 390 goes with code 414, which is 414 minus 24.
                    AddWayNode(ends, 390);
                    Expect(ends, 414);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 415 })) {
                    AddWayNode(ends, 391);
                    Expect(ends, 415);
                    tail.AddFrom(ends);
                }

                // Three hundred ninety-two branches, nodes 0 to 391, come before this reset, and
                // 94 remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 416 })) {
                    AddWayNode(ends, 392);
                    Expect(ends, 416);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 417 })) {
                    AddWayNode(ends, 393);
                    Expect(ends, 417);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 418 minus 24 gives node 394.
                if (CheckLAToken(ends, new int[] { 418 })) {
                    AddWayNode(ends, 394);
                    Expect(ends, 418);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 419 })) {
                    AddWayNode(ends, 395);
                    // Expect receives 419, matching the test, and node 395 follows from the offset
                    // of 24.
                    Expect(ends, 419);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 420 })) {
                    AddWayNode(ends, 396);
                    Expect(ends, 420);
                    tail.AddFrom(ends);
                }

                // The reset for code 421 means this branch starts from the entry positions however
                // many branches have passed.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 421 })) {
                    AddWayNode(ends, 397);
                    Expect(ends, 421);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 422 })) {
                    AddWayNode(ends, 398);
                    Expect(ends, 422);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 423 goes with node 399, and this test allocates its own array.
                if (CheckLAToken(ends, new int[] { 423 })) {
                    AddWayNode(ends, 399);
                    Expect(ends, 423);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 424 })) {
                    AddWayNode(ends, 400);
                    Expect(ends, 424);
                    // After this AddFrom, tail holds the results of each passing branch from node
                    // 0 to node 400.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 425 })) {
                    AddWayNode(ends, 401);
                    Expect(ends, 425);
                    tail.AddFrom(ends);
                }

                // Without the reset, the test for code 426 would see ends as the branch for code
                // 425 left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 426 })) {
                    AddWayNode(ends, 402);
                    Expect(ends, 426);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 427 })) {
                    AddWayNode(ends, 403);
                    Expect(ends, 427);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 428 minus 24 gives node 404.
                if (CheckLAToken(ends, new int[] { 428 })) {
                    AddWayNode(ends, 404);
                    Expect(ends, 428);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 429 })) {
                    // Node 405 goes with code 429 under the offset of 24.
                    AddWayNode(ends, 405);
                    Expect(ends, 429);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 430 })) {
                    AddWayNode(ends, 406);
                    Expect(ends, 430);
                    tail.AddFrom(ends);
                }

                // The branch for code 431 starts from branchRet like every other branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 431 })) {
                    AddWayNode(ends, 407);
                    Expect(ends, 431);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 432 })) {
                    AddWayNode(ends, 408);
                    Expect(ends, 432);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 433 goes with node 409. A pass still leaves 76 tests to run.
                if (CheckLAToken(ends, new int[] { 433 })) {
                    AddWayNode(ends, 409);
                    Expect(ends, 433);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 434 })) {
                    AddWayNode(ends, 410);
                    // The 434 passed to Expect matches the test, and 434 minus 24 gives node 410.
                    Expect(ends, 434);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 435 })) {
                    AddWayNode(ends, 411);
                    Expect(ends, 435);
                    tail.AddFrom(ends);
                }

                // Four hundred twelve branches, nodes 0 to 411, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 436 })) {
                    AddWayNode(ends, 412);
                    Expect(ends, 436);
                    tail.AddFrom(ends);
                }

                // The reset for code 437 runs regardless of earlier outcomes.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 437 })) {
                    AddWayNode(ends, 413);
                    Expect(ends, 437);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 438 first appears here, with node 414. It is tested again at node 485, so a
                // pass on 438 goes through both branches.
                if (CheckLAToken(ends, new int[] { 438 })) {
                    AddWayNode(ends, 414);
                    Expect(ends, 438);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 439 })) {
                    AddWayNode(ends, 415);
                    Expect(ends, 439);
                    // If code 439 passes, tail takes its ends in addition to everything added so
                    // far.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 440 })) {
                    AddWayNode(ends, 416);
                    Expect(ends, 440);
                    tail.AddFrom(ends);
                }

                // Without this reset, the test for code 441 would depend on the branch for code
                // 440.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 441 })) {
                    AddWayNode(ends, 417);
                    Expect(ends, 441);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 442 })) {
                    AddWayNode(ends, 418);
                    Expect(ends, 442);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 443 minus 24 gives node 419.
                if (CheckLAToken(ends, new int[] { 443 })) {
                    AddWayNode(ends, 419);
                    Expect(ends, 443);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 444 })) {
                    // Node 420 goes with code 444, which is 444 minus 24.
                    AddWayNode(ends, 420);
                    Expect(ends, 444);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 445 })) {
                    AddWayNode(ends, 421);
                    Expect(ends, 445);
                    tail.AddFrom(ends);
                }

                // The branch for code 446 is reset from the same branchRet as every other branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 446 })) {
                    AddWayNode(ends, 422);
                    Expect(ends, 446);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 447 })) {
                    AddWayNode(ends, 423);
                    Expect(ends, 447);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 448 goes with node 424.
                if (CheckLAToken(ends, new int[] { 448 })) {
                    AddWayNode(ends, 424);
                    Expect(ends, 448);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 449 })) {
                    AddWayNode(ends, 425);
                    // Expect(ends, 449) matches the test, and node 425 follows from the offset of
                    // 24.
                    Expect(ends, 449);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 450 })) {
                    AddWayNode(ends, 426);
                    Expect(ends, 450);
                    tail.AddFrom(ends);
                }

                // Four hundred twenty-seven branches, nodes 0 to 426, come before this reset, and
                // 59 remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 451 })) {
                    AddWayNode(ends, 427);
                    Expect(ends, 451);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 452 })) {
                    AddWayNode(ends, 428);
                    Expect(ends, 452);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 453 minus 24 gives node 429, and this test builds its own array.
                if (CheckLAToken(ends, new int[] { 453 })) {
                    AddWayNode(ends, 429);
                    Expect(ends, 453);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 454 })) {
                    AddWayNode(ends, 430);
                    Expect(ends, 454);
                    // A pass on code 454 adds to tail, after the results of any passing branch
                    // with a lower node index.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 455 })) {
                    AddWayNode(ends, 431);
                    Expect(ends, 455);
                    tail.AddFrom(ends);
                }

                // The reset for code 456 restores the entry positions for this branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 456 })) {
                    AddWayNode(ends, 432);
                    Expect(ends, 456);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 457 })) {
                    AddWayNode(ends, 433);
                    Expect(ends, 457);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 458 goes with node 434. A pass still leaves 51 tests to run.
                if (CheckLAToken(ends, new int[] { 458 })) {
                    AddWayNode(ends, 434);
                    Expect(ends, 458);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 459 })) {
                    // Node 435 goes with code 459 under the offset of 24.
                    AddWayNode(ends, 435);
                    Expect(ends, 459);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 460 })) {
                    AddWayNode(ends, 436);
                    Expect(ends, 460);
                    tail.AddFrom(ends);
                }

                // Without the reset, the test for code 461 would read ends as the branch for code
                // 460 left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 461 })) {
                    AddWayNode(ends, 437);
                    Expect(ends, 461);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 462 })) {
                    AddWayNode(ends, 438);
                    Expect(ends, 462);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 463 minus 24 gives node 439.
                if (CheckLAToken(ends, new int[] { 463 })) {
                    AddWayNode(ends, 439);
                    Expect(ends, 463);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 464 })) {
                    AddWayNode(ends, 440);
                    // Expect receives 464, matching the test, and 464 minus 24 gives node 440.
                    Expect(ends, 464);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 465 })) {
                    AddWayNode(ends, 441);
                    Expect(ends, 465);
                    tail.AddFrom(ends);
                }

                // Four hundred forty-two branches, nodes 0 to 441, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 466 })) {
                    AddWayNode(ends, 442);
                    Expect(ends, 466);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 467 })) {
                    AddWayNode(ends, 443);
                    Expect(ends, 467);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 468 goes with node 444.
                if (CheckLAToken(ends, new int[] { 468 })) {
                    AddWayNode(ends, 444);
                    Expect(ends, 468);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 469 })) {
                    AddWayNode(ends, 445);
                    Expect(ends, 469);
                    // If code 469 passes, tail takes its ends, and ends is reset again on the next
                    // line.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 470 })) {
                    AddWayNode(ends, 446);
                    Expect(ends, 470);
                    tail.AddFrom(ends);
                }

                // The branch for code 471 starts from branchRet, unchanged since the move at the
                // top.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 471 })) {
                    AddWayNode(ends, 447);
                    Expect(ends, 471);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 472 })) {
                    AddWayNode(ends, 448);
                    Expect(ends, 472);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 473 minus 24 gives node 449.
                if (CheckLAToken(ends, new int[] { 473 })) {
                    AddWayNode(ends, 449);
                    Expect(ends, 473);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 474 })) {
                    // Node 450 goes with code 474, which is 474 minus 24.
                    AddWayNode(ends, 450);
                    Expect(ends, 474);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 475 })) {
                    AddWayNode(ends, 451);
                    Expect(ends, 475);
                    tail.AddFrom(ends);
                }

                // The reset for code 476 runs whether or not the branch for code 475 passed.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 476 })) {
                    AddWayNode(ends, 452);
                    Expect(ends, 476);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 477 })) {
                    AddWayNode(ends, 453);
                    Expect(ends, 477);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 478 goes with node 454, with a fresh array like every other test.
                if (CheckLAToken(ends, new int[] { 478 })) {
                    AddWayNode(ends, 454);
                    Expect(ends, 478);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 479 })) {
                    AddWayNode(ends, 455);
                    // The 479 passed to Expect matches the test, and node 455 follows from the
                    // offset of 24.
                    Expect(ends, 479);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 480 })) {
                    AddWayNode(ends, 456);
                    Expect(ends, 480);
                    tail.AddFrom(ends);
                }

                // Four hundred fifty-seven branches, nodes 0 to 456, come before this reset.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 481 })) {
                    AddWayNode(ends, 457);
                    Expect(ends, 481);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 482 })) {
                    AddWayNode(ends, 458);
                    Expect(ends, 482);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 483 minus 24 gives node 459.
                if (CheckLAToken(ends, new int[] { 483 })) {
                    AddWayNode(ends, 459);
                    Expect(ends, 483);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 484 })) {
                    AddWayNode(ends, 460);
                    Expect(ends, 484);
                    // After this AddFrom, tail holds the results of each passing branch from node
                    // 0 to node 460.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 485 })) {
                    AddWayNode(ends, 461);
                    Expect(ends, 485);
                    tail.AddFrom(ends);
                }

                // Without the reset, the test for code 486 would see ends as the branch for code
                // 485 left it.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 486 })) {
                    AddWayNode(ends, 462);
                    Expect(ends, 486);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 487 })) {
                    AddWayNode(ends, 463);
                    Expect(ends, 487);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 488 goes with node 464. A pass still leaves 21 tests to run.
                if (CheckLAToken(ends, new int[] { 488 })) {
                    AddWayNode(ends, 464);
                    Expect(ends, 488);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 489 })) {
                    // Node 465 goes with code 489 under the offset of 24.
                    AddWayNode(ends, 465);
                    Expect(ends, 489);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 490 })) {
                    AddWayNode(ends, 466);
                    Expect(ends, 490);
                    tail.AddFrom(ends);
                }

                // The branch for code 491 is reset from branchRet like every other branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 491 })) {
                    AddWayNode(ends, 467);
                    Expect(ends, 491);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 492 })) {
                    AddWayNode(ends, 468);
                    Expect(ends, 492);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 493 minus 24 gives node 469.
                if (CheckLAToken(ends, new int[] { 493 })) {
                    AddWayNode(ends, 469);
                    Expect(ends, 493);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 494 })) {
                    AddWayNode(ends, 470);
                    // Expect receives 494, matching the test, and 494 minus 24 gives node 470.
                    Expect(ends, 494);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 495 })) {
                    AddWayNode(ends, 471);
                    Expect(ends, 495);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 496 is first tested here, with node 472, and it is tested again at node
                // 484.
                if (CheckLAToken(ends, new int[] { 496 })) {
                    AddWayNode(ends, 472);
                    Expect(ends, 496);
                    tail.AddFrom(ends);
                }

                // Four hundred seventy-three branches, nodes 0 to 472, come before this reset, and
                // 13 remain including this one.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 497 })) {
                    AddWayNode(ends, 473);
                    Expect(ends, 497);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 498 })) {
                    AddWayNode(ends, 474);
                    Expect(ends, 498);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 499 })) {
                    AddWayNode(ends, 475);
                    Expect(ends, 499);
                    // If code 499 passes, tail takes its ends after those of any earlier passing
                    // branch.
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 500 })) {
                    AddWayNode(ends, 476);
                    Expect(ends, 500);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 501 goes with node 477.
                if (CheckLAToken(ends, new int[] { 501 })) {
                    AddWayNode(ends, 477);
                    Expect(ends, 501);
                    tail.AddFrom(ends);
                }

                // The reset for code 502 restores the entry positions as for every test.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 502 })) {
                    AddWayNode(ends, 478);
                    Expect(ends, 502);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 503 })) {
                    AddWayNode(ends, 479);
                    Expect(ends, 503);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 504 })) {
                    // Node 480 goes with code 504, which is 504 minus 24.
                    AddWayNode(ends, 480);
                    Expect(ends, 504);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 505 })) {
                    AddWayNode(ends, 481);
                    Expect(ends, 505);
                    tail.AddFrom(ends);
                }

                ends.CopyFrom(branchRet);
                // Code 506 minus 24 gives node 482.
                if (CheckLAToken(ends, new int[] { 506 })) {
                    AddWayNode(ends, 482);
                    Expect(ends, 506);
                    tail.AddFrom(ends);
                }

                // This reset is for code 507 and node 483, the last branch with ascending codes.
                // The next two branches repeat earlier codes.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 507 })) {
                    AddWayNode(ends, 483);
                    Expect(ends, 507);
                    tail.AddFrom(ends);
                }

                // Code 496 was already tested at node 472. When a test for 496 passes, both
                // branches run, each records its own node, 472 and 484, and both add their ends to
                // tail.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 496 })) {
                    // Node 484 breaks the code-minus-offset pattern, since its code, 496, would
                    // give node 472 under the offset of 24.
                    AddWayNode(ends, 484);
                    Expect(ends, 496);
                    tail.AddFrom(ends);
                }

                // Code 438 was already tested at node 414, so a pass on 438 records nodes 414 and
                // 485 and puts two results into tail, one from each branch.
                ends.CopyFrom(branchRet);
                if (CheckLAToken(ends, new int[] { 438 })) {
                    AddWayNode(ends, 485);
                    Expect(ends, 438);
                    // This is the last AddFrom. tail now holds everything any of the 486 branches
                    // produced, and ends is about to be replaced.
                    tail.AddFrom(ends);
                }

                // ends receives the merged results only after the last branch. If any call above
                // throws, this line is skipped and ends keeps whatever the failing branch left in
                // it.
                ends.MoveFrom(tail);
            } finally {
                // tail goes back to the cache after its contents have been handed to ends, and
                // also on the exception path.
                Helpers.WayPointListCache.Put(tail);
            }
        } finally {
            // branchRet is returned last, after tail, which is the reverse of the order in which
            // the two lists were taken.
            Helpers.WayPointListCache.Put(branchRet);
        }
    }
}
} // lanleRa.PelroTec.QueryBuilder
