/*
 * Works out, for a SQL Server SELECT statement, which tokens and grammar branches can come next
 * from the current parse position. Every rule method takes the same WayPointList and changes it in
 * place, so each step starts from the way points the previous step left. The methods call one
 * another in the order the grammar rule lists its symbols, and MSSQLWayCalc is the top rule. The
 * branching helpers shown here save the incoming list and try each alternative from that same
 * start. They merge the results of every passing alternative back into the list, using lists
 * borrowed from Helpers.WayPointListCache that are always returned in finally blocks.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class MSSQLParser : BaseParser
    {
        /// <summary>
        /// Token numbers passed to Expect by the rule methods below. They share one numbering with
        /// the literal numbers in the branch helpers. For example, CAST = 249 is also the token of
        /// branch 2 in Alt69, and END = 191 is the token of branch 6.
        /// </summary>
        private enum RuleConstants : int
        {
            AS = 42, FOR = 52, FROM = 64, BY = 69, CASE = 75, GROUP = 79,
            COMPUTE = 101, SELECT = 103, INTO = 114, OPTION = 186, END = 191,
            ORDER = 192, WITH = 196, OVER = 198, OPEN_PAREN = 203, CLOSE_PAREN = 204,
            CAST = 249
        }

        /// <summary>
        /// Offers 33 single-token alternatives, where branch index i pairs with token 269 + i. For
        /// example, branch 0 expects 269, branch 11 expects 280 and branch 32 expects 301. Every
        /// branch whose check passes is followed from the same starting way points, and the union
        /// of their results replaces ends.
        /// </summary>
        protected void Alt68(WayPointList ends)
        {
            // With no way points to extend, the method returns before borrowing any pooled list,
            // so ends stays empty and no branch node is recorded.
            if (ends.Count == 0)
                return;

            // ts holds the incoming way points for the whole method. Because every branch restores
            // ends from it, one branch's Expect cannot shift the starting point of the next.
            var ts = Helpers.WayPointListCache.Get();
            try
            {
                // After this move, ends is rebuilt from ts before every check, so ts must keep
                // this snapshot unchanged until the last branch has run.
                ts.MoveFrom(ends);
                // ps gathers the results of all passing branches. It is borrowed inside the try
                // that guards ts, so it is put back first and ts second.
                var ps = Helpers.WayPointListCache.Get();
                try
                {
                    // This restore is what makes the branches independent. Without it,
                    // CheckLAToken for branch 0 would be fine, but every later branch would be
                    // checked against the way points left by an earlier branch's Expect.
                    ends.CopyFrom(ts);
                    // The checks are separate ifs, not else-ifs, so several branches may pass for
                    // one starting set and each adds its own result to ps.
                    if (CheckLAToken(ends, new int[] { 269 }))
                    {
                        // The branch index is recorded before Expect, so the node marks which
                        // alternative a way point went through. Reordering or inserting blocks
                        // changes the index that later readers of the nodes see.
                        AddWayNode(ends, 0);
                        Expect(ends, 269);
                        // AddFrom appends instead of replacing, so ps becomes the union of every
                        // passing branch rather than only the last one.
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 270 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 270);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 271 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 271);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 272 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 272);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 273 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 273);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 274 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 274);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 275 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 275);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 276 }))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 276);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 277 }))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 277);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 278 }))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 278);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 279 }))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 279);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 280 }))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 280);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 281 }))
                    {
                        AddWayNode(ends, 12);
                        Expect(ends, 281);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 282 }))
                    {
                        AddWayNode(ends, 13);
                        Expect(ends, 282);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 283 }))
                    {
                        AddWayNode(ends, 14);
                        Expect(ends, 283);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 284 }))
                    {
                        AddWayNode(ends, 15);
                        Expect(ends, 284);
                        ps.AddFrom(ends);
                    }
                    // Branch 16 follows the same rule, token 269 + 16 = 285. The index always
                    // equals the block's position, counting from zero.
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 285 }))
                    {
                        AddWayNode(ends, 16);
                        Expect(ends, 285);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 286 }))
                    {
                        AddWayNode(ends, 17);
                        Expect(ends, 286);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 287 }))
                    {
                        AddWayNode(ends, 18);
                        Expect(ends, 287);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 288 }))
                    {
                        AddWayNode(ends, 19);
                        Expect(ends, 288);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 289 }))
                    {
                        AddWayNode(ends, 20);
                        Expect(ends, 289);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 290 }))
                    {
                        AddWayNode(ends, 21);
                        Expect(ends, 290);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 291 }))
                    {
                        AddWayNode(ends, 22);
                        Expect(ends, 291);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 292 }))
                    {
                        AddWayNode(ends, 23);
                        Expect(ends, 292);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 293 }))
                    {
                        AddWayNode(ends, 24);
                        Expect(ends, 293);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 294 }))
                    {
                        AddWayNode(ends, 25);
                        Expect(ends, 294);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 295 }))
                    {
                        AddWayNode(ends, 26);
                        Expect(ends, 295);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 296 }))
                    {
                        AddWayNode(ends, 27);
                        Expect(ends, 296);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 297 }))
                    {
                        AddWayNode(ends, 28);
                        Expect(ends, 297);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 298 }))
                    {
                        AddWayNode(ends, 29);
                        Expect(ends, 298);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 299 }))
                    {
                        AddWayNode(ends, 30);
                        Expect(ends, 299);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 300 }))
                    {
                        AddWayNode(ends, 31);
                        Expect(ends, 300);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // This is the last branch, index 32 with token 301. A new alternative needs
                    // its own restore line, check, next index 33 and AddFrom, in that order.
                    if (CheckLAToken(ends, new int[] { 301 }))
                    {
                        AddWayNode(ends, 32);
                        Expect(ends, 301);
                        ps.AddFrom(ends);
                    }
                    // The merged result replaces ends, so callers see only way points that went
                    // through at least one passing branch. If no branch passed, no branch result
                    // reaches ends.
                    ends.MoveFrom(ps);
                }
                finally
                {
                    // Returning ps in finally keeps the pool balanced even if CheckLAToken,
                    // AddWayNode or Expect throws. ps must not be touched after Put.
                    Helpers.WayPointListCache.Put(ps);
                }
            }
            finally
            {
                // ts goes back last because ends was refilled from it up to the final branch.
                // Putting it back earlier would let the pool hand it out while still in use.
                Helpers.WayPointListCache.Put(ts);
            }
        }


        /// <summary>
        /// Same pattern as Alt68 but with 84 alternatives, indexes 0 to 83, whose tokens are not in
        /// numeric order. Branch 0 expects 222, branch 2 expects 249, branch 20 expects 35 and
        /// branch 38 expects 14. So the index cannot be computed from the token; it is simply the
        /// block's position.
        /// </summary>
        protected void Alt69(WayPointList ends)
        {
            // An empty list means nothing to extend, so the method leaves ends empty and borrows
            // nothing from the cache.
            if (ends.Count == 0)
                return;

            // The snapshot in ts is the single starting point for all 84 checks below.
            var ts = Helpers.WayPointListCache.Get();
            try
            {
                // From here on, ends is scratch space that each block refills from ts before
                // checking its own token.
                ts.MoveFrom(ends);
                var ps = Helpers.WayPointListCache.Get();
                try
                {
                    // Every block begins with this restore. Dropping it from any block would make
                    // that branch depend on the result of the branch before it.
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 222 }))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 222);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 227 }))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 227);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Token 249 is the same value as RuleConstants.CAST, the first token
                    // castFunctionWayCalc expects. Here it is offered as plain branch 2.
                    if (CheckLAToken(ends, new int[] { 249 }))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 249);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 209 }))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 209);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 206 }))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 206);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 225 }))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 225);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Token 191 is the same value as RuleConstants.END, which caseFunctionWayCalc
                    // expects last. Here it is recorded as branch 6.
                    if (CheckLAToken(ends, new int[] { 191 }))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 191);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 218 }))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 218);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 223 }))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 223);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 212 }))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 212);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 253 }))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 253);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 213 }))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 213);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 208 }))
                    {
                        AddWayNode(ends, 12);
                        Expect(ends, 208);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 216 }))
                    {
                        AddWayNode(ends, 13);
                        Expect(ends, 216);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 217 }))
                    {
                        AddWayNode(ends, 14);
                        Expect(ends, 217);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 211 }))
                    {
                        AddWayNode(ends, 15);
                        Expect(ends, 211);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 214 }))
                    {
                        AddWayNode(ends, 16);
                        Expect(ends, 214);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 210 }))
                    {
                        AddWayNode(ends, 17);
                        Expect(ends, 210);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 254 }))
                    {
                        AddWayNode(ends, 18);
                        Expect(ends, 254);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 255 }))
                    {
                        AddWayNode(ends, 19);
                        Expect(ends, 255);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Branch 20 expects 35, far below its neighbours. Order of blocks, not token
                    // value, decides the index, so this way point gets node 20.
                    if (CheckLAToken(ends, new int[] { 35 }))
                    {
                        AddWayNode(ends, 20);
                        Expect(ends, 35);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 221 }))
                    {
                        AddWayNode(ends, 21);
                        Expect(ends, 221);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 256 }))
                    {
                        AddWayNode(ends, 22);
                        Expect(ends, 256);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 257 }))
                    {
                        AddWayNode(ends, 23);
                        Expect(ends, 257);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 258 }))
                    {
                        AddWayNode(ends, 24);
                        Expect(ends, 258);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 252 }))
                    {
                        AddWayNode(ends, 25);
                        Expect(ends, 252);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 259 }))
                    {
                        AddWayNode(ends, 26);
                        Expect(ends, 259);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 215 }))
                    {
                        AddWayNode(ends, 27);
                        Expect(ends, 215);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 207 }))
                    {
                        AddWayNode(ends, 28);
                        Expect(ends, 207);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 260 }))
                    {
                        AddWayNode(ends, 29);
                        Expect(ends, 260);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 261 }))
                    {
                        AddWayNode(ends, 30);
                        Expect(ends, 261);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 262 }))
                    {
                        AddWayNode(ends, 31);
                        Expect(ends, 262);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 263 }))
                    {
                        AddWayNode(ends, 32);
                        Expect(ends, 263);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 205 }))
                    {
                        AddWayNode(ends, 33);
                        Expect(ends, 205);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 264 }))
                    {
                        AddWayNode(ends, 34);
                        Expect(ends, 264);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 219 }))
                    {
                        AddWayNode(ends, 35);
                        Expect(ends, 219);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 265 }))
                    {
                        AddWayNode(ends, 36);
                        Expect(ends, 265);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 224 }))
                    {
                        AddWayNode(ends, 37);
                        Expect(ends, 224);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Branches 38 to 50 take the consecutive tokens 14 to 26, so within this run
                    // the index is the token plus 24. For example, token 20 is branch 44.
                    if (CheckLAToken(ends, new int[] { 14 }))
                    {
                        AddWayNode(ends, 38);
                        Expect(ends, 14);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 15 }))
                    {
                        AddWayNode(ends, 39);
                        Expect(ends, 15);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 16 }))
                    {
                        AddWayNode(ends, 40);
                        Expect(ends, 16);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 17 }))
                    {
                        AddWayNode(ends, 41);
                        Expect(ends, 17);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 18 }))
                    {
                        AddWayNode(ends, 42);
                        Expect(ends, 18);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 19 }))
                    {
                        AddWayNode(ends, 43);
                        Expect(ends, 19);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 20 }))
                    {
                        AddWayNode(ends, 44);
                        Expect(ends, 20);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 21 }))
                    {
                        AddWayNode(ends, 45);
                        Expect(ends, 21);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 22 }))
                    {
                        AddWayNode(ends, 46);
                        Expect(ends, 22);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 23 }))
                    {
                        AddWayNode(ends, 47);
                        Expect(ends, 23);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 24 }))
                    {
                        AddWayNode(ends, 48);
                        Expect(ends, 24);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 25 }))
                    {
                        AddWayNode(ends, 49);
                        Expect(ends, 25);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 26 }))
                    {
                        AddWayNode(ends, 50);
                        Expect(ends, 26);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 229 }))
                    {
                        AddWayNode(ends, 51);
                        Expect(ends, 229);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 230 }))
                    {
                        AddWayNode(ends, 52);
                        Expect(ends, 230);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Branches 53 to 63 take the consecutive tokens 302 to 312. The run is then
                    // broken by branch 64 with token 246 before 313 resumes at branch 65.
                    if (CheckLAToken(ends, new int[] { 302 }))
                    {
                        AddWayNode(ends, 53);
                        Expect(ends, 302);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 303 }))
                    {
                        AddWayNode(ends, 54);
                        Expect(ends, 303);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 304 }))
                    {
                        AddWayNode(ends, 55);
                        Expect(ends, 304);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 305 }))
                    {
                        AddWayNode(ends, 56);
                        Expect(ends, 305);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 306 }))
                    {
                        AddWayNode(ends, 57);
                        Expect(ends, 306);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 307 }))
                    {
                        AddWayNode(ends, 58);
                        Expect(ends, 307);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 308 }))
                    {
                        AddWayNode(ends, 59);
                        Expect(ends, 308);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 309 }))
                    {
                        AddWayNode(ends, 60);
                        Expect(ends, 309);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 310 }))
                    {
                        AddWayNode(ends, 61);
                        Expect(ends, 310);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 311 }))
                    {
                        AddWayNode(ends, 62);
                        Expect(ends, 311);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 312 }))
                    {
                        AddWayNode(ends, 63);
                        Expect(ends, 312);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // The index keeps counting in block order even though token 246 sits between
                    // 312 and 313, so moving this block would renumber every later branch.
                    if (CheckLAToken(ends, new int[] { 246 }))
                    {
                        AddWayNode(ends, 64);
                        Expect(ends, 246);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 313 }))
                    {
                        AddWayNode(ends, 65);
                        Expect(ends, 313);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 314 }))
                    {
                        AddWayNode(ends, 66);
                        Expect(ends, 314);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Branch 67 expects 140 and branch 69 expects 127, more out-of-order tokens in
                    // the same single list. A way point can still pass several of these checks at
                    // once.
                    if (CheckLAToken(ends, new int[] { 140 }))
                    {
                        AddWayNode(ends, 67);
                        Expect(ends, 140);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 315 }))
                    {
                        AddWayNode(ends, 68);
                        Expect(ends, 315);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 127 }))
                    {
                        AddWayNode(ends, 69);
                        Expect(ends, 127);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 316 }))
                    {
                        AddWayNode(ends, 70);
                        Expect(ends, 316);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 317 }))
                    {
                        AddWayNode(ends, 71);
                        Expect(ends, 317);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 318 }))
                    {
                        AddWayNode(ends, 72);
                        Expect(ends, 318);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 220 }))
                    {
                        AddWayNode(ends, 73);
                        Expect(ends, 220);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 319 }))
                    {
                        AddWayNode(ends, 74);
                        Expect(ends, 319);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 247 }))
                    {
                        AddWayNode(ends, 75);
                        Expect(ends, 247);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 266 }))
                    {
                        AddWayNode(ends, 76);
                        Expect(ends, 266);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 320 }))
                    {
                        AddWayNode(ends, 77);
                        Expect(ends, 320);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 321 }))
                    {
                        AddWayNode(ends, 78);
                        Expect(ends, 321);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 226 }))
                    {
                        AddWayNode(ends, 79);
                        Expect(ends, 226);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 322 }))
                    {
                        AddWayNode(ends, 80);
                        Expect(ends, 322);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 323 }))
                    {
                        AddWayNode(ends, 81);
                        Expect(ends, 323);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    if (CheckLAToken(ends, new int[] { 324 }))
                    {
                        AddWayNode(ends, 82);
                        Expect(ends, 324);
                        ps.AddFrom(ends);
                    }
                    ends.CopyFrom(ts);
                    // Last branch, index 83 with token 325. A new alternative goes after it with
                    // index 84 and the same restore, check, node, Expect and AddFrom steps.
                    if (CheckLAToken(ends, new int[] { 325 }))
                    {
                        AddWayNode(ends, 83);
                        Expect(ends, 325);
                        ps.AddFrom(ends);
                    }
                    // The union of all passing branches replaces ends. If none passed, no branch
                    // result reaches the caller.
                    ends.MoveFrom(ps);
                }
                finally
                {
                    // ps is returned even when a branch throws, and before ts, matching the order
                    // in which the two lists were borrowed.
                    Helpers.WayPointListCache.Put(ps);
                }
            }
            finally
            {
                // ts is returned last, after the final branch has read from it.
                Helpers.WayPointListCache.Put(ts);
            }
        }


        /**
         *   GOAL :MSSQLWayCalc.
         */
        public void MSSQLWayCalc(WayPointList ends)
        {
            // The select statement is worked through first, then Opt1 and Iter1 extend the same
            // list. Each call starts from the way points the previous call left, so swapping them
            // changes which tokens are predicted after the statement.
            selectStatementWayCalc(ends);
            Opt1(ends);
            Iter1(ends);
        }
        public void selectStatementWayCalc(WayPointList ends)
        {
            // Alt1 runs before the query body, and Opt2 to Opt6 then Iter2 follow in fixed order.
            // Moving one of these calls changes the set of next tokens offered after the query
            // expression.
            Alt1(ends);
            queryExpressionWayCalc(ends);
            Opt2(ends);
            Opt3(ends);
            Opt4(ends);
            Opt5(ends);
            Opt6(ends);
            Iter2(ends);
        }
        public void withClauseWayCalc(WayPointList ends)
        {
            // WITH is token 196. At least one withClauseItemWayCalc is required after it before
            // Iter3 runs, so a bare WITH yields no complete way point through this rule.
            Expect(ends, (int)RuleConstants.WITH);
            withClauseItemWayCalc(ends);
            Iter3(ends);
        }
        public void queryExpressionWayCalc(WayPointList ends)
        {
            // The first sub-query expression is required and Iter4 follows it, so Iter4 works from
            // the way points after that expression.
            subQueryExpressionWayCalc(ends);
            Iter4(ends);
        }
        public void orderByClauseWayCalc(WayPointList ends)
        {
            // ORDER (192) and BY (69) are expected as two separate tokens in sequence. Then one
            // orderByItemWayCalc is required before Iter5.
            Expect(ends, (int)RuleConstants.ORDER);
            Expect(ends, (int)RuleConstants.BY);
            orderByItemWayCalc(ends);
            Iter5(ends);
        }
        public void computeClauseWayCalc(WayPointList ends)
        {
            // Token order here is COMPUTE (101), the function from computeFunctionWayCalc, then
            // OPEN_PAREN (203), one expression and CLOSE_PAREN (204). Only after the closing
            // parenthesis do Iter6 and Opt8 extend the list.
            Expect(ends, (int)RuleConstants.COMPUTE);
            computeFunctionWayCalc(ends);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            expressionWayCalc(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
            Iter6(ends);
            Opt8(ends);
        }
        public void forClauseWayCalc(WayPointList ends)
        {
            // After FOR (52) the way points go into Alt3, so whatever follows FOR is chosen there.
            Expect(ends, (int)RuleConstants.FOR);
            Alt3(ends);
        }
        public void optionClauseWayCalc(WayPointList ends)
        {
            // The closing parenthesis is expected only after Iter8, so way points from every
            // further hint reach CLOSE_PAREN, not just those from the first hint.
            Expect(ends, (int)RuleConstants.OPTION);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            queryHintWayCalc(ends);
            Iter8(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
        }
        public void subSelectStatementWayCalc(WayPointList ends)
        {
            // This rule is used between parentheses by withClauseItemWayCalc and
            // expressionCompWithSetWayCalc. Their CLOSE_PAREN is expected on the way points left
            // after Opt12.
            queryExpressionWayCalc(ends);
            Opt12(ends);
        }
        public void aliasExpressionListWayCalc(WayPointList ends)
        {
            // One alias expression is required, then Iter9 continues from its result.
            aliasExpressionWayCalc(ends);
            Iter9(ends);
        }
        public void aliasExpressionWayCalc(WayPointList ends)
        {
            // The whole rule is Alt5, so its result is exactly what Alt5 leaves in ends.
            Alt5(ends);
        }
        public void withClauseItemWayCalc(WayPointList ends)
        {
            // The order is identifier, Opt13, AS (42), OPEN_PAREN, sub-select, CLOSE_PAREN. AS is
            // required here, and the sub-select recurses back into queryExpressionWayCalc.
            identifierWayCalc(ends);
            Opt13(ends);
            Expect(ends, (int)RuleConstants.AS);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            subSelectStatementWayCalc(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
        }
        public void identifierWayCalc(WayPointList ends)
        {
            // Identifiers are decided entirely by Alt6. qualifiedNameWayCalc and
            // withClauseItemWayCalc both rely on this rule.
            Alt6(ends);
        }
        public void orderByItemWayCalc(WayPointList ends)
        {
            // Each order item is one expression followed by Opt14, which runs on the way points
            // after the expression.
            expressionWayCalc(ends);
            Opt14(ends);
        }
        public void expressionWayCalc(WayPointList ends)
        {
            // Expressions enter the arithmetic chain at the bitwise level. The logical chain
            // starts separately at expressionLogicalWayCalc and is not reached through this
            // method.
            expressionBitwiseWayCalc(ends);
        }
        public void subQueryExpressionWayCalc(WayPointList ends)
        {
            // The sub-query expression is decided entirely by Alt8.
            Alt8(ends);
        }
        public void querySpecificationWayCalc(WayPointList ends)
        {
            // The select clause is required, Alt9 follows it, and Opt15 to Opt18 then run in this
            // order on the same list.
            selectClauseWayCalc(ends);
            Alt9(ends);
            Opt15(ends);
            Opt16(ends);
            Opt17(ends);
            Opt18(ends);
        }
        public void selectClauseWayCalc(WayPointList ends)
        {
            // SELECT (103) comes first, then Alt10 and Opt19, and the select list last.
            Expect(ends, (int)RuleConstants.SELECT);
            Alt10(ends);
            Opt19(ends);
            selectListWayCalc(ends);
        }
        public void intoClauseWayCalc(WayPointList ends)
        {
            // INTO (114) is followed by a required qualified name.
            Expect(ends, (int)RuleConstants.INTO);
            qualifiedNameWayCalc(ends);
        }
        public void fromClauseWayCalc(WayPointList ends)
        {
            // FROM (64) is the only required token. Everything after it in this rule comes from
            // Opt21.
            Expect(ends, (int)RuleConstants.FROM);
            Opt21(ends);
        }
        public void expressionLogicalWayCalc(WayPointList ends)
        {
            // The logical chain nests levels: this level runs expressionAndWayCalc then Iter10,
            // and the And level runs expressionNotWayCalc then Iter15. Each level therefore
            // handles its full operand before its own Iter step repeats.
            expressionAndWayCalc(ends);
            Iter10(ends);
        }
        public void groupByListWayCalc(WayPointList ends)
        {
            // GROUP (79) and BY (69) are separate required tokens. Opt22 runs before the first
            // expression, then Iter11 and Opt23 follow it.
            Expect(ends, (int)RuleConstants.GROUP);
            Expect(ends, (int)RuleConstants.BY);
            Opt22(ends);
            expressionWayCalc(ends);
            Iter11(ends);
            Opt23(ends);
        }
        public void selectListWayCalc(WayPointList ends)
        {
            // The select list is wholly Opt24, so this rule itself requires no token.
            Opt24(ends);
        }
        public void qualifiedNameWayCalc(WayPointList ends)
        {
            // Iter13 runs before the final identifier. The identifier that ends the name is always
            // expected last, after any way points Iter13 added.
            Iter13(ends);
            identifierWayCalc(ends);
        }
        public void queryHintWayCalc(WayPointList ends)
        {
            // Query hints come wholly from Alt13.
            Alt13(ends);
        }
        public void computeFunctionWayCalc(WayPointList ends)
        {
            // The compute function is chosen wholly by Alt16, before computeClauseWayCalc expects
            // its OPEN_PAREN.
            Alt16(ends);
        }
        public void expressionListWayCalc(WayPointList ends)
        {
            // One expression is required, then Iter14 extends from the way points after it.
            expressionWayCalc(ends);
            Iter14(ends);
        }
        public void expressionAndWayCalc(WayPointList ends)
        {
            expressionNotWayCalc(ends);
            Iter15(ends);
        }
        public void expressionNotWayCalc(WayPointList ends)
        {
            // The Not level is decided wholly by Alt17; expressionAndWayCalc calls it for every
            // operand.
            Alt17(ends);
        }
        public void expressionLogicalTermWayCalc(WayPointList ends)
        {
            // The logical term is chosen wholly by Alt18.
            Alt18(ends);
        }
        public void comparisonOperatorWayCalc(WayPointList ends)
        {
            // Comparison operators come wholly from Alt27.
            Alt27(ends);
        }
        public void expressionCompWithSetWayCalc(WayPointList ends)
        {
            // Alt29 comes first, then OPEN_PAREN, a sub-select and CLOSE_PAREN. The parentheses
            // around the sub-select are required.
            Alt29(ends);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            subSelectStatementWayCalc(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
        }
        public void dbColumnWayCalc(WayPointList ends)
        {
            // Opt30 runs before Alt33, so both the way points with and without the optional part
            // go into Alt33.
            Opt30(ends);
            Alt33(ends);
        }
        public void stringLiteralWayCalc(WayPointList ends)
        {
            // String literals are decided wholly by Alt34.
            Alt34(ends);
        }
        public void expressionBitwiseWayCalc(WayPointList ends)
        {
            // The arithmetic ladder runs bitwise, add, factor, then unary. Each level works
            // through the level below before its own Iter step, so the lower levels sit inside
            // each operand.
            expressionAddWayCalc(ends);
            Iter16(ends);
        }
        public void expressionAddWayCalc(WayPointList ends)
        {
            // The add level works through one full factor first, then Iter17 continues from there.
            expressionFactorWayCalc(ends);
            Iter17(ends);
        }
        public void expressionFactorWayCalc(WayPointList ends)
        {
            // The factor level works through one unary expression first, then Iter18.
            expressionUnaryWayCalc(ends);
            Iter18(ends);
        }
        public void expressionUnaryWayCalc(WayPointList ends)
        {
            // The unary level is wholly Alt38, the bottom of the arithmetic ladder reached from
            // expressionWayCalc.
            Alt38(ends);
        }
        public void expressionTermWayCalc(WayPointList ends)
        {
            // Alt40 picks the term and Opt34 then runs on its result.
            Alt40(ends);
            Opt34(ends);
        }
        public void constantWayCalc(WayPointList ends)
        {
            // Constants are decided wholly by Alt41.
            Alt41(ends);
        }
        public void SQLFunctionWayCalc(WayPointList ends)
        {
            // Alt42 comes before the parentheses and Alt43 between them. Both OPEN_PAREN and
            // CLOSE_PAREN are required even when Alt43 adds little.
            Alt42(ends);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            Alt43(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
        }
        public void analyticExpressionWayCalc(WayPointList ends)
        {
            // The analytic form reuses SQLFunctionWayCalc, so the function's own parentheses come
            // before OVER (198). Opt36 and Opt37 are both optional, so OVER followed directly by
            // its two parentheses still completes the rule.
            SQLFunctionWayCalc(ends);
            Expect(ends, (int)RuleConstants.OVER);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            Opt36(ends);
            Opt37(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
        }
        public void caseFunctionWayCalc(WayPointList ends)
        {
            // CASE (75) and END (191) bracket Alt45 and the optional Opt38. END is expected on
            // every way point left after Opt38.
            Expect(ends, (int)RuleConstants.CASE);
            Alt45(ends);
            Opt38(ends);
            Expect(ends, (int)RuleConstants.END);
        }
        public void castFunctionWayCalc(WayPointList ends)
        {
            // The token sequence is CAST (249), OPEN_PAREN (203), an expression, AS (42), a type
            // from SQLTypeWayCalc, then CLOSE_PAREN (204). AS is the same constant that
            // withClauseItemWayCalc expects.
            Expect(ends, (int)RuleConstants.CAST);
            Expect(ends, (int)RuleConstants.OPEN_PAREN);
            expressionWayCalc(ends);
            Expect(ends, (int)RuleConstants.AS);
            SQLTypeWayCalc(ends);
            Expect(ends, (int)RuleConstants.CLOSE_PAREN);
        }
    }
}
