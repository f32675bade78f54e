/*
 * Works out every way the grammar of one SQL dialect lets a partly typed expression operand
 * continue, moving a set of way points through one rule's alternatives at a time. Each method
 * takes the current way points in ends and tries every alternative the lookahead admits, each on a
 * fresh copy of the same starting points. It then leaves in ends the union of the points reached.
 * Alt39 covers the operand forms and hands two of its branch tails to Opt51 and Alt40, while Alt41
 * hands the tail after token 89 to Alt42. Scratch lists come from the shared
 * Helpers.WayPointListCache and are always returned in finally blocks, including during nested
 * calls.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class DB2Parser : BaseParser
    {
        /// <summary>
        /// Explores the eleven operand alternatives, indexed 0 to 10. They are: an expression
        /// between tokens 517 and 518, a constant, a column, a function, a subselect between 517
        /// and 518, an analytic expression, the case, cast and substring forms, and the forms led
        /// by tokens 536 and 537. Every alternative restarts from the same saved way points, so
        /// when several are admitted by one lookahead token, all of them contribute end points
        /// rather than the first one winning.
        /// </summary>
        protected void Alt39(WayPointList ends)
        {
            // An empty set means no path reaches this rule, so there is nothing to extend;
            // returning here also skips borrowing two pooled lists.
            if (ends.Count == 0)
                return;

            // follows holds the incoming way points for the whole method so each alternative can
            // be restarted from exactly the same place.
            WayPointList follows = Helpers.WayPointListCache.Get();
            try
            {
                // From here on follows is the source of the starting points; ends is rebuilt from
                // it by CopyFrom before each alternative, so what ends holds after this call is
                // not read again.
                follows.MoveFrom(ends);
                // intermediate gathers the end points of each admitted alternative through
                // AddFrom, and is handed to ends only once every alternative has been tried.
                WayPointList intermediate = Helpers.WayPointListCache.Get();
                try
                    {
                    // Resetting ends before each branch keeps the alternatives independent;
                    // without it, a branch would continue from the points the previous branch
                    // produced and build paths the rule does not contain.
                    ends.CopyFrom(follows);
                        // The same token 517 also gates alternative 4, so a lookahead of 517 runs
                        // both this branch and the subselect branch and keeps both results.
                        if (CheckLAToken(ends, 517))
                        {
                            // The index passed to AddWayNode numbers the alternative within this
                            // rule, 0 to 10 here in listing order, so the path records which
                            // choice it took.
                            AddWayNode(ends, 0);
                            // The alternative is the sequence token 517, an expression from
                            // expressionWayCalc, then token 518; all three steps advance the same
                            // ends in that order.
                            Expect(ends, 517);
                            expressionWayCalc(ends);
                            Expect(ends, 518);
                            // AddFrom adds to what intermediate already holds, so it grows into
                            // the union of the end points of every admitted alternative.
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The constant alternative is admitted on any of the nineteen listed token
                        // numbers; a token left out of this list keeps constantWayCalc from ever
                        // being reached with it.
                        if (CheckLAToken(ends, 93, 98, 366, 90, 7, 1, 89, 97, 383, 96, 6, 2, 555, 95, 257, 94, 3, 343, 92))
                        {
                            AddWayNode(ends, 1);
                            constantWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The column alternative takes a long token list. The function and
                        // analytic lists below are nearly the same, adding tokens such as 184,
                        // 234, 335, 106, 404, 236, 241 and 107. A token in both lists therefore
                        // sends the path down several alternatives at once.
                        if (CheckLAToken(ends, 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274))
                        {
                            AddWayNode(ends, 2);
                            // dbColumnWayCalc continues from the points tagged 2, and its result
                            // joins intermediate like every other alternative.
                            dbColumnWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The function alternative is gated on the same list as the analytic
                        // alternative at index 5, so whenever one is admitted the other is too and
                        // both sets of end points are kept.
                        if (CheckLAToken(ends, 164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 394, 184, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 234, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 335, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 135, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 404, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 236, 260, 341, 108, 391, 95, 89, 241, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 262, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 140, 53, 270, 378, 179, 393, 413, 180, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 107, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 128, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 147, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 145, 275, 448, 59, 419, 452, 487, 274))
                        {
                            AddWayNode(ends, 3);
                            // SQLFunctionWayCalc advances the points tagged 3 through a function
                            // call.
                            SQLFunctionWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternative 4 starts with the same token 517 as alternative 0 but
                        // continues into subSelectStatementWayCalc instead of an expression; since
                        // the lookahead check cannot tell them apart, both are explored.
                        if (CheckLAToken(ends, 517))
                        {
                            AddWayNode(ends, 4);
                            Expect(ends, 517);
                            // The subselect sits between tokens 517 and 518, just as the
                            // expression does in alternative 0.
                            subSelectStatementWayCalc(ends);
                            Expect(ends, 518);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The analytic expression alternative shares the function alternative's
                        // list, so a token in it yields end points from both SQLFunctionWayCalc
                        // and analyticExpressionWayCalc.
                        if (CheckLAToken(ends, 164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 394, 184, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 234, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 335, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 135, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 404, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 236, 260, 341, 108, 391, 95, 89, 241, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 262, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 140, 53, 270, 378, 179, 393, 413, 180, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 107, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 128, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 147, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 145, 275, 448, 59, 419, 452, 487, 274))
                        {
                            AddWayNode(ends, 5);
                            analyticExpressionWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The case, cast and substring alternatives are each gated on one token,
                        // 67, 68 and 362. All three of those tokens also appear in the column and
                        // function lists, so each opens more than one branch.
                        if (CheckLAToken(ends, 67))
                        {
                            AddWayNode(ends, 6);
                            caseFunctionWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 68 admits castFunctionWayCalc, tagged 7.
                        if (CheckLAToken(ends, 68))
                        {
                            AddWayNode(ends, 7);
                            castFunctionWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 362 admits substringFunctionWayCalc, tagged 8.
                        if (CheckLAToken(ends, 362))
                        {
                            AddWayNode(ends, 8);
                            substringFunctionWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternative 9 is token 536 followed by the optional token 1 handled in
                        // Opt51. Its end points include the path that stops after 536 and the path
                        // that also takes token 1.
                        if (CheckLAToken(ends, 536))
                        {
                            AddWayNode(ends, 9);
                            Expect(ends, 536);
                            // Opt51 receives the points just past token 536 and gives back both
                            // the skip path and the take path.
                            Opt51(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternative 10 is token 537 followed by one of Alt40's two choices.
                        if (CheckLAToken(ends, 537))
                        {
                            AddWayNode(ends, 10);
                            Expect(ends, 537);
                            Alt40(ends);
                            intermediate.AddFrom(ends);
                        }
                    // ends is handed the collected end points of all admitted alternatives, and
                    // this is the set the caller continues from.
                    ends.MoveFrom(intermediate);
                }
                finally
                {
                    // Returning intermediate in finally keeps the shared pool balanced even when a
                    // nested rule throws.
                    Helpers.WayPointListCache.Put(intermediate);
                }
            }
            finally
            {
                // follows goes back after intermediate, the reverse of the borrowing order,
                // because the inner try block unwinds first.
                Helpers.WayPointListCache.Put(follows);
            }
        }

        /// <summary>
        /// Handles an optional token 1. The result holds the path that skips it, tagged 0, together
        /// with the path that takes it, tagged 1 and advanced past the token.
        /// </summary>
        protected void Opt51(WayPointList ends)
        {
            // With no incoming way points there is nothing to make optional, and no list is
            // borrowed.
            if (ends.Count == 0)
               return;

            WayPointList follows = Helpers.WayPointListCache.Get();
            try
            {
                // This rule copies instead of moving, because ends itself carries the take path
                // while follows carries the skip path, and both start from the same points.
                follows.CopyFrom(ends);
                // Tagging follows with 0 records the empty choice. The skip path consumes nothing,
                // so it needs no Expect.
                AddWayNode(follows, 0);
                // The take path is built only when token 1 is admitted; ends then records choice 1
                // and consumes the token.
                if (CheckLAToken(ends, 1))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 1);
                }
                // Merging follows back in gives the caller the skip path whether or not token 1
                // was admitted. For example, with one incoming way point and token 1 admitted, the
                // result carries a path tagged 1 past token 1 and a path tagged 0 that has not
                // moved.
                ends.AddFrom(follows);
            }
            finally
            {
                // follows is returned on every exit, including an exception thrown from
                // CheckLAToken or Expect.
                Helpers.WayPointListCache.Put(follows);
            }
        }

        /// <summary>
        /// Chooses what follows token 537 in Alt39: either an identifier through identifierWayCalc,
        /// tagged 0, or token 1, tagged 1.
        /// </summary>
        protected void Alt40(WayPointList ends)
        {
            // An empty set reaches nothing, so the method returns before borrowing lists.
            if (ends.Count == 0)
                return;

            WayPointList follows = Helpers.WayPointListCache.Get();
            try
            {
                // follows keeps the points just past token 537 so both choices start from them.
                follows.MoveFrom(ends);
                WayPointList intermediate = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(follows);
                    // The identifier choice is gated on the same token list as the column
                    // alternative in Alt39, so the two must be changed together to stay aligned.
                    if (CheckLAToken(ends, 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        intermediate.AddFrom(ends);
                    }
                    ends.CopyFrom(follows);
                    // Token 1 is the other choice here, which means both the 536 and the 537 forms
                    // of Alt39 can end with token 1.
                    if (CheckLAToken(ends, 1))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        intermediate.AddFrom(ends);
                    }
                    // When both choices are admitted, ends receives the end points of both.
                    ends.MoveFrom(intermediate);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(intermediate);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(follows);
            }
        }

        /// <summary>
        /// Chooses one literal form out of 22 alternatives, indexed 0 to 21. It accepts single
        /// tokens such as 1, 2, 257, 6, 3, 90 and 92 to 98, a string literal through
        /// stringLiteralWayCalc, or token 89 followed by one of Alt42's choices. It also accepts
        /// token 555 paired with one of 556 to 559.
        /// </summary>
        protected void Alt41(WayPointList ends)
        {
            // An empty incoming set reaches nothing, so there is nothing to extend.
            if (ends.Count == 0)
                return;

            WayPointList follows = Helpers.WayPointListCache.Get();
            try
            {
                // follows keeps the incoming points as the common start of all 22 alternatives.
                follows.MoveFrom(ends);
                WayPointList intermediate = Helpers.WayPointListCache.Get();
                try
                    {
                    // Each single-token alternative follows the same steps: restore ends, check
                    // the lookahead, tag the choice, consume the token and collect the result.
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 1))
                        {
                            AddWayNode(ends, 0);
                            Expect(ends, 1);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 2))
                        {
                            AddWayNode(ends, 1);
                            Expect(ends, 2);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 257))
                        {
                            AddWayNode(ends, 2);
                            Expect(ends, 257);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 7 admits the string literal. stringLiteralWayCalc does the
                        // consuming, so this branch has no Expect of its own.
                        if (CheckLAToken(ends, 7))
                        {
                            AddWayNode(ends, 3);
                            stringLiteralWayCalc(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 6))
                        {
                            AddWayNode(ends, 4);
                            Expect(ends, 6);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 3))
                        {
                            AddWayNode(ends, 5);
                            Expect(ends, 3);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 89 is only the first part of this alternative; Alt42 then chooses
                        // among 25 continuations, and the branch's end points are whatever Alt42
                        // leaves in ends.
                        if (CheckLAToken(ends, 89))
                        {
                            AddWayNode(ends, 6);
                            Expect(ends, 89);
                            Alt42(ends);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternatives 7 to 10 all start with token 555 and differ only in the
                        // second token, 556, 557, 558 or 559. All four pass the same check, so
                        // with a lookahead of 555 each one runs and intermediate ends up holding
                        // the paths through all four second tokens.
                        if (CheckLAToken(ends, 555))
                        {
                            AddWayNode(ends, 7);
                            Expect(ends, 555);
                            Expect(ends, 556);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Same first token as alternative 7; only the second token, 557, differs.
                        if (CheckLAToken(ends, 555))
                        {
                            AddWayNode(ends, 8);
                            Expect(ends, 555);
                            Expect(ends, 557);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Same first token again; the second token here is 558.
                        if (CheckLAToken(ends, 555))
                        {
                            AddWayNode(ends, 9);
                            Expect(ends, 555);
                            Expect(ends, 558);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The last of the 555 group, closing with token 559.
                        if (CheckLAToken(ends, 555))
                        {
                            AddWayNode(ends, 10);
                            Expect(ends, 555);
                            Expect(ends, 559);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternatives 11 to 18 are each one token, 90 and then 92 to 98, with
                        // consecutive indices.
                        if (CheckLAToken(ends, 90))
                        {
                            AddWayNode(ends, 11);
                            Expect(ends, 90);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 92))
                        {
                            AddWayNode(ends, 12);
                            Expect(ends, 92);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 93))
                        {
                            AddWayNode(ends, 13);
                            Expect(ends, 93);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 94))
                        {
                            AddWayNode(ends, 14);
                            Expect(ends, 94);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 95))
                        {
                            AddWayNode(ends, 15);
                            Expect(ends, 95);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 96))
                        {
                            AddWayNode(ends, 16);
                            Expect(ends, 96);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 97))
                        {
                            AddWayNode(ends, 17);
                            Expect(ends, 97);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 98))
                        {
                            AddWayNode(ends, 18);
                            Expect(ends, 98);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Tokens 343, 383 and 366 complete the single-token forms. Token 383 is
                        // also a choice of Alt42, where it can only be reached after token 89.
                        if (CheckLAToken(ends, 343))
                        {
                            AddWayNode(ends, 19);
                            Expect(ends, 343);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 383))
                        {
                            AddWayNode(ends, 20);
                            Expect(ends, 383);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 366))
                        {
                            AddWayNode(ends, 21);
                            Expect(ends, 366);
                            intermediate.AddFrom(ends);
                        }
                    // ends takes the union of every admitted literal form.
                    ends.MoveFrom(intermediate);
                }
                finally
                {
                    // Pool lists go back in finally so a throw from a nested rule leaves the pool
                    // balanced.
                    Helpers.WayPointListCache.Put(intermediate);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(follows);
            }
        }

        /// <summary>
        /// Chooses what follows token 89 in Alt41, out of 25 alternatives indexed 0 to 24. Each
        /// alternative is a fixed sequence of one to five tokens with no nested rule calls.
        /// </summary>
        protected void Alt42(WayPointList ends)
        {
            // An empty incoming set reaches nothing, so the method returns at once.
            if (ends.Count == 0)
                return;

            WayPointList follows = Helpers.WayPointListCache.Get();
            try
            {
                // follows keeps the points just past token 89 as the start of every alternative.
                follows.MoveFrom(ends);
                WayPointList intermediate = Helpers.WayPointListCache.Get();
                try
                    {
                    ends.CopyFrom(follows);
                        // Alternatives 0 to 5 are single tokens; from index 6 on, several are
                        // fixed multi-token sequences checked one Expect at a time.
                        if (CheckLAToken(ends, 540))
                        {
                            AddWayNode(ends, 0);
                            Expect(ends, 540);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 541))
                        {
                            AddWayNode(ends, 1);
                            Expect(ends, 541);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 542))
                        {
                            AddWayNode(ends, 2);
                            Expect(ends, 542);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 543))
                        {
                            AddWayNode(ends, 3);
                            Expect(ends, 543);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 105))
                        {
                            AddWayNode(ends, 4);
                            Expect(ends, 105);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 113))
                        {
                            AddWayNode(ends, 5);
                            Expect(ends, 113);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternative 6 is the sequence 116, 544, 177. Only its first token is
                        // checked up front; the remaining two are left to Expect.
                        if (CheckLAToken(ends, 116))
                        {
                            AddWayNode(ends, 6);
                            Expect(ends, 116);
                            Expect(ends, 544);
                            Expect(ends, 177);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 545))
                        {
                            AddWayNode(ends, 7);
                            Expect(ends, 545);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternatives 8 and 9 both start with token 155 and end with 239 or 546.
                        // Both pass the same check, so a lookahead of 155 branches into two paths.
                        if (CheckLAToken(ends, 155))
                        {
                            AddWayNode(ends, 8);
                            Expect(ends, 155);
                            Expect(ends, 239);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 155))
                        {
                            AddWayNode(ends, 9);
                            Expect(ends, 155);
                            Expect(ends, 546);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 526 followed by 547, tagged 10.
                        if (CheckLAToken(ends, 526))
                        {
                            AddWayNode(ends, 10);
                            Expect(ends, 526);
                            Expect(ends, 547);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternative 11 is the three-token sequence 548, 549, 268.
                        if (CheckLAToken(ends, 548))
                        {
                            AddWayNode(ends, 11);
                            Expect(ends, 548);
                            Expect(ends, 549);
                            Expect(ends, 268);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 205))
                        {
                            AddWayNode(ends, 12);
                            Expect(ends, 205);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 226 followed by 550, tagged 13.
                        if (CheckLAToken(ends, 226))
                        {
                            AddWayNode(ends, 13);
                            Expect(ends, 226);
                            Expect(ends, 550);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // The longest alternative, index 14, is the five-token sequence 231, 367,
                        // 551, 163, 266. Each Expect advances the same ends in that order.
                        if (CheckLAToken(ends, 231))
                        {
                            AddWayNode(ends, 14);
                            Expect(ends, 231);
                            Expect(ends, 367);
                            Expect(ends, 551);
                            Expect(ends, 163);
                            Expect(ends, 266);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternatives 15 and 16 overlap. Token 285 is either the second token
                        // after 275 or the whole of alternative 16, so both paths can end just
                        // past a 285.
                        if (CheckLAToken(ends, 275))
                        {
                            AddWayNode(ends, 15);
                            Expect(ends, 275);
                            Expect(ends, 285);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 285))
                        {
                            AddWayNode(ends, 16);
                            Expect(ends, 285);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 298 followed by 266; 266 also closes alternative 14.
                        if (CheckLAToken(ends, 298))
                        {
                            AddWayNode(ends, 17);
                            Expect(ends, 298);
                            Expect(ends, 266);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Token 307 followed by 552, tagged 18.
                        if (CheckLAToken(ends, 307))
                        {
                            AddWayNode(ends, 18);
                            Expect(ends, 307);
                            Expect(ends, 552);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        // Alternatives 19 to 24 are single tokens: 331, 553, 370, 371, 554 and
                        // 383.
                        if (CheckLAToken(ends, 331))
                        {
                            AddWayNode(ends, 19);
                            Expect(ends, 331);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 553))
                        {
                            AddWayNode(ends, 20);
                            Expect(ends, 553);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 370))
                        {
                            AddWayNode(ends, 21);
                            Expect(ends, 370);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 371))
                        {
                            AddWayNode(ends, 22);
                            Expect(ends, 371);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 554))
                        {
                            AddWayNode(ends, 23);
                            Expect(ends, 554);
                            intermediate.AddFrom(ends);
                        }
                    ends.CopyFrom(follows);
                        if (CheckLAToken(ends, 383))
                        {
                            AddWayNode(ends, 24);
                            Expect(ends, 383);
                            intermediate.AddFrom(ends);
                        }
                    // ends receives the union of the admitted alternatives, which Alt41 then
                    // collects as the end points of its alternative 6.
                    ends.MoveFrom(intermediate);
                }
                finally
                {
                    // intermediate is returned to the pool before follows, matching the nesting of
                    // the try blocks.
                    Helpers.WayPointListCache.Put(intermediate);
                }
            }
            finally
            {
                // Returning follows on every exit keeps the shared pool from losing lists when a
                // nested call throws.
                Helpers.WayPointListCache.Put(follows);
            }
        }
    }
}
