/*
 * Parses a SQL SELECT statement into a tree of SQL objects in two linked passes. The *WayCalc
 * methods walk the grammar over a WayPointList that they change in place; they expect tokens by
 * number, delegate to Opt, Iter and Alt helpers, and (as Alt73 shows) record the index of each
 * branch taken with AddWayNode. The parse methods then replay those choices. Each
 * GetWayNode().Data read decides whether an optional part is present (1) or which alternative
 * applies (0, 1, 2), Get() consumes a token, and every node is built with the shared SQLContext.
 * Each parse method must read decisions in the same order and number as its WayCalc counterpart
 * records them.
 */
using System;

using lanleRa.PelroTec.QueryBuilder;

namespace lanleRa.PelroTec.QueryBuilder
{
     internal partial class PostgreSQLParser : BaseParser
     {

        /// <summary>
        /// Tries 55 single-token alternatives from the same starting ends and merges whatever comes
        /// out of them. Alternative i records way node index i together with the token listed
        /// beside it: index 0 goes with 153, index 49 with 202, and indexes 50 to 54 with 15, 17,
        /// 16, 18 and 19 in that order. Every check runs, so if more than one passes, more than one
        /// index is recorded. Example: if only 155 passes, only index 2 is recorded, and ends
        /// finishes with just what Expect(ends, 155) produced.
        /// </summary>
        protected void Alt73 (WayPointList ends)
        {
            // With no ends there is nothing to extend, so no node is recorded and ends is left
            // empty for the caller.
            if (ends.Count == 0) return;
            // Both scratch lists are borrowed from a shared cache and handed back in the finally
            // blocks. They must not be kept after the method returns, and an exception thrown in
            // any branch still gives them back.
            WayPointList stack = Helpers.WayPointListCache.Get();
            try
            {
                // stack keeps the starting ends for the whole method, and ends becomes a work list
                // that each branch overwrites.
                stack.MoveFrom(ends);
                WayPointList newEnds = Helpers.WayPointListCache.Get();
                try
                {
                    // Every branch starts from a fresh copy of the saved ends, because AddWayNode
                    // and Expect change ends in place. Without this reset, a branch would start
                    // from wherever the branch before it stopped, not from the rule's start.
                    ends.CopyFrom(stack);
                    // CheckLAToken gates the branch on the lookahead token, so AddWayNode records
                    // an index only for an alternative whose token can actually come next.
                    if (CheckLAToken(ends,new int[]{153}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 153);
                        // The result of a passing branch is appended to newEnds, so newEnds
                        // collects the union of every branch that matched.
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{154}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 154);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{155}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 155);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{156}))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 156);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{157}))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 157);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{158}))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 158);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{159}))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 159);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{160}))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 160);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{161}))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 161);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{162}))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 162);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{163}))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 163);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{164}))
                    {
                        AddWayNode(ends, 11);
                        Expect(ends, 164);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{165}))
                    {
                        AddWayNode(ends, 12);
                        Expect(ends, 165);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{166}))
                    {
                        AddWayNode(ends, 13);
                        Expect(ends, 166);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{167}))
                    {
                        AddWayNode(ends, 14);
                        Expect(ends, 167);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{168}))
                    {
                        AddWayNode(ends, 15);
                        Expect(ends, 168);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{169}))
                    {
                        AddWayNode(ends, 16);
                        Expect(ends, 169);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{170}))
                    {
                        AddWayNode(ends, 17);
                        Expect(ends, 170);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{171}))
                    {
                        AddWayNode(ends, 18);
                        Expect(ends, 171);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{172}))
                    {
                        AddWayNode(ends, 19);
                        Expect(ends, 172);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{173}))
                    {
                        AddWayNode(ends, 20);
                        Expect(ends, 173);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{174}))
                    {
                        AddWayNode(ends, 21);
                        Expect(ends, 174);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{175}))
                    {
                        AddWayNode(ends, 22);
                        Expect(ends, 175);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{176}))
                    {
                        AddWayNode(ends, 23);
                        Expect(ends, 176);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{177}))
                    {
                        AddWayNode(ends, 24);
                        Expect(ends, 177);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{178}))
                    {
                        AddWayNode(ends, 25);
                        Expect(ends, 178);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{179}))
                    {
                        AddWayNode(ends, 26);
                        Expect(ends, 179);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{180}))
                    {
                        AddWayNode(ends, 27);
                        Expect(ends, 180);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{181}))
                    {
                        AddWayNode(ends, 28);
                        Expect(ends, 181);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{182}))
                    {
                        AddWayNode(ends, 29);
                        Expect(ends, 182);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{183}))
                    {
                        AddWayNode(ends, 30);
                        Expect(ends, 183);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{184}))
                    {
                        AddWayNode(ends, 31);
                        Expect(ends, 184);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{185}))
                    {
                        AddWayNode(ends, 32);
                        Expect(ends, 185);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{186}))
                    {
                        AddWayNode(ends, 33);
                        Expect(ends, 186);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{187}))
                    {
                        AddWayNode(ends, 34);
                        Expect(ends, 187);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{188}))
                    {
                        AddWayNode(ends, 35);
                        Expect(ends, 188);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{189}))
                    {
                        AddWayNode(ends, 36);
                        Expect(ends, 189);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{190}))
                    {
                        AddWayNode(ends, 37);
                        Expect(ends, 190);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{191}))
                    {
                        AddWayNode(ends, 38);
                        Expect(ends, 191);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{192}))
                    {
                        AddWayNode(ends, 39);
                        Expect(ends, 192);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{193}))
                    {
                        AddWayNode(ends, 40);
                        Expect(ends, 193);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{194}))
                    {
                        AddWayNode(ends, 41);
                        Expect(ends, 194);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{195}))
                    {
                        AddWayNode(ends, 42);
                        Expect(ends, 195);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{196}))
                    {
                        AddWayNode(ends, 43);
                        Expect(ends, 196);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{197}))
                    {
                        AddWayNode(ends, 44);
                        Expect(ends, 197);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{198}))
                    {
                        AddWayNode(ends, 45);
                        Expect(ends, 198);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{199}))
                    {
                        AddWayNode(ends, 46);
                        Expect(ends, 199);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{200}))
                    {
                        AddWayNode(ends, 47);
                        Expect(ends, 200);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{201}))
                    {
                        AddWayNode(ends, 48);
                        Expect(ends, 201);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{202}))
                    {
                        AddWayNode(ends, 49);
                        Expect(ends, 202);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    // The last five alternatives use lower token numbers that are not in ascending
                    // order. Their way indexes, 50 to 54, follow this listing and not the token
                    // values, and the reader of these indexes depends on that.
                    if (CheckLAToken(ends,new int[]{15}))
                    {
                        AddWayNode(ends, 50);
                        Expect(ends, 15);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{17}))
                    {
                        AddWayNode(ends, 51);
                        Expect(ends, 17);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{16}))
                    {
                        AddWayNode(ends, 52);
                        Expect(ends, 16);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{18}))
                    {
                        AddWayNode(ends, 53);
                        Expect(ends, 18);
                        newEnds.AddFrom(ends);
                    }
                    ends.CopyFrom(stack);
                    if (CheckLAToken(ends,new int[]{19}))
                    {
                        AddWayNode(ends, 54);
                        Expect(ends, 19);
                        newEnds.AddFrom(ends);
                    }
                    // ends receives the merged results of every branch that passed. If no check
                    // passed, newEnds holds nothing to give.
                    ends.MoveFrom(newEnds);
                }
                finally
                {
                    // The lists go back to the cache in the reverse order they were taken: newEnds
                    // first, then stack.
                    Helpers.WayPointListCache.Put(newEnds);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(stack);
            }
        }

        // This file is automatically generated, don't change this
        public void PostgreSQLWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Matches PostgreSQL(): first the whole statement, then Opt1 for the optional single
            // token that PostgreSQL() consumes when its way node reads 1.
            selectStatementWayCalc(ends);
            Opt1(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void selectStatementWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The four Opt calls line up by position with the four GetWayNode checks in
            // selectStatement. Reordering either side shifts every decision read after that point.
            queryExpressionWayCalc(ends);
            Opt2(ends);
            Opt3(ends);
            Opt4(ends);
            Opt5(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void queryExpressionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // One sub-query expression followed by Iter1. This pairs with queryExpression, which
            // parses one part and then a while loop over operator-and-part repeats.
            subQueryExpressionWayCalc(ends);
            Iter1(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void orderByClauseWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Two fixed tokens open the clause, then a required first item, then Iter2 for any
            // further items. orderByClause consumes the same two tokens with two plain Get calls
            // and keeps none of their text.
            Expect(ends, 23);
            Expect(ends, 24);
            orderByItemWayCalc(ends);
            Iter2(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void limitClauseWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // A fixed token followed by token 3. limitClause converts the text of that second
            // token with int.Parse, so this pass decides which token that text comes from.
            Expect(ends, 21);
            Expect(ends, 3);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void offsetClauseWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Same shape as the limit rule with a different first token. offsetClause reads the
            // number from the second token.
            Expect(ends, 22 );
            Expect(ends, 3);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void subSelectStatementWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The same as selectStatementWayCalc without the fourth optional token. This matches
            // subSelectStatement, which has only three optional checks.
            queryExpressionWayCalc(ends);
            Opt7(ends); // orderByClause
            Opt8(ends); // limitClause
            Opt9(ends); // offsetClause
            #endregion
        }

        // This file is automatically generated, don't change this
        public void orderByItemWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Opt10 pairs with the optional mode check in orderByItem, which first reads whether a
            // mode token is present and then which of the two it is.
            expressionWayCalc(ends);
            Opt10(ends); // OrderMode
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The loosest expression level. It calls the next tighter level once and lets Iter3
            // repeat it, matching the while loop in expression that gathers every operand into one
            // SQLExpressionOr.
            expressionAndWayCalc(ends);
            Iter3(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void subQueryExpressionWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // Alt3 pairs with the two-way switch in subQueryExpression: a plain query
            // specification, or a nested query expression between two tokens.
            Alt3(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void querySpecificationWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // The four Opt calls match the four optional checks in querySpecification in the same
            // order, so these clauses are accepted only in this sequence and each at most once.
            selectClauseWayCalc(ends);
            Opt11(ends); // fromClause
            Opt12(ends); // whereClause
            Opt13(ends); // groupByClause
            Opt14(ends); // havingClause
            #endregion
        }

        // This file is automatically generated, don't change this
        public void selectClauseWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Token 36 is required. Alt4 then chooses among the three cases that selectClause
            // turns into no mode, All or Distinct, and the select list comes last.
            Expect(ends, 36);
            Alt4(ends); // SelectPredicats
            selectListWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void fromClauseWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // After the required token, Opt15 makes the whole source list optional. This matches
            // fromClause, which can return a clause with no sources.
            Expect(ends, 42);
            Opt15(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void groupByListWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Two fixed tokens, one required expression, then Iter4 for further expressions.
            // groupByList mirrors this with two Get calls and a loop.
            Expect(ends, 38);
            Expect(ends, 24);
            expressionWayCalc(ends);
            Iter4(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void selectListWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The entire select list is optional here. selectList still always returns a non-null,
            // possibly empty, list.
            Opt16(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void selectItemWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            Alt5(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void dbObjectWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Opt18 covers the qualifier parts that dbObject reads through its three nested
            // checks. The last identifier is always required.
            Opt18(ends);
            identifierWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void aliasExpressionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            identifierWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void tableSourceWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // One source followed by Iter6. This pairs with the while loop in tableSource, which
            // appends one joined source for each decision of 1.
            subTableSourceWayCalc(ends);
            Iter6(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void subTableSourceWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // Alt9 corresponds to the three cases in subTableSource: a token-opened group or
            // sub-query, a function source, or a plain object.
            Alt9(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void joinedTableWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // All choice between join forms is left to Alt11, so the parse side receives joined
            // sources through joinedTable as a single call per repetition.
            Alt11(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void aliasObjectWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Alt16 covers the optional leading token before the alias name. The identifier itself
            // is always required.
            Alt16(ends); // AS Token
            identifierWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void functionParametersListWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The whole parameter list is optional, so a function source or call can have nothing
            // between its enclosing tokens.
            Opt24(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void tableSourceInnerWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Unlike tableSource, which puts Iter6 directly after the first source, this rule
            // requires one joinedTable before Iter8 allows more, so it accepts at least one join.
            subTableSourceWayCalc(ends);
            joinedTableWayCalc(ends);
            Iter8(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionAndWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // expressionAnd follows the same layout as expression: the next tighter level once,
            // then Iter9 to repeat it.
            expressionNotWayCalc(ends);
            Iter9(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionNotWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            Alt17(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionCompareWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // An alternative start followed by an optional tail. Alt18 and Opt25 each record their
            // own decisions, which the matching parse code must read in this order.
            Alt18(ends);
            Opt25(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionGreatLessWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt20(ends);
            Opt26(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionCompWithSetWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Alt23 picks the leading form, then tokens 32 and 33 enclose Alt24, which chooses
            // between an expression and a sub-query.
            Alt23(ends);
            Expect(ends, 32 );
            Alt24(ends); // ChoiseExprOrSubQuery
            Expect(ends, 33 );
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionLogicalWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt25(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionBetweenWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            Alt26(ends);
            Iter10(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionOvelapsWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Two groups of the same shape separated by token 58. Each group is token 32, operand,
            // token 25, operand, token 33. The operands go through expressionOperWayCalc, not the
            // full expression chain, so looser operators inside an operand are not taken at this
            // level.
            Expect(ends, 32 );
            expressionOperWayCalc(ends);
            Expect(ends, 25 );
            expressionOperWayCalc(ends);
            Expect(ends, 33 );
            Expect(ends, 58 );
            Expect(ends, 32 );
            expressionOperWayCalc(ends);
            Expect(ends, 25 );
            expressionOperWayCalc(ends);
            Expect(ends, 33 );
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionLikeWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The order here is fixed. An optional marker alternative, then Opt28, then Alt28 for
            // the operator form, then the right operand, then the optional Opt29 tail.
            Alt27(ends); // optional NOT
            Opt28(ends);
            Alt28(ends); // like/similar_to/regexp
            expressionOperWayCalc(ends);
            Opt29(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionOperWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // One alternative operand followed by two separate Iter loops. The loops run in this
            // order, so repeats handled by Iter11 must all come before any handled by Iter12.
            Alt29(ends);
            Iter11(ends);
            Iter12(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionInWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // Alt31 chooses the form and Iter13 allows it to repeat, so several such tests can
            // follow one another.
            Alt31(ends);
            Iter13(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionsListWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // A comma-style list in structure: one required expression, then Iter14 for any
            // further ones.
            expressionWayCalc(ends);
            Iter14(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionIsNotNullWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt33(ends);
            Iter15(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void SQLOperatorWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt34(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionIsNullWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt35(ends);
            Iter16(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionIsCheckWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt36(ends);
            Iter17(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionAddWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // expressionAdd, expressionFactor and expressionExp share one pattern. Each calls the
            // next tighter level once and then an Iter loop for its own operator, so tighter
            // operators are consumed inside the operands before a looser level repeats.
            expressionFactorWayCalc(ends);
            Iter18(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionFactorWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            expressionExpWayCalc(ends);
            Iter19(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionExpWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            expressionUnaryWayCalc(ends);
            Iter20(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionUnaryWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // The unary level is fully delegated to Alt43. Whatever sits below it (array element,
            // cast, term) is reached only through that alternative.
            Alt43(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionArrayElementWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Array element access and casts use the same layout as the arithmetic levels: the
            // tighter rule once, then an Iter loop for repeated suffixes.
            expressionCastWayCalc(ends);
            Iter21(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionCastWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            expressionTermWayCalc(ends);
            Iter22(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void expressionTermWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // The innermost level. Alt45 chooses among the forms a term can take.
            Alt45(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void SQLTypeWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt49(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void identifierWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt57(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void constantWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt58(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void dbColumnWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            Opt42(ends);
            identifierWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void SQLAggregateFunctionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Aggregate calls are decided entirely by Alt62 and have no shared prefix here.
            Alt62(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void SQLfunctionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // A function call is a possibly qualified name, token 32, an optional parameter list
            // and token 33. Because the name goes through dbObjectWayCalc, it can carry the same
            // qualifier parts as a table name.
            dbObjectWayCalc(ends);
            Expect(ends, 32 );
            functionParametersListWayCalc(ends);
            Expect(ends, 33 );
            #endregion
        }

        // This file is automatically generated, don't change this
        public void caseFunctionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Token 147, the optional Opt46, then a required pair of expressions with token 148
            // before the first and token 149 between them. Iter25 and the optional Opt47 follow,
            // and token 151 closes the rule.
            Expect(ends, 147);
            Opt46(ends);
            Expect(ends, 148);
            expressionWayCalc(ends);
            Expect(ends, 149);
            expressionWayCalc(ends);
            Iter25(ends);
            Opt47(ends);
            Expect(ends, 151);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void castFunctionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Token 152 and token 32, an expression, token 41, then a type and token 33. The
            // target goes through SQLTypeWayCalc and not the expression chain.
            Expect(ends, 152);
            Expect(ends, 32 );
            expressionWayCalc(ends);
            Expect(ends, 41 );
            SQLTypeWayCalc(ends);
            Expect(ends, 33 );
            #endregion
        }

         // This file is automatically generated, don't change this
        public void numericValueFunctionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Alt67 chooses among the numeric function forms. It is reached only through the term
            // level of the expression chain.
            Alt67(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void extractExpressionWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Token 42, the same number fromClauseWayCalc expects first, here separates the field
            // from the source expression inside the enclosing tokens 32 and 33.
            Expect(ends, 84);
            Expect(ends, 32 );
            extractFieldWayCalc(ends);
            Expect(ends, 42 );
            expressionWayCalc(ends);
            Expect(ends, 33 );
            #endregion
        }

        // This file is automatically generated, don't change this
        public void lengthExpressionWayCalc(WayPointList ends)
        {
            #region terminal invocations
            // Alt68 chooses the leading token. After it comes the same enclosing shape used by the
            // cast and extract rules, with one full expression inside.
            Alt68(ends);
            Expect(ends, 32 );
            expressionWayCalc(ends);
            Expect(ends, 33 );
            #endregion
        }

        // This file is automatically generated, don't change this
        public void extractFieldWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // extractField, datetimeField, timeZoneField and nonSecondDatetimeField each reduce to
            // one alternative helper with no shared prefix.
            Alt69(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void datetimeFieldWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt70(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void timeZoneFieldWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt71(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void nonSecondDatetimeFieldWayCalc(WayPointList ends)
        {
            #region terminal invocations
            Alt72(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void SQLTypeUserWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // A user type is exactly a qualified name, so it accepts whatever qualifiedNameWayCalc
            // accepts.
            qualifiedNameWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void qualifiedNameWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Iter26 runs before the required identifier, so any prefix parts are consumed first
            // and a bare identifier is also valid.
            Iter26(ends);
            identifierWayCalc(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void keywordAsIdentifierWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            // Fully delegated to Alt73, whose 55 one-token branches are the only alternatives this
            // rule accepts.
            Alt73(ends);
            #endregion
        }

        // This file is automatically generated, don't change this
        public void stringLiteralWayCalc(WayPointList ends)
        {
            #region non-terminal invocations
            Expect(ends, 7 /* tokStringLiteral */ );
            #endregion
        }



        // This file is automatically generated, don't change this
        public void PostgreSQL ()
        {
            SQLSelectStatement stmt;
            selectStatement (out stmt);
            // A 1 here means Opt1 matched during the way pass, so one more token is consumed after
            // the statement.
            if (GetWayNode().Data == 1)
            {
                Get();
            }
        }


        // This file is automatically generated, don't change this
        public void selectStatement (out SQLSelectStatement stmt)
        {
            // The statement is created before anything is parsed so that queryExpression can add
            // its sub-query expressions straight into it.
            stmt = new SQLSelectStatement(SQLContext);
            // The cast throws InvalidCastException unless the Extender is a
            // PostgreSQLSubSelectStatementExtender. Limit and Offset are stored on the extender,
            // while OrderBy stays on the statement itself.
            PostgreSQLSubSelectStatementExtender extender = (PostgreSQLSubSelectStatementExtender)stmt.Extender;
            queryExpression(stmt); 

            // Each of these four checks consumes the next recorded decision, matching Opt2 to Opt5
            // by position. Dropping or adding one would misalign every later read.
            if (GetWayNode().Data == 1 )
            {
                orderByClause (out stmt.OrderBy);
            }

            if (GetWayNode().Data == 1 )
            {
                limitClause (out extender.Limit);
            }

            if (GetWayNode().Data == 1 )
            {
                offsetClause (out extender.Offset);
            }

            // A final optional single token that subSelectStatement does not accept. Its text is
            // not kept.
            if (GetWayNode().Data == 1 )
            {
                Get();
            }
        }


        // This file is automatically generated, don't change this
        public void queryExpression (SQLSubQueryExpressions QueryExpressions)
        {
            SQLSubQueryExpression subQueryExpression;
            // The first part never gets UnionOperator or All. Only parts added inside the loop
            // below receive them.
            this.subQueryExpression(out subQueryExpression); 
            if (subQueryExpression != null)
            {
                QueryExpressions.Add(subQueryExpression);
            }
             

            // The loop test and the switch just after it read separate decisions. The test says
            // whether another combined part follows, and the switch says which of three tokens
            // joins it. Every case only consumes that token.
            while (GetWayNode().Data == 1) 
            {
                switch ( GetWayNode().Data )
                {
                    case 0:
                        Get();
                        break;
                    case 1:
                        Get();
                        break;
                    case 2:
                        Get();
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                // t.val is the text of the token Get just consumed, so the operator is kept as
                // written. Example: for parts A, B and C joined by two operators, A gets none, B
                // gets the first operator and C the second.
                string unionOperator = this.t.val;
                bool all = false;
                // An extra token after the operator sets All on the following part only. All stays
                // false when the decision reads anything other than 1.
                if (GetWayNode().Data == 1 )
                {
                    Get();
                    all = true;
                }
                this.subQueryExpression(out subQueryExpression); 
                if (subQueryExpression != null)
                {
                    QueryExpressions.Add(subQueryExpression);
                    subQueryExpression.UnionOperator = unionOperator;
                    subQueryExpression.All = all;
                }
            }
        }


        // This file is automatically generated, don't change this
        public void orderByClause (out SQLOrderByClause ob)
        {
            ob = new SQLOrderByClause(SQLContext);
            // These two Get calls consume the two fixed tokens that orderByClauseWayCalc expects.
            // Their text is not stored.
            Get();
            Get();
            SQLOrderByItem obi;
            orderByItem(out obi); ob.Add(obi);
            // Each decision of 1 consumes one separator token and one more item. Three items are
            // read as decisions 1, 1, then a value other than 1.
            while (GetWayNode().Data == 1)
            {
                Get();
                orderByItem(out obi); ob.Add(obi);
            }
        }


        // This file is automatically generated, don't change this
        public void limitClause (out SQLLimit limit)
        {
            limit = new SQLLimit(SQLContext);
            Get();
            Get();
            // int.Parse throws FormatException on text that is not an integer and
            // OverflowException outside the Int32 range. For example, "10" gives 10, but
            // "3000000000" throws.
            limit.Limit = int.Parse(t.val);
        }


        // This file is automatically generated, don't change this
        public void offsetClause (out SQLOffset offset)
        {
            offset = new SQLOffset(SQLContext);
            Get(); // OFFSET
            Get(); // Integer
            // Parsed the same way as the limit value, with the same exceptions for bad or
            // out-of-range text.
            offset.Offset = int.Parse(t.val); 
        }


        // This file is automatically generated, don't change this
        public void subSelectStatement (out SQLSubSelectStatement stmt)
        {
            // The same steps as selectStatement without the trailing optional token.
            // subTableSource uses it to parse a query used as a FROM source.
            stmt = new SQLSubSelectStatement(SQLContext);
            PostgreSQLSubSelectStatementExtender extender = (PostgreSQLSubSelectStatementExtender)stmt.Extender;
            queryExpression(stmt); 

            if (GetWayNode().Data == 1 )
            {
                orderByClause (out stmt.OrderBy);
            }

            if (GetWayNode().Data == 1 )
            {
                limitClause (out extender.Limit);
            }

            if (GetWayNode().Data == 1 )
            {
                offsetClause (out extender.Offset);
            }
        }


        // This file is automatically generated, don't change this
        public void orderByItem (out SQLOrderByItem obi)
        {
            obi = new SQLOrderByItem(SQLContext);
            expression(out obi.Expression);

            // The outer check says a mode token is present, and the inner switch says which one.
            // Case 0 consumes it and leaves Sort as SQLOrderByItem sets it. Only case 1 assigns
            // Desc.
            if (GetWayNode().Data == 1 )
            {
                switch ( GetWayNode().Data )
                {
                    case 0:
                        Get();
                        break;
                    case 1:
                        Get();
                        obi.Sort = SQLOrderByOrders.Desc;
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }


        // This file is automatically generated, don't change this
        public void expression (out SQLExpressionItem ei)
        {
            // exprOr is created lazily, so a single operand is returned as itself and is not
            // wrapped. Example: operands a, b and c give one SQLExpressionOr holding a, b and c in
            // order, while a alone gives a.
            SQLExpressionOr exprOr = null;
            expressionAnd (out ei);
             

            while (GetWayNode().Data == 1)
            {
                Get();
                // The first operand is moved into the new Or only when a second one appears, so
                // the order of the operands is kept.
                if (exprOr == null) 
                {
                    exprOr = new SQLExpressionOr(SQLContext);
                    exprOr.Add(ei);
                }

                expressionAnd (out ei);
                exprOr.Add(ei);
            }

            if (exprOr != null) ei = exprOr;
        }


        // This file is automatically generated, don't change this
        public void subQueryExpression (out SQLSubQueryExpression subExpr)
        {
            subExpr = null;
            // Case 0 is a plain query specification. Case 1 consumes an opening token, parses a
            // nested queryExpression recursively into a fresh SQLSubQueryExpressions, then
            // consumes a closing token. Any other value throws.
            switch ( GetWayNode().Data )
            {
                case 0:
                    querySpecification(out subExpr);
                    break;
                case 1:
                    Get();
                    subExpr = new SQLSubQueryExpressions(SQLContext);
                    queryExpression((SQLSubQueryExpressions)subExpr);
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }


        // This file is automatically generated, don't change this
        public void querySpecification (out SQLSubQueryExpression subExpr)
        {
            subExpr = new SQLSubQuerySelectExpression(SQLContext);
            selectClause((SQLSubQuerySelectExpression)subExpr); 

            // From and GroupBy consume their leading tokens inside their own methods. Where and
            // Having consume theirs here with Get before parsing the expression. The four checks
            // must stay in this order to match Opt11 to Opt14.
            if (GetWayNode().Data == 1 )
            {
                fromClause (out ((SQLSubQuerySelectExpression)subExpr).From);
            }

            if (GetWayNode().Data == 1 )
            {
                Get();
                expression (out ((SQLSubQuerySelectExpression)subExpr).Where);
            }

            if (GetWayNode().Data == 1 )
            {
                groupByList (out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
            }

            if (GetWayNode().Data == 1 )
            {
                Get();
                expression (out ((SQLSubQuerySelectExpression)subExpr).Having);
            }
        }


        // This file is automatically generated, don't change this
        public void selectClause (SQLSubQuerySelectExpression subExpr)
        {
            // Consumes the token 36 that selectClauseWayCalc expects. The switch then reads the
            // mode decision: 0 leaves SelectMode null without consuming anything, while 1 and 2
            // each consume one token and set All or Distinct.
            Get();
            switch ( GetWayNode().Data )
            {
                case 0:
                    subExpr.SelectMode = null;
                    break;
                case 1:
                    Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
                    break;
                case 2:
                    Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            selectList (out subExpr.SelectItems); 
        }


        // This file is automatically generated, don't change this
        public void fromClause (out SQLFromClause fc)
        {
            fc = new SQLFromClause(SQLContext);
            Get();

            // A clause with no sources is accepted. fc is then returned with nothing added to it.
            if (GetWayNode().Data == 1 )
            {
                tableSource(fc);
            }
        }


        // This file is automatically generated, don't change this
        public void groupByList (out SQLGroupByList gbc)
        {
            gbc = new SQLGroupByList(SQLContext);
            // Two leading tokens, then expressions each separated by one token, read the same way
            // as in orderByClause.
            Get();
            Get();
            SQLExpressionItem ei;
            expression(out ei); gbc.Add(ei);
            while (GetWayNode().Data == 1)
            {
                Get();
                expression(out ei); gbc.Add(ei);
            }
        }


        // This file is automatically generated, don't change this
        public void selectList (out SQLSelectItems selectList)
        {
            // selectList is never null. When the decision is not 1, it stays an empty
            // SQLSelectItems.
            selectList = new SQLSelectItems(SQLContext);

            if (GetWayNode().Data == 1)
            {
                SQLSelectItem si;
                selectItem(out si); selectList.Add(si);
                while (GetWayNode().Data == 1)
                {
                    Get();
                    selectItem(out si); selectList.Add(si);
                }
            }
        }


        // This file is automatically generated, don't change this
        public void selectItem (out SQLSelectItem si)
        {
            // Case 0 consumes one token and selects all columns. Case 1 parses a possibly
            // qualified object and then consumes one token after it. Case 2 parses an expression
            // with an optional alias, whose leading token is consumed before the alias name. Every
            // alias is built as SQLAliasExpressionAsAlias.
            switch ( GetWayNode().Data )
            {
                case 0:
                    si = null;
                    Get();
                    si = new SQLSelectItemAllColumns(SQLContext);
                    break;
                case 1:
                    si = new SQLSelectItemAllTableColumns(SQLContext);
                    dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                    Get();
                    break;
                case 2:
                    si = new SQLSelectItemExpression(SQLContext);
                    expression(out ((SQLSelectItemExpression)si).Expression); 

                    if (GetWayNode().Data == 1 )
                    {
                        Get();
                        SQLAliasExpression alias = new SQLAliasExpressionAsAlias(SQLContext);
                        aliasExpression(alias);
                        ((SQLSelectItemExpression)si).Alias = alias;
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }


        // This file is automatically generated, don't change this
        public void dbObject (out SQLDatabaseObject o)
        {
            o = new SQLDatabaseObject(SQLContext);
            AstTokenIdentifier obj;
            // Up to three qualifier parts may come before the required last identifier. They are
            // gated by three nested checks read outermost first, before any part is read. Each
            // part is inserted at index 0, so the list is built in reverse. Example: names p1, p2,
            // p3 and p4 give [p4, p3, p2, p1].
            if (GetWayNode().Data == 1 )
            {
                if (GetWayNode().Data == 1 )
                {
                    if (GetWayNode().Data == 1 )
                    {
                        switch ( GetWayNode().Data )
                        {
                            case 0:
                                identifier(out obj); o.Insert (0, obj);
                                break;
                            case 1:
                                // Case 1 inserts an empty part of type Variable at this position
                                // without reading an identifier. The Get that follows still
                                // consumes the token that ends the part.
                                o.InsertIdentifier (0, "", false, SQLIdentifierTypes.Variable);
                                break;
                            default:
                                throw new Exception ("Inadmissible value.");
                        }
                        Get();
                    }

                    switch ( GetWayNode().Data )
                    {
                        case 0:
                            identifier(out obj); o.Insert (0, obj);
                            break;
                        case 1:
                            o.InsertIdentifier (0, "", false, SQLIdentifierTypes.Variable);
                            break;
                        default:
                            throw new Exception ("Inadmissible value.");
                    }
                    Get();
                }

                switch ( GetWayNode().Data )
                {
                    case 0:
                        identifier(out obj); o.Insert (0, obj);
                        break;
                    case 1:
                        o.InsertIdentifier (0, "", false, SQLIdentifierTypes.Variable);
                        break;
                    default:
                        throw new Exception ("Inadmissible value.");
                }
                Get();
            }

            identifier(out obj); o.Insert (0, obj);
        }


        // This file is automatically generated, don't change this
        public void aliasExpression (SQLAliasExpression a)
        {
            AstTokenIdentifier id;
            identifier(out id); a.Alias = id;
        }


        // This file is automatically generated, don't change this
        public void tableSource (SQLFromGroup fi)
        {
            // The first source, then one joinedTable for each decision of 1, all appended to the
            // same group. Null results are skipped, not added.
            SQLFromSource cfs;
            subTableSource(out cfs);
            if (cfs != null)
            {
                fi.Add(cfs);
            }
             

            while (GetWayNode().Data == 1) 
            {
                joinedTable(out cfs); 
                if (cfs != null)
                {
                    fi.Add(cfs);
                }
            }
        }


        // This file is automatically generated, don't change this
        public void subTableSource (out SQLFromSource fs)
        {
            // Case 0 consumes an opening token and decides again. A group parses sources
            // recursively and then a closing token. A sub-query parses with subSelectStatement, a
            // closing token and a required alias. Case 1 is a function whose parameters sit
            // between two consumed tokens. Case 2 is a plain object. Only the sub-query form
            // requires an alias.
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    switch ( GetWayNode().Data )
                    {
                        case 0:
                            fs = new SQLFromGroup(SQLContext);
                            tableSource((SQLFromGroup)fs);
                            Get();
                            break;
                        case 1:
                            fs = new SQLFromQuery(SQLContext);
                            subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
                            Get();
                            aliasObject(out fs.Alias);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    break;
                case 1:
                    fs = new SQLFromFunction(SQLContext);
                    dbObject(out ((SQLFromFunction)fs).FromFunction);
                    Get();
                    functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
                    Get();

                    // The function source's alias is optional. The decision here corresponds to
                    // the alias check recorded after the function's closing token.
                    if (GetWayNode().Data == 1 )
                    {
                        aliasObject(out fs.Alias);
                    }
                    break;
                case 2:
                    fs = new SQLFromObject(SQLContext);
                    dbObject(out ((SQLFromObject)fs).FromObj);

                    if (GetWayNode().Data == 1 )
                    {
                        aliasObject(out fs.Alias);
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }
    }

}
