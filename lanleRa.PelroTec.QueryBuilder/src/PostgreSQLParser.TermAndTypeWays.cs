/*
 * Advances a set of parser positions through a group of token-level grammar choices. Each method
 * takes the current positions in a WayPointList, rewrites that same list in place to the positions
 * reachable after its construct, and records the branch taken with AddWayNode. Alt methods try
 * every alternative from one saved entry set and union the results. Opt methods union a skip path
 * with a taken path, and Iter methods repeat a step until no position is left. All methods borrow
 * scratch lists from WayPointListCache and return them in finally blocks, and several call one
 * another (Alt49 into Alt50, Alt50 into Alt51 to Alt55, Opt38 into Opt39), so the lists passed
 * down are the caller's working lists.
 */
using Helpers;
using SyntaxTree;
using SynalyzerRuntime;

namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
        /// <summary>
        /// Matches one of nine single tokens: 9, 10, 11, 39, 67, 68, 69, 75 or 76. The way node is
        /// the position of the token in that check order, so a position that sees 67 leaves tagged
        /// 4 and one that sees 76 leaves tagged 8.
        /// </summary>
        protected void Alt47(WayPointList ends)
        {
            // With no current positions nothing can match, and returning here skips borrowing any
            // list from the cache.
            if (ends.Count == 0)
                return;
            // lCheckLA holds the entry positions for the whole method. Every alternative below
            // restarts from it, however far the previous alternative advanced ends or however much
            // it reduced ends.
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                // lEndsList collects the union of what each alternative produced. It stays empty
                // when no lookahead check passes.
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    // Reloading ends from the saved entry set before each check is what keeps the
                    // alternatives independent. Without it, the second check would run on the
                    // first alternative's output.
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 9))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 9);
                        // AddFrom appends, so when the same input fits more than one alternative,
                        // every fitting path is kept rather than only the first.
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 10))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 10);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 11))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 11);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 39))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 39);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 67))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 67);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 68))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 68);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 69))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 69);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 75))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 75);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 76))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 76);
                        lEndsList.AddFrom(ends);
                    }
                    // ends is the only output of these methods, so the accumulated union is handed
                    // back through it before the scratch lists are returned.
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    // Returned in finally so a throwing Expect or nested call cannot keep the list
                    // out of the cache. The inner list goes back before the outer one.
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Handles zero or more rounds of token 76 followed by an identifier. Way node 0 marks
        /// leaving and node 1 marks one more round. For input 76 a 76 b, lCheckLAIteration gathers
        /// exit positions at entry, after "76 a" and after "76 b".
        /// </summary>
        protected void Iter23(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            // lCheckLAIteration is the exit set. It collects every point at which the repetition
            // may stop, not only the final one.
            WayPointList lCheckLAIteration = WayPointListCache.Get();
            try
            {
                // The snapshot is taken before the loop touches ends, and tagging it 0 makes it
                // the path with no rounds at all.
                lCheckLAIteration.CopyFrom(ends);
                AddWayNode(lCheckLAIteration, 0);
                do
                {
                    // A round runs only when CheckLAToken reports 76 ahead. The identifier is then
                    // read by identifierWayCalc, which may consume more than one token.
                    if (CheckLAToken(ends, 76))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 76);
                        identifierWayCalc(ends);
                        // After each completed round, the resulting positions join the exit set
                        // tagged 0, while ends keeps them as the starting point for the next
                        // round.
                        ListAddWithWayNode(lCheckLAIteration, ends, 0);
                    }
                } while (ends.Count != 0);
                // The result is the gathered exit set. ends itself is empty at this point, so the
                // last round's positions survive only through lCheckLAIteration.
                ends.MoveFrom(lCheckLAIteration);
            }
            finally
            {
                WayPointListCache.Put(lCheckLAIteration);
            }
        }
        /// <summary>
        /// The body matches Iter23 step for step: zero or more rounds of 76 plus an identifier,
        /// exit tagged 0, another round tagged 1. A change to one method does not reach the other.
        /// </summary>
        protected void Iter24(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLAIteration = WayPointListCache.Get();
            try
            {
                // Entry positions tagged 0 form the zero-repetition exit, copied before ends is
                // advanced.
                lCheckLAIteration.CopyFrom(ends);
                AddWayNode(lCheckLAIteration, 0);
                do
                {
                    if (CheckLAToken(ends, 76))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 76);
                        identifierWayCalc(ends);
                        // Every finished round adds an exit point while ends carries on into the
                        // next round.
                        ListAddWithWayNode(lCheckLAIteration, ends, 0);
                    }
                } while (ends.Count != 0);
                ends.MoveFrom(lCheckLAIteration);
            }
            finally
            {
                WayPointListCache.Put(lCheckLAIteration);
            }
        }
        /// <summary>
        /// Optionally consumes token 3. Node 0 tags skipping it and node 1 tags taking it, and both
        /// outcomes are returned.
        /// </summary>
        protected void Opt34(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                // The copy must be taken before Expect advances ends, because this copy becomes
                // the skip path that is added back at the end.
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                if (CheckLAToken(ends, 3))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 3);
                }
                // Union of skip and taken paths. With token 3 ahead, the caller continues from
                // positions both before and after that token.
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Chooses between an identifier (node 0) and token 3 (node 1). Each branch is checked
        /// separately against the same entry set.
        /// </summary>
        protected void Alt48(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    // This list is the set of tokens that can open the identifier branch. It
                    // equals the union of the three entry checks in Alt57: tokens 1 and 2 plus the
                    // keyword list there.
                    if (CheckLAToken(ends, 153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        // identifierWayCalc may advance ends by more than one token, and whatever
                        // it leaves is added to the result.
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 3))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 3);
                        lEndsList.AddFrom(ends);
                    }
                    // If neither an identifier start nor token 3 is ahead, lEndsList has received
                    // nothing from either branch.
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Chooses between the SQLTypeUser rule (node 0) and the wider set of forms handled by
        /// Alt50 (node 1).
        /// </summary>
        protected void Alt49(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    // Same start list as the identifier branch of Alt48, so SQLTypeUserWayCalc is
                    // entered only on a token that can begin an identifier.
                    if (CheckLAToken(ends, 153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1))
                    {
                        AddWayNode(ends, 0);
                        SQLTypeUserWayCalc(ends);
                        lEndsList.AddFrom(ends);
                    }
                    // The second alternative has no lookahead check. It always runs from the entry
                    // set, and Alt50 applies its own checks, so a position that took branch 0 is
                    // also explored here.
                    ends.CopyFrom(lCheckLA);
                    AddWayNode(ends, 1);
                    Alt50(ends);
                    lEndsList.AddFrom(ends);
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Four alternatives: one token from Alt51 (node 0), Alt52 followed by optional Opt37 (node
        /// 1), Alt54 followed by optional Opt38 (node 2), and Alt55 followed by optional Opt40 and
        /// Opt41 (node 3).
        /// </summary>
        protected void Alt50(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    // These 35 tokens are exactly the ones Alt51 can start with: 93 through 128
                    // without 108. Token 108 is read only as the second token after 107.
                    if (CheckLAToken(ends, 94, 95, 105, 114, 118, 125, 107, 128, 93, 117, 112, 119, 127, 115, 126, 123, 97, 124, 110, 122, 101, 100, 103, 99, 106, 98, 120, 121, 104, 102, 113, 109, 111, 116, 96))
                    {
                        AddWayNode(ends, 0);
                        Alt51(ends);
                        lEndsList.AddFrom(ends);
                    }
                    // Alternative 1 is unchecked because Alt52 has an empty branch. It can consume
                    // nothing and leave Opt37 to look at the next token.
                    ends.CopyFrom(lCheckLA);
                    AddWayNode(ends, 1);
                    Alt52(ends);
                    Opt37(ends);
                    lEndsList.AddFrom(ends);
                    ends.CopyFrom(lCheckLA);
                    // 141 and 142 are the two tokens Alt54 accepts, tested here in the order 142,
                    // 141.
                    if (CheckLAToken(ends, 142, 141))
                    {
                        AddWayNode(ends, 2);
                        Alt54(ends);
                        Opt38(ends);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    // 125 and 127 also belong to the Alt51 list. A position seeing either token
                    // therefore continues down both alternative 0 and alternative 3, and both
                    // results are kept.
                    if (CheckLAToken(ends, 127, 125))
                    {
                        AddWayNode(ends, 3);
                        Alt55(ends);
                        Opt40(ends);
                        Opt41(ends);
                        lEndsList.AddFrom(ends);
                    }
                    // The union of all four alternatives replaces the entry set as the result.
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Consumes one token from 93 to 128. Node k is token 93 + k for nodes 0 to 14. From node
        /// 15 onward the token is one higher because 107 takes 108 with it: token 110 is node 16,
        /// and token 128 is node 34.
        /// </summary>
        protected void Alt51(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                // The saved entry set is reused for all 35 checks below, one reload per
                // alternative.
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 93))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 93);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 94))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 94);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 95))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 95);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 96))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 96);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 97))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 97);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 98))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 98);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 99))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 99);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 100))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 100);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 101))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 101);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 102))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 102);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 103))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 103);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 104))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 104);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 105))
                    {
                        AddWayNode(ends, 12);
                        Expect(ends, 105);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 106))
                    {
                        AddWayNode(ends, 13);
                        Expect(ends, 106);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 107))
                    {
                        AddWayNode(ends, 14);
                        Expect(ends, 107);
                        // Alternative 14 is the only two-token entry: after 107 the path expects
                        // 108 before it is added to the result.
                        Expect(ends, 108);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 109))
                    {
                        AddWayNode(ends, 15);
                        Expect(ends, 109);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 110))
                    {
                        AddWayNode(ends, 16);
                        Expect(ends, 110);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 111))
                    {
                        AddWayNode(ends, 17);
                        Expect(ends, 111);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 112))
                    {
                        AddWayNode(ends, 18);
                        Expect(ends, 112);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 113))
                    {
                        AddWayNode(ends, 19);
                        Expect(ends, 113);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 114))
                    {
                        AddWayNode(ends, 20);
                        Expect(ends, 114);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 115))
                    {
                        AddWayNode(ends, 21);
                        Expect(ends, 115);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 116))
                    {
                        AddWayNode(ends, 22);
                        Expect(ends, 116);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 117))
                    {
                        AddWayNode(ends, 23);
                        Expect(ends, 117);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 118))
                    {
                        AddWayNode(ends, 24);
                        Expect(ends, 118);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 119))
                    {
                        AddWayNode(ends, 25);
                        Expect(ends, 119);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 120))
                    {
                        AddWayNode(ends, 26);
                        Expect(ends, 120);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 121))
                    {
                        AddWayNode(ends, 27);
                        Expect(ends, 121);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 122))
                    {
                        AddWayNode(ends, 28);
                        Expect(ends, 122);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 123))
                    {
                        AddWayNode(ends, 29);
                        Expect(ends, 123);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 124))
                    {
                        AddWayNode(ends, 30);
                        Expect(ends, 124);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 125))
                    {
                        AddWayNode(ends, 31);
                        Expect(ends, 125);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 126))
                    {
                        AddWayNode(ends, 32);
                        Expect(ends, 126);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 127))
                    {
                        AddWayNode(ends, 33);
                        Expect(ends, 127);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 128))
                    {
                        AddWayNode(ends, 34);
                        Expect(ends, 128);
                        lEndsList.AddFrom(ends);
                    }
                    // At most one of these single-token checks can pass for a given lookahead,
                    // since each tests a different token.
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Eleven alternatives. Node 0 is an empty branch that consumes nothing, so the entry
        /// positions always appear in the result unchanged, tagged 0.
        /// </summary>
        protected void Alt52(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    // No check and no Expect: the entry positions go straight into lEndsList.
                    AddWayNode(ends, 0);
                    lEndsList.AddFrom(ends);
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 129))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 129);
                        // After 129 an optional 130 may follow, handled by Opt35.
                        Opt35(ends);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 131))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 131);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    // Either 132 or 133, chosen by Alt53, then an optional 130 via Opt36.
                    if (CheckLAToken(ends, 132, 133))
                    {
                        AddWayNode(ends, 3);
                        Alt53(ends);
                        Opt36(ends);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 134))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 134);
                        // Alternative 4 needs two tokens in a row: 134, then 135.
                        Expect(ends, 135);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 136))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 136);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 137))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 137);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 138))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 138);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 139))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 139);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 140))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 140);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    // Token 139 also opens alternative 8, and both branches run. So 139 alone
                    // leaves tagged 8, while 139 followed by 130 leaves tagged 10.
                    if (CheckLAToken(ends, 139))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 139);
                        Expect(ends, 130);
                        lEndsList.AddFrom(ends);
                    }
                    // Because of the empty branch 0, the result is never empty when the entry set
                    // was not empty.
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Optional token 130 after 129. Node 0 skips it and node 1 consumes it.
        /// </summary>
        protected void Opt35(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                // Snapshot taken before Expect moves ends, so the position just after 129 is still
                // offered as a stopping point.
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                if (CheckLAToken(ends, 130))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130);
                }
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Token 132 gives node 0 and token 133 gives node 1. The caller has already checked that
        /// one of them is ahead.
        /// </summary>
        protected void Alt53(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 132))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 132);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 133))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 133);
                        lEndsList.AddFrom(ends);
                    }
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Same shape as Opt35: optional 130, skip tagged 0, taken tagged 1. It runs after Alt53
        /// instead of after 129.
        /// </summary>
        protected void Opt36(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                if (CheckLAToken(ends, 130))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130);
                }
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Optional group of three tokens in order: 32, 3, 33. The taken path is tagged 1, and the
        /// untouched copy tagged 0 is always added back.
        /// </summary>
        protected void Opt37(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                // Only the opening 32 is checked in advance. The following 3 and 33 are left to
                // Expect.
                if (CheckLAToken(ends, 32))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 32);
                    Expect(ends, 3);
                    Expect(ends, 33);
                }
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Token 141 gives node 0 and token 142 gives node 1. The index follows the check order
        /// here, not the order 142, 141 used in the Alt50 lookahead list.
        /// </summary>
        protected void Alt54(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 141))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 141);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 142))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 142);
                        lEndsList.AddFrom(ends);
                    }
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Optional group: 32, 3, an optional pair from Opt39, then 33. Skip is tagged 0 and taken
        /// is tagged 1.
        /// </summary>
        protected void Opt38(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                if (CheckLAToken(ends, 32))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 32);
                    Expect(ends, 3);
                    // Opt39 sits between the 3 and the closing 33, so it can add a second path
                    // that passes through 25 and 3 before 33 is expected.
                    Opt39(ends);
                    Expect(ends, 33);
                }
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Unlike the other Opt methods, the skip path is tagged only when token 33 is ahead, which
        /// is the token Opt38 expects right after this call.
        /// </summary>
        protected void Opt39(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                // The check runs on the copy, not on ends, so it does not affect the taken path
                // below.
                if (CheckLAToken(lCheckLA, 33))
                {
                    AddWayNode(lCheckLA, 0);
                }
                // Taken path: 25, then 3, tagged 1.
                if (CheckLAToken(ends, 25))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 25);
                    Expect(ends, 3);
                }
                // The copy is added back whether or not the check on 33 passed, so an untagged
                // skip path may reach the caller.
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Token 125 gives node 0 and token 127 gives node 1, matching the pair Alt50 checks before
        /// calling this method.
        /// </summary>
        protected void Alt55(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 125))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 125);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 127))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 127);
                        lEndsList.AddFrom(ends);
                    }
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Same optional 32, 3, 33 group as Opt37, here following Alt55 and followed in turn by
        /// Opt41.
        /// </summary>
        protected void Opt40(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                if (CheckLAToken(ends, 32))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 32);
                    Expect(ends, 3);
                    Expect(ends, 33);
                }
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Optional group: 143 or 144 via Alt56, then 125, then 145. Skip is tagged 0 and taken is
        /// tagged 1.
        /// </summary>
        protected void Opt41(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                AddWayNode(lCheckLA, 0);
                // Both possible openers are tested here, so Alt56 is entered only when one of them
                // is ahead.
                if (CheckLAToken(ends, 144, 143))
                {
                    AddWayNode(ends, 1);
                    Alt56(ends);
                    Expect(ends, 125);
                    Expect(ends, 145);
                }
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Token 143 gives node 0 and token 144 gives node 1, checked in that order.
        /// </summary>
        protected void Alt56(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 143))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 143);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 144))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 144);
                        lEndsList.AddFrom(ends);
                    }
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Matches token 1 (node 0), token 2 (node 1), or a keyword read through
        /// keywordAsIdentifierWayCalc (node 2).
        /// </summary>
        protected void Alt57(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 1);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 2))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 2);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    // This is the Alt48 identifier start list without 1 and 2. The three checks in
                    // this method therefore never pass for the same token.
                    if (CheckLAToken(ends, 153, 201, 160, 178, 195, 186, 192, 166, 181, 190, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 19, 172, 162, 169, 156))
                    {
                        AddWayNode(ends, 2);
                        keywordAsIdentifierWayCalc(ends);
                        lEndsList.AddFrom(ends);
                    }
                    // Exactly one alternative can contribute for a given token, because the three
                    // start sets do not overlap.
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// One of seven single tokens, tagged 0 to 6 in check order (3, 4, 63, 61, 62, 6, 5), or a
        /// string literal opened by token 7 (node 7). For example, token 61 leaves tagged 3.
        /// </summary>
        protected void Alt58(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.MoveFrom(ends);
                WayPointList lEndsList = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 3))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 3);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 4))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 4);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 63))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 63);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 61))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 61);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 62))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 62);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 6))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 6);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    if (CheckLAToken(ends, 5))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 5);
                        lEndsList.AddFrom(ends);
                    }
                    ends.CopyFrom(lCheckLA);
                    // This is the only branch that delegates, and stringLiteralWayCalc may consume
                    // more than the opening token 7.
                    if (CheckLAToken(ends, 7))
                    {
                        AddWayNode(ends, 7);
                        stringLiteralWayCalc(ends);
                        lEndsList.AddFrom(ends);
                    }
                    ends.MoveFrom(lEndsList);
                }
                finally
                {
                    WayPointListCache.Put(lEndsList);
                }
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
        /// <summary>
        /// Optional sequence: Opt43, an identifier, then token 76. Node 0 tags skipping it and node
        /// 1 tags taking it.
        /// </summary>
        protected void Opt42(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList lCheckLA = WayPointListCache.Get();
            try
            {
                lCheckLA.CopyFrom(ends);
                // The skip copy is tagged 0 only when an identifier start is ahead, but it is
                // added back to ends whether or not this check passes.
                if (CheckLAToken(lCheckLA, 153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1))
                {
                    AddWayNode(lCheckLA, 0);
                }
                // The taken path accepts the identifier start list plus token 76, so a position
                // seeing 76 also enters and runs Opt43 before the identifier.
                if (CheckLAToken(ends, 153, 201, 160, 178, 195, 186, 192, 166, 181, 2, 189, 176, 185, 157, 202, 191, 165, 184, 196, 193, 158, 180, 199, 173, 161, 171, 163, 182, 170, 177, 154, 197, 175, 155, 16, 15, 17, 159, 18, 167, 194, 164, 187, 174, 76, 200, 179, 188, 168, 198, 183, 190, 19, 172, 162, 169, 156, 1))
                {
                    AddWayNode(ends, 1);
                    Opt43(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 76);
                }
                // Both the skip copy and the advanced positions come back in ends, so the caller
                // sees the stopping points both before and after the sequence.
                ends.AddFrom(lCheckLA);
            }
            finally
            {
                WayPointListCache.Put(lCheckLA);
            }
        }
    }
}
