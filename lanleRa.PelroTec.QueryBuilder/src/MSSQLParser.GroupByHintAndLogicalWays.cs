/*
 * Carries a set of parse positions, held in `ends`, through optional parts, repetitions and
 * alternatives of the grammar, and checks lookahead tokens by number before it follows any path.
 * On return, each method leaves `ends` holding the positions reachable after its construct. Each
 * method also records the path it took with `AddWayNode`, using that branch's index within the
 * method. Opt methods merge a skipped copy with the taken path, Iter methods loop on a separator
 * token and collect every stopping point, and Alt methods restart each branch from the same saved
 * input and join the results. Because of that, overlapping lookahead sets let several branches
 * survive together. Scratch lists are borrowed from `Helpers.WayPointListCache` and returned in
 * finally blocks, while `fStrictLogicalExpressions` and `ServerVersion` switch some branches on or
 * off.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class MSSQLParser : BaseParser
	{
          /// <summary>
          /// Optional part made of a select item and then any number of further items, each led by
          /// token 197. The skip path is tagged node 0 and the taken path node 1, and both are kept
          /// in the result.
          /// </summary>
          protected void Opt24(WayPointList   ends) 
          {
            // No way reaches this construct, so the method returns before borrowing a list from
            // the cache. Every method below opens with the same guard.
            if (ends.Count == 0)
             {
              return;
             }
            // `safePoints` will hold the skip path. It is borrowed from the shared cache and must
            // go back through the finally below.
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            // The copy is taken before any token is checked, so the skip path
                            // keeps the incoming positions even though `ends` is changed by the
                            // optional part.
                            safePoints.CopyFrom(ends);
              AddWayNode(safePoints, 0);
              {
              // Only ways whose next token is in this set can enter the optional part. A token
              // outside it leaves nothing but the skip copy to continue.
              if (CheckLAToken(ends, new int[] { 101, 221, 7, 271, 78, 
                    292, 282, 10, 301, 317, 129, 318, 17, 262, 167, 210, 
                    207, 124, 186, 283, 279, 211, 314, 313, 285, 217, 304, 
                    227, 86, 295, 276, 288, 14, 214, 12, 303, 274, 198, 
                    2, 268, 286, 230, 111, 6, 296, 305, 218, 9, 206, 5, 
                    293, 315, 201, 13, 302, 309, 237, 11, 8, 300, 212, 19, 
                    290, 202, 222, 148, 15, 273, 231, 238, 208, 219, 215, 
                    312, 25, 213, 1, 235, 20, 297, 284, 272, 320, 316, 
                    21, 310, 209, 236, 16, 119, 308, 319, 205, 280, 3, 
                    220, 294, 298, 200, 88, 165, 203, 307, 132, 18, 
                    311, 259, 70, 299, 287, 281, 289, 4, 291, 216, 204, 278, 306})) {
                AddWayNode(ends, 1);
                  selectItemWayCalc (ends);
                // Once the first select item is read, `Iter12` takes zero or more further items,
                // each introduced by token 197.
                Iter12(ends);
              }
            }

        // Joins the taken and skipped ways. For example, if two positions came in and only one
        // matched, the result holds the skip copies of both plus wherever the matching one got to.
        ends.AddFrom(safePoints);
      }
      finally
      {
              // The borrowed list is returned in finally, so it goes back to the cache even when a
              // called rule throws.
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Repetition of token 197 followed by a select item. Zero rounds, one round or more are
          /// all valid stopping points.
          /// </summary>
          protected void Iter12(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            // The positions before the first round form the zero-round exit and
                            // are tagged node 0 of this method.
                            safePoints.CopyFrom(ends);
              AddWayNode(safePoints, 0);
              // Each round starts from the ways that finished the previous one. The loop ends only
              // once `ends` is empty, so the calls inside must drop ways that cannot continue.
              do {
              if (CheckLAToken(ends, new int[] { 197 })) {
                // Node 1 records that a way entered another round.
                AddWayNode(ends, 1);
                Expect(ends, 197);
                  selectItemWayCalc (ends);
                // Ways that completed this round join the exit set under node 0. This keeps
                // stopping after one, two or more rounds possible alongside further rounds.
                ListAddWithWayNode(safePoints, ends, 0);
              }
            }
            while (ends.Count != 0);
            // The loop condition guarantees `ends` is empty here, so the collected exits from
            // every round become the result.
            ends.MoveFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Twelve-way choice whose branches open with token 203, 187, or 204 to 213. Most
          /// branches are a fixed pair of tokens, while the 203 and 205 branches pass their second
          /// token to `Alt13` and `Alt14`.
          /// </summary>
          protected void Alt12(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                // The incoming ways are parked in `safePoints` so that each branch can restart
                // from exactly the same positions.
                safePoints.MoveFrom(ends);
            // `tmpEnds` gathers the ways that leave any branch. It is a second borrowed list with
            // its own finally, nested inside the first.
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              // Restoring `ends` before each branch means no branch sees positions already moved
              // by the branch before it.
              ends.CopyFrom(safePoints);
              // The branches are tested one after another rather than as else-if. A way whose
              // token fits several checks therefore follows all of them, and every survivor is
              // kept.
              if (CheckLAToken(ends, new int[] { 203 })) {
                AddWayNode(ends, 0);
                Expect(ends, 203);
                Alt13(ends);
                // Survivors are added to `tmpEnds` before `ends` is overwritten for the next
                // branch, so no branch result is lost.
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 187 })) {
                // The node value is the branch's position in this method (here 1), not its token
                // number.
                AddWayNode(ends, 1);
                Expect(ends, 187);
                Expect(ends, 74);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 204 })) {
                AddWayNode(ends, 2);
                Expect(ends, 204);
                Expect(ends, 152);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 205 })) {
                AddWayNode(ends, 3);
                Expect(ends, 205);
                // After 205 only 152 or 115 may follow, which is a subset of what `Alt13` accepts
                // after 203.
                Alt14(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 206 })) {
                AddWayNode(ends, 4);
                Expect(ends, 206);
                Expect(ends, 115);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 207 })) {
                AddWayNode(ends, 5);
                Expect(ends, 207);
                // Branches 5 and 7 both end with token 1, and branches 8 to 10 all end with 27, so
                // only the leading token tells these branches apart.
                Expect(ends, 1);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 208 })) {
                AddWayNode(ends, 6);
                Expect(ends, 208);
                Expect(ends, 187);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 209 })) {
                AddWayNode(ends, 7);
                Expect(ends, 209);
                Expect(ends, 1);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 210 })) {
                AddWayNode(ends, 8);
                Expect(ends, 210);
                Expect(ends, 27);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 211 })) {
                AddWayNode(ends, 9);
                Expect(ends, 211);
                Expect(ends, 27);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 212 })) {
                AddWayNode(ends, 10);
                Expect(ends, 212);
                Expect(ends, 27);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 213 })) {
                AddWayNode(ends, 11);
                // The last branch reads two tokens that both appear in this method's leading
                // tokens, 213 then 214.
                Expect(ends, 213);
                Expect(ends, 214);
                tmpEnds.AddFrom(ends);
              }
            // The union gathered in `tmpEnds` becomes the output. When no branch matched,
            // `tmpEnds` holds nothing.
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              // The inner list is returned before the outer one, in reverse order of borrowing.
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Single-token choice among 74, 152 and 115, recorded as nodes 0 to 2 in that order.
          /// </summary>
          protected void Alt13(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 74 })) {
                AddWayNode(ends, 0);
                Expect(ends, 74);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 152 })) {
                AddWayNode(ends, 1);
                Expect(ends, 152);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 115 })) {
                AddWayNode(ends, 2);
                Expect(ends, 115);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Same as `Alt13` without token 74. Here 152 is node 0 and 115 is node 1, so the same
          /// tokens carry different node numbers than in `Alt13`.
          /// </summary>
          protected void Alt14(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 152 })) {
                AddWayNode(ends, 0);
                Expect(ends, 152);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 115 })) {
                AddWayNode(ends, 1);
                Expect(ends, 115);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Nine single-token branches. Node numbers follow the order the branches are listed, so
          /// token 10, checked last, is node 8 even though its value lies between 9 and 11.
          /// </summary>
          protected void Alt15(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                // `MoveFrom` here empties the caller's positions into `safePoints`; each
                // `CopyFrom` below then hands a fresh copy to one branch.
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 9 })) {
                AddWayNode(ends, 0);
                Expect(ends, 9);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 11 })) {
                AddWayNode(ends, 1);
                Expect(ends, 11);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 14 })) {
                AddWayNode(ends, 2);
                Expect(ends, 14);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 15 })) {
                AddWayNode(ends, 3);
                Expect(ends, 15);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 16 })) {
                AddWayNode(ends, 4);
                Expect(ends, 16);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 17 })) {
                AddWayNode(ends, 5);
                Expect(ends, 17);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 18 })) {
                AddWayNode(ends, 6);
                Expect(ends, 18);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 19 })) {
                AddWayNode(ends, 7);
                Expect(ends, 19);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 10 })) {
                AddWayNode(ends, 8);
                Expect(ends, 10);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Same loop as `Iter12`, except each round reads an expression after 197 instead of a
          /// select item.
          /// </summary>
          protected void Iter13(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              AddWayNode(safePoints, 0);
              do {
              // A way whose next token is not 197 takes no further round and survives only through
              // the exit copy saved under node 0.
              if (CheckLAToken(ends, new int[] { 197 })) {
                AddWayNode(ends, 1);
                Expect(ends, 197);
                expressionWayCalc(ends);
                ListAddWithWayNode(safePoints, ends, 0);
              }
            }
            while (ends.Count != 0);
            ends.MoveFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Chain of `expressionNot` operands joined by token 31. The entry positions are saved as
          /// node 0, so zero joins is accepted as well.
          /// </summary>
          protected void Iter14(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              AddWayNode(safePoints, 0);
              do {
              if (CheckLAToken(ends, new int[] { 31 })) {
                AddWayNode(ends, 1);
                Expect(ends, 31);
                // Each operand after 31 goes through `expressionNotWayCalc`, and the ways that
                // finish it become the starting set for the next round.
                expressionNotWayCalc(ends);
                ListAddWithWayNode(safePoints, ends, 0);
              }
            }
            while (ends.Count != 0);
            ends.MoveFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Either token 145 followed by `expressionNot` (node 0), or an `expressionLogicalTerm`
          /// (node 1).
          /// </summary>
          protected void Alt16(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 145 })) {
                AddWayNode(ends, 0);
                Expect(ends, 145);
                expressionNotWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // 145 is also in this set. A way at 145 is therefore followed through both branches,
              // and both results end up in `tmpEnds`.
              if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 112, 282, 327, 319, 287, 216, 317, 288, 283, 127, 262, 167, 292, 207, 322, 186, 206, 279, 311, 314, 223, 299, 32, 94, 217, 304, 285, 86, 295, 276, 8, 328, 214, 324, 203, 298, 320, 204, 145, 306, 212, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 237, 213, 293, 315, 201, 13, 302, 309, 325, 11, 17, 300, 202, 290, 19, 235, 222, 148, 15, 20, 231, 294, 238, 219, 52, 215, 312, 25, 301, 1, 297, 284, 272, 307, 316, 21, 310, 2, 236, 16, 124, 14, 119, 308, 198, 205, 53, 280, 102, 10, 3, 220, 323, 200, 209, 88, 165, 211, 208, 318, 132, 18, 12, 278, 70, 218, 273, 274, 289, 4, 291, 305, 281, 101, 259, 321, 326 })) {
                AddWayNode(ends, 1);
                expressionLogicalTermWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Four forms. They are a logical expression between 198 and 199, a predicate built from
          /// `Alt18` and `Alt19`, token 32 with a sub-select in parentheses, and a 53-or-102 form
          /// holding a column or 227, then 197 and a string literal, all in parentheses.
          /// </summary>
          protected void Alt17(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              // 198 also appears in branch 1's set, so a way at 198 is tried both as a nested
              // logical expression and as the start of a predicate.
              if (CheckLAToken(ends, new int[] { 198 })) {
                AddWayNode(ends, 0);
                Expect(ends, 198);
                expressionLogicalWayCalc(ends);
                // The closing 199 pairs with the 198 read at the start of this branch, after the
                // whole inner logical expression.
                Expect(ends, 199);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // Unlike `Alt16`'s matching set, this one leaves out 32, 53 and 102, which only
              // branches 2 and 3 handle.
              if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 112, 282, 327, 319, 287, 216, 317, 288, 283, 127, 262, 167, 292, 207, 322, 186, 206, 279, 311, 314, 223, 299, 94, 217, 304, 285, 86, 295, 276, 8, 328, 214, 324, 203, 298, 320, 204, 145, 306, 212, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 237, 213, 293, 315, 201, 13, 302, 309, 325, 11, 17, 300, 202, 290, 19, 235, 222, 148, 15, 20, 231, 294, 238, 219, 52, 215, 312, 25, 301, 1, 297, 284, 272, 307, 316, 21, 310, 2, 236, 16, 124, 14, 119, 308, 198, 205, 280, 10, 3, 220, 323, 200, 209, 88, 165, 211, 208, 318, 132, 18, 12, 278, 70, 218, 273, 274, 289, 4, 291, 305, 281, 101, 259, 321, 326 })) {
                AddWayNode(ends, 1);
                Alt18(ends);
                Alt19(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 32 })) {
                AddWayNode(ends, 2);
                Expect(ends, 32);
                // Token 32 must be followed straight away by 198, and the sub-select sits between
                // that and the closing 199.
                Expect(ends, 198);
                subSelectStatementWayCalc(ends);
                Expect(ends, 199);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // Either 53 or 102 starts this branch, and `Alt24` then reads whichever of the two
              // is present.
              if (CheckLAToken(ends, new int[] { 53, 102 })) {
                AddWayNode(ends, 3);
                Alt24(ends);
                Expect(ends, 198);
                // Between 198 and 197 comes either a column or token 227, as chosen by `Alt25`.
                Alt25(ends);
                Expect(ends, 197);
                stringLiteralWayCalc(ends);
                Expect(ends, 199);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Left side of a predicate. It is either an expression (node 1) or, when
          /// `fStrictLogicalExpressions` is false, nothing at all (node 0).
          /// </summary>
          protected void Alt18(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              // The empty branch reads no token and hands the way straight to `Alt19`. Its check
              // set is exactly the union of tokens that `Alt19`'s branches test, for example 321
              // or 127.
              if ((!fStrictLogicalExpressions) && CheckLAToken(ends, new int[] { 321, 322, 94, 323, 326, 324, 112, 52, 328, 223, 127, 145, 327, 325 })) {
                AddWayNode(ends, 0);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // Operator tokens such as 321, 223 or 112 are missing from this set. A way sitting
              // at one of them can only pass through the empty branch, and only in non-strict
              // mode.
              if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 })) {
                AddWayNode(ends, 1);
                expressionWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Right side of a predicate, in six forms chosen by the next token. Branch 0 exists only
          /// when `fStrictLogicalExpressions` is false.
          /// </summary>
          protected void Alt19(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              // With strict logical expressions on, branch 0 is skipped entirely. Token 223 is
              // then still accepted by branch 1 as a comparison operator.
              if (!fStrictLogicalExpressions) {
                if (CheckLAToken(ends, new int[] { 223 })) {
                  AddWayNode(ends, 0);
                  Expect(ends, 223);
                  Alt20(ends);
                  tmpEnds.AddFrom(ends);
                }
              }
              ends.CopyFrom(safePoints);
              // 223 appears in both checks. With the flag off, a way at 223 is followed both as
              // 223 with 224 or 225 after it and as an operator with a right operand.
              if (CheckLAToken(ends, new int[] { 321, 322, 323, 326, 324, 328, 223, 327, 325 })) {
                AddWayNode(ends, 1);
                  comparisonOperatorWayCalc (ends);
                Alt21(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // Token 112, then an optional 145 from `Opt25`, then one of the tokens `Alt22`
              // accepts.
              if (CheckLAToken(ends, new int[] { 112 })) {
                AddWayNode(ends, 2);
                Expect(ends, 112);
                Opt25(ends);
                Alt22(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // 145 opens branches 3, 4 and 5 alike, because each allows an optional 145 first. A
              // way at 145 enters all three, and the token expected after the optional part
              // settles which one fits.
              if (CheckLAToken(ends, new int[] { 127, 145 })) {
                AddWayNode(ends, 3);
                Opt26(ends);
                Expect(ends, 127);
                  expressionWayCalc (ends);
                // After the expression, `Opt27` may add token 192 and one more expression.
                Opt27(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 52, 145 })) {
                AddWayNode(ends, 4);
                Opt28(ends);
                Expect(ends, 52);
                  expressionWayCalc (ends);
                // Two expressions separated by token 31, following token 52.
                Expect(ends, 31);
                  expressionWayCalc (ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 94, 145 })) {
                AddWayNode(ends, 5);
                Opt29(ends);
                Expect(ends, 94);
                // Parentheses 198 and 199 enclose either a sub-select or an expression list, as
                // chosen by `Alt23`.
                Expect(ends, 198);
                Alt23(ends);
                Expect(ends, 199);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// The token after 223 in `Alt19`'s non-strict branch, either 224 (node 0) or 225 (node
          /// 1).
          /// </summary>
          protected void Alt20(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 224 })) {
                AddWayNode(ends, 0);
                Expect(ends, 224);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 225 })) {
                AddWayNode(ends, 1);
                Expect(ends, 225);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }
          /// <summary>
          /// Operand after a comparison operator. It is either an expression or an
          /// `expressionCompWithSet` starting with 34, 25 or 113.
          /// </summary>
          protected void Alt21(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 })) {
                AddWayNode(ends, 0);
                expressionWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // 25 is also in the expression set above, so a way at 25 is followed through both
              // branches and both results are kept.
              if (CheckLAToken(ends, new int[] { 34, 25, 113 })) {
                AddWayNode(ends, 1);
                expressionCompWithSetWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Optional 145 before `Alt22`'s token. Unlike `Opt24` and `Opt27`, this method adds the
          /// skip-path node only when the next token is one listed here.
          /// </summary>
          protected void Opt25(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              // The check runs on `safePoints`, not `ends`, so the skip path is judged by the
              // token that would follow a missing 145. The set holds the four tokens `Alt22` can
              // accept.
              if (CheckLAToken(safePoints, new int[] { 225, 226, 148, 224 })) {
                AddWayNode(safePoints, 0);
              }
              if (CheckLAToken(ends, new int[] { 145 })) {
                AddWayNode(ends, 1);
                Expect(ends, 145);
              }
            // The ways that read 145 and the skip copy are merged into `ends` and move on to
            // `Alt22` together.
            ends.AddFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Token 148 is accepted with any `ServerVersion`, while 225, 224 and 226 are accepted
          /// only when `ServerVersion` is 9 or more.
          /// </summary>
          protected void Alt22(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 148 })) {
                AddWayNode(ends, 0);
                Expect(ends, 148);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              // With `ServerVersion` 8, branches 1 to 3 are skipped outright and 148 is the only
              // accepted token, even though `Opt25` still lists all four for its skip check.
              if (this.ServerVersion >= 9) {
                if (CheckLAToken(ends, new int[] { 225 })) {
                  AddWayNode(ends, 1);
                  Expect(ends, 225);
                  tmpEnds.AddFrom(ends);
                }
              }
              ends.CopyFrom(safePoints);
              if (this.ServerVersion >= 9) {
                if (CheckLAToken(ends, new int[] { 224 })) {
                  AddWayNode(ends, 2);
                  Expect(ends, 224);
                  tmpEnds.AddFrom(ends);
                }
              }
              ends.CopyFrom(safePoints);
              if (this.ServerVersion >= 9) {
                if (CheckLAToken(ends, new int[] { 226 })) {
                  AddWayNode(ends, 3);
                  Expect(ends, 226);
                  tmpEnds.AddFrom(ends);
                }
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Optional 145 before token 127. The skip path gets node 0 only when 127 is the next
          /// token.
          /// </summary>
          protected void Opt26(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              if (CheckLAToken(safePoints, new int[] { 127 })) {
                AddWayNode(safePoints, 0);
              }
              if (CheckLAToken(ends, new int[] { 145 })) {
                AddWayNode(ends, 1);
                Expect(ends, 145);
              }
            ends.AddFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Optional tail made of token 192 and an expression. The skip path is tagged without any
          /// token check, so it always keeps node 0.
          /// </summary>
          protected void Opt27(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              AddWayNode(safePoints, 0);
              if (CheckLAToken(ends, new int[] { 192 })) {
                AddWayNode(ends, 1);
                Expect(ends, 192);
                expressionWayCalc(ends);
              }
            ends.AddFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Optional 145 before token 52. The skip path gets node 0 only when 52 is the next
          /// token.
          /// </summary>
          protected void Opt28(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              if (CheckLAToken(safePoints, new int[] { 52 })) {
                AddWayNode(safePoints, 0);
              }
              if (CheckLAToken(ends, new int[] { 145 })) {
                AddWayNode(ends, 1);
                Expect(ends, 145);
              }
            ends.AddFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Optional 145 before token 94. The skip path gets node 0 only when 94 is the next
          /// token.
          /// </summary>
          protected void Opt29(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                            safePoints.CopyFrom(ends);
              if (CheckLAToken(safePoints, new int[] { 94 })) {
                AddWayNode(safePoints, 0);
              }
              if (CheckLAToken(ends, new int[] { 145 })) {
                AddWayNode(ends, 1);
                Expect(ends, 145);
              }
            ends.AddFrom(safePoints);
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Content of the parentheses after 94, which is a sub-select starting with 98 or 198, or
          /// an expression list.
          /// </summary>
          protected void Alt23(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              // 198 also fits the expression-list check below, so a way at 198 is tried as a
              // sub-select and as an expression list together.
              if (CheckLAToken(ends, new int[] { 98, 198 })) {
                AddWayNode(ends, 0);
                subSelectStatementWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 })) {
                AddWayNode(ends, 1);
                expressionListWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Reads 102 as node 0 or 53 as node 1, the two tokens that open `Alt17`'s last branch.
          /// </summary>
          protected void Alt24(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 102 })) {
                AddWayNode(ends, 0);
                Expect(ends, 102);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 53 })) {
                AddWayNode(ends, 1);
                Expect(ends, 53);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

          /// <summary>
          /// Item before 197 in `Alt17`'s last branch, which is either a column through
          /// `dbColumnWayCalc` (node 0) or token 227 (node 1).
          /// </summary>
          protected void Alt25(WayPointList   ends) 
          {
            if (ends.Count == 0)
             {
              return;
             }
            WayPointList safePoints = Helpers.WayPointListCache.Get();
            try
             {
                safePoints.MoveFrom(ends);
            WayPointList tmpEnds = Helpers.WayPointListCache.Get();
            try
             {
              ends.CopyFrom(safePoints);
              // 227 is not in this set, so the two checks share no token and at most one branch
              // takes a given way.
              if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 86, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 88, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320 })) {
                AddWayNode(ends, 0);
                dbColumnWayCalc(ends);
                tmpEnds.AddFrom(ends);
              }
              ends.CopyFrom(safePoints);
              if (CheckLAToken(ends, new int[] { 227 })) {
                AddWayNode(ends, 1);
                Expect(ends, 227);
                tmpEnds.AddFrom(ends);
              }
            ends.MoveFrom(tmpEnds);
      }
      finally
      {
              Helpers.WayPointListCache.Put(tmpEnds);
            }
      }
      finally
      {
              Helpers.WayPointListCache.Put(safePoints);
            }
          }

	}
}
