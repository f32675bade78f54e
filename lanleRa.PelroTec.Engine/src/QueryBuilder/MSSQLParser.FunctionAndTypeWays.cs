/*
 * Advances a set of still-possible parse positions through small pieces of the SQL Server grammar,
 * so that every path a partly typed query could still follow is kept rather than only one. Each
 * method receives the shared WayPointList, tests the lookahead tokens, extends or narrows the
 * positions, and leaves the survivors in the same list for the caller's next step. The Alt methods
 * try every branch whose lookahead set matches, each from a saved copy of the input, and merge the
 * results. The Opt methods keep a path that skips the optional part alongside the path that takes
 * it, and the Iter methods repeat a step that starts with a separator until no position can go on.
 * Scratch lists are taken from Helpers.WayPointListCache and given back in finally blocks, so
 * every Get is paired with one Put.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
        internal partial class MSSQLParser : BaseParser {
/*Alternatives Alt40*/
protected void Alt40(WayPointList ends)
{
   // An empty list means no path reached this point, so there is nothing to extend. Returning
   // before the Get also leaves the cache untouched.
   if (ends.Count == 0)
   {
      return;
   }
   // Alt40begin holds the positions as they were on entry, because each of the thirteen branches
   // below must start from that same set and not from whatever the previous branch left in ends.
   WayPointList Alt40begin = Helpers.WayPointListCache.Get();
   try
   {
      // From here on ends is only a working list that is reset before every branch. The entry
      // positions are read back from Alt40begin.
      Alt40begin.MoveFrom(ends);
      {
      // This list collects the union of the results of every branch that matched. It stays empty
      // if no lookahead check succeeds, and ends is then empty on return.
      WayPointList Alt41begin = Helpers.WayPointListCache.Get();
      try
      {
         
         // Restoring ends before each test keeps the branches independent. Without it, branch 1
         // would be tested against positions that branch 0 had already moved past tokens 203 and
         // 204.
         ends.CopyFrom(Alt40begin);
         // Branches 0 and 4 both open on token 203, and the checks here do not exclude one
         // another. When 203 comes next, both the expression path and the subselect path are
         // followed and merged, and later tokens decide which one survives.
         if (CheckLAToken(ends, new int[]{203}))
         {
            // The number passed to AddWayNode is the branch's place in this list, from 0 to 12
            // here. Every branch records its own index on the positions it carries forward.
            AddWayNode(ends, 0);
            Expect(ends, 203);
            expressionWayCalc(ends);
            Expect(ends, 204);
            // AddFrom adds to Alt41begin rather than replacing its contents, so the results of all
            // matching branches pile up there side by side.
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         // This set is the union of all the token sets that Alt41 tests. Token 93 also appears in
         // the next branch's set, so a position facing 93 continues both as a constant and as a
         // column.
         if (CheckLAToken(ends, new int[]{286, 297, 124, 284, 153, 274, 2, 1, 285, 13, 271, 8, 7, 299, 137, 3, 283, 93, 269, 287, 279, 289, 172, 9, 281, 301, 293, 292, 295, 272, 270, 291, 273, 275, 298, 290, 278, 276, 296, 294, 282, 106, 300, 134, 280, 288, 277}))
         {
            AddWayNode(ends, 1);
            constantWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 93, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 91, 210, 260, 246, 225, 220, 320, 263, 268, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252}))
         {
            AddWayNode(ends, 2);
            dbColumnWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 317, 262, 15, 314, 267, 140, 22, 302, 259, 212, 83, 191, 205, 207, 216, 30, 321, 156, 6, 325, 319, 256, 304, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 252, 14, 211, 5, 318, 206, 18, 323, 16, 209, 226, 229, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 218, 309, 322, 308, 25, 266, 219, 253, 257, 170, 26, 214, 21, 129, 221, 210, 260, 246, 225, 220, 320, 263, 208, 303, 223, 261, 315, 23, 4, 316, 35}))
         {
            AddWayNode(ends, 3);
            SQLFunctionWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{203}))
         {
            AddWayNode(ends, 4);
            Expect(ends, 203);
            subSelectStatementWayCalc(ends);
            Expect(ends, 204);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 317, 262, 15, 314, 267, 140, 22, 302, 259, 212, 83, 191, 205, 207, 216, 30, 321, 156, 6, 325, 319, 256, 304, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 252, 14, 211, 5, 318, 206, 18, 323, 16, 209, 226, 229, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 218, 309, 322, 308, 25, 266, 219, 253, 257, 170, 26, 214, 21, 129, 221, 210, 260, 246, 225, 220, 320, 263, 208, 303, 223, 261, 315, 23, 4, 316, 35}))
         {
            AddWayNode(ends, 5);
            analyticExpressionWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{75}))
         {
            AddWayNode(ends, 6);
            caseFunctionWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{249}))
         {
            AddWayNode(ends, 7);
            castFunctionWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{116}))
         {
            AddWayNode(ends, 8);
            convertFunctionWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         // These are the same four tokens that Alt46 offers as its single-token branches.
         if (CheckLAToken(ends, new int[]{243, 241, 244, 242}))
         {
            AddWayNode(ends, 9);
            dateFunctionWithDatePartParamWayCalc(ends);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         // Branches 10, 11 and 12 each consume just the one token they test for.
         if (CheckLAToken(ends, new int[]{10}))
         {
            AddWayNode(ends, 10);
            Expect(ends, 10);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{11}))
         {
            AddWayNode(ends, 11);
            Expect(ends, 11);
            Alt41begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt40begin);
         if (CheckLAToken(ends, new int[]{12}))
         {
            AddWayNode(ends, 12);
            Expect(ends, 12);
            Alt41begin.AddFrom(ends);
         }
      // MoveFrom hands the merged result back to the caller in ends. The two finally blocks then
      // return the scratch lists to the cache, inner before outer, even if a branch throws.
      ends.MoveFrom(Alt41begin);
      }finally{Helpers.WayPointListCache.Put(Alt41begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt40begin);}
}
/*Option Opt34*/
protected void Opt34(WayPointList ends)
{
   // Same empty-input early return as in the Alt methods.
   if (ends.Count == 0)
   {
      return;
   }
   // alt starts as a copy of the incoming positions and serves as the path that skips the optional
   // part.
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      // Here the skip path is marked with node 0 whatever token comes next. Opt36 and similar
      // methods mark it only when the lookahead lies in their follow set.
      AddWayNode(alt, 0);
      // The lookahead test is run on ends, not on alt, so only the taken path goes on through
      // collateWayCalc, marked with node 1.
      if (CheckLAToken(ends, new int[]{92}))
      {
         AddWayNode(ends, 1);
         collateWayCalc(ends);
      }
      // Both outcomes end up in ends. For example, one incoming position facing token 92 leaves
      // two: one advanced past the collate part and the unchanged skipped copy.
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Alternatives Alt41*/
protected void Alt41(WayPointList ends)
{
   // Offers fourteen forms, most of which consume exactly one token. The pattern of saving the
   // entry set and merging the branches is the same as in Alt40.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt41begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt41begin.MoveFrom(ends);
      {
      WayPointList Alt42begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{1}))
         {
            AddWayNode(ends, 0);
            Expect(ends, 1);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{2}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 2);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{153}))
         {
            AddWayNode(ends, 2);
            Expect(ends, 153);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         // Tokens 9 and 8 both lead to stringLiteralWayCalc, which then handles whichever of the
         // two comes next.
         if (CheckLAToken(ends, new int[]{9, 8}))
         {
            AddWayNode(ends, 3);
            stringLiteralWayCalc(ends);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{7}))
         {
            AddWayNode(ends, 4);
            Expect(ends, 7);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{3}))
         {
            AddWayNode(ends, 5);
            Expect(ends, 3);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{13}))
         {
            AddWayNode(ends, 6);
            Expect(ends, 13);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         // These 33 tokens all lead to systemVariableWayCalc. They are also part of the set Alt40
         // checks before constantWayCalc.
         if (CheckLAToken(ends, new int[]{290, 274, 299, 291, 269, 280, 282, 277, 275, 296, 276, 287, 300, 284, 272, 295, 293, 298, 273, 301, 270, 297, 271, 281, 278, 289, 283, 288, 294, 292, 279, 286, 285}))
         {
            AddWayNode(ends, 7);
            systemVariableWayCalc(ends);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{134}))
         {
            AddWayNode(ends, 8);
            Expect(ends, 134);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{137}))
         {
            AddWayNode(ends, 9);
            Expect(ends, 137);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{106}))
         {
            AddWayNode(ends, 10);
            Expect(ends, 106);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{124}))
         {
            AddWayNode(ends, 11);
            Expect(ends, 124);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{93}))
         {
            AddWayNode(ends, 12);
            Expect(ends, 93);
            Alt42begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt41begin);
         if (CheckLAToken(ends, new int[]{172}))
         {
            AddWayNode(ends, 13);
            Expect(ends, 172);
            Alt42begin.AddFrom(ends);
         }
      // If none of the fourteen checks matched, Alt42begin is empty, and that empty list is what
      // the caller receives.
      ends.MoveFrom(Alt42begin);
      }finally{Helpers.WayPointListCache.Put(Alt42begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt41begin);}
}
/*Alternatives Alt42*/
protected void Alt42(WayPointList ends)
{
   // Two branches: a name from builtInFunctionNameWayCalc, or a qualifiedNameWayCalc name.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt42begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt42begin.MoveFrom(ends);
      {
      WayPointList Alt43begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt42begin);
         // Tokens 266 and 247 appear in both this set and the next one. A position facing either
         // token is followed both as a built-in name and as a qualified name.
         if (CheckLAToken(ends, new int[]{266, 30, 156, 83, 129, 247, 267, 170}))
         {
            AddWayNode(ends, 0);
            builtInFunctionNameWayCalc(ends);
            Alt43begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt42begin);
         if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252}))
         {
            AddWayNode(ends, 1);
            qualifiedNameWayCalc(ends);
            Alt43begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt43begin);
      }finally{Helpers.WayPointListCache.Put(Alt43begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt42begin);}
}
/*Alternatives Alt43*/
protected void Alt43(WayPointList ends)
{
   // Either the single token 232, or an optional prefix followed by a parameter list. Token 232 is
   // not in the second set, so the two branches never overlap.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt43begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt43begin.MoveFrom(ends);
      {
      WayPointList Alt44begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt43begin);
         if (CheckLAToken(ends, new int[]{232}))
         {
            AddWayNode(ends, 0);
            Expect(ends, 232);
            Alt44begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt43begin);
         // This set includes 204, which Alt40 expects after 203. A position whose next token is
         // 204 still enters functionParametersListWayCalc here.
         if (CheckLAToken(ends, new int[]{274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 156, 296, 221, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 291, 241, 191, 269, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 204, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 253, 257, 170, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 203, 91, 83, 210, 129, 260, 137, 15, 35, 225, 292, 320, 263, 268, 222, 216, 208, 271, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273}))
         {
            AddWayNode(ends, 1);
            // Opt35 runs first, so the parameter list starts after an optional 30 or 170.
            Opt35(ends);
            functionParametersListWayCalc(ends);
            Alt44begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt44begin);
      }finally{Helpers.WayPointListCache.Put(Alt44begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt43begin);}
}
/*Option Opt35*/
protected void Opt35(WayPointList ends)
{
   // The option is 30 or 170, chosen through Alt44.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      // The skip path is marked only when the next token is in this set. The set itself contains
      // 30 and 170, so a position facing one of them is kept both as skipped and as taken.
      if (CheckLAToken(alt, new int[]{274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 204, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{30, 170}))
      {
         AddWayNode(ends, 1);
         Alt44(ends);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Alternatives Alt44*/
protected void Alt44(WayPointList ends)
{
   // Exactly one of tokens 30 and 170 is consumed. The two sets are disjoint, so at most one
   // branch applies to a given position.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt44begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt44begin.MoveFrom(ends);
      {
      WayPointList Alt45begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt44begin);
         if (CheckLAToken(ends, new int[]{30}))
         {
            AddWayNode(ends, 0);
            Expect(ends, 30);
            Alt45begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt44begin);
         if (CheckLAToken(ends, new int[]{170}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 170);
            Alt45begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt45begin);
      }finally{Helpers.WayPointListCache.Put(Alt45begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt44begin);}
}
/*Option Opt36*/
protected void Opt36(WayPointList ends)
{
   // The option is token 245, then 69, then an expression and a list that Iter19 continues.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      // The skip follow set is 192 and 204. Token 192 is the one on which Opt37 enters
      // orderByClauseWayCalc, and 204 is the token Opt37's skip path waits for.
      if (CheckLAToken(alt, new int[]{192, 204}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{245}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 245);
         Expect(ends, 69);
         expressionWayCalc(ends);
         // Iter19 runs only on the taken path, since it sits inside the branch. Any further 202
         // expression items are therefore possible only after 245 and 69.
         Iter19(ends);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Iteration Iter19*/
protected void Iter19(WayPointList ends)
{
   // Repeats "202 expression" zero or more times. alt collects every position at which the list
   // may stop.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      // The zero-repeat exit is marked only if the next token is 192 or 204.
      if (CheckLAToken(alt, new int[]{192, 204}))
      {
         AddWayNode(alt, 0);
      }
      // The loop's only exit is an empty ends, so ending relies on CheckLAToken, Expect or
      // expressionWayCalc leaving no positions once 202 stops coming.
      do
      {
         if (CheckLAToken(ends, new int[]{202}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 202);
            expressionWayCalc(ends);
            // The positions reached after each round are added to alt with node 0 as possible
            // stops, while ends stays in the loop to try another 202. Example: for 202 x 202 y
            // 192, stops are recorded after x and after y, and the third round finds 192, not 202.
            ListAddWithWayNode(alt, ends, 0);
         }
      } while(ends.Count != 0);
      // The stops gathered over all rounds replace whatever is left in ends.
      ends.MoveFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Option Opt37*/
protected void Opt37(WayPointList ends)
{
   // The option is orderByClauseWayCalc, entered on token 192. It is skipped when the next token
   // is 204.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{204}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{192}))
      {
         AddWayNode(ends, 1);
         orderByClauseWayCalc(ends);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Alternatives Alt45*/
protected void Alt45(WayPointList ends)
{
   // Two shapes. Branch 0 starts with an expression before 187 and uses expressionWayCalc between
   // 187 and 133. Branch 1 starts directly with 187 and uses expressionLogicalWayCalc there.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt45begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt45begin.MoveFrom(ends);
      {
      WayPointList Alt46begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt45begin);
         // Token 187 is not in this set, so branch 0 never competes with branch 1 on the same
         // position.
         if (CheckLAToken(ends, new int[]{274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273}))
         {
            AddWayNode(ends, 0);
            expressionWayCalc(ends);
            Expect(ends, 187);
            expressionWayCalc(ends);
            Expect(ends, 133);
            expressionWayCalc(ends);
            // After the first 187 … 133 … pair, Iter20 allows more pairs of the same shape. Iter21
            // plays that role for branch 1.
            Iter20(ends);
            Alt46begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt45begin);
         if (CheckLAToken(ends, new int[]{187}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 187);
            expressionLogicalWayCalc(ends);
            Expect(ends, 133);
            expressionWayCalc(ends);
            Iter21(ends);
            Alt46begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt46begin);
      }finally{Helpers.WayPointListCache.Put(Alt46begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt45begin);}
}
/*Iteration Iter20*/
protected void Iter20(WayPointList ends)
{
   // Repeats "187 expression 133 expression". The exit is marked when the next token is 191 or
   // 188, and 188 is the token that opens Opt38's part.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{191, 188}))
      {
         AddWayNode(alt, 0);
      }
      do
      {
         if (CheckLAToken(ends, new int[]{187}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 187);
            expressionWayCalc(ends);
            Expect(ends, 133);
            expressionWayCalc(ends);
            // Same stop-and-continue pattern as Iter19: each finished pair becomes a possible
            // stop, and the loop ends only when ends is empty.
            ListAddWithWayNode(alt, ends, 0);
         }
      } while(ends.Count != 0);
      ends.MoveFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Iteration Iter21*/
protected void Iter21(WayPointList ends)
{
   // Same as Iter20, except that the part after 187 goes through expressionLogicalWayCalc.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{191, 188}))
      {
         AddWayNode(alt, 0);
      }
      do
      {
         if (CheckLAToken(ends, new int[]{187}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 187);
            expressionLogicalWayCalc(ends);
            Expect(ends, 133);
            expressionWayCalc(ends);
            ListAddWithWayNode(alt, ends, 0);
         }
      } while(ends.Count != 0);
      ends.MoveFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Option Opt38*/
protected void Opt38(WayPointList ends)
{
   // The option is 188 followed by an expression. The skip is marked when 191 comes next.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{191}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{188}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 188);
         expressionWayCalc(ends);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Option Opt39*/
protected void Opt39(WayPointList ends)
{
   // The option is token 202 followed by token 1. The skip is marked when 204 comes next.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{204}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{202}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 202);
         Expect(ends, 1);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Alternatives Alt46*/
protected void Alt46(WayPointList ends)
{
   // Each of the four branches consumes one token from 241 to 244.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt46begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt46begin.MoveFrom(ends);
      {
      WayPointList Alt47begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt46begin);
         if (CheckLAToken(ends, new int[]{241}))
         {
            AddWayNode(ends, 0);
            Expect(ends, 241);
            Alt47begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt46begin);
         if (CheckLAToken(ends, new int[]{242}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 242);
            Alt47begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt46begin);
         if (CheckLAToken(ends, new int[]{243}))
         {
            AddWayNode(ends, 2);
            Expect(ends, 243);
            Alt47begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt46begin);
         if (CheckLAToken(ends, new int[]{244}))
         {
            AddWayNode(ends, 3);
            Expect(ends, 244);
            Alt47begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt47begin);
      }finally{Helpers.WayPointListCache.Put(Alt47begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt46begin);}
}
/*Iteration Iter22*/
protected void Iter22(WayPointList ends)
{
   // Repeats "202 expression" like Iter19, but its exit is marked only when 204 comes next.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{204}))
      {
         AddWayNode(alt, 0);
      }
      do
      {
         if (CheckLAToken(ends, new int[]{202}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 202);
            expressionWayCalc(ends);
            ListAddWithWayNode(alt, ends, 0);
         }
      } while(ends.Count != 0);
      ends.MoveFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Alternatives Alt47*/
protected void Alt47(WayPointList ends)
{
   // Five branches. Token 141 is in the sets of both branch 1 and branch 3, so a position facing
   // 141 is followed down both.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt47begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt47begin.MoveFrom(ends);
      {
      WayPointList Alt48begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt47begin);
         if (CheckLAToken(ends, new int[]{227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252}))
         {
            AddWayNode(ends, 0);
            qualifiedNameWayCalc(ends);
            Alt48begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt47begin);
         // Worked case: after 141, branch 1 needs 246, while branch 3 (Opt40 then Alt48) needs 247
         // or 248. The token after 141 decides which path survives.
         if (CheckLAToken(ends, new int[]{141}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 141);
            Expect(ends, 246);
            Alt48begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt47begin);
         if (CheckLAToken(ends, new int[]{176}))
         {
            AddWayNode(ends, 2);
            Expect(ends, 176);
            Expect(ends, 35);
            Alt48begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt47begin);
         if (CheckLAToken(ends, new int[]{248, 247, 141}))
         {
            AddWayNode(ends, 3);
            // Opt40, Alt48 and Opt41 form an optional 141, a required 247 or 248, and an optional
            // 178, in that order.
            Opt40(ends);
            Alt48(ends);
            Opt41(ends);
            Alt48begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt47begin);
         if (CheckLAToken(ends, new int[]{226}))
         {
            // Token 178 is required here after 226, while in branch 3 Opt41 makes it optional.
            AddWayNode(ends, 4);
            Expect(ends, 226);
            Expect(ends, 178);
            Alt48begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt48begin);
      }finally{Helpers.WayPointListCache.Put(Alt48begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt47begin);}
}
/*Option Opt40*/
protected void Opt40(WayPointList ends)
{
   // The skip is marked when 248 or 247 comes next, which are exactly the tokens Alt48 needs right
   // after this option.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{248, 247}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{141}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 141);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Alternatives Alt48*/
protected void Alt48(WayPointList ends)
{
   // Exactly one of 247 and 248 is consumed. A position facing neither token gives no result.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList Alt48begin = Helpers.WayPointListCache.Get();
   try
   {
      Alt48begin.MoveFrom(ends);
      {
      WayPointList Alt49begin = Helpers.WayPointListCache.Get();
      try
      {
         
         ends.CopyFrom(Alt48begin);
         if (CheckLAToken(ends, new int[]{247}))
         {
            AddWayNode(ends, 0);
            Expect(ends, 247);
            Alt49begin.AddFrom(ends);
         }
         ends.CopyFrom(Alt48begin);
         if (CheckLAToken(ends, new int[]{248}))
         {
            AddWayNode(ends, 1);
            Expect(ends, 248);
            Alt49begin.AddFrom(ends);
         }
      ends.MoveFrom(Alt49begin);
      }finally{Helpers.WayPointListCache.Put(Alt49begin);}}
   }finally{Helpers.WayPointListCache.Put(Alt48begin);}
}
/*Option Opt41*/
protected void Opt41(WayPointList ends)
{
   // As in Opt34, the skip path is marked with node 0 whatever follows, so the position before a
   // missing 178 always survives.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      AddWayNode(alt, 0);
      if (CheckLAToken(ends, new int[]{178}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 178);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Option Opt42*/
protected void Opt42(WayPointList ends)
{
   // The option is the group 203, 1, then an optional extra part from Opt43, then 204. The skip is
   // marked whatever follows.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      AddWayNode(alt, 0);
      if (CheckLAToken(ends, new int[]{203}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 203);
         Expect(ends, 1);
         // Because Opt43 is an option and not an iteration, 203 1 202 1 204 is accepted here. In
         // 203 1 202 1 202 1 204, the second 202 meets Expect(ends, 204).
         Opt43(ends);
         Expect(ends, 204);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
/*Option Opt43*/
protected void Opt43(WayPointList ends)
{
   // The option is 202 followed by 1. The skip is marked when 204 comes next, which is the token
   // that closes the group in Opt42.
   if (ends.Count == 0)
   {
      return;
   }
   WayPointList alt = Helpers.WayPointListCache.Get();
   try
   {
      alt.CopyFrom(ends);
      if (CheckLAToken(alt, new int[]{204}))
      {
         AddWayNode(alt, 0);
      }
      if (CheckLAToken(ends, new int[]{202}))
      {
         AddWayNode(ends, 1);
         Expect(ends, 202);
         Expect(ends, 1);
      }
      ends.AddFrom(alt);
   }finally{Helpers.WayPointListCache.Put(alt);}
}
        }
}
