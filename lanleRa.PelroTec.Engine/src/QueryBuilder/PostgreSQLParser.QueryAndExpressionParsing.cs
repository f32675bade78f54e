/*
 * Recursive-descent parser for PostgreSQL SELECT text that builds the SQL object tree. Each method
 * parses one grammar rule: it consumes tokens through Get(), reads the text of the token just
 * consumed from t.val, and chooses among alternatives by the value GetWayNode().Data reports at
 * that point. Control enters at subSelectStatement or queryExpression and descends through
 * querySpecification into the clause methods. Every place that holds a value calls expression,
 * which walks a fixed precedence chain from OR down to casts and terms. Results come back through
 * out parameters or are added into container objects the caller passes in, and every node is built
 * with the shared SQLContext; a branch value outside the expected cases throws an Exception with
 * "Inadmissible value.".
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
        #region query expression

        /// <summary>
        /// Fills the given container with one or more query blocks joined by set operators. The
        /// first block carries no operator, and each later block stores the operator that links it
        /// to the block before it, so "a union all b except c" yields [a, b (union, All), c
        /// (except)]. A block that comes back null is not added, and the operator read for it is
        /// dropped with it.
        /// </summary>
        public void queryExpression(SQLSubQueryExpressions QueryExpressions)
        {
            SQLSubQueryExpression SubQueryExpression;

            // subquery
            subQueryExpression(out SubQueryExpression);
            if (SubQueryExpression != null)
                QueryExpressions.Add(SubQueryExpression);

            // union | intersect | except
            while (GetWayNode().Data== 1)
            {
                // All three cases only consume the keyword; the operator is not recorded by case
                // but taken as text from the consumed token right after the switch.
                switch (GetWayNode().Data)
                {
                    // union
                    case 0:
                        Get();
                        break;
                    // intersect
                    case 1:
                        Get();
                        break;
                    // except
                    case 2:
                        Get();
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                // t.val is read right after the keyword's Get() and before the optional "all"
                // moves the token on, so it holds the set operator's own text.
                string UnionOperator = t.val;
                bool All = false;

                // all
                if (GetWayNode().Data== 1)
                {
                    // Consuming "all" only sets the flag; without it All stays false for this
                    // block.
                    Get();
                    All = true;
                }

                // subQueryExpression
                subQueryExpression(out SubQueryExpression);
                if (SubQueryExpression != null)
                {
                    QueryExpressions.Add(SubQueryExpression);
                    // Operator and All are written after Add, on the same object that now sits in
                    // the list, so the list entry carries them.
                    SubQueryExpression.UnionOperator = UnionOperator;
                    SubQueryExpression.All = All;
                }
            }
        }

        #endregion

        #region sub query select statement

        //SubSelectStatement
        public void subSelectStatement(out SQLSubSelectStatement stmt)
        {
            // The statement object is itself the container passed to queryExpression, so its
            // blocks are stored directly in it. ORDER BY, LIMIT and OFFSET are parsed only after
            // the last block and only in that order, so they apply to the whole combined query
            // rather than to one block.
            stmt = new SQLSubSelectStatement(SQLContext);
            // The cast assumes the statement's Extender is the PostgreSQL-specific one; LIMIT and
            // OFFSET are stored there rather than on the statement itself.
            PostgreSQLSubSelectStatementExtender _Extender = (PostgreSQLSubSelectStatementExtender)stmt.Extender;

            // queryExpression
            queryExpression(stmt);

            // orderByClause
            if (GetWayNode().Data== 1)
                orderByClause(out stmt.OrderBy);

            // limitClause
            if (GetWayNode().Data== 1)
                limitClause(out _Extender.Limit);

            // offsetClause
            if (GetWayNode().Data== 1)
                offsetClause(out _Extender.Offset);
        }

        #endregion

        #region order by clause

        // orderByClause : "order by" orderByItem { "," orderByItem }
        public void orderByClause(out SQLOrderByClause ob)
        {
            ob = new SQLOrderByClause(SQLContext);

            // Two Get() calls because "order" and "by" arrive as separate tokens.
            Get();
            Get(); //"order by"

            SQLOrderByItem SQLOrderByItem;
            // The first item is mandatory; the clause is never returned empty.
            orderByItem(out SQLOrderByItem);
            ob.Add(SQLOrderByItem);

            // Each further item is preceded by one separator token, consumed before the item is
            // parsed, and items keep their written order.
            while (GetWayNode().Data== 1)
            {
                Get();

                orderByItem(out SQLOrderByItem);
                ob.Add(SQLOrderByItem);
            }
        }

        #endregion

        #region limit clause

        // limitClause : "limit" <integer>
        public void limitClause(out SQLLimit limit)
        {
            limit = new SQLLimit(SQLContext);
            Get();
            // "limit" is consumed by the second Get(); the number token must follow it directly.
            Get(); //"limit"

            // The count is the text of the token after "limit", parsed with Int32.Parse: "limit
            // 25" gives 25, non-numeric text throws FormatException, and a value beyond
            // Int32.MaxValue throws OverflowException.
            limit.Limit = Int32.Parse(t.val);
        }

        #endregion

        #region offset clause

        // newOffsetClause : "offset" <integer>
        public void offsetClause(out SQLOffset offset)
        {
            offset = new SQLOffset(SQLContext);
            Get();
            Get(); //"offset"

            // Parsed the same way as the limit: "offset 40" gives Offset 40, with the same
            // exceptions for non-numeric or oversized text.
            offset.Offset = Int32.Parse(t.val);
        }

        #endregion

        #region order by item

        // orderByItem : expression [ Sort ] [ NullOrdering ]
        public void orderByItem(out SQLOrderByItem obi)
        {
            obi = new SQLOrderByItem(SQLContext);
            // Items use the full expression grammar, so "a + b desc" sorts on the sum and "x or y"
            // is accepted as a sort key.
            expression(out obi.Expression);

            // Sort : "asc" | "desc"
            if (GetWayNode().Data== 1)
            {
                switch (GetWayNode().Data)
                {
                    // asc
                    case 0:
                        // Consuming "asc" leaves Sort at whatever the item's constructor set; only
                        // "desc" writes a value, so "asc" and no keyword produce the same tree.
                        Get();
                        break;
                    // desc
                    case 1:
                        Get();
                        obi.Sort = SQLOrderByOrders.Desc;
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }

            // NullOrdering : "nulls" ( "first" | "last" )
            if (GetWayNode().Data== 1)
            {
                // Consumes "nulls" before choosing between "first" and "last"; without this clause
                // NullOrdering keeps its constructed value.
                Get();
                switch (GetWayNode().Data)
                {
                    // first
                    case 0:
                        Get();
                        obi.NullOrdering = SQLOrderByNullOrdering.NullsFirst;
                        break;
                    // last
                    case 1:
                        Get();
                        obi.NullOrdering = SQLOrderByNullOrdering.NullsLast;
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        #endregion

        #region sub query expression

        // subQueryExpression : querySpecification | "(" queryExpression ")"
        public void subQueryExpression(out SQLSubQueryExpression subExpr)
        {
            // Set up front because subExpr is an out parameter; every accepted branch overwrites
            // it.
            subExpr = null;

            switch (GetWayNode().Data)
            {
                // querySpecification
                case 0:
                    // A plain SELECT block.
                    querySpecification(out subExpr);
                    break;
                // "(" queryExpression ")"
                case 1:
                    // Get() consumes "(" and the Get() after the nested queryExpression consumes
                    // ")". The nested container becomes a single block of the outer list, so "(a
                    // union b) except c" keeps the grouping.
                    Get();
                    subExpr = new SQLSubQueryExpressions(SQLContext);
                    queryExpression((SQLSubQueryExpressions)subExpr);
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        #region querySpecification

        // querySpecification : (
        //  selectClause [ intoClause ] [ fromClause ] [ "where" expression ] 
        //  [ groupByClause ] [ "having" expression ] 
        // )
        public void querySpecification(out SQLSubQueryExpression subExpr)
        {
            // The block is created here and cast back to SQLSubQuerySelectExpression for every
            // clause field below, while INTO goes to the PostgreSQL extender. Clauses are tried in
            // a fixed order: select list, INTO, FROM, WHERE, GROUP BY, HAVING; an absent clause
            // leaves its field unset.
            subExpr = new SQLSubQuerySelectExpression(SQLContext);
            PostgreSQLSubQuerySelectExpressionExtender _Extender = (PostgreSQLSubQuerySelectExpressionExtender)subExpr.Extender;

            // selectClause
            selectClause((SQLSubQuerySelectExpression)subExpr);

            // intoClause
            switch (GetWayNode().Data)
            {
                case 0:
                    // The INTO target is stored on the extender, not on the block's own fields.
                    intoClause(out _Extender.IntoClause);
                    break;
                // The no-INTO case consumes nothing.
                case 1:
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // fromClause
            if (GetWayNode().Data== 1)
                fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);

            // "where" expression
            if (GetWayNode().Data== 1)
            {
                // Consumes "where"; the condition is a full expression, including OR and AND.
                Get();
                expression(out ((SQLSubQuerySelectExpression)subExpr).Where);
            }

            // groupByClause
            if (GetWayNode().Data== 1)
                groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);

            // "having" expression
            if (GetWayNode().Data== 1)
            {
                // Consumes "having"; as with WHERE the condition is a full expression.
                Get();
                expression(out ((SQLSubQuerySelectExpression)subExpr).Having);
            }
        }

        #region selectClause

        // selectClause : "select" [ "all" | "distinct" ] selectList
        public void selectClause(SQLSubQuerySelectExpression subExpr)
        {
            // Consumes "select".
            Get();

            switch (GetWayNode().Data)
            {
                // null
                case 0:
                    // No mode keyword written: SelectMode stays null, which keeps it apart from an
                    // explicit "all" that gets its own object.
                    subExpr.SelectMode = null;
                    break;
                // "all"
                case 1:
                    Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
                    break;
                // "distinct"
                case 2:
                    Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // The select list is always parsed, even when it turns out empty.
            selectList(out subExpr.SelectItems);
        }

        #endregion

        #region intoClause

        // intoClause : "into" [ "temp" | "temporary" ] [ "table" ] qualifiedName
        public void intoClause(out PostgreSQLSelectIntoClause intoClause)
        {
            intoClause = new PostgreSQLSelectIntoClause(SQLContext);

            // Consumes "into"; the optional keywords that follow are each taken only when the
            // branch value allows.
            Get(); //"into"

            // "temp" | "temporary"
            if (GetWayNode().Data== 1)
            {
                // Both spellings set the same flag, so "temp" and "temporary" are not told apart
                // in the tree, and "table" leaves no trace at all.
                switch (GetWayNode().Data)
                {
                    // temp
                    case 0:
                        Get();
                        intoClause.Temporary = true;
                        break;
                    // temporary
                    case 1:
                        Get();
                        intoClause.Temporary = true;
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }

            // "table"
            if (GetWayNode().Data== 1)
                Get();

            // qualifiedName
            qualifiedName(out intoClause.TableName);
        }

        #endregion

        #region fromClause

        // fromClause : "from" tableSource
        public void fromClause(out SQLFromClause fc)
        {
            // The clause object is passed straight to tableSource, so it acts as the group that
            // collects the sources.
            fc = new SQLFromClause(SQLContext);

            // Consumes "from"; if the branch value then rules out a source list, the clause stays
            // with no sources.
            Get(); //"from"

            // tableSource
            if (GetWayNode().Data== 1)
                tableSource(fc);
        }

        #endregion

        #region groupByList

        // groupByList : "group by" expression { "," expression }
        public void groupByList(out SQLGroupByList gbc)
        {
            gbc = new SQLGroupByList(SQLContext);

            // Consumes "group" and "by" as two tokens; at least one grouping expression follows.
            Get();
            Get(); //"group by"

            SQLExpressionItem ei;
            // Grouping items are full expressions, so "group by a + b" keeps the sum as one item.
            expression(out ei);
            gbc.Add(ei);

            // Each further item is preceded by one separator token consumed inside the loop.
            while (GetWayNode().Data== 1)
            {
                Get();

                expression(out ei);
                gbc.Add(ei);
            }
        }

        #endregion

        #region qualified name

        /// <summary>
        /// qualifiedName : { identifier "." } identifier
        /// </summary>
        public void qualifiedName(out SQLQualifiedName qn)
        {
            // Every part is inserted at index 0, so parts end up last-first: "sales.orders" is
            // read as sales then orders and stored as [orders, sales].
            qn = new SQLQualifiedName(SQLContext);

            AstTokenIdentifier Identifier;
            while (GetWayNode().Data== 1)
            {
                identifier(out Identifier);

                // Consumes the "." after each prefix part.
                Get(); //"."

                qn.Insert(0, Identifier);
            }

            // The final part is always read, so a name has at least one part.
            identifier(out Identifier);
            qn.Insert(0, Identifier);
        }

        #endregion

        #region selectList

        // selectList : "*" | selectItem { "," selectItem }
        public void selectList(out SQLSelectItems selectList)
        {
            // When the first branch check fails the list is returned empty, never null.
            selectList = new SQLSelectItems(SQLContext);

            if (GetWayNode().Data== 1)
            {
                SQLSelectItem si;
                selectItem(out si);
                selectList.Add(si);

                // Items keep their written order; each further item follows one separator token.
                while (GetWayNode().Data== 1)
                {
                    Get();

                    selectItem(out si);
                    selectList.Add(si);
                }
            }
        }

        #endregion

        #region select item

        // selectItem : "*" | identifier "." "*" | expression
        public void selectItem(out SQLSelectItem si)
        {
            switch (GetWayNode().Data)
            {
                // "*"
                case 0:
                    // A lone "*" becomes an all-columns item that names no table.
                    si = null;
                    Get();
                    si = new SQLSelectItemAllColumns(SQLContext);
                    break;
                // identifier "." "*"
                case 1:
                    // After dbObject reads the qualifying name, one more Get() consumes the
                    // remaining token of the suffix.
                    si = new SQLSelectItemAllTableColumns(SQLContext);
                    dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                    Get();
                    break;
                // expression
                case 2:
                    si = new SQLSelectItemExpression(SQLContext);
                    // Any expression, including comparisons and OR, can be a select item.
                    expression(out ((SQLSelectItemExpression)si).Expression);

                    // [ "as" ] identifier
                    if (GetWayNode().Data== 1)
                    {
                        // The token consumed here precedes the alias identifier, and in this path
                        // the alias is always recorded with AsKeyword set to true.
                        Get();

                        SQLAliasExpression ae = new SQLAliasExpressionAlias(SQLContext);
                        ((SQLAliasExpressionAlias)ae).AsKeyword = true;

                        aliasExpression(ae);
                        ((SQLSelectItemExpression)si).Alias = ae;
                    }

                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        #endregion

        #region db objects

        // dbObject      : [ identifier "." ] [ identifier "." ] identifier
        public void dbObject(out SQLDatabaseObject o)
        {
            // Reads up to three optional prefix parts, each followed by a separator consumed by
            // Get(), then the mandatory object name. Each prefix part is either an identifier or
            // an empty placeholder typed Undefined, so a part left blank between separators still
            // takes a position. All parts go in at index 0, so the list ends reversed:
            // "db.public.t" becomes [t, public, db].
            o = new SQLDatabaseObject(SQLContext);

            AstTokenIdentifier Identifier;
            if (GetWayNode().Data== 1)
            {
                if (GetWayNode().Data== 1)
                {
                    if (GetWayNode().Data== 1)
                    {
                        switch (GetWayNode().Data)
                        {
                            case 0:
                                identifier(out Identifier);
                                o.Insert(0, Identifier);
                                break;
                            case 1:
                                // Empty placeholder for a prefix part that has no identifier,
                                // keeping the positions of the other parts.
                                o.InsertIdentifier(0, String.Empty, false, (Int32)TokenIdentifierTypes.Undefined);
                                break;
                            default:
                                throw new Exception("Inadmissible value.");
                        }
                        // Consumes the separator after the first prefix part; the same Get()
                        // follows each of the other prefix levels.
                        Get();
                    }

                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out Identifier);
                            o.Insert(0, Identifier);
                            break;
                        case 1:
                            o.InsertIdentifier(0, String.Empty, false, (Int32)TokenIdentifierTypes.Undefined);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    Get();
                }

                switch (GetWayNode().Data)
                {
                    case 0:
                        identifier(out Identifier);
                        o.Insert(0, Identifier);
                        break;
                    case 1:
                        o.InsertIdentifier(0, String.Empty, false, (Int32)TokenIdentifierTypes.Undefined);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                Get();
            }

            // The object's own name is read last and ends up at index 0.
            identifier(out Identifier);
            o.Insert(0, Identifier);
        }

        #endregion

        #region alias expression

        /// <summary>
        /// Reads a single identifier as the alias; the caller has already consumed any preceding
        /// keyword and set AsKeyword.
        /// </summary>
        public void aliasExpression(SQLAliasExpression a)
        {
            AstTokenIdentifier Alias;
            identifier(out Alias);
            a.Alias = Alias;
        }

        #endregion

        #region tableSource

        // tableSource : subTableSource { joinedTable }
        public void tableSource(SQLFromGroup fi)
        {
            // Parses the first source, then joined tables until the branch value stops the loop,
            // adding each to the same group in source order; a null result is skipped.
            SQLFromSource fs;

            // subTableSource
            subTableSource(out fs);
            if (fs != null)
                fi.Add(fs);
            
            // { joinedTable }
            while (GetWayNode().Data== 1)
            {
                // joinedTable
                joinedTable(out fs);
                if (fs != null)
                    fi.Add(fs);
            }
        }

        #endregion

        #region subTableSource

        // subTableSource: "(" tableSource ")" | dbObject aliasObject | identifier "(" functionParamatersList ")" aliasObject 
        public void subTableSource(out SQLFromSource fs)
        {
            switch (GetWayNode().Data)
            {
                case 0:// "("
                    // Consumes "(", then chooses between a nested source list and a subquery.
                    Get();
                    switch (GetWayNode().Data)
                    {
                        // tableSource
                        case 0:
                            // A parenthesised source list becomes a nested group; the Get() after
                            // it consumes ")", and no alias is read for it.
                            fs = new SQLFromGroup(SQLContext);
                            tableSource((SQLFromGroup)fs);

                            Get();
                            break;
                        // subSelectStatement
                        case 1:
                            // A derived table: after its ")" is consumed the alias is read
                            // unconditionally, so in this path "(select ...) x" must carry an
                            // alias.
                            fs = new SQLFromQuery(SQLContext);
                            subSelectStatement(out ((SQLFromQuery)fs).SubQuery);

                            Get();
                            aliasObject(out fs.Alias);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    break;
                // functionParam
                case 1:
                    // The function name is parsed like a database object, so "public.gen(1)"
                    // yields a schema-qualified name.
                    fs = new SQLFromFunction(SQLContext);
                    dbObject(out ((SQLFromFunction)fs).Name);

                    Get();//(
                    // Params stays null when the call has no arguments; the Get() calls around it
                    // consume "(" and ")".
                    functionParametersList(out ((SQLFromFunction)fs).Params);

                    Get();//)
                    if (GetWayNode().Data== 1)
                        aliasObject(out fs.Alias);
                    break;
                // object
                case 2:
                    fs = new SQLFromObject(SQLContext);
                    // A plain table or view name; the alias is optional here, unlike the subquery
                    // case.
                    dbObject(out ((SQLFromObject)fs).FromObj);

                    if (GetWayNode().Data== 1)
                        aliasObject(out fs.Alias);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        #endregion

        #region join table

        // joinedTable : 
        //   cross_join subTableSource
        //   | [ join_type ] "join" subTableSource { "join" subTableSource } "on" expression
        public void joinedTable(out SQLFromSource js)
        {
            // Returns the next source with its join information. One branch reads a source after a
            // single separator token with no JoinKind, another reads "cross join", and the third
            // reads an optional join type, "join", the source, any nested joins, and the "on"
            // condition.
            switch (GetWayNode().Data)
            {
                case 0:
                    // One token is consumed and the source that follows gets a null JoinKind,
                    // marking it as listed without an explicit join.
                    Get();
                    subTableSource(out js);
                    js.JoinKind = null;
                    break;
                // cross_join
                case 1:
                    // Two tokens: "cross" and "join".
                    Get();
                    Get();
                    subTableSource(out js);
                    js.JoinKind = new SQLJoinKindCross(SQLContext);
                    break;
                case 2:// [ join_type ] "join" subTableSource { "join" subTableSource } "on" expression
                    {
                        SQLJoinKind SQLJoinKind = null;
                        switch (GetWayNode().Data)
                        {
                            // join_type "join"
                            case 0:
                                switch (GetWayNode().Data)
                                {
                                    // inner
                                    case 0:
                                        // "inner" is consumed here; "join" itself is consumed
                                        // after the switch.
                                        Get();
                                        SQLJoinKind = new SQLJoinKindInner(SQLContext);
                                        break;
                                    // outer
                                    case 1:
                                        switch (GetWayNode().Data)
                                        {
                                            // left
                                            case 0:
                                                // Left, right and full become their own kinds; a
                                                // following "outer" keyword only sets a flag on
                                                // them.
                                                Get();
                                                SQLJoinKind = new SQLJoinKindLeft(SQLContext);
                                                break;
                                            // right
                                            case 1:
                                                Get();
                                                SQLJoinKind = new SQLJoinKindRight(SQLContext);
                                                break;
                                            // full
                                            case 2:
                                                Get();
                                                SQLJoinKind = new SQLJoinKindFull(SQLContext);
                                                break;
                                            default:
                                                throw new Exception("Inadmissible value.");
                                        }
                                        // outer
                                        if (GetWayNode().Data== 1)
                                        {
                                            // The cast relies on the left, right and full kinds
                                            // all deriving from SQLJoinKindOuter; "left outer
                                            // join" and "left join" differ only in this flag.
                                            Get();
                                            ((SQLJoinKindOuter)SQLJoinKind).Outer = true;
                                        }
                                        break;
                                    default:
                                        throw new Exception("Inadmissible value.");
                                }
                                break;
                            // "join"
                            case 1:
                                // A bare "join" is recorded as an inner join, so it and "inner
                                // join" produce the same kind and cannot be told apart afterwards.
                                SQLJoinKind = new SQLJoinKindInner(SQLContext);
                                break;
                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        // Consumes "join" in every branch.
                        Get();
                        subTableSource(out js);

                        // { "join" subTableSource }
                        if (GetWayNode().Data== 1)
                        {
                            // When another join follows before "on", the source just read is
                            // wrapped with the nested joins into a new group, and the kind and
                            // condition below attach to that group. Example: "join b join c on b.k
                            // = c.k on a.k = b.k" — the recursive call takes "join c on b.k =
                            // c.k", and the outer condition applies to the group (b, c).
                            SQLFromGroup js2 = new SQLFromGroup(SQLContext);
                            js2.Add(js);
                            js = js2;

                            SQLFromSource fs;
                            joinedTable(out fs);
                            js2.Add(fs);

                            while (GetWayNode().Data== 1)
                            {
                                joinedTable(out fs);
                                js2.Add(fs);
                            }
                        }

                        // Set after any wrapping, so the kind belongs to the group when one was
                        // built.
                        js.JoinKind = SQLJoinKind;

                        // "on"
                        Get();
                        // The token consumed just above is "on"; the condition is a full
                        // expression stored on the source or group.
                        expression(out js.JoinOn);
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        #endregion

        #region alias for object

        // aliasObject : [ "as" ] identifier
        public void aliasObject(out SQLAliasObjectAlias a)
        {
            // AsKeyword is true only when the keyword was actually consumed, so the written form
            // can be reproduced.
            a = new SQLAliasObjectAlias(SQLContext);

            // [ "as" ]
            if (GetWayNode().Data== 1)
            {
                Get();
                a.AsKeyword = true;
            }

            // identifier
            identifier(out a.Alias);
        }

        #endregion

        #region function parameter list

        // functionParamList : [ expression { "," expression } ]
        public void functionParametersList(out SQLExpressionList parameters)
        {
            // Returns null, not an empty list, when there are no arguments; the list is created
            // only after the first argument has been parsed.
            parameters = null;
            if (GetWayNode().Data== 1)
            {
                SQLExpressionItem ei;

                expression(out ei);
                parameters = new SQLExpressionList(SQLContext);
                parameters.Add(ei);

                while (GetWayNode().Data== 1)
                {
                    Get();

                    expression(out ei);
                    parameters.Add(ei);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region expressions

        #region or/and/not

        // expressionAnd { "or" expressionAnd }
        public void expression(out SQLExpressionItem ei)
        {
            // OR level, lowest precedence. A single operand is returned as it is, and "a or b or
            // c" becomes one SQLExpressionOr with three children rather than nested pairs.
            SQLExpressionOr eor = null;

            // expressionAnd
            expressionAnd(out ei);

            // { "or" expressionAnd }
            while (GetWayNode().Data== 1)
            {
                Get();

                if (eor == null)
                {
                    // The container is created on the first "or", seeded with the operand parsed
                    // before it.
                    eor = new SQLExpressionOr(SQLContext);
                    eor.Add(ei);
                }

                // expressionAnd
                expressionAnd(out ei);
                eor.Add(ei);
            }

            if (eor != null)
                ei = eor;
        }

        // expressionNot { "and" expressionNot }
        public void expressionAnd(out SQLExpressionItem ei)
        {
            // AND level, flattened the same way one step tighter: "a and b or c" yields Or(And(a,
            // b), c) because expression calls this method for each OR operand.
            SQLExpressionAnd eand = null;

            // expressionNot
            expressionNot(out ei);

            // { "and" expressionNot }
            while (GetWayNode().Data== 1)
            {
                Get();

                if (eand == null)
                {
                    eand = new SQLExpressionAnd(SQLContext);
                    eand.Add(ei);
                }

                // expressionNot
                expressionNot(out ei);
                eand.Add(ei);
            }

            if (eand != null)
                ei = eand;
        }

        // "not" expressionNot | expressionCompare
        public void expressionNot(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data)
            {
                // "not"
                case 0:
                    // Consumes "not" and recurses, so "not not x" yields Not(Not(x)) and "not"
                    // binds tighter than AND.
                    Get();

                    expressionNot(out ei);
                    ei = new SQLExpressionNot(SQLContext, ei);
                    break;
                // expressionCompare
                case 1:

                    expressionCompare(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        #endregion

        #region comparison

        /// <summary>
        /// Equality level. The left operand may be absent (null) when the branch value says so. The
        /// right side recurses into expressionCompare, so a chain groups to the right: "a = b = c"
        /// becomes a = (b = c); when ALL, SOME or ANY follows the operator, expressionCompWithSet
        /// builds the node instead.
        /// </summary>
        public void expressionCompare(out SQLExpressionItem ei)
        {
            // expressionGreatLess не обязательный НЕТЕРМИНАЛ
            switch (GetWayNode().Data)
            {
                // nул
                case 0:
                    ei = null;
                    break;
                // expressionGreatLess
                case 1:
                    expressionGreatLess(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // "=" | "<>" | "!=" | "IS DISTINCT FROM" | "IS NOT DISTINCT FROM"
            if (GetWayNode().Data== 1)
            {
                Get();
                // The operator text, e.g. "<>" or "!=", is taken from the token just consumed.
                SQLOperator o = new SQLOperator(SQLContext, t.val);

                switch (GetWayNode().Data)
                {
                    case 0:
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                        expressionCompare(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    case 1:
                        expressionCompWithSet(ei, o, out ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        /// <summary>
        /// Relational level. This is neither a loop nor recursion: at most one of &gt;=, &lt;=,
        /// &gt;, &lt; is taken here, and its right operand is parsed at the logical level.
        /// </summary>
        public void expressionGreatLess(out SQLExpressionItem ei)
        {
            // expressionLogical не обязательный НЕТЕРМИНАЛ
            switch (GetWayNode().Data)
            {
                // nул
                case 0:
                    ei = null;
                    break;
                // expressionLogical
                case 1:
                    expressionLogical(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // ">=" | "<=" | ">" | "<"
            if (GetWayNode().Data== 1)
            {
                // Both cases consume one token; the operator is identified only by its text, read
                // from t.val afterwards.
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

                SQLOperator o = new SQLOperator(SQLContext, t.val);

                switch (GetWayNode().Data)
                {
                    case 0:
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                        expressionLogical(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    case 1:
                        expressionCompWithSet(ei, o, out ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        /// <summary>
        /// Builds a comparison against a set: e is the left operand already parsed and o the
        /// operator before the quantifier. The quantifier sets CompareType, then the parenthesised
        /// part is an expression or a subquery, e.g. "x &gt; any (select y from t)" gives
        /// SQLExpressionCompWithSubQuery with CompareType Any.
        /// </summary>
        public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
        {
            SQLCompareWithSet CompareType = SQLCompareWithSet.All;

            switch (GetWayNode().Data)
            {
                // all
                case 0:
                    Get();
                    CompareType = SQLCompareWithSet.All;
                    break;
                // some
                case 1:
                    Get();
                    CompareType = SQLCompareWithSet.Some;
                    break;
                // any
                case 2:
                    Get();
                    CompareType = SQLCompareWithSet.Any;
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // Consumes "("; the matching ")" is consumed after either branch.
            Get(); //"("
            switch (GetWayNode().Data)
            {
                case 0:
                    ei = new SQLExpressionCompWithSetExpression(SQLContext, e, o);
                    // The set side is a single full expression, stored as RExpression.
                    expression(out ((SQLExpressionCompWithSetExpression)ei).RExpression);
                    break;
                case 1:
                    ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
                    subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
            // The cast after this assumes both node types built above derive from
            // SQLExpressionCompWithSet.
            Get(); //")"

            ((SQLExpressionCompWithSet)ei).CompareType = CompareType;
        }

        #endregion

        #region logical

        // [not] between | overlaps | [not] like
        public void expressionLogical(out SQLExpressionItem ei)
        {
            // Exactly one of the three forms is taken per call, so BETWEEN, OVERLAPS and LIKE are
            // alternatives at this level and do not chain with one another.
            switch (GetWayNode().Data)
            {
                // expressionBetween
                case 0:
                    expressionBetween(out ei);
                    break;
                // expressionOvelaps
                case 1:
                    expressionOvelaps(out ei);
                    break;
                // expressionLike
                case 2:
                    expressionLike(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// new[not] between
        /// expressionIn { [ "not" ] "between" expressionOper "and" expressionOper }
        /// </summary>
        public void expressionBetween(out SQLExpressionItem ei)
        {
            // expressionIn | empty
            switch (GetWayNode().Data)
            {
                // The left operand may be empty; otherwise it comes from the IN level, so "x in
                // (1, 2) between a and b" is legal input here.
                case 0:// null
                    ei = null;
                    break;
                case 1:// expressionIn
                    expressionIn(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // { ["not"] "between" expressionOper "and" expressionOper }
            while (GetWayNode().Data== 1)
            {
                // Each BETWEEN wraps what was parsed so far, so repeated clauses nest to the left.
                SQLExpressionBetween be = new SQLExpressionBetween(SQLContext);
                be.LExpression = ei;
                ei = be;

                if (GetWayNode().Data== 1)
                {
                    // An optional "not" before "between" is stored as HaveNot on this node only.
                    Get();
                    be.HaveNot = true;
                }

                // Consumes "between".
                Get();

                // expressionOper
                expressionOper(out be.Min);
                // Consumes "and" as a separator; the bounds are parsed at operator level, which
                // has no AND handling, so the "and" is not absorbed into the lower bound.
                Get();
                // expressionOper
                expressionOper(out be.Max);
            }
        }

        //new
        /// <summary>
        /// The SQL statement: <br/>
        /// SELECT ... FROM ... WHERE Arg1 overlaps Arg2 Arg2 is a pair of date or numeric expressions, where the first element of the pair represents a point in time or numeric and the second element represents either a point in time or a length. Note that a row consists of a point and a length. A length of 0 is allowed. For example:
        /// Arg1StartDate, Arg1EndDate overlaps Arg2StartDate, Arg2EndDate
        /// 1, 1+5 overlaps 1+7, 1
        /// </summary>
        public void expressionOvelaps(out SQLExpressionItem ei)
        {
            // Expects "(" begin "," end ")" overlaps "(" begin "," end ")", each of the four
            // bounds parsed at operator level; the node is returned even before its fields are
            // filled.
            SQLExpressionOverlaps eOverlaps = new SQLExpressionOverlaps(SQLContext);
            ei = eOverlaps;

            Get(); //(

            //Arg1StartDate
            expressionOper(out eOverlaps.LeftBegin);
            Get(); //,

            //Arg1EndDate
            expressionOper(out eOverlaps.LeftEnd);
            Get(); //)

            // Consumes "overlaps" between the two pairs.
            Get(); //overlaps
            Get(); //(

            //Arg2StartDate
            expressionOper(out eOverlaps.RightBegin);
            Get(); //,

            //Arg2EndDate
            expressionOper(out eOverlaps.RightEnd);
            Get(); //)
        }

        /// <summary>
        /// new[not] like/ilike/simtlar to
        /// </summary>
        public void expressionLike(out SQLExpressionItem ei)
        {
            SQLExpressionLikeTemplate es = new SQLExpressionLikeTemplate(SQLContext);
            ei = es;

            // exprOper | empty
            switch (GetWayNode().Data)
            {
                case 0:// null
                    es.LExpression = null;
                    break;
                case 1:// exprOper
                    expressionOper(out es.LExpression);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            if (GetWayNode().Data== 1)
            {
                // An optional "not" before the operator is stored as HaveNot.
                Get();//not
                es.HaveNot = true;
            }

            // The operator is stored as fixed text rather than token text: "Like", "ILike" or
            // "Similar To", the last consuming two tokens.
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();//like
                    es.LikeOperator = "Like";
                    break;
                case 1:
                    Get();//ilike
                    es.LikeOperator = "ILike";
                    break;
                case 2:
                    Get();//simtlar
                    Get();//to
                    es.LikeOperator = "Similar To";
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // The pattern is parsed at operator level, so "name like 'a' || '%'" keeps the
            // concatenation as the pattern.
            expressionOper(out es.Like);

            //[{escape expr}]
            if (GetWayNode().Data== 1)
            {
                // ESCAPE is optional; without it Escape stays unset.
                Get();//escape
                
                expressionOper(out es.Escape);
            }
        }

        #endregion

        #region operators

        // operator может иметь составную структуру
        //  расширения Operator_: опереаторы ассоциированные с типом данных
        public void expressionOper(out SQLExpressionItem ei)
        {
            // expressionIsNotNull | empty
            switch (GetWayNode().Data)
            {
                // Generic operator level: the left operand may be empty, otherwise it comes from
                // the NOTNULL level.
                case 0:// null
                    ei = null;
                    break;
                case 1:// expressionIsNotNull
                    expressionIsNotNull(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            while (GetWayNode().Data== 1)
            {
                // Binary operators apply left to right: "a || b || c" becomes (a || b) || c. Each
                // operator is read by SQLOperator, so the OPERATOR(schema.op) form is accepted
                // too, and ALL, SOME or ANY after the operator goes to expressionCompWithSet.
                SQLExpressionOperatorBinary eb;

                SQLOperator OperatorName;
                SQLOperator(out OperatorName);

                switch (GetWayNode().Data)
                {
                    case 0:
                        // expressionIsNotNull
                        eb = new SQLExpressionOperatorBinary(SQLContext, ei, OperatorName);
                        ei = eb;
                        expressionIsNotNull(out eb.RExpression);
                        break;
                    case 1:
                        expressionCompWithSet(ei, OperatorName, out ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }

            while (GetWayNode().Data== 1)
            {
                // operator (postfix)
                SQLExpressionOperatorPostfix eo = new SQLExpressionOperatorPostfix(SQLContext, ei);
                // Postfix operators are read only after all binary ones, each wrapping the current
                // expression.
                ei = eo;
                SQLOperator(out eo.OperatorObj);
            }
        }

        // expressionOper { [ "not" ] "in" "(" expressionList ")" }
        public void expressionIn(out SQLExpressionItem ei)
        {
            bool HaveNot = false;

            // expressionOper | empty
            switch (GetWayNode().Data)
            {
                // The left operand may be empty; otherwise it comes from the operator level.
                case 0:// null
                    ei = null;
                    break;
                case 1:// expressionOper
                    expressionOper(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            // { "in" expressionList }
            while (GetWayNode().Data== 1)
            {
                //"not"
                if (GetWayNode().Data== 1)
                {
                    Get();
                    HaveNot = true;
                }

                // Consumes "in" and then "(".
                Get();//"in"
                Get();
                switch (GetWayNode().Data)
                {
                    // subSelectStatement
                    case 0:
                        // A subquery inside the parentheses becomes SQLExpressionInSubQuery.
                        ei = new SQLExpressionInSubQuery(SQLContext, ei);
                        subSelectStatement(out ((SQLExpressionInSubQuery)ei).SubQuery);
                        break;
                    // setItems
                    case 1:
                        // A value list becomes SQLExpressionInSet; each item is a full expression.
                        ei = new SQLExpressionInSet(SQLContext, ei);
                        expressionsList(out ((SQLExpressionInSet)ei).SetItems);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
                ((SQLExpressionIn)ei).HaveNot = HaveNot;

                // Consumes ")"; the loop then allows another IN test that wraps this one.
                Get();//")"
            }
        }

        /// <summary>
        /// Expression list
        /// в одном выражении
        /// </summary>
        public void expressionsList(out SQLExpressionList el)
        {
            // Always returns a list with at least one item; items are full expressions, each later
            // one after a separator token.
            el = new SQLExpressionList(SQLContext);
            SQLExpressionItem ei;
            expression(out ei);
            el.Add(ei);

            while (GetWayNode().Data== 1)
            {
                Get();

                expression(out ei);
                el.Add(ei);
            }
        }

        // expressionIsNull }
        public void expressionIsNotNull(out SQLExpressionItem ei)
        {
            // expressionIsNull | empty
            switch (GetWayNode().Data)
            {
                case 0:// null
                    ei = null;
                    break;
                case 1:// expressionIsNull
                    expressionIsNull(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            while (GetWayNode().Data== 1)
            {
                // Each iteration consumes one token and wraps the expression, so two in a row give
                // NotNull(NotNull(x)).
                Get();
                ei = new SQLExpressionNotNull(SQLContext, ei);
            }
        }

        /// <summary>
        /// Логический оператор
        /// </summary>
        public void SQLOperator(out SQLOperator op)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    // Plain operator: its text comes straight from the consumed token.
                    Get();
                    op = new SQLOperator(SQLContext);
                    op.OperatorName = t.val;
                    break;
                case 1:
                    // OPERATOR(...) form: "OPERATOR(pg_catalog.+)" yields a PostgreSQLOperator
                    // with SchemaName pg_catalog and OperatorName "+"; without a schema only
                    // OperatorName is set.
                    Get();//OPERATOR
                    Get();//(
                    op = new PostgreSQLOperator(SQLContext);
                    //[identifier. ]
                    if (GetWayNode().Data== 1)
                    {
                        identifier(out ((PostgreSQLOperator)op).SchemaName);
                        Get();//.
                    }
                    // Consumes the operator symbol itself; its text becomes OperatorName.
                    Get();//operator
                    op.OperatorName = t.val;
                    // Consumes ")".
                    Get();//)
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        // expressionIsCheck{ "is" [ "not" ] "null" }
        public void expressionIsNull(out SQLExpressionItem ei)
        {
            // expressionIsCheck | empty
            switch (GetWayNode().Data)
            {
                case 0:// null
                    ei = null;
                    break;
                case 1:// expressionIsCheck
                    expressionIsCheck(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            while (GetWayNode().Data== 1)
            {
                // Each token here is a one-token null test that wraps the expression in
                // SQLExpressionIsNullOp.
                Get();
                ei = new SQLExpressionIsNullOp(SQLContext, ei);
            }
        }

        // expressionAdd { "is" [ "not" ] ( true | false | null | unknown ) }
        public void expressionIsCheck(out SQLExpressionItem ei)
        {
            bool HaveNot = false;

            // expressionAdd | empty
            switch (GetWayNode().Data)
            {
                case 0:// null
                    ei = null;
                    break;
                case 1:// expressionAdd
                    expressionAdd(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            while (GetWayNode().Data== 1)
            {
                // Consumes "is"; an optional "not" follows, then one of true, false, null or
                // unknown, e.g. "x is not true" gives SQLExpressionIsTrue with HaveNot set.
                Get();
                HaveNot = false;

                if (GetWayNode().Data== 1)
                {
                    Get();
                    HaveNot = true;
                }

                switch (GetWayNode().Data)
                {
                    // true
                    case 0:
                        Get();
                        ei = new SQLExpressionIsTrue(SQLContext, ei);
                        break;
                    // false
                    case 1:
                        Get();
                        ei = new SQLExpressionIsFalse(SQLContext, ei);
                        break;
                    // null
                    case 2:
                        Get();
                        ei = new SQLExpressionIsNull(SQLContext, ei);
                        break;
                    // unknown
                    case 3:
                        Get();
                        ei = new SQLExpressionIsUnknown(SQLContext, ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }

                ((SQLExpressionIs)ei).HaveNot = HaveNot;
            }
        }
        /// <summary>
        /// "+" | "-"
        /// </summary>
        public void expressionAdd(out SQLExpressionItem ei)
        {
            // expressionFactor
            expressionFactor(out ei);

            // Additive operators loop left to right, so "a - b + c" becomes (a - b) + c. Operands
            // come from expressionFactor, which is why "1 + 2 * 3" yields 1 + (2 * 3).
            while (GetWayNode().Data== 1)
            {
                switch (GetWayNode().Data)
                {
                    // +
                    case 0:
                        Get();
                        break;
                    // -
                    case 1:
                        Get();
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }

                // The operator text comes from the token consumed in the switch above.
                SQLOperator op = new SQLOperator(SQLContext, t.val);

                switch (GetWayNode().Data)
                {
                    case 0:
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
                        //expressionFactor
                        expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    case 1:
                        // ALL, SOME or ANY after "+" or "-" makes the set comparison the new
                        // current expression.
                        expressionCompWithSet(ei, op, out ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        /// <summary>
        /// "*" | "/" | "%"
        /// </summary>
        public void expressionFactor(out SQLExpressionItem ei)
        {
            // expressionExp
            expressionExp(out ei);

            // Multiplicative level, left-associative: "8 / 4 * 2" becomes (8 / 4) * 2.
            while (GetWayNode().Data== 1)
            {
                switch (GetWayNode().Data)
                {
                    // *
                    case 0:
                        Get();
                        break;
                    // /
                    case 1:
                        Get();
                        break;
                    // %
                    case 2:
                        Get();
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }

                // The operator text comes from whichever of "*", "/" or "%" was just consumed.
                SQLOperator op = new SQLOperator(SQLContext, t.val);

                switch (GetWayNode().Data)
                {
                    case 0:
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, op);
                        expressionExp(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    case 1:
                        expressionCompWithSet(ei, op, out ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        /// <summary>
        /// expressionUnary { "^" expressionUnary }
        /// </summary>
        public void expressionExp(out SQLExpressionItem ei)
        {
            // expressionUnary
            expressionUnary(out ei);

            // { "^" expressionUnary }
            while (GetWayNode().Data== 1)
            {
                // "^" is consumed before the switch, so in the plain branch t.val is the operator
                // text, while the set-comparison branch builds "^" from a literal. The loop makes
                // "2 ^ 3 ^ 2" into (2 ^ 3) ^ 2.
                Get();

                switch (GetWayNode().Data)
                {
                    // "^"
                    case 0:
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, t.val);

                        //expressionUnary
                        expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    case 1:
                        expressionCompWithSet(ei, new SQLOperator(SQLContext, "^"), out ei);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }

        public void expressionUnary(out SQLExpressionItem ei)
        {
            // Prefix signs recurse, so "- -x" gives Prefix(-, Prefix(-, x)). A sign binds tighter
            // than "^": "-2 ^ 2" becomes (-2) ^ 2.
            switch (GetWayNode().Data)
            {
                // ( "+" | "-" ) expressionUnary
                case 0:
                    switch (GetWayNode().Data)
                    {
                        // +
                        case 0:
                            Get();
                            break;
                        // -
                        case 1:
                            Get();
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    // The sign's text from the token just consumed becomes the prefix operator.
                    ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
                    expressionUnary(out ((SQLExpressionOperatorPrefix)ei).LExpression);
                    break;
                // expressionArrayElement
                case 1:
                    expressionArrayElement(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// expressionCast { "[" expression [ ":" expression ] "]" }
        /// </summary>
        public void expressionArrayElement(out SQLExpressionItem ei)
        {
            // Subscripts apply to the cast result and repeat: "arr[2:4]" gives BeginIndex 2 and
            // EndIndex 4, and "m[1][2]" nests twice, the outer selection wrapping the inner one.
            expressionCast(out ei);
            while (GetWayNode().Data== 1)
            {
                PostgreSQLExpressionArraySelection ea = new PostgreSQLExpressionArraySelection(SQLContext, ei);
                ei = ea;

                // Consumes "["; the bounds are full expressions, and the later Get() consumes "]".
                Get();//[

                //expression
                expression(out ea.BeginIndex);

                // [ ":" expression ]
                if (GetWayNode().Data== 1)
                {
                    Get();

                    expression(out ea.EndIndex);
                }

                Get();//]
            }
        }

        public void expressionCast(out SQLExpressionItem ei)
        {
            // Casts chain left to right: "x::int::text" becomes a cast to text wrapping a cast to
            // int. The Get() in the loop consumes the cast token before SQLType reads the target
            // type.
            expressionTerm(out ei);
            while (GetWayNode().Data== 1)
            {
                Get();

                SQLExpressionCastOperator eco = new SQLExpressionCastOperator(SQLContext, ei);
                ei = eco;

                SQLType(out eco.CastToType);
            }
        }

        #endregion

        #endregion
    }
}
