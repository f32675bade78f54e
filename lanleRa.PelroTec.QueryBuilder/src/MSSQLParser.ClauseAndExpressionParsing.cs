/*
 * Parses clauses and expressions by recursive descent and builds AST nodes that all share
 * SQLContext. Each method asks GetWayNode().Data which alternative to take, calls Get() to consume
 * tokens, and reads t.val for the text of the token just consumed, so t.val must be read before
 * the next Get(). Value expressions descend expression, expressionBitwise, expressionAdd,
 * expressionFactor, expressionUnary, expressionTerm; conditions descend expressionLogical,
 * expressionAnd, expressionNot, expressionLogicalTerm, which calls back into expression for
 * operands. Query parts build subquery nodes that IN, EXISTS, quantified comparisons and scalar
 * subselects reuse. An unexpected branch value throws Exception("Inadmissible value.") and parsing
 * does not recover.
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class MSSQLParser : BaseParser
    {

        /// <summary>
        /// Only moves the token position and validates the shape: the leading token, then either a
        /// single token or a three-way choice followed by three optional token groups. No node is
        /// built, so nothing from this clause reaches the tree.
        /// </summary>
        public void forClause()
        {
            Get();
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    break;
                case 1:
                    Get();
                    switch (GetWayNode().Data)
                    {
                        case 0: Get(); break;
                        case 1: Get(); break;
                        case 2: Get(); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    // Each optional group is tested on its own, so any subset of the three groups
                    // may appear, but only in this order; the groups take two, two and three
                    // tokens.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                    }
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                    }
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                        Get();
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Validates and skips a hint list without building a node: two leading tokens, one or more
        /// hints, then one closing token.
        /// </summary>
        public void optionClause()
        {
            Get();
            Get();
            queryHint();
            // Each pass consumes one separator token before the next hint, so three hints mean
            // three queryHint calls and two separator Get() calls.
            while (GetWayNode().Data == 1)
            {
                Get();
                queryHint();
            }
            Get();
        }

        /// <summary>
        /// The query body goes into stmt through queryExpression; stmt.OrderBy is filled only when
        /// the ORDER BY branch is taken, and is otherwise left as the constructor set it.
        /// </summary>
        public void subSelectStatement(out SQLSubSelectStatement stmt)
        {
            stmt = new SQLSubSelectStatement(SQLContext);
            queryExpression(stmt);
            if (GetWayNode().Data == 1)
            {
                orderByClause(out stmt.OrderBy);
            }
        }

        /// <summary>
        /// The first item is parsed without a check, so the returned list always holds at least one
        /// alias; later items each follow one separator token.
        /// </summary>
        public void aliasExpressionList(out AstAliasExpressionsList ael)
        {
            ael = new AstAliasExpressionsList(SQLContext);
            SQLAliasExpression a = new SQLAliasExpression(SQLContext);
            aliasExpression(a);
            ael.Add(a);
            while (GetWayNode().Data == 1)
            {
                Get();
                // A fresh SQLAliasExpression is needed for every item, because aliasExpression
                // fills the object it is given; reusing a would make every list entry the same
                // object.
                a = new SQLAliasExpression(SQLContext);
                aliasExpression(a);
                ael.Add(a);
            }
        }

        /// <summary>
        /// Alias receives either an AstTokenIdentifier or an AstTokenString, so code reading Alias
        /// has to handle both token types.
        /// </summary>
        public void aliasExpression(SQLAliasExpression a)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    AstTokenIdentifier t1;
                    identifier(out t1);
                    a.Alias = t1;
                    break;
                case 1:
                    AstTokenString t2;
                    stringLiteral(out t2);
                    a.Alias = t2;
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Reads a name, an optional column-name list with one token consumed on each side of it,
        /// two more tokens, the subquery into wi.SubQuery, and one closing token.
        /// </summary>
        public void withClauseItem(out SQLWithClauseItem wi)
        {
            wi = new SQLWithClauseItem(SQLContext);
            identifier(out wi.Name);
            // When this branch is skipped, wi.ColumnNamesList is not assigned here and stays as
            // the constructor left it.
            if (GetWayNode().Data == 1)
            {
                Get();
                aliasExpressionList(out wi.ColumnNamesList);
                Get();
            }
            Get();
            Get();
            subSelectStatement(out wi.SubQuery);
            Get();
        }

        /// <summary>
        /// Builds the identifier in one of three ways; the boolean passed to AstTokenIdentifier is
        /// true only for the form whose outer characters are stripped.
        /// </summary>
        public void identifier(out AstTokenIdentifier id)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    id = new AstTokenIdentifier(SQLContext, t.val, false);
                    break;
                case 1:
                    Get();
                    // Drops the first and last character of the token text: a token text of length
                    // 5 becomes Substring(1, 3), the three inner characters. The token needs at
                    // least two characters, because a shorter one gives Substring a negative
                    // length.
                    id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
                    break;
                case 2:
                    // keywordAsIdentifier consumes the token itself, so t.val afterwards holds the
                    // keyword text that is then used as a plain, unflagged name.
                    keywordAsIdentifier();
                    id = new AstTokenIdentifier(SQLContext, t.val, false);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Parses the sort expression, then optionally a direction token. Only branch 1 sets Sort
        /// to Desc; branch 0 consumes its token and leaves Sort unchanged.
        /// </summary>
        public void orderByItem(out SQLOrderByItem obi)
        {
            obi = new SQLOrderByItem(SQLContext);
            expression(out obi.Expression);
            if (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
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

        /// <summary>
        /// Entry point for value expressions; it delegates straight to the lowest-precedence level
        /// so every caller gets the full operator chain.
        /// </summary>
        public void expression(out SQLExpressionItem ei)
        {
            expressionBitwise(out ei);
        }

        /// <summary>
        /// subExpr is set to null first and is replaced by whichever branch matches; the default
        /// branch throws instead of returning null.
        /// </summary>
        public void subQueryExpression(out SQLSubQueryExpression subExpr)
        {
            subExpr = null;
            switch (GetWayNode().Data)
            {
                case 0:
                    querySpecification(out subExpr);
                    break;
                case 1:
                    Get();
                    // The node is created as SQLSubQueryExpressions and cast back for
                    // queryExpression; the cast cannot fail because the object was created with
                    // that type on the line above.
                    subExpr = new SQLSubQueryExpressions(SQLContext);
                    queryExpression((SQLSubQueryExpressions)subExpr);
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// The select clause is required, then FROM, WHERE, GROUP BY and HAVING are each optional
        /// and can only come in this order. The casts on subExpr always succeed because the object
        /// was created as SQLSubQuerySelectExpression here.
        /// </summary>
        public void querySpecification(out SQLSubQueryExpression subExpr)
        {
            subExpr = new SQLSubQuerySelectExpression(SQLContext);
            selectClause((SQLSubQuerySelectExpression)subExpr);
            if (GetWayNode().Data == 1)
            {
                fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
            }
            if (GetWayNode().Data == 1)
            {
                // WHERE and HAVING consume their leading token here, whereas fromClause and
                // groupByList consume their own leading tokens.
                Get();
                expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
            }
            if (GetWayNode().Data == 1)
            {
                groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
            }
            if (GetWayNode().Data == 1)
            {
                Get();
                expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
            }
        }

        public void selectClause(SQLSubQuerySelectExpression subExpr)
        {
            // Consumes the leading token, sets SelectMode, optionally fills the TOP part on the
            // extender, and finally fills SelectItems.
            Get();
            MSSQLSubQuerySelectExpressionExtender extender;
            SQLExpressionItem n;
            switch (GetWayNode().Data)
            {
                case 0:
                    // Null SelectMode marks the branch where neither the ALL nor the DISTINCT
                    // token was present; nothing is consumed in this branch.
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
            if (GetWayNode().Data == 1)
            {
                Get();
                // Cast throws InvalidCastException if the node carries an extender of another
                // type; it is done only when a TOP part is present.
                extender = (MSSQLSubQuerySelectExpressionExtender)subExpr.Extender;
                // The count expression is parsed before its kind is known. For example, a count of
                // 10 followed by the percent token gives Top = SQLSubQueryTopPercent with Count =
                // 10, while without that token Top becomes SQLSubQueryTopRows with Count = 10.
                expression(out n);
                switch (GetWayNode().Data)
                {
                    case 0:
                        extender.Top = new SQLSubQueryTopRows(SQLContext);
                        ((SQLSubQueryTopRows)extender.Top).Count = n;
                        break;
                    case 1:
                        Get();
                        extender.Top = new SQLSubQueryTopPercent(SQLContext);
                        ((SQLSubQueryTopPercent)extender.Top).Count = n;
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                // WithTies is set only after one of the two branches above has assigned Top, so
                // extender.Top is never null here; the two Get() calls take the tie tokens.
                if (GetWayNode().Data == 1)
                {
                    Get();
                    Get();
                    extender.Top.WithTies = new SQLSubQueryTopWithTies(SQLContext);
                }
            }
            // Runs in every path, after the mode and TOP parts, so the select list is always the
            // last part parsed by this method.
            selectList(out subExpr.SelectItems);
        }

        /// <summary>
        /// The leading token is always consumed; table sources are added to fc by tableSource only
        /// when the branch asks for them, so fc may come back with no sources.
        /// </summary>
        public void fromClause(out SQLFromClause fc)
        {
            fc = new SQLFromClause(SQLContext);
            Get();
            if (GetWayNode().Data == 1)
            {
                tableSource(fc);
            }
        }

        /// <summary>
        /// Builds one flat OR node instead of a nested chain. For a OR b OR c, a is parsed, the
        /// first separator creates the Or node and adds a, then b and c are appended, giving Or(a,
        /// b, c). With no OR, ei comes back unwrapped.
        /// </summary>
        public void expressionLogical(out SQLExpressionItem ei)
        {
            SQLExpressionOr or = null;
            expressionAnd(out ei);
            while (GetWayNode().Data == 1)
            {
                Get();
                // The Or node is created lazily, so a single operand is never wrapped; the first
                // operand is added only when a second one is known to follow.
                if (or == null)
                {
                    or = new SQLExpressionOr(SQLContext);
                    or.Add(ei);
                }
                expressionAnd(out ei);
                or.Add(ei);
            }
            if (or != null)
            {
                ei = or;
            }
        }

        /// <summary>
        /// Reads two leading tokens, an optional ALL flag, one or more grouping expressions
        /// separated by single tokens, and an optional CUBE or ROLLUP choice. The flags go to the
        /// extender and the expressions go to gbc.
        /// </summary>
        public void groupByList(out SQLGroupByList gbc)
        {
            gbc = new SQLGroupByList(SQLContext);
            SQLExpressionItem ei;
            // The extender cast happens before any token is consumed, so a wrong extender type
            // fails before the token position moves.
            MSSQLGroupByListExtender extender = (MSSQLGroupByListExtender)gbc.Extender;
            Get();
            Get();
            if (GetWayNode().Data == 1)
            {
                Get();
                extender.All = true;
            }
            expression(out ei);
            gbc.Add(ei);
            while (GetWayNode().Data == 1)
            {
                Get();
                expression(out ei);
                gbc.Add(ei);
            }
            if (GetWayNode().Data == 1)
            {
                Get();
                // GroupWith is assigned only when this optional part is present; otherwise it
                // keeps the extender's value.
                switch (GetWayNode().Data)
                {
                    case 0:
                        Get();
                        extender.GroupWith = MSSQLGroupByWith.Cube;
                        break;
                    case 1:
                        Get();
                        extender.GroupWith = MSSQLGroupByWith.Rollup;
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        /// <summary>
        /// Unlike the other list methods, this one may return an empty SQLSelectItems when the
        /// first check is not 1; otherwise it holds one or more items separated by single tokens.
        /// </summary>
        public void selectList(out SQLSelectItems selectList)
        {
            selectList = new SQLSelectItems(SQLContext);
            if (GetWayNode().Data == 1)
            {
                SQLSelectItem si;
                selectItem(out si);
                selectList.Add(si);
                while (GetWayNode().Data == 1)
                {
                    Get();
                    selectItem(out si);
                    selectList.Add(si);
                }
            }
        }

        /// <summary>
        /// Only validates and consumes tokens, building no node. Branches 0 and 3 take a token
        /// followed by a choice of three or two tokens; branches 1, 2 and 4 through 11 each take a
        /// fixed pair of tokens.
        /// </summary>
        public void queryHint()
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    switch (GetWayNode().Data)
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
                    break;
                case 1:
                    Get();
                    Get();
                    break;
                case 2:
                    Get();
                    Get();
                    break;
                case 3:
                    Get();
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            break;
                        case 1:
                            Get();
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    break;
                case 4:
                    Get();
                    Get();
                    break;
                case 5:
                    Get();
                    Get();
                    break;
                case 6:
                    Get();
                    Get();
                    break;
                case 7:
                    Get();
                    Get();
                    break;
                case 8:
                    Get();
                    Get();
                    break;
                case 9:
                    Get();
                    Get();
                    break;
                case 10:
                    Get();
                    Get();
                    break;
                case 11:
                    Get();
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// All nine branches differ only in which token matched; the resulting name is whatever
        /// text that token carried.
        /// </summary>
        public void computeFunction(out SQLQualifiedName qn)
        {
            switch (GetWayNode().Data)
            {
                case 0: Get(); break;
                case 1: Get(); break;
                case 2: Get(); break;
                case 3: Get(); break;
                case 4: Get(); break;
                case 5: Get(); break;
                case 6: Get(); break;
                case 7: Get(); break;
                case 8: Get(); break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            qn = new SQLQualifiedName(SQLContext);
            // Must run before any further Get(), because t.val would then hold a later token.
            qn.AddIdentifier(t.val, false, 2);
        }

        /// <summary>
        /// The first expression is parsed without a check, so the list is never empty; each further
        /// item follows one separator token.
        /// </summary>
        public void expressionList(out SQLExpressionList el)
        {
            el = new SQLExpressionList(SQLContext);
            SQLExpressionItem ei;
            expression(out ei);
            el.Add(ei);
            while (GetWayNode().Data == 1)
            {
                Get();
                expression(out ei);
                el.Add(ei);
            }
        }

        /// <summary>
        /// Flattens a chain into one And node, in the same way expressionLogical does. Because
        /// expressionLogical calls this method for each operand, AND binds tighter: a OR b AND c
        /// becomes Or(a, And(b, c)).
        /// </summary>
        public void expressionAnd(out SQLExpressionItem ei)
        {
            SQLExpressionAnd and = null;
            expressionNot(out ei);
            while (GetWayNode().Data == 1)
            {
                Get();
                if (and == null)
                {
                    and = new SQLExpressionAnd(SQLContext);
                    and.Add(ei);
                }
                expressionNot(out ei);
                and.Add(ei);
            }
            if (and != null)
            {
                ei = and;
            }
        }

        /// <summary>
        /// Right-recursive: each prefix token in branch 0 wraps the operand once, so two such
        /// tokens in a row give SQLExpressionNot(SQLExpressionNot(x)).
        /// </summary>
        public void expressionNot(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    expressionNot(out ei);
                    ei = new SQLExpressionNot(SQLContext, ei);
                    break;
                case 1:
                    expressionLogicalTerm(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

        }

        /// <summary>
        /// Handles four shapes: a bracketed condition, a predicate on a left operand, a token-led
        /// subquery test, and a full-text search item. The predicate nodes replace ei, with the
        /// left operand stored inside them.
        /// </summary>
        public void expressionLogicalTerm(out SQLExpressionItem ei)
        {
            SQLExpressionLikeTemplate ltmpl;
            SQLExpressionBetween btw;
            SQLExpressionIn _in;
            SQLOperator o;
            bool not;
            SQLExpressionConstant cnst;
            AstTokenString s;
            AstTokenKeyword k;
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    expressionLogical(out ei);
                    Get();
                    // The brackets node keeps the grouping in the tree, so a bracketed OR used as
                    // an AND operand stays separate from the flat lists built by
                    // expressionLogical.
                    ei = new SQLExpressionBrackets(SQLContext, ei);
                    break;
                case 1:
                    switch (GetWayNode().Data)
                    {
                        // In this branch no left operand is parsed, so each predicate built below
                        // receives null as its left side.
                        case 0: ei = null; break;
                        case 1: expression(out ei); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    // not is reset here for every predicate, so only the IS and IN branches below
                    // can set it, and only from their own tokens.
                    not = false;
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            // The truth-value test becomes a binary comparison with fixed "="
                            // text. For example, operand x followed by the true token gives
                            // SQLExpressionOperatorBinary(x, "=", constant True).
                            o = new SQLOperator(SQLContext, "=");
                            cnst = new SQLExpressionConstant(SQLContext);
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    cnst.AddKeyword("True", false, 2);
                                    break;
                                case 1:
                                    Get();
                                    cnst.AddKeyword("False", false, 2);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, cnst);
                            break;
                        case 1:
                            comparisonOperator(out o);
                            // After the operator, either a plain right operand is parsed straight
                            // into RExpression, or a quantified subquery comparison is built by
                            // expressionCompWithSet, which takes ei as its left side and replaces
                            // ei.
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                                    expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
                                    break;
                                case 1:
                                    expressionCompWithSet(ei, o, out ei);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            break;
                        case 2:
                            Get();
                            // The optional negation is read before the test kind, so HaveNot is
                            // set only after the node exists; the cast to SQLExpressionIs requires
                            // each of the four node types to derive from it.
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                not = true;
                            }
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    ei = new SQLExpressionIsNull(SQLContext, ei);
                                    break;
                                case 1:
                                    Get();
                                    ei = new SQLExpressionIsFalse(SQLContext, ei);
                                    break;
                                case 2:
                                    Get();
                                    ei = new SQLExpressionIsTrue(SQLContext, ei);
                                    break;
                                case 3:
                                    Get();
                                    ei = new SQLExpressionIsUnknown(SQLContext, ei);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            ((SQLExpressionIs)ei).HaveNot = not;
                            break;
                        case 3:
                            // The node takes ei as its left side and replaces ei before the
                            // optional negation is read. LikeOperator is always the text "Like",
                            // and Escape is parsed only when its branch is taken.
                            ltmpl = new SQLExpressionLikeTemplate(SQLContext, ei);
                            ei = ltmpl;
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                ltmpl.HaveNot = true;
                            }
                            Get();
                            ltmpl.LikeOperator = "Like";
                            expression(out ltmpl.Like);
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                expression(out ltmpl.Escape);
                            }
                            break;
                        case 4:
                            // The left operand is passed to the constructor and also set on
                            // LExpression. Min and Max are each parsed after one consumed token;
                            // for example, bounds 1 and 5 give Min = 1 and Max = 5.
                            btw = new SQLExpressionBetween(SQLContext, ei);
                            btw.LExpression = ei;
                            ei = btw;
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                btw.HaveNot = true;
                            }
                            Get();
                            expression(out btw.Min);
                            Get();
                            expression(out btw.Max);
                            break;
                        case 5:
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                not = true;
                            }
                            // After the optional negation come two tokens, then a subquery or an
                            // expression list, then one closing token; HaveNot is copied once the
                            // set node exists.
                            Get();
                            Get();
                            _in = null;
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    _in = new SQLExpressionInSubQuery(SQLContext, ei);
                                    subSelectStatement(out ((SQLExpressionInSubQuery)_in).SubQuery);
                                    break;
                                case 1:
                                    _in = new SQLExpressionInSet(SQLContext, ei);
                                    expressionList(out ((SQLExpressionInSet)_in).SetItems);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            _in.HaveNot = not;
                            ei = _in;
                            Get();
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    break;
                case 2:
                    // Two tokens are consumed before the subquery and one after it; the EXISTS
                    // node has no left operand.
                    Get();
                    Get();
                    ei = new SQLExpressionExists(SQLContext);
                    subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
                    Get();
                    break;
                case 3:
                    // The keyword text is fixed as Contains or FreeText rather than taken from the
                    // token. The column is either parsed into Column or replaced by a single
                    // token, which leaves Column unset; then the search text goes into What,
                    // followed by a closing token.
                    k = null;
                    switch (GetWayNode().Data)
                    {
                        case 0: Get(); k = new AstTokenKeyword(SQLContext, "Contains"); break;
                        case 1: Get(); k = new AstTokenKeyword(SQLContext, "FreeText"); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    ei = new SQLExpressionFulltextSearchItem(SQLContext);
                    ((SQLExpressionFulltextSearchItem)ei).FunctionName = k;
                    Get();
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            dbColumn(out ((SQLExpressionFulltextSearchItem)ei).Column);
                            break;
                        case 1:
                            Get();
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    Get();
                    stringLiteral(out s);
                    ((SQLExpressionFulltextSearchItem)ei).What = s;
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// The nine branches each take one token, and the operator text comes from t.val, so the
        /// node keeps the exact text of the matched token.
        /// </summary>
        public void comparisonOperator(out SQLOperator o)
        {
            switch (GetWayNode().Data)
            {
                case 0: Get(); break;
                case 1: Get(); break;
                case 2: Get(); break;
                case 3: Get(); break;
                case 4: Get(); break;
                case 5: Get(); break;
                case 6: Get(); break;
                case 7: Get(); break;
                case 8: Get(); break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            o = new SQLOperator(SQLContext, t.val);
        }

        public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
        {
            // m is initialized only so the compiler treats it as assigned; every non-throwing
            // branch overwrites it.
            SQLCompareWithSet m = SQLCompareWithSet.All;
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    m = SQLCompareWithSet.All;
                    break;
                case 1:
                    Get();
                    m = SQLCompareWithSet.Some;
                    break;
                case 2:
                    Get();
                    m = SQLCompareWithSet.Any;
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            // One token is consumed before the subquery and one after it. CompareType is set last
            // through a cast that requires SQLExpressionCompWithSubQuery to derive from
            // SQLExpressionCompWithSet.
            Get();
            ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
            subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
            Get();
            ((SQLExpressionCompWithSet)ei).CompareType = m;
        }

        /// <summary>
        /// Reads up to five name parts, each qualifier followed by a separator token. Every part is
        /// inserted at index 0, so the list ends up in reverse source order: parts a, b, c are
        /// stored as [a], then [b, a], then [c, b, a], with the final part at index 0.
        /// </summary>
        public void dbColumn(out SQLObjectColumn c)
        {
            c = new SQLObjectColumn(SQLContext);
            AstTokenIdentifier t;
            if (GetWayNode().Data == 1)
            {
                if (GetWayNode().Data == 1)
                {
                    if (GetWayNode().Data == 1)
                    {
                        if (GetWayNode().Data == 1)
                        {
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    identifier(out t);
                                    c.Insert(0, t);
                                    break;
                                case 1:
                                    // An omitted qualifier becomes an empty-text identifier
                                    // without consuming a token of its own; the Get() after this
                                    // switch still consumes its separator.
                                    c.InsertIdentifier(0, "", false, 2);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            Get();
                        }
                        switch (GetWayNode().Data)
                        {
                            case 0:
                                identifier(out t);
                                c.Insert(0, t);
                                break;
                            case 1:
                                c.InsertIdentifier(0, "", false, 2);
                                break;
                            default:
                                throw new Exception("Inadmissible value.");
                        }
                        Get();
                    }
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out t);
                            c.Insert(0, t);
                            break;
                        case 1:
                            c.InsertIdentifier(0, "", false, 2);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    Get();
                }
                // The qualifier just before the final part must be a real identifier; only the
                // outer qualifiers may be omitted.
                identifier(out t);
                c.Insert(0, t);
                Get();
            }
            // The final part is either an identifier or one of two keyword tokens, stored with the
            // fixed keyword text IdentityCol or RowGUIDCol.
            switch (GetWayNode().Data)
            {
                case 0:
                    identifier(out t);
                    c.Insert(0, t);
                    break;
                case 1:
                    Get();
                    c.InsertKeyword(0, "IdentityCol", false, 2);
                    break;
                case 2:
                    Get();
                    c.InsertKeyword(0, "RowGUIDCol", false, 2);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Both branches keep t.val unchanged, so no characters are stripped, unlike the delimited
        /// identifier form.
        /// </summary>
        public void stringLiteral(out AstTokenString sl)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    sl = new AstTokenString(SQLContext, t.val);
                    break;
                case 1:
                    Get();
                    sl = new AstTokenString(SQLContext, t.val);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// A left-associative chain: each operator wraps the tree built so far as its left operand.
        /// Operands a, b, c with two operators give Binary(Binary(a, op1, b), op2, c).
        /// </summary>
        public void expressionBitwise(out SQLExpressionItem ei)
        {
            expressionAdd(out ei);
            while (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                    case 0: Get(); break;
                    case 1: Get(); break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                // The operator text is read from t.val straight after the Get() above, before
                // expressionAdd consumes further tokens.
                SQLOperator o = new SQLOperator(SQLContext, t.val);
                ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                expressionAdd(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
        }

        /// <summary>
        /// Same left-associative build as expressionBitwise, with three operators and operands from
        /// expressionFactor. Factor-level operators therefore bind tighter: a op b opF c gives
        /// Binary(a, op, Binary(b, opF, c)).
        /// </summary>
        public void expressionAdd(out SQLExpressionItem ei)
        {
            expressionFactor(out ei);
            while (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                    case 0: Get(); break;
                    case 1: Get(); break;
                    case 2: Get(); break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                SQLOperator o = new SQLOperator(SQLContext, t.val);
                ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
        }

        /// <summary>
        /// The tightest binary level, built the same way; its operands come from expressionUnary,
        /// so prefix operators apply before any binary operator here.
        /// </summary>
        public void expressionFactor(out SQLExpressionItem ei)
        {
            expressionUnary(out ei);
            while (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                    case 0: Get(); break;
                    case 1: Get(); break;
                    case 2: Get(); break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                SQLOperator o = new SQLOperator(SQLContext, t.val);
                ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
        }

        /// <summary>
        /// Prefix operators are right-recursive, so two prefixes give Prefix(Prefix(x)). The
        /// operand goes into LExpression through a cast that requires SQLExpressionOperatorPrefix
        /// to derive from SQLExpressionExpressionItem.
        /// </summary>
        public void expressionUnary(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    switch (GetWayNode().Data)
                    {
                        case 0: Get(); break;
                        case 1: Get(); break;
                        case 2: Get(); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
                    expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
                    break;
                case 1:
                    expressionTerm(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        public void expressionTerm(out SQLExpressionItem ei)
        {
            AstTokenIdentifier p;
            switch (GetWayNode().Data)
            {
                // A bracketed term parses a value expression, not a condition, unlike branch 0 of
                // expressionLogicalTerm.
                case 0:
                    Get();
                    expression(out ei);
                    Get();
                    ei = new SQLExpressionBrackets(SQLContext, ei);
                    break;
                case 1:
                    constant(out ei);
                    break;
                case 2:
                    ei = new SQLExpressionColumn(SQLContext);
                    dbColumn(out ((SQLExpressionColumn)ei).Column);
                    break;
                case 3:
                    SQLAggregateFunction(out ei);
                    break;
                case 4:
                    ei = new SQLExpressionFunction(SQLContext);
                    SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
                    break;
                case 5:
                    // A scalar subselect: one token is consumed before the subquery and one after
                    // it, and the subquery is stored on the SQLExpressionSelect node.
                    ei = new SQLExpressionSelect(SQLContext);
                    Get();
                    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
                    Get();
                    break;
                case 6:
                    analyticExpression(out ei);
                    break;
                case 7:
                    caseFunction(out ei);
                    break;
                case 8:
                    castFunction(out ei);
                    break;
                case 9:
                    convertFunction(out ei);
                    break;
                case 10:
                    // The parameter symbols "?", ":" and "@" are fixed text and are not read from
                    // the token. Only the "?" form has an optional name, and that name is always
                    // numeric.
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                    }
                    break;
                case 11:
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out p);
                            ((SQLExpressionParameter)ei).Name = p;
                            break;
                        case 1:
                            Get();
                            ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    break;
                case 12:
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out p);
                            ((SQLExpressionParameter)ei).Name = p;
                            break;
                        case 1:
                            Get();
                            ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            // Checked after every branch, so a collation attaches to whatever term was just built,
            // including a bracketed or subselect term; the extender must be an
            // MSSQLExpressionItemExtender for the cast to succeed.
            if (GetWayNode().Data == 1)
            {
                collate(out ((MSSQLExpressionItemExtender)ei.Extender).Collate);
            }
        }

        /// <summary>
        /// Numeric branches 0, 1 and 4 and string branch 5 keep the raw token text, branch 3 goes
        /// through stringLiteral, and branch 6 takes its keyword text from t.val after
        /// systemVariable. The other branches store fixed keyword text whatever the token's
        /// spelling.
        /// </summary>
        public void constant(out SQLExpressionItem ei)
        {
            ei = new SQLExpressionConstant(SQLContext);
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2);
                    break;
                case 1:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2);
                    break;
                case 2:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Null", false, 2);
                    break;
                case 3:
                    AstTokenString s;
                    stringLiteral(out s);
                    ((SQLExpressionConstant)ei).Add(s);
                    break;
                case 4:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2);
                    break;
                case 5:
                    Get();
                    ((SQLExpressionConstant)ei).AddString(t.val, false, 2);
                    break;
                case 6:
                    systemVariable();
                    ((SQLExpressionConstant)ei).AddKeyword(t.val, false, 2);
                    break;
                case 7:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_TimeStamp", false, 2);
                    break;
                case 8:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_User", false, 2);
                    break;
                case 9:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Session_User", false, 2);
                    break;
                case 10:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("System_User", false, 2);
                    break;
                case 11:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("IdentityCol", false, 2);
                    break;
                case 12:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("User", false, 2);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Three aggregate shapes: group 0 takes exactly one argument, group 1 allows an empty
        /// argument list, group 2 allows several arguments; in group 2 with no arguments the node
        /// has no FuncName beyond the one set here and no parameters.
        /// </summary>
        public void SQLAggregateFunction(out SQLExpressionItem ei)
        {
            SQLExpressionAggregate ea;
            SQLQualifiedName qn;
            SQLExpressionItem p;
            switch (GetWayNode().Data)
            {
                case 0:
                    switch (GetWayNode().Data)
                    {
                        // The name is read from t.val of the token matched here; qn has to be
                        // built before the following Get() replaces t.
                        case 0: Get(); break;
                        case 1: Get(); break;
                        case 2: Get(); break;
                        case 3: Get(); break;
                        case 4: Get(); break;
                        case 5: Get(); break;
                        case 6: Get(); break;
                        case 7: Get(); break;
                        case 8: Get(); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    qn = new SQLQualifiedName(SQLContext);
                    qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
                    ea = new SQLExpressionAggregate(SQLContext);
                    ei = ea;
                    ea.FuncName = qn;
                    Get();
                    // The quantifier is optional: branch 1 consumes a token but leaves Prefix
                    // unchanged, and only branch 2 sets Distinct. A single argument then goes into
                    // Param, followed by a closing token.
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            break;
                        case 1:
                            Get();
                            break;
                        case 2:
                            Get();
                            ea.Prefix = SQLAggregateParamPrefix.Distinct;
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    expression(out ea.Param);
                    Get();
                    break;
                case 1:
                    switch (GetWayNode().Data)
                    {
                        case 0: Get(); break;
                        case 1: Get(); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    qn = new SQLQualifiedName(SQLContext);
                    qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
                    Get();
                    // Branch 0 consumes one token where an argument would go, leaving Param unset.
                    // Branch 1 uses the same quantifier handling as group 0. The closing token is
                    // consumed once, after either branch.
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            ea = new SQLExpressionAggregate(SQLContext);
                            ei = ea;
                            ea.FuncName = qn;
                            break;
                        case 1:
                            ea = new SQLExpressionAggregate(SQLContext);
                            ei = ea;
                            ea.FuncName = qn;
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    break;
                                case 1:
                                    Get();
                                    break;
                                case 2:
                                    Get();
                                    ea.Prefix = SQLAggregateParamPrefix.Distinct;
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            expression(out ea.Param);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    Get();
                    break;
                case 2:
                    switch (GetWayNode().Data)
                    {
                        case 0: Get(); break;
                        case 1: Get(); break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    // ei starts null here; each branch below assigns the aggregate it builds.
                    ei = null;
                    qn = new SQLQualifiedName(SQLContext);
                    qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
                    Get();
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            ea = new SQLExpressionAggregate(SQLContext);
                            ei = ea;
                            ea.FuncName = qn;
                            break;
                        case 1:
                            ea = new SQLExpressionAggregate(SQLContext);
                            ei = ea;
                            ea.FuncName = qn;
                            // Arguments go into Params rather than Param, one or more of them
                            // separated by single tokens; the closing token is consumed after the
                            // switch.
                            expression(out p);
                            ea.Params.Add(p);
                            while (GetWayNode().Data == 1)
                            {
                                Get();
                                expression(out p);
                                ea.Params.Add(p);
                            }
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// FunctionName comes from either dbObject or builtInFunctionName; then one token, the
        /// parameter list into FunctionParameters, and one closing token are consumed in that
        /// order.
        /// </summary>
        public void SQLfunction(out SQLFunction func)
        {
            func = new SQLFunction(SQLContext);
            switch (GetWayNode().Data)
            {
                case 0:
                    dbObject(out func.FunctionName);
                    break;
                case 1:
                    builtInFunctionName(out func.FunctionName);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            Get();
            functionParametersList(out func.FunctionParameters);
            Get();
        }
 
    }

}
