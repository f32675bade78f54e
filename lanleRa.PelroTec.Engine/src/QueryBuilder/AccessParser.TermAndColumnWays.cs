/*
 * Traces how a set of parse way points advances through operand, term, constant and
 * dotted-identifier rules without committing to a single parse. Each AltN method sets the incoming
 * points aside and retries them against every alternative whose lookahead tokens CheckLAToken
 * accepts. It tags each branch with AddWayNode and the branch index, then unions the ends of all
 * matched branches back into the caller's list. Each OptN method keeps a copy of the points that
 * skips the block next to the path that enters it, and merges the two. Opt28 through Opt31 nest
 * inside one another. Scratch lists are borrowed from Helpers.WayPointListCache and returned in
 * finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    #region Using


    #endregion

    internal partial class AccessParser : BaseParser
    {
        #region Alternative methods

        /// <summary>
        /// Chooses among five single-token alternatives, 311, 324, 325, 326 and 327. Each
        /// alternative whose lookahead check passes consumes its token with Expect, and the ends of
        /// every passing alternative are unioned into ends.
        /// </summary>
        protected void Alt23(WayPointList ends)
        {
            // An empty list is a dead path with nothing to advance, so the method returns at once
            // and borrows no scratch lists.
            if (ends.Count == 0) return;

            // Both scratch lists come from a shared pool and must go back through Put. The nested
            // try/finally blocks return them even if Expect or a nested call throws: alt_ends
            // first, then ends_copy.
            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                // The incoming points are parked here so that every alternative starts from the
                // same set, whatever an earlier branch did to ends.
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    // Restoring before each check matters: without it, the next alternative would
                    // be tested against the points left after the previous branch's Expect.
                    ends.CopyFrom(ends_copy);
                    // AddWayNode receives the alternative's zero-based position, here 0, so the
                    // branch taken is recorded on each path it extends.
                    if (CheckLAToken(ends, 311)) {AddWayNode(ends, 0);
                        // AddFrom accumulates rather than replaces, so alt_ends grows into the
                        // union of all matching branches.
                        Expect(ends, 311); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 324)) {AddWayNode(ends, 1);
                        Expect(ends, 324); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 325)) {AddWayNode(ends, 2);
                        Expect(ends, 325); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 326)) {AddWayNode(ends, 3);
                        Expect(ends, 326); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 327)) {AddWayNode(ends, 4);
                        Expect(ends, 327); alt_ends.AddFrom(ends); }
                    // ends takes the gathered union as its result. When no alternative matched,
                    // alt_ends is still empty, so nothing is carried forward.
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Chooses between two routes. On 322 or 321, one of those tokens is consumed through Alt25
        /// and expressionUnaryWayCalc follows. On a token in the large second set,
        /// expressionTermWayCalc is called directly. Both routes feed the same union.
        /// </summary>
        protected void Alt24(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    // Alt25 repeats the 322/321 check and consumes whichever token is present, so
                    // this lookahead and the consumed token stay in step.
                    if (CheckLAToken(ends, 322, 321)) { AddWayNode(ends, 0);
                        Alt25(ends);
                        expressionUnaryWayCalc(ends);
                        alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    // This token list alone decides whether expressionTermWayCalc is attempted for
                    // these points. A token missing from it leaves the branch unexplored, even if
                    // expressionTermWayCalc could accept that token.
                    if (CheckLAToken(ends, 221, 207, 296, 227, 268, 29, 57, 39, 185, 211, 11, 104, 212, 220, 169, 150, 286, 97, 197, 26, 155, 2, 36, 65, 266, 8, 225, 210, 174, 34, 258, 59, 308, 79, 194, 158, 94, 188, 146, 233, 247, 232, 10, 176, 103, 21, 235, 49, 156, 134, 281, 52, 217, 53, 24, 83, 186, 51, 265, 292, 46, 31, 195, 261, 166, 80, 17, 238, 297, 118, 71, 132, 260, 159, 62, 137, 256, 42, 110, 56, 144, 119, 86, 151, 115, 257, 19, 237, 199, 68, 4, 285, 109, 40, 85, 125, 173, 180, 96, 143, 120, 172, 287, 218, 178, 249, 300, 184, 190, 208, 50, 226, 136, 145, 187, 106, 7, 63, 67, 99, 192, 294, 70, 171, 223, 6, 84, 175, 183, 87, 245, 165, 228, 274, 282, 298, 89, 291, 61, 290, 152, 14, 154, 32, 33, 252, 205, 20, 13, 91, 279, 78, 259, 289, 230, 254, 88, 209, 30, 250, 253, 47, 141, 16, 301, 58, 276, 101, 76, 54, 304, 45, 25, 191, 73, 295, 193, 262, 77, 200, 196, 121, 93, 5, 135, 264, 138, 69, 198, 124, 163, 201, 82, 131, 214, 251, 129, 15, 219, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 112, 3, 288, 229, 102, 241, 123, 270, 277, 55, 275, 179, 139, 302, 272, 74, 114, 278, 157, 1, 48, 216, 303, 255, 244, 142, 242, 222, 243, 105, 153, 90, 170, 75, 9, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 248, 28, 128, 160, 72, 231, 140, 299, 284, 168, 41, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 108, 116, 27, 44, 204, 98, 127, 224, 239, 271, 126)) { AddWayNode(ends, 1);
                        expressionTermWayCalc(ends);
                        alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Consumes exactly one of 322 or 321, as alternatives 0 and 1. If the lookahead is
        /// neither, alt_ends stays empty and that is what ends receives.
        /// </summary>
        protected void Alt25(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 322)) {AddWayNode(ends, 0);
                        Expect(ends, 322); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 321)) {AddWayNode(ends, 1);
                        Expect(ends, 321); alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Advances the points across one operand by trying nine alternatives. They are: an
        /// expression between 308 and 309; constantWayCalc; dbColumnWayCalc; SQLFunctionWayCalc; a
        /// sub-select between 308 and 309; 117 followed by a sub-select between 308 and 309; and
        /// the single tokens 8, 9 and 10.
        /// </summary>
        protected void Alt26(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    // Alternatives 0 and 4 both start on 308. When the lookahead is 308, both the
                    // expressionWayCalc route and the subSelectStatementWayCalc route are traced
                    // and their ends unioned; the method does not pick one.
                    if (CheckLAToken(ends, 308)) { AddWayNode(ends, 0);
						Expect(ends, 308);
                        expressionWayCalc(ends);
                        // This Expect for 309 works on the ends that expressionWayCalc produced,
                        // not on the points the alternative started from.
                        Expect(ends, 309);
                        alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    // These ten token codes are the same ten that Alt27 handles one by one.
                    if (CheckLAToken(ends, 302, 6, 196, 1, 7, 276, 193, 120, 2, 5)) { AddWayNode(ends, 1);
                        constantWayCalc(ends); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    // This set overlaps the others. For example, 193, 276 and 120 also open the
                    // constantWayCalc branch, and 18 also opens SQLFunctionWayCalc. One lookahead
                    // can therefore start several alternatives, each adding its own ends.
                    if (CheckLAToken(ends, 221, 207, 296, 227, 268, 180, 57, 39, 185, 211, 11, 104, 212, 220, 169, 150, 286, 97, 197, 26, 155, 232, 36, 65, 266, 225, 210, 174, 34, 258, 59, 83, 79, 194, 158, 94, 188, 146, 233, 247, 237, 103, 21, 235, 49, 156, 134, 281, 52, 217, 53, 24, 186, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 238, 140, 297, 118, 71, 176, 260, 159, 62, 137, 256, 42, 110, 56, 29, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 96, 143, 61, 172, 287, 218, 249, 300, 184, 190, 208, 179, 226, 136, 50, 145, 187, 106, 63, 67, 99, 192, 294, 70, 171, 223, 175, 183, 87, 245, 86, 228, 274, 282, 298, 89, 291, 290, 152, 14, 154, 32, 33, 252, 205, 20, 13, 91, 279, 78, 259, 289, 230, 254, 88, 209, 30, 250, 253, 47, 141, 16, 301, 58, 243, 101, 76, 54, 304, 45, 25, 191, 108, 295, 193, 262, 77, 200, 121, 93, 135, 264, 138, 69, 198, 124, 276, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 112, 3, 288, 229, 102, 241, 123, 270, 277, 55, 275, 139, 178, 272, 74, 114, 278, 157, 48, 216, 303, 255, 244, 142, 242, 222, 105, 153, 90, 170, 75, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 248, 28, 120, 128, 84, 72, 231, 73, 299, 284, 168, 41, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 116, 27, 44, 204, 98, 127, 224, 239, 271, 126)) { AddWayNode(ends, 2);
                        dbColumnWayCalc(ends);
                        alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 18, 171, 264, 238, 87, 13, 194, 184, 4, 251, 140, 256, 12, 104, 169, 43, 11, 14, 187, 233, 89, 191, 16, 17, 275, 15, 24, 19, 3, 301, 54, 122, 32, 156)) { AddWayNode(ends, 3);
                        SQLFunctionWayCalc(ends); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 308)) { AddWayNode(ends, 4);
						Expect(ends, 308);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 309);
                        alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    // Alternative 5 runs as a chain: Expect 117, Expect 308,
                    // subSelectStatementWayCalc, Expect 309. Each step works on the ends left by
                    // the step before it.
                    if (CheckLAToken(ends, 117)) {AddWayNode(ends, 5);
                        Expect(ends, 117);
                        Expect(ends, 308);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 309);
                        alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    // The last three alternatives each consume one token. They get way-node
                    // indices 6, 7 and 8 while their tokens are 8, 9 and 10, because the index is
                    // the branch position, not the token code.
                    if (CheckLAToken(ends, 8)) { AddWayNode(ends, 6);
                        Expect(ends, 8); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 9)) { AddWayNode(ends, 7);
                        Expect(ends, 9); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 10)) { AddWayNode(ends, 8);
                        Expect(ends, 10); alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Dispatches over ten token codes with way-node indices 0 to 9. Nine of them are consumed
        /// directly with Expect; token 6 is handed to stringLiteralWayCalc instead.
        /// </summary>
        protected void Alt27(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 1)) {AddWayNode(ends, 0);
                        Expect(ends, 1); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 2)) {AddWayNode(ends, 1);
                        Expect(ends, 2); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 196)) {AddWayNode(ends, 2);
                        Expect(ends, 196); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    // Here stringLiteralWayCalc is called in place of Expect(ends, 6), so what
                    // this branch consumes is decided inside that method.
                    if (CheckLAToken(ends, 6)) { AddWayNode(ends, 3);
						stringLiteralWayCalc(ends);
                        alt_ends.AddFrom(ends);
					}
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 5)) { AddWayNode(ends, 4);
                        Expect(ends, 5); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 302)) {AddWayNode(ends, 5);
                        Expect(ends, 302); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 193)) {AddWayNode(ends, 6);
                        Expect(ends, 193);
                        alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 276)) {AddWayNode(ends, 7);
                        Expect(ends, 276);
                        alt_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 120)) {AddWayNode(ends, 8);
                        Expect(ends, 120);
                        alt_ends.AddFrom(ends);
                    }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 7)) {AddWayNode(ends, 9);
                        Expect(ends, 7);
                        alt_ends.AddFrom(ends);
                    }
                    // The result is the union of whichever of the ten branches matched. For points
                    // whose lookahead is none of the ten, nothing is carried forward.
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
            
        }

        #endregion
        #region Optional blocks

        /// <summary>
        /// Handles an optional prefix of up to four identifiers, each followed by 328 or 329. The
        /// body runs Opt29, then identifierWayCalc, then Alt31; Opt29 to Opt31 nest the same way
        /// with Alt30, Alt29 and Alt28. With all four levels taken, the consumed order is:
        /// identifier, Alt28 token, identifier, Alt29 token, identifier, Alt30 token, identifier,
        /// Alt31 token.
        /// </summary>
        protected void Opt28(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                // Unlike the Alt methods, ends keeps its points here. The copy carries the path
                // that skips the block, and ends carries the path that enters it.
                ends_copy.CopyFrom(ends);
                // The skip path is marked with way node 0 when the lookahead is in the same large
                // set that Alt26 checks before dbColumnWayCalc. Entering the block instead uses
                // the narrower 16-token set below.
                if (CheckLAToken(ends_copy, 221, 207, 296, 227, 268, 180, 57, 39, 185, 211, 11, 104, 212, 220, 169, 150, 286, 97, 197, 26, 155, 232, 36, 65, 266, 225, 210, 174, 34, 258, 59, 83, 79, 194, 158, 94, 188, 146, 233, 247, 237, 103, 21, 235, 49, 156, 134, 281, 52, 217, 53, 24, 186, 51, 265, 160, 292, 46, 31, 195, 261, 166, 80, 17, 238, 140, 297, 118, 71, 176, 260, 159, 62, 137, 256, 42, 110, 56, 29, 144, 119, 151, 115, 257, 19, 165, 199, 68, 4, 285, 109, 40, 85, 125, 173, 96, 143, 61, 172, 287, 218, 249, 300, 184, 190, 208, 179, 226, 136, 50, 145, 187, 106, 63, 67, 99, 192, 294, 70, 171, 223, 175, 183, 87, 245, 86, 228, 274, 282, 298, 89, 291, 290, 152, 14, 154, 32, 33, 252, 205, 20, 13, 91, 279, 78, 259, 289, 230, 254, 88, 209, 30, 250, 253, 47, 141, 16, 301, 58, 243, 101, 76, 54, 304, 45, 25, 191, 108, 295, 193, 262, 77, 200, 121, 93, 135, 264, 138, 69, 198, 124, 276, 163, 201, 82, 131, 214, 251, 132, 129, 15, 219, 92, 283, 35, 182, 161, 113, 267, 117, 22, 167, 95, 240, 38, 213, 162, 215, 189, 111, 246, 236, 280, 60, 81, 130, 112, 3, 288, 229, 102, 241, 123, 270, 277, 55, 275, 139, 178, 272, 74, 114, 278, 157, 48, 216, 303, 255, 244, 142, 242, 222, 105, 153, 90, 170, 75, 37, 12, 164, 107, 23, 66, 273, 64, 122, 43, 248, 28, 120, 128, 84, 72, 231, 73, 299, 284, 168, 41, 269, 133, 177, 100, 181, 18, 234, 263, 293, 149, 116, 27, 44, 204, 98, 127, 224, 239, 271, 126)) AddWayNode(ends_copy, 0);
                // The body is entered only on one of these 16 tokens. Opt29 runs before
                // identifierWayCalc, so deeper levels are consumed first.
                if (CheckLAToken(ends, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) {
                    AddWayNode(ends, 1);
                    Opt29(ends); identifierWayCalc(ends);
                    Alt31(ends);
                }
                // Merging the copy back gives callers both the points that entered the block and
                // those that passed it by.
                ends.AddFrom(ends_copy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Second level of the identifier prefix: optionally Opt30, then an identifier, then 328 or
        /// 329 through Alt30.
        /// </summary>
        protected void Opt29(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.CopyFrom(ends);
                // At this level the skip check and the entering check use the same 16 tokens, so
                // whenever the block can be entered, the skip path is marked and kept as well.
                if (CheckLAToken(ends_copy, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) AddWayNode(ends_copy, 0);
                if (CheckLAToken(ends, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) {
                    AddWayNode(ends, 1);
                    Opt30(ends); identifierWayCalc(ends);
                    Alt30(ends);
                }
                ends.AddFrom(ends_copy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Third level of the identifier prefix: optionally Opt31, then an identifier, then 328 or
        /// 329 through Alt29.
        /// </summary>
        protected void Opt30(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.CopyFrom(ends);
                // As in Opt29, skipping and entering share one token set, so both paths survive
                // together.
                if (CheckLAToken(ends_copy, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) AddWayNode(ends_copy, 0);
                if (CheckLAToken(ends, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) {
                    AddWayNode(ends, 1);
                    Opt31(ends); identifierWayCalc(ends);
                    Alt29(ends);
                }
                ends.AddFrom(ends_copy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Innermost level. It makes no further optional call, only an identifier followed by
        /// Alt28, so the prefix stops at four identifiers.
        /// </summary>
        protected void Opt31(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.CopyFrom(ends);
                if (CheckLAToken(ends_copy, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) AddWayNode(ends_copy, 0);
                if (CheckLAToken(ends, 14, 4, 54, 16, 18, 233, 171, 191, 15, 12, 11, 19, 3, 17, 87, 13)) {
                    AddWayNode(ends, 1);
                    identifierWayCalc(ends);
                    Alt28(ends);
                }
                ends.AddFrom(ends_copy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        #endregion
        #region Optional_Alternative bridged blocks

        /// <summary>
        /// Consumes 328 or 329 as alternatives 0 and 1. Alt29, Alt30 and Alt31 have the same body,
        /// one for each nesting level of the identifier prefix.
        /// </summary>
        protected void Alt28(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 328)) {AddWayNode(ends, 0);
                        Expect(ends, 328); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 329)) { AddWayNode(ends, 1);
                        Expect(ends, 329); alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Separator step for the Opt30 level: consumes 328 or 329, with the same dispatch as
        /// Alt28.
        /// </summary>
        protected void Alt29(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 328)) {AddWayNode(ends, 0);
                        Expect(ends, 328); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 329)) { AddWayNode(ends, 1);
                        Expect(ends, 329); alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Separator step for the Opt29 level: consumes 328 or 329, with the same dispatch as
        /// Alt28.
        /// </summary>
        protected void Alt30(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 328)) {AddWayNode(ends, 0);
                        Expect(ends, 328); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 329)) { AddWayNode(ends, 1);
                        Expect(ends, 329); alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        /// <summary>
        /// Separator step for the outermost Opt28 level. It consumes 328 or 329, and its ends
        /// become the points that leave the whole prefix.
        /// </summary>
        protected void Alt31(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList ends_copy = Helpers.WayPointListCache.Get();
            try
            {
                ends_copy.MoveFrom(ends);
                WayPointList alt_ends = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 328)) {AddWayNode(ends, 0);
                        Expect(ends, 328); alt_ends.AddFrom(ends); }
                    ends.CopyFrom(ends_copy);
                    if (CheckLAToken(ends, 329)) { AddWayNode(ends, 1);
                        Expect(ends, 329); alt_ends.AddFrom(ends); }
                    ends.MoveFrom(alt_ends);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(alt_ends);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(ends_copy);
            }
        }

        #endregion
    }
}
