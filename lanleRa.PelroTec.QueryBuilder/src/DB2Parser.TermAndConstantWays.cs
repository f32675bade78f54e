/*
 * Alternatives and optional parts of a term and constant grammar, run over a set of way points
 * rather than one parse position. Each AltNN method stashes the incoming points, replays every
 * branch whose lookahead check passes from that same copy, tags the branch with AddWayNode and its
 * index, and joins each branch's result into ends. Each OptNN method carries a skip path tagged 0
 * beside a taken path tagged 1. The methods call one another and the WayCalc rule methods, and
 * each one borrows WayPointList instances from Helpers.WayPointListCache and puts them back in
 * finally blocks. An empty ends list makes every method here return at once.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
  //======================================================================
  internal partial class DB2Parser: BaseParser
  {
    /// <summary>
    /// Chooses between branch 0, entered on 534, 530 or 529 (the three codes Alt38 consumes one of)
    /// and then expressionUnaryWayCalc, and branch 1, which goes to expressionDurationWayCalc on
    /// its own long code list. The two checks are independent rather than if/else, so when the
    /// lookahead fits both lists, ends comes back holding the union of both results.
    /// </summary>
    protected void Alt37(WayPointList ends)
    {
      // An empty set has nothing to extend; returning keeps it empty, and the same check in every
      // method here turns a dead set into a chain of no-ops.
      if (ends.Count == 0)
      {
        return;
      }
      // Borrowed from the pool; the outer finally returns it even if a called rule throws.
      WayPointList saved = Helpers.WayPointListCache.Get();
      try
      {
        // Empties ends into saved so that ends can be reset from saved before each branch.
        saved.MoveFrom(ends);
        // Collects the points each matching branch leaves behind.
        WayPointList merged = Helpers.WayPointListCache.Get();
        try
        {
          // Each branch starts from the same copy; without this reset a branch would run on the
          // points already advanced by the branch before it.
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{534, 530, 529}))
          {
            // Tags the points with this branch's index, 0, before its steps run.
            AddWayNode(ends, 0);
            Alt38(ends);
            expressionUnaryWayCalc(ends);
            merged.AddFrom(ends);
          }
          // Resets ends again, undoing what branch 0 did, so branch 1 sees the original points
          // whether or not branch 0 ran.
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 260, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 131, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 169, 341, 108, 391, 95, 89, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 184, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274}))
          {
            AddWayNode(ends, 1);
            expressionDurationWayCalc(ends);
            merged.AddFrom(ends);
          }
          // ends takes the joined result; if no lookahead check passed, nothing was added to
          // merged.
          ends.MoveFrom(merged);
        }
        finally
        {
          // merged is returned before saved, the reverse of the order they were taken.
          Helpers.WayPointListCache.Put(merged);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(saved);
      }
    }

    /// <summary>
    /// Consumes one of three single tokens, 530, 529 or 534, tagged 0, 1 and 2 in that order. Each
    /// branch checks a code and then Expects that same code, so the check selects the branch and
    /// Expect does the consuming.
    /// </summary>
    protected void Alt38(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      // Same saved/merged pattern as Alt37: saved holds the incoming points, merged the union of
      // the passing branches.
      WayPointList saved = Helpers.WayPointListCache.Get();
      try
      {
        saved.MoveFrom(ends);
        WayPointList merged = Helpers.WayPointListCache.Get();
        try
        {
          // Reset before each branch so all three start from the incoming points.
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{530}))
          {
            AddWayNode(ends, 0);
            Expect(ends, 530);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{529}))
          {
            AddWayNode(ends, 1);
            Expect(ends, 529);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{534}))
          {
            AddWayNode(ends, 2);
            Expect(ends, 534);
            merged.AddFrom(ends);
          }
          // Hands the union back to the caller, which is Alt37's branch 0; expressionUnaryWayCalc
          // then continues from these points.
          ends.MoveFrom(merged);
        }
        finally
        {
          // Put back in finally so the pool gets the list even when Expect or a rule throws.
          Helpers.WayPointListCache.Put(merged);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(saved);
      }
    }

    /// <summary>
    /// Optional part whose taken path goes through Alt39. Its lookahead list is the same fourteen
    /// codes Alt39 branches on, so the taken path is entered only on a code one of Alt39's branches
    /// checks for.
    /// </summary>
    protected void Opt46(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      // Holds the points that skip the optional part.
      WayPointList skipped = Helpers.WayPointListCache.Get();
      try
      {
        // A copy, not a move, so ends still holds the original points for the taken path.
        skipped.CopyFrom(ends);
        // Tag 0 marks the skip path; tag 1 below marks the taken path.
        AddWayNode(skipped, 0);
        if (CheckLAToken(ends, new int[]{336, 404, 335, 236, 107, 184, 106, 241, 405, 235, 242, 185, 234, 237}))
        {
          // Tags the taken path before Alt39 adds its own branch index.
          AddWayNode(ends, 1);
          Alt39(ends);
        }
        // Joins the skip path into ends, so after a taken match ends holds both the points past
        // Alt39 and the points that skipped it.
        ends.AddFrom(skipped);
      }
      finally
      {
        Helpers.WayPointListCache.Put(skipped);
      }
    }

    /// <summary>
    /// Fourteen single-token branches, indexes 0 to 13, each checking and then Expecting one code.
    /// The recorded index follows the branch order here (404, 405, 241, 242, 106, 107, 184, 185,
    /// 236, 237, 335, 336, 234, 235), so reordering the blocks changes which index each code is
    /// tagged with.
    /// </summary>
    protected void Alt39(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      WayPointList saved = Helpers.WayPointListCache.Get();
      try
      {
        // Moves, not copies: ends must be emptied so the reset before each branch starts clean.
        saved.MoveFrom(ends);
        WayPointList merged = Helpers.WayPointListCache.Get();
        try
        {
          // Every branch below repeats this reset, check, tag, Expect, collect sequence with a
          // different code.
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{404}))
          {
            AddWayNode(ends, 0);
            Expect(ends, 404);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{405}))
          {
            AddWayNode(ends, 1);
            Expect(ends, 405);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{241}))
          {
            AddWayNode(ends, 2);
            Expect(ends, 241);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{242}))
          {
            AddWayNode(ends, 3);
            Expect(ends, 242);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{106}))
          {
            AddWayNode(ends, 4);
            Expect(ends, 106);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{107}))
          {
            AddWayNode(ends, 5);
            Expect(ends, 107);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{184}))
          {
            AddWayNode(ends, 6);
            Expect(ends, 184);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{185}))
          {
            AddWayNode(ends, 7);
            Expect(ends, 185);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{236}))
          {
            AddWayNode(ends, 8);
            Expect(ends, 236);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{237}))
          {
            AddWayNode(ends, 9);
            Expect(ends, 237);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{335}))
          {
            AddWayNode(ends, 10);
            Expect(ends, 335);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{336}))
          {
            AddWayNode(ends, 11);
            Expect(ends, 336);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{234}))
          {
            AddWayNode(ends, 12);
            Expect(ends, 234);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{235}))
          {
            AddWayNode(ends, 13);
            Expect(ends, 235);
            merged.AddFrom(ends);
          }
          // At most one branch can pass here, since the fourteen codes are distinct, so ends gets
          // that branch's points or nothing.
          ends.MoveFrom(merged);
        }
        finally
        {
          Helpers.WayPointListCache.Put(merged);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(saved);
      }
    }

    /// <summary>
    /// Term with ten branches, indexes 0 to 9: expressionWayCalc between 517 and 518,
    /// constantWayCalc, dbColumnWayCalc, SQLAggregateFunctionWayCalc, SQLfunctionWayCalc,
    /// subSelectStatementWayCalc between 517 and 518, caseFunctionWayCalc on 67,
    /// castFunctionWayCalc on 68, and 535 or 536 followed by Opt47 or Alt41. Branches 0 and 5 both
    /// open on 517, and since every passing branch runs, such input is explored both ways and both
    /// results are merged.
    /// </summary>
    protected void Alt40(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      WayPointList saved = Helpers.WayPointListCache.Get();
      try
      {
        // The incoming points are kept in saved for all ten branches.
        saved.MoveFrom(ends);
        WayPointList merged = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(saved);
          // Branch 0 Expects 517, runs the inner expression, then Expects 518.
          if (CheckLAToken(ends, new int[]{517}))
          {
            AddWayNode(ends, 0);
            Expect(ends, 517);
            expressionWayCalc(ends);
            Expect(ends, 518);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // Several codes in this constant list, such as 94, 97, 98 and 383, also appear in the
          // column list of branch 2, so one token can open both branches.
          if (CheckLAToken(ends, new int[]{93, 98, 366, 90, 7, 1, 89, 97, 383, 96, 6, 2, 554, 95, 257, 94, 3, 343, 92}))
          {
            AddWayNode(ends, 1);
            constantWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // Branch 2's list lacks 236, 234, 404, 106, 184, 241 and 335, which branch 4's list
          // below includes.
          if (CheckLAToken(ends, new int[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
          {
            AddWayNode(ends, 2);
            dbColumnWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // Branch 3 is entered on five codes: 10, 18, 19, 32 and 13.
          if (CheckLAToken(ends, new int[]{10, 18, 19, 32, 13}))
          {
            AddWayNode(ends, 3);
            SQLAggregateFunctionWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // The negative check keeps branch 4 off every code from 10 to 34 even though its
          // positive list holds several of them. For example, with lookahead 18, branch 3 passes
          // while this branch fails the first test and the positive check is never evaluated, so
          // only the aggregate rule runs.
          if (CheckLANotToken(ends, new int[]{10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34}) && CheckLAToken(ends, new int[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 234, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 404, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 89, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
          {
            AddWayNode(ends, 4);
            SQLfunctionWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // Opens on 517 like branch 0 and is tried from the same saved points, so both readings
          // are kept.
          if (CheckLAToken(ends, new int[]{517}))
          {
            AddWayNode(ends, 5);
            Expect(ends, 517);
            subSelectStatementWayCalc(ends);
            Expect(ends, 518);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // Single-code branches: 67 leads to caseFunctionWayCalc and 68 to castFunctionWayCalc.
          if (CheckLAToken(ends, new int[]{67}))
          {
            AddWayNode(ends, 6);
            caseFunctionWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{68}))
          {
            AddWayNode(ends, 7);
            castFunctionWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // After 535, Opt47 lets a token 1 follow or not.
          if (CheckLAToken(ends, new int[]{535}))
          {
            AddWayNode(ends, 8);
            Expect(ends, 535);
            Opt47(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // After 536, Alt41 requires either an identifier or a token 1.
          if (CheckLAToken(ends, new int[]{536}))
          {
            AddWayNode(ends, 9);
            Expect(ends, 536);
            Alt41(ends);
            merged.AddFrom(ends);
          }
          // ends receives the union of all passing branches, possibly from several at once.
          ends.MoveFrom(merged);
        }
        finally
        {
          Helpers.WayPointListCache.Put(merged);
        }
      }
      finally
      {
        // Returned last, after the inner finally has returned merged.
        Helpers.WayPointListCache.Put(saved);
      }
    }

    /// <summary>
    /// Optional token 1 after the 535 branch of Alt40: the skip path is tagged 0, the taken path is
    /// tagged 1 and then Expects 1, and both are joined into ends.
    /// </summary>
    protected void Opt47(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      WayPointList skipped = Helpers.WayPointListCache.Get();
      try
      {
        // Copy rather than move, leaving ends intact for the taken path.
        skipped.CopyFrom(ends);
        AddWayNode(skipped, 0);
        if (CheckLAToken(ends, new int[]{1}))
        {
          AddWayNode(ends, 1);
          Expect(ends, 1);
        }
        // Both paths go on, so later rules see points with and without the token 1.
        ends.AddFrom(skipped);
      }
      finally
      {
        Helpers.WayPointListCache.Put(skipped);
      }
    }

    /// <summary>
    /// Follows the 536 branch of Alt40: identifierWayCalc on its long code list (index 0) or a
    /// single token 1 (index 1). If neither check passes, nothing is added to merged, and the 536
    /// path goes no further.
    /// </summary>
    protected void Alt41(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      WayPointList saved = Helpers.WayPointListCache.Get();
      try
      {
        saved.MoveFrom(ends);
        WayPointList merged = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(saved);
          // Checked independently of the token-1 branch; if 1 is in this list, both branches run.
          if (CheckLAToken(ends, new int[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
          {
            AddWayNode(ends, 0);
            identifierWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{1}))
          {
            AddWayNode(ends, 1);
            Expect(ends, 1);
            merged.AddFrom(ends);
          }
          // ends gets the union collected in merged.
          ends.MoveFrom(merged);
        }
        finally
        {
          Helpers.WayPointListCache.Put(merged);
        }
      }
      finally
      {
        Helpers.WayPointListCache.Put(saved);
      }
    }

    /// <summary>
    /// Twenty-two constant forms, indexes 0 to 21. Most Expect a single code; 7 goes through
    /// stringLiteralWayCalc, and 89 is followed by Alt43. Branches 7 to 10 all open on 554 and
    /// differ only in the second token, 555 to 558.
    /// </summary>
    protected void Alt42(WayPointList ends)
    {
      if (ends.Count == 0)
      {
        return;
      }
      WayPointList saved = Helpers.WayPointListCache.Get();
      try
      {
        // Keeps the incoming points for all twenty-two branches.
        saved.MoveFrom(ends);
        WayPointList merged = Helpers.WayPointListCache.Get();
        try
        {
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{1}))
          {
            AddWayNode(ends, 0);
            Expect(ends, 1);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{2}))
          {
            AddWayNode(ends, 1);
            Expect(ends, 2);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{257}))
          {
            AddWayNode(ends, 2);
            Expect(ends, 257);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // Code 7 is handed to stringLiteralWayCalc instead of being Expected here.
          if (CheckLAToken(ends, new int[]{7}))
          {
            AddWayNode(ends, 3);
            stringLiteralWayCalc(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{6}))
          {
            AddWayNode(ends, 4);
            Expect(ends, 6);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{3}))
          {
            AddWayNode(ends, 5);
            Expect(ends, 3);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // After Expect(89), Alt43 branches again from these points.
          if (CheckLAToken(ends, new int[]{89}))
          {
            AddWayNode(ends, 6);
            Expect(ends, 89);
            Alt43(ends);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // All four 554 branches pass this first-token check, so each one runs and only its
          // second Expect differs.
          if (CheckLAToken(ends, new int[]{554}))
          {
            AddWayNode(ends, 7);
            Expect(ends, 554);
            Expect(ends, 555);
            merged.AddFrom(ends);
          }
          // Reset needed: branch 7 already consumed 554 from ends.
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{554}))
          {
            AddWayNode(ends, 8);
            Expect(ends, 554);
            Expect(ends, 556);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{554}))
          {
            AddWayNode(ends, 9);
            Expect(ends, 554);
            Expect(ends, 557);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{554}))
          {
            AddWayNode(ends, 10);
            Expect(ends, 554);
            Expect(ends, 558);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          // From here each remaining branch is one code, Expected after its check.
          if (CheckLAToken(ends, new int[]{90}))
          {
            AddWayNode(ends, 11);
            Expect(ends, 90);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{92}))
          {
            AddWayNode(ends, 12);
            Expect(ends, 92);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{93}))
          {
            AddWayNode(ends, 13);
            Expect(ends, 93);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{94}))
          {
            AddWayNode(ends, 14);
            Expect(ends, 94);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{95}))
          {
            AddWayNode(ends, 15);
            Expect(ends, 95);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{96}))
          {
            AddWayNode(ends, 16);
            Expect(ends, 96);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{97}))
          {
            AddWayNode(ends, 17);
            Expect(ends, 97);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{98}))
          {
            AddWayNode(ends, 18);
            Expect(ends, 98);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{343}))
          {
            AddWayNode(ends, 19);
            Expect(ends, 343);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{383}))
          {
            AddWayNode(ends, 20);
            Expect(ends, 383);
            merged.AddFrom(ends);
          }
          ends.CopyFrom(saved);
          if (CheckLAToken(ends, new int[]{366}))
          {
            AddWayNode(ends, 21);
            Expect(ends, 366);
            merged.AddFrom(ends);
          }
          // ends takes the union from every passing branch, including any of the four 554 branches
          // that ran.
          ends.MoveFrom(merged);
        }
        finally
        {
          Helpers.WayPointListCache.Put(merged);
        }
      }
      finally
      {
        // Put back in finally so the pooled list returns to the cache on every exit path.
        Helpers.WayPointListCache.Put(saved);
      }
    }
  }
}
