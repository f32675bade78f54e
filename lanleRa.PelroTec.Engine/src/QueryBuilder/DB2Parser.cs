/*
 * Follows every grammar position a DB2 statement could be at, held as a set of way points that
 * passes through small helpers for optional parts, alternatives and repeated lists. Each helper
 * takes the live set in ends and changes it in place. It forks the set into temporary lists
 * borrowed from WayPointListCache, tags each branch through AddWayNode with that branch's index,
 * and merges the surviving branches back into ends. The clause methods ending in WayCalc and these
 * helpers call one another, so ends is the only value passed along the chain. An empty ends means
 * no path is left, and every helper returns at once in that case.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {

    partial class DB2Parser: BaseParser
    {
        /// <summary>
        /// Hands the scanner and SQL context straight to BaseParser and adds no state of its own.
        /// </summary>
        public DB2Parser(BaseScanner scanner, BaseSQLContext sqlContext) :
            base(scanner, sqlContext)
        { }

        /// <summary>
        /// Optional single token 508, with way node 0 for skipping it and way node 1 for taking it;
        /// Opt7 has the same shape.
        /// </summary>
        protected void Opt1(WayPointList ends)
        {
            // No live way points means no path can reach this part, so nothing is recorded and no
            // list is taken from the cache.
            if (ends.Count == 0) { return; }
            // Borrowed list; the finally block returns it to the cache even if a parse step
            // throws.
            WayPointList s = WayPointListCache.Get();
            try
            {
                // s is a copy of the incoming points taken before any check can change ends, so
                // the skip branch always starts from the same positions as the taken branch.
                s.CopyFrom(ends);
                // Way node 0 on the copy marks the path that leaves the optional part out.
                AddWayNode(s, 0);
                // Only the points in ends go on to the token; the skip copy in s is not checked
                // here.
                if (CheckLAToken(ends, 508)) {
                    AddWayNode(ends, 1);
                    Expect(ends, 508); }
                // Merges the skip branch back, so ends leaves holding both the points after 508
                // and the points that did not take it.
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional WITH-style part led by token 399 and parsed by withClauseWayCalc. Unlike Opt1,
        /// the skip branch is tagged only when a check on it passes.
        /// </summary>
        protected void Opt2(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                // The skip copy gets way node 0 only when the check on s for tokens 517 or 339
                // passes; s is still merged into ends at the end either way.
                if (CheckLAToken(s, 517, 339)) { AddWayNode(s, 0); }
                // The taken branch is tagged 1 and then handed to withClauseWayCalc, which leaves
                // in ends the points after the WITH part.
                if (CheckLAToken(ends, 399)) {
                    AddWayNode(ends, 1);
                    withClauseWayCalc(ends); }
                // Result is the union of the points after the WITH part and the skip copy from s.
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional part led by token 270 and parsed by orderByClauseWayCalc, with the skip branch
        /// always tagged 0.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 270)) {
                    AddWayNode(ends, 1);
                    // orderByClauseWayCalc takes the tagged points and leaves in ends the
                    // positions after the clause; s is merged back only afterwards.
                    orderByClauseWayCalc(ends); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional part led by token 163 that opens onto the two-way choice in Alt1.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 163)) {
                    AddWayNode(ends, 1);
                    // Alt1 checks token 163 again for each of its branches, so both of its
                    // alternatives start from the points tagged here.
                    Alt1(ends); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Two-way choice in which both alternatives begin with token 163, so the lookahead cannot
        /// pick one. Both are followed from the same start, and their end points are collected
        /// together.
        /// </summary>
        protected void Alt1(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                // Moves the incoming points into s, so each branch below starts from s rather than
                // from what an earlier branch left in ends.
                s.MoveFrom(ends);
                // r collects the end points of every branch that was taken; it is borrowed inside
                // the try for s, so it is returned first.
                WayPointList r = WayPointListCache.Get();
                try
                {
                    // Restores the starting points before the first branch; the check and the
                    // clause call may change ends.
                    ends.CopyFrom(s);
                    // Branch 0 goes on to forUpdateClauseWayCalc.
                    if (CheckLAToken(ends, 163))
                    {
                        AddWayNode(ends, 0);
                        forUpdateClauseWayCalc(ends);
                        // Adds, not replaces, so the points from each taken branch build up in r.
                        r.AddFrom(ends);
                    }
                    // Restores the same starting points for branch 1; without this, branch 1 would
                    // start where branch 0 finished.
                    ends.CopyFrom(s);
                    // Same token as branch 0, so when 163 is next both branches run and r ends up
                    // with the results of both.
                    if (CheckLAToken(ends, 163))
                    {
                        AddWayNode(ends, 1);
                        forReadOnlyClauseWayCalc(ends);
                        r.AddFrom(ends);
                    }
                    // ends is rebuilt from r alone; if neither check passed, nothing was added to
                    // r and no path survives the choice.
                    ends.MoveFrom(r);
                }
                finally { WayPointListCache.Put(r); }
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional part led by token 267 and parsed by optimizeForClauseWayCalc, with skip tagged
        /// 0 and take tagged 1.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 267)) {
                    AddWayNode(ends, 1);
                    optimizeForClauseWayCalc(ends); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional part led by token 399 and parsed by isolationClauseWayCalc. Same token as the
        /// lead of Opt2, but here the skip branch is always tagged.
        /// </summary>
        protected void Opt6(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 399)) {
                    AddWayNode(ends, 1);
                    isolationClauseWayCalc(ends); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional token 508, built exactly like Opt1: skip tagged 0, take tagged 1, both merged.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 508)) {
                    AddWayNode(ends, 1);
                    Expect(ends, 508); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Repeated tail of a comma-style list: zero or more times token 9 followed by an item from
        /// withClauseItemWayCalc.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                // s gathers the exit points; the copy tagged 0 here is the exit after zero
                // repetitions.
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                // Each pass moves ends one repetition further. The loop stops only when ends
                // becomes empty, so it ends once the check or the item parse leaves no live
                // points.
                do
                {
                    if (CheckLAToken(ends, 9))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 9);
                        withClauseItemWayCalc(ends);
                        // After each item, the current points are added to s with way node 0 as a
                        // further exit. With two repetitions, s holds the exits after zero, one
                        // and two items.
                        ListAddWithWayNode(s, ends, 0);
                    }
                }
                while (ends.Count != 0);
                // ends is replaced by every exit gathered in s, since the loop itself only stops
                // on an empty ends.
                ends.MoveFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Repetition whose items start with one of 378, 201 or 148, the three tokens Alt2 chooses
        /// between, with no separator token before each item.
        /// </summary>
        protected void Iter2(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                do
                {
                    // The check uses the union of Alt2's lead tokens, so an item is entered
                    // whenever any of its alternatives could start.
                    if (CheckLAToken(ends, 378, 201, 148))
                    {
                        AddWayNode(ends, 1);
                        // Each item is one of the Alt2 tokens, then the optional Opt8 part, then a
                        // subquery expression, in that order.
                        Alt2(ends);
                        Opt8(ends);
                        subQueryExpressionWayCalc(ends);
                        // Exit after this item, tagged 0 and added to s as in Iter1.
                        ListAddWithWayNode(s, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Three-way choice between single tokens 378, 148 and 201, tagged 0, 1 and 2 in that
        /// order. The order does not match the check in Iter2, so a branch index refers to this
        /// method only.
        /// </summary>
        protected void Alt2(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                // Incoming points are moved out so that every branch restarts from the same set in
                // s.
                s.MoveFrom(ends);
                WayPointList r = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 378))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 378);
                        r.AddFrom(ends);
                    }
                    // Reset before each branch keeps the branches independent; the tokens differ,
                    // so for a given lookahead usually only one branch adds to r.
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 148))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 148);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 201))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 201);
                        r.AddFrom(ends);
                    }
                    // Only the collected branch results survive; a point whose lookahead fits no
                    // branch is dropped.
                    ends.MoveFrom(r);
                }
                finally { WayPointListCache.Put(r); }
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional single token 39. The skip branch is tagged 0 only when the check on s for 517
        /// or 339 passes, as in Opt2.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                // s is merged back below whether or not this check passes; only the way node 0 tag
                // depends on it.
                if (CheckLAToken(s, 517, 339)) { AddWayNode(s, 0); }
                if (CheckLAToken(ends, 39)) {
                    AddWayNode(ends, 1);
                    Expect(ends, 39); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Repeated tail of token 9 followed by an item from orderByItemWayCalc, with exits
        /// gathered after zero or more items as in Iter1.
        /// </summary>
        protected void Iter3(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                do
                {
                    if (CheckLAToken(ends, 9))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 9);
                        orderByItemWayCalc(ends);
                        ListAddWithWayNode(s, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional part: token 261, then one column, then any number of further columns through
        /// Iter4.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 261)) {
                    AddWayNode(ends, 1);
                    Expect(ends, 261);
                    dbColumnWayCalc(ends);
                    // Iter4 adds the exits after zero or more extra columns, so the taken branch
                    // already includes a list of length one or more.
                    Iter4(ends); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Repeated tail of token 9 followed by a column from dbColumnWayCalc, used by Opt9 after
        /// the first column.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                do
                {
                    if (CheckLAToken(ends, 9))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 9);
                        dbColumnWayCalc(ends);
                        ListAddWithWayNode(s, ends, 0);
                    }
                }
                while (ends.Count != 0);
                ends.MoveFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Two-way choice between single tokens 302 and 159, tagged 0 and 1, with the same
        /// restore-and-collect steps as Alt2.
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.MoveFrom(ends);
                WayPointList r = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 302))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 302);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 159))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 159);
                        r.AddFrom(ends);
                    }
                    ends.MoveFrom(r);
                }
                finally { WayPointListCache.Put(r); }
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Two-way choice between single tokens 323 and 326, tagged 0 and 1.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.MoveFrom(ends);
                WayPointList r = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 323))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 323);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 326))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 326);
                        r.AddFrom(ends);
                    }
                    ends.MoveFrom(r);
                }
                finally { WayPointListCache.Put(r); }
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Four-way choice between single tokens 509 to 512, tagged 0 to 3 in that order.
        /// </summary>
        protected void Alt5(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.MoveFrom(ends);
                WayPointList r = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 509))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 509);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 510))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 510);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 511))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 511);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 512))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 512);
                        r.AddFrom(ends);
                    }
                    // If the lookahead is none of the four tokens, r stays empty and the choice
                    // ends with no live points.
                    ends.MoveFrom(r);
                }
                finally { WayPointListCache.Put(r); }
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional fixed sequence: tokens 513, 43 and 514, one token from Alt6, then token 516;
        /// the skip branch is tagged 0.
        /// </summary>
        protected void Opt10(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                AddWayNode(s, 0);
                if (CheckLAToken(ends, 513)) {
                    AddWayNode(ends, 1);
                    Expect(ends, 513);
                    // Each Expect runs on the points left by the previous step, so the whole
                    // sequence must match in order for a path to reach the merge.
                    Expect(ends, 43);
                    Expect(ends, 514);
                    Alt6(ends);
                    Expect(ends, 516); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Three-way choice between single tokens 515, 381 and 151, tagged 0, 1 and 2, used inside
        /// Opt10.
        /// </summary>
        protected void Alt6(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.MoveFrom(ends);
                WayPointList r = WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 515))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 515);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 381))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 381);
                        r.AddFrom(ends);
                    }
                    ends.CopyFrom(s);
                    if (CheckLAToken(ends, 151))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 151);
                        r.AddFrom(ends);
                    }
                    ends.MoveFrom(r);
                }
                finally { WayPointListCache.Put(r); }
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Optional prefix: an identifier followed by token 8, with room for a further prefix
        /// through Opt12 before the identifier.
        /// </summary>
        protected void Opt11(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                // The skip copy is tagged 0 only when the check on s passes for this list of token
                // codes, the same list the taken branch checks next.
                if (CheckLAToken(s, 
				    164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274)) {
                     AddWayNode(s, 0); }
                if (CheckLAToken(ends, 
				    164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274)) {
                    AddWayNode(ends, 1);
                    // The taken branch first tries the nested optional prefix in Opt12, so more
                    // than one identifier-and-8 step can lead up to the identifier here.
                    Opt12(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 8); }
                // ends leaves holding the points after the prefix and the skip copy from s.
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
        /// <summary>
        /// Same shape as Opt11, one level deeper: an optional identifier followed by token 8, with
        /// its own nested prefix from Opt13.
        /// </summary>
        protected void Opt12(WayPointList ends)
        {
            if (ends.Count == 0) { return; }
            WayPointList s = WayPointListCache.Get();
            try
            {
                s.CopyFrom(ends);
                if (CheckLAToken(s, 
				    164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274)) {
                     AddWayNode(s, 0); }
                if (CheckLAToken(ends, 
				    164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274)) {
                    AddWayNode(ends, 1);
                    // Opt13 runs before the identifier, so each level of the chain adds one more
                    // optional step in front.
                    Opt13(ends);
                    identifierWayCalc(ends);
                    Expect(ends, 8); }
                ends.AddFrom(s);
            }
            finally { WayPointListCache.Put(s); }
        }
    }
}
