/*
 * Extends the DB2 parser's way calculation with the choices, optional parts and repetitions that
 * follow an operand inside a condition or an arithmetic chain. Each method takes the current list
 * of way points, moves them forward over the tokens it accepts, and leaves in that same list the
 * way points that can continue after it. Alt methods save the incoming list, run each branch whose
 * lookahead check passes on a copy of it, and merge what survives. Opt methods merge a path that
 * skips a token with a path that consumes it. Iter methods loop until no way point is left and
 * gather every exit. Scratch lists are borrowed from Helpers.WayPointListCache and returned in
 * finally blocks, and AddWayNode tags each way point with the local index of the branch it took.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class DB2Parser : BaseParser
    { 
        /// <summary>
        /// Chooses among three operand forms: code 517, a logical expression and 518 (branch 0); an
        /// expression-like start followed by Alt28 and Alt29 (branch 1); and code 153 with a
        /// subselect between 517 and 518 (branch 2). The branches are not exclusive. Code 517 opens
        /// branch 0 and is also in branch 1's set, so with that lookahead both paths are followed
        /// and their ends are merged.
        /// </summary>
        protected void Alt27(WayPointList ends)
        {
            // With no live way points there is nothing to extend, and returning here also avoids
            // borrowing lists from the cache.
            if (ends.Count == 0) return;

            // oldends keeps the incoming way points for the whole method, so every branch starts
            // from the same input.
            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                // results collects the survivors of every branch that runs, and it becomes the
                // method's output.
                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    // Reloading ends from the saved input before each branch keeps tokens consumed
                    // by an earlier branch from affecting the next one.
                    ends.CopyFrom(oldends);
                    if (CheckLAToken(ends, new int[] { 517 }))
                    {
                        // The mark comes before any token is consumed, so these ways record that
                        // they took branch 0 of this choice.
                        AddWayNode(ends, 0);
                        Expect(ends, 517);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 518);
                        // AddFrom appends, so ways from several matching branches can sit side by
                        // side in results.
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    // Besides the codes an expression can start with, this set holds the codes
                    // Alt29's branches begin with, such as 563, 523, 203, 57 and 189. Alt28 may
                    // consume nothing, so the predicate tail can come first.
                    if (CheckLAToken(ends, new int[] {
                        164, 372, 155, 244,
                        283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110,
                        325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312,
                        348, 191, 72, 134, 377, 229, 163, 196, 427, 497, 386, 15,
                        371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115,
                        480, 299, 171, 428, 288, 383, 218, 365, 382, 201, 236, 144,
                        414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354,
                        263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505,
                        479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154,
                        458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105,
                        347, 3, 98, 148, 193, 265, 563, 152, 418, 404, 339, 187, 28,
                        406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 561,
                        375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37,
                        135, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 280,
                        89, 370, 301, 142, 401, 364, 529, 48, 492, 247, 205, 238,
                        106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 384, 260,
                        119, 173, 517, 456, 313, 87, 534, 402, 321, 289, 351, 475,
                        232, 121, 441, 131, 210, 62, 33, 486, 104, 355, 248, 51, 93,
                        450, 216, 240, 324, 132, 566, 329, 153, 159, 127, 165, 101,
                        559, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16,
                        327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310,
                        213, 85, 562, 243, 230, 361, 211, 136, 334, 141, 199, 158,
                        333, 241, 169, 341, 108, 391, 95, 335, 61, 19, 461, 496, 78,
                        374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472,
                        491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57,
                        12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502,
                        337, 373, 410, 146, 530, 295, 332, 293, 4, 438, 388, 202, 1,
                        52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 434,
                        362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449,
                        113, 261, 560, 453, 125, 84, 22, 195, 133, 481, 24, 407,
                        271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178,
                        368, 429, 30, 156, 246, 345, 182, 440, 71, 129, 197, 44,
                        424, 151, 50, 17, 184, 80, 122, 455, 359, 209, 352, 536,
                        253, 42, 273, 476, 495, 523, 66, 317, 387, 220, 446, 219, 6,
                        417, 92, 116, 222, 564, 81, 40, 198, 305, 565, 137, 471,
                        291, 477, 254, 436, 489, 55, 126, 308, 183, 298, 259, 58,
                        150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54,
                        285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223,
                        276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493,
                        379, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433,
                        212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 145,
                        275, 448, 59, 469, 452, 487, 274
                    }))
                    {
                        // Alt28 runs first and may pass the ways through unchanged via its empty
                        // branch; Alt29 then continues from whatever Alt28 leaves in ends.
                        AddWayNode(ends, 1);
                        Alt28(ends);
                         Alt29(ends);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 153 }))
                    {
                        // Branch 2 is a fixed sequence: 153 and 517, then the subselect, then 518.
                        // Each Expect must match in order for a way to reach results.
                        AddWayNode(ends, 2);
                        Expect(ends, 153);
                        Expect(ends, 517);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 518);
                        results.AddFrom(ends);
                    }

                    // Hands the merged survivors of all branches back to the caller through ends.
                    ends.MoveFrom(results);
                }
                finally 
                {
                    // Releasing in finally returns the list even when Expect or a nested way
                    // calculation throws; results must not be touched after this.
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                // oldends is released last, after the inner finally has already returned results.
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Decides what precedes the predicate tail: nothing (branch 0) or an expression (branch
        /// 1). Branch 0's 14 codes are exactly the union of the sets Alt29's six branches check, so
        /// the empty choice is offered only when a predicate could start at once. Codes such as 256
        /// and 189 are in both sets, so both branches can run for them.
        /// </summary>
        protected void Alt28(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    // When fStrictLogicalExpressions is set, && short-circuits and branch 0 is
                    // neither checked nor taken, so an expression must come before the predicate.
                    if (!fStrictLogicalExpressions && CheckLAToken(ends, new int[] {
                        563, 523, 256,
                        560, 561, 189, 203, 566, 562, 565, 217, 559, 564, 57
                    }))
                    {
                        // No token is consumed here; the ways pass through carrying only the
                        // branch mark.
                        AddWayNode(ends, 0);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    // This expression start set is shared with Alt31 and Alt32, and it lacks the
                    // comparison codes 559 to 566 that Alt27's larger set includes.
                    if (CheckLAToken(ends, new int[] {
                        164, 372, 155, 244, 283, 443,
                        166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38,
                        394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191,
                        145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15,
                        371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115,
                        480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144,
                        414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354,
                        263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505,
                        479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154,
                        458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105,
                        347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28,
                        406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375,
                        103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409,
                        296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301,
                        142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323,
                        174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87,
                        534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62,
                        33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132,
                        387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257,
                        192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326,
                        535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211,
                        136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95,
                        335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421,
                        503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117,
                        157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179,
                        393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293,
                        4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11,
                        432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269,
                        96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133,
                        481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445,
                        74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71,
                        129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352,
                        536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417,
                        92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254,
                        436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322,
                        408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21,
                        484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473,
                        20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60,
                        228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483,
                        68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469,
                        452, 487, 274
                    }))
                    {
                        AddWayNode(ends, 1);
                        // The expression calculation advances the ways over a whole expression
                        // before they join results.
                        expressionWayCalc(ends);
                        results.AddFrom(ends);
                    }

                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Builds the predicate tail after an operand from six branches. They are: 523 plus Alt30
        /// (non-strict only); a comparison operator plus Alt31; 203, an optional 256 and 257; and
        /// optional 256 before 217, 57 or 189, each with its own continuation. Code 523 starts both
        /// of the first two branches, and 256 starts the last three, so one lookahead can feed
        /// several branches whose survivors are merged.
        /// </summary>
        protected void Alt29(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    // In strict mode branch 0 is never tried, so 523 can then only be read through
                    // the comparison branch.
                    if (!fStrictLogicalExpressions)
                    {
                        if (CheckLAToken(ends, new int[] { 523 }))
                        {
                            AddWayNode(ends, 0);
                            Expect(ends, 523);
                            Alt30(ends);
                            results.AddFrom(ends);
                        }
                    }

                    // The restore runs even when branch 0 was skipped, so branch 1 always sees the
                    // original input.
                    ends.CopyFrom(oldends);

                    // These nine codes, 523 and 559 through 566, match the single-token branches
                    // of Alt33.
                    if (CheckLAToken(ends, new int[] {
                        563, 523,
                        560, 561, 566, 562, 565, 559, 564
                    }))
                    {
                        AddWayNode(ends, 1);
                        // The operator is read first, then Alt31 supplies the right-hand side,
                        // which may be a plain expression or expressionCompWithSetWayCalc.
                        comparisonOperatorWayCalc(ends);
                        Alt31(ends);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 203 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 203);
                        // Opt41 consumes 256 if it is next and otherwise offers a skip path
                        // checked against 257, which Expect then requires.
                        Opt41(ends);
                        Expect(ends, 257);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    // 256 is in the set because Opt42 may consume it before the required 217.
                    if (CheckLAToken(ends, new int[] { 256, 217 }))
                    {
                        AddWayNode(ends, 3);
                        Opt42(ends);
                        Expect(ends, 217);
                        expressionWayCalc(ends);
                        // Opt43 may extend the match with 146 and a further expression; its skip
                        // path is kept either way.
                        Opt43(ends);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 57, 256 }))
                    {
                        // Opt44 handles the optional 256, after which 57, an expression, 43 and a
                        // second expression must follow in that order.
                        AddWayNode(ends, 4);
                        Opt44(ends);
                        Expect(ends, 57);
                        expressionWayCalc(ends);
                        Expect(ends, 43);
                        expressionWayCalc(ends);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 189, 256 }))
                    {
                        AddWayNode(ends, 5);
                        // Opt45 handles the optional 256 before 189. What sits between 517 and 518
                        // is decided by Alt32.
                        Opt45(ends);
                        Expect(ends, 189);
                        Expect(ends, 517);
                        Alt32(ends);
                        Expect(ends, 518);
                        results.AddFrom(ends);
                    }

                    // Survivors of all six branches, possibly several for one lookahead, are
                    // returned together.
                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Picks the token after 523 in Alt29's branch 0: 496 gives mark 0 and 438 gives mark 1.
        /// For any other lookahead neither branch runs, and nothing is added to results.
        /// </summary>
        protected void Alt30(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 496 }))
                    {
                        AddWayNode(ends, 0);
                        // Each branch is a single Expect with no further calculation.
                        Expect(ends, 496);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 438 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 438);
                        results.AddFrom(ends);
                    }

                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Picks the right-hand side of a comparison: a plain expression (branch 0), or
        /// expressionCompWithSetWayCalc (branch 1) when the lookahead is 39, 44 or 347. Those three
        /// codes are also in branch 0's large set, so for them both readings are explored and both
        /// sets of survivors are kept.
        /// </summary>
        protected void Alt31(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] {
                        164, 372, 155, 244, 283, 443,
                        166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38,
                        394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191,
                        145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15,
                        371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115,
                        480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144,
                        414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354,
                        263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505,
                        479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154,
                        458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105,
                        347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28,
                        406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375,
                        103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409,
                        296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301,
                        142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323,
                        174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87,
                        534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62,
                        33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132,
                        387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257,
                        192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326,
                        535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211,
                        136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95,
                        335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421,
                        503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117,
                        157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179,
                        393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293,
                        4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11,
                        432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269,
                        96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133,
                        481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445,
                        74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71,
                        129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352,
                        536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417,
                        92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254,
                        436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322,
                        408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21,
                        484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473,
                        20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60,
                        228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483,
                        68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469,
                        452, 487, 274
                    }))
                    {
                        AddWayNode(ends, 0);
                        expressionWayCalc(ends);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    // These three codes are the ones Alt34 chooses between.
                    if (CheckLAToken(ends, new int[] { 39, 44, 347 }))
                    {
                        AddWayNode(ends, 1);
                        // Any way point that fails inside this calculation drops out before
                        // results gets it.
                        expressionCompWithSetWayCalc(ends);
                        results.AddFrom(ends);
                    }

                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Handles an optional 256 before the 257 that Alt29 expects next. The skip path is a copy
        /// of the input that gets mark 0 only when its check against 257 passes. The taken path
        /// gets mark 1 and consumes 256. Both paths are merged back into ends.
        /// </summary>
        protected void Opt41(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                // CopyFrom is used instead of MoveFrom because ends must keep its way points for
                // the taken path below.
                oldends.CopyFrom(ends);

                // The check runs on oldends, not ends, so the skip path is tested against the
                // token that must follow once 256 is left out.
                if (CheckLAToken(oldends, new int[] { 257 }))
                {
                    AddWayNode(oldends, 0);
                }
                if (CheckLAToken(ends, new int[] { 256 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 256);
                }

                // Merging the skip path into the taken path gives the caller both outcomes in one
                // list.
                ends.AddFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Same shape as Opt41, for Alt29 branch 3. The skip path is checked against 217, the token
        /// that must follow when 256 is absent, and the taken path consumes 256.
        /// </summary>
        protected void Opt42(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.CopyFrom(ends);

                if (CheckLAToken(oldends, new int[] { 217 }))
                {
                    AddWayNode(oldends, 0);
                }
                if (CheckLAToken(ends, new int[] { 256 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 256);
                }

                ends.AddFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Optional tail of 146 and an expression after Alt29 branch 3's expression. Unlike the
        /// other Opt methods, the skip path is marked 0 with no lookahead check, so it is always
        /// offered next to the taken path.
        /// </summary>
        protected void Opt43(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.CopyFrom(ends);

                // Skipping is always possible here, because the branch ends after this optional
                // part.
                AddWayNode(oldends, 0);
                if (CheckLAToken(ends, new int[] { 146 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 146);
                    // When 146 is present, a full expression must follow it for the taken path to
                    // survive.
                    expressionWayCalc(ends);
                }

                // Skip and taken paths are combined, so callers see ways both with and without the
                // 146 tail.
                ends.AddFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Same shape as Opt41, for Alt29 branch 4. The skip path is checked against 57, and the
        /// taken path consumes 256 before Expect(57) in the caller.
        /// </summary>
        protected void Opt44(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.CopyFrom(ends);

                if (CheckLAToken(oldends, new int[] { 57 }))
                {
                    AddWayNode(oldends, 0);
                }
                if (CheckLAToken(ends, new int[] { 256 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 256);
                }

                ends.AddFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Same shape as Opt41, for Alt29 branch 5. The skip path is checked against 189, and the
        /// taken path consumes 256 before Expect(189) in the caller.
        /// </summary>
        protected void Opt45(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.CopyFrom(ends);

                if (CheckLAToken(oldends, new int[] { 189 }))
                {
                    AddWayNode(oldends, 0);
                }
                if (CheckLAToken(ends, new int[] { 256 }))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 256);
                }

                ends.AddFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Chooses the content between 517 and 518 in Alt29 branch 5: a subselect (branch 0) when
        /// the lookahead is 517 or 339, or an expressions list (branch 1). Both codes are also in
        /// branch 1's set, so with either of them the subselect and list readings are explored
        /// together.
        /// </summary>
        protected void Alt32(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 517, 339 }))
                    {
                        AddWayNode(ends, 0);
                        // The subselect calculation does its own consuming of 517 or 339; no
                        // Expect comes first here.
                        subSelectStatementWayCalc(ends);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] {
                        164, 372, 155, 244, 283, 443,
                        166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38,
                        394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191,
                        145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15,
                        371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115,
                        480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144,
                        414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354,
                        263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505,
                        479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154,
                        458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105,
                        347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28,
                        406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375,
                        103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409,
                        296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301,
                        142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323,
                        174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87,
                        534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62,
                        33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132,
                        387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257,
                        192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326,
                        535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211,
                        136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95,
                        335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421,
                        503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117,
                        157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179,
                        393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293,
                        4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11,
                        432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269,
                        96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133,
                        481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445,
                        74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71,
                        129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352,
                        536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417,
                        92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254,
                        436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322,
                        408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21,
                        484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473,
                        20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60,
                        228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483,
                        68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469,
                        452, 487, 274
                    }))
                    {
                        AddWayNode(ends, 1);
                        // expressionsListWayCalc is given the same restored input as the subselect
                        // branch, not that branch's output.
                        expressionsListWayCalc(ends);
                        results.AddFrom(ends);
                    }

                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Offers nine one-token branches whose marks follow their order: 523 gives 0, and 559
        /// through 566 give 1 through 8. For example, a lookahead of 562 is recorded as mark 4.
        /// Each branch consumes only its own token.
        /// </summary>
        protected void Alt33(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    // The pattern is identical for every branch: check one code, mark its index,
                    // consume it, and add the survivors.
                    if (CheckLAToken(ends, new int[] { 523 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 523);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 559 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 559);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 560 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 560);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 561 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 561);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 562 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 562);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 563 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 563);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 564 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 564);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 565 }))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 565);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 566 }))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 566);
                        results.AddFrom(ends);
                    }

                    // The survivors of whichever branches matched are returned together.
                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Offers three one-token branches: 39 gives mark 0, 347 gives 1, and 44 gives 2. The marks
        /// follow branch order, not code value, so 347 gets 1 although it is the largest code.
        /// </summary>
        protected void Alt34(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 39 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 39);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 347 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 347);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 44 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 44);
                        results.AddFrom(ends);
                    }

                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Repeats an Alt35 operator followed by expressionFactorWayCalc zero or more times.
        /// oldends collects every way point that may stop: first the input itself, then the ways
        /// that have just finished a factor after each round. For example, with two operator–factor
        /// pairs ahead, oldends ends up holding exits after zero, one and two repetitions, and
        /// those exits replace ends.
        /// </summary>
        protected void Iter18(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                // The input is copied, not moved, because ends must still hold the way points for
                // the first round of the loop.
                oldends.CopyFrom(ends);
                // Mark 0 on the copy is the zero-repetition exit, so a bare operand with no
                // following operator still survives.
                AddWayNode(oldends, 0);

                // The loop exits only once ends is empty, so each round must either advance the
                // ways or drop them. A way that cannot take another operator has to leave the list
                // here.
                do
                {
                    // These are exactly the three codes Alt35 accepts. Mark 1 records that one
                    // more round was taken.
                    if (CheckLAToken(ends, new int[] { 530, 529, 531 }))
                    {
                        AddWayNode(ends, 1);
                        Alt35(ends);
                        expressionFactorWayCalc(ends);
                        // Ways that completed a factor are added to the exits with mark 0, while
                        // ends keeps them so the next round can try another operator.
                        ListAddWithWayNode(oldends, ends, 0);
                    }
                } while (ends.Count != 0);

                // The collected exits from every repetition count become the method's output.
                ends.MoveFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Picks the operator for Iter18: 529 gives mark 0, 530 gives 1, and 531 gives 2. Iter18
        /// lists the codes as 530, 529, 531, but the mark depends only on the branch here.
        /// </summary>
        protected void Alt35(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 529 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 529);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 530 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 530);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 531 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 531);
                        results.AddFrom(ends);
                    }

                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Repeats an Alt36 operator followed by expressionUnaryWayCalc zero or more times,
        /// gathering an exit after each completed operand. The structure mirrors Iter18: the input
        /// marked 0 is the zero-repetition exit, mark 1 starts another round, and the loop runs
        /// until ends is empty.
        /// </summary>
        protected void Iter19(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.CopyFrom(ends);
                // Without this mark on the copied input, an operand with no following operator
                // would produce no exit.
                AddWayNode(oldends, 0);

                do
                {
                    // The three codes are those Alt36 accepts; any other lookahead adds nothing
                    // this round.
                    if (CheckLAToken(ends, new int[] { 533, 522, 532 }))
                    {
                        AddWayNode(ends, 1);
                        Alt36(ends);
                        expressionUnaryWayCalc(ends);
                        // Each way that finished a unary operand becomes a possible exit, and it
                        // also stays in ends for another round.
                        ListAddWithWayNode(oldends, ends, 0);
                    }
                } while (ends.Count != 0);

                // The exits from all rounds are handed back through ends.
                ends.MoveFrom(oldends);
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }

        /// <summary>
        /// Picks the operator for Iter19: 522 gives mark 0, 532 gives 1, and 533 gives 2. Each
        /// branch consumes exactly one token, and survivors of any matching branch are merged.
        /// </summary>
        protected void Alt36(WayPointList ends)
        {
            if (ends.Count == 0) return;

            WayPointList oldends = Helpers.WayPointListCache.Get();

            try
            {
                oldends.MoveFrom(ends);

                WayPointList results = Helpers.WayPointListCache.Get();

                try
                {
                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 522 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 522);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 532 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 532);
                        results.AddFrom(ends);
                    }

                    ends.CopyFrom(oldends);

                    if (CheckLAToken(ends, new int[] { 533 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 533);
                        results.AddFrom(ends);
                    }

                    // The ways left after the single consumed operator are returned together.
                    ends.MoveFrom(results);
                }
                finally 
                {
                    Helpers.WayPointListCache.Put(results);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(oldends);
            }
        }
    }
}
