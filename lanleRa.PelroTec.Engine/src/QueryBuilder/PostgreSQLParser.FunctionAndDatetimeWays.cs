/*
 * Decides which PostgreSQL grammar paths stay alive while query tokens are read, at the points
 * where the grammar branches: keyword choices, alias markers, casts, array slices and string and
 * date/time functions. Every method takes a WayPointList of live parse positions and changes it in
 * place, leaving in it the positions where its grammar piece ends. An empty list means no path
 * survived, and every method then returns at once, so one failed match empties the rest of the
 * chain. Alternatives try each case from the same saved starts and join their ends. Optionals keep
 * a skip path next to a taken path, and the iteration repeats while a bracket group follows.
 * Scratch lists are borrowed from WayPointListCache and always returned in finally blocks.
 */
using System.Linq;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// PostgreSQL parser
    /// </summary>
    internal partial class PostgreSQLParser : BaseParser
    {

        #region "Alternatives"

        // Alternative #57: ((KEYWORD_BIT | KEYWORD_VARBIT) ) 
        protected void Alt57(WayPointList ends)
        {
            // An empty list means no live path reaches this point, so there is nothing to branch
            // from. Because every method here has the same guard, a failed match upstream turns
            // the whole chain of calls after it into cheap no-ops.
            if (ends.Count == 0)
                return;
            // starts and resultEnds are pooled lists borrowed from WayPointListCache. The nested
            // try/finally blocks put each one back even if Expect or a nested rule throws, so the
            // cache gets back every list it handed out.
            WayPointList starts = WayPointListCache.Get();
            try
            {
                // starts keeps the entry positions for the whole method. ends is overwritten by
                // CopyFrom before each case, so its old content no longer matters once it is saved
                // here.
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - KEYWORD_BIT
                    ends.CopyFrom(starts);
                    // A case is tried only when the lookahead fits its first token. A case that
                    // does not match adds nothing: with VARBIT next, case #0 is skipped and only
                    // case #1 feeds resultEnds.
                    if (CheckLAToken(ends, 153))  // KEYWORD_BIT
                    {
                        // The index passed to AddWayNode records which branch this path took. It
                        // equals the case number in this method, so reordering the cases changes
                        // the indexes that are recorded.
                        AddWayNode(ends, 0);
                        Expect(ends, 153);  // KEYWORD_BIT - 'BIT'
                        // resultEnds gathers the ends of every matching case. If two cases
                        // accepted the same lookahead, both paths would stay alive in parallel
                        // rather than one being chosen.
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - KEYWORD_VARBIT
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 154))  // KEYWORD_VARBIT
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 154);  // KEYWORD_VARBIT - 'VARBIT'
                        resultEnds.AddFrom(ends);
                    }
                    // The union of all case ends becomes the method's result. If no case matched,
                    // ends is left empty and the next rule returns at once.
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #58: ((UNRESERVED_NONKEYWORD | COL_NAME_NONKEYWORD | TYPE_FUNC_NAME_NONKEYWORD | PG_NATIVE_DATATYPE_NONKEYWORD ) 
        protected void Alt58(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - UNRESERVED_NONKEYWORD
                    ends.CopyFrom(starts);
                    // Tokens 1 and 2 are single tokens consumed directly with Expect. Only the
                    // keyword groups of case #2 go through a separate rule.
                    if (CheckLAToken(ends, 1))  // UNRESERVED_NONKEYWORD
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 1);  // UNRESERVED_NONKEYWORD
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - COL_NAME_NONKEYWORD
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 2))  // COL_NAME_NONKEYWORD
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 2);  // COL_NAME_NONKEYWORD
                        resultEnds.AddFrom(ends);
                    }
                    // Case #2 - TYPE_FUNC_NAME_NONKEYWORD | PG_NATIVE_DATATYPE_NONKEYWORD
                    ends.CopyFrom(starts);
                    // Both keyword groups share one lookahead check and one case index, 2. The
                    // token is handed to keywordAsIdentifierWayCalc rather than to Expect, so
                    // these keywords are accepted through that rule.
                    if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 204, 182, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163))	
                    {
                        AddWayNode(ends, 2);
                        // keywordAsIdentifierWayCalc advances the same ends list, and whatever it
                        // leaves in it is joined into resultEnds on the next line.
                        keywordAsIdentifierWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #59: ((S_ADD | S_SUB | COLON_EQUALS | EQUALS_GREATER | LESS_EQUALS | GREATER_EQUALS | NOT_EQUALS | stringLiteral | intervalLiteral ) 
        protected void Alt59(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - S_ADD
                    ends.CopyFrom(starts);
                    // The operator cases all follow one pattern: check the single token, record
                    // the case number, consume the token.
                    if (CheckLAToken(ends, 3))  // S_ADD
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 3);  // S_ADD
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - S_SUB
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 4))  // S_SUB
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 4);  // S_SUB
                        resultEnds.AddFrom(ends);
                    }
                    // Case #2 - COLON_EQUALS
                    ends.CopyFrom(starts);
                    // The case numbers follow the listed order and not the token numbers.
                    // COLON_EQUALS is token 73 but case 2, so the recorded index says nothing
                    // about the token value.
                    if (CheckLAToken(ends, 73))  // COLON_EQUALS
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 73);  // COLON_EQUALS
                        resultEnds.AddFrom(ends);
                    }
                    // Case #3 - EQUALS_GREATER
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 71))  // EQUALS_GREATER
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 71);  // EQUALS_GREATER
                        resultEnds.AddFrom(ends);
                    }
                    // Case #4 - LESS_EQUALS
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 72))  // LESS_EQUALS
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 72);  // LESS_EQUALS
                        resultEnds.AddFrom(ends);
                    }
                    // Case #5 - GREATER_EQUALS
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 6))  // GREATER_EQUALS
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 6);  // GREATER_EQUALS
                        resultEnds.AddFrom(ends);
                    }
                    // Case #6 - NOT_EQUALS
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 5))  // NOT_EQUALS
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 5);  // NOT_EQUALS
                        resultEnds.AddFrom(ends);
                    }
                    // Case #7 - stringLiteral
                    ends.CopyFrom(starts);
                    // A stringLiteral may start with any of these three token kinds. This list has
                    // to stay in step with what stringLiteralWayCalc accepts, or a literal form
                    // would never be tried.
                    if (CheckLAToken(ends, 7, 8, 9))	
                    {
                        AddWayNode(ends, 7);
                        stringLiteralWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // Case #8 - intervalLiteral
                    ends.CopyFrom(starts);
                    // An interval literal is picked only on its leading KEYWORD_INTERVAL token.
                    // The rest of it is read by intervalLiteralWayCalc.
                    if (CheckLAToken(ends, 144))	// KEYWORD_INTERVAL
                    {
                        AddWayNode(ends, 8);
                        intervalLiteralWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // For example, with S_SUB next only case #1 matches. ends then holds the ways
                    // just past that token, tagged with way node 1.
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }
        #endregion "Alternatives"

        #region "Optionals"

        // Optional #47: [[Opt48] identifier INCORR_IDENT] 
        protected void Opt47(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing the optional part
            if (ends.Count == 0)
                return;
            // tmp is a copy of the incoming ways that skips the optional part. It is joined back
            // at the end, so the empty choice always stays possible.
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                // The skip path is tagged with way node 0 only when the lookahead is one of these
                // tokens. tmp is joined into ends whether or not this check passes.
                if (CheckLAToken(tmp, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(tmp, 0);
                }
                // This is the entry set of the optional part. It also contains token 86 because
                // the nested optionals below can begin directly with that token.
                if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    // Way node 1 marks the taken path. The nested optional, the identifier and the
                    // closing token 86 are then applied to the same list in this order.
                    AddWayNode(ends, 1);
                    // Opt48 repeats this shape one level deeper, and so on down to Opt50. Each
                    // level keeps its own skip path, so a chain of names, each followed by token
                    // 86, can stop at any depth.
                    Opt48(ends);
                    identifierWayCalc(ends); 
                    // Expect requires token 86 after the identifier. Ways that end the identifier
                    // elsewhere are checked against it here.
                    Expect(ends, 86);  // INCORR_IDENT
                }
                // Joining tmp keeps the path that skipped the optional part beside any taken path.
                // If the lookahead is not in the entry set, ends keeps its incoming ways and still
                // gets the skip copy.
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }

        // Optional #48: [[Opt49] Alt62 INCORR_IDENT] 
        protected void Opt48(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing the optional part
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                if (CheckLAToken(tmp, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(tmp, 0);
                }
                // Same entry set as in Opt47, including token 86, which lets the inner optional
                // start the chain.
                if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(ends, 1);
                    // The deeper optional runs before Alt62, so the innermost link of the chain is
                    // matched first in the text, and this level's name and its token 86 come after
                    // it.
                    Opt49(ends);
                    Alt62(ends);
                    // Each level closes with its own token 86. A chain of three levels therefore
                    // needs three of these tokens in the text, one after each name.
                    Expect(ends, 86);  // INCORR_IDENT
                }
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }

        // Optional #49: [[Opt50] Alt61 INCORR_IDENT] 
        protected void Opt49(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing the optional part
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                // Unlike the outer levels, the skip check here also includes token 86 in its tag
                // list.
                if (CheckLAToken(tmp, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(tmp, 0);
                }
                if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(ends, 1);
                    // Opt50 is the next level down. It runs first so that its optional name and
                    // token 86 come before the name read by Alt61.
                    Opt50(ends);
                    Alt61(ends);
                    Expect(ends, 86);  // INCORR_IDENT
                }
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }

        // Optional #50: [Alt60 INCORR_IDENT] 
        protected void Opt50(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing the optional part
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                if (CheckLAToken(tmp, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(tmp, 0);
                }
                if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163)) 
                {
                    AddWayNode(ends, 1);
                    // Opt50 is the innermost level and has no nested optional. Alt60 reads one
                    // name, then Expect requires token 86.
                    Alt60(ends);
                    Expect(ends, 86);  // INCORR_IDENT
                }
                // As at every level, the skip copy is joined back so the chain may also end here
                // with no link at all.
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }
        #endregion "Optionals"

        #region "Alternatives"

        // Alternative #60: ((identifier | IDENT ) 
        protected void Alt60(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - identifier
                    ends.CopyFrom(starts);
                    // The identifier case lists every token that identifierWayCalc may start with:
                    // tokens 1 and 2 and the keyword groups also used in Alt58.
                    if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163))	
                    {
                        AddWayNode(ends, 0);
                        // identifierWayCalc advances ends past the whole identifier, and those
                        // ways are joined into resultEnds.
                        identifierWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - IDENT
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 86))  // IDENT
                    {
                        AddWayNode(ends, 1);
                        resultEnds.AddFrom(ends);
                    }
                    // Both the identifier case and the token 86 case feed the same result list, so
                    // a lookahead that fits both would keep two paths.
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #61: ((identifier | IDENT ) 
        protected void Alt61(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - identifier
                    ends.CopyFrom(starts);
                    // Same body as Alt60. Alt61 is the choice used by Opt49.
                    if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163))	
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - IDENT
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 86))  // IDENT
                    {
                        AddWayNode(ends, 1);
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #62: ((identifier | IDENT ) 
        protected void Alt62(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - identifier
                    ends.CopyFrom(starts);
                    // Same body as Alt60. Alt62 is the choice used by Opt48.
                    if (CheckLAToken(ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163))	
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - IDENT
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 86))  // IDENT
                    {
                        AddWayNode(ends, 1);
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #63: (((KEYWORD_CAST | KEYWORD_COALESCE | KEYWORD_NULLIF | TYPECASTCHAR | identOrFunctionCall | variable ) 
        protected void Alt63(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - KEYWORD_CAST
                    ends.CopyFrom(starts);
                    // Case #0 consumes KEYWORD_CAST on its own and stops. Whatever follows the
                    // keyword is read by the rule that called Alt63.
                    if (CheckLAToken(ends, 51))  // KEYWORD_CAST
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 51);  // KEYWORD_CAST
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - KEYWORD_COALESCE | KEYWORD_NULLIF | TYPECASTCHAR | identOrFunctionCall | variable
                    ends.CopyFrom(starts);
                    // Case #1 starts with the optional Opt51 and then
                    // functionParametersListWayCalc, so this set covers what either one may begin
                    // with. Token 51 is in it too, so a CAST lookahead keeps both cases alive in
                    // parallel.
                    if (CheckLAToken(ends, 169, 10, 191, 144, 187, 206, 166, 174, 18, 64, 49, 63, 181, 188, 1, 77, 186, 76, 168, 163, 86, 22, 83, 17, 23, 157, 209, 8, 202, 178, 14, 176, 21, 6, 40, 196, 156, 200, 193, 198, 210, 162, 11, 173, 4, 13, 207, 66, 15, 177, 20, 92, 39, 175, 190, 19, 3, 183, 204, 2, 24, 197, 179, 184, 192, 79, 172, 171, 89, 30, 75, 41, 195, 194, 211, 170, 78, 7, 67, 185, 93, 199, 73, 180, 91, 9, 71, 164, 65, 16, 208, 212, 167, 85, 51, 90, 182, 88, 189, 201, 72, 203, 12, 205, 5, 165, 87, 94))	
                    {
                        AddWayNode(ends, 1);
                        // Opt51 leaves both the path with its token and the path without it in
                        // ends. functionParametersListWayCalc then continues from both.
                        Opt51(ends);
                        functionParametersListWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Optional #51: [KEYWORD_AS | nameEscapeChar] 
        protected void Opt51(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing "KEYWORD_AS | nameEscapeChar"
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                // The skip path of Opt51 is tagged only when one of these tokens is next. This is
                // the same broad set that the parameter list after it can start with.
                if (CheckLAToken(tmp, 10, 191, 144, 187, 206, 166, 174, 18, 64, 63, 181, 188, 1, 77, 186, 76, 168, 163, 86, 22, 83, 17, 23, 157, 209, 8, 202, 178, 169, 176, 21, 6, 40, 196, 156, 200, 193, 198, 210, 162, 11, 173, 4, 13, 207, 66, 15, 177, 20, 92, 175, 190, 19, 3, 183, 204, 2, 24, 197, 179, 72, 192, 79, 172, 171, 89, 30, 75, 41, 195, 194, 184, 211, 170, 78, 7, 67, 185, 93, 199, 73, 180, 91, 9, 71, 164, 65, 16, 208, 212, 167, 85, 51, 90, 182, 88, 189, 201, 165, 203, 12, 205, 5, 14, 87, 94)) 
                {
                    AddWayNode(tmp, 0);
                }
                // Only tokens 39 and 49 enter the optional part. Alt64 then tells them apart.
                if (CheckLAToken(ends, 39, 49)) 
                {
                    AddWayNode(ends, 1);
                    // Alt64 records which of the two tokens was read and consumes it.
                    Alt64(ends);
                }
                // The skip path is always joined back. With token 39 next, ends therefore holds
                // both the ways past KEYWORD_AS and the untouched copy.
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }

        // Alternative #64: ((KEYWORD_AS | nameEscapeChar ) 
        protected void Alt64(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - KEYWORD_AS
                    ends.CopyFrom(starts);
                    // KEYWORD_AS and nameEscapeChar are each consumed as one token. The case
                    // index, 0 or 1, records which one appeared.
                    if (CheckLAToken(ends, 39))  // KEYWORD_AS
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 39);  // KEYWORD_AS
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - nameEscapeChar
                    ends.CopyFrom(starts);
                    // nameEscapeChar is matched here as the single token 49.
                    if (CheckLAToken(ends, 49))	//	nameEscapeChar
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 49);  // nameEscapeChar
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }
        #endregion "Alternatives"

        #region "Optionals"

        // Optional #52: [expression] 
        protected void Opt52(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing "expression"
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                // The skip path is tagged only when SYMB_OPEN_SB is next. The entry list below
                // also contains 158, so that lookahead keeps both the empty path and the
                // expression path.
                if (CheckLAToken(tmp, 158))  // SYMB_OPEN_SB
                {
                    AddWayNode(tmp, 0);
                }
                if (CheckLAToken(ends, 10, 191, 144, 187, 206, 166, 174, 18, 64, 63, 181, 188, 1, 77, 186, 76, 168, 163, 86, 22, 83, 17, 23, 157, 158, 209, 8, 202, 178, 169, 176, 21, 6, 40, 196, 156, 200, 193, 198, 210, 162, 11, 173, 4, 13, 207, 66, 15, 177, 20, 92, 175, 190, 19, 3, 183, 204, 2, 24, 197, 179, 72, 192, 79, 172, 171, 89, 75, 195, 194, 184, 211, 170, 78, 7, 67, 185, 93, 199, 73, 180, 91, 9, 71, 164, 65, 16, 208, 212, 167, 85, 51, 90, 182, 88, 189, 201, 165, 203, 12, 205, 5, 14, 87, 94)) 
                {
                    AddWayNode(ends, 1);
                    // expressionWayCalc advances the taken path. The skip copy from tmp is then
                    // joined back beside it.
                    expressionWayCalc(ends);
                }
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }

        // Iteration #26: { SYMB_OPEN_SB expression COLON expression } 
        protected void Iter26(WayPointList ends)
        {

            // Analysing the ends FIRST set for testing "{ SYMB_OPEN_SB expression COLON expression }"
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                // tmp starts as the zero-repetition path. It is tagged with way node 0 when token
                // 161 or 160 is next.
                if (CheckLAToken(tmp, 161, 160)) 
                {
                    AddWayNode(tmp, 0);
                }
                // Each pass reads one group of SYMB_OPEN_SB, expression, COLON, expression from
                // the ways in ends and adds its ends to tmp with way node 0. With two groups
                // ahead, tmp ends up holding the ends after zero, one and two groups.
                do
                {
                    if (CheckLAToken(ends, 158))  // SYMB_OPEN_SB
                    {
                        AddWayNode(ends, 1);
                        // The bracket is consumed before the first expression. The expression is
                        // then read up to COLON, so the second expression starts just past token
                        // 159.
                        Expect(ends, 158);  // SYMB_OPEN_SB
                        expressionWayCalc(ends);
                        Expect(ends, 159);  // COLON
                        expressionWayCalc(ends);
                        // Every finished repetition is stored in tmp at once. A path may stop
                        // after any number of groups, while ends goes on to try one more.
                        ListAddWithWayNode(tmp, ends, 0);
                    }

                    // The loop stops only once ends has no way points left. All results reach the
                    // caller through tmp, not through ends.
                    if (ends.Count == 0)
                        break;
                } while (true);
                // ends is replaced by everything gathered in tmp: the zero-repetition path plus
                // the end of each completed repetition.
                ends.MoveFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }

        // Optional #53: [SYMB_PERIOD expression] 
        protected void Opt53(WayPointList ends)
        {
            // Analysing the ends FIRST set for testing "SYMB_PERIOD expression"
            if (ends.Count == 0)
                return;
            WayPointList tmp = WayPointListCache.Get();
            try
            {
                tmp.CopyFrom(ends);
                // The skip path is tagged only when token 161 is next.
                if (CheckLAToken(tmp, 161))
                {
                    AddWayNode(tmp, 0);
                }
                // Only SYMB_PERIOD enters the optional part. The period is consumed, then an
                // expression is read after it.
                if (CheckLAToken(ends, 160)) 
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 160);  // SYMB_PERIOD - '.'
                    expressionWayCalc(ends);
                }
                // The skip copy is joined back, so a path without the period-and-expression part
                // always survives to the caller.
                ends.AddFrom(tmp);
            }
            finally
            {
                WayPointListCache.Put(tmp);
            }
            return;
        }
        #endregion "Optionals"

        #region "Alternatives"

        // Alternative #65: (extractExpression | lengthExpression ) 
        protected void Alt65(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - EXTRACT SYMB_OPEN_BR expression FROM expression SYMB_CLOSE_BR
                    ends.CopyFrom(starts);
                    // extractExpression is entered only on token 94. The whole rule in the case
                    // comment is read by extractExpressionWayCalc, not by this method.
                    if (CheckLAToken(ends, 94))  // EXTRACT
                    {
                        AddWayNode(ends, 0);
                        extractExpressionWayCalc(ends);
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - lengthExpression
                    ends.CopyFrom(starts);
                    // lengthExpression may begin with any of the four tokens 90 to 93. These are
                    // the same tokens that Alt66 tells apart one by one.
                    if (CheckLAToken(ends, 92, 93, 90, 91))	
                    {
                        AddWayNode(ends, 1);
                        lengthExpressionWayCalc(ends);
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #66: (POSITION | SUBSTRING | TRIM | LENGTH ) 
        protected void Alt66(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - POSITION
                    ends.CopyFrom(starts);
                    // Each string-function name is one token consumed as it is. The case index 0
                    // to 3 records which one was read, so with TRIM next the ways come out tagged
                    // 2.
                    if (CheckLAToken(ends, 90))  // POSITION
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 90);  // POSITION
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - SUBSTRING
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 91))  // SUBSTRING
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 91);  // SUBSTRING
                        resultEnds.AddFrom(ends);
                    }
                    // Case #2 - TRIM
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 92))  // TRIM
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 92);  // TRIM
                        resultEnds.AddFrom(ends);
                    }
                    // Case #3 - LENGTH
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 93))  // LENGTH
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 93);  // LENGTH
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #67: (datetimeField | timeZoneField ) 
        protected void Alt67(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - yearLiteral | dayLiteral | hourLiteral | minuteLiteral | kwSecondLiteral	
                    ends.CopyFrom(starts);
                    // The two cases start on different token sets, 97 to 102 and 95 to 96, so at
                    // most one of them can match a given lookahead.
                    if (CheckLAToken(ends, 100, 97, 98, 99, 101, 102))	
                    {
                        AddWayNode(ends, 0);
                        // datetimeFieldWayCalc reads the field itself. This case only tags the
                        // path and gathers where that rule ends.
                        datetimeFieldWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - timeZoneHourLiteral | timeZoneMinuteLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 95, 96))	
                    {
                        AddWayNode(ends, 1);
                        // timeZoneFieldWayCalc takes over from the tagged ways, and its ends join
                        // the same result list as the datetime case.
                        timeZoneFieldWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #68: (kwMonthLiteral | kwQuarterLiteral | weekLiteral | millisecondLiteral | microsecondLiteral ) 
        protected void Alt68(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - (kwMonthLiteral|kwQuarterLiteral|weekLiteral|millisecondLiteral|microsecondLiteral) 
                    ends.CopyFrom(starts);
                    // Token 97 is left out of this set and handled alone in case #1, so the two
                    // cases never match the same lookahead.
                    if (CheckLAToken(ends, 100, 98, 99, 101, 102))	
                    {
                        AddWayNode(ends, 0);
                        // nonSecondDatetimeFieldWayCalc reads the field for every token except 97.
                        // This method only tags the path with case 0.
                        nonSecondDatetimeFieldWayCalc(ends); 
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - kwSecondLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 97))	// KEYWORD_SECOND
                    {
                        AddWayNode(ends, 1);
                        // KEYWORD_SECOND is consumed directly here instead of through a separate
                        // rule.
                        Expect(ends, 97);  // KEYWORD_SECOND
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #69: (timeZoneHourLiteral | timeZoneMinuteLiteral ) 
        protected void Alt69(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - timeZoneHourLiteral	
                    ends.CopyFrom(starts);
                    // The two time-zone parts are each one token, 95 or 96, consumed directly. The
                    // path is tagged 0 for the first and 1 for the second.
                    if (CheckLAToken(ends, 95))	// KEYWORD_HOUR
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 95);  // KEYWORD_HOUR
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - timeZoneMinuteLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 96))	// KEYWORD_MINUTE
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 96);  // KEYWORD_MINUTE
                        resultEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }

        // Alternative #70: (kwMonthLiteral | kwQuarterLiteral | weekLiteral | dayLiteral | hourLiteral ) 
        protected void Alt70(WayPointList ends)
        {
            if (ends.Count == 0)
                return;
            WayPointList starts = WayPointListCache.Get();
            try
            {
                starts.MoveFrom(ends);  // Started from where we ended
                WayPointList resultEnds = WayPointListCache.Get();
                try
                {
                    // Case #0 - kwMonthLiteral	
                    ends.CopyFrom(starts);
                    // Five single-token cases on tokens 98 to 102 are tried in order and tagged 0
                    // to 4. For example, with DAY (101) next, the ways come out tagged 3, just
                    // past that token.
                    if (CheckLAToken(ends, 98))	// KEYWORD_MONTH
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 98);  // KEYWORD_MONTH
                        resultEnds.AddFrom(ends);
                    }
                    // Case #1 - kwQuarterLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 99))	// QUARTER
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 99);  // QUARTER
                        resultEnds.AddFrom(ends);
                    }
                    // Case #2 - weekLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 100))	// WEEK
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 100);  // WEEK
                        resultEnds.AddFrom(ends);
                    }
                    // Case #3 - dayLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 101))	// DAY
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 101);  // DAY
                        resultEnds.AddFrom(ends);
                    }
                    // Case #4 - hourLiteral	
                    ends.CopyFrom(starts);
                    if (CheckLAToken(ends, 102))	// HOUR
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 102);  // HOUR
                        resultEnds.AddFrom(ends);
                    }
                    // If none of the five tokens is next, resultEnds stays empty, so ends is
                    // emptied and the caller's next rule returns at once.
                    ends.MoveFrom(resultEnds);
                }
                finally
                {
                    WayPointListCache.Put(resultEnds);
                }
            }
            finally
            {
                WayPointListCache.Put(starts);
            }
            return;
        }
        #endregion "Alternatives"
    }
}
