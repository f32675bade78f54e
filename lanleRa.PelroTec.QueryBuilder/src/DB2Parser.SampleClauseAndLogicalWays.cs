/*
 * Parsing steps that advance a set of parse ways through small grammar fragments, all sharing the
 * same pattern. Each method receives the live ways in ends, tests each way's next token against a
 * fixed token list with CheckLAToken, records the branch taken with AddWayNode, consumes tokens
 * with Expect, and calls rule methods such as expressionWayCalc. The ways that survive are left in
 * ends for the caller. The Alt methods merge the results of every alternative whose test passes,
 * the Opt methods merge a skipped path with a taken path, and the Iter methods repeat a fragment
 * until no way can go on. Scratch lists come from WayPointListCache and go back to it in finally
 * blocks.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using lanleRa.PelroTec.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class DB2Parser : BaseParser
    {
        /// <summary>
        /// Alternation between subTableSourceWayCalc (branch 0) and tableSourceInnerWayCalc (branch
        /// 1). Both branches are tried from the same starting ways, and the result is the union of
        /// what each leaves. Both lookahead lists hold the same tokens, so any way that passes one
        /// test also passes the other. Both sub-rules then run, and ambiguity is kept rather than
        /// resolved here. For example, if old holds two ways, branch 0 leaves one and branch 1
        /// leaves two, then ends comes out with three ways.
        /// </summary>
        protected void Alt23(WayPointList ends)
        {
            // With no live way there is nothing to parse, so the method returns before taking any
            // list from the pool, and ends stays empty.
            if (ends.Count == 0)
            {
                return;
            }
            // Portion of input used for alternation
            WayPointList old = WayPointListCache.Get();
            try
            {
                // The starting ways are kept in old so that each alternative can begin from them
                // after an earlier alternative has changed ends.
                old.MoveFrom(ends);

                // A partial set of result ways gathered from the alternation
                // clauses computed so far.
                WayPointList cumulEnds = WayPointListCache.Get();
                // Every list taken from WayPointListCache is returned in a finally block, so the
                // pool gets it back even if a called rule throws. A list must not be used after it
                // is put back.
                try
                {
                    // 0 : subTableSource 
                    ends.CopyFrom(old);
                    // ends was just reset from old, so this test runs on the original ways and not
                    // on anything a previous branch left behind.
                    if (CheckLAToken(ends, new int[]
                    {
                        164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 394, 147,
                        88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 72, 134, 377, 229, 163, 196, 427, 169, 497,
                        15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383,
                        218, 365, 434, 201, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225,
                        91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123,
                        415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204,
                        303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 135, 409, 296, 268,
                        406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363,
                        323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232,
                        121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159,
                        127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326,
                        36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391,
                        95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491,
                        256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179,
                        393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411,
                        286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292,
                        449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76,
                        494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50,
                        17, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222,
                        119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58,
                        150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412,
                        331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60,
                        228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 145,
                        275, 448, 59, 419, 452, 487, 274
                    }))
                    {
                        // Branch number 0 is recorded on the ways before the sub-rule runs, so
                        // each result way carries which alternative produced it.
                        AddWayNode(ends, 0);
                        // The sub-rule advances ends in place; whatever ways it leaves are the
                        // results of this branch.
                        subTableSourceWayCalc(ends);
                        // Results are gathered in cumulEnds because the next alternative will
                        // overwrite ends with old.
                        cumulEnds.AddFrom(ends);
                    }
                    // 1 : tableSourceInner 
                    ends.CopyFrom(old);
                    // Same test as branch 0, on ends freshly reset from old by the preceding
                    // CopyFrom.
                    if (CheckLAToken(ends, new int[]
                    {
                        164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 394, 147,
                        88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 72, 134, 377, 229, 163, 196, 427, 169, 497,
                        15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383,
                        218, 365, 434, 201, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225,
                        91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123,
                        415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204,
                        303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 135, 409, 296, 268,
                        406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363,
                        323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232,
                        121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159,
                        127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326,
                        36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391,
                        95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491,
                        256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179,
                        393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411,
                        286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292,
                        449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76,
                        494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50,
                        17, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222,
                        119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58,
                        150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412,
                        331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60,
                        228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 145,
                        275, 448, 59, 419, 452, 487, 274
                    }))
                    {
                        // Recorded as branch 1 so these results can be told apart from branch 0's
                        // in the merged set.
                        AddWayNode(ends, 1);
                        tableSourceInnerWayCalc(ends);
                        // When this branch's test fails, nothing is added, and cumulEnds holds
                        // only branch 0's results.
                        cumulEnds.AddFrom(ends);
                    }

                    // ends takes the merged results of every branch that passed its test. If
                    // neither test passed, ends is left with no ways.
                    ends.MoveFrom(cumulEnds);
                }
                finally
                {
                    // Freed before old because it was taken after it; the nested finally blocks
                    // return the lists in reverse order.
                    WayPointListCache.Put(cumulEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(old);
            }
        }

        /// <summary>
        /// Repetition of token 9 followed by specificConditionValueWayCalc, zero or more times.
        /// firstEnds collects every point where the loop could stop, and ends carries the ways
        /// still inside the loop.
        /// </summary>
        protected void Iter12(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }

            // Taken from the pool and returned in the finally block below, whatever happens in the
            // loop.
            WayPointList firstEnds = WayPointListCache.Get();
            try
            {
                // A copy of the entry ways is the zero-repetition result: the loop may be skipped
                // entirely.
                firstEnds.CopyFrom(ends);
                // Way node 0 marks leaving the loop, and node 1 marks doing one more round.
                AddWayNode(firstEnds, 0);
                // The loop ends only when ends is empty. It therefore relies on CheckLAToken,
                // Expect and the called rule dropping ways that cannot continue; ways that stay
                // alive go round again.
                do
                {
                    // 0 : specificConditionValue 
                    if (CheckLAToken(ends, new int[]
                    {
                        9
                    }))
                    {
                        // Marks one more round on the ways whose next token is 9.
                        AddWayNode(ends, 1);
                        // Consumes token 9 before the repeated value is parsed.
                        Expect(ends, 9);
                        specificConditionValueWayCalc(ends);
                        // After each round, the ways reached are added to firstEnds with way node
                        // 0, so stopping after one, two or more rounds are all kept as possible
                        // results.
                        ListAddWithWayNode(firstEnds, ends, 0);
                    }
                } while (ends.Count != 0);
                // The result is every exit point gathered across all rounds, not just the ways
                // from the last round.
                ends.MoveFrom(firstEnds);
            }
            finally
            {
                WayPointListCache.Put(firstEnds);
            }
        }

        /// <summary>
        /// Alternation where branch 0 consumes token 45 and branch 1 consumes nothing, only
        /// checking that the next token is in a long list. Token 45 is also in branch 1's list, so
        /// a way facing 45 can keep both branches: one past the token and one still before it.
        /// </summary>
        protected void Alt24(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            // Portion of input used for alternation
            WayPointList old = WayPointListCache.Get();
            try
            {
                // Holds the starting ways so both branches test the same input.
                old.MoveFrom(ends);
                // A partial set of result ways gathered from the alternation
                // clauses computed so far.
                WayPointList cumulEnds = WayPointListCache.Get();
                try
                {
                    // Starts branch 0 from the saved ways.
                    ends.CopyFrom(old);
                    if (CheckLAToken(ends, new int[]
                    {
                        45
                    }))
                    {
                        // Branch 0 is recorded before Expect consumes the token.
                        AddWayNode(ends, 0);
                        // Consumes token 45; no sub-rule follows in this branch.
                        Expect(ends, 45);
                        cumulEnds.AddFrom(ends);
                    }
                    // Resets ends so branch 1 does not start from the position after token 45.
                    ends.CopyFrom(old);
                    // Only a lookahead check: on success branch 1 adds its node and keeps the ways
                    // at their current position without consuming anything.
                    if (CheckLAToken(ends, new int[]
                    {
                        164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88,
                        231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15,
                        371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218,
                        365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225,
                        91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168,
                        300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123,
                        415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204,
                        303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226,
                        233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174,
                        277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441,
                        210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165,
                        101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344,
                        90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89,
                        61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385,
                        392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413,
                        128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287,
                        304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261,
                        453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74,
                        162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372,
                        80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119,
                        81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150,
                        360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331,
                        490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228,
                        506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275,
                        448, 59, 419, 452, 487, 274
                    }))
                    {
                        // The ways here have not moved past any token; only the branch number is
                        // added.
                        AddWayNode(ends, 1);
                        cumulEnds.AddFrom(ends);
                    }
                    // ends gets both branches' results. With token 45 next, it may hold the way
                    // after 45 and the way still before it.
                    ends.MoveFrom(cumulEnds);
                }
                finally
                {
                    // Returned to the pool in the finally block so it is freed on both normal
                    // return and exception.
                    WayPointListCache.Put(cumulEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(old);
            }
        }

        /// <summary>
        /// Optional list of expressions. Way node 0 means the list is absent, and node 1 means an
        /// expression followed by more comma-free repetitions through Iter13. The result is the
        /// union of the absent path and the taken path.
        /// </summary>
        protected void Opt37(WayPointList ends)
        {
            // An empty set of ways yields an empty result, and no pool list is taken.
            if (ends.Count == 0)
            {
                return;
            }
            {
                // firstEnds holds the skip path and is returned to the pool in the finally block.
                WayPointList firstEnds = WayPointListCache.Get();
                try
                {
                    // A copy of the entry ways, so the skip path is unaffected by whatever the
                    // taken path does to ends.
                    firstEnds.CopyFrom(ends);
                    // Marks the skip path before it is merged back.
                    AddWayNode(firstEnds, 0);
                    // Only ways whose next token is in this list take the optional part; the
                    // others end up only on the skip path.
                    if (CheckLAToken(ends, new int[]
                    {
                        164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147,
                        88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169,
                        497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428,
                        288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354,
                        263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227,
                        485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114,
                        279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187,
                        28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221,
                        189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401,
                        364, 529, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382,
                        456, 313, 87, 534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248,
                        51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192,
                        245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310, 213, 85, 243,
                        230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 335, 61, 19, 461, 496,
                        78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117,
                        157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410,
                        146, 530, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444,
                        25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84,
                        22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368,
                        429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209,
                        352, 536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40,
                        198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322,
                        408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284,
                        223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506,
                        416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448,
                        59, 469, 452, 487, 274
                    }))
                    {
                        // Recorded before parsing so the taken path is told apart from the skip
                        // path in the merged result.
                        AddWayNode(ends, 1);
                        // Parses the first expression, then Iter13 handles any further ones.
                        expressionWayCalc(ends);
                        // Iter13 returns at once if expressionWayCalc left no way.
                        Iter13(ends);
                    }
                    // Both outcomes are kept: the taken path's ways plus the skip path, so a
                    // following rule can continue from either.
                    ends.AddFrom(firstEnds);
                }
                finally
                {
                    WayPointListCache.Put(firstEnds);
                }
            }
        }

        /// <summary>
        /// Repeats token 9 followed by expressionWayCalc zero or more times. It uses the same
        /// exit-set pattern as Iter12: firstEnds gathers every stopping point and becomes the
        /// result.
        /// </summary>
        protected void Iter13(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }

            WayPointList firstEnds = WayPointListCache.Get();
            try
            {
                // The entry ways are an exit point with zero repetitions.
                firstEnds.CopyFrom(ends);
                // Node 0 is the loop exit, and node 1 is another round.
                AddWayNode(firstEnds, 0);
                // Continues while any way is alive; ways that do not face token 9 or fail inside
                // the round must drop out for the loop to stop.
                do
                {
                    // 0 : expression 
                    if (CheckLAToken(ends, new int[]
                    {
                        9
                    }))
                    {
                        // Marks one more round for ways whose next token is 9.
                        AddWayNode(ends, 1);
                        // Consumes token 9 before the next expression is parsed.
                        Expect(ends, 9);
                        expressionWayCalc(ends);
                        // The ways after this round are added to firstEnds with exit node 0, so
                        // the list may stop here.
                        ListAddWithWayNode(firstEnds, ends, 0);
                    }
                } while (ends.Count != 0);
                // The result is every exit point from zero rounds upward.
                ends.MoveFrom(firstEnds);
            }
            finally
            {
                // Returned to the pool on every path out of the loop.
                WayPointListCache.Put(firstEnds);
            }
        }

        /// <summary>
        /// Alternation between two single tokens: branch 0 consumes token 527 and branch 1 consumes
        /// token 365. Each token appears in only one branch's test, so a way takes at most one
        /// branch.
        /// </summary>
        protected void Alt25(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            // Portion of input used for alternation
            WayPointList old = WayPointListCache.Get();
            try
            {
                // Saved so each branch starts from the same ways.
                old.MoveFrom(ends);
                // A partial set of result ways gathered from the alternation
                // clauses computed so far.
                WayPointList cumulEnds = WayPointListCache.Get();
                try
                {
                    // Begins branch 0 from the saved ways.
                    ends.CopyFrom(old);
                    // Branch 0 applies only to ways whose next token is 527.
                    if (CheckLAToken(ends, new int[]
                    {
                        527
                    }))
                    {
                        // Branch number recorded before the token is consumed.
                        AddWayNode(ends, 0);
                        Expect(ends, 527);
                        cumulEnds.AddFrom(ends);
                    }
                    // Resets ends so branch 1 does not see the position after token 527.
                    ends.CopyFrom(old);
                    // Branch 1 applies only to ways whose next token is 365.
                    if (CheckLAToken(ends, new int[]
                    {
                        365
                    }))
                    {
                        // Branch 1 is marked, then token 365 is consumed.
                        AddWayNode(ends, 1);
                        Expect(ends, 365);
                        cumulEnds.AddFrom(ends);
                    }

                    // ends holds the ways from whichever branch matched; a way facing neither
                    // token is dropped.
                    ends.MoveFrom(cumulEnds);
                }
                finally
                {
                    WayPointListCache.Put(cumulEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(old);
            }
        }

        /// <summary>
        /// Optional part: token 528, token 517, an expression, then token 518. Node 0 marks
        /// skipping it, and node 1 marks taking it.
        /// </summary>
        protected void Opt38(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            {
                WayPointList firstEnds = WayPointListCache.Get();
                try
                {
                    // The skip path is a copy of the entry ways, so it stays unaffected by the
                    // Expect calls below.
                    firstEnds.CopyFrom(ends);
                    // Marks the skip path.
                    AddWayNode(firstEnds, 0);
                    // Only ways facing token 528 take the optional part.
                    if (CheckLAToken(ends, new int[]
                    {
                        528
                    }))
                    {
                        // Records the taken path before the four parts are consumed.
                        AddWayNode(ends, 1);
                        Expect(ends, 528);
                        // Each Expect consumes one fixed token in order: first 528, then 517 here,
                        // with token 518 after the expression.
                        Expect(ends, 517);
                        // Parses the expression between the two fixed tokens.
                        expressionWayCalc(ends);
                        Expect(ends, 518);
                    }
                    // The result joins the ways that took the part with the skip path.
                    ends.AddFrom(firstEnds);
                }
                finally
                {
                    WayPointListCache.Put(firstEnds);
                }
            }
        }

        /// <summary>
        /// Optional token 386. It differs from the other Opt methods in how the skip path is
        /// handled. The skip path is checked against token 7 before it gets way node 0, and the
        /// taken path gets node 1 and consumes token 386.
        /// </summary>
        protected void Opt39(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            {
                WayPointList firstEnds = WayPointListCache.Get();
                try
                {
                    // The skip path starts as a copy of the entry ways.
                    firstEnds.CopyFrom(ends);

                    // The lookahead test here runs on firstEnds, the skip path, not on ends. Node
                    // 0 is added only when the next token there is 7.
                    if (CheckLAToken(firstEnds, new int[]
                    {
                        7
                    }))
                    {
                        // The skip-path marker is added only inside this test.
                        AddWayNode(firstEnds, 0);
                    }
                    // The taken path is tested on ends for token 386.
                    if (CheckLAToken(ends, new int[]
                    {
                        386
                    }))
                    {
                        // Records the taken path before token 386 is consumed.
                        AddWayNode(ends, 1);
                        Expect(ends, 386);
                    }

                    // firstEnds is merged whether or not the token 7 test passed.
                    ends.AddFrom(firstEnds);
                }
                finally
                {
                    WayPointListCache.Put(firstEnds);
                }
            }
        }

        /// <summary>
        /// Optional part: token 526, token 1, then any number of further token-9 token-1 pairs
        /// through Iter14. Node 0 is the skip path, and node 1 is the taken path.
        /// </summary>
        protected void Opt40(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            {
                WayPointList firstEnds = WayPointListCache.Get();
                try
                {
                    // The skip path copy, merged back at the end.
                    firstEnds.CopyFrom(ends);
                    // Marks the skip path.
                    AddWayNode(firstEnds, 0);
                    // Only ways facing token 526 take the optional part.
                    if (CheckLAToken(ends, new int[]
                    {
                        526
                    }))
                    {
                        // Marks the taken path before any token is consumed.
                        AddWayNode(ends, 1);
                        Expect(ends, 526);
                        // Consumes the token 1 that must follow token 526.
                        Expect(ends, 1);
                        // Repeats token 9 followed by token 1 zero or more times.
                        Iter14(ends);
                    }
                    // The result unions the taken path and the skip path.
                    ends.AddFrom(firstEnds);
                }
                finally
                {
                    WayPointListCache.Put(firstEnds);
                }
            }
        }

        /// <summary>
        /// Repeats the token pair 9 then 1 zero or more times. Unlike Iter13, no rule method runs
        /// inside the loop; only fixed tokens are consumed.
        /// </summary>
        protected void Iter14(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }

            WayPointList firstEnds = WayPointListCache.Get();
            try
            {
                // The entry ways are the result for zero repetitions.
                firstEnds.CopyFrom(ends);
                // Node 0 is the exit, and node 1 is one more pair.
                AddWayNode(firstEnds, 0);
                do
                {
                    // Ways facing token 9 go round again; other ways must drop out for the loop to
                    // end.
                    if (CheckLAToken(ends, new int[]
                    {
                        9
                    }))
                    {
                        // Marks another round.
                        AddWayNode(ends, 1);
                        // Consumes the pair: first token 9, then token 1.
                        Expect(ends, 9);
                        Expect(ends, 1);
                        // After each round, the ways reached join the exit set with node 0.
                        ListAddWithWayNode(firstEnds, ends, 0);
                    }
                } while (ends.Count != 0);
                // The result is every exit point reached.
                ends.MoveFrom(firstEnds);
            }
            finally
            {
                WayPointListCache.Put(firstEnds);
            }
        }

        /// <summary>
        /// Repeats joinedTableWayCalc zero or more times. The loop keeps going while the next token
        /// is one of seven tokens, and no separator token is consumed by this method.
        /// </summary>
        protected void Iter15(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }

            WayPointList firstEnds = WayPointListCache.Get();
            try
            {
                // The zero-repetition result is the entry ways.
                firstEnds.CopyFrom(ends);
                // Node 0 is the exit, and node 1 is another joined table.
                AddWayNode(firstEnds, 0);
                // Stops only when ends is empty, so joinedTableWayCalc and the lookahead test must
                // eventually drop every way.
                do
                {
                    // 0 : joinedTable 
                    if (CheckLAToken(ends, new int[]
                    {
                        209, 9, 320, 88, 216, 167, 196
                    }))
                    {
                        // Marks another round before the rule consumes input.
                        AddWayNode(ends, 1);
                        // Parses one more joined table. It is entered only through the seven-token
                        // test, so a way whose next token is outside that list stops here.
                        joinedTableWayCalc(ends);
                        // The ways after this round join the exit set.
                        ListAddWithWayNode(firstEnds, ends, 0);
                    }
                } while (ends.Count != 0);
                // All exit points become the result.
                ends.MoveFrom(firstEnds);
            }
            finally
            {
                // Returned to the pool on every path.
                WayPointListCache.Put(firstEnds);
            }
        }

        /// <summary>
        /// Repeats token 9 followed by expressionWayCalc zero or more times, in the same shape as
        /// Iter13.
        /// </summary>
        protected void Iter16(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }

            WayPointList firstEnds = WayPointListCache.Get();
            try
            {
                // Entry ways are the zero-repetition exit.
                firstEnds.CopyFrom(ends);
                // Node 0 is the exit, and node 1 is another round.
                AddWayNode(firstEnds, 0);
                // The loop runs until no way is left in ends.
                do
                {
                    // 0 : expression 
                    if (CheckLAToken(ends, new int[]
                    {
                        9
                    }))
                    {
                        // Marks another round for ways facing token 9.
                        AddWayNode(ends, 1);
                        // Consumes token 9 before the expression.
                        Expect(ends, 9);
                        expressionWayCalc(ends);
                        // Adds the ways after this round to the exit set.
                        ListAddWithWayNode(firstEnds, ends, 0);
                    }
                } while (ends.Count != 0);
                // The result is every possible stopping point.
                ends.MoveFrom(firstEnds);
            }
            finally
            {
                WayPointListCache.Put(firstEnds);
            }
        }

        /// <summary>
        /// Repeats token 43 followed by expressionNotWayCalc zero or more times, gathering stopping
        /// points in firstEnds.
        /// </summary>
        protected void Iter17(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }

            WayPointList firstEnds = WayPointListCache.Get();
            try
            {
                // Entry ways are the zero-repetition exit.
                firstEnds.CopyFrom(ends);
                // Node 0 is the exit, and node 1 is another round.
                AddWayNode(firstEnds, 0);
                // The loop ends once no way faces token 43 or survives the round.
                do
                {
                    if (CheckLAToken(ends, new int[]
                    {
                        43
                    }))
                    {
                        // Marks another round before the token is consumed.
                        AddWayNode(ends, 1);
                        // Consumes token 43, then parses the following part with
                        // expressionNotWayCalc.
                        Expect(ends, 43);
                        expressionNotWayCalc(ends);
                        // Ways after this round join the exit set.
                        ListAddWithWayNode(firstEnds, ends, 0);
                    }
                } while (ends.Count != 0);
                // All stopping points become the result.
                ends.MoveFrom(firstEnds);
            }
            finally
            {
                WayPointListCache.Put(firstEnds);
            }
        }

        /// <summary>
        /// Alternation: branch 0 is token 256 followed by expressionNotWayCalc, and branch 1 is
        /// expressionLogicalTermWayCalc. Token 256 is also in branch 1's lookahead list, so a way
        /// facing it can try both branches, and whatever both leave is merged.
        /// </summary>
        protected void Alt26(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            // Portion of input used for alternation
            WayPointList old = WayPointListCache.Get();
            try
            {
                // Saved so both branches start from the same ways.
                old.MoveFrom(ends);
                // A partial set of result ways gathered from the alternation
                // clauses computed so far.
                WayPointList cumulEnds = WayPointListCache.Get();
                try
                {
                    // Branch 0 starts from the saved ways.
                    ends.CopyFrom(old);
                    // Branch 0 applies only to ways whose next token is 256.
                    if (CheckLAToken(ends, new int[]
                    {
                        256
                    }))
                    {
                        // Records branch 0 before consuming token 256.
                        AddWayNode(ends, 0);
                        Expect(ends, 256);
                        // Parses what follows token 256 with expressionNotWayCalc.
                        expressionNotWayCalc(ends);
                        cumulEnds.AddFrom(ends);
                    }
                    // Resets ends so branch 1 starts before token 256, not after it.
                    ends.CopyFrom(old);
                    // Branch 1's test list; a way whose next token is in it goes on to
                    // expressionLogicalTermWayCalc.
                    if (CheckLAToken(ends, new int[]
                    {
                        164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147,
                        88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 72, 134, 377, 229, 163, 196, 427, 497, 386,
                        15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383,
                        218, 365, 382, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14,
                        225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83,
                        111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346,
                        397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 563, 152, 418, 404, 339, 187, 28, 406,
                        425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 561, 375, 103, 99, 239, 63, 399, 459, 221, 189,
                        507, 149, 37, 135, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 280, 89, 370, 301, 142, 401,
                        364, 529, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 384, 260, 119,
                        173, 517, 456, 313, 87, 534, 402, 321, 289, 351, 475, 232, 121, 441, 131, 210, 62, 33, 486, 104,
                        355, 248, 51, 93, 450, 216, 240, 324, 132, 566, 329, 153, 159, 127, 165, 101, 559, 79, 311, 31,
                        309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310,
                        213, 85, 562, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 169, 341, 108, 391, 95, 335,
                        61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385,
                        392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413,
                        128, 502, 337, 373, 410, 146, 530, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286,
                        287, 304, 11, 432, 444, 25, 18, 434, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449,
                        113, 261, 560, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76,
                        494, 445, 74, 162, 178, 368, 429, 30, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50,
                        17, 184, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 523, 66, 317, 387, 220, 446,
                        219, 6, 417, 92, 116, 222, 564, 81, 40, 198, 305, 565, 137, 471, 291, 477, 254, 436, 489, 55,
                        126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272,
                        21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34,
                        23, 343, 493, 379, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435,
                        307, 186, 29, 423, 255, 86, 145, 275, 448, 59, 469, 452, 487, 274
                    }))
                    {
                        // Records branch 1 before the sub-rule runs.
                        AddWayNode(ends, 1);
                        // The sub-rule advances ends in place, leaving this branch's ways.
                        expressionLogicalTermWayCalc(ends);
                        cumulEnds.AddFrom(ends);
                    }

                    // ends gets the union of both branches' ways; it is empty if neither test
                    // passed.
                    ends.MoveFrom(cumulEnds);
                }
                finally
                {
                    WayPointListCache.Put(cumulEnds);
                }
            }
            finally
            {
                // The outer list is returned last, after cumulEnds, matching the order the lists
                // were taken.
                WayPointListCache.Put(old);
            }
        }
    }
}
