/*
 * Turns a DB2 SELECT statement into a syntax tree using two matching sets of methods on one
 * partial class. The WayCalc methods describe the grammar as a WayPointList walk, built from
 * Expect calls on numbered tokens and from Opt, Alt and Iter steps. The parsing methods without
 * that suffix make the same walk over real input. At each optional, repeated or alternative point
 * they read a decision from GetWayNode().Data, consume tokens with Get, and fill SQL AST nodes
 * that share this.SQLContext. Because each branch point reads its own decision, the order of
 * GetWayNode calls in a parsing method must stay in step with the order of steps in its WayCalc
 * twin.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System;
    using System.Linq;


    internal partial class DB2Parser : BaseParser
    {
        /*--------------------------------------------------------------------------
        -- SQL Query Cascading Logic Extensions
        --------------------------------------------------------------------------*/
        public void DB2WayCalc(WayPointList ends)
        {
            // Top-level walk: the statement rule followed by one trailing optional step, which has
            // the same shape as DB2(), where selectStatement is followed by one decision that
            // guards a single Get.
            this.selectStatementWayCalc(ends);
            this.Opt1(ends);
        }

        public void selectStatementWayCalc(WayPointList ends)
        {
            // One optional step, the query expression, then five more optional steps: the same
            // shape as selectStatement, which tests a decision before WITH and after the query
            // expression for ORDER BY, FOR, OPTIMIZE, isolation and a trailing token.
            this.Opt2(ends);
            this.queryExpressionWayCalc(ends);
            this.Opt3(ends);
            this.Opt4(ends);
            this.Opt5(ends);
            this.Opt6(ends);
            this.Opt7(ends);
        }

        public void withClauseWayCalc(WayPointList ends)
        {
            // Leading token, one mandatory item, then a repeatable step. withClause mirrors this
            // by consuming WITH, parsing one item and looping while the decision is 1.
            this.Expect(ends, 399);
            this.withClauseItemWayCalc(ends);
            this.Iter1(ends);
        }

        public void queryExpressionWayCalc(WayPointList ends)
        {
            // A query expression is one sub-query expression plus a repeatable tail, which is
            // where queryExpression handles its set-operator loop.
            this.subQueryExpressionWayCalc(ends);
            this.Iter2(ends);
        }

        public void orderByClauseWayCalc(WayPointList ends)
        {
            // Two fixed tokens before the first item, which is why orderByClause and groupByList
            // each call Get twice before parsing their first entry.
            this.Expect(ends, 270);
            this.Expect(ends, 60);
            this.orderByItemWayCalc(ends);
            this.Iter3(ends);
        }

        public void forUpdateClauseWayCalc(WayPointList ends)
        {
            // Starts with expected value 163, the same value that forReadOnlyClauseWayCalc starts
            // with. The first token alone cannot choose between the two FOR forms, so
            // selectStatement reads a separate decision for that choice.
            this.Expect(ends, 163);
            this.Expect(ends, 381);
            this.Opt9(ends);
        }

        public void forReadOnlyClauseWayCalc(WayPointList ends)
        {
            // Fixed token, a two-way alternative, then a closing expected value. forReadOnlyClause
            // makes the matching three consumptions: Get, Get in the chosen case, Get.
            this.Expect(ends, 163);
            this.Alt3(ends);
            this.Expect(ends, 466);
        }

        public void optimizeForClauseWayCalc(WayPointList ends)
        {
            // Three fixed expected tokens, then a two-way alternative. optimizeForClause consumes
            // the same three tokens and takes the count from the third one.
            this.Expect(ends, 267);
            this.Expect(ends, 163);
            this.Expect(ends, 1);
            this.Alt4(ends);
        }

        public void isolationClauseWayCalc(WayPointList ends)
        {
            // The first expected value, 399, is the same one withClauseWayCalc starts with, so an
            // isolation clause and a WITH clause share their leading token.
            this.Expect(ends, 399);
            this.Alt5(ends);
            this.Opt10(ends);
        }

        public void dbColumnWayCalc(WayPointList ends)
        {
            // An optional qualifier part before the final identifier. dbColumn expresses that part
            // as up to four nested decisions.
            this.Opt11(ends);
            this.identifierWayCalc(ends);
        }

        public void subSelectStatementWayCalc(WayPointList ends)
        {
            // Unlike selectStatementWayCalc, a sub-select allows only a trailing optional step
            // after the query expression, and subSelectStatement accepts only ORDER BY there.
            this.queryExpressionWayCalc(ends);
            this.Opt15(ends);
        }

        public void subValuesStatementWayCalc(WayPointList ends)
        {
            // One mandatory item after the leading token, then a repeatable tail.
            // subValuesStatement consumes a separator token on every repetition.
            this.Expect(ends, 387);
            this.subValuesStatementItemWayCalc(ends);
            this.Iter5(ends);
        }

        public void subValuesStatementItemWayCalc(WayPointList ends)
        {
            // Two-way choice that subValuesStatementItem reads as a bare expression (0) or a
            // bracketed list (1).
            this.Alt7(ends);
        }

        public void expressionWayCalc(WayPointList ends)
        {
            // Plain expressions enter the chain at the additive level. The AND/OR levels start at
            // expressionLogicalWayCalc, which the parser uses for WHERE, HAVING and ON conditions.
            this.expressionAddWayCalc(ends);
        }

        public void withClauseItemWayCalc(WayPointList ends)
        {
            // Name, an optional column list, two fixed tokens, the sub-select, then a closing
            // token. withClauseItem consumes these in the same order: identifier, optional
            // bracketed list, Get, Get, sub-select, Get.
            this.identifierWayCalc(ends);
            this.Opt16(ends);
            this.Expect(ends, 45);
            this.Expect(ends, 517);
            this.subSelectStatementWayCalc(ends);
            this.Expect(ends, 518);
        }

        public void aliasExpressionListWayCalc(WayPointList ends)
        {
            // One alias, then a repeatable tail. aliasExpressionList consumes a separator before
            // each later alias.
            this.aliasExpressionWayCalc(ends);
            this.Iter7(ends);
        }

        public void aliasExpressionWayCalc(WayPointList ends)
        {
            this.identifierWayCalc(ends);
        }

        public void identifierWayCalc(WayPointList ends)
        {
            // Three-way choice that identifier reads as a plain token (0), a delimited token (1)
            // or a keyword used as a name (2).
            this.Alt8(ends);
        }

        public void orderByItemWayCalc(WayPointList ends)
        {
            // Expression, then two independent optional steps. orderByItem reads these as the sort
            // direction and the null ordering.
            this.expressionWayCalc(ends);
            this.Opt17(ends);
            this.Opt18(ends);
        }

        public void subQueryExpressionWayCalc(WayPointList ends)
        {
            // Two-way choice that subQueryExpression reads as a plain query specification (0) or a
            // bracketed nested query expression (1).
            this.Alt11(ends);
        }

        public void querySpecificationWayCalc(WayPointList ends)
        {
            // SELECT and FROM are mandatory. The four optional steps follow the order that
            // querySpecification tests: WHERE, GROUP BY, HAVING, FETCH FIRST.
            this.selectClauseWayCalc(ends);
            this.fromClauseWayCalc(ends);
            this.Opt19(ends);
            this.Opt20(ends);
            this.Opt21(ends);
            this.Opt22(ends);
        }

        public void selectClauseWayCalc(WayPointList ends)
        {
            // Alt12 is the three-way set-qualifier choice that selectClause reads: none (0), ALL
            // (1) or DISTINCT (2).
            this.Expect(ends, 339);
            this.Alt12(ends);
            this.selectListWayCalc(ends);
        }

        public void fromClauseWayCalc(WayPointList ends)
        {
            // The table source after the FROM token is optional, so fromClause can return a clause
            // that holds no sources.
            this.Expect(ends, 166);
            this.Opt23(ends);
        }

        public void expressionLogicalWayCalc(WayPointList ends)
        {
            // Logical expressions are AND-level terms joined by a repeatable tail.
            // expressionLogical turns that tail into an OR node.
            this.expressionAndWayCalc(ends);
            this.Iter8(ends);
        }

        public void groupByListWayCalc(WayPointList ends)
        {
            // Same pattern as orderByClauseWayCalc: two fixed tokens, one mandatory expression,
            // then repetitions.
            this.Expect(ends, 177);
            this.Expect(ends, 60);
            this.expressionWayCalc(ends);
            this.Iter9(ends);
        }

        public void fetchFirstClauseWayCalc(WayPointList ends)
        {
            // Two fixed tokens, a two-way choice for the count, a two-way choice for the row word,
            // then a closing token. fetchFirstClause follows this exactly.
            this.Expect(ends, 159);
            this.Expect(ends, 521);
            this.Alt13(ends);
            this.Alt14(ends);
            this.Expect(ends, 466);
        }

        public void selectListWayCalc(WayPointList ends)
        {
            // The whole list is optional, so selectList can leave its SQLSelectItems empty.
            this.Opt24(ends);
        }

        public void selectItemWayCalc(WayPointList ends)
        {
            this.Alt15(ends);
        }

        public void dbObjectWayCalc(WayPointList ends)
        {
            // Same qualifier-then-name shape as dbColumnWayCalc. dbObject allows one level less of
            // qualifier nesting.
            this.Opt27(ends);
            this.identifierWayCalc(ends);
        }

        public void tableSourceWayCalc(WayPointList ends)
        {
            // One sub-table source, then a repeatable join tail. tableSource appends every joined
            // source to the same group.
            this.subTableSourceWayCalc(ends);
            this.Iter11(ends);
        }

        public void subTableSourceWayCalc(WayPointList ends)
        {
            // Alt16 is the six-way table-source choice that subTableSource switches on with cases
            // 0 to 5.
            this.Alt16(ends);
        }

        public void joinedTableWayCalc(WayPointList ends)
        {
            // Alt19 is the three-way join choice that joinedTable reads as comma (0), two-token
            // cross join (1) or keyword join with ON (2).
            this.Alt19(ends);
        }

        public void continueHandlerWayCalc(WayPointList ends)
        {
            // Three fixed tokens, one mandatory condition value, then repetitions. continueHandler
            // consumes the three tokens with separate Get calls.
            this.Expect(ends, 317);
            this.Expect(ends, 101);
            this.Expect(ends, 380);
            this.specificConditionValueWayCalc(ends);
            this.Iter13(ends);
        }

        public void aliasObjectWayCalc(WayPointList ends)
        {
            // An optional leading step before the alias name. aliasObject reads it as whether an
            // AS keyword is present.
            this.Opt40(ends);
            this.identifierWayCalc(ends);
        }

        public void functionParametersListWayCalc(WayPointList ends)
        {
            // Parameters are entirely optional, which is why functionParametersList can return
            // null.
            this.Opt41(ends);
        }

        public void tableSampleClauseWayCalc(WayPointList ends)
        {
            // Fixed token, an alternative, a bracketed expression between the 517/518 pair, then
            // an optional tail.
            this.Expect(ends, 489);
            this.Alt23(ends);
            this.Expect(ends, 517);
            this.expressionWayCalc(ends);
            this.Expect(ends, 518);
            this.Opt42(ends);
        }

        public void specificConditionValueWayCalc(WayPointList ends)
        {
            // Two fixed tokens, an optional step, a string literal, then another optional step.
            // specificConditionValue builds the node for each condition that continueHandler
            // lists.
            this.Expect(ends, 526);
            this.Expect(ends, 482);
            this.Opt43(ends);
            this.stringLiteralWayCalc(ends);
            this.Opt44(ends);
        }

        public void stringLiteralWayCalc(WayPointList ends)
        {
            // A string literal is exactly one token with expected value 7.
            this.Expect(ends, 7);
        }

        public void expressionsListWayCalc(WayPointList ends)
        {
            this.expressionWayCalc(ends);
            // Comma-style list: one mandatory expression followed by a repeatable tail.
            this.Iter16(ends);
        }

        public void expressionAndWayCalc(WayPointList ends)
        {
            this.expressionNotWayCalc(ends);
            // AND level: NOT-level terms joined by a repeatable tail, one layer below the OR level
            // of expressionLogicalWayCalc.
            this.Iter17(ends);
        }

        public void expressionNotWayCalc(WayPointList ends)
        {
            this.Alt24(ends);
        }

        public void expressionLogicalTermWayCalc(WayPointList ends)
        {
            this.Alt25(ends);
        }

        public void comparisonOperatorWayCalc(WayPointList ends)
        {
            this.Alt31(ends);
        }

        public void expressionCompWithSetWayCalc(WayPointList ends)
        {
            // An alternative, then a sub-select bracketed by the same 517/518 pair that wraps
            // sub-selects in withClauseItemWayCalc.
            this.Alt32(ends);
            this.Expect(ends, 517);
            this.subSelectStatementWayCalc(ends);
            this.Expect(ends, 518);
        }

        public void expressionAddWayCalc(WayPointList ends)
        {
            // Additive level: factor terms joined by a repeatable tail. Factor, unary and term
            // levels follow, each one binding tighter than the one before.
            this.expressionFactorWayCalc(ends);
            this.Iter18(ends);
        }

        public void expressionFactorWayCalc(WayPointList ends)
        {
            this.expressionUnaryWayCalc(ends);
            this.Iter19(ends);
        }

        public void expressionUnaryWayCalc(WayPointList ends)
        {
            this.Alt36(ends);
        }

        public void expressionDurationWayCalc(WayPointList ends)
        {
            // A term with an optional trailing step attached.
            this.expressionTermWayCalc(ends);
            this.Opt50(ends);
        }

        public void expressionTermWayCalc(WayPointList ends)
        {
            this.Alt39(ends);
        }

        public void constantWayCalc(WayPointList ends)
        {
            this.Alt41(ends);
        }

        public void SQLFunctionWayCalc(WayPointList ends)
        {
            // Function name alternative, then the argument alternative between the 517/518 pair.
            this.Alt43(ends);
            this.Expect(ends, 517);
            this.Alt44(ends);
            this.Expect(ends, 518);
        }

        public void analyticExpressionWayCalc(WayPointList ends)
        {
            // An analytic expression is a full SQLFunction followed by token 273 and a bracketed
            // body with two optional parts.
            this.SQLFunctionWayCalc(ends);
            this.Expect(ends, 273);
            this.Expect(ends, 517);
            this.Opt53(ends);
            this.Opt54(ends);
            this.Expect(ends, 518);
        }

        public void caseFunctionWayCalc(WayPointList ends)
        {
            // Opening token 67, an alternative, an optional step, then closing token 142.
            this.Expect(ends, 67);
            this.Alt46(ends);
            this.Opt55(ends);
            this.Expect(ends, 142);
        }

        public void castFunctionWayCalc(WayPointList ends)
        {
            // Expression and target type separated by token 45, all inside the 517/518 pair.
            this.Expect(ends, 68);
            this.Expect(ends, 517);
            this.expressionWayCalc(ends);
            this.Expect(ends, 45);
            this.SQLTypeWayCalc(ends);
            this.Expect(ends, 518);
        }

        public void substringFunctionWayCalc(WayPointList ends)
        {
            // Two expressions separated by token 166, plus an optional third part, inside the
            // 517/518 pair.
            this.Expect(ends, 362);
            this.Expect(ends, 517);
            this.expressionWayCalc(ends);
            this.Expect(ends, 166);
            this.expressionWayCalc(ends);
            this.Opt56(ends);
            this.Expect(ends, 518);
        }

        public void SQLTypeUserWayCalc(WayPointList ends)
        {
            this.qualifiedNameWayCalc(ends);
        }

        public void qualifiedNameWayCalc(WayPointList ends)
        {
            // The repeatable prefix comes before the final identifier, so a qualified name always
            // ends with one identifier.
            this.Iter23(ends);
            this.identifierWayCalc(ends);
        }

        public void SQLTypeWayCalc(WayPointList ends)
        {
            this.Alt47(ends);
        }

        public void startFieldWayCalc(WayPointList ends)
        {
            // Start field: a non-second datetime field with an optional trailing step.
            this.nonSecondDatetimeFieldWayCalc(ends);
            this.Opt66(ends);
        }

        public void endFieldWayCalc(WayPointList ends)
        {
            this.Alt54(ends);
        }

        public void singleDatetimeFieldWayCalc(WayPointList ends)
        {
            this.Alt55(ends);
        }

        public void nonSecondDatetimeFieldWayCalc(WayPointList ends)
        {
            this.Alt56(ends);
        }

        public void builtInFunctionNameWayCalc(WayPointList ends)
        {
            this.Alt57(ends);
        }

        public void keywordAsIdentifierWayCalc(WayPointList ends)
        {
            this.Alt58(ends);
        }

        /*--------------------------------------------------------------------------
        -- SQL Query OneParse Logic Extensions
        --------------------------------------------------------------------------*/
        public void DB2()
        {
            // Parses one full statement. The result lives only in this local.
            SQLSelectStatement stmt;
            this.selectStatement(out stmt);
            // A final decision says whether one trailing token follows the statement and must be
            // consumed.
            if (this.GetWayNode().Data == 1)
            {
                this.Get();

                /// <EOF>
            }
        }

        public void selectStatement(out SQLSelectStatement stmt)
        {
            // New statement for this context. The explicit cast throws InvalidCastException if the
            // extender created for it is not a DB2SQLSelectStatementExtender.
            stmt = new SQLSelectStatement(this.SQLContext);
            DB2SQLSelectStatementExtender stmtExdr = (DB2SQLSelectStatementExtender)stmt.Extender;

            // Each optional clause is guarded by its own decision. The tests must stay in this
            // order, because each GetWayNode call here pairs with one step of
            // selectStatementWayCalc.
            if (this.GetWayNode().Data == 1)
            {
                this.withClause(out stmt.WithClause);
            }

            // The statement object itself receives the query expressions as the list passed to
            // queryExpression.
            this.queryExpression(stmt);

            if (this.GetWayNode().Data == 1)
            {
                this.orderByClause(out stmt.OrderBy);
            }

            if (this.GetWayNode().Data == 1)
            {
                // The if and the switch each call GetWayNode, so two decisions are read: first
                // whether a FOR clause exists, then which form it takes. Both forms write to the
                // same ForClause field.
                switch (this.GetWayNode().Data)
                {
                    case 0:
                        this.forUpdateClause(out stmtExdr.ForClause);
                        break;
                    case 1:
                        this.forReadOnlyClause(out stmtExdr.ForClause);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }

            if (this.GetWayNode().Data == 1)
            {
                // The DB2-only clauses are stored on the extender, not on the shared statement
                // node.
                this.optimizeForClause(out stmtExdr.OptimizeForClause);
            }

            if (this.GetWayNode().Data == 1)
            {
                this.isolationClause(out stmtExdr.IsolationClause);
            }

            if (this.GetWayNode().Data == 1)
            {
                this.Get();

                /// <EOF>
            }
        }

        public void withClause(out SQLWithClause wc)
        {
            wc = new SQLWithClause(this.SQLContext);

            // The first item is mandatory. Later items are each preceded by a consumed separator
            // and appended in source order.
            this.Get();     /// WITH
            SQLWithClauseItem wci;
            this.withClauseItem(out wci);
            wc.Add(wci);

            while (this.GetWayNode().Data == 1)
            {
                this.Get();     /// Comma Character

                this.withClauseItem(out wci);

                wc.Add(wci);
            }
        }

        public void queryExpression(SQLSubQueryExpressions QueryExpressions)
        {
            SQLSubQueryExpression se;
            // The first operand carries no set operator. Only operands added inside the loop get
            // UnionOperator and All.
            this.subQueryExpression(out se);
            if (se != null)
            {
                QueryExpressions.Add(se);
            }
            while (this.GetWayNode().Data == 1)
            {
                // All three operator cases only consume the token. Which operator it was is
                // recovered from t.val just afterwards.
                switch (this.GetWayNode().Data)
                {
                    case 0:
                        this.Get();
                        break;

                    case 1:
                        this.Get();
                        break;

                    case 2:
                        this.Get();
                        break;

                    default:
                        throw new Exception("Inadmissible value.");
                }

                bool all = false;
                // Read before the optional ALL is consumed, so t.val still holds the operator
                // token's text and not ALL.
                string UnionOperator = this.t.val;
                if (this.GetWayNode().Data == 1)
                {
                    this.Get(); // All

                    all = true;
                }

                this.subQueryExpression(out se);
                if (se != null)
                {
                    QueryExpressions.Add(se);

                    // The operator is stored on its right operand. For A op1 B op2 C, A has none,
                    // B carries op1 and C carries op2, each with its own All flag.
                    se.UnionOperator = UnionOperator;
                    se.All = all;
                }
            }
        }

        public void orderByClause(out SQLOrderByClause ob)
        {
            ob = new SQLOrderByClause(this.SQLContext);

            // Consumes the two tokens that open the clause, matching the two Expect calls in
            // orderByClauseWayCalc.
            this.Get();
            this.Get();
            SQLOrderByItem obi;
            this.orderByItem(out obi);
            ob.Add(obi);

            while (this.GetWayNode().Data == 1)
            {
                this.Get();
                this.orderByItem(out obi);
                ob.Add(obi);
            }
        }

        public void forUpdateClause(out AstNode u)
        {
            // u is typed AstNode so it can share the ForClause slot with forReadOnlyClause. That
            // is why Add needs the casts below.
            u = new DB2SQLForUpdateClause(this.SQLContext);

            this.Get();
            this.Get();

            // The OF column list is optional. Without it the node has no columns.
            if (this.GetWayNode().Data == 1)
            {
                this.Get(); //OF

                SQLObjectColumn dbColumn;
                this.dbColumn(out dbColumn);
                ((DB2SQLForUpdateClause)u).Add(dbColumn);

                while (this.GetWayNode().Data == 1)
                {
                    this.Get();

                    this.dbColumn(out dbColumn);

                    ((DB2SQLForUpdateClause)u).Add(dbColumn);
                }
            }
        }

        public void forReadOnlyClause(out AstNode r)
        {
            // Consumes the leading token. The decision that follows picks which node type r
            // becomes, and the default case throws, so r is assigned on every path that returns.
            this.Get();

            switch (this.GetWayNode().Data)
            {
                case 0:
                    this.Get();
                    r = new DB2SQLForReadOnlyClause(this.SQLContext);
                    break;

                case 1:
                    this.Get();
                    r = new DB2SQLForFetchOnlyClause(this.SQLContext);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            // Closing token of the clause. It is consumed the same way for both node types.
            this.Get();
        }

        public void optimizeForClause(out DB2SQLOptimizeForClause o)
        {
            // Consumes the three leading tokens. The third is the count, which is why t.val is
            // read right after them.
            this.Get();
            this.Get();
            this.Get();

            o = new DB2SQLOptimizeForClause(this.SQLContext);
            // Count keeps the token text. For example, if the third token is 10, Count holds the
            // text 10.
            o.Count = new AstTokenNumber(this.SQLContext, this.t.val);

            // Both alternatives only consume the closing word, so they produce identical nodes.
            switch (this.GetWayNode().Data)
            {
                case 0:
                    this.Get();
                    break;

                case 1:
                    this.Get();
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void isolationClause(out DB2SQLIsolationClause ic)
        {
            // The isolation level is stored as fixed keyword text, RR, RS, CS or UR, chosen by the
            // decision and not copied from t.val.
            ic = new DB2SQLIsolationClause(this.SQLContext);

            this.Get();

            switch (this.GetWayNode().Data)
            {
                case 0:
                    this.Get();
                    ic.IsolationType = new AstTokenKeyword(this.SQLContext, "RR");
                    break;

                case 1:
                    this.Get();
                    ic.IsolationType = new AstTokenKeyword(this.SQLContext, "RS");
                    break;

                case 2:
                    this.Get();
                    ic.IsolationType = new AstTokenKeyword(this.SQLContext, "CS");
                    break;

                case 3:
                    this.Get();
                    ic.IsolationType = new AstTokenKeyword(this.SQLContext, "UR");
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            // Cleared first so that a clause without the lock part leaves LockType null.
            ic.LockType = null;
            if (this.GetWayNode().Data == 1)
            {
                // Three tokens that open the lock part are consumed before the lock type is
                // chosen, and one more closes it after.
                this.Get();
                this.Get();
                this.Get();

                switch (this.GetWayNode().Data)
                {
                    case 0:
                        this.Get();
                        ic.LockType = new AstTokenKeyword(this.SQLContext, "Share");
                        break;

                    case 1:
                        this.Get();
                        ic.LockType = new AstTokenKeyword(this.SQLContext, "Update");
                        break;

                    case 2:
                        this.Get();
                        ic.LockType = new AstTokenKeyword(this.SQLContext, "Exclusive");
                        break;

                    default:
                        throw new Exception("Inadmissible value.");
                }

                this.Get();
            }
        }

        public void dbColumn(out SQLObjectColumn c)
        {
            // Qualifier depth comes from nested decisions: each leading 1 adds one qualifier. So
            // decisions 1,1,0 yield three identifiers, and four 1s yield the maximum of five. Each
            // identifier is followed by its consumed dot.
            c = new SQLObjectColumn(this.SQLContext);
            AstTokenIdentifier ai;

            if (this.GetWayNode().Data == 1)
            {
                if (this.GetWayNode().Data == 1)
                {
                    if (this.GetWayNode().Data == 1)
                    {
                        if (this.GetWayNode().Data == 1)
                        {
                            this.identifier(out ai);
                            // Identifiers are read left to right but inserted at index 0, so the
                            // list ends up reversed. For a.b.c it goes [a], then [b,a], then
                            // [c,b,a], with the column name first.
                            c.Insert(0, ai);
                            this.Get();

                            /// Dot Character
                        }

                        this.identifier(out ai);
                        c.Insert(0, ai);
                        this.Get();

                        /// Dot Character
                    }

                    this.identifier(out ai);
                    c.Insert(0, ai);
                    this.Get();

                    /// Dot Character
                }

                this.identifier(out ai);
                c.Insert(0, ai);
                this.Get();

                /// Dot Character
            }

            this.identifier(out ai);
            c.Insert(0, ai);
        }

        public void subSelectStatement(out SQLSubSelectStatement stmt)
        {
            stmt = new SQLSubSelectStatement(this.SQLContext);

            // Same query-expression loop as a full statement, but only ORDER BY may follow.
            this.queryExpression(stmt);

            if (this.GetWayNode().Data == 1)
            {
                this.orderByClause(out stmt.OrderBy);
            }
        }

        public void subValuesStatement(out AstNodeWithList il)
        {
            il = new AstNodeWithList(this.SQLContext);

            // Consumes the leading token. The rest of the node is assembled from the parsed items
            // plus separators.
            this.Get();
            il.AK("Values");
            il.ASp();

            AstNodeWithList il1;
            this.subValuesStatementItem(out il1);
            il.Add(il1);

            // The separator is consumed and recorded only before items after the first, so nothing
            // precedes the first item.
            while (this.GetWayNode().Data == 1)
            {
                this.Get();
                this.subValuesStatementItem(out il1);
                il.ASy(",");
                il.ASp();
                il.Add(il1);
            }
        }

        public void subValuesStatementItem(out AstNodeWithList il)
        {
            il = new AstNodeWithList(this.SQLContext);
            SQLExpressionItem ei;

            // Case 0 is a single bare expression. Case 1 is a bracketed list that gets "(" and ")"
            // recorded around its comma-separated expressions.
            switch (this.GetWayNode().Data)
            {
                case 0:
                    this.expression(out ei);
                    il.Add(ei);
                    break;

                case 1:
                    this.Get();
                    this.expression(out ei);

                    il.ASy("(");
                    il.Add(ei);

                    while (this.GetWayNode().Data == 1)
                    {
                        this.Get();
                        this.expression(out ei);
                        il.ASy(",");
                        il.ASp();
                        il.Add(ei);
                    }

                    /// Close Brace
                    this.Get();

                    il.ASy(")");

                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void expression(out SQLExpressionItem ei)
        {
            this.expressionAdd(out ei);
        }

        public void withClauseItem(out SQLWithClauseItem wi)
        {
            wi = new SQLWithClauseItem(this.SQLContext);

            // An optional bracketed column list follows the name. The two Get calls around
            // aliasExpressionList consume its brackets.
            this.identifier(out wi.Name);
            if (this.GetWayNode().Data == 1)
            {
                this.Get();
                this.aliasExpressionList(out wi.ColumnNamesList);
                this.Get();
            }

            // Two tokens before the sub-select and one after it, matching the two Expect calls
            // before and the one after in withClauseItemWayCalc.
            this.Get();
            this.Get();
            this.subSelectStatement(out wi.SubQuery);
            this.Get();
        }

        public void aliasExpressionList(out AstAliasExpressionsList ael)
        {
            ael = new AstAliasExpressionsList(this.SQLContext);

            // A fresh SQLAliasExpression is made for every entry, so the list never holds the same
            // object twice.
            SQLAliasExpression aei = new SQLAliasExpression(this.SQLContext);
            this.aliasExpression(aei);

            ael.Add(aei);

            while (this.GetWayNode().Data == 1)
            {
                this.Get();
                aei = new SQLAliasExpression(this.SQLContext);
                this.aliasExpression(aei);

                ael.Add(aei);
            }
        }

        public void aliasExpression(SQLAliasExpression a)
        {
            AstTokenIdentifier ati;
            this.identifier(out ati);
            a.Alias = ati;
        }

        public void identifier(out AstTokenIdentifier id)
        {
            // Case 0 uses the token text as-is. Case 1 drops the first and last characters and
            // sets the flag to true; a token of length 6 keeps its middle 4 characters, and a
            // token shorter than 2 makes Substring throw ArgumentOutOfRangeException. Case 2 reads
            // t.val after keywordAsIdentifier has consumed the keyword.
            switch (this.GetWayNode().Data)
            {
                case 0:
                    this.Get();
                    id = new AstTokenIdentifier(this.SQLContext, this.t.val, false);
                    break;

                case 1:
                    this.Get();
                    id = new AstTokenIdentifier(this.SQLContext, this.t.val.Substring(1, this.t.val.Length - 2), true);
                    break;

                case 2:
                    this.keywordAsIdentifier();
                    id = new AstTokenIdentifier(this.SQLContext, this.t.val, false);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void orderByItem(out SQLOrderByItem obi)
        {
            obi = new SQLOrderByItem(this.SQLContext);

            this.expression(out obi.Expression);

            // Only the second direction choice sets Sort to Desc. The first only consumes its
            // token and leaves Sort at whatever value the constructor gave it.
            if (this.GetWayNode().Data == 1)
            {
                switch (this.GetWayNode().Data)
                {
                    case 0:
                        this.Get();
                        break;

                    case 1:
                        this.Get();
                        obi.Sort = SQLOrderByOrders.Desc;
                        break;

                    default:
                        throw new Exception("Inadmissible value.");
                }
            }

            // Null ordering: one token is consumed first, then the decision picks NullsFirst or
            // NullsLast.
            if (this.GetWayNode().Data == 1)
            {
                this.Get();
                switch (this.GetWayNode().Data)
                {
                    case 0:
                        this.Get();
                        obi.NullOrdering = SQLOrderByNullOrdering.NullsFirst;
                        break;

                    case 1:
                        this.Get();
                        obi.NullOrdering = SQLOrderByNullOrdering.NullsLast;
                        break;

                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        public void subQueryExpression(out SQLSubQueryExpression subExpr)
        {
            // Starts as null, but both valid cases assign a node and the default throws.
            subExpr = null;
            switch (this.GetWayNode().Data)
            {
                case 0:
                    /// Query Specification
                    this.querySpecification(out subExpr);
                    break;

                case 1:
                    this.Get();

                    /// Open Brace
                    subExpr = new SQLSubQueryExpressions(this.SQLContext);
                    // A bracketed query is parsed into its own SQLSubQueryExpressions, so nesting
                    // by brackets is kept as nesting in the tree.
                    this.queryExpression((SQLSubQueryExpressions)subExpr);

                    /// Close Brace
                    this.Get();
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void querySpecification(out SQLSubQueryExpression subExpr)
        {
            // The new node is cast back to SQLSubQuerySelectExpression for each field below. The
            // extender cast throws InvalidCastException if the extender is not the DB2 type.
            subExpr = new SQLSubQuerySelectExpression(this.SQLContext);
            DB2SubQuerySelectExpressionExtender subExprExdr = (DB2SubQuerySelectExpressionExtender)subExpr.Extender;

            this.selectClause((SQLSubQuerySelectExpression)subExpr);

            this.fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);

            // The four optional clauses are tested in the order used by querySpecificationWayCalc.
            // WHERE and HAVING each consume their keyword and then parse a full logical
            // expression.
            if (this.GetWayNode().Data == 1)
            {
                /// WHERE
                this.Get();
                this.expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
            }

            if (this.GetWayNode().Data == 1)
            {
                this.groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
            }

            if (this.GetWayNode().Data == 1)
            {
                /// HAVING
                this.Get();
                this.expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
            }

            if (this.GetWayNode().Data == 1)
            {
                this.fetchFirstClause(out subExprExdr.FetchFirst);
            }
        }

        public void selectClause(SQLSubQuerySelectExpression subExpr)
        {
            /// SELECT
            this.Get();

            // Case 0 consumes nothing and leaves SelectMode null. ALL and DISTINCT each consume
            // one token and set their mode node.
            switch (this.GetWayNode().Data)
            {
                    /// No Set Qualifier.
                case 0:
                    subExpr.SelectMode = null;
                    break;

                    /// ALL
                case 1:
                    this.Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeAll(this.SQLContext);
                    break;

                case 2:
                    /// DISTINCT
                    this.Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(this.SQLContext);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            this.selectList(out subExpr.SelectItems);
        }

        public void fromClause(out SQLFromClause fc)
        {
            fc = new SQLFromClause(this.SQLContext);

            /// FROM
            this.Get();

            // Sources are added straight into fc, which serves as the top-level group for
            // tableSource.
            if (this.GetWayNode().Data == 1)
            {
                this.tableSource(fc);
            }
        }

        public void expressionLogical(out SQLExpressionItem ei)
        {
            // The OR node is created only when a second operand appears, and its first child is
            // the operand already parsed. A lone operand is returned unwrapped, and a OR b OR c
            // gives one flat node with three children.
            SQLExpressionOr eo = null;
            SQLExpressionItem tei;
            this.expressionAnd(out tei);

            while (this.GetWayNode().Data == 1)
            {
                this.Get();

                if (eo == null)
                {
                    eo = new SQLExpressionOr(this.SQLContext);
                    eo.Add(tei);
                }

                this.expressionAnd(out tei);
                eo.Add(tei);
            }

            if (eo != null)
            {
                ei = eo;
            }
            else
            {
                ei = tei;
            }
        }

        public void groupByList(out SQLGroupByList gbc)
        {
            gbc = new SQLGroupByList(this.SQLContext);

            // Same layout as orderByClause: two opening tokens, a mandatory first expression, then
            // separator-prefixed expressions in source order.
            this.Get();
            this.Get();
            SQLExpressionItem ei;
            this.expression(out ei);

            gbc.Add(ei);

            while (this.GetWayNode().Data == 1)
            {
                this.Get();

                this.expression(out ei);

                gbc.Add(ei);
            }
        }

        public void fetchFirstClause(out SQLFetchFirst fetchFirst)
        {
            fetchFirst = new SQLFetchFirst(this.SQLContext);

            /// FETCH
            this.Get();
            /// FIRST
            this.Get();
            // Case 0 consumes nothing and leaves Count null. Case 1 consumes the number and keeps
            // its text.
            switch (this.GetWayNode().Data)
            {
                /// No Row Count
                case 0:
                    fetchFirst.Count = null;
                    break;

                /// Row Count
                case 1:
                    this.Get();
                    fetchFirst.Count = new AstTokenNumber(this.SQLContext, this.t.val);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            // Both row words are consumed without being recorded, so ROW and ROWS give the same
            // node.
            switch (this.GetWayNode().Data)
            {
                /// ROW
                case 0:
                    this.Get();
                    break;

                /// ROWS
                case 1:
                    this.Get();
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            /// ONLY
            this.Get();
        }

        public void selectList(out SQLSelectItems selectList)
        {
            selectList = new SQLSelectItems(this.SQLContext);

            // The list object always exists, even when the decision says no items follow.
            if (this.GetWayNode().Data == 1)
            {
                SQLSelectItem selectItem;

                this.selectItem(out selectItem);

                selectList.Add(selectItem);

                while (this.GetWayNode().Data == 1)
                {
                    this.Get();

                    this.selectItem(out selectItem);

                    selectList.Add(selectItem);
                }
            }
        }

        public void selectItem(out SQLSelectItem si)
        {
            si = null;
            SQLAliasExpression ae;

            // Four select-item forms: 0 takes a single token as all columns, 1 is an alias-first
            // form with an equal sign, 2 is a qualified object followed by a consumed token, and 3
            // is an expression with an optional alias.
            switch (this.GetWayNode().Data)
            {
                case 0:
                    this.Get();
                    si = new SQLSelectItemAllColumns(this.SQLContext);
                    break;

                case 1:
                    // In this form the alias comes before the expression. The equal sign between
                    // them is consumed and not stored.
                    ae = new SQLAliasEqualsExpression(this.SQLContext);
                    this.aliasExpression(ae);
                    /// Equal Character
                    this.Get();

                    si = new SQLSelectItemExpression(this.SQLContext);
                    this.expression(out ((SQLSelectItemExpression)si).Expression);
                    ((SQLSelectItemExpression)si).Alias = ae;

                    break;

                case 2:
                    si = new SQLSelectItemAllTableColumns(this.SQLContext);
                    this.dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                    /// Period Character
                    this.Get();
                    break;

                case 3:
                    si = new SQLSelectItemExpression(this.SQLContext);
                    this.expression(out ((SQLSelectItemExpression)si).Expression);
                    // The first decision says whether an alias exists, and the second whether an
                    // AS keyword comes before it. An alias without AS leaves AsKeyword at its
                    // default.
                    if (this.GetWayNode().Data == 1)
                    {
                        ae = new SQLAliasExpressionAlias(this.SQLContext);
                        if (this.GetWayNode().Data == 1)
                        {
                            this.Get();
                            ((SQLAliasExpressionAlias)ae).AsKeyword = true;
                        }

                        this.aliasExpression(ae);
                        ((SQLSelectItemExpression)si).Alias = ae;
                    }
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void dbObject(out SQLDatabaseObject o)
        {
            o = new SQLDatabaseObject(this.SQLContext);
            AstTokenIdentifier ai;

            // Same scheme as dbColumn, but with three nested decisions, so at most four
            // identifiers. They too are stored with the last-read name at index 0.
            if (this.GetWayNode().Data == 1)
            {
                if (this.GetWayNode().Data == 1)
                {
                    if (this.GetWayNode().Data == 1)
                    {
                        this.identifier(out ai);
                        o.Insert(0, ai);
                        this.Get();
                        /// Dot Character
                    }

                    this.identifier(out ai);
                    o.Insert(0, ai);
                    this.Get();

                    /// Dot Character
                }

                this.identifier(out ai);
                o.Insert(0, ai);
                this.Get();

                /// Dot Character
            }

            this.identifier(out ai);
            o.Insert(0, ai);
        }

        public void tableSource(SQLFromGroup fi)
        {
            SQLFromSource fs;
            // The first source is mandatory. Each joined source, whatever its join kind, is
            // appended to the same group fi.
            this.subTableSource(out fs);

            fi.Add(fs);

            while (this.GetWayNode().Data == 1)
            {
                this.joinedTable(out fs);

                fi.Add(fs);
            }
        }

        public void subTableSource(out SQLFromSource fs)
        {
            DB2SQLFromObjectExtender foe;
            DB2SQLFromQueryExtender fqe;

            // Six table-source forms: bracketed group (0), sub-select (1), VALUES list (2),
            // function (3), plain object (4) and keyword-wrapped object (5). Forms 1 and 2 always
            // read an alias; forms 3 to 5 test a decision first.
            switch (this.GetWayNode().Data)
            {
                case 0:
                    fs = new SQLFromGroup(this.SQLContext);
                    this.Get();

                    /// Open Brace
                    this.tableSource((SQLFromGroup)fs);

                    /// Close Brace
                    this.Get();
                    break;

                case 1:
                    fs = new SQLFromQuery(this.SQLContext);
                    fqe = (DB2SQLFromQueryExtender)fs.Extender;
                    // The first decision says whether a keyword precedes the sub-select, and the
                    // second picks it. Lateral is recorded with the fixed text Lateral or Table.
                    if (this.GetWayNode().Data == 1)
                    {
                        switch (this.GetWayNode().Data)
                        {
                            case 0:
                                this.Get();
                                fqe.Lateral = new AstTokenKeyword(this.SQLContext, "Lateral");
                                break;

                            case 1:
                                this.Get();
                                fqe.Lateral = new AstTokenKeyword(this.SQLContext, "Table");
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        // A continue handler is allowed only after that keyword. One more token
                        // after the handler is consumed.
                        if (this.GetWayNode().Data == 1)
                        {
                            this.continueHandler(out fqe.ContinueHandler);
                            this.Get();
                        }
                    }

                    /// Open Brace
                    this.Get();
                    this.subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
                    /// Close Brace
                    this.Get();

                    this.aliasObject(out fs.Alias);

                    if (this.GetWayNode().Data == 1)
                    {
                        this.Get();
                        this.aliasExpressionList(out ((SQLFromQuery)fs).ColumnNamesList);
                        this.Get();
                    }
                    break;

                case 2:
                    fs = new SQLFromNodeList(this.SQLContext);
                    AstNodeWithList il = new AstNodeWithList(this.SQLContext);
                    ((SQLFromNodeList)fs).Items = il;

                    // Brackets are recorded as symbols around the values list. The real bracket
                    // tokens are consumed separately with Get.
                    il.AddSymbol("(");

                    /// Open Brace
                    this.Get();

                    AstNodeWithList il1;
                    this.subValuesStatement(out il1);

                    /// Close Brace
                    this.Get();

                    il.Add(il1);

                    il.AddSymbol(")");

                    this.aliasObject(out fs.Alias);

                    if (this.GetWayNode().Data == 1)
                    {
                        this.Get();
                        this.aliasExpressionList(out ((SQLFromNodeList)fs).ColumnNamesList);
                        this.Get();
                    }
                    break;

                case 3:
                    fs = new SQLFromFunction(this.SQLContext);
                    // Two tokens before the name, one between the name and the parameters, and two
                    // after the parameters are consumed and not stored. Params stays null when the
                    // list is empty.
                    this.Get();
                    this.Get();
                    this.dbObject(out ((SQLFromFunction)fs).Name);
                    this.Get();
                    this.functionParametersList(out ((SQLFromFunction)fs).Params);
                    this.Get();
                    this.Get();

                    if (this.GetWayNode().Data == 1)
                    {
                        this.aliasObject(out fs.Alias);
                    }
                    break;

                case 4:
                    fs = new SQLFromObject(this.SQLContext);
                    foe = (DB2SQLFromObjectExtender)fs.Extender;
                    // A plain object may carry an optional alias and then an optional table
                    // sample, which is stored on the DB2 extender.
                    this.dbObject(out ((SQLFromObject)fs).FromObj);

                    if (this.GetWayNode().Data == 1)
                    {
                        this.aliasObject(out fs.Alias);
                    }

                    if (this.GetWayNode().Data == 1)
                    {
                        this.tableSampleClause(out foe.TableSample);
                    }
                    break;

                case 5:
                    fs = new SQLFromObject(this.SQLContext);
                    // The leading keyword is consumed from either alternative without being
                    // recorded, so both give the same SQLFromObject. The object name is then
                    // bracketed by two consumed tokens.
                    switch (this.GetWayNode().Data)
                    {
                        case 0:
                            this.Get();
                            break;

                        case 1:
                            this.Get();
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    this.Get();
                    this.dbObject(out ((SQLFromObject)fs).FromObj);
                    this.Get();

                    if (this.GetWayNode().Data == 1)
                    {
                        this.aliasObject(out fs.Alias);
                    }
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void joinedTable(out SQLFromSource js)
        {
            SQLJoinKind jk;
            SQLFromGroup jt;
            SQLFromSource jt1;

            // Case 0 is a comma join with a null JoinKind. Case 1 consumes two tokens and makes a
            // cross join. Neither has ON. Case 2 is a keyword join that always ends with ON and a
            // logical condition.
            switch (this.GetWayNode().Data)
            {
                case 0:
                    /// Comma Character
                    this.Get();
                    this.subTableSource(out js);
                    js.JoinKind = null;
                    break;

                case 1:
                    this.Get();
                    this.Get();
                    this.subTableSource(out js);
                    js.JoinKind = new SQLJoinKindCross(this.SQLContext);
                    break;

                case 2:
                    jk = null;
                    // Case 0 reads an explicit kind keyword; case 1 has none and defaults to an
                    // inner join.
                    switch (this.GetWayNode().Data)
                    {
                        case 0:
                            switch (this.GetWayNode().Data)
                            {
                                case 0:
                                    this.Get();
                                    jk = new SQLJoinKindInner(this.SQLContext);
                                    break;

                                case 1:
                                    switch (this.GetWayNode().Data)
                                    {
                                        case 0:
                                            this.Get();
                                            jk = new SQLJoinKindLeft(this.SQLContext);
                                            break;

                                        case 1:
                                            this.Get();
                                            jk = new SQLJoinKindRight(this.SQLContext);
                                            break;

                                        case 2:
                                            this.Get();
                                            jk = new SQLJoinKindFull(this.SQLContext);
                                            break;

                                        default:
                                            throw new Exception("Inadmissible value.");
                                    }

                                    // OUTER is allowed only after LEFT, RIGHT or FULL. The cast to
                                    // SQLJoinKindOuter throws InvalidCastException if jk is not of
                                    // that type.
                                    if (this.GetWayNode().Data == 1)
                                    {
                                        this.Get(); /// OUTER

                                        ((SQLJoinKindOuter)jk).Outer = true;
                                    }
                                    break;

                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            break;

                        case 1:
                            jk = new SQLJoinKindInner(this.SQLContext);
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    /// JOIN Keyword
                    this.Get();

                    this.subTableSource(out js);

                    // Further joins before ON bind to the right-hand source. For A JOIN B JOIN C
                    // ON c1 ON c2, B and C (with c1) form a group, and that group joins A with c2.
                    if (this.GetWayNode().Data == 1)
                    {
                        jt = new SQLFromGroup(this.SQLContext);
                        jt.Add(js);

                        js = jt;

                        this.joinedTable(out jt1);
                        jt.Add(jt1);

                        while (this.GetWayNode().Data == 1)
                        {
                            this.joinedTable(out jt1);
                            jt.Add(jt1);
                        }
                    }

                    // Set after any grouping, so the kind and the ON condition belong to the group
                    // when one was built.
                    js.JoinKind = jk;

                    /// ON Keyword
                    this.Get();

                    this.expressionLogical(out js.JoinOn);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void continueHandler(out AstNodeWithList nl)
        {
            // The three consumed tokens are not copied. The node records the fixed keywords
            // Return, Data and Until instead, followed by the condition values.
            nl = new AstNodeWithList(this.SQLContext);

            this.Get(); /// CONTINUE
            this.Get(); /// HANDLER
            this.Get(); /// FOR

            nl.AddKeyword("Return", false, Indent.Row);
            nl.AddSpace(Indent.Row);
            nl.AddKeyword("Data", false, Indent.Row);
            nl.AddSpace(Indent.Row);
            nl.AddKeyword("Until", false, Indent.Row);
            nl.AddSpace(Indent.Row);

            AstNodeWithList nl1;
            this.specificConditionValue(out nl1);
            nl.Add(nl1);

            while (this.GetWayNode().Data == 1)
            {
                this.Get(); /// Comma Character
                this.specificConditionValue(out nl1);

                nl.AddSymbol(",", false, Indent.Row);
                nl.AddSpace(Indent.Row);
                nl.Add(nl1);
            }
        }

        public void aliasObject(out SQLAliasObjectAlias a)
        {
            a = new SQLAliasObjectAlias(this.SQLContext);

            // The decision says whether an AS keyword comes before the alias. The alias identifier
            // itself is always required.
            if (this.GetWayNode().Data == 1)
            {
                this.Get();
                a.AsKeyword = true;
            }

            this.identifier(out a.Alias);
        }

        public void functionParametersList(out SQLExpressionList parameters)
        {
            // Left null when there are no parameters, so a call with no arguments gives Params
            // null rather than an empty list. f(a, b) gives a list of two.
            parameters = null;
            if (this.GetWayNode().Data == 1)
            {
                SQLExpressionItem ei;

                this.expression(out ei);
                parameters = new SQLExpressionList(this.SQLContext);
                parameters.Add(ei);

                while (this.GetWayNode().Data == 1)
                {
                    this.Get();
                    this.expression(out ei);
                    parameters.Add(ei);
                }
            }
        }
    }
}
