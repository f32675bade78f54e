/*
 * Parses one SELECT dialect in two passes over the same token stream. The methods ending in
 * WayCalc walk the rules written in the BNF comments. They try every alternative on copies of a
 * WayPointList and record a numbered marker with AddWayNode at each optional part, loop and
 * choice. The methods without that suffix consume tokens with Get and build the SQL* and Ast*
 * tree, reading those markers back with GetWayNode in the same order and never looking at token
 * kinds. All OptN, IterN and AltN helpers share one shape: they borrow scratch lists from
 * Helpers.WayPointListCache, give them back in finally, and merge each branch's paths into the
 * caller's list. So any AddWayNode call added, removed or reordered must be matched in the
 * building twin, or every later decision is read out of step.
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Grammar-specific parser that declares no fields. Get, t, AddWayNode, GetWayNode, Expect,
    /// CheckLAToken, SQLContext, ServerVersion and fStrictLogicalExpressions are all inherited,
    /// since none is declared here.
    /// </summary>
    internal class FirebirdParser : BaseParser
    {
        /// <summary>
        /// Hands the scanner and context straight to the base constructor; this class adds no
        /// set-up of its own.
        /// </summary>
        public FirebirdParser(BaseScanner AScanner, BaseSQLContext ASQLContext)
            : base(AScanner, ASQLContext)
        {
        }

// BNF
/*
    <Firebird> ::= <selectStatement> ( t_SEMICOLON )? .
 */
        protected void Opt1(WayPointList ends)
        {
            // An empty ends list means no path reached this rule, so nothing is recorded and no
            // scratch list is borrowed; every Opt, Iter and Alt helper starts with this guard.
            if (ends.Count == 0) return;
            // list_end0 will carry the paths that skip the trailing semicolon; it comes from
            // Helpers.WayPointListCache and goes back in the finally block even when Expect or a
            // nested rule throws.
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                // Copying before anything is consumed lets the skip branch start from exactly the
                // positions the take branch starts from.
                list_end0.CopyFrom(ends);
                // Marker 0 on the skip copy is what Firebird() later reads as "no semicolon"; it
                // is added without a lookahead check, so the skip path stays open even when a
                // semicolon does follow.
                AddWayNode(list_end0, 0);
                // The take branch is explored only through a lookahead check for token 13, the
                // t_SEMICOLON of the BNF line above.
                if (CheckLAToken(ends,new  int[]{13}))
                {
                    // Marker 1 is the value that makes Firebird() call Get() once to consume the
                    // token.
                    AddWayNode(ends, 1);
                    Expect(ends, 13);
                }
                // Merging the skip copy back leaves ends holding the outcome of both branches, so
                // the caller continues from every position either one reached.
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Top rule of the WayCalc pass; Firebird() reads its markers in the same order, first all
        /// that selectStatementWayCalc records and then the single one from Opt1.
        /// </summary>
        public void FirebirdWayCalc(
            WayPointList ends
        ) {
            // selectStatementWayCalc has its own optional semicolon (Opt5), so together with Opt1
            // the rules allow one semicolon from each rule.
            selectStatementWayCalc(ends);
            Opt1(ends);
        }

/*
    <selectStatement> ::= ( <withClause> )? <queryExpression> ( <orderByClause> )? ( <forUpdateClause> )? ( t_SEMICOLON )? .
 */
        protected void Opt2(WayPointList ends)
        {
            // Optional WITH clause in front of the query; selectStatement reads this marker before
            // anything else.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                // Unlike Opt1, the skip copy is marked 0 only inside a lookahead check for token
                // 37, the token selectClauseWayCalc expects first, so the "no WITH" path is tied
                // to a statement that starts with that token.
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{37}))
                {
                    AddWayNode(list_end0, 0);
                }
                // Token 18 is the first token withClauseWayCalc expects; the check here only picks
                // the branch, and withClauseWayCalc consumes it through its own Expect.
                if (CheckLAToken(ends,new  int[]{18}))
                {
                    AddWayNode(ends, 1);
                    // No Expect precedes this call because withClauseWayCalc expects token 18
                    // itself.
                    withClauseWayCalc(ends);
                }
                // The result holds both the WITH and no-WITH paths; when the lookahead fits
                // neither, ends gets only what the two checks left behind.
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional ORDER BY after the query: token 23 is the first token orderByClauseWayCalc
        /// expects, and marker 1 makes selectStatement call orderByClause.
        /// </summary>
        protected void Opt3(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The skip marker is unconditional here because many different tokens may follow a
                // statement without ORDER BY.
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{23}))
                {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional locking clause; token 14 is the first token forUpdateClauseWayCalc expects, and
        /// marker 1 sends selectStatement into forUpdateClause.
        /// </summary>
        protected void Opt4(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{14}))
                {
                    AddWayNode(ends, 1);
                    forUpdateClauseWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional semicolon belonging to selectStatement itself; selectStatement consumes it with
        /// a bare Get() and stores nothing.
        /// </summary>
        protected void Opt5(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{13}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 13);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The five calls fix the order of the markers selectStatement reads: WITH choice, the
        /// query's markers, ORDER BY choice, locking-clause choice, semicolon choice.
        /// </summary>
        public void selectStatementWayCalc(
            WayPointList ends
        ) {
            // Runs first because its marker is the first one selectStatement reads; moving it
            // would shift every later decision.
            Opt2(ends);
            queryExpressionWayCalc(ends);
            Opt3(ends);
            Opt4(ends);
            Opt5(ends);
        }

/*
    <withClause> ::= t_WITH ( <Recursive> )? <withClauseItem> ( t_COMMA <withClauseItem> )* .
 */
        protected void Opt6(WayPointList ends)
        {
            // Optional RECURSIVE after WITH, checked as token 19; withClause stores a keyword node
            // when it reads marker 1.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The set {9, 11, 47, 8, 12, 4, 48, 10, 5} is the union of the tokens Alt2 checks
                // for its three alternatives, i.e. every token an identifier can start with. The
                // skip copy is marked only under it because withClauseItemWayCalc begins with an
                // identifier.
                if (CheckLAToken(list_end0,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{19}))
                {
                    AddWayNode(ends, 1);
                    // The token is consumed here in the WayCalc pass; withClause consumes it with
                    // Get() when it sees marker 1.
                    Expect(ends, 19);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Loop for the ", withClauseItem" repetitions after the first item; withClause's while
        /// loop reads one marker per pass.
        /// </summary>
        protected void Iter1(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                // The exit copy is taken before any repetition and marked 0, which covers a WITH
                // clause that has a single item.
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // Each pass extends ends by one comma (token 17) and one further withClauseItem.
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        withClauseItemWayCalc(ends);
                        // After an item completes, the paths in ends are passed to
                        // ListAddWithWayNode with list_end0 and 0; this is the only route by which
                        // completed repetitions reach the result, and the 0 is what stops
                        // withClause's loop at that point.
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                // The collected exits, one per repetition count, replace the caller's paths.
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Produces the marker sequence withClause reads: RECURSIVE choice, the first item's
        /// markers, then a 1 for each further item and a closing 0.
        /// </summary>
        public void withClauseWayCalc(
            WayPointList ends
        ) {
            // Token 18 is mandatory here, so it records no marker; withClause consumes it with its
            // first Get().
            Expect(ends, 18);
            Opt6(ends);
            withClauseItemWayCalc(ends);
            Iter1(ends);
        }

/*
    <queryExpression> ::= <subQueryExpression> ( ( UNION ) ( All )? <subQueryExpression> )* .
 */
        protected void Iter2(WayPointList ends)
        {
            // Repeats "UNION [ALL] query" after the first subquery; token 27 is the union token,
            // and queryExpression stores its text as the operator.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // Marker 0 on the exit copy covers a query expression with no UNION at all.
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{27}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 27);
                        // Opt7 runs between the union token and the next query so queryExpression
                        // reads the ALL marker before it descends into the next subquery.
                        Opt7(ends);
                        subQueryExpressionWayCalc(ends);
                        // Each finished union part becomes an exit candidate marked 0, ending
                        // queryExpression's while loop there.
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional ALL after the union token.
        /// </summary>
        protected void Opt7(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The skip copy is marked only under a check for token 37, the token that starts
                // the following query's select clause.
                if (CheckLAToken(list_end0,new  int[]{37}))
                {
                    AddWayNode(list_end0, 0);
                }
                // Token 28 is the same token that Alt4 offers as ALL at the start of a select
                // clause.
                if (CheckLAToken(ends,new  int[]{28}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 28);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// One subquery followed by any number of union parts; subQueryExpressionWayCalc is a plain
        /// alias of querySpecificationWayCalc.
        /// </summary>
        public void queryExpressionWayCalc(
            WayPointList ends
        ) {
            subQueryExpressionWayCalc(ends);
            Iter2(ends);
        }

/*
    <orderByClause> ::= t_ORDER t_BY <orderByItem> ( t_COMMA <orderByItem> )* .
 */
        protected void Iter3(WayPointList ends)
        {
            // ORDER BY items after the first, each introduced by token 17; orderByClause's loop
            // reads one marker per pass.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        orderByItemWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Tokens 23 and 24 are mandatory, so they record no marker; orderByClause consumes them
        /// with two plain Get() calls before its first item.
        /// </summary>
        public void orderByClauseWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 23);
            Expect(ends, 24);
            orderByItemWayCalc(ends);
            Iter3(ends);
        }

        /// <summary>
        /// Optional column list of the locking clause: token 16 followed by one or more columns.
        /// forUpdateClause reads this marker and then Iter4's.
        /// </summary>
        protected void Opt8(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The skip branch is marked unconditionally, so a locking clause without a column
                // list is always explored.
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{16}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 16);
                    // The first column is mandatory once token 16 is present; Iter4 handles the
                    // comma-separated rest.
                    dbColumnWayCalc(ends);
                    Iter4(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Further locking columns, each after token 17, read one per pass by forUpdateClause's
        /// inner while loop.
        /// </summary>
        protected void Iter4(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        dbColumnWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Two mandatory tokens, 14 and 15, then the optional column list; forUpdateClause consumes
        /// the first two with two Get() calls.
        /// </summary>
        public void forUpdateClauseWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 14);
            Expect(ends, 15);
            Opt8(ends);
        }

        /// <summary>
        /// Optional qualifier in front of a column name. Both branches start with an identifier, so
        /// lookahead cannot choose; both are explored and only the Expect(102) after the identifier
        /// separates them.
        /// </summary>
        protected void Opt9(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The skip copy is marked only when the lookahead can start the identifier that
                // dbColumnWayCalc reads next.
                if (CheckLAToken(list_end0,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                {
                    AddWayNode(ends, 1);
                    // For T 102 C the take branch covers T and token 102, and dbColumnWayCalc's
                    // own identifier then covers C; for a bare C only the skip branch continues.
                    identifierWayCalc(ends);
                    Expect(ends, 102);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// A column is an optional qualifier plus a name; dbColumn reads Opt9's marker first, then
        /// the markers of one or two identifiers.
        /// </summary>
        public void dbColumnWayCalc(
            WayPointList ends
        ) {
            Opt9(ends);
            identifierWayCalc(ends);
        }

/*
    <subSelectStatement> ::= <queryExpression> ( <orderByClause> )? .
 */
        protected void Opt10(WayPointList ends)
        {
            // Optional ORDER BY inside a subquery; subSelectStatementWayCalc has no locking clause
            // or semicolon, unlike selectStatementWayCalc.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{23}))
                {
                    AddWayNode(ends, 1);
                    orderByClauseWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Used wherever a query sits inside parentheses (WITH items, IN lists, EXISTS and similar
        /// tests, scalar subqueries, derived tables).
        /// </summary>
        public void subSelectStatementWayCalc(
            WayPointList ends
        ) {
            queryExpressionWayCalc(ends);
            Opt10(ends);
        }

/*
    <aliasExpressionList> ::= <aliasExpression> ( t_COMMA <aliasExpression> )* .
 */
        protected void Iter5(WayPointList ends)
        {
            // Further alias names after the first, each after token 17; aliasExpressionList reads
            // one marker per pass.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        aliasExpressionWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Column names of a WITH item, at least one.
        /// </summary>
        public void aliasExpressionListWayCalc(
            WayPointList ends
        ) {
            aliasExpressionWayCalc(ends);
            Iter5(ends);
        }

/*
    <aliasExpression> ::= <identifier> | <stringLiteral> .
 */
        protected void Alt1(WayPointList ends)
        {
            // Choice between an identifier and a string literal; aliasExpression switches on the
            // index recorded here.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                // MoveFrom empties ends into list_end0, so each alternative starts from its own
                // copy and the caller's list is rebuilt only from what the alternatives produce.
                list_end0.MoveFrom(ends);
                // list_end1 gathers the outcome of every alternative that matched; it also goes
                // back to the cache in its own finally.
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // Alternative 0 runs only when the lookahead can start an identifier.
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        // The identifier branch's progress is saved before ends is overwritten for
                        // the next alternative.
                        list_end1.AddFrom(ends);
                    }
                    // Reloading from list_end0 drops the first alternative's progress so the
                    // string branch starts at the same positions.
                    ends.CopyFrom(list_end0);
                    // Token 7 is the only token stringLiteralWayCalc expects.
                    if (CheckLAToken(ends,new  int[]{7}))
                    {
                        AddWayNode(ends, 1);
                        stringLiteralWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    // The union of both alternatives becomes the result that the caller continues
                    // from.
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// aliasExpression reads index 0 for an identifier and 1 for a string literal.
        /// </summary>
        public void aliasExpressionWayCalc(
            WayPointList ends
        ) {
            Alt1(ends);
        }

/*
    <withClauseItem> ::= <identifier> ( t_op2 <aliasExpressionList> t_op3 )? AS t_op2 <subSelectStatement> t_op3 .
 */
        protected void Opt11(WayPointList ends)
        {
            // Optional parenthesised column list of a WITH item: token 20, the alias list, token
            // 21.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The skip copy is marked only under a check for token 22, the token
                // withClauseItemWayCalc expects right after this option.
                if (CheckLAToken(list_end0,new  int[]{22}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{20}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 20);
                    aliasExpressionListWayCalc(ends);
                    Expect(ends, 21);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Markers in the order withClauseItem reads them: the name, the column-list choice, the
        /// alias markers if present, then the subquery's markers.
        /// </summary>
        public void withClauseItemWayCalc(
            WayPointList ends
        ) {
            identifierWayCalc(ends);
            Opt11(ends);
            // Tokens 22, 20 and 21 are mandatory and record nothing. withClauseItem consumes them
            // with its three bare Get() calls around subSelectStatement.
            Expect(ends, 22);
            Expect(ends, 20);
            subSelectStatementWayCalc(ends);
            Expect(ends, 21);
        }

/*
    <identifier> ::= t_ID | t_CASE01 | <keywordAsIdentifier> .
 */
        protected void Alt2(WayPointList ends)
        {
            // Three identifier forms: token 4 (index 0), token 5 (index 1) and a keyword from
            // Alt49's set (index 2). identifier() uses the index to decide how to read the name.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // Token 4 becomes a plain identifier built from the token text.
                    if (CheckLAToken(ends,new  int[]{4}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 4);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Token 5 becomes an identifier with its first and last characters stripped.
                    if (CheckLAToken(ends,new  int[]{5}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 5);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // These seven tokens are exactly the ones Alt49 lists, so a keyword from that
                    // set can serve as a name.
                    if (CheckLAToken(ends,new  int[]{8, 9, 48, 11, 10, 12, 47}))
                    {
                        AddWayNode(ends, 2);
                        keywordAsIdentifierWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Every rule that reads a name goes through here, so the identifier-start set checked
        /// before those calls must stay in step with Alt2.
        /// </summary>
        public void identifierWayCalc(
            WayPointList ends
        ) {
            Alt2(ends);
        }

/*
    <orderByItem> ::= <expression> ( ASC | DESC )? .
 */
        protected void Opt12(WayPointList ends)
        {
            // Optional sort direction after an ORDER BY expression, tokens 25 and 26.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // Marker 0 on the skip copy leaves the item's Sort at whatever SQLOrderByItem
                // starts with.
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{25, 26}))
                {
                    AddWayNode(ends, 1);
                    // Alt3 records a second marker after Opt12's, so orderByItem reads two markers
                    // for an explicit direction.
                    Alt3(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 25 and index 1 is token 26; orderByItem only sets Sort to Desc for
        /// index 1 and merely consumes the token for index 0.
        /// </summary>
        protected void Alt3(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{25}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 25);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{26}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 26);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The expression's markers come before the direction markers, matching orderByItem's call
        /// order.
        /// </summary>
        public void orderByItemWayCalc(
            WayPointList ends
        ) {
            expressionWayCalc(ends);
            Opt12(ends);
        }

/*
    <expression> ::= <expressionAdd> .
 */
        public void expressionWayCalc(
            WayPointList ends
        ) {
            // expression is only the additive level; comparisons, NOT, AND and OR are handled by
            // expressionLogicalWayCalc, which calls back down here.
            expressionAddWayCalc(ends);
        }

/*
    <subQueryExpression> ::= <querySpecification> .
 */
        public void subQueryExpressionWayCalc(
            WayPointList ends
        ) {
            // A subquery expression is exactly one query specification; unions are handled a level
            // up in Iter2.
            querySpecificationWayCalc(ends);
        }

/*
    <querySpecification> ::= <selectClause> ( <fromClause> )? ( t_WHERE <expressionLogical> )? ( <groupByList> )? ( t_HAVING <expressionLogical> )? ( <planExpression> )? .
 */
        protected void Opt13(WayPointList ends)
        {
            // Optional FROM clause, checked as token 94, the token fromClauseWayCalc expects
            // first.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{94}))
                {
                    AddWayNode(ends, 1);
                    fromClauseWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        protected void Opt14(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // WHERE is token 29. It is expected here, not in a sub-rule, so querySpecification
                // consumes it itself with Get() before calling expressionLogical.
                if (CheckLAToken(ends,new  int[]{29}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 29);
                    expressionLogicalWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        protected void Opt15(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // Token 42 is the first token groupByListWayCalc expects; groupByList consumes it.
                if (CheckLAToken(ends,new  int[]{42}))
                {
                    AddWayNode(ends, 1);
                    groupByListWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        protected void Opt16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // HAVING is token 30 and, like WHERE, querySpecification consumes it itself.
                if (CheckLAToken(ends,new  int[]{30}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 30);
                    expressionLogicalWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        protected void Opt17(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // Token 31 is the first token planExpressionWayCalc expects.
                if (CheckLAToken(ends,new  int[]{31}))
                {
                    AddWayNode(ends, 1);
                    planExpressionWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The optional parts must be recorded in this order because querySpecification tests its
        /// markers as FROM, WHERE, GROUP BY, HAVING, PLAN.
        /// </summary>
        public void querySpecificationWayCalc(
            WayPointList ends
        ) {
            selectClauseWayCalc(ends);
            Opt13(ends);
            Opt14(ends);
            Opt15(ends);
            Opt16(ends);
            Opt17(ends);
        }

/*
    <selectClause> ::= SELECT ( TRANSACTION <identifier> )? ( ( First ( Skip )? ) )? ( ( ALL ) | ( <distinct> ) )? <selectList> .
 */
        protected void Opt18(WayPointList ends)
        {
            // Optional "token 38 identifier" right after SELECT; selectClause stores the
            // identifier in the extender's Transaction.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{38}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 38);
                    identifierWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional "token 39 number [token 40 number]" part. selectClause builds a
        /// SQLSubQueryFirstSkipClause from the number token texts.
        /// </summary>
        protected void Opt19(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{39}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 39);
                    // Token 1 is the count; selectClause takes it from t.val right after consuming
                    // it.
                    Expect(ends, 1);
                    // The second pair is nested inside the first, so it can appear only after the
                    // first pair.
                    Opt20(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional "token 40 number" pair inside Opt19.
        /// </summary>
        protected void Opt20(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{40}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 40);
                    Expect(ends, 1);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Select mode: index 0 for none, 1 for token 28, 2 for token 41; selectClause maps them to
        /// null, SQLSubQuerySelectModeAll and SQLSubQuerySelectModeDistinct.
        /// </summary>
        protected void Alt4(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // Alternative 0 consumes nothing and is added without a lookahead check, so
                    // the no-mode path is always kept alongside any keyword branch.
                    AddWayNode(ends, 0);
                    list_end1.AddFrom(ends);
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{28}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 28);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{41}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 41);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Token 37 is mandatory and records nothing; selectClause consumes it with its first
        /// Get().
        /// </summary>
        public void selectClauseWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 37);
            Opt18(ends);
            Opt19(ends);
            Alt4(ends);
            selectListWayCalc(ends);
        }

/*
    <fromClause> ::= t_FROM ( <tableSource> )? .
 */
        protected void Opt21(WayPointList ends)
        {
            // The table source is optional, so FROM alone is explored as complete.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // The set adds token 20 (a parenthesised derived table) to the identifier-start
                // set, matching the starts of Alt42's three alternatives.
                if (CheckLAToken(ends,new  int[]{9, 11, 47, 20, 8, 4, 48, 10, 12, 5}))
                {
                    AddWayNode(ends, 1);
                    tableSourceWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// fromClause consumes token 94 with Get() and then reads Opt21's marker.
        /// </summary>
        public void fromClauseWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 94);
            Opt21(ends);
        }

/*
    <expressionLogical> ::= <expressionAnd> ( OR <expressionAnd> )* .
 */
        protected void Iter6(WayPointList ends)
        {
            // OR repetitions, token 43; expressionLogical gathers all operands into one
            // SQLExpressionOr.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{43}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 43);
                        expressionAndWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Operands of OR are AND-level expressions, so AND binds tighter than OR.
        /// </summary>
        public void expressionLogicalWayCalc(
            WayPointList ends
        ) {
            expressionAndWayCalc(ends);
            Iter6(ends);
        }

/*
    <groupByList> ::= t_GROUP t_BY <expression> ( t_COMMA <expression> )* .
 */
        protected void Iter7(WayPointList ends)
        {
            // GROUP BY items after the first, each after token 17.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Tokens 42 and 24 are mandatory and record nothing; groupByList consumes them with two
        /// Get() calls.
        /// </summary>
        public void groupByListWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 42);
            Expect(ends, 24);
            expressionWayCalc(ends);
            Iter7(ends);
        }

/*
    <planExpression> ::= PLAN <planItem> .
 */
        public void planExpressionWayCalc(
            WayPointList ends
        ) {
            // Token 31 is mandatory; planExpression consumes it and wraps the single plan item in
            // a list.
            Expect(ends, 31);
            planItemWayCalc(ends);
        }

/*
    <planItem> ::= t_op2 <streamRetrieval> t_op3 | <sortedStreams> | <joinedStreams> | <mergedStreams> | t_op2 <planItem> t_op3 .
 */
        protected void Alt5(WayPointList ends)
        {
            // Five plan forms. Alternatives 0 and 4 both start with token 20, and 1 and 3 both
            // accept token 34, so lookahead alone cannot decide. All matching branches are
            // explored and later tokens separate them; the recorded index is planItem's case
            // number.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 20);
                        streamRetrievalWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{34}))
                    {
                        AddWayNode(ends, 1);
                        sortedStreamsWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{35}))
                    {
                        AddWayNode(ends, 2);
                        joinedStreamsWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Token 36 is included because the mergedStreams form may begin without the
                    // optional token 34.
                    if (CheckLAToken(ends,new  int[]{36, 34}))
                    {
                        AddWayNode(ends, 3);
                        mergedStreamsWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // A parenthesised plan item recurses into planItemWayCalc, so nesting depth is
                    // bounded only by the input.
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 20);
                        planItemWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        public void planItemWayCalc(
            WayPointList ends
        ) {
            Alt5(ends);
        }

/*
    <streamRetrieval> ::= <streamRetrievalItem> ( <streamRetrievalItem> )* .
 */
        protected void Iter8(WayPointList ends)
        {
            // Further stream items follow each other with no separator token; the loop continues
            // while an identifier can start.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 1);
                        streamRetrievalItemWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// At least one stream item, then Iter8 for the rest; streamRetrieval joins them with
        /// spaces.
        /// </summary>
        public void streamRetrievalWayCalc(
            WayPointList ends
        ) {
            streamRetrievalItemWayCalc(ends);
            Iter8(ends);
        }

/*
    <sortedStreams> ::= SORT t_op2 <sortedStreamsList> t_op3 .
 */
        public void sortedStreamsWayCalc(
            WayPointList ends
        ) {
            // Tokens 34, 20, the list and 21, all mandatory; sortedStreams consumes the two
            // leading tokens with Get() and emits the fixed keyword text "Sort".
            Expect(ends, 34);
            Expect(ends, 20);
            sortedStreamsListWayCalc(ends);
            Expect(ends, 21);
        }

/*
    <joinedStreams> ::= JOIN t_op2 <joinStreamsList> t_op3 .
 */
        public void joinedStreamsWayCalc(
            WayPointList ends
        ) {
            // Token 35 is the same token the table-join rules use; here it is followed by a
            // parenthesised joinStreamsList.
            Expect(ends, 35);
            Expect(ends, 20);
            joinStreamsListWayCalc(ends);
            Expect(ends, 21);
        }

/*
    <mergedStreams> ::= ( SORT )? MERGE t_op2 <mergeStreamsList> t_op3 .
 */
        protected void Opt22(WayPointList ends)
        {
            // Optional token 34 in front of the mandatory token 36.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The skip copy is marked only under a check for token 36, which
                // mergedStreamsWayCalc expects next.
                if (CheckLAToken(list_end0,new  int[]{36}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{34}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 34);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The Opt22 marker comes first, so mergedStreams tests it before consuming tokens 36 and
        /// 20.
        /// </summary>
        public void mergedStreamsWayCalc(
            WayPointList ends
        ) {
            Opt22(ends);
            Expect(ends, 36);
            Expect(ends, 20);
            mergeStreamsListWayCalc(ends);
            Expect(ends, 21);
        }

/*
    <streamRetrievalItem> ::= <naturalScan> | <indexedRetrieval> | <navigationalScan> .
 */
        protected void Alt6(WayPointList ends)
        {
            // All three alternatives start with an object name and share the same lookahead set.
            // They are separated later by the token after the name: 32 for naturalScan, 33 (the
            // start of indexList) for indexedRetrieval, 23 for navigationalScan.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        naturalScanWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 1);
                        indexedRetrievalWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 2);
                        navigationalScanWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// streamRetrievalItem switches on the index recorded by Alt6.
        /// </summary>
        public void streamRetrievalItemWayCalc(
            WayPointList ends
        ) {
            Alt6(ends);
        }

/*
    <naturalScan> ::= <dbObject> NATURAL .
 */
        public void naturalScanWayCalc(
            WayPointList ends
        ) {
            // An object name followed by the mandatory token 32; naturalScan emits the fixed
            // keyword text "Natural" after a space.
            dbObjectWayCalc(ends);
            Expect(ends, 32);
        }

/*
    <indexedRetrieval> ::= <dbObject> <indexList> .
 */
        public void indexedRetrievalWayCalc(
            WayPointList ends
        ) {
            // An object name followed directly by an index list.
            dbObjectWayCalc(ends);
            indexListWayCalc(ends);
        }

/*
    <navigationalScan> ::= <dbObject> ORDER <identifier> ( <indexList> )? .
 */
        protected void Opt23(WayPointList ends)
        {
            // Optional index list after the ordering identifier, starting with token 33.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{33}))
                {
                    AddWayNode(ends, 1);
                    indexListWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        public void navigationalScanWayCalc(
            WayPointList ends
        ) {
            // Token 23, the same token ORDER BY starts with, separates this form from naturalScan
            // and indexedRetrieval after the shared object name.
            dbObjectWayCalc(ends);
            Expect(ends, 23);
            identifierWayCalc(ends);
            Opt23(ends);
        }

/*
    <dbObject> ::= <identifier> .
 */
        public void dbObjectWayCalc(
            WayPointList ends
        ) {
            // A plain single identifier, unlike dbColumnWayCalc, which also allows a qualifier.
            identifierWayCalc(ends);
        }

/*
    <indexList> ::= INDEX t_op2 <identifier> ( t_COMMA <identifier> )* t_op3 .
 */
        protected void Iter9(WayPointList ends)
        {
            // Further index names after the first, each after token 17.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The exit copy is marked only under a check for token 21, the closing token
                // indexListWayCalc expects after the loop, not unconditionally as in most Iter
                // helpers.
                if (CheckLAToken(list_end0,new  int[]{21}))
                {
                    AddWayNode(list_end0, 0);
                }
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        identifierWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Token 33, token 20, one or more comma-separated names, token 21; indexList emits fixed
        /// "Index" text and rebuilds the parentheses and commas as symbols.
        /// </summary>
        public void indexListWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 33);
            Expect(ends, 20);
            identifierWayCalc(ends);
            Iter9(ends);
            Expect(ends, 21);
        }

/*
    <sortedStreamsList> ::= <streamRetrieval> | t_op2 <sortedStreamsList> t_op3 .
 */
        protected void Alt7(WayPointList ends)
        {
            // Either a stream list or a parenthesised nested list; index 1 recurses, so any depth
            // of parentheses is explored.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        streamRetrievalWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 20);
                        sortedStreamsListWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        public void sortedStreamsListWayCalc(
            WayPointList ends
        ) {
            Alt7(ends);
        }

/*
    <joinStreamsList> ::= <streamRetrieval> ( t_COMMA <streamRetrieval> )* | t_op2 <mergeStreamsList> t_op3 .
 */
        protected void Alt8(WayPointList ends)
        {
            // Either comma-separated stream lists or a parenthesised mergeStreamsList;
            // joinStreamsList reads index 0 or 1 here.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        streamRetrievalWayCalc(ends);
                        // Iter10 handles the commas of the first alternative only; the
                        // parenthesised alternative has its own structure.
                        Iter10(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 20);
                        mergeStreamsListWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Further stream lists after the first, each after token 17.
        /// </summary>
        protected void Iter10(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        streamRetrievalWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        public void joinStreamsListWayCalc(
            WayPointList ends
        ) {
            Alt8(ends);
        }

/*
    <mergeStreamsList> ::= <sortedStreams> t_COMMA <sortedStreams> | t_op2 <mergeStreamsList> t_op3 .
 */
        protected void Alt9(WayPointList ends)
        {
            // Exactly two sortedStreams separated by token 17, or the same wrapped in parentheses;
            // there is no repetition, so three sorted streams need nested parentheses.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{34}))
                    {
                        AddWayNode(ends, 0);
                        sortedStreamsWayCalc(ends);
                        Expect(ends, 17);
                        sortedStreamsWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 20);
                        mergeStreamsListWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        public void mergeStreamsListWayCalc(
            WayPointList ends
        ) {
            Alt9(ends);
        }

/*
    <selectList> ::= ( <selectItem> ( t_COMMA <selectItem> )* )? .
 */
        protected void Opt24(WayPointList ends)
        {
            // The select list may be empty; marker 0 on the skip copy makes selectList return an
            // empty SQLSelectItems.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                // This set is the expression-start set checked in Alt12's second branch plus token
                // 64 (the bare t_MASTER select item).
                if (CheckLAToken(ends,new  int[]{64, 101, 104, 6, 47, 5, 11, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 1, 103, 2, 92, 10, 61, 8, 70, 9}))
                {
                    AddWayNode(ends, 1);
                    selectItemWayCalc(ends);
                    Iter11(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Further select items, each after token 17.
        /// </summary>
        protected void Iter11(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        selectItemWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// selectList reads Opt24's marker and, when it is 1, one marker per extra item.
        /// </summary>
        public void selectListWayCalc(
            WayPointList ends
        ) {
            Opt24(ends);
        }

/*
    <expressionsList> ::= <expression> ( t_COMMA <expression> )* .
 */
        protected void Iter12(WayPointList ends)
        {
            // Further expressions after the first, each after token 17, used for IN value lists.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        public void expressionsListWayCalc(
            WayPointList ends
        ) {
            expressionWayCalc(ends);
            Iter12(ends);
        }

/*
    <expressionAnd> ::= <expressionNot> ( AND <expressionNot> )* .
 */
        protected void Iter13(WayPointList ends)
        {
            // AND repetitions, token 44. The same token also separates the bounds of the range
            // form in Alt13, where it is consumed before this loop can see it.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{44}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 44);
                        expressionNotWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Operands of AND are NOT-level expressions.
        /// </summary>
        public void expressionAndWayCalc(
            WayPointList ends
        ) {
            expressionNotWayCalc(ends);
            Iter13(ends);
        }

/*
    <expressionNot> ::= NOT <expressionNot> | <expressionLogicalTerm> .
 */
        protected void Alt10(WayPointList ends)
        {
            // NOT is token 45 and recurses, so NOT NOT x records two index-0 markers before the
            // inner term's markers.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{45}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 45);
                        expressionNotWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // This set also contains token 45 because a logical term can itself start with
                    // it: Alt12 may omit the left operand, and Alt13's negatable forms then begin
                    // with 45.
                    if (CheckLAToken(ends,new  int[]{107, 1, 111, 54, 51, 12, 7, 70, 58, 46, 8, 68, 2, 5, 62, 9, 57, 55, 112, 69, 53, 50, 4, 45, 108, 61, 109, 20, 101, 49, 6, 10, 56, 92, 48, 104, 66, 47, 106, 67, 103, 110, 11, 105}))
                    {
                        AddWayNode(ends, 1);
                        expressionLogicalTermWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// expressionNot switches on Alt10's index: 0 for a NOT prefix, 1 for a plain logical term.
        /// </summary>
        public void expressionNotWayCalc(
            WayPointList ends
        ) {
            Alt10(ends);
        }

        /// <summary>
        /// Four term forms: a parenthesised logical expression, an operand followed by a predicate,
        /// and two token-plus-subquery forms (57 and 58). The index is expressionLogicalTerm's
        /// outer case number.
        /// </summary>
        protected void Alt11(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // Both this branch and the next can start with token 20, since an operand may
                    // begin with a parenthesis. The two are explored side by side and later tokens
                    // decide.
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 20);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Operand-and-predicate form: Alt12 records whether an operand is present, and
                    // Alt13 records which predicate follows.
                    if (CheckLAToken(ends,new  int[]{107, 1, 111, 54, 51, 12, 7, 70, 46, 8, 68, 2, 5, 62, 9, 55, 112, 69, 53, 50, 4, 45, 108, 61, 109, 20, 101, 49, 6, 10, 56, 92, 48, 104, 66, 47, 106, 67, 103, 110, 11, 105}))
                    {
                        AddWayNode(ends, 1);
                        Alt12(ends);
                        Alt13(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{57}))
                    {
                        AddWayNode(ends, 2);
                        // Token 57 then a parenthesised subquery; expressionLogicalTerm builds
                        // SQLExpressionExists for index 2.
                        Expect(ends, 57);
                        Expect(ends, 20);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{58}))
                    {
                        AddWayNode(ends, 3);
                        // Token 58 then a parenthesised subquery; expressionLogicalTerm builds
                        // SQLExpressionSingular for index 3.
                        Expect(ends, 58);
                        Expect(ends, 20);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Left operand of a predicate: index 0 means none (ei stays null in
        /// expressionLogicalTerm), index 1 means an expression.
        /// </summary>
        protected void Alt12(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // The empty operand is allowed only when fStrictLogicalExpressions is false.
                    // The set lists exactly the tokens Alt13's branches begin with, so an
                    // operand-less predicate can start there.
                    if (!(fStrictLogicalExpressions) && CheckLAToken(ends,new  int[]{109, 107, 51, 106, 46, 45, 49, 111, 53, 110, 112, 105, 54, 108, 56, 55}))
                    {
                        AddWayNode(ends, 0);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // The ordinary expression-start set; it is reused unchanged wherever an
                    // expression may begin.
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 1);
                        expressionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The eight predicate forms that follow an operand; the index is expressionLogicalTerm's
        /// inner case number, so the branch order here must match that switch.
        /// </summary>
        protected void Alt13(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // Index 0 is a shorthand "token 46 then token 47 or 48" comparison. It exists
                    // only when fStrictLogicalExpressions is false, and expressionLogicalTerm
                    // builds an "=" comparison with a True or False constant for it.
                    if (!(fStrictLogicalExpressions))
                    {
                        if (CheckLAToken(ends,new  int[]{46}))
                        {
                            AddWayNode(ends, 0);
                            Expect(ends, 46);
                            Alt14(ends);
                            list_end1.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(list_end0);
                    // The nine comparison tokens of Alt17, followed by either an expression or a
                    // quantified subquery.
                    if (CheckLAToken(ends,new  int[]{109, 107, 106, 46, 111, 110, 112, 105, 108}))
                    {
                        AddWayNode(ends, 1);
                        comparisonOperatorWayCalc(ends);
                        Alt15(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Token 49, optional token 45, token 50; expressionLogicalTerm builds
                    // SQLExpressionIsNull and sets HaveNot from Opt25's marker.
                    if (CheckLAToken(ends,new  int[]{49}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 49);
                        Opt25(ends);
                        Expect(ends, 50);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Optional token 45, token 51, the pattern, then an optional escape part;
                    // built as SQLExpressionLikeTemplate.
                    if (CheckLAToken(ends,new  int[]{51, 45}))
                    {
                        AddWayNode(ends, 3);
                        Opt26(ends);
                        Expect(ends, 51);
                        expressionWayCalc(ends);
                        Opt27(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Optional token 45, token 53, the lower bound, token 44, the upper bound;
                    // built as SQLExpressionBetween with Min and Max.
                    if (CheckLAToken(ends,new  int[]{53, 45}))
                    {
                        AddWayNode(ends, 4);
                        Opt28(ends);
                        Expect(ends, 53);
                        expressionWayCalc(ends);
                        Expect(ends, 44);
                        expressionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Optional token 45, token 54, then a parenthesised subquery or value list;
                    // built as SQLExpressionInSubQuery or SQLExpressionInSet.
                    if (CheckLAToken(ends,new  int[]{45, 54}))
                    {
                        AddWayNode(ends, 5);
                        Opt29(ends);
                        Expect(ends, 54);
                        Expect(ends, 20);
                        Alt16(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Optional token 45, token 55, one expression; built as
                    // SQLExpressionContaining.
                    if (CheckLAToken(ends,new  int[]{55, 45}))
                    {
                        AddWayNode(ends, 6);
                        Opt30(ends);
                        Expect(ends, 55);
                        expressionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Optional token 45, token 56, optional token 18, one expression; built as
                    // SQLExpressionStarting, with HaveWith set from Opt32.
                    if (CheckLAToken(ends,new  int[]{45, 56}))
                    {
                        AddWayNode(ends, 7);
                        Opt31(ends);
                        Expect(ends, 56);
                        Opt32(ends);
                        expressionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 47 and index 1 token 48; expressionLogicalTerm turns them into the
        /// keyword text "True" or "False".
        /// </summary>
        protected void Alt14(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{47}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 47);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{48}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 48);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Right side of a comparison: an expression (index 0) or a quantified subquery starting
        /// with 59, 60 or 28 (index 1).
        /// </summary>
        protected void Alt15(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 0);
                        expressionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{59, 60, 28}))
                    {
                        AddWayNode(ends, 1);
                        expressionCompWithSetWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 45 between tokens 49 and 50; the skip copy is marked only when token 50
        /// is next.
        /// </summary>
        protected void Opt25(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{50}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{45}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 45);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 45 before token 51; the skip copy is marked only when token 51 is next.
        /// </summary>
        protected void Opt26(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{51}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{45}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 45);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional "token 52 expression" after the pattern; expressionLogicalTerm stores the
        /// expression as Escape.
        /// </summary>
        protected void Opt27(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{52}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 52);
                    expressionWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 45 before token 53; the skip copy is marked only when token 53 is next.
        /// </summary>
        protected void Opt28(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{53}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{45}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 45);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 45 before token 54; the skip copy is marked only when token 54 is next.
        /// </summary>
        protected void Opt29(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{54}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{45}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 45);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Contents of the parentheses after token 54: a subquery when token 37 is next (index 0),
        /// otherwise a comma-separated expression list (index 1).
        /// </summary>
        protected void Alt16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{37}))
                    {
                        AddWayNode(ends, 0);
                        subSelectStatementWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 1);
                        expressionsListWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 45 before token 55; the skip copy is marked only when token 55 is next.
        /// </summary>
        protected void Opt30(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{55}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{45}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 45);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 45 before token 56; the skip copy is marked only when token 56 is next.
        /// </summary>
        protected void Opt31(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{56}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{45}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 45);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 18 after token 56. The skip copy is marked only when an expression can
        /// start, because the compared expression follows directly.
        /// </summary>
        protected void Opt32(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{18}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 18);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// expressionLogicalTerm reads Alt11's index first, then the nested Alt12, Alt13 and option
        /// markers in the order they are recorded here.
        /// </summary>
        public void expressionLogicalTermWayCalc(
            WayPointList ends
        ) {
            Alt11(ends);
        }

/*
    <comparisonOperator> ::= t_EQ | t_NE | t_GE | t_GT | t_LE | t_LT | t_NL | t_NG | t_NEK .
 */
        protected void Alt17(WayPointList ends)
        {
            // Nine single-token operators in the order 46, 105 to 112. comparisonOperator calls
            // Get() in every case and builds the operator from t.val, so the index decides only
            // which case runs, not the operator text.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{46}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 46);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{105}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 105);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{106}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 106);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{107}))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 107);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{108}))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 108);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{109}))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 109);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{110}))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 110);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{111}))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 111);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{112}))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 112);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The operator's text comes from the token, not from the recorded index.
        /// </summary>
        public void comparisonOperatorWayCalc(
            WayPointList ends
        ) {
            Alt17(ends);
        }

/*
    <expressionCompWithSet> ::= ( ( ALL ) | ( <some> ) | ( ANY ) ) t_op2 <subSelectStatement> t_op3 .
 */
        protected void Alt18(WayPointList ends)
        {
            // Quantifier before a parenthesised subquery: token 28 (index 0), 59 (index 1), 60
            // (index 2), mapped by expressionCompWithSet to All, Some and Any.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{28}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 28);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{59}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 59);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{60}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 60);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The parentheses around the subquery are mandatory and record nothing;
        /// expressionCompWithSet consumes them with Get().
        /// </summary>
        public void expressionCompWithSetWayCalc(
            WayPointList ends
        ) {
            Alt18(ends);
            Expect(ends, 20);
            subSelectStatementWayCalc(ends);
            Expect(ends, 21);
        }

/*
    <expressionAdd> ::= <expressionFactor> ( ( t_PLUS | t_MINUS | t_CONCAT ) <expressionFactor> )* .
 */
        protected void Iter14(WayPointList ends)
        {
            // Additive repetitions using tokens 61, 62 and 63. Each pass records a 1 from this
            // loop and then Alt19's index, which is why expressionAdd reads two markers per
            // operator.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{61, 62, 63}))
                    {
                        AddWayNode(ends, 1);
                        Alt19(ends);
                        expressionFactorWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 61, 1 is 62, 2 is 63; expressionAdd uses t.val, so the index only
        /// selects which case consumes the token.
        /// </summary>
        protected void Alt19(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{61}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 61);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{62}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 62);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{63}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 63);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Multiplicative operands first, then additive repetitions, so multiplication binds
        /// tighter than addition.
        /// </summary>
        public void expressionAddWayCalc(
            WayPointList ends
        ) {
            expressionFactorWayCalc(ends);
            Iter14(ends);
        }

/*
    <expressionFactor> ::= <expressionUnary> ( ( t_MASTER | t_DIVIDE ) <expressionUnary> )* .
 */
        protected void Iter15(WayPointList ends)
        {
            // Multiplicative repetitions using tokens 64 and 65; the same token 64 also serves as
            // the bare select item.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{65, 64}))
                    {
                        AddWayNode(ends, 1);
                        Alt20(ends);
                        expressionUnaryWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 64 and index 1 is token 65.
        /// </summary>
        protected void Alt20(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{64}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 64);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{65}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 65);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Unary operands first, so a sign binds tighter than multiplication.
        /// </summary>
        public void expressionFactorWayCalc(
            WayPointList ends
        ) {
            expressionUnaryWayCalc(ends);
            Iter15(ends);
        }

        /// <summary>
        /// A prefix operator (tokens 66, 62, 61) followed by a unary expression, or a plain term.
        /// Because 61 and 62 also serve as additive operators, a - -b takes token 62 once in Iter14
        /// and again here.
        /// </summary>
        protected void Alt21(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{66, 62, 61}))
                    {
                        AddWayNode(ends, 0);
                        // Alt22 records the operator's index before the recursive operand,
                        // matching expressionUnary's nested switch.
                        Alt22(ends);
                        expressionUnaryWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // The expression-start set minus the three prefix tokens, so a term is
                    // explored only when no sign comes first.
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 5, 6, 48, 20, 12, 8, 68, 50, 7, 4, 69, 11, 1, 103, 2, 92, 10, 67, 47, 9}))
                    {
                        AddWayNode(ends, 1);
                        expressionTermWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 62, 1 is 61, 2 is 66; expressionUnary keeps t.val as the prefix text.
        /// </summary>
        protected void Alt22(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{62}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 62);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{61}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 61);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{66}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 66);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Recursion through Alt21 allows any number of stacked prefix operators.
        /// </summary>
        public void expressionUnaryWayCalc(
            WayPointList ends
        ) {
            Alt21(ends);
        }

        /// <summary>
        /// Eleven term forms; the index is expressionTerm's case number, so the branch order here
        /// fixes that switch.
        /// </summary>
        protected void Alt23(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // A parenthesised expression (index 0); a parenthesised subquery (index 5)
                    // also starts with token 20, and both are explored.
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 20);
                        expressionWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // This set is exactly the seven tokens Alt26 accepts as constants.
                    if (CheckLAToken(ends,new  int[]{7, 50, 1, 103, 6, 104, 2}))
                    {
                        AddWayNode(ends, 1);
                        constantWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Column reference, with or without qualifier.
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 2);
                        dbColumnWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Tokens 8, 9, 10, 11 and 12 start the aggregate forms of Alt27; they are also
                    // keyword tokens an identifier may use, so the column branch above is explored
                    // for them too.
                    if (CheckLAToken(ends,new  int[]{8, 9, 11, 10, 12}))
                    {
                        AddWayNode(ends, 3);
                        SQLAggregateFunctionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // The function-call branch is skipped for those five tokens, leaving them to
                    // the aggregate branch; for other names a generic call and a column reference
                    // are both explored.
                    if (CheckLANotToken(ends,new  int[]{8, 9, 10, 11, 12}))
                    {
                        // The identifier-start set plus token 101, the SUBSTRING start of Alt32.
                        if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 101, 10, 5}))
                        {
                            AddWayNode(ends, 4);
                            SQLfunctionWayCalc(ends);
                            list_end1.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{20}))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 20);
                        subSelectStatementWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // CASE expressions are explored only when ServerVersion is at least 15; below
                    // that the branch records nothing.
                    if (ServerVersion >= 15)
                    {
                        if (CheckLAToken(ends,new  int[]{70}))
                        {
                            AddWayNode(ends, 6);
                            caseFunctionWayCalc(ends);
                            list_end1.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(list_end0);
                    // Token 92 is the first token castFunctionWayCalc expects.
                    if (CheckLAToken(ends,new  int[]{92}))
                    {
                        AddWayNode(ends, 7);
                        castFunctionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Token 67 with an optional number; expressionTerm builds a parameter with
                    // symbol "?" and, if present, a numeric name.
                    if (CheckLAToken(ends,new  int[]{67}))
                    {
                        AddWayNode(ends, 8);
                        Expect(ends, 67);
                        Opt33(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Token 68 followed by an identifier or a number; built as a parameter with
                    // symbol ":".
                    if (CheckLAToken(ends,new  int[]{68}))
                    {
                        AddWayNode(ends, 9);
                        Expect(ends, 68);
                        Alt24(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Token 69 followed by an identifier or a number; built as a parameter with
                    // symbol "@".
                    if (CheckLAToken(ends,new  int[]{69}))
                    {
                        AddWayNode(ends, 10);
                        Expect(ends, 69);
                        Alt25(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional number token 1 after token 67.
        /// </summary>
        protected void Opt33(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{1}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 1);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Name after token 68: identifier (index 0) or number token 1 (index 1).
        /// </summary>
        protected void Alt24(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{1}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Name after token 69, the same two choices as Alt24.
        /// </summary>
        protected void Alt25(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        identifierWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{1}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 1);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// expressionTerm reads Alt23's index and then the markers of the chosen branch.
        /// </summary>
        public void expressionTermWayCalc(
            WayPointList ends
        ) {
            Alt23(ends);
        }

/*
    <constant> ::= t_NUMBER | t_NUMBER64BIT | t_NULL | <stringLiteral> | t_INTVALUE | USER | t_DBKEY .
 */
        protected void Alt26(WayPointList ends)
        {
            // Seven one-token constant forms in the order 1, 2, 50, 7, 6, 103, 104, matching
            // constant()'s cases 0 to 6.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{1}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 1);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{2}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 2);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{50}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 50);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{7}))
                    {
                        AddWayNode(ends, 3);
                        stringLiteralWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{6}))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 6);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{103}))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 103);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{104}))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 104);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// constant reads the index to decide between number, keyword and string handling.
        /// </summary>
        public void constantWayCalc(
            WayPointList ends
        ) {
            Alt26(ends);
        }

/*
    <SQLAggregateFunction> ::= ( ( SUM ) | ( AVG ) | ( MIN ) | ( MAX ) ) t_op2 ( ( ALL ) | ( DISTINCT ) )? <expression> t_op3 | COUNT t_op2 ( ( t_MASTER ) | ( ( ALL ) | ( DISTINCT ) )? <expression> ) t_op3 .
 */
        protected void Alt27(WayPointList ends)
        {
            // Tokens 8, 9, 11, 12 (index 0) take an optional quantifier and an expression. Token
            // 10 (index 1) also allows token 64 in place of the expression.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{8, 9, 11, 12}))
                    {
                        // The branch token is recorded by Alt28 before the mandatory token 20, so
                        // SQLAggregateFunction reads the name choice before consuming the
                        // parenthesis.
                        AddWayNode(ends, 0);
                        Alt28(ends);
                        Expect(ends, 20);
                        Alt29(ends);
                        expressionWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{10}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 10);
                        Expect(ends, 20);
                        Alt30(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index order 8, 11, 12, 9. SQLAggregateFunction takes the function name from t.val, so
        /// the index only chooses the case that consumes the token.
        /// </summary>
        protected void Alt28(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{8}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 8);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{11}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 11);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{12}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 12);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9}))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 9);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Quantifier inside the aggregate: none (index 0, only when an expression can start),
        /// token 28 (index 1), token 41 (index 2). Only index 2 changes the result, setting Prefix
        /// to Distinct.
        /// </summary>
        protected void Alt29(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 0);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{28}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 28);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{41}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 41);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Inside the count form: token 64 alone (index 0) or an optionally quantified expression
        /// (index 1).
        /// </summary>
        protected void Alt30(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{64}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 64);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // The expression-start set plus tokens 41 and 28, so the quantifier form is
                    // reachable.
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 41, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 28, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 1);
                        Alt31(ends);
                        expressionWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Same three-way quantifier as Alt29, read by the inner switch in SQLAggregateFunction's
        /// count case.
        /// </summary>
        protected void Alt31(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 0);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{28}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 28);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{41}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 41);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// SQLAggregateFunction reads Alt27's index, then the markers of the chosen form.
        /// </summary>
        public void SQLAggregateFunctionWayCalc(
            WayPointList ends
        ) {
            Alt27(ends);
        }

/*
    <SQLfunction> ::= <dbObject> t_op2 <functionParametersList> t_op3 | SUBSTRING t_op2 <expression> t_FROM <expression> ( t_FOR <expression> )? t_op3 .
 */
        protected void Alt32(WayPointList ends)
        {
            // A named function call with a parenthesised parameter list (index 0), or the
            // token-101 form with "expression token 94 expression [token 14 expression]" inside
            // parentheses (index 1).
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        dbObjectWayCalc(ends);
                        Expect(ends, 20);
                        functionParametersListWayCalc(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{101}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 101);
                        Expect(ends, 20);
                        expressionWayCalc(ends);
                        // Token 94 is the same token that starts a FROM clause; here it separates
                        // the first two SUBSTRING arguments.
                        Expect(ends, 94);
                        expressionWayCalc(ends);
                        Opt34(ends);
                        Expect(ends, 21);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional third argument after token 14. The skip copy is marked only when the closing
        /// token 21 is next.
        /// </summary>
        protected void Opt34(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{21}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{14}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 14);
                    expressionWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// SQLfunction reads index 0 to build SQLFunction and index 1 to build
        /// SQLFunctionSubString.
        /// </summary>
        public void SQLfunctionWayCalc(
            WayPointList ends
        ) {
            Alt32(ends);
        }

/*
    <caseFunction> ::= CASE ( ( <expression> ( t_WHEN <expression> t_THEN <expression> )+ ) | ( ( t_WHEN <expressionLogical> t_THEN <expression> )+ ) ) ( t_ELSE <expression> )? t_END .
 */
        protected void Alt33(WayPointList ends)
        {
            // Simple form (index 0): a value expression and at least one "71 expression 72
            // expression" pair. Searched form (index 1): pairs whose tests are logical
            // expressions.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 0);
                        expressionWayCalc(ends);
                        // The first pair is written out here and Iter16 handles the rest, so the
                        // simple form needs at least one WHEN pair.
                        Expect(ends, 71);
                        expressionWayCalc(ends);
                        Expect(ends, 72);
                        expressionWayCalc(ends);
                        Iter16(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // In the searched form the test is parsed by expressionLogicalWayCalc, so
                    // comparisons and AND or OR are allowed there.
                    if (CheckLAToken(ends,new  int[]{71}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 71);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 72);
                        expressionWayCalc(ends);
                        Iter17(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Further simple-form pairs. The exit copy is marked only under a check for tokens 74 or
        /// 73, which are the only tokens caseFunctionWayCalc allows after the pairs.
        /// </summary>
        protected void Iter16(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{74, 73}))
                {
                    AddWayNode(list_end0, 0);
                }
                do
                {
                    if (CheckLAToken(ends,new  int[]{71}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 71);
                        expressionWayCalc(ends);
                        Expect(ends, 72);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Further searched-form pairs, with the same exit condition as Iter16.
        /// </summary>
        protected void Iter17(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{74, 73}))
                {
                    AddWayNode(list_end0, 0);
                }
                do
                {
                    if (CheckLAToken(ends,new  int[]{71}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 71);
                        expressionLogicalWayCalc(ends);
                        Expect(ends, 72);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional "token 73 expression" else-branch; the skip copy is marked only when the
        /// closing token 74 is next.
        /// </summary>
        protected void Opt35(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{74}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{73}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 73);
                    expressionWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Tokens 70 and 74 frame the whole construct and record nothing; caseFunction consumes
        /// them with its first and last Get().
        /// </summary>
        public void caseFunctionWayCalc(
            WayPointList ends
        ) {
            Expect(ends, 70);
            Alt33(ends);
            Opt35(ends);
            Expect(ends, 74);
        }

/*
    <castFunction> ::= CAST t_op2 <expression> AS <SQLType> t_op3 .
 */
        public void castFunctionWayCalc(
            WayPointList ends
        ) {
            // Tokens 92, 20, 22 and 21 are mandatory; castFunction consumes them with four bare
            // Get() calls around the expression and the type.
            Expect(ends, 92);
            Expect(ends, 20);
            expressionWayCalc(ends);
            Expect(ends, 22);
            SQLTypeWayCalc(ends);
            Expect(ends, 21);
        }

/*
    <SQLTypeUser> ::= <qualifiedName> .
 */
        public void SQLTypeUserWayCalc(
            WayPointList ends
        ) {
            // A user type name may be qualified; qualifiedNameWayCalc handles any number of
            // prefixes.
            qualifiedNameWayCalc(ends);
        }

        /// <summary>
        /// Any number of "identifier token-102" prefixes. Both exit and repeat need an identifier
        /// next, so only the Expect(102) separates a prefix from the final name.
        /// </summary>
        protected void Iter18(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                // The exit copy is marked only when an identifier can start, because
                // qualifiedNameWayCalc always reads one more name.
                if (CheckLAToken(list_end0,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                {
                    AddWayNode(list_end0, 0);
                }
                do
                {
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 1);
                        identifierWayCalc(ends);
                        Expect(ends, 102);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// For A 102 B 102 C the loop records 1, 1, 0 and the final identifier covers C;
        /// qualifiedName reads the same markers.
        /// </summary>
        public void qualifiedNameWayCalc(
            WayPointList ends
        ) {
            Iter18(ends);
            identifierWayCalc(ends);
        }

/*
    <SQLType> ::= <SQLTypeUser> | ( <charType> | <exactType> ) ( <exactSpec> )? .
 */
        protected void Alt34(WayPointList ends)
        {
            // A user type (index 0) or a built-in type (index 1). A built-in type keyword is not
            // in the identifier-start set, so the branches do not overlap on that token.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 0);
                        SQLTypeUserWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{89, 90, 80, 82, 86, 78, 83, 91, 87, 88, 75, 76, 81, 84, 77}))
                    {
                        AddWayNode(ends, 1);
                        Alt35(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Built-in types in three groups: fixed keywords (index 0), character types with an
        /// optional length (index 1), and the two numeric types with optional precision and scale
        /// (index 2).
        /// </summary>
        protected void Alt35(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{80, 82, 78, 83, 75, 76, 81, 77}))
                    {
                        AddWayNode(ends, 0);
                        Alt36(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{89, 86, 84, 88, 87}))
                    {
                        AddWayNode(ends, 1);
                        Alt37(ends);
                        Opt39(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{91, 90}))
                    {
                        AddWayNode(ends, 2);
                        Alt39(ends);
                        Opt40(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Eight keyword types, index 0 to 7 in token order 75, 76, 77, 78, 80, 81, 82, 83; index 3
        /// takes two tokens, 78 and 79, which SQLType emits as "Double" and "Precision".
        /// </summary>
        protected void Alt36(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{75}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 75);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{76}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 76);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{77}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 77);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{78}))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 78);
                        Expect(ends, 79);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{80}))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 80);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{81}))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 81);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{82}))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 82);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{83}))
                    {
                        AddWayNode(ends, 7);
                        Expect(ends, 83);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Character type forms: token 84 with an optional 85 (index 0), token 86 (index 1), or an
        /// optional 87 then 88 or 89 with an optional 85 (index 2).
        /// </summary>
        protected void Alt37(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{84}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 84);
                        Opt36(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{86}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 86);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{89, 88, 87}))
                    {
                        AddWayNode(ends, 2);
                        Opt37(ends);
                        Alt38(ends);
                        Opt38(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 85 after token 84; SQLType adds the keyword text "Varying".
        /// </summary>
        protected void Opt36(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{85}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 85);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 87 before the character keyword. The skip copy is marked only when 88 or
        /// 89 is next; SQLType adds "National" and a space for marker 1.
        /// </summary>
        protected void Opt37(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{89, 88}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{87}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 87);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 88 and index 1 is token 89; SQLType emits "Char" or "Character".
        /// </summary>
        protected void Alt38(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{88}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 88);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{89}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 89);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 85 after the character keyword of Alt37's third form.
        /// </summary>
        protected void Opt38(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{85}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 85);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional length "20 number 21" after any character type. SQLType rebuilds it as symbols
        /// around the number text, e.g. a length of 20 becomes "(", "20", ")".
        /// </summary>
        protected void Opt39(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{20}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 20);
                    Expect(ends, 1);
                    Expect(ends, 21);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 90 and index 1 is token 91; SQLType emits "Decimal" or "Numeric".
        /// </summary>
        protected void Alt39(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{90}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 90);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{91}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 91);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional "20 number [17 number] 21" precision part for the numeric types.
        /// </summary>
        protected void Opt40(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{20}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 20);
                    Expect(ends, 1);
                    Opt41(ends);
                    Expect(ends, 21);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional scale after the precision. The skip copy is marked only when the closing token
        /// 21 is next.
        /// </summary>
        protected void Opt41(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{21}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{17}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 17);
                    Expect(ends, 1);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// SQLType reads Alt34's index, then the nested indices and option markers in the order
        /// recorded here.
        /// </summary>
        public void SQLTypeWayCalc(
            WayPointList ends
        ) {
            Alt34(ends);
        }

/*
    <selectItem> ::= t_MASTER | ( <dbObject> t_DOT t_MASTER ) | ( <expression> ( <aliasExpression> )? ) .
 */
        protected void Alt40(WayPointList ends)
        {
            // Three select-item forms: token 64 alone (index 0), an object name followed by token
            // 93 (index 1), or an expression with an optional alias (index 2).
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{64}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 64);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    // Branches 1 and 2 both accept identifier starts; they are explored side by
                    // side, and token 93 after the name separates them.
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends);
                        // Only token 93 follows the object name in this form; selectItem consumes
                        // it with a single Get().
                        Expect(ends, 93);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                    {
                        AddWayNode(ends, 2);
                        expressionWayCalc(ends);
                        Opt42(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional alias after a select expression: token 22, an identifier start or a string
        /// token 7.
        /// </summary>
        protected void Opt42(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{9, 11, 22, 47, 8, 4, 48, 10, 12, 7, 5}))
                {
                    AddWayNode(ends, 1);
                    // Alt41 records whether token 22 is present before aliasExpressionWayCalc
                    // records the name form, matching selectItem's nested reads.
                    Alt41(ends);
                    aliasExpressionWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 consumes token 22. Index 1 consumes nothing and is marked only when an
        /// identifier or string follows directly.
        /// </summary>
        protected void Alt41(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{22}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 22);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 7, 5}))
                    {
                        AddWayNode(ends, 1);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// selectItem reads Alt40's index first.
        /// </summary>
        public void selectItemWayCalc(
            WayPointList ends
        ) {
            Alt40(ends);
        }

/*
    <tableSource> ::= <subTableSource> ( <joinedTable> )* .
 */
        protected void Iter19(WayPointList ends)
        {
            // Joined-table repetitions. The set is token 17 plus the tokens Alt43's join branch
            // starts with, so a comma and every join form keep the loop going.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17, 96, 35, 95, 98, 97}))
                    {
                        AddWayNode(ends, 1);
                        joinedTableWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// tableSource reads one marker per pass and adds each joined source to the same FROM
        /// group.
        /// </summary>
        public void tableSourceWayCalc(
            WayPointList ends
        ) {
            subTableSourceWayCalc(ends);
            Iter19(ends);
        }

/*
    <subTableSource> ::= t_op2 <subSelectStatement> t_op3 <aliasObject> | <dbObject> t_op2 <functionParametersList> t_op3 ( <aliasObject> )? | <dbObject> ( <aliasObject> )? .
 */
        protected void Alt42(WayPointList ends)
        {
            // Three source forms: a parenthesised subquery with a mandatory alias (index 0), a
            // function-style object with a parameter list (index 1), or a plain object (index 2).
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    // The derived-table form is explored only when ServerVersion is at least 20;
                    // below that, a parenthesis after FROM matches no branch here.
                    if (ServerVersion >= 20)
                    {
                        if (CheckLAToken(ends,new  int[]{20}))
                        {
                            AddWayNode(ends, 0);
                            Expect(ends, 20);
                            subSelectStatementWayCalc(ends);
                            Expect(ends, 21);
                            aliasObjectWayCalc(ends);
                            list_end1.AddFrom(ends);
                        }
                    }
                    ends.CopyFrom(list_end0);
                    // Branches 1 and 2 share the identifier-start set; a token 20 right after the
                    // name is what keeps branch 1 alive.
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 1);
                        dbObjectWayCalc(ends);
                        Expect(ends, 20);
                        functionParametersListWayCalc(ends);
                        Expect(ends, 21);
                        Opt43(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 2);
                        dbObjectWayCalc(ends);
                        Opt44(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional alias after a function-style source: token 22 or an identifier start.
        /// </summary>
        protected void Opt43(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{9, 11, 22, 47, 8, 4, 48, 10, 12, 5}))
                {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional alias after a plain object, with the same start set as Opt43.
        /// </summary>
        protected void Opt44(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{9, 11, 22, 47, 8, 4, 48, 10, 12, 5}))
                {
                    AddWayNode(ends, 1);
                    aliasObjectWayCalc(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// subTableSource reads Alt42's index, then the alias marker of the chosen form.
        /// </summary>
        public void subTableSourceWayCalc(
            WayPointList ends
        ) {
            Alt42(ends);
        }

/*
    <joinedTable> ::= t_COMMA <subTableSource> | ( INNER | ( ( LEFT | RIGHT | FULL ) ( OUTER )? ) )? JOIN ( <subTableSource> | <tableSourceInner> ) t_ON <expressionLogical> .
 */
        protected void Alt43(WayPointList ends)
        {
            // A comma followed by another source (index 0), or a join (index 1). In the join form
            // the kind prefix, token 35, the source, token 100 and the ON condition are all
            // recorded in that order.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 17);
                        subTableSourceWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{96, 35, 95, 98, 97}))
                    {
                        AddWayNode(ends, 1);
                        Alt44(ends);
                        // The join token 35 is mandatory in the join form whether or not a kind
                        // prefix came first.
                        Expect(ends, 35);
                        Alt47(ends);
                        Expect(ends, 100);
                        expressionLogicalWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Explicit join kind (index 0) or none (index 1). Index 1 consumes nothing, and
        /// joinedTable treats it as an inner join.
        /// </summary>
        protected void Alt44(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{96, 95, 98, 97}))
                    {
                        AddWayNode(ends, 0);
                        Alt45(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{35}))
                    {
                        AddWayNode(ends, 1);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Token 95 (index 0), or one of 96, 98, 97 followed by an optional token 99 (index 1).
        /// </summary>
        protected void Alt45(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{95}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 95);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{96, 98, 97}))
                    {
                        AddWayNode(ends, 1);
                        Alt46(ends);
                        Opt45(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Index 0 is token 96, 1 is 97, 2 is 98; joinedTable builds the Left, Right and Full kinds
        /// in that order.
        /// </summary>
        protected void Alt46(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{96}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 96);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{97}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 97);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{98}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 98);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Optional token 99 after the side keyword; the skip copy is marked only when the join
        /// token 35 is next.
        /// </summary>
        protected void Opt45(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                if (CheckLAToken(list_end0,new  int[]{35}))
                {
                    AddWayNode(list_end0, 0);
                }
                if (CheckLAToken(ends,new  int[]{99}))
                {
                    AddWayNode(ends, 1);
                    Expect(ends, 99);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The joined side is a single source (index 0) or a source with its own joins (index 1).
        /// Both share one start set, and tableSourceInnerWayCalc additionally requires at least one
        /// joined table.
        /// </summary>
        protected void Alt47(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 20, 8, 4, 48, 10, 12, 5}))
                    {
                        AddWayNode(ends, 0);
                        subTableSourceWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 20, 8, 4, 48, 10, 12, 5}))
                    {
                        AddWayNode(ends, 1);
                        tableSourceInnerWayCalc(ends);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// joinedTable reads Alt43's index, then the nested markers of the chosen form.
        /// </summary>
        public void joinedTableWayCalc(
            WayPointList ends
        ) {
            Alt43(ends);
        }

/*
    <aliasObject> ::= ( AS )? <identifier> .
 */
        protected void Alt48(WayPointList ends)
        {
            // Index 0 consumes token 22. Index 1 consumes nothing and is marked only when an
            // identifier follows directly.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{22}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 22);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9, 11, 47, 8, 12, 4, 48, 10, 5}))
                    {
                        AddWayNode(ends, 1);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// The identifier is mandatory after the optional token 22.
        /// </summary>
        public void aliasObjectWayCalc(
            WayPointList ends
        ) {
            Alt48(ends);
            identifierWayCalc(ends);
        }

/*
    <functionParametersList> ::= ( <expression> ( t_COMMA <expression> )* )? .
 */
        protected void Opt46(WayPointList ends)
        {
            // The parameter list may be empty; marker 0 leaves functionParametersList with an
            // empty node list.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                if (CheckLAToken(ends,new  int[]{70, 101, 104, 47, 5, 6, 48, 20, 12, 62, 67, 68, 50, 7, 4, 69, 66, 11, 1, 103, 2, 92, 10, 61, 8, 9}))
                {
                    AddWayNode(ends, 1);
                    expressionWayCalc(ends);
                    Iter20(ends);
                }
                ends.AddFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Further parameters after the first, each after token 17.
        /// </summary>
        protected void Iter20(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 17);
                        expressionWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// Used both by function calls in expressions and by function-style FROM sources.
        /// </summary>
        public void functionParametersListWayCalc(
            WayPointList ends
        ) {
            Opt46(ends);
        }

/*
    <tableSourceInner> ::= <subTableSource> <joinedTable> ( <joinedTable> )* .
 */
        public void tableSourceInnerWayCalc(
            WayPointList ends
        ) {
            // A source followed by at least one joined table and then any number more, so this
            // form never matches a lone source.
            subTableSourceWayCalc(ends);
            joinedTableWayCalc(ends);
            Iter21(ends);
        }
        /// <summary>
        /// Same loop and start set as Iter19, read by tableSourceInner's while loop.
        /// </summary>
        protected void Iter21(WayPointList ends)
        {
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.CopyFrom(ends);
                AddWayNode(list_end0, 0);
                do
                {
                    if (CheckLAToken(ends,new  int[]{17, 96, 35, 95, 98, 97}))
                    {
                        AddWayNode(ends, 1);
                        joinedTableWayCalc(ends);
                        ListAddWithWayNode(list_end0, ends, 0);
                    }
                }
                while(ends.Count > 0);
                ends.MoveFrom(list_end0);
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }

/*
    <keywordAsIdentifier> ::= t_CASE02 | t_CASE03 | t_CASE04 | t_CASE05 | t_CASE06 | t_CASE07 | t_CASE08 .
 */
        protected void Alt49(WayPointList ends)
        {
            // Seven single-token keyword alternatives in the order 8, 9, 10, 11, 12, 47, 48;
            // keywordAsIdentifier calls Get() for each.
            if (ends.Count == 0) return;
            WayPointList list_end0 = Helpers.WayPointListCache.Get();
            try
            {
                list_end0.MoveFrom(ends);
                WayPointList list_end1 = Helpers.WayPointListCache.Get();
                try
                {
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{8}))
                    {
                        AddWayNode(ends, 0);
                        Expect(ends, 8);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{9}))
                    {
                        AddWayNode(ends, 1);
                        Expect(ends, 9);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{10}))
                    {
                        AddWayNode(ends, 2);
                        Expect(ends, 10);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{11}))
                    {
                        AddWayNode(ends, 3);
                        Expect(ends, 11);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{12}))
                    {
                        AddWayNode(ends, 4);
                        Expect(ends, 12);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{47}))
                    {
                        AddWayNode(ends, 5);
                        Expect(ends, 47);
                        list_end1.AddFrom(ends);
                    }
                    ends.CopyFrom(list_end0);
                    if (CheckLAToken(ends,new  int[]{48}))
                    {
                        AddWayNode(ends, 6);
                        Expect(ends, 48);
                        list_end1.AddFrom(ends);
                    }
                    ends.MoveFrom(list_end1);
                }
                finally
                {
                    Helpers.WayPointListCache.Put(list_end1);
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put(list_end0);
            }
        }
        /// <summary>
        /// keywordAsIdentifier only consumes the token; identifier reads its text afterwards
        /// through t.val.
        /// </summary>
        public void keywordAsIdentifierWayCalc(
            WayPointList ends
        ) {
            Alt49(ends);
        }

/*
    <stringLiteral> ::= t_STRING .
 */
        public void stringLiteralWayCalc(
            WayPointList ends
        ) {
            // A string literal is exactly token 7; stringLiteral keeps the token text as it is.
            Expect(ends, 7);
        }
        /// <summary>
        /// Building counterpart of FirebirdWayCalc; it expects the markers of a finished WayCalc
        /// pass over the same tokens.
        /// </summary>
        public void Firebird(
        ) {
            SQLSelectStatement stmt;

            // The statement is built into a local only.
            selectStatement(out stmt);
            // Reads Opt1's marker; 1 means a trailing token 13 is present and is consumed.
            if (GetWayNode().Data == 1) Get();
        }

/*
    <selectStatement> ::= ( <withClause> )? <queryExpression> ( <orderByClause> )? ( <forUpdateClause> )? ( t_SEMICOLON )? .
 */
        public void selectStatement(
            out SQLSelectStatement stmt)
        {
            // Every statement is a fresh SQLSelectStatement; the clause fields are filled only as
            // the markers below select them.
            stmt = new SQLSelectStatement(SQLContext);
            // The explicit cast throws when Extender is not null and not a
            // FirebirdSQLSelectStatementExtender; the locking clause is stored on this extender,
            // not on the statement.
            FirebirdSQLSelectStatementExtender stmt_extender = (FirebirdSQLSelectStatementExtender)stmt.Extender;
            // Reads Opt2's marker; withClause fills stmt.WithClause in place through the out
            // parameter.
            if (GetWayNode().Data == 1) withClause(out stmt.WithClause);
            // queryExpression adds the subqueries straight into stmt, which serves as the
            // SQLSubQueryExpressions collection.
            queryExpression(stmt);
            // Opt3's marker; stmt.OrderBy stays at its initial value when it is 0.
            if (GetWayNode().Data == 1) orderByClause(out stmt.OrderBy);
            // Opt4's marker; only when it is 1 is ForUpdate set.
            if (GetWayNode().Data == 1) forUpdateClause(out stmt_extender.ForUpdate);
            // Opt5's marker; the semicolon is consumed and leaves no trace in the tree.
            if (GetWayNode().Data == 1) Get();
        }

/*
    <withClause> ::= t_WITH ( <Recursive> )? <withClauseItem> ( t_COMMA <withClauseItem> )* .
 */
        public void withClause(
            out SQLWithClause wc)
        {
            SQLWithClauseItem wci;

            wc = new SQLWithClause(SQLContext);
            // Consumes token 18, which withClauseWayCalc expects without recording a marker.
            Get();
            // Opt6's marker: 1 means token 19 follows.
            if (GetWayNode().Data == 1)
            {
                Get();
                // The keyword node gets the fixed text "Recursive" rather than the source
                // spelling.
                wc.Recursive = new AstTokenKeyword(SQLContext, "Recursive");
            }
            withClauseItem(out wci);
            wc.Add(wci);
            // One pass per 1 recorded by Iter1; the 0 recorded after the last item ends the loop.
            while (GetWayNode().Data == 1)
            {
                // Consumes the comma, token 17, before the next item.
                Get();
                withClauseItem(out wci);
                wc.Add(wci);
            }
        }

/*
    <queryExpression> ::= <subQueryExpression> ( ( UNION ) ( All )? <subQueryExpression> )* .
 */
        public void queryExpression(
            SQLSubQueryExpressions QueryExpressions)
        {
            SQLSubQueryExpression sq;
            string oper;
            bool isAll;

            // The first subquery has no union operator of its own.
            subQueryExpression(out sq);
            // subQueryExpression always assigns a new object here, so the null check only guards
            // against a changed subQueryExpression.
            if (sq != null) QueryExpressions.Add(sq);
            // One pass per 1 from Iter2.
            while (GetWayNode().Data == 1)
            {
                Get();
                // The operator text is the spelling of the union token, captured right after Get()
                // consumes it.
                oper = t.val;
                isAll = false;
                // Opt7's marker: 1 means token 28 follows the union token.
                if (GetWayNode().Data == 1)
                {
                    Get();
                    isAll = true;
                }
                subQueryExpression(out sq);
                if (sq != null)
                {
                    // Each later subquery records how it joins the previous one. For "SELECT a
                    // UNION ALL SELECT b" the list ends with two entries, the second carrying the
                    // union token's text and All = true.
                    QueryExpressions.Add(sq);
                    sq.UnionOperator = oper;
                    sq.All = isAll;
                }
            }
        }

/*
    <orderByClause> ::= t_ORDER t_BY <orderByItem> ( t_COMMA <orderByItem> )* .
 */
        public void orderByClause(
            out SQLOrderByClause ob)
        {
            SQLOrderByItem obi;

            ob = new SQLOrderByClause(SQLContext);
            // Consumes tokens 23 and 24, which orderByClauseWayCalc expects without markers.
            Get();
            Get();
            orderByItem(out obi);
            ob.Add(obi);
            // One pass per comma-separated item recorded by Iter3.
            while (GetWayNode().Data == 1)
            {
                Get();
                orderByItem(out obi);
                ob.Add(obi);
            }
        }

        public void forUpdateClause(
            out FirebirdSQLForUpdateClause u)
        {
            SQLObjectColumn c;

            u = new FirebirdSQLForUpdateClause(SQLContext);
            // Consumes tokens 14 and 15 of the locking clause.
            Get();
            Get();
            // Opt8's marker: 1 means token 16 and a column list follow.
            if (GetWayNode().Data == 1)
            {
                // Consumes token 16 before the first column.
                Get();
                dbColumn(out c);
                u.Add(c);
                while (GetWayNode().Data == 1)
                {
                    // Consumes the comma, token 17, before each further column.
                    Get();
                    dbColumn(out c);
                    u.Add(c);
                }
            }
        }

        public void dbColumn(
            out SQLObjectColumn c)
        {
            AstTokenIdentifier name_el;

            // Names are inserted at index 0, so the part read last ends up first.
            c = new SQLObjectColumn(SQLContext);
            // Opt9's marker: 1 means a qualifier and token 102 come before the name.
            if (GetWayNode().Data == 1)
            {
                identifier(out name_el);
                c.Insert(0, name_el);
                // Consumes token 102 after the qualifier.
                Get();
            }
            identifier(out name_el);
            // For T 102 C the list is [T] after the qualifier and [C, T] after this insert; for a
            // bare C it is [C].
            c.Insert(0, name_el);
        }

/*
    <subSelectStatement> ::= <queryExpression> ( <orderByClause> )? .
 */
        public void subSelectStatement(
            out SQLSubSelectStatement stmt)
        {
            // Like selectStatement but without WITH, locking clause or semicolon.
            stmt = new SQLSubSelectStatement(SQLContext);
            queryExpression(stmt);
            // Opt10's marker; OrderBy is set only when it is 1.
            if (GetWayNode().Data == 1) orderByClause(out stmt.OrderBy);
        }

/*
    <aliasExpressionList> ::= <aliasExpression> ( t_COMMA <aliasExpression> )* .
 */
        public void aliasExpressionList(
            out AstAliasExpressionsList ael)
        {
            SQLAliasExpression alias_expression;

            ael = new AstAliasExpressionsList(SQLContext);
            // Each alias gets its own SQLAliasExpression, filled in place by aliasExpression.
            alias_expression = new SQLAliasExpression(SQLContext);
            aliasExpression(alias_expression);
            ael.Add(alias_expression);
            // One pass per 1 from Iter5; Get() consumes the comma.
            while (GetWayNode().Data == 1)
            {
                Get();
                alias_expression = new SQLAliasExpression(SQLContext);
                aliasExpression(alias_expression);
                ael.Add(alias_expression);
            }
        }

/*
    <aliasExpression> ::= <identifier> | <stringLiteral> .
 */
        public void aliasExpression(
            SQLAliasExpression a)
        {
            AstTokenIdentifier alias;
            AstTokenString alias_str;

            // Alt1's index: 0 for an identifier, 1 for a string literal.
            switch (GetWayNode().Data)
            {
            case 0: // <identifier>
                identifier(out alias);
                a.Alias = alias;
                break;
            case 1: // <stringLiteral>
                stringLiteral(out alias_str);
                a.Alias = alias_str;
                break;
            default :
                // Reached only when the marker is outside 0 and 1, i.e. the two passes are out of
                // step.
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <withClauseItem> ::= <identifier> ( t_op2 <aliasExpressionList> t_op3 )? AS t_op2 <subSelectStatement> t_op3 .
 */
        public void withClauseItem(
            out SQLWithClauseItem wi)
        {
            // Tokens consumed in order: name, optional "20 aliases 21", then 22, 20, the subquery
            // and 21.
            wi = new SQLWithClauseItem(SQLContext);
            identifier(out wi.Name);
            // Opt11's marker: 1 means a parenthesised column list.
            if (GetWayNode().Data == 1)
            {
                // Consumes token 20 before the column names; the Get() after them consumes token
                // 21.
                Get();
                aliasExpressionList(out wi.ColumnNamesList);
                Get();
            }
            // Consumes token 22 and then token 20 in front of the subquery.
            Get();
            Get();
            subSelectStatement(out wi.SubQuery);
            // Consumes token 21 after the subquery.
            Get();
        }

/*
    <identifier> ::= t_ID | t_CASE01 | <keywordAsIdentifier> .
 */
        public void identifier(
            out AstTokenIdentifier id)
        {
            // Alt2's index: 0 for token 4, 1 for token 5, 2 for a keyword from Alt49's set.
            switch (GetWayNode().Data)
            {
            case 0: // 'ID'
                Get();
                // The name text is taken from t.val right after Get(), with the flag false.
                id = new AstTokenIdentifier(SQLContext, t.val, false);
                break;
            case 1: // 'CASE01'
                Get();
                // Drops the first and last characters and passes true, so the token text must be
                // at least two characters long; a six-character token text such as "Name" in
                // quotes keeps its middle four, Name.
                id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
                break;
            case 2: // <keywordAsIdentifier>
                // keywordAsIdentifier consumes the keyword token, so t.val afterwards is the
                // keyword's own spelling.
                keywordAsIdentifier();
                id = new AstTokenIdentifier(SQLContext, t.val, false);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <orderByItem> ::= <expression> ( ASC | DESC )? .
 */
        public void orderByItem(
            out SQLOrderByItem obi)
        {
            obi = new SQLOrderByItem(SQLContext);
            // The expression's markers come first, as recorded by orderByItemWayCalc.
            expression(out obi.Expression);
            // Opt12's marker, then Alt3's index in the inner switch; GetWayNode is called twice
            // here because two markers were recorded.
            if (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                case 0: // 'ASC'
                    Get();
                    // Index 0 only consumes its token; Sort keeps whatever SQLOrderByItem starts
                    // with.
                    break;
                case 1: // 'DESC'
                    Get();
                    obi.Sort = SQLOrderByOrders.Desc;
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
            }
        }

/*
    <expression> ::= <expressionAdd> .
 */
        public void expression(
            out SQLExpressionItem ei)
        {
            // Only the additive level; see expressionLogical for full conditions.
            expressionAdd(out ei);
        }

/*
    <subQueryExpression> ::= <querySpecification> .
 */
        public void subQueryExpression(
            out SQLSubQueryExpression subExpr)
        {
            // Unions are collected by queryExpression, one level up.
            querySpecification(out subExpr);
        }

/*
    <querySpecification> ::= <selectClause> ( <fromClause> )? ( t_WHERE <expressionLogical> )? ( <groupByList> )? ( t_HAVING <expressionLogical> )? ( <planExpression> )? .
 */
        public void querySpecification(
            out SQLSubQueryExpression subExpr)
        {
            // The subquery is always a SQLSubQuerySelectExpression, which is why the casts below
            // can assume that type.
            subExpr = new SQLSubQuerySelectExpression(SQLContext);
            // The extender cast throws if Extender is not null and of another type; it is needed
            // only to store the plan.
            FirebirdSQLSubQuerySelectExpressionExtender he = (FirebirdSQLSubQuerySelectExpressionExtender)subExpr.Extender;
            // The select clause comes first and has no marker of its own in front of it.
            selectClause((SQLSubQuerySelectExpression)subExpr);
            // Opt13's marker; From stays at its initial value when the clause is absent.
            if (GetWayNode().Data == 1) fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
            // Opt14's marker; Get() consumes token 29 before the condition.
            if (GetWayNode().Data == 1)
            {
                Get();
                expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
            }
            // Opt15's marker; groupByList consumes its own leading tokens.
            if (GetWayNode().Data == 1) groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
            // Opt16's marker; Get() consumes token 30 before the condition.
            if (GetWayNode().Data == 1)
            {
                Get();
                expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
            }
            // Opt17's marker; the plan is stored on the extender, not on the subquery.
            if (GetWayNode().Data == 1) planExpression(out he.Plan);
        }

/*
    <selectClause> ::= SELECT ( TRANSACTION <identifier> )? ( ( First ( Skip )? ) )? ( ( ALL ) | ( <distinct> ) )? <selectList> .
 */
        public void selectClause(
            SQLSubQuerySelectExpression subExpr)
        {
            // Consumes token 37, which selectClauseWayCalc expects without a marker.
            Get();
            // The extender holds the optional transaction name and the count/skip numbers.
            FirebirdSQLSubQuerySelectExpressionExtender subSelectExtender = (FirebirdSQLSubQuerySelectExpressionExtender)subExpr.Extender;
            // Opt18's marker: 1 means token 38 and an identifier follow.
            if (GetWayNode().Data == 1)
            {
                Get();
                identifier(out subSelectExtender.Transaction);
            }
            // Opt19's marker: 1 means token 39 and a number follow.
            if (GetWayNode().Data == 1)
            {
                // Consumes token 39 and then the number, whose text t.val gives Count.
                Get();
                Get();
                subSelectExtender.First = new SQLSubQueryFirstSkipClause(SQLContext);
                subSelectExtender.First.Count = new AstTokenNumber(SQLContext, t.val);
                // Opt20's marker. For a clause written 39 10 40 5 in token terms, Count is "10"
                // and Skip "5".
                if (GetWayNode().Data == 1)
                {
                    // Consumes token 40 and then the number for Skip.
                    Get();
                    Get();
                    subSelectExtender.First.Skip = new AstTokenNumber(SQLContext, t.val);
                }
            }
            // Alt4's index: 0 for no mode, 1 for token 28, 2 for token 41.
            switch (GetWayNode().Data)
            {
            case 0:
                // SelectMode is set to null explicitly, so no mode object remains when no keyword
                // is present.
                subExpr.SelectMode = null;
                break;
            case 1: // ALL
                Get();
                subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
                break;
            case 2: // <distinct>
                Get();
                subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
            // selectList always produces a collection, possibly empty.
            selectList(out subExpr.SelectItems);
        }

/*
    <fromClause> ::= t_FROM ( <tableSource> )? .
 */
        public void fromClause(
            out SQLFromClause fc)
        {
            // The FROM group is created before the optional sources, so FROM alone yields an empty
            // group.
            fc = new SQLFromClause(SQLContext);
            // Consumes token 94.
            Get();
            // Opt21's marker; tableSource adds into fc directly.
            if (GetWayNode().Data == 1) tableSource(fc);
        }

/*
    <expressionLogical> ::= <expressionAnd> ( OR <expressionAnd> )* .
 */
        public void expressionLogical(
            out SQLExpressionItem ei)
        {
            // Created only when a second operand appears, so a single operand is returned
            // unchanged without an OR wrapper.
            SQLExpressionOr or_oper = null;

            expressionAnd(out ei);
            // One pass per 1 from Iter6; Get() consumes token 43.
            while (GetWayNode().Data == 1)
            {
                Get();
                // The first operand is moved into the OR node only once, on the first pass.
                if (or_oper == null)
                {
                    or_oper = new SQLExpressionOr(SQLContext);
                    or_oper.Add(ei);
                }
                expressionAnd(out ei);
                // All operands go into one flat node: a OR b OR c gives one SQLExpressionOr with
                // three children, not nested pairs.
                or_oper.Add(ei);
            }
            // Without any OR, ei is still the result of expressionAnd.
            if (or_oper != null) ei = or_oper;
        }

/*
    <groupByList> ::= t_GROUP t_BY <expression> ( t_COMMA <expression> )* .
 */
        public void groupByList(
            out SQLGroupByList gbc)
        {
            SQLExpressionItem ei;

            gbc = new SQLGroupByList(SQLContext);
            // Consumes tokens 42 and 24, which groupByListWayCalc expects without markers.
            Get();
            Get();
            expression(out ei);
            gbc.Add(ei);
            // One pass per comma-separated expression recorded by Iter7.
            while (GetWayNode().Data == 1)
            {
                Get();
                expression(out ei);
                gbc.Add(ei);
            }
        }

/*
    <planExpression> ::= PLAN <planItem> .
 */
        public void planExpression(
            out AstNodeWithList pe)
        {
            AstNodeWithList pi;

            pe = new AstNodeWithList(SQLContext);
            // Consumes token 31; the plan keeps no keyword node for it.
            Get();
            planItem(out pi);
            pe.Add(pi);
        }

/*
    <planItem> ::= t_op2 <streamRetrieval> t_op3 | <sortedStreams> | <joinedStreams> | <mergedStreams> | t_op2 <planItem> t_op3 .
 */
        public void planItem(
            out AstNodeWithList pi)
        {
            AstNodeWithList l;

            // Alt5's index; cases 0 and 4 both start with token 20 and differ only in what sits
            // inside the parentheses.
            switch (GetWayNode().Data)
            {
            case 0: // <t_op2>
                // Consumes token 20; the Get() after the stream list consumes token 21.
                Get();
                streamRetrieval(out l);
                Get();
                pi = new AstNodeWithList(SQLContext);
                // The parentheses are rebuilt as symbols around the inner list rather than kept as
                // tokens.
                pi.AddSymbol("(", false, 2);
                pi.Add(l);
                pi.AddSymbol(")", false, 2);
                break;
            case 1: // <sortedStreams>
                sortedStreams(out pi);
                break;
            case 2: // <joinedStreams>
                joinedStreams(out pi);
                break;
            case 3: // <mergedStreams>
                mergedStreams(out pi);
                break;
            case 4: // <t_op2>
                // Nested plan item in parentheses; the recursion mirrors planItemWayCalc's fifth
                // alternative.
                Get();
                planItem(out l);
                Get();
                pi = new AstNodeWithList(SQLContext);
                pi.AddSymbol("(", false, 2);
                pi.Add(l);
                pi.AddSymbol(")", false, 2);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <streamRetrieval> ::= <streamRetrievalItem> ( <streamRetrievalItem> )* .
 */
        public void streamRetrieval(
            out AstNodeWithList sr)
        {
            AstNodeWithList l;

            sr = new AstNodeWithList(SQLContext);
            streamRetrievalItem(out l);
            sr.Add(l);
            // One pass per 1 from Iter8; no separator token is consumed because the items follow
            // each other directly.
            while (GetWayNode().Data == 1)
            {
                streamRetrievalItem(out l);
                // A space node separates consecutive items in the rebuilt output.
                sr.AddSpace(2);
                sr.Add(l);
            }
        }

/*
    <sortedStreams> ::= SORT t_op2 <sortedStreamsList> t_op3 .
 */
        public void sortedStreams(
            out AstNodeWithList l)
        {
            l = new AstNodeWithList(SQLContext);
            // Consumes tokens 34 and 20; the keyword text written is the fixed "Sort", not the
            // source spelling.
            Get();
            Get();
            l.AddKeyword("Sort", false, 2);
            l.AddSpace(2);
            l.AddSymbol("(", false, 2);
            AstNodeWithList l1;
            sortedStreamsList(out l1);
            l.Add(l1);
            // Consumes the closing token 21.
            Get();
            l.AddSymbol(")", false, 2);
        }

/*
    <joinedStreams> ::= JOIN t_op2 <joinStreamsList> t_op3 .
 */
        public void joinedStreams(
            out AstNodeWithList l)
        {
            l = new AstNodeWithList(SQLContext);
            // Consumes tokens 35 and 20 and writes the fixed text "Join".
            Get();
            Get();
            l.AddKeyword("Join", false, 2);
            l.AddSpace(2);
            l.AddSymbol("(", false, 2);
            AstNodeWithList l1;
            joinStreamsList(out l1);
            l.Add(l1);
            Get();
            l.AddSymbol(")", false, 2);
        }

/*
    <mergedStreams> ::= ( SORT )? MERGE t_op2 <mergeStreamsList> t_op3 .
 */
        public void mergedStreams(
            out AstNodeWithList l)
        {
            l = new AstNodeWithList(SQLContext);
            // Opt22's marker: 1 means the optional token 34 came first.
            if (GetWayNode().Data == 1)
            {
                Get();
                l.AddKeyword("Sort", false, 2);
                l.AddSpace(2);
            }
            // Consumes tokens 36 and 20 and writes the fixed text "Merge".
            Get();
            Get();
            l.AddKeyword("Merge", false, 2);
            l.AddSpace(2);
            l.AddSymbol("(", false, 2);
            AstNodeWithList l1;
            mergeStreamsList(out l1);
            l.Add(l1);
            Get();
            l.AddSymbol(")", false, 2);
        }

/*
    <streamRetrievalItem> ::= <naturalScan> | <indexedRetrieval> | <navigationalScan> .
 */
        public void streamRetrievalItem(
            out AstNodeWithList sri)
        {
            // Alt6's index selects one of the three scan forms.
            switch (GetWayNode().Data)
            {
            case 0: // <naturalScan>
                naturalScan(out sri);
                break;
            case 1: // <indexedRetrieval>
                indexedRetrieval(out sri);
                break;
            case 2: // <navigationalScan>
                navigationalScan(out sri);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <naturalScan> ::= <dbObject> NATURAL .
 */
        public void naturalScan(
            out AstNodeWithList l)
        {
            SQLDatabaseObject db;

            l = new AstNodeWithList(SQLContext);
            dbObject(out db);
            l.Add(db);
            // Consumes token 32 after the object name; the keyword is written as "Natural".
            Get();
            l.AddSpace(2);
            l.AddKeyword("Natural", false, 2);
        }

/*
    <indexedRetrieval> ::= <dbObject> <indexList> .
 */
        public void indexedRetrieval(
            out AstNodeWithList l)
        {
            SQLDatabaseObject db;

            l = new AstNodeWithList(SQLContext);
            dbObject(out db);
            l.Add(db);
            AstNodeWithList l1;
            // The index list is built after the object and separated from it by a space.
            indexList(out l1);
            l.AddSpace(2);
            l.Add(l1);
        }

/*
    <navigationalScan> ::= <dbObject> ORDER <identifier> ( <indexList> )? .
 */
        public void navigationalScan(
            out AstNodeWithList l)
        {
            SQLDatabaseObject db;

            l = new AstNodeWithList(SQLContext);
            dbObject(out db);
            l.Add(db);
            // Consumes token 23 and writes the fixed text "Order".
            Get();
            l.AddSpace(2);
            l.AddKeyword("Order", false, 2);
            AstTokenIdentifier id;
            identifier(out id);
            l.AddSpace(2);
            l.Add(id);
            // Opt23's marker: 1 means an index list follows the identifier.
            if (GetWayNode().Data == 1)
            {
                AstNodeWithList l1;
                indexList(out l1);
                l.AddSpace(2);
                l.Add(l1);
            }
        }

/*
    <dbObject> ::= <identifier> .
 */
        public void dbObject(
            out SQLDatabaseObject o)
        {
            AstTokenIdentifier name_el;

            // A single-part name; dbColumn is the form that allows a qualifier.
            o = new SQLDatabaseObject(SQLContext);
            identifier(out name_el);
            o.Insert(0, name_el);
        }

/*
    <indexList> ::= INDEX t_op2 <identifier> ( t_COMMA <identifier> )* t_op3 .
 */
        public void indexList(
            out AstNodeWithList l)
        {
            AstTokenIdentifier id;

            l = new AstNodeWithList(SQLContext);
            // Consumes tokens 33 and 20 before the first index name.
            Get();
            Get();
            l.AddKeyword("Index", false, 2);
            l.AddSpace(2);
            l.AddSymbol("(", false, 2);
            identifier(out id);
            l.Add(id);
            // One pass per 1 from Iter9; Get() consumes the comma, which is rebuilt as a ","
            // symbol and a space.
            while (GetWayNode().Data == 1)
            {
                Get();
                identifier(out id);
                l.AddSymbol(",", false, 2);
                l.AddSpace(2);
                l.Add(id);
            }
            // Consumes the closing token 21.
            Get();
            l.AddSymbol(")", false, 2);
        }

/*
    <sortedStreamsList> ::= <streamRetrieval> | t_op2 <sortedStreamsList> t_op3 .
 */
        public void sortedStreamsList(
            out AstNodeWithList l)
        {
            AstNodeWithList l1;

            // Alt7's index: 0 for a stream list, 1 for a parenthesised nested list.
            switch (GetWayNode().Data)
            {
            case 0: // <streamRetrieval>
                streamRetrieval(out l);
                break;
            case 1: // <t_op2>
                Get();
                sortedStreamsList(out l1);
                Get();
                l = new AstNodeWithList(SQLContext);
                l.AddSymbol("(", false, 2);
                l.Add(l1);
                l.AddSymbol(")", false, 2);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <joinStreamsList> ::= <streamRetrieval> ( t_COMMA <streamRetrieval> )* | t_op2 <mergeStreamsList> t_op3 .
 */
        public void joinStreamsList(
            out AstNodeWithList l)
        {
            AstNodeWithList l1;

            // Alt8's index: 0 for comma-separated stream lists, 1 for a parenthesised merge list.
            switch (GetWayNode().Data)
            {
            case 0: // <streamRetrieval>
                l = new AstNodeWithList(SQLContext);
                streamRetrieval(out l1);
                l.Add(l1);
                // One pass per 1 from Iter10.
                while (GetWayNode().Data == 1)
                {
                    Get();
                    streamRetrieval(out l1);
                    l.AddSymbol(",", false, 2);
                    l.AddSpace(2);
                    l.Add(l1);
                }
                break;
            case 1: // <t_op2>
                Get();
                mergeStreamsList(out l1);
                Get();
                l = new AstNodeWithList(SQLContext);
                l.AddSymbol("(", false, 2);
                l.Add(l1);
                l.AddSymbol(")", false, 2);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <mergeStreamsList> ::= <sortedStreams> t_COMMA <sortedStreams> | t_op2 <mergeStreamsList> t_op3 .
 */
        public void mergeStreamsList(
            out AstNodeWithList l)
        {
            AstNodeWithList l1;

            // Alt9's index: 0 for two sorted streams, 1 for a parenthesised nested list.
            switch (GetWayNode().Data)
            {
            case 0: // <sortedStreams>
                l = new AstNodeWithList(SQLContext);
                sortedStreams(out l1);
                l.Add(l1);
                // Consumes the comma between the two sorted streams; it is rebuilt as a "," symbol
                // and a space.
                Get();
                sortedStreams(out l1);
                l.AddSymbol(",", false, 2);
                l.AddSpace(2);
                l.Add(l1);
                break;
            case 1: // <t_op2>
                Get();
                mergeStreamsList(out l1);
                Get();
                l = new AstNodeWithList(SQLContext);
                l.AddSymbol("(", false, 2);
                l.Add(l1);
                l.AddSymbol(")", false, 2);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <selectList> ::= ( <selectItem> ( t_COMMA <selectItem> )* )? .
 */
        public void selectList(
            out SQLSelectItems selectList)
        {
            SQLSelectItem si;

            // An empty collection is the result when Opt24 recorded 0.
            selectList = new SQLSelectItems(SQLContext);
            // Opt24's marker: 1 means at least one item.
            if (GetWayNode().Data == 1)
            {
                selectItem(out si);
                selectList.Add(si);
                // One pass per 1 from Iter11; Get() consumes the comma.
                while (GetWayNode().Data == 1)
                {
                    Get();
                    selectItem(out si);
                    selectList.Add(si);
                }
            }
        }

/*
    <expressionsList> ::= <expression> ( t_COMMA <expression> )* .
 */
        public void expressionsList(
            out SQLExpressionList el)
        {
            SQLExpressionItem ei;

            el = new SQLExpressionList(SQLContext);
            expression(out ei);
            el.Add(ei);
            // One pass per 1 from Iter12; Get() consumes the comma.
            while (GetWayNode().Data == 1)
            {
                Get();
                expression(out ei);
                el.Add(ei);
            }
        }

/*
    <expressionAnd> ::= <expressionNot> ( AND <expressionNot> )* .
 */
        public void expressionAnd(
            out SQLExpressionItem ei)
        {
            // Same flattening as expressionLogical: created only on the second operand, so a AND b
            // AND c gives one node with three children.
            SQLExpressionAnd and_oper = null;

            expressionNot(out ei);
            // One pass per 1 from Iter13; Get() consumes token 44.
            while (GetWayNode().Data == 1)
            {
                Get();
                if (and_oper == null)
                {
                    and_oper = new SQLExpressionAnd(SQLContext);
                    and_oper.Add(ei);
                }
                expressionNot(out ei);
                and_oper.Add(ei);
            }
            if (and_oper != null) ei = and_oper;
        }

/*
    <expressionNot> ::= NOT <expressionNot> | <expressionLogicalTerm> .
 */
        public void expressionNot(
            out SQLExpressionItem ei)
        {
            // Alt10's index.
            switch (GetWayNode().Data)
            {
            case 0: // NOT
                Get();
                // The inner NOT-level expression is parsed first and then wrapped, so NOT NOT x
                // gives two nested SQLExpressionNot nodes.
                expressionNot(out ei);
                ei = new SQLExpressionNot(SQLContext, ei);
                break;
            case 1: // <expressionLogicalTerm>
                expressionLogicalTerm(out ei);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

        public void expressionLogicalTerm(
            out SQLExpressionItem ei)
        {
            SQLExpressionLikeTemplate expr2;
            SQLExpressionBetween expr3;
            SQLExpressionIn expr4;
            SQLOperator o;
            bool haveNot;
            SQLExpressionConstant c;

            // Alt11's index: 0 for brackets, 1 for operand plus predicate, 2 and 3 for the two
            // subquery tests.
            switch (GetWayNode().Data)
            {
            case 0: // <t_LPAREN>
                // Consumes token 20; the Get() after the logical expression consumes token 21.
                Get();
                expressionLogical(out ei);
                Get();
                ei = new SQLExpressionBrackets(SQLContext, ei);
                break;
            case 1:
                // Alt12's index: 0 means no left operand, allowed only in non-strict mode during
                // the WayCalc pass.
                switch (GetWayNode().Data)
                {
                case 0:
                    // ei stays null and is passed on as the left side of whichever predicate
                    // follows.
                    ei = null;
                    break;
                case 1: // <expression>
                    expression(out ei);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                haveNot = false;
                // Alt13's index; the case numbers follow the branch order of Alt13.
                switch (GetWayNode().Data)
                {
                case 0:
                    // Consumes token 46; the operator text is fixed as "=", not taken from the
                    // token.
                    Get();
                    o = new SQLOperator(SQLContext, "=");
                    c = new SQLExpressionConstant(SQLContext);
                    // Alt14's index: 0 for True, 1 for False, each consuming its token.
                    switch (GetWayNode().Data)
                    {
                    case 0: // <TRUE>
                        Get();
                        c.AddKeyword("True", false, 2);
                        break;
                    case 1: // <FALSE>
                        Get();
                        c.AddKeyword("False", false, 2);
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    // The constant becomes the right side of a binary comparison whose left side
                    // may be null.
                    ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, c);
                    break;
                case 1: // <comparisonOperator>
                    // The operator text comes from the consumed token.
                    comparisonOperator(out o);
                    // Alt15's index: 0 for a plain right expression, 1 for a quantified subquery.
                    switch (GetWayNode().Data)
                    {
                    case 0: // ( <expression> )
                        // The binary node is created first and its RExpression filled by the
                        // expression call through the out parameter.
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
                        expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    case 1: // <expressionCompWithSet>
                        // The current ei is passed in as the left side and replaced by the new
                        // comparison node.
                        expressionCompWithSet(ei, o, out ei);
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    break;
                case 2:
                    // Consumes token 49; Opt25's marker then tells whether token 45 follows; the
                    // last Get() consumes token 50.
                    Get();
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        haveNot = true;
                    }
                    Get();
                    ei = new SQLExpressionIsNull(SQLContext, ei);
                    ((SQLExpressionIs)ei).HaveNot = haveNot;
                    break;
                case 3:
                    // The node wraps the current ei as its left side before ei is replaced.
                    expr2 = new SQLExpressionLikeTemplate(SQLContext, ei);
                    ei = expr2;
                    // Opt26's marker: 1 means a negating token precedes token 51.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        expr2.HaveNot = true;
                    }
                    // Consumes token 51; the operator text is the fixed "Like", not the source
                    // spelling.
                    Get();
                    expr2.LikeOperator = "Like";
                    expression(out expr2.Like);
                    // Opt27's marker: 1 means token 52 and an escape expression follow.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        expression(out expr2.Escape);
                    }
                    break;
                case 4:
                    // The left side is passed to the constructor and also set on LExpression.
                    expr3 = new SQLExpressionBetween(SQLContext, ei);
                    expr3.LExpression = ei;
                    ei = expr3;
                    // Opt28's marker: 1 means a negating token precedes token 53.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        expr3.HaveNot = true;
                    }
                    // Consumes token 53, then Min is parsed; the next Get() consumes token 44
                    // between the bounds.
                    Get();
                    expression(out expr3.Min);
                    Get();
                    expression(out expr3.Max);
                    break;
                case 5:
                    // Opt29's marker: 1 means a negating token precedes token 54.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        haveNot = true;
                    }
                    // Consumes token 54 and then token 20.
                    Get();
                    Get();
                    expr4 = null;
                    // Alt16's index: 0 for a subquery, 1 for an expression list.
                    switch (GetWayNode().Data)
                    {
                    case 0:
                        expr4 = new SQLExpressionInSubQuery(SQLContext, ei);
                        subSelectStatement(out ((SQLExpressionInSubQuery)expr4).SubQuery);
                        break;
                    case 1:
                        expr4 = new SQLExpressionInSet(SQLContext, ei);
                        expressionsList(out ((SQLExpressionInSet)expr4).SetItems);
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    // HaveNot is set only after the node exists, since the node type depends on
                    // Alt16.
                    expr4.HaveNot = haveNot;
                    ei = expr4;
                    // Consumes the closing token 21.
                    Get();
                    break;
                case 6:
                    // Opt30's marker: 1 means a negating token precedes token 55.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        haveNot = true;
                    }
                    // Consumes token 55 before the compared expression.
                    Get();
                    ei = new SQLExpressionContaining(SQLContext, ei);
                    ((SQLExpressionContaining)ei).HaveNot = haveNot;
                    expression(out ((SQLExpressionContaining)ei).RExpression);
                    break;
                case 7:
                    // Opt31's marker: 1 means a negating token precedes token 56.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        haveNot = true;
                    }
                    Get();
                    ei = new SQLExpressionStarting(SQLContext, ei);
                    ((SQLExpressionStarting)ei).HaveNot = haveNot;
                    // Opt32's marker: 1 means token 18 follows token 56 and HaveWith is set.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        ((SQLExpressionStarting)ei).HaveWith = true;
                    }
                    expression(out ((SQLExpressionStarting)ei).RExpression);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                break;
            case 2: // EXISTS
                // Consumes token 57 and token 20; the Get() after the subquery consumes token 21.
                Get();
                Get();
                ei = new SQLExpressionExists(SQLContext);
                subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
                Get();
                break;
            case 3: // SINGULAR
                // Consumes token 58 and token 20; the Get() after the subquery consumes token 21.
                Get();
                Get();
                ei = new SQLExpressionSingular(SQLContext);
                subSelectStatement(out ((SQLExpressionSingular)ei).SubQuery);
                Get();
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <comparisonOperator> ::= t_EQ | t_NE | t_GE | t_GT | t_LE | t_LT | t_NL | t_NG | t_NEK .
 */
        public void comparisonOperator(
            out SQLOperator o)
        {
            // Alt17's index; every case consumes one token, so the cases differ only for the
            // reader.
            switch (GetWayNode().Data)
            {
            case 0: // <EQ>
                Get();
                break;
            case 1: // <NE>
                Get();
                break;
            case 2: // <GE>
                Get();
                break;
            case 3: // <GT>
                Get();
                break;
            case 4: // <LE>
                Get();
                break;
            case 5: // <LT>
                Get();
                break;
            case 6: // <NL>
                Get();
                break;
            case 7: // <NG>
                Get();
                break;
            case 8: // <NEK>
                Get();
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
            // Built after the switch from the token just consumed, so the operator keeps its
            // source spelling.
            o = new SQLOperator(SQLContext, t.val);
        }

/*
    <expressionCompWithSet> ::= ( ( ALL ) | ( <some> ) | ( ANY ) ) t_op2 <subSelectStatement> t_op3 .
 */
        public void expressionCompWithSet(
            SQLExpressionItem e,
            SQLOperator o,
            out SQLExpressionItem ei)
        {
            // The initial All is overwritten in every valid case; the default case throws before
            // it is used.
            SQLCompareWithSet compareType = SQLCompareWithSet.All;

            // Alt18's index: 0 for token 28, 1 for token 59, 2 for token 60.
            switch (GetWayNode().Data)
            {
            case 0: // ALL
                Get();
                compareType = SQLCompareWithSet.All;
                break;
            case 1: // <some>
                Get();
                compareType = SQLCompareWithSet.Some;
                break;
            case 2: // ANY
                Get();
                compareType = SQLCompareWithSet.Any;
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
            // Consumes token 20; the Get() after the subquery consumes token 21.
            Get();
            // e and o from the caller become the left side and operator of the new node.
            ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
            subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
            Get();
            ((SQLExpressionCompWithSet)ei).CompareType = compareType;
        }

/*
    <expressionAdd> ::= <expressionFactor> ( ( t_PLUS | t_MINUS | t_CONCAT ) <expressionFactor> )* .
 */
        public void expressionAdd(
            out SQLExpressionItem ei)
        {
            SQLOperator oper;

            expressionFactor(out ei);
            // The outer check reads Iter14's 1 and the inner switch reads Alt19's index, so each
            // operator uses two markers.
            while (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                case 0: // <t_PLUS>
                    Get();
                    break;
                case 1: // <t_MINUS>
                    Get();
                    break;
                case 2: // <t_CONCAT>
                    Get();
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                oper = new SQLOperator(SQLContext, t.val);
                // The tree grows to the left: a - b + c becomes ((a - b) + c), because each new
                // node takes the previous ei as its left side.
                ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper);
                // The right operand is parsed into the new node's RExpression through the out
                // parameter.
                expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
        }

/*
    <expressionFactor> ::= <expressionUnary> ( ( t_MASTER | t_DIVIDE ) <expressionUnary> )* .
 */
        public void expressionFactor(
            out SQLExpressionItem ei)
        {
            SQLOperator oper;

            expressionUnary(out ei);
            // Same two-marker pattern as expressionAdd, with Iter15 and Alt20.
            while (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                case 0: // <t_MASTER>
                    Get();
                    break;
                case 1: // <t_DIVIDE>
                    Get();
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                oper = new SQLOperator(SQLContext, t.val);
                // Left-leaning tree again: a * b / c becomes ((a * b) / c).
                ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper);
                expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
        }

        public void expressionUnary(
            out SQLExpressionItem ei)
        {
            // Alt21's index: 0 for a prefix operator, 1 for a plain term.
            switch (GetWayNode().Data)
            {
            case 0:
                // Alt22's index; all three cases only consume the operator token.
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
                default :
                    throw new Exception("Inadmissible value.");
                }
                // The prefix node keeps the operator's spelling from t.val.
                ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
                // The operand is parsed recursively into LExpression, so stacked signs nest one
                // node per sign.
                expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
                break;
            case 1: // <expressionTerm>
                expressionTerm(out ei);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

        public void expressionTerm(
            out SQLExpressionItem ei)
        {
            AstTokenIdentifier id;

            // Alt23's index; case numbers follow Alt23's branch order exactly.
            switch (GetWayNode().Data)
            {
            case 0: // <t_LPAREN>
                // Consumes token 20; the Get() after the expression consumes token 21.
                Get();
                expression(out ei);
                Get();
                ei = new SQLExpressionBrackets(SQLContext, ei);
                break;
            case 1: // <constant>
                constant(out ei);
                break;
            case 2: // <dbColumn>
                // The column node is created first and filled by dbColumn through the out
                // parameter.
                ei = new SQLExpressionColumn(SQLContext);
                dbColumn(out ((SQLExpressionColumn)ei).Column);
                break;
            case 3: // <SQLAggregateFunction>
                SQLAggregateFunction(out ei);
                break;
            case 4: // <SQLfunction>
                // The function node wraps a SQLFunction that SQLfunction fills.
                ei = new SQLExpressionFunction(SQLContext);
                SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
                break;
            case 5: // t_op2 <subSelectStatement> t_op3
                ei = new SQLExpressionSelect(SQLContext);
                // Consumes token 20; the Get() after the subquery consumes token 21.
                Get();
                subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
                Get();
                break;
            case 6: // <caseFunction>
                caseFunction(out ei);
                break;
            case 7: // <castFunction>
                castFunction(out ei);
                break;
            case 8:
                // Consumes token 67; the parameter's symbol is the fixed "?".
                Get();
                ei = new SQLExpressionParameter(SQLContext);
                ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
                // Opt33's marker: 1 means a number follows and becomes the parameter's name.
                if (GetWayNode().Data == 1)
                {
                    Get();
                    ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                }
                break;
            case 9:
                // Consumes token 68; the symbol is the fixed ":".
                Get();
                ei = new SQLExpressionParameter(SQLContext);
                ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
                // Alt24's index: 0 for an identifier name, 1 for a number name.
                switch (GetWayNode().Data)
                {
                case 0: // <identifier>
                    identifier(out id);
                    ((SQLExpressionParameter)ei).Name = id;
                    break;
                case 1: // t_NUMBER
                    Get();
                    ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                break;
            case 10:
                // Consumes token 69; the symbol is the fixed "@".
                Get();
                ei = new SQLExpressionParameter(SQLContext);
                ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
                // Alt25's index, with the same two name forms as Alt24.
                switch (GetWayNode().Data)
                {
                case 0: // <identifier>
                    identifier(out id);
                    ((SQLExpressionParameter)ei).Name = id;
                    break;
                case 1: // t_NUMBER
                    Get();
                    ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <constant> ::= t_NUMBER | t_NUMBER64BIT | t_NULL | <stringLiteral> | t_INTVALUE | USER | t_DBKEY .
 */
        public void constant(
            out SQLExpressionItem ei)
        {
            AstTokenString sl;

            // One constant node is created up front, and each case adds its token to it.
            ei = new SQLExpressionConstant(SQLContext);
            // Alt26's index, with cases in the token order 1, 2, 50, 7, 6, 103, 104.
            switch (GetWayNode().Data)
            {
            case 0: // <t_NUMBER>
                Get();
                ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2);
                break;
            case 1: // <t_NUMBER64BIT>
                Get();
                ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2);
                break;
            // The keyword text is fixed as "Null", not the source spelling.
            case 2: // <t_NULL>
                Get();
                ((SQLExpressionConstant)ei).AddKeyword("Null", false, 2);
                break;
            case 3: // <stringLiteral>
                stringLiteral(out sl);
                ((SQLExpressionConstant)ei).Add(sl);
                break;
            case 4: // <t_INTVALUE>
                Get();
                ((SQLExpressionConstant)ei).AddNumber(t.val, false, 2);
                break;
            // The keyword text is fixed as "User".
            case 5: // <USER>
                Get();
                ((SQLExpressionConstant)ei).AddKeyword("User", false, 2);
                break;
            case 6: // <t_DBKEY>
                Get();
                ((SQLExpressionConstant)ei).AddKeyword("RDB$DB_Key", false, 2);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <SQLAggregateFunction> ::= ( ( SUM ) | ( AVG ) | ( MIN ) | ( MAX ) ) t_op2 ( ( ALL ) | ( DISTINCT ) )? <expression> t_op3 | COUNT t_op2 ( ( t_MASTER ) | ( ( ALL ) | ( DISTINCT ) )? <expression> ) t_op3 .
 */
        public void SQLAggregateFunction(
            out SQLExpressionItem ei)
        {
            SQLQualifiedName qn;
            SQLExpressionAggregate ea;

            // Alt27's index: 0 for the four plain aggregates, 1 for the count form.
            switch (GetWayNode().Data)
            {
            case 0:
                // Alt28's index; every case consumes the name token only.
                switch (GetWayNode().Data)
                {
                case 0: // <SUM>
                    Get();
                    break;
                case 1: // <AVG>
                    Get();
                    break;
                case 2: // <MIN>
                    Get();
                    break;
                case 3: // <MAX>
                    Get();
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                ea = new SQLExpressionAggregate(SQLContext);
                ei = ea;
                ea.FuncName = new SQLQualifiedName(SQLContext);
                // The function name keeps the source spelling from t.val, captured before the
                // parenthesis is consumed.
                ea.FuncName.AddIdentifier(t.val, false);
                // Consumes token 20.
                Get();
                // Alt29's index: 0 for no quantifier, 1 consumes token 28 without setting
                // anything, 2 consumes token 41 and sets Prefix.
                switch (GetWayNode().Data)
                {
                case 0:
                    break;
                case 1: // <ALL>
                    Get();
                    break;
                case 2: // <DISTINCT>
                    Get();
                    ea.Prefix = SQLAggregateParamPrefix.Distinct;
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                expression(out ea.Param);
                // Consumes the closing token 21.
                Get();
                break;
            case 1: // <COUNT>
                // Consumes token 10 and keeps its spelling as the function name.
                Get();
                qn = new SQLQualifiedName(SQLContext);
                qn.AddIdentifier(t.val, false);
                // Consumes token 20.
                Get();
                // Alt30's index: 0 for token 64 alone, 1 for a quantified expression.
                switch (GetWayNode().Data)
                {
                case 0: // <t_MASTER>
                    // Consumes token 64; Param is left unset for this form.
                    Get();
                    ea = new SQLExpressionAggregate(SQLContext);
                    ei = ea;
                    ea.FuncName = qn;
                    break;
                case 1:
                    ea = new SQLExpressionAggregate(SQLContext);
                    ei = ea;
                    ea.FuncName = qn;
                    // Alt31's index, with the same mapping as Alt29.
                    switch (GetWayNode().Data)
                    {
                    case 0:
                        break;
                    case 1: // <ALL>
                        Get();
                        break;
                    case 2: // <DISTINCT>
                        Get();
                        ea.Prefix = SQLAggregateParamPrefix.Distinct;
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    expression(out ea.Param);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                // Shared closing token 21 for both count forms.
                Get();
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <SQLfunction> ::= <dbObject> t_op2 <functionParametersList> t_op3 | SUBSTRING t_op2 <expression> t_FROM <expression> ( t_FOR <expression> )? t_op3 .
 */
        public void SQLfunction(
            out SQLFunction func)
        {
            SQLExpressionItem ei;

            // Alt32's index: 0 for a named call, 1 for the token-101 form.
            switch (GetWayNode().Data)
            {
            case 0: // <identifier>
                func = new SQLFunction(SQLContext);
                dbObject(out func.FunctionName);
                // Consumes token 20; the Get() after the parameters consumes token 21.
                Get();
                functionParametersList(out func.FunctionParameters);
                Get();
                break;
            case 1: // <SUBSTRING>
                // Consumes token 101 and token 20 before the first argument.
                Get();
                Get();
                expression(out ei);
                func = new SQLFunctionSubString(SQLContext);
                // Arguments are collected in order: the string, the start, then the optional
                // length.
                func.FunctionParameters = new AstNodeWithList(SQLContext);
                func.FunctionParameters.Add(ei);
                // Consumes token 94 between the first two arguments.
                Get();
                expression(out ei);
                func.FunctionParameters.Add(ei);
                // Opt34's marker: 1 means token 14 and a third argument follow.
                if (GetWayNode().Data == 1)
                {
                    Get();
                    expression(out ei);
                    func.FunctionParameters.Add(ei);
                }
                // Consumes the closing token 21.
                Get();
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <caseFunction> ::= CASE ( ( <expression> ( t_WHEN <expression> t_THEN <expression> )+ ) | ( ( t_WHEN <expressionLogical> t_THEN <expression> )+ ) ) ( t_ELSE <expression> )? t_END .
 */
        public void caseFunction(
            out SQLExpressionItem ei)
        {
            // The result node is assigned to ei before parsing, so the cases fill it in place.
            SQLExpressionCaseFunction ecf = new SQLExpressionCaseFunction(SQLContext);
            ei = ecf;
            SQLCaseFunctionItem cfi;

            // Consumes token 70.
            Get();
            // Alt33's index: 0 for the simple form with a value, 1 for the searched form.
            switch (GetWayNode().Data)
            {
            case 0: // ( <expression>
                expression(out ecf.Value);
                cfi = new SQLCaseFunctionItem(SQLContext);
                // Each item is added to the node before its Test and Result are filled through out
                // parameters.
                ecf.Add(cfi);
                // Consumes token 71; the next Get() consumes token 72 between test and result.
                Get();
                expression(out cfi.Test);
                Get();
                expression(out cfi.Result);
                // One pass per 1 from Iter16.
                while (GetWayNode().Data == 1)
                {
                    cfi = new SQLCaseFunctionItem(SQLContext);
                    ecf.Add(cfi);
                    Get();
                    expression(out cfi.Test);
                    Get();
                    expression(out cfi.Result);
                }
                break;
            case 1: // ( t_WHEN <expressionLogical>
                cfi = new SQLCaseFunctionItem(SQLContext);
                ecf.Add(cfi);
                Get();
                expressionLogical(out cfi.Test);
                Get();
                expression(out cfi.Result);
                // One pass per 1 from Iter17; tests here are full logical expressions.
                while (GetWayNode().Data == 1)
                {
                    cfi = new SQLCaseFunctionItem(SQLContext);
                    ecf.Add(cfi);
                    Get();
                    expressionLogical(out cfi.Test);
                    Get();
                    expression(out cfi.Result);
                }
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
            // Opt35's marker: 1 means token 73 and an else-expression follow.
            if (GetWayNode().Data == 1)
            {
                Get();
                expression(out ecf.ElseExpression);
            }
            // Consumes the closing token 74.
            Get();
        }

/*
    <castFunction> ::= CAST t_op2 <expression> AS <SQLType> t_op3 .
 */
        public void castFunction(
            out SQLExpressionItem ei)
        {
            SQLExpressionCast ec = new SQLExpressionCast (SQLContext);
            ei = ec;

            // Consumes token 92 and token 20; the Get() after the expression consumes token 22,
            // and the last one token 21.
            Get();
            Get();
            expression(out ec.LExpression);
            Get();
            SQLType(out ec.CastToType);
            Get();
        }

/*
    <SQLTypeUser> ::= <qualifiedName> .
 */
        public void SQLTypeUser(
            out SQLType t)
        {
            t = new SQLTypeUser(SQLContext);
            // The type name is filled through qualifiedName, so a qualified user type is kept as a
            // multi-part name.
            qualifiedName(out ((SQLTypeUser)t).TypeName);
        }

        public void qualifiedName(
            out SQLQualifiedName qn)
        {
            AstTokenIdentifier id;

            qn = new SQLQualifiedName(SQLContext);
            // One pass per 1 from Iter18; each prefix is followed by token 102, consumed by Get().
            while (GetWayNode().Data == 1)
            {
                identifier(out id);
                Get();
                // Inserting at index 0 reverses the parts: A 102 B 102 C ends up as [C, B, A].
                qn.Insert(0, id);
            }
            identifier(out id);
            qn.Insert(0, id);
        }

/*
    <SQLType> ::= <SQLTypeUser> | ( <charType> | <exactType> ) ( <exactSpec> )? .
 */
        public void SQLType(
            out SQLType st)
        {
            SQLTypeStandard ts;
            AstNodeWithList nwl;

            // Alt34's index: 0 for a user type, 1 for a built-in type.
            switch (GetWayNode().Data)
            {
            case 0: // <SQLTypeUser>
                SQLTypeUser(out st);
                break;
            case 1:
                ts = new SQLTypeStandard(SQLContext);
                nwl = new AstNodeWithList(SQLContext);
                // All built-in type tokens go into one AstNodeWithList kept on the type.
                ts.Tokens = nwl;
                st = ts;
                // Alt35's index: 0 for keyword types, 1 for character types, 2 for numeric types.
                switch (GetWayNode().Data)
                {
                case 0:
                    // Alt36's index; each case writes a fixed keyword text.
                    switch (GetWayNode().Data)
                    {
                    case 0: // <SMALLINT>
                        Get();
                        nwl.AddKeyword("SmallInt");
                        break;
                    case 1: // <INTEGER>
                        Get();
                        nwl.AddKeyword("Integer");
                        break;
                    case 2: // <FLOAT>
                        Get();
                        nwl.AddKeyword("Float");
                        break;
                    case 3: // <DOUBLE PRECISION>
                        // Consumes tokens 78 and 79; the second keyword is added with the flag
                        // true, unlike the first.
                        Get();
                        Get();
                        nwl.AddKeyword("Double");
                        nwl.AddKeyword("Precision", true);
                        break;
                    case 4: // <DATE>
                        Get();
                        nwl.AddKeyword("Date");
                        break;
                    case 5: // <TIME>
                        Get();
                        nwl.AddKeyword("Time");
                        break;
                    case 6: // <TIMESTAMP>
                        Get();
                        nwl.AddKeyword("TimeStamp");
                        break;
                    case 7: // <BLOB>
                        Get();
                        nwl.AddKeyword("BLOb");
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    break;
                case 1:
                    // Alt37's index: 0 for token 84, 1 for token 86, 2 for the optional-87 form.
                    switch (GetWayNode().Data)
                    {
                    case 0: // <NCHAR>
                        Get();
                        nwl.AddKeyword("NChar");
                        // Opt36's marker: 1 means token 85 follows.
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            nwl.AddKeyword("Varying", true);
                        }
                        break;
                    case 1: // <VARCHAR>
                        Get();
                        nwl.AddKeyword("VarChar");
                        break;
                    case 2:
                        // Opt37's marker: 1 means token 87 precedes the character keyword.
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            nwl.AddKeyword("National");
                            nwl.AddSpace(2);
                        }
                        // Alt38's index: 0 for token 88, 1 for token 89.
                        switch (GetWayNode().Data)
                        {
                        case 0: // <CHAR>
                            Get();
                            nwl.AddKeyword("Char");
                            break;
                        case 1: // <CHARACTER>
                            Get();
                            nwl.AddKeyword("Character");
                            break;
                        default :
                            throw new Exception("Inadmissible value.");
                        }
                        // Opt38's marker: 1 means token 85 follows.
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            nwl.AddKeyword("Varying", true);
                        }
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    // Opt39's marker, read after every character form: 1 means a length in
                    // parentheses.
                    if (GetWayNode().Data == 1)
                    {
                        // Consumes token 20 and then the number; the last Get() consumes token 21.
                        Get();
                        Get();
                        nwl.AddSymbol("(");
                        nwl.AddNumber(t.val);
                        nwl.AddSymbol(")");
                        Get();
                    }
                    break;
                case 2:
                    // Alt39's index: 0 for token 90, 1 for token 91.
                    switch (GetWayNode().Data)
                    {
                    case 0: // <DECIMAL>
                        Get();
                        nwl.AddKeyword("Decimal");
                        break;
                    case 1: // <NUMERIC>
                        Get();
                        nwl.AddKeyword("Numeric");
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    // Opt40's marker: 1 means a precision follows.
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                        nwl.AddSymbol("(");
                        nwl.AddNumber(t.val);
                        // Opt41's marker. A precision-and-scale spec of 10 and 2 yields the
                        // symbols "(", "10", ",", "2", ")".
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            Get();
                            nwl.AddSymbol(",");
                            nwl.AddNumber(t.val);
                        }
                        nwl.AddSymbol(")");
                        // Consumes the closing token 21 after the optional scale.
                        Get();
                    }
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <selectItem> ::= t_MASTER | ( <dbObject> t_DOT t_MASTER ) | ( <expression> ( <aliasExpression> )? ) .
 */
        public void selectItem(
            out SQLSelectItem si)
        {
            SQLAliasExpression alias;

            // Set to null first; every valid case replaces it, and the default throws.
            si = null;
            // Alt40's index: 0 for token 64, 1 for an object followed by token 93, 2 for an
            // expression.
            switch (GetWayNode().Data)
            {
            case 0: // <t_MASTER>
                Get();
                si = new SQLSelectItemAllColumns(SQLContext);
                break;
            case 1: // <dbObject> t_DOT t_MASTER
                si = new SQLSelectItemAllTableColumns(SQLContext);
                dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                // Consumes token 93 after the object name.
                Get();
                break;
            case 2: // <expression>
                si = new SQLSelectItemExpression(SQLContext);
                expression(out ((SQLSelectItemExpression)si).Expression);
                // Opt42's marker: 1 means an alias follows the expression.
                if (GetWayNode().Data == 1)
                {
                    alias = null;
                    // Alt41's index: 0 consumes token 22 and builds SQLAliasExpressionAsAlias, 1
                    // builds SQLAliasExpressionAlias without consuming anything.
                    switch (GetWayNode().Data)
                    {
                    case 0: // <AS>
                        Get();
                        alias = new SQLAliasExpressionAsAlias(SQLContext);
                        break;
                    case 1: // <aliasExpression>
                        alias = new SQLAliasExpressionAlias(SQLContext);
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    // Then reads Alt1's index for the alias name itself.
                    aliasExpression(alias);
                    ((SQLSelectItemExpression)si).Alias = alias;
                }
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <tableSource> ::= <subTableSource> ( <joinedTable> )* .
 */
        public void tableSource(
            SQLFromGroup fi)
        {
            SQLFromSource js;

            // The first source goes into the caller's group; the null checks only matter if a
            // sub-method produced no source.
            subTableSource(out js);
            if (js != null) fi.Add(js);
            // One pass per 1 from Iter19.
            while (GetWayNode().Data == 1)
            {
                joinedTable(out js);
                if (js != null) fi.Add(js);
            }
        }

/*
    <subTableSource> ::= t_op2 <subSelectStatement> t_op3 <aliasObject> | <dbObject> t_op2 <functionParametersList> t_op3 ( <aliasObject> )? | <dbObject> ( <aliasObject> )? .
 */
        public void subTableSource(
            out SQLFromSource fs)
        {
            // Alt42's index: 0 for a derived table, 1 for a function-style source, 2 for a plain
            // object.
            switch (GetWayNode().Data)
            {
            case 0: // <t_op2>
                // Consumes token 20; the Get() after the subquery consumes token 21.
                Get();
                fs = new SQLFromQuery(SQLContext);
                subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
                Get();
                // The alias is mandatory for a derived table.
                aliasObject(out fs.Alias);
                break;
            case 1: // <dbObject> t_op2 <functionParametersList> t_op3
                fs = new SQLFromFunction(SQLContext);
                dbObject(out ((SQLFromFunction)fs).FromFunction);
                // Consumes token 20; the Get() after the parameters consumes token 21.
                Get();
                functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
                Get();
                // Opt43's marker; Alias stays unset when it is 0.
                if (GetWayNode().Data == 1) aliasObject(out fs.Alias);
                break;
            case 2: // <identifier>
                fs = new SQLFromObject(SQLContext);
                dbObject(out ((SQLFromObject)fs).FromObj);
                // Opt44's marker.
                if (GetWayNode().Data == 1) aliasObject(out fs.Alias);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <joinedTable> ::= t_COMMA <subTableSource> | ( INNER | ( ( LEFT | RIGHT | FULL ) ( OUTER )? ) )? JOIN ( <subTableSource> | <tableSourceInner> ) t_ON <expressionLogical> .
 */
        public void joinedTable(
            out SQLFromSource js)
        {
            SQLJoinKind jk;

            // Alt43's index: 0 for a comma, 1 for a join.
            switch (GetWayNode().Data)
            {
            case 0: // <t_COMMA>
                // Consumes token 17.
                Get();
                subTableSource(out js);
                // A null JoinKind marks a comma-separated source, as opposed to any explicit join.
                js.JoinKind = null;
                break;
            case 1: // (<JOIN>)
                jk = null;
                // Alt44's index: 0 for an explicit kind, 1 for a bare join.
                switch (GetWayNode().Data)
                {
                case 0:
                    // Alt45's index: 0 for token 95, 1 for a side keyword.
                    switch (GetWayNode().Data)
                    {
                    case 0: // <INNER>
                        Get();
                        jk = new SQLJoinKindInner(SQLContext);
                        break;
                    case 1: // (LEFT | RIGHT | FULL) ( OUTER )?
                        // Alt46's index: 0 builds Left, 1 Right, 2 Full.
                        switch (GetWayNode().Data)
                        {
                        case 0: // <LEFT>
                            Get();
                            jk = new SQLJoinKindLeft(SQLContext);
                            break;
                        case 1: // <RIGHT>
                            Get();
                            jk = new SQLJoinKindRight(SQLContext);
                            break;
                        case 2: // <FULL>
                            Get();
                            jk = new SQLJoinKindFull(SQLContext);
                            break;
                        default :
                            throw new Exception("Inadmissible value.");
                        }
                        // Opt45's marker. The cast relies on the Left, Right and Full kinds being
                        // SQLJoinKindOuter instances; one that is not would make it throw.
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            ((SQLJoinKindOuter)jk).Outer = true;
                        }
                        break;
                    default :
                        throw new Exception("Inadmissible value.");
                    }
                    break;
                case 1:
                    // A bare join gets an inner kind although no keyword was consumed.
                    jk = new SQLJoinKindInner(SQLContext);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                // Consumes the join token 35.
                Get();
                // Alt47's index: 0 for a single source, 1 for a nested group with its own joins.
                switch (GetWayNode().Data)
                {
                case 0: // <subTableSource>
                    subTableSource(out js);
                    break;
                case 1: // <tableSourceInner>
                    // The nested joins are gathered into a new group that becomes this join's
                    // source.
                    js = new SQLFromGroup(SQLContext);
                    tableSourceInner((SQLFromGroup)js);
                    break;
                default :
                    throw new Exception("Inadmissible value.");
                }
                // The kind is set after the source exists because the source object is created
                // inside the chosen case.
                js.JoinKind = jk;
                // Consumes token 100 before the ON condition.
                Get();
                expressionLogical(out js.JoinOn);
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <aliasObject> ::= ( AS )? <identifier> .
 */
        public void aliasObject(
            out SQLAliasObjectAlias a)
        {
            // Alt48's index: 0 consumes token 22 and builds SQLAliasObjectAsAlias, 1 consumes
            // nothing.
            switch (GetWayNode().Data)
            {
            case 0: // <AS>
                Get();
                a = new SQLAliasObjectAsAlias(SQLContext);
                break;
            case 1: // !AS
                a = new SQLAliasObjectAlias(SQLContext);
                break;
            default:
                throw new Exception("Inadmissible value.");
            }
            // The name is read the same way in both cases.
            identifier(out a.Alias);
        }

/*
    <functionParametersList> ::= ( <expression> ( t_COMMA <expression> )* )? .
 */
        public void functionParametersList(
            out AstNodeWithList parameters)
        {
            SQLExpressionItem ei;

            // Always returns a list, empty when Opt46 recorded 0.
            parameters = new AstNodeWithList(SQLContext);
            if (GetWayNode().Data == 1)
            {
                expression(out ei);
                parameters.Add(ei);
                // One pass per 1 from Iter20; Get() consumes the comma.
                while (GetWayNode().Data == 1)
                {
                    Get();
                    expression(out ei);
                    parameters.Add(ei);
                }
            }
        }

/*
    <tableSourceInner> ::= <subTableSource> <joinedTable> ( <joinedTable> )* .
 */
        public void tableSourceInner(
            SQLFromGroup fi)
        {
            SQLFromSource tsi;

            subTableSource(out tsi);
            // The first source and the mandatory first joined table are added before the optional
            // rest.
            fi.Add(tsi);
            joinedTable(out tsi);
            fi.Add(tsi);
            // One pass per 1 from Iter21.
            while (GetWayNode().Data == 1)
            {
                joinedTable(out tsi);
                fi.Add(tsi);
            }
        }

/*
    <keywordAsIdentifier> ::= t_CASE02 | t_CASE03 | t_CASE04 | t_CASE05 | t_CASE06 | t_CASE07 | t_CASE08 .
 */
        public void keywordAsIdentifier(
        )
        {
            // Alt49's index; each case only consumes its token, leaving the text in t for
            // identifier().
            switch (GetWayNode().Data)
            {
            case 0: // <t_CASE02>
                Get();
                break;
            case 1: // <t_CASE03>
                Get();
                break;
            case 2: // <t_CASE04>
                Get();
                break;
            case 3: // <t_CASE05>
                Get();
                break;
            case 4: // <t_CASE06>
                Get();
                break;
            case 5: // <t_CASE07>
                Get();
                break;
            case 6: // <t_CASE08>
                Get();
                break;
            default :
                throw new Exception("Inadmissible value.");
            }
        }

/*
    <stringLiteral> ::= t_STRING .
 */
        public void stringLiteral(
            out AstTokenString sl)
        {
            Get();
            // The token text is wrapped unchanged; no quote handling happens here.
            sl = new AstTokenString(SQLContext, t.val);
        }
        /// <summary>
        /// Entry point of the WayCalc pass for a whole statement; ParseSelect reads the markers it
        /// leaves.
        /// </summary>
        public override
        void ParseSelectWayCalc(
            WayPointList ways
        ) {
            selectStatementWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseSelectWayCalc; it reads markers in selectStatementWayCalc's
        /// order, so that pass must have run over the same tokens first.
        /// </summary>
        public override
        SQLSelectStatement ParseSelect(
        ) {
            SQLSelectStatement stmt;
            selectStatement(out stmt);
            return stmt;
        }
        /// <summary>
        /// WayCalc entry for a bare object name, a single identifier.
        /// </summary>
        public override
        void ParseObjectNameWayCalc(
            WayPointList ways
        ) {
            dbObjectWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseObjectNameWayCalc, returning a one-part SQLDatabaseObject.
        /// </summary>
        public override
        SQLDatabaseObject ParseObjectName(
        ) {
            SQLDatabaseObject o;
            dbObject(out o);
            return o;
        }
        /// <summary>
        /// WayCalc entry for an additive expression without comparisons or logic.
        /// </summary>
        public override
        void ParseExpressionWayCalc(
            WayPointList ways
        ) {
            expressionWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseExpressionWayCalc.
        /// </summary>
        public override
        SQLExpressionItem ParseExpression(
        ) {
            SQLExpressionItem e;
            expression(out e);
            return e;
        }
        /// <summary>
        /// WayCalc entry for one select-list item.
        /// </summary>
        public override
        void ParseSelectItemWayCalc(
            WayPointList ways
        ) {
            selectItemWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseSelectItemWayCalc.
        /// </summary>
        public override
        SQLSelectItem ParseSelectItem(
        ) {
            SQLSelectItem s;
            selectItem(out s);
            return s;
        }
        /// <summary>
        /// WayCalc entry for a full condition with comparisons, NOT, AND and OR.
        /// </summary>
        public override
        void ParseLogicalExpressionWayCalc(
            WayPointList ways
        ) {
            expressionLogicalWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseLogicalExpressionWayCalc.
        /// </summary>
        public override
        SQLExpressionItem ParseLogicalExpression(
        ) {
            SQLExpressionItem e;
            expressionLogical(out e);
            return e;
        }
        /// <summary>
        /// WayCalc entry for a single FROM source without joins, via subTableSourceWayCalc.
        /// </summary>
        public override
        void ParseFromSourceWayCalc(
            WayPointList ways
        ) {
            subTableSourceWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseFromSourceWayCalc; joins are not read here.
        /// </summary>
        public override
        SQLFromSource ParseFromSource(
        ) {
            SQLFromSource s;
            subTableSource(out s);
            return s;
        }
        /// <summary>
        /// WayCalc entry for a single identifier.
        /// </summary>
        public override
        void ParseIdentifierWayCalc(
            WayPointList ways
        ) {
            identifierWayCalc(ways);
        }
        /// <summary>
        /// Building partner of ParseIdentifierWayCalc.
        /// </summary>
        public override
        AstTokenIdentifier ParseIdentifier(
        ) {
            AstTokenIdentifier i;
            identifier(out i);
            return i;
        }
    }
}
