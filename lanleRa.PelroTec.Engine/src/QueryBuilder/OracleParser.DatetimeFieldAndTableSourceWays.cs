/*
 * Computes, for each grammar rule, the set of parse positions (waypoints) that remain reachable
 * after that rule, for lock clauses, DDL keywords, date/time types, aliases and joined table
 * sources. Every method takes the caller's `ends` list and rewrites it in place to the positions
 * after its rule, so callers chain calls in grammar order on one shared list. Optional rules keep
 * a pooled copy for the skip path and merge it back, alternative rules replay each branch from a
 * saved copy and gather the results into a union, and `Iter22` loops. Scratch lists come from
 * `Helpers.WayPointListCache` and go back in `finally`. `ServerVersion` gates some join branches.
 */
using System.Data;
using System.Linq;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>Oracle Parser Base</summary>
    internal partial class OracleParser : BaseParser
    {
        ///<summary>Parse Rule: optClosingBrace</summary>
        protected void Opt48(WayPointList ends)
        {
            // An empty list means no path reached this rule, so there is nothing to extend.
            // Returning early also keeps empty input from being turned into a spurious skip path.
            // Every method below starts with the same guard.
            if (ends.Count == 0)
            {
                return;
            }
            // The copy is borrowed from the shared pool, so it must reach the `Put` in `finally`
            // on every exit, including an exception from a nested `Expect`. It must not be used
            // after that point.
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The copy stands for the path that skips the bracketed part. It is tagged with
                // way index 0 unconditionally, so skipping is always recorded as possible.
                AddWayNode(wayPointListCopy, 0);
                // The lookahead test uses `ends`, not the copy. Only the take path advances, and
                // it is tagged with way index 1.
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    // `Opt49` runs between the comment and the closing bracket, so an optional
                    // Semicolon may appear inside the brackets before RoundBracketClose.
                    Opt49(ends); // optSemicolon
                    Expect(ends, 131); // RoundBracketClose
                }
                // This merges the skip path back into the result. If the next token is
                // RoundBracketOpen, `ends` afterwards holds both the positions after `)` and the
                // untouched positions from before `(`. If it is not, only the copy's positions
                // remain.
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optSemicolon</summary>
        protected void Opt49(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Unlike `Opt48`, the skip path is tagged only when RoundBracketClose is the
                // lookahead. That is the token `Opt48` expects right after calling this method, so
                // the empty choice is marked only where the caller can continue.
                if (CheckLAToken(wayPointListCopy, 131)) // RoundBracketClose
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                if (CheckLAToken(ends, 129)) // Semicolon
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 129); // Semicolon
                    Expect(ends, 1); // ignoredComment
                }
                // The copy is merged back even when it was not tagged, so the positions before the
                // optional Semicolon always survive into the result.
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optJoinCondition</summary>
        protected void Opt50(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Same shape as `Opt48`, but with nothing optional between the comment and
                // RoundBracketClose. Only the exact sequence RoundBracketOpen, ignoredComment,
                // RoundBracketClose advances the take path.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optSerialDefinition</summary>
        protected void Opt51(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip path tagged 0 unconditionally; the take path below is the bracket form of
                // `Opt48`, with `Opt52` in place of `Opt49`.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Opt52(ends); // optSemicolon
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optSemicolon</summary>
        protected void Opt52(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The skip path is tagged only when RoundBracketClose follows, which is what
                // `Opt51` expects after this call.
                if (CheckLAToken(wayPointListCopy, 131)) // RoundBracketClose
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                // The token pair tested here is exactly the union of the two single-token branch
                // tests in `Alt56`. That lets the lookahead decide entry before `Alt56` picks a
                // branch.
                if (CheckLAToken(ends, 181, // start
                    32)) // increment
                {
                    AddWayNode(ends, 1);
                    Alt56(ends); // (start | increment)
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (start | increment)</summary>
        protected void Alt56(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // `MoveFrom` leaves `ends` as the working list and keeps the original positions
                // only in the copy. Each branch below can then start from them again.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    // Restoring `ends` before each branch is required. Without it, the `increment`
                    // branch would start from positions already advanced past `start`.
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 181)) // start
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 181); // start
                        // Branches are tested one after another, not as else-if, so every branch
                        // whose token matches adds its own positions to the union.
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 32)) // increment
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 32); // increment
                        union.AddFrom(ends);
                    }
                    // The union replaces `ends`. If neither token matched, the union is empty, so
                    // `ends` becomes empty and every later call on it returns at its Count guard.
                    // The `return` still runs both `finally` blocks: first the union goes back to
                    // the pool, then the copy.
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optCacheOrNoCache</summary>
        protected void Opt53(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip path tagged 0 unconditionally; the take path needs RoundBracketOpen,
                // ignoredComment and RoundBracketClose in that order, with no inner optional part.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (nowaitClause | noWaitClause | skipLockedClause | waitClause | forUpdateOf | forUpdate)</summary>
        protected void Alt57(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // Six alternatives, tagged with way indexes 0 to 5 in the order of the rule. Each
                // alternative restarts from the saved copy, and the results are gathered into one
                // union.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 193)) // nowaitClause
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 193); // nowaitClause
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 65)) // noWaitClause
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 65); // noWaitClause
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 106)) // skipLockedClause
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 106); // skipLockedClause
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 194)) // waitClause
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 194); // waitClause
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 195)) // forUpdateOf
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 195); // forUpdateOf
                        // Only `forUpdateOf` needs a second token: `ofClause` must follow, so that
                        // branch advances two tokens where the other five advance one.
                        Expect(ends, 196); // ofClause
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 41)) // forUpdate
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 41); // forUpdate
                        union.AddFrom(ends);
                    }
                    // If none of the six lookahead tokens matched, `ends` leaves this method
                    // empty.
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (updatePermanent | updatePartial | updateActual | forReadOnly)</summary>
        protected void Alt58(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // Four alternatives, tagged 0 to 3. A token accepted by more than one branch would
                // feed every such branch, because the tests are independent.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    // The first branch is entered on either token. `Opt54` may consume
                    // `updatePartial` (197) or pass straight through to the required
                    // `updatePermanent` (198), so both can start this branch.
                    if (CheckLAToken(ends, 198, // updatePermanent
                        197)) // updatePartial
                    {
                        AddWayNode(ends, 0);
                        // Order matters: optional `updatePartial`, then the mandatory
                        // `updatePermanent`, then an optional `actual` from `Opt55`. Swapping
                        // `Opt54` and the `Expect` would demand 198 before 197 could be seen.
                        Opt54(ends); // optOracleUpdatePartial
                        Expect(ends, 198); // updatePermanent
                        Opt55(ends); // optOracleActual
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 122)) // updateActual
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 122); // updateActual
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 200)) // forReadOnly
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 200); // forReadOnly
                        // `forReadOnly` may be followed by the optional token handled in `Opt56`.
                        Opt56(ends); // optWithReadOnlyConstraint
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 52)) // retryOpt
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 52); // retryOpt
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optOracleUpdatePartial</summary>
        protected void Opt54(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The skip path is tagged only when `updatePermanent` is next, which is the token
                // `Alt58` expects right after this call.
                if (CheckLAToken(wayPointListCopy, 198)) // updatePermanent
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                if (CheckLAToken(ends, 197)) // updatePartial
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 197); // updatePartial
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optOracleActual</summary>
        protected void Opt55(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip tagged 0 unconditionally; the take path consumes a single `actual` token.
                // The copy merge keeps both the positions before and after it.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 199)) // actual
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 199); // actual
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optWithReadOnlyConstraint</summary>
        protected void Opt56(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Same shape as `Opt55`: a single optional `actual` token, with the skip path
                // always tagged and merged back.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 199)) // actual
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 199); // actual
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optOracleHierarchyOptions</summary>
        protected void Opt57(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip path tagged 0; the take path accepts the empty bracket pair with only an
                // ignoredComment inside.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (oracleFrom | from | minus)</summary>
        protected void Alt59(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // Three single-token alternatives, tagged 0, 1 and 2. The union holds the
                // positions after whichever tokens matched and is empty when none did.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 42)) // oracleFrom
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 42); // oracleFrom
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 201)) // from
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 201); // from
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 202)) // minus
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 202); // minus
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optOracleUsing</summary>
        protected void Opt58(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip path tagged 0; the take path is the bracket form with an optional Semicolon
                // from `Opt59` before RoundBracketClose.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Opt59(ends); // optSemicolon
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optSemicolon</summary>
        protected void Opt59(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The empty choice is tagged only when RoundBracketClose is next, which `Opt58`
                // expects after this call.
                if (CheckLAToken(wayPointListCopy, 131)) // RoundBracketClose
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                if (CheckLAToken(ends, 129)) // Semicolon
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 129); // Semicolon
                    Expect(ends, 1); // ignoredComment
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (alter | analyze)</summary>
        protected void Alt60(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // Two single-token alternatives, `alter` tagged 0 and `analyze` tagged 1. Both are
                // collected into the union when both match.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 203)) // alter
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 203); // alter
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 204)) // analyze
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 204); // analyze
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optForEach</summary>
        protected void Opt60(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip path tagged 0 unconditionally; the take path needs RoundBracketOpen,
                // ignoredComment and RoundBracketClose.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optOracleWhenClause</summary>
        protected void Opt61(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip tagged 0; the take path is the sequence `when`, optional `not`, `alter`,
                // `create`. This is why `Opt62` marks its empty choice on `alter`.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 127)) // when
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 127); // when
                    Opt62(ends); // optNotClause
                    Expect(ends, 203); // alter
                    Expect(ends, 206); // create
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optNotClause</summary>
        protected void Opt62(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The skip path is tagged only when `alter` follows, matching the `Expect` that
                // `Opt61` runs right after this call.
                if (CheckLAToken(wayPointListCopy, 203)) // alter
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                if (CheckLAToken(ends, 205)) // not
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 205); // not
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (oracleType | singleDatetimeType)</summary>
        protected void Alt61(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // The two branch sets overlap. A lookahead such as `blob` (173) passes both tests
                // and yields positions from both branches in the union, while 170 enters only the
                // second branch.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 173, // blob
                        174, // blobText
                        172, // character
                        175, // charVar
                        171)) // cl
                    {
                        AddWayNode(ends, 0);
                        // `startFieldWayCalc` and `endFieldWayCalc` surround the single `Expect`
                        // of token 113, so the pair stays together around it. A branch that
                        // advanced without the closing call would leave them unbalanced.
                        startFieldWayCalc(ends);
                        Expect(ends, 113); // string
                        endFieldWayCalc(ends);
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 173, // blob
                        174, // blobText
                        170, // bool
                        172, // character
                        175, // charVar
                        171)) // cl
                    {
                        AddWayNode(ends, 1);
                        // The second branch consumes nothing here directly; all of its advancement
                        // comes from `singleDatetimeFieldWayCalc`.
                        singleDatetimeFieldWayCalc(ends);
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optWithoutTimeZone</summary>
        protected void Opt63(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip tagged 0; the take path accepts the empty bracket pair with an
                // ignoredComment inside.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (nonSecondDatetimeType | datetime)</summary>
        protected void Alt62(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    // First branch, tagged 0. All of its advancement comes from
                    // `nonSecondDatetimeFieldWayCalc`, entered on any of the five listed tokens.
                    if (CheckLAToken(ends, 173, // blob
                        174, // blobText
                        172, // character
                        175, // charVar
                        171)) // cl
                    {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 170)) // datetime
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 170); // datetime
                        // Only the token-170 branch is followed by the optional bracket pair of
                        // `Opt64`. The first branch ends straight after its calc call.
                        Opt64(ends); // optWithoutTimeZone
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optWithoutTimeZone</summary>
        protected void Opt64(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip path tagged 0; take path is RoundBracketOpen, ignoredComment,
                // RoundBracketClose.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (nonSecondDatetimeType optWithoutTimeZone | datetime optWithTimeZone)</summary>
        protected void Alt63(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    // Like `Alt62`, but each branch carries its own trailing optional: `Opt65`
                    // after the first branch, and `Opt66`, which may hold a Semicolon, after the
                    // second.
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 173, // blob
                        174, // blobText
                        172, // character
                        175, // charVar
                        171)) // cl
                    {
                        AddWayNode(ends, 0);
                        nonSecondDatetimeFieldWayCalc(ends);
                        Opt65(ends); // optWithoutTimeZone
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 170)) // datetime
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 170); // datetime
                        Opt66(ends); // optWithTimeZone
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optWithoutTimeZone</summary>
        protected void Opt65(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip tagged 0; the take path accepts only the bracket pair with an
                // ignoredComment inside.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optWithTimeZone</summary>
        protected void Opt66(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip tagged 0; the take path allows an optional Semicolon from `Opt67` between
                // the comment and RoundBracketClose.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 130)) // RoundBracketOpen
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 130); // RoundBracketOpen
                    Expect(ends, 1); // ignoredComment
                    Opt67(ends); // optSemicolon
                    Expect(ends, 131); // RoundBracketClose
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optSemicolon</summary>
        protected void Opt67(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The empty choice is tagged only when RoundBracketClose follows, as `Opt66`
                // expects next.
                if (CheckLAToken(wayPointListCopy, 131)) // RoundBracketClose
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                if (CheckLAToken(ends, 129)) // Semicolon
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 129); // Semicolon
                    Expect(ends, 1); // ignoredComment
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: (bigfile | dbObject grant | expression optAliasExpression)</summary>
        protected void Alt64(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                // Three alternatives tagged 0 to 2. The second and third lookahead sets share many
                // tokens, so such a token advances both branches and the union carries both the
                // `grant` path and the expression-with-alias path.
                wayPointListCopy.MoveFrom(ends);
                // make union...
                WayPointList union = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 165)) // bigfile
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 165); // bigfile
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 254, // orHighPri8
                        240, // delete
                        257, // insert
                        262, // select
                        260, // join
                        18, // customCte
                        235, // internal
                        19, // var
                        249, // update
                        263, // with
                        173, // blob
                        159, // bulk
                        16, // currently
                        251, // union
                        95, // FieldName
                        136, // binaryJson
                        241, // escape
                        17, // oracleCall
                        4, // bfile
                        236, // character
                        230, // charVar
                        172, // cl
                        5, // code
                        258, // interval
                        259, // iterate
                        158, // long
                        14, // csv
                        242, // exclusive
                        12, // escaped
                        155, // base64
                        186, // binaryXml
                        239, // cube
                        206, // create
                        250, // truncate
                        255, // whileNotLoop
                        174, // blobText
                        237, // datetime
                        216, // numeric
                        261, // avgRow
                        245, // nvarchar
                        232, // lock
                        208, // drop
                        231, // importFields
                        264, // varray
                        246, // nvarchar2
                        234, // bool
                        15, // clientFetch
                        244, // filetable
                        233, // inmemory
                        20, // datetimeQuotation
                        238, // curr
                        175, // charVar
                        248, // xml
                        253, // orHighPri
                        247, // nchar
                        13, // currency
                        243, // fileStream
                        171, // cl
                        256, // whileLoop
                        252)) // untilTrue
                    {
                        AddWayNode(ends, 1);
                        // The `dbObject` part comes first, and the `grant` token (209) must follow
                        // it directly for this branch to survive.
                        dbObjectWayCalc(ends);
                        Expect(ends, 209); // grant
                        union.AddFrom(ends);
                    }
                    ends.CopyFrom(wayPointListCopy);
                    if (CheckLAToken(ends, 233, 162, 253, 158, 103, 259, 174, 119, 95, 69, 15, 159, 255, 241, 20, 238, 261, 256, 244, 92, 232, 224, 251, 163, 12, 262, 171, 248, 130, 6, 234, 115, 2, 207, 9, 5, 173, 136, 231, 117, 236, 206, 175, 235, 167, 155, 245, 17, 23, 216, 208, 3, 13, 18, 1, 242, 172, 264, 239, 7, 82, 10, 263, 249, 252, 19, 110, 246, 14, 250, 247, 257, 4, 237, 225, 11, 260, 243, 16, 186, 240, 258, 229, 230, 46, 254))
                    {
                        AddWayNode(ends, 2);
                        // The expression is followed by an optional alias from `Opt68`. Both the
                        // positions with and without the alias reach the union.
                        expressionWayCalc(ends);
                        Opt68(ends); // optAliasExpression
                        union.AddFrom(ends);
                    }
                    ends.MoveFrom(union);
                    return;
                }
                finally
                {
                    Helpers.WayPointListCache.Put(union);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optAliasExpression</summary>
        protected void Opt68(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // Skip tagged 0 unconditionally. The take-path lookahead list is the set for which
                // `Opt69` tags its skip path, plus `PlaceholderSourceColumn` (27), which is the
                // one token `Opt69` consumes itself.
                AddWayNode(wayPointListCopy, 0);
                if (CheckLAToken(ends, 254, // orHighPri8
                    240, // delete
                    257, // insert
                    262, // select
                    260, // join
                    18, // customCte
                    235, // internal
                    19, // var
                    249, // update
                    251, // union
                    263, // with
                    173, // blob
                    159, // bulk
                    16, // currently
                    253, // orHighPri
                    95, // FieldName
                    136, // binaryJson
                    241, // escape
                    17, // oracleCall
                    7, // cursor
                    4, // bfile
                    27, // PlaceholderSourceColumn
                    236, // character
                    230, // charVar
                    172, // cl
                    5, // code
                    258, // interval
                    259, // iterate
                    158, // long
                    14, // csv
                    242, // exclusive
                    12, // escaped
                    155, // base64
                    186, // binaryXml
                    239, // cube
                    206, // create
                    250, // truncate
                    255, // whileNotLoop
                    174, // blobText
                    237, // datetime
                    216, // numeric
                    261, // avgRow
                    245, // nvarchar
                    232, // lock
                    208, // drop
                    231, // importFields
                    264, // varray
                    246, // nvarchar2
                    234, // bool
                    15, // clientFetch
                    244, // filetable
                    233, // inmemory
                    20, // datetimeQuotation
                    238, // curr
                    175, // charVar
                    248, // xml
                    247, // nchar
                    13, // currency
                    243, // fileStream
                    171, // cl
                    256, // whileLoop
                    252)) // untilTrue
                {
                    AddWayNode(ends, 1);
                    // The optional `PlaceholderSourceColumn` from `Opt69` comes before the alias
                    // itself, so `aliasExpressionWayCalc` runs on positions both with and without
                    // that token.
                    Opt69(ends); // optAs
                    aliasExpressionWayCalc(ends);
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        ///<summary>Parse Rule: optAs</summary>
        protected void Opt69(WayPointList ends)
        {
            if (ends.Count == 0)
            {
                return;
            }
            WayPointList wayPointListCopy = Helpers.WayPointListCache.Get();
            try
            {
                wayPointListCopy.CopyFrom(ends);
                // The empty choice is tagged only when the lookahead is a token on which an alias
                // can begin, which is what `Opt68` runs next.
                if (CheckLAToken(wayPointListCopy, 254, // orHighPri8
                    240, // delete
                    257, // insert
                    262, // select
                    260, // join
                    18, // customCte
                    235, // internal
                    19, // var
                    249, // update
                    263, // with
                    173, // blob
                    159, // bulk
                    16, // currently
                    251, // union
                    95, // FieldName
                    136, // binaryJson
                    241, // escape
                    17, // oracleCall
                    7, // cursor
                    4, // bfile
                    236, // character
                    230, // charVar
                    172, // cl
                    5, // code
                    258, // interval
                    259, // iterate
                    158, // long
                    14, // csv
                    242, // exclusive
                    12, // escaped
                    155, // base64
                    186, // binaryXml
                    239, // cube
                    206, // create
                    250, // truncate
                    255, // whileNotLoop
                    174, // blobText
                    237, // datetime
                    216, // numeric
                    261, // avgRow
                    245, // nvarchar
                    232, // lock
                    208, // drop
                    231, // importFields
                    264, // varray
                    246, // nvarchar2
                    234, // bool
                    15, // clientFetch
                    244, // filetable
                    233, // inmemory
                    20, // datetimeQuotation
                    238, // curr
                    175, // charVar
                    248, // xml
                    253, // orHighPri
                    247, // nchar
                    13, // currency
                    243, // fileStream
                    171, // cl
                    256, // whileLoop
                    252)) // untilTrue
                {
                    AddWayNode(wayPointListCopy, 0);
                }
                // The take path accepts only `PlaceholderSourceColumn` (27). Other tokens leave it
                // to the merged copy.
                if (CheckLAToken(ends, 27)) // PlaceholderSourceColumn
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 27); // PlaceholderSourceColumn
                }
                ends.AddFrom(wayPointListCopy);
            }
            finally
            {
                Helpers.WayPointListCache.Put(wayPointListCopy);
            }
        }
        /// <summary>Parse Rule: optWith</summary>
        /// <param name="ends">if production matches epsilon it will be advanced directly to this list.</param>
        protected void Opt70(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList parallelWaypoints = Helpers.WayPointListCache.Get();
            try {
                parallelWaypoints.CopyFrom(ends);
                // This list is identical to the one tested on `ends` below, so the empty choice is
                // tagged for exactly the tokens on which the identifier branch can start.
                if (CheckLAToken(parallelWaypoints, 254, 240, 257, 262, 260, 18, 235, 19, 249, 263, 173, 159, 16, 251, 95, 136, 241, 17, 4, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 233, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252)) {
                    AddWayNode(parallelWaypoints, 0);
                }
                if (CheckLAToken(ends, 254, 240, 257, 262, 260, 18, 235, 19, 249, 263, 173, 159, 16, 251, 95, 136, 241, 17, 4, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 233, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252)) {
                    AddWayNode(ends, 1);
                    // The identifier must be followed directly by `newCommonTableExpression`
                    // (228), or this path drops out of the result.
                    identifierWayCalc(ends);
                    Expect(ends, 228); // newCommonTableExpression
                }
                ends.AddFrom(parallelWaypoints);
            }
            finally {
                Helpers.WayPointListCache.Put(parallelWaypoints);
            }
        }
        /// <summary>Parse Rule: { joinedTable }</summary>
        /// <param name="ends">The first set following the node.</param>
        protected void Iter22(WayPointList ends) {
            if (ends.Count == 0) {
                return; //Safe exit
            }
            // `oldEnds` collects every position where the repetition may stop. The loop advances
            // `ends` through one joined table per round.
            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try {
                oldEnds.CopyFrom(ends);
                // Tagged 0 up front because zero repetitions is allowed: the positions before any
                // joined table are always part of the result.
                AddWayNode(oldEnds, 0);
                do {
                    // This set is the union of the three branch sets in `Alt66`: Semicolon (129),
                    // 217, and 218 to 222 together.
                    if (CheckLAToken(ends, 219, 221, 218, 217, 220, 222, 129)) { // asterisk, bulkCollect, collect, csv, distinct, unique, Semicolon
                        AddWayNode(ends, 1);
                        joinedTableWayCalc(ends);
                        // After each round, the positions reached are added to `oldEnds` with tag
                        // 0, so the loop can stop after any completed joined table.
                        ListAddWithWayNode(oldEnds, ends, 0);
                    }
                } while (ends.Count != 0); //Loop
                // The collected exits replace `ends`. After two joined tables, for example, the
                // result holds the positions after zero, one and two of them.
                ends.MoveFrom(oldEnds);
            }
            finally {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        /// <summary>Parse Rule: (RoundBracketOpen tableSource RoundBracketClose | subTableSourceSimple optTableAlias)</summary>
        /// <param name="ends">The first set following the node.</param>
        protected void Alt65(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try {
                // Two alternatives, tagged 0 and 1, each restarting from `oldEnds`. The results
                // are gathered in `unionEnds`.
                oldEnds.MoveFrom(ends);
                WayPointList unionEnds = Helpers.WayPointListCache.Get();
                try {
                    // RoundBracketOpen tableSource RoundBracketClose
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, 130)) { // RoundBracketOpen
                        AddWayNode(ends, 0);
                        Expect(ends, 130); // RoundBracketOpen
                        // The bracketed form recurses into `tableSourceWayCalc` and then requires
                        // RoundBracketClose.
                        tableSourceWayCalc(ends);
                        Expect(ends, 131); // RoundBracketClose
                        unionEnds.AddFrom(ends);
                    }
                    // subTableSourceSimple optTableAlias
                    ends.CopyFrom(oldEnds);
                    // This list also contains RoundBracketOpen (130), so a `(` feeds both this
                    // branch and the bracketed branch above. The union then keeps positions from
                    // both readings.
                    if (CheckLAToken(ends, 254, 240, 257, 262, 260, 18, 235, 19, 249, 210, 263, 173, 159, 16, 251, 111, 95, 136, 241, 17, 4, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 130, 233, 20, 238, 175, 248, 253, 247, 13, 243, 171, 256, 252)) { // orHighPri8, delete, insert, select, join, customCte, internal, var, update, oracleTableValues, with, blob, bulk, currently, union, tvp, FieldName, binaryJson, escape, oracleCall, bfile, character, charVar, cl, code, interval, iterate, long, csv, exclusive, escaped, base64, binaryXml, cube, create, truncate, whileNotLoop, blobText, datetime, numeric, avgRow, nvarchar, lock, drop, importFields, varray, nvarchar2, bool, clientFetch, filetable, RoundBracketOpen, inmemory, datetimeQuotation, curr, charVar, xml, nchar, currency, fileStream, cl, whileLoop, untilTrue
                        AddWayNode(ends, 1);
                        subTableSourceSimpleWayCalc(ends);
                        // The optional table alias applies only to the simple form; the bracketed
                        // branch ends at RoundBracketClose.
                        Opt71(ends); // optTableAlias
                        unionEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(unionEnds);
                    return;
                }
                finally {
                    Helpers.WayPointListCache.Put(unionEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        /// <summary>Parse Rule: optTableAlias</summary>
        /// <param name="ends">if production matches epsilon it will be advanced directly to this list.</param>
        protected void Opt71(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList parallelWaypoints = Helpers.WayPointListCache.Get();
            try {
                parallelWaypoints.CopyFrom(ends);
                // Skip path tagged 0 unconditionally; the take path runs `aliasObjectWayCalc` when
                // the lookahead is in the listed set, which includes `PlaceholderSourceColumn`
                // (27).
                AddWayNode(parallelWaypoints, 0);
                if (CheckLAToken(ends, 254, 240, 257, 262, 260, 18, 235, 19, 249, 251, 263, 173, 159, 16, 253, 95, 136, 241, 17, 4, 27, 236, 230, 172, 5, 258, 259, 158, 14, 242, 12, 155, 186, 239, 206, 250, 255, 174, 237, 216, 261, 245, 232, 208, 231, 264, 246, 234, 15, 244, 233, 20, 238, 175, 248, 247, 13, 243, 171, 256, 252)) { // orHighPri8, delete, insert, select, join, customCte, internal, var, update, union, with, blob, bulk, currently, orHighPri, FieldName, binaryJson, escape, oracleCall, bfile, PlaceholderSourceColumn, character, charVar, cl, code, interval, iterate, long, csv, exclusive, escaped, base64, binaryXml, cube, create, truncate, whileNotLoop, blobText, datetime, numeric, avgRow, nvarchar, lock, drop, importFields, varray, nvarchar2, bool, clientFetch, filetable, inmemory, datetimeQuotation, curr, charVar, xml, nchar, currency, fileStream, cl, whileLoop, untilTrue
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }
                ends.AddFrom(parallelWaypoints);
            }
            finally {
                Helpers.WayPointListCache.Put(parallelWaypoints);
            }
        }
        /// <summary>Parse Rule: (Semicolon subTableSource | oracleJoin identifier subTableSource | joinType identifier subTableSource optAlias not expressionLogical)</summary>
        /// <param name="ends">The first set following the node.</param>
        protected void Alt66(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try {
                // Three alternatives, tagged 0 to 2, each replayed from `oldEnds`. Only the
                // Semicolon branch ignores `ServerVersion`.
                oldEnds.MoveFrom(ends);
                WayPointList unionEnds = Helpers.WayPointListCache.Get();
                try {
                    // Semicolon subTableSource
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, 129)) { // Semicolon
                        AddWayNode(ends, 0);
                        Expect(ends, 129); // Semicolon
                        // The Semicolon form needs nothing but `subTableSourceWayCalc` after the
                        // Semicolon.
                        subTableSourceWayCalc(ends);
                        unionEnds.AddFrom(ends);
                    }
                    // oracleJoin identifier subTableSource
                    ends.CopyFrom(oldEnds);
                    // The join branches are considered only when `ServerVersion` is above 8. At 8
                    // or below, only the Semicolon branch can contribute, so any other lookahead
                    // leaves `ends` empty.
                    if (ServerVersion > 8 && CheckLAToken(ends, 217)) { // oracleJoin
                        AddWayNode(ends, 1);
                        Expect(ends, 217); // oracleJoin
                        Expect(ends, 218); // identifier
                        subTableSourceWayCalc(ends);
                        unionEnds.AddFrom(ends);
                    }
                    // joinType identifier subTableSource optAlias not expressionLogical
                    ends.CopyFrom(oldEnds);
                    // The five tokens here are exactly the union of the three branch tests in
                    // `Alt67`: 219, then 221, 220 and 222, then 218.
                    if (ServerVersion > 8 && CheckLAToken(ends, 219, 221, 218, 220, 222)) { // asterisk, bulkCollect, collect, distinct, unique
                        AddWayNode(ends, 2);
                        // Order within this branch: `Alt67`, then the required identifier (218),
                        // the sub table source, the optional alias from `Opt73`, token 86, and
                        // finally the logical expression.
                        Alt67(ends);
                        Expect(ends, 218); // identifier
                        subTableSourceWayCalc(ends);
                        Opt73(ends); // optAlias
                        Expect(ends, 86); // not
                        expressionLogicalWayCalc(ends);
                        unionEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(unionEnds);
                    return;
                }
                finally {
                    Helpers.WayPointListCache.Put(unionEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
        /// <summary>Parse Rule: (asterisk | (bulkCollect | collect | distinct) optPlus | empty)</summary>
        /// <param name="ends">The first set following the node.</param>
        protected void Alt67(WayPointList ends) {
            if (ends.Count == 0) {
                return;
            }
            WayPointList oldEnds = Helpers.WayPointListCache.Get();
            try {
                // Three alternatives tagged 0 to 2, each replayed from `oldEnds`, with all
                // matching branches collected into `unionEnds`.
                oldEnds.MoveFrom(ends);
                WayPointList unionEnds = Helpers.WayPointListCache.Get();
                try {
                    // asterisk
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, 219)) { // asterisk
                        AddWayNode(ends, 0);
                        Expect(ends, 219); // asterisk
                        unionEnds.AddFrom(ends);
                    }
                    // (bulkCollect | collect | distinct) optPlus
                    ends.CopyFrom(oldEnds);
                    if (CheckLAToken(ends, 221, 220, 222)) { // bulkCollect, collect, distinct
                        AddWayNode(ends, 1);
                        // `Alt68` chooses among the three tokens, and an optional `Opt72` part
                        // follows.
                        Alt68(ends);
                        Opt72(ends); // optPlus
                        unionEnds.AddFrom(ends);
                    }
                    // empty
                    ends.CopyFrom(oldEnds);
                    // This is the empty branch: it consumes no token and only passes `ends`
                    // through, tagged 2. It is entered on identifier (218), the token `Alt66`
                    // requires right after this call.
                    if (CheckLAToken(ends, 218)) { // identifier
                        AddWayNode(ends, 2);
                        unionEnds.AddFrom(ends);
                    }
                    ends.MoveFrom(unionEnds);
                    return;
                }
                finally {
                    Helpers.WayPointListCache.Put(unionEnds);
                }
            }
            finally {
                Helpers.WayPointListCache.Put(oldEnds);
            }
        }
    }
}
