using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
        #region internal

        /// <summary>
        /// The list of comparison operators. It is never null after construction, but is only read
        /// and replaced through the property.
        /// </summary>
        private List<string> fComparisonOperators;
        #endregion

        #region public

        public List<string> ComparisonOperators
        {
            get { return fComparisonOperators; }
            // The setter goes through SetComparisonOperators instead of assigning directly, so
            // whatever that method does to the value is applied on every set.
            set { SetComparisonOperators(value); }
        }

        #endregion

        /// <summary>
        /// Both arguments are passed to the base parser. Only the operator list is set up here,
        /// starting empty.
        /// </summary>
        public PostgreSQLParser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext)
        {
            fComparisonOperators = new List<string>();
        }

        /// <summary>
        /// Tracks the optional DISTINCT part. Node 0 marks the skip path and node 1 the taken path;
        /// both are merged into ends, so every path is kept whether or not the token is present.
        /// </summary>
        protected void Opt1(WayPointList ends)
        { // -(SELECT_WHAT) [public]
            // An empty list means no parse path survives, so there is nothing to extend. Every
            // method below returns early on this, and the pooled list is not taken.
            if (ends.Count == 0)
                return;

            // Borrowed from a shared pool and always returned in finally, even if a nested call
            // throws. This keeps the pool from losing lists.
            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                // This saved copy gets node 0 as the "part omitted" path and is merged back after
                // the optional part, so the skip path is never lost.
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                // Only ends is extended by the matched token. If the token is absent, ends keeps
                // the paths without node 1, and the merge below still adds the skip paths.
                if (CheckLAToken(ends, new [] { 20/*Select_Distinct*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Expect(ends, 20/*Select_Distinct*/);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional ORDER BY. On kwORDER the clause is handed to orderByClauseWayCalc; the skip
        /// path is kept either way.
        /// </summary>
        protected void Opt2(WayPointList ends)
        { // -(ORDER_BY_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 23/*kwORDER*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional LIMIT part with the same skip/take merge as Opt1.
        /// </summary>
        protected void Opt3(WayPointList ends)
        { // -(LIMIT_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 21/*Limit_Clause*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    limitClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional OFFSET part with the same skip/take merge as Opt1.
        /// </summary>
        protected void Opt4(WayPointList ends)
        { // -(OFFSET_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 22/*Offset_Clause*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    offsetClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Same rule as Opt1 for a second place in the grammar where DISTINCT may appear.
        /// </summary>
        protected void Opt5(WayPointList ends)
        { // -(SELECT_WHAT) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 20/*Select_Distinct*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Expect(ends, 20/*Select_Distinct*/);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the repeated ComparisonOperator part. Each repetition is an operator from Alt1,
        /// an optional Opt6, then a subquery expression. The token check inside the loop replaces a
        /// first-token check before entry.
        /// </summary>
        protected void Iter1(WayPointList ends)
        { // -(ComparisonOperator{ExpressionAnd.ExpressionAnd}) [public]
            if (ends.Count == 0)
                return;

            /* first is checked in block */
            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                // The loop runs once per repetition. Every pass that matches a token folds the
                // grown paths back into fWayPoints_0 under node 0, so the result holds the paths
                // for zero, one, two or more repetitions together.
                do { // Calculate longest way point track
                    if (CheckLAToken(ends, new [] { 28/*Op_eq*/, 29/*Op_gt*/, 30/*Op_lt*/ })) { // Parse nonterminal
                        AddWayNode(ends, 1);
                        Alt1(ends);
                        Opt6(ends);
                        subQueryExpressionWayCalc(ends); // Call Way minimization event handler
                        ListAddWithWayNode(fWayPoints_0, ends, 0);
                    }
                } while (ends.Count != 0); // Trace to last valid closing {} in Alt (i.e. trim dat curly)
                // ends is rebuilt from the collected paths, not from the state after the last
                // pass. After the loop that state is always empty, so keeping it would drop every
                // path.
                ends.MoveFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the three comparison-operator alternatives. The node indexes 0, 1 and 2 follow
        /// the order of the cases, so reordering the cases changes the recorded path.
        /// </summary>
        protected void Alt1(WayPointList ends)
        { // -(ComparisonOperator) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                // The incoming paths are moved aside so each branch below can restart from the
                // same state. Each branch's result goes into fWayPoints_1 instead of overwriting
                // the others.
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    // Every branch must begin with this CopyFrom. Without it, a branch would
                    // continue from what the branch before it left in ends.
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 28/*Op_eq*/ })) { //case Op_eq:
                        AddWayNode(ends, 0);
                        Expect(ends, 28/*Op_eq*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 29/*Op_gt*/ })) { //case Op_gt:
                        AddWayNode(ends, 1);
                        Expect(ends, 29/*Op_gt*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 2 found way points
                    if (CheckLAToken(ends, new [] { 30/*Op_lt*/ })) { //case Op_lt:
                        AddWayNode(ends, 2);
                        Expect(ends, 30/*Op_lt*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    // ends now holds only the paths of the branches whose token matched. If no
                    // branch matched, ends is empty and the callers after it return at once.
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the optional predicate before a subquery. Only kwANY is taken here; kwSELECT and
        /// LeftRB mark where the subquery may begin directly.
        /// </summary>
        protected void Opt6(WayPointList ends)
        { // -(ALL_ANY|none) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                // Unlike the other optional parts, node 0 (the skip path) is recorded only when
                // the next token can start the following subquery. Skip paths are still merged
                // back below whether or not that node was added.
                fWayPoints_0.CopyFrom(ends);
                if (CheckLAToken(fWayPoints_0, new [] { 36/*kwSELECT*/, 32/*LeftRB*/ })) { // Track found alternative
                    AddWayNode(fWayPoints_0, 0);
                }
                if (CheckLAToken(ends, new [] { 31/*kwANY*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Expect(ends, 31/*kwANY*/);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Repeated ", item" after the first ORDER BY item. The first item is tracked by the
        /// caller.
        /// </summary>
        protected void Iter2(WayPointList ends)
        { // -(Comma{OrderByItem.OrderByItem}) [public]
            if (ends.Count == 0)
                return;

            /* first is checked in block */
            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                do { // Calculate longest way point track
                    if (CheckLAToken(ends, new [] { 25/*Comma*/ })) { // Parse nonterminal
                        AddWayNode(ends, 1);
                        Expect(ends, 25/*Comma*/);
                        orderByItemWayCalc(ends); // Call Way minimization event handler
                        ListAddWithWayNode(fWayPoints_0, ends, 0);
                    }
                } while (ends.Count != 0); // Trace to last valid closing {} in Alt (i.e. trim dat curly)
                ends.MoveFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Second ORDER BY position, same rule as Opt2.
        /// </summary>
        protected void Opt7(WayPointList ends)
        { // -(ORDER_BY_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 23/*kwORDER*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Second LIMIT position, same rule as Opt3.
        /// </summary>
        protected void Opt8(WayPointList ends)
        { // -(LIMIT_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 21/*Limit_Clause*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    limitClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Second OFFSET position, same rule as Opt4.
        /// </summary>
        protected void Opt9(WayPointList ends)
        { // -(OFFSET_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 22/*Offset_Clause*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    offsetClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional ASC/DESC. The check accepts either keyword, and Alt2 then splits them into
        /// separate nodes.
        /// </summary>
        protected void Opt10(WayPointList ends)
        { // -(Asc_Desc) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 27/*kwASC*/, 26/*kwDESC*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Alt2(ends);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// DESC is node 0 and ASC is node 1, in case order. Only the keyword that is actually next
        /// produces a path.
        /// </summary>
        protected void Alt2(WayPointList ends)
        { // -(Asc_Desc) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 26/*kwDESC*/ })) { //case kwDESC:
                        AddWayNode(ends, 0);
                        Expect(ends, 26/*kwDESC*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 27/*kwASC*/ })) { //case kwASC:
                        AddWayNode(ends, 1);
                        Expect(ends, 27/*kwASC*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Repeated "AND expression" parts, with the same collect-and-merge loop as Iter1.
        /// </summary>
        protected void Iter3(WayPointList ends)
        { // -(AndPredicate{QueryExpression.QueryExpression}) [public]
            if (ends.Count == 0)
                return;

            /* first is checked in block */
            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                do { // Calculate longest way point track
                    if (CheckLAToken(ends, new [] { 51/*kwAND*/ })) { // Parse nonterminal
                        AddWayNode(ends, 1);
                        Expect(ends, 51/*kwAND*/);
                        expressionAndWayCalc(ends); // Call Way minimization event handler
                        ListAddWithWayNode(fWayPoints_0, ends, 0);
                    }
                } while (ends.Count != 0); // Trace to last valid closing {} in Alt (i.e. trim dat curly)
                ends.MoveFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks one query section: a SELECT specification (node 0) or a parenthesised query
        /// expression (node 1). The brackets must balance for the second path to survive.
        /// </summary>
        protected void Alt3(WayPointList ends)
        { // -(QuerySection) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 36/*kwSELECT*/ })) { //case QSSelect:
                        AddWayNode(ends, 0);
                        querySpecificationWayCalc(ends); // Call Way minimization event handler
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 32/*LeftRB*/ })) { //case QSUnion:
                        AddWayNode(ends, 1);
                        Expect(ends, 32/*LeftRB*/);
                        queryExpressionWayCalc(ends); // Call Way minimization event handler
                        Expect(ends, 33/*RightRB*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional FROM clause, started only by kwFROM.
        /// </summary>
        protected void Opt11(WayPointList ends)
        { // -(FROM_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 42/*kwFROM*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    fromClauseWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional WHERE clause. The keyword is consumed here, and the condition is handed on.
        /// </summary>
        protected void Opt12(WayPointList ends)
        { // -(WHERE_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 34/*kwWHERE*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Expect(ends, 34/*kwWHERE*/);
                    expressionWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional GROUP BY. Unlike WHERE, the keyword is not consumed here; the group-by handler
        /// gets the path starting at kwGROUP.
        /// </summary>
        protected void Opt13(WayPointList ends)
        { // -(GROUP_BY_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 38/*kwGROUP*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    groupByListWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional HAVING clause, shaped like WHERE.
        /// </summary>
        protected void Opt14(WayPointList ends)
        { // -(HAVING_CLAUSE) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 35/*kwHAVING*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Expect(ends, 35/*kwHAVING*/);
                    expressionWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the predicate alternatives. Branch 0 is empty and has no token check, so its
        /// paths always survive even when neither ANY nor ALL follows.
        /// </summary>
        protected void Alt4(WayPointList ends)
        { // -(PredicateFuncs) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    // This branch consumes no token, so it adds node 0 to a copy of every incoming
                    // path.
                    AddWayNode(ends, 0); // empty alternative
                    fWayPoints_1.AddFrom(ends);
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 31/*kwANY*/ })) { //case kwANY:
                        AddWayNode(ends, 1);
                        Expect(ends, 31/*kwANY*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 2 found way points
                    if (CheckLAToken(ends, new [] { 37/*kwALL*/ })) { //case kwALL:
                        AddWayNode(ends, 2);
                        Expect(ends, 37/*kwALL*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the optional table source. It starts on a name-like token or LeftRB. Node 0
        /// always records the path where the source is absent.
        /// </summary>
        protected void Opt15(WayPointList ends)
        { // -(TABLE_SOURCE_${DbObjectToken}) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 32/*LeftRB*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 201/*{CsString2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    tableSourceWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Repeated ", expression" parts after the first expression.
        /// </summary>
        protected void Iter4(WayPointList ends)
        { // -(Comma{Expression.Expression}) [public]
            if (ends.Count == 0)
                return;

            /* first is checked in block */
            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                do { // Calculate longest way point track
                    if (CheckLAToken(ends, new [] { 25/*Comma*/ })) { // Parse nonterminal
                        AddWayNode(ends, 1);
                        Expect(ends, 25/*Comma*/);
                        expressionWayCalc(ends); // Call Way minimization event handler
                        ListAddWithWayNode(fWayPoints_0, ends, 0);
                    }
                } while (ends.Count != 0); // Trace to last valid closing {} in Alt (i.e. trim dat curly)
                ends.MoveFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the optional select list. The "present" branch (node 1) runs with no token check,
        /// so whether it survives depends only on selectItemWayCalc and Iter5.
        /// </summary>
        protected void Opt16(WayPointList ends)
        { // -({SelectItem.SelectItem} Iter5) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                // Node 1 is added to ends itself while node 0 goes to the saved copy. Both then
                // take part in the merge below.
                AddWayNode(ends, 1);
                selectItemWayCalc(ends);
                Iter5(ends);
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Repeated ", select item" parts after the first item, which Opt16 tracks.
        /// </summary>
        protected void Iter5(WayPointList ends)
        { // -(Comma{SelectItem.SelectItem}) [public]
            if (ends.Count == 0)
                return;

            /* first is checked in block */
            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                do { // Calculate longest way point track
                    if (CheckLAToken(ends, new [] { 25/*Comma*/ })) { // Parse nonterminal
                        AddWayNode(ends, 1);
                        Expect(ends, 25/*Comma*/);
                        selectItemWayCalc(ends); // Call Way minimization event handler
                        ListAddWithWayNode(fWayPoints_0, ends, 0);
                    }
                } while (ends.Count != 0); // Trace to last valid closing {} in Alt (i.e. trim dat curly)
                ends.MoveFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks one select item. The branches are '*', a qualified name prefix, or an expression
        /// with an optional alias. Several branches can hold at the same time, and their paths are
        /// merged together.
        /// </summary>
        protected void Alt5(WayPointList ends)
        { // -(selItem) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 39/*Op_asterisk*/ })) { //case selAsterisk:
                        AddWayNode(ends, 0);
                        Expect(ends, 39/*Op_asterisk*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    // A name can start both this branch and branch 2, so both are tracked. The
                    // editor sees both possible paths.
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { //case selAnyTable:
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends); // Call Way minimization event handler
                        Expect(ends, 40/* Op_dot*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 2 found way points
                    // The expression branch has no token check. It always runs on the incoming
                    // paths and relies on expressionWayCalc to drop paths that do not fit.
                    AddWayNode(ends, 2); //case selExpression:
                    expressionWayCalc(ends); // Call Way minimization event handler
                    Opt17(ends);
                    fWayPoints_1.AddFrom(ends);
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Optional "AS alias" after a select expression. It is taken only when KwAs is next, so a
        /// bare alias is not tracked here.
        /// </summary>
        protected void Opt17(WayPointList ends)
        { // -(KwAs AliasExpression) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 41/*KwAs*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Expect(ends, 41/*KwAs*/);
                    aliasExpressionWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the optional alias made of nested Opt19/Alt8 parts. Each level ends by expecting
        /// token 76.
        /// </summary>
        protected void Opt18(WayPointList ends)
        { // -(KwAs) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                // This first list leaves out 76, while the token check just below includes it. So
                // a path followed by token 76 gets no node 0 here, but is still merged back as a
                // skip path.
                if (CheckLAToken(fWayPoints_0, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Track found alternative
                    AddWayNode(fWayPoints_0, 0);
                }
                if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    // Order matters here: the inner optional part runs before the identifier
                    // alternative, and token 76 closes this level last.
                    Opt19(ends);
                    Alt8(ends);
                    Expect(ends, 76/*{StCharOrCode}*/);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Same shape as Opt18, one level deeper. Opt20 and Alt7 are tracked before token 76 is
        /// expected.
        /// </summary>
        protected void Opt19(WayPointList ends)
        { // -(KwAs) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                if (CheckLAToken(fWayPoints_0, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Track found alternative
                    AddWayNode(fWayPoints_0, 0);
                }
                if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Opt20(ends);
                    Alt7(ends);
                    Expect(ends, 76/*{StCharOrCode}*/);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Innermost alias level: one Alt6 alternative followed by token 76.
        /// </summary>
        protected void Opt20(WayPointList ends)
        { // -(KwAs Alt6) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                if (CheckLAToken(fWayPoints_0, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Track found alternative
                    AddWayNode(fWayPoints_0, 0);
                }
                if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    Alt6(ends);
                    Expect(ends, 76/*{StCharOrCode}*/);
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Alt6, Alt7 and Alt8 have the same two branches: an identifier (list without 76) or an
        /// empty branch taken on token 76. Since the two token sets do not overlap, at most one
        /// branch matches a given token.
        /// </summary>
        protected void Alt6(WayPointList ends)
        { // -(Alt6) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends); // Call Way minimization event handler
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    // This branch consumes nothing. It only records node 1, and the caller then
                    // expects token 76.
                    if (CheckLAToken(ends, new [] { 76/*{StCharOrCode}*/ })) {
                        AddWayNode(ends, 1);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Same as Alt6, used one level up inside Opt19.
        /// </summary>
        protected void Alt7(WayPointList ends)
        { // -(Alt6) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends); // Call Way minimization event handler
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 76/*{StCharOrCode}*/ })) {
                        AddWayNode(ends, 1);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Same as Alt6, used at the outer level inside Opt18.
        /// </summary>
        protected void Alt8(WayPointList ends)
        { // -(Alt6) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends); // Call Way minimization event handler
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 76/*{StCharOrCode}*/ })) {
                        AddWayNode(ends, 1);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks repeated joined tables after the first table source. Comma and the join keywords
        /// each start a repetition, and the loop follows the same collect-and-merge rule as the
        /// other Iter methods.
        /// </summary>
        protected void Iter6(WayPointList ends)
        { // -([Alt8]JoinedTable) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                do { // Calculate longest way point track
                    if (CheckLAToken(ends, new [] { 43/*kwCROSS*/, 46/*kwINNER*/, 25/*Comma*/, 48/*kwJOIN*/, 45/*kwFULL*/, 44/*kwCOMMA*/, 47/*kwJOIN2*/ })) { // Parse nonterminal
                        AddWayNode(ends, 1);
                        joinedTableWayCalc(ends); // Call Way minimization event handler
                        ListAddWithWayNode(fWayPoints_0, ends, 0);
                    }
                } while (ends.Count != 0); // Trace to last valid closing {} in Alt (i.e. trim dat curly)
                ends.MoveFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks the three table-source forms. The parameter form and the plain-name form share
        /// the same first-token set, so both may stay active until the next tokens tell them apart.
        /// </summary>
        protected void Alt9(WayPointList ends)
        { // -(Alt8) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 32/*LeftRB*/ })) { //case jtJoinWithRoundBrackets:
                        AddWayNode(ends, 0);
                        Expect(ends, 32/*LeftRB*/);
                        Alt10(ends);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { //case jtJoinWithParameters:
                        // Node 1 is the function-style source: a name, then a parenthesised
                        // argument list, then an optional alias.
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends); // Call Way minimization event handler
                        Expect(ends, 32/*LeftRB*/);
                        functionParametersListWayCalc(ends); // Call Way minimization event handler
                        Expect(ends, 33/*RightRB*/);
                        Opt21(ends);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 2 found way points
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { //case jtJoinWithTableName:
                        // Node 2 is the plain table name with an optional alias.
                        AddWayNode(ends, 2);
                        dbObjectWayCalc(ends); // Call Way minimization event handler
                        Opt22(ends);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks what follows an opening bracket. LeftRB appears in both token sets, so a nested
        /// bracket keeps both the table-source path and the subquery path.
        /// </summary>
        protected void Alt10(WayPointList ends)
        { // -(Alt10) [private]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.MoveFrom(ends);
                WayPointList fWayPoints_1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(fWayPoints_0); // Track 0 found way points
                    if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 32/*LeftRB*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 2/*{CsMath2}*/, 201/*{CsString2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 76/*{StCharOrCode}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { //case btQuerySection:
                        AddWayNode(ends, 0);
                        tableSourceWayCalc(ends); // Call Way minimization event handler
                        Expect(ends, 33/*RightRB*/);
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.CopyFrom(fWayPoints_0); // Track 1 found way points
                    // The subquery branch needs a closing bracket and then an alias. The
                    // table-source branch needs only the closing bracket.
                    if (CheckLAToken(ends, new [] { 36/*kwSELECT*/, 32/*LeftRB*/ })) { //case btSubQuery:
                        AddWayNode(ends, 1);
                        subSelectStatementWayCalc(ends); // Call Way minimization event handler
                        Expect(ends, 33/*RightRB*/);
                        aliasObjectWayCalc(ends); // Call Way minimization event handler
                        fWayPoints_1.AddFrom(ends);
                    }
                    ends.MoveFrom(fWayPoints_1); // Alt actual way points
                }
                finally
                {
                    Helpers.WayPointListCache.Put(fWayPoints_1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Tracks an optional alias after a function-style source. KwAs is in the start set, so
        /// both "AS name" and a bare name start the alias.
        /// </summary>
        protected void Opt21(WayPointList ends)
        { // -(AliasObject) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 41/*KwAs*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }

        /// <summary>
        /// Same alias rule as Opt21, used after a plain table name.
        /// </summary>
        protected void Opt22(WayPointList ends)
        { // -(AliasObject) [public]
            if (ends.Count == 0)
                return;

            WayPointList fWayPoints_0 = Helpers.WayPointListCache.Get();
            try
            {
                fWayPoints_0.CopyFrom(ends);
                AddWayNode(fWayPoints_0, 0);
                if (CheckLAToken(ends, new [] { 153/*DbObjectToken*/, 201/*{CsString2}*/, 160/*λProc*/, 178/*λSysAccessToken*/, 195/*{AccessToken}*/, 186/*{AggregatedCryptoToken}*/, 192/*{AggregatedMiscToken}*/, 166/*{CsConversion}*/, 181/*{CsMath}*/, 41/*KwAs*/, 2/*{CsMath2}*/, 189/*{CsString}*/, 176/*{CursorToken}*/, 185/*{DB2AggregateToken}*/, 157/*{FiToken}*/, 202/*{FiToken2}*/, 191/*{GroupingSetToken}*/, 165/*{GroupingSetToken2}*/, 184/*{IntraToken}*/, 196/*{IntraToken2}*/, 193/*{LTree}*/, 158/*{MSAggregateToken}*/, 180/*{MergeOperator}*/, 199/*{MsAccess}*/, 173/*{MsMath}*/, 161/*{MsMerge}*/, 171/*{MsString}*/, 163/*{MsString2}*/, 182/*{MsSys}*/, 170/*{Multipliers}*/, 177/*{Numeric}*/, 154/*{ODBCFuncs}*/, 197/*{OLAPSpec}*/, 175/*{OracleAggregateToken}*/, 155/*{OraclePseudocolumn}*/, 16/*{Param}*/, 15/*{Param2}*/, 17/*{Param3}*/, 159/*{PgAggregateToken}*/, 18/*{Quote2}*/, 167/*{RelOperator}*/, 194/*{RelOperator2}*/, 164/*{SPAuditoriumType}*/, 187/*{Sensitivity}*/, 174/*{SlaveState}*/, 200/*{StCharOrCode2}*/, 179/*{StatusInfo}*/, 188/*{StatusTypeToken1}*/, 168/*{StatusTypeToken2}*/, 198/*{StatusTypeToken4}*/, 183/*{StatusTypeToken5}*/, 190/*{StatusTypeToken6}*/, 19/*{Quote}*/, 172/*{StringProperty}*/, 162/*{TrigToken}*/, 169/*{WindowSpec}*/, 156/*{WordSciToken}*/, 1/*{Word}*/ })) { // Parse nonterminal
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends); // Call Way minimization event handler
                }
                ends.AddFrom(fWayPoints_0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(fWayPoints_0);
            }
        }
    }
}
