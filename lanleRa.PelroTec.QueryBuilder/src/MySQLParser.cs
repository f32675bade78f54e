/*
 * Implements a MySQL SELECT parser that walks the same grammar in two passes. The methods ending
 * in WayCalc walk the grammar over a list of way points, using lookahead checks such as
 * CheckLAToken and recording each chosen branch with AddWayNode, as Alt59 shows for one five-way
 * choice. The plain-named methods then build the syntax tree. At each optional part, loop or
 * alternative they read the next recorded decision through GetWayNode().Data, where 1 means "take
 * this optional part or loop again" and other values give the index of a branch. They then consume
 * tokens with Get and read the last token from t.val. Each WayCalc method follows the same token
 * sequence as its tree-building counterpart, and an unexpected decision value ends in an exception
 * with the message "Inadmissible value.".
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class MySQLParser : BaseParser
    {
        /// <summary>
        /// Explores the five-way choice among the Year, Minute, Hour, Day and Month tokens used by
        /// nonSecondDatetimeFieldWayCalc. The incoming way points are parked in el1 and ends is
        /// restored from el1 before every branch, so each branch starts from the same positions. A
        /// branch whose lookahead matches records its index with AddWayNode, consumes its token and
        /// adds the resulting way points to pw1, which becomes the new ends.
        /// </summary>
        protected void Alt59( WayPointList ends )
        {
            // Nothing can follow an empty set of way points, so the method returns before
            // borrowing any lists from the cache.
            if ( ends.Count == 0 ) return;

            // Both working lists come from a shared cache and are handed back in the finally
            // blocks, so they are returned even when Expect throws.
            WayPointList el1 = Helpers.WayPointListCache.Get();
            try
            {
                el1.MoveFrom( ends );
                WayPointList pw1 = Helpers.WayPointListCache.Get();
                try
                {
                    // Each branch starts from a copy of the saved starting points, not from
                    // whatever an earlier branch left in ends.
                    ends.CopyFrom( el1 );
                    if ( CheckLAToken( ends, new int[] { ( int ) TokenType.Year } ) )
                    {
                        // The index recorded here, 0 to 4, follows the order of these checks, so
                        // reordering the branches changes the numbers the parsing pass sees for
                        // this choice.
                        AddWayNode( ends, 0 );
                        Expect( ends, ( int ) TokenType.Year );
                        // Results of matching branches accumulate in pw1, so more than one branch
                        // can contribute way points.
                        pw1.AddFrom( ends );
                    }

                    ends.CopyFrom( el1 );
                    if ( CheckLAToken( ends, new int[] { ( int ) TokenType.Minute } ) )
                    {
                        AddWayNode( ends, 1 );
                        Expect( ends, ( int ) TokenType.Minute );
                        pw1.AddFrom( ends );

                    }

                    ends.CopyFrom( el1 );
                    if ( CheckLAToken( ends, new int[] { ( int ) TokenType.Hour } ) )
                    {
                        AddWayNode( ends, 2 );
                        Expect( ends, ( int ) TokenType.Hour );
                        pw1.AddFrom( ends );

                    }

                    ends.CopyFrom( el1 );
                    if ( CheckLAToken( ends, new int[] { ( int ) TokenType.Day } ) )
                    {
                        AddWayNode( ends, 3 );
                        Expect( ends, ( int ) TokenType.Day );
                        pw1.AddFrom( ends );

                    }

                    ends.CopyFrom( el1 );
                    if ( CheckLAToken( ends, new int[] { ( int ) TokenType.Month } ) )
                    {
                        AddWayNode( ends, 4 );
                        Expect( ends, ( int ) TokenType.Month );
                        pw1.AddFrom( ends );

                    }

                    // After all five checks, ends holds only the way points produced by branches
                    // whose lookahead matched.
                    ends.MoveFrom( pw1 );
                }
                finally
                {
                    Helpers.WayPointListCache.Put( pw1 );
                }
            }
            finally
            {
                Helpers.WayPointListCache.Put( el1 );
            }
        }

        /// <summary>
        /// Mirrors MySQL(): a select statement followed by the optional part in Opt1, which matches
        /// the optional token read at the end of MySQL.
        /// </summary>
        public void MySQLWayCalc( WayPointList ends )
        {
            selectStatementWayCalc( ends );
            Opt1( ends );
        }


        /// <summary>
        /// Opt2 corresponds to the optional single token consumed at the end of selectStatement.
        /// </summary>
        public void selectStatementWayCalc( WayPointList ends )
        {
            queryExpressionWayCalc( ends );
            Opt2( ends );
        }


        /// <summary>
        /// One sub query expression followed by a repeatable part, matching the union loop in
        /// queryExpression.
        /// </summary>
        public void queryExpressionWayCalc( WayPointList ends )
        {
            subQueryExpressionWayCalc( ends );
            Iter1( ends );
        }


        public void subSelectStatementWayCalc( WayPointList ends )
        {
            queryExpressionWayCalc( ends );
        }


        /// <summary>
        /// The two Expect calls match the two Get calls at the start of orderByClause, and at least
        /// one item is required before Iter2 repeats.
        /// </summary>
        public void orderByClauseWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.ClauseOrderBy );
            Expect( ends, ( int ) TokenType.By );
            orderByItemWayCalc( ends );
            Iter2( ends );
        }


        /// <summary>
        /// Opt4 corresponds to the optional sort-direction choice read in orderByItem.
        /// </summary>
        public void orderByItemWayCalc( WayPointList ends )
        {
            expressionWayCalc( ends );
            Opt4( ends );
        }


        /// <summary>
        /// Expressions start at the expressionAdd level and descend through expressionFactorWayCalc
        /// and expressionUnaryWayCalc to expressionTermWayCalc.
        /// </summary>
        public void expressionWayCalc( WayPointList ends )
        {
            expressionAddWayCalc( ends );
        }


        public void subQueryExpressionWayCalc( WayPointList ends )
        {
            Alt2( ends );
        }



        /// <summary>
        /// The eight optional parts are explored in the order querySpecification reads them: from,
        /// where, group by, having, order by, limit, procedure and lock. Moving one here without
        /// moving it there would misalign the recorded decisions.
        /// </summary>
        public void querySpecificationWayCalc( WayPointList ends )
        {
            selectClauseWayCalc( ends );
            Opt5( ends ); //From
            Opt6( ends ); //Where
            Opt7( ends ); //GroupBy
            Opt8( ends ); //Having
            Opt9( ends ); //Order
            Opt10( ends ); //Limit
            Opt11( ends );
            Opt12( ends );
        }


        /// <summary>
        /// Alt3 covers the select mode choice, including the branch with no mode keyword. Iter3
        /// covers the repeatable select options and Opt13 the INTO file clause, in the order
        /// selectClause parses them.
        /// </summary>
        public void selectClauseWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.ClauseSelect );
            Alt3( ends );
            Iter3( ends );
            selectListWayCalc( ends );
            Opt13( ends );
        }


        /// <summary>
        /// The table source after the FROM token is optional, so a FROM with nothing after it still
        /// passes here.
        /// </summary>
        public void fromClauseWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.ClauseFrom );
            Opt22( ends );
        }


        /// <summary>
        /// One expressionAnd operand, then the repeatable part in Iter4 for each further operand,
        /// as in expressionLogical.
        /// </summary>
        public void expressionLogicalWayCalc( WayPointList ends )
        {
            expressionAndWayCalc( ends );
            Iter4( ends );
        }


        /// <summary>
        /// Opt23 is the trailing pair of tokens that groupByList reads as the rollup suffix.
        /// </summary>
        public void groupByListWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.ClauseGroupBy );
            Expect( ends, ( int ) TokenType.By );
            expressionWayCalc( ends );
            Iter5( ends );
            Opt23( ends ); //With Rollup
        }


        /// <summary>
        /// Alt6 picks among the three forms that limitClause handles.
        /// </summary>
        public void limitClauseWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.ClauseLimit );
            Alt6( ends );
        }


        /// <summary>
        /// The ClauseProcedure token is followed by an ordinary function call.
        /// </summary>
        public void procedureClauseWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.ClauseProcedure );
            SQLfunctionWayCalc( ends );
        }


        /// <summary>
        /// Alt7 mirrors the two lock forms in lockClause.
        /// </summary>
        public void lockClauseWayCalc( WayPointList ends )
        {
            Alt7( ends );
        }


        /// <summary>
        /// Alt8 chooses between a database object name and a built-in function name before the
        /// parenthesised parameter list.
        /// </summary>
        public void SQLfunctionWayCalc( WayPointList ends )
        {
            Alt8( ends );
            Expect( ends, ( int ) TokenType.tLeftPar );
            functionParametersListWayCalc( ends );
            Expect( ends, ( int ) TokenType.tRightPar );
        }


        public void selectListWayCalc( WayPointList ends )
        {
            Opt24( ends );
        }


        /// <summary>
        /// A string token with an optional part before it and an optional part after it, matching
        /// the charset and collate parts in stringLiteral.
        /// </summary>
        public void stringLiteralWayCalc( WayPointList ends )
        {
            Opt25( ends );
            Expect( ends, ( int ) TokenType.tString );
            Opt26( ends );
        }


        /// <summary>
        /// Alt9 mirrors the three kinds of select item built in selectItem.
        /// </summary>
        public void selectItemWayCalc( WayPointList ends )
        {
            Alt9( ends );
        }


        /// <summary>
        /// Opt28 is the optional qualifier and separator in front of the final identifier, as in
        /// dbObject.
        /// </summary>
        public void dbObjectWayCalc( WayPointList ends )
        {
            Opt28( ends );
            identifierWayCalc( ends );
        }


        public void aliasExpressionWayCalc( WayPointList ends )
        {
            Alt12( ends );
        }


        public void tableSourceWayCalc( WayPointList ends )
        {
            subTableSourceWayCalc( ends );
            Iter7( ends );
        }


        public void subTableSourceWayCalc( WayPointList ends )
        {
            Alt13( ends );
        }


        public void joinedTableWayCalc( WayPointList ends )
        {
            Alt15( ends );
        }


        /// <summary>
        /// Alt20 is the choice between a keyword before the alias name and no keyword, as in
        /// aliasObject.
        /// </summary>
        public void aliasObjectWayCalc( WayPointList ends )
        {
            Alt20( ends );
            identifierWayCalc( ends );
        }


        /// <summary>
        /// Opt32 makes the whole parameter list optional, so empty parentheses are accepted.
        /// </summary>
        public void functionParametersListWayCalc( WayPointList ends )
        {
            Opt32( ends );
        }


        /// <summary>
        /// Unlike tableSourceWayCalc, a joined table is required after the first source here,
        /// before Iter9 repeats it.
        /// </summary>
        public void tableSourceInnerWayCalc( WayPointList ends )
        {
            subTableSourceWayCalc( ends );
            joinedTableWayCalc( ends );
            Iter9( ends );
        }


        /// <summary>
        /// Alt21 mirrors the choices in identifier: plain, quoted, or keyword used as an
        /// identifier.
        /// </summary>
        public void identifierWayCalc( WayPointList ends )
        {
            Alt21( ends );
        }


        public void expressionsListWayCalc( WayPointList ends )
        {
            expressionWayCalc( ends );
            Iter10( ends );
        }


        public void expressionAndWayCalc( WayPointList ends )
        {
            expressionNotWayCalc( ends );
            Iter11( ends );
        }


        /// <summary>
        /// Alt22 covers a leading negation token that recurses, or a fall-through to the logical
        /// term.
        /// </summary>
        public void expressionNotWayCalc( WayPointList ends )
        {
            Alt22( ends );
        }


        public void expressionLogicalTermWayCalc( WayPointList ends )
        {
            Alt23( ends );
        }


        public void comparisonOperatorWayCalc( WayPointList ends )
        {
            Alt29( ends );
        }


        /// <summary>
        /// Alt30 is followed by a sub select inside tLeftPar and tRightPar, so this path needs a
        /// parenthesised sub query.
        /// </summary>
        public void expressionCompWithSetWayCalc( WayPointList ends )
        {
            Alt30( ends );
            Expect( ends, ( int ) TokenType.tLeftPar );
            subSelectStatementWayCalc( ends );
            Expect( ends, ( int ) TokenType.tRightPar );
        }


        /// <summary>
        /// Each level takes one operand of the next level and then a repeatable part, so the
        /// nesting order of these calls decides which operators bind tighter.
        /// </summary>
        public void expressionAddWayCalc( WayPointList ends )
        {
            expressionFactorWayCalc( ends );
            Iter12( ends );
        }


        public void expressionFactorWayCalc( WayPointList ends )
        {
            expressionUnaryWayCalc( ends );
            Iter13( ends );
        }

        public void expressionUnaryWayCalc( WayPointList ends )
        {
            Alt33( ends );
        }

        public void expressionTermWayCalc( WayPointList ends )
        {
            Alt35( ends );
        }


        public void constantWayCalc( WayPointList ends )
        {
            Alt36( ends );
        }


        /// <summary>
        /// Opt38 is an optional qualifier before the column identifier.
        /// </summary>
        public void dbColumnWayCalc( WayPointList ends )
        {
            Opt38( ends );
            identifierWayCalc( ends );
        }


        public void SQLAggregateFunctionWayCalc( WayPointList ends )
        {
            Alt38( ends );
        }


        /// <summary>
        /// Follows EXTRACT ( field FROM expression ), with the ClauseFrom token reused as the
        /// separator inside the parentheses.
        /// </summary>
        public void extractExpressionWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.KeywordExtract );
            Expect( ends, ( int ) TokenType.tLeftPar );
            extractFieldWayCalc( ends );
            Expect( ends, ( int ) TokenType.ClauseFrom );
            expressionWayCalc( ends );
            Expect( ends, ( int ) TokenType.tRightPar );
        }


        /// <summary>
        /// CASE, then the Alt44 branch, then the optional Opt40 part, closed by tKeywordEnd.
        /// </summary>
        public void caseFunctionWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.SQLFunctionCase );
            Alt44( ends );
            Opt40( ends );
            Expect( ends, ( int ) TokenType.tKeywordEnd );
        }


        /// <summary>
        /// CAST ( expression AS type ), where the type comes from Alt46 in SQLTypeWayCalc.
        /// </summary>
        public void castFunctionWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.SQLFunctionCast );
            Expect( ends, ( int ) TokenType.tLeftPar );
            expressionWayCalc( ends );
            Expect( ends, ( int ) TokenType.KeywordAs );
            SQLTypeWayCalc( ends );
            Expect( ends, ( int ) TokenType.tRightPar );
        }


        /// <summary>
        /// Inside the parentheses there is an optional distinct part, one or more expressions, then
        /// optional order and separator parts before the closing parenthesis.
        /// </summary>
        public void groupConcatFunctionWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.SQLFunctionGroupConcat );
            Expect( ends, ( int ) TokenType.tLeftPar );
            Opt41( ends ); //Distinct
            expressionWayCalc( ends );
            Iter16( ends );
            Opt42( ends ); //Group Order By
            Opt43( ends ); //Group Separator
            Expect( ends, ( int ) TokenType.tRightPar );
        }


        /// <summary>
        /// CONVERT ( expression USING identifier ), so the target after KeywordUsing is parsed as
        /// an identifier, not as a type.
        /// </summary>
        public void convertFunctionWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.SQLFunctionConvert );
            Expect( ends, ( int ) TokenType.tLeftPar );
            expressionWayCalc( ends );
            Expect( ends, ( int ) TokenType.KeywordUsing );
            identifierWayCalc( ends );
            Expect( ends, ( int ) TokenType.tRightPar );
        }


        /// <summary>
        /// The unit after the expression is chosen by Alt45.
        /// </summary>
        public void intervalExpressionWayCalc( WayPointList ends )
        {
            Expect( ends, ( int ) TokenType.KeywordInterval );
            expressionWayCalc( ends );
            Alt45( ends );
        }


        public void SQLTypeUserWayCalc( WayPointList ends )
        {
            qualifiedNameWayCalc( ends );
        }


        /// <summary>
        /// Iter17 consumes the repeatable qualifier parts before the last identifier.
        /// </summary>
        public void qualifiedNameWayCalc( WayPointList ends )
        {
            Iter17( ends );
            identifierWayCalc( ends );
        }


        public void SQLTypeWayCalc( WayPointList ends )
        {
            Alt46( ends );
        }


        public void builtInFunctionNameWayCalc( WayPointList ends )
        {
            Alt53( ends );
        }


        public void systemVariableWayCalc( WayPointList ends )
        {
            Alt54( ends );
        }


        public void keywordAsIdentifierWayCalc( WayPointList ends )
        {
            Alt55( ends );
        }


        public void extractFieldWayCalc( WayPointList ends )
        {
            Alt56( ends );
        }


        public void datetimeFieldWayCalc( WayPointList ends )
        {
            Alt57( ends );
        }


        public void timeZoneFieldWayCalc( WayPointList ends )
        {
            Alt58( ends );
        }


        /// <summary>
        /// Only the five fields checked in Alt59 are accepted here.
        /// </summary>
        public void nonSecondDatetimeFieldWayCalc( WayPointList ends )
        {
            Alt59( ends );
        }


        /// <summary>
        /// The statement built by selectStatement is kept only in a local. A decision value of 1
        /// then consumes one more token, which the inline note names as the semicolon.
        /// </summary>
        public void MySQL()
        {
            SQLSelectStatement stmt;
            selectStatement( out stmt );

            if ( GetWayNode().Data == 1 )
                Get(); //tSemicolon
        }


        /// <summary>
        /// The new statement is passed to queryExpression as its list of sub query expressions and
        /// filled in place.
        /// </summary>
        public void selectStatement( out SQLSelectStatement stmt )
        {
            stmt = new SQLSelectStatement( SQLContext );

            queryExpression( stmt );
            if ( GetWayNode().Data == 1 )
                Get();
        }


        /// <summary>
        /// Builds a flat list: the first sub query expression, then one more for each loop
        /// decision. Each entry after the first carries the operator token text and the All flag,
        /// and the first keeps its defaults. Example: three query parts joined by two operators
        /// give three entries, with the second and third carrying operators.
        /// </summary>
        public void queryExpression( SQLSubQueryExpressions QueryExpressions )
        {
            SQLSubQueryExpression subExpr;

            subQueryExpression( out subExpr );

            if ( subExpr != null ) QueryExpressions.Add( subExpr );

            while ( GetWayNode().Data == 1 )
            {
                Get();

                // t.val is read right after Get, so it holds the text of the operator token just
                // consumed.
                string unionOperator = t.val;
                bool All = false;
                // A second decision of 1 means an extra token follows the operator; it is consumed
                // and sets All.
                if ( GetWayNode().Data == 1 )
                {
                    Get();
                    All = true;
                }

                subQueryExpression( out subExpr );

                if ( subExpr != null )
                {
                    QueryExpressions.Add( subExpr );
                    subExpr.UnionOperator = unionOperator;
                    subExpr.All = All;
                }
            }
        }


        public void subSelectStatement( out SQLSubSelectStatement stmt )
        {
            stmt = new SQLSubSelectStatement( SQLContext );

            queryExpression( stmt );
        }


        /// <summary>
        /// The two leading Get calls consume the two keyword tokens that orderByClauseWayCalc
        /// expects. At least one item is parsed, and each further loop pass consumes a separator
        /// token before the next item.
        /// </summary>
        public void orderByClause( out SQLOrderByClause ob )
        {
            ob = new SQLOrderByClause( SQLContext );

            Get();
            Get();
            SQLOrderByItem fi;
            orderByItem( out fi );

            ob.Add( fi );
            while ( GetWayNode().Data == 1 )
            {
                Get();
                orderByItem( out fi );
                ob.Add( fi );
            }
        }


        public void orderByItem( out SQLOrderByItem obi )
        {
            obi = new SQLOrderByItem( SQLContext );

            expression( out obi.Expression );
            // The outer decision says whether a direction token is present and the inner one picks
            // which. Branch 0 consumes the token but leaves Sort as the constructor set it, and
            // branch 1 sets Desc.
            if ( GetWayNode().Data == 1 )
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
                        throw new Exception( "Inadmissible value." );
                }
            }
        }


        public void expression( out SQLExpressionItem ei )
        {
            expressionAdd( out ei );
        }


        /// <summary>
        /// Branch 0 is a plain query specification. Branch 1 consumes an opening token, parses a
        /// nested query expression into its own SQLSubQueryExpressions and consumes the closing
        /// token, so a parenthesised union becomes one element of the outer list.
        /// </summary>
        public void subQueryExpression( out SQLSubQueryExpression subExpr )
        {
            subExpr = null;
            switch ( GetWayNode().Data )
            {
                case 0:
                    querySpecification( out subExpr );
                    break;
                case 1:
                    Get();
                    subExpr = new SQLSubQueryExpressions( SQLContext );
                    queryExpression( ( SQLSubQueryExpressions )subExpr );
                    Get();
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// The LIMIT, PROCEDURE and lock results go to the MySQL extender, not to
        /// SQLSubQuerySelectExpression fields. The cast to MySQLSubQuerySelectExpressionExtender
        /// throws InvalidCastException if the extender is of another type.
        /// </summary>
        public void querySpecification( out SQLSubQueryExpression subExpr )
        {
            subExpr = new SQLSubQuerySelectExpression( SQLContext );
            MySQLSubQuerySelectExpressionExtender sqsel = ( MySQLSubQuerySelectExpressionExtender )subExpr.Extender;

            selectClause( ( SQLSubQuerySelectExpression )subExpr );
            if ( GetWayNode().Data == 1 )
                fromClause( out ( ( SQLSubQuerySelectExpression )subExpr ).From );
            // The WHERE keyword is consumed here before the condition, as is HAVING below. FROM,
            // GROUP BY and ORDER BY instead have their keywords consumed inside their helper
            // methods.
            if ( GetWayNode().Data == 1 )
            {
                Get();
                expressionLogical( out ( ( SQLSubQuerySelectExpression )subExpr ).Where );
            }

            if ( GetWayNode().Data == 1 )
                groupByList( out ( ( SQLSubQuerySelectExpression )subExpr ).GroupBy );
            if ( GetWayNode().Data == 1 )
            {
                Get();
                expressionLogical( out ( ( SQLSubQuerySelectExpression )subExpr ).Having );
            }
            if ( GetWayNode().Data == 1 )
                orderByClause( out ( ( SQLSubQuerySelectExpression )subExpr ).OrderBy );
            // Limit and Proc are written straight into the extender fields through out parameters.
            if ( GetWayNode().Data == 1 )
                limitClause( out sqsel.Limit );
            if ( GetWayNode().Data == 1 )
                procedureClause( out sqsel.Proc );
            if ( GetWayNode().Data == 1 )
                lockClause( sqsel );
        }


        /// <summary>
        /// The first Get consumes the SELECT keyword.
        /// </summary>
        public void selectClause( SQLSubQuerySelectExpression subExpr )
        {
            Get();
            MySQLSubQuerySelectExpressionExtender ex = ( MySQLSubQuerySelectExpressionExtender )subExpr.Extender;
            // Branch 3 consumes nothing and leaves SelectMode null when no mode keyword is
            // written; each other branch consumes one keyword.
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeAll( SQLContext );
                    break;
                case 1:
                    Get();
                    subExpr.SelectMode = new SQLSubQuerySelectModeDistinct( SQLContext );
                    break;
                case 2:
                    Get();
                    subExpr.SelectMode = new MySQLSubQuerySelectModeDistinctRow( SQLContext );
                    break;
                case 3:
                    subExpr.SelectMode = null;
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
            // Each loop pass consumes one option token and ORs its flag into Options. Repeating an
            // option leaves the flags unchanged, and the order of the options is not kept.
            while ( GetWayNode().Data == 1 )
            {
                switch ( GetWayNode().Data )
                {
                    case 0:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.HighPriority;
                        break;
                    case 1:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.StraightJoin;
                        break;
                    case 2:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.SQLSmallResult;
                        break;
                    case 3:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.SQLBigResult;
                        break;
                    case 4:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.SQLBufferResult;
                        break;
                    case 5:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.SQLCache;
                        break;
                    case 6:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.SQLNoCache;
                        break;
                    case 7:
                        Get();
                        ex.Options |= MySQLSubQuerySelectOption.SQLCalcFoundRows;
                        break;

                    default:
                        throw new Exception( "Inadmissible value." );
                }
            }
            selectList( out subExpr.SelectItems );
            // INTO OUTFILE or INTO DUMPFILE clause. Case 0 (OUTFILE) allows FIELDS and LINES options,
            // while case 1 (DUMPFILE) takes only the file name. Both paths consume two keyword tokens
            // before the file name.
            if ( GetWayNode().Data == 1 )
            {
                switch ( GetWayNode().Data )
                {
                    case 0:
                        Get();
                        Get();
                        ex.IntoFile = new MySQLSelectIntoOutfile( SQLContext );
                        stringLiteral( out ex.IntoFile.FileName );
                        // FIELDS group: one header token, then up to three optional sub-clauses,
                        // each with its own two-token prefix and a string literal.
                        if ( GetWayNode().Data == 1 )
                        {
                            Get();
                            if ( GetWayNode().Data == 1 )
                            {
                                Get();
                                Get();
                                stringLiteral( out ( ( MySQLSelectIntoOutfile )ex.IntoFile ).FieldsTerminatedBy );
                            }
                            if ( GetWayNode().Data == 1 )
                            {
                                // The inner decision covers an extra token before the two-token
                                // prefix and records it by setting FieldsEnclosedByOptionally.
                                if ( GetWayNode().Data == 1 )
                                {
                                    Get();
                                    ( ( MySQLSelectIntoOutfile )ex.IntoFile ).FieldsEnclosedByOptionally = true;
                                }
                                Get();
                                Get();
                                stringLiteral( out ( ( MySQLSelectIntoOutfile )ex.IntoFile ).FieldsEnclosedBy );
                            }
                            if ( GetWayNode().Data == 1 )
                            {
                                Get();
                                Get();
                                stringLiteral( out ( ( MySQLSelectIntoOutfile )ex.IntoFile ).FieldsEscapedBy );
                            }
                        }
                        // LINES group: one header token, then optional starting and terminated
                        // sub-clauses, each a two-token prefix plus a string literal. It can
                        // appear without the FIELDS group.
                        if ( GetWayNode().Data == 1 )
                        {
                            Get();
                            if ( GetWayNode().Data == 1 )
                            {
                                Get();
                                Get();
                                stringLiteral( out ( ( MySQLSelectIntoOutfile )ex.IntoFile ).LinesStartingBy );
                            }
                            if ( GetWayNode().Data == 1 )
                            {
                                Get();
                                Get();
                                stringLiteral( out ( ( MySQLSelectIntoOutfile )ex.IntoFile ).LinesTerminatedBy );
                            }
                        }
                        break;
                    case 1:
                        Get();
                        Get();
                        ex.IntoFile = new MySQLSelectIntoDumpFile( SQLContext );
                        stringLiteral( out ex.IntoFile.FileName );
                        break;

                    default:
                        throw new Exception( "Inadmissible value." );
                }
            }
        }


        /// <summary>
        /// A FROM with no table source still yields an empty SQLFromClause rather than null.
        /// </summary>
        public void fromClause( out SQLFromClause fc )
        {
            fc = new SQLFromClause( SQLContext );

            Get();
            if ( GetWayNode().Data == 1 )
                tableSource( fc );
        }


        /// <summary>
        /// Builds the OR node lazily. A single operand is returned as the expressionAnd result
        /// itself, and more operands all go into one flat SQLExpressionOr. Example: three operands
        /// joined by two operator tokens give one SQLExpressionOr with three items, not nested
        /// pairs.
        /// </summary>
        public void expressionLogical( out SQLExpressionItem ei )
        {
            SQLExpressionOr expr = null;

            expressionAnd( out ei );
            while ( GetWayNode().Data == 1 )
            {
                Get();
                // The first operand is moved into the new node only once a second operand is known
                // to exist.
                if ( expr == null )
                {
                    expr = new SQLExpressionOr( SQLContext );
                    expr.Add( ei );
                }

                expressionAnd( out ei );
                expr.Add( ei );
            }

            if ( expr != null )
            {
                ei = expr;
            }
        }


        /// <summary>
        /// Two Get calls consume the keyword pair. At least one expression is parsed, and each loop
        /// pass consumes a separator token first.
        /// </summary>
        public void groupByList( out SQLGroupByList gbc )
        {
            gbc = new SQLGroupByList( SQLContext );

            Get();
            Get();
            SQLExpressionItem el;
            expression( out el );
            gbc.Add( el );

            while ( GetWayNode().Data == 1 )
            {
                Get();
                expression( out el );
                gbc.Add( el );
            }

            // The two tokens of the rollup suffix are consumed, and the flag is stored on the
            // MySQLGroupByListExtender of the list.
            if ( GetWayNode().Data == 1 ) //With Rollup
            {
                Get();
                Get();
                ( ( MySQLGroupByListExtender )gbc.Extender ).WithRollup = true;
            }
        }


        /// <summary>
        /// The first Get consumes the LIMIT keyword. Branch 0 stores the first number as Limit and
        /// the number two tokens later as Offset, branch 1 reads them the other way round, and
        /// branch 2 reads only a limit. Example: tokens 10, separator, 5 give Limit 10 and Offset 5
        /// in branch 0, and Offset 10 and Limit 5 in branch 1. int.Parse throws for text that is
        /// not an integer or lies outside the Int32 range.
        /// </summary>
        public void limitClause( out SQLLimit Limit )
        {
            Get();
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    Limit = new SQLLimitOffset( SQLContext );
                    Limit.Limit = int.Parse( t.val );
                    Get();
                    Get();
                    ( ( SQLOffsetLimit )Limit ).Offset = int.Parse( t.val );
                    break;
                case 1:
                    Get();
                    Limit = new SQLOffsetLimit( SQLContext );
                    ( ( SQLOffsetLimit )Limit ).Offset = int.Parse( t.val );
                    Get();
                    Get();
                    Limit.Limit = int.Parse( t.val );
                    break;
                case 2:
                    Get();
                    Limit = new SQLLimit( SQLContext );
                    Limit.Limit = int.Parse( t.val );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// Get consumes the PROCEDURE keyword; the rest is parsed as an ordinary function call.
        /// </summary>
        public void procedureClause( out SQLFunction Proc )
        {
            Get();
            SQLfunction( out Proc );
        }


        /// <summary>
        /// Branch 0 consumes two tokens and sets ForUpdate; branch 1 consumes four tokens and sets
        /// LockInShare.
        /// </summary>
        public void lockClause( MySQLSubQuerySelectExpressionExtender ex )
        {
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    Get();
                    ex.Lock = MySQLSubQueryLockMode.ForUpdate;
                    break;
                case 1:
                    Get();
                    Get();
                    Get();
                    Get();
                    ex.Lock = MySQLSubQueryLockMode.LockInShare;
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// The two Get calls around functionParametersList consume the parentheses, matching
        /// tLeftPar and tRightPar in SQLfunctionWayCalc.
        /// </summary>
        public void SQLfunction( out SQLFunction func )
        {
            func = new SQLFunction( SQLContext );

            switch ( GetWayNode().Data )
            {
                case 0:
                    dbObject( out func.FunctionName );
                    break;
                case 1:
                    builtInFunctionName( out func.FunctionName );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
            Get();
            functionParametersList( out func.FunctionParameters );
            Get();
        }


        /// <summary>
        /// When the decision is not 1 the list stays empty. Otherwise it holds one item plus one
        /// per loop pass, and each pass consumes a separator first.
        /// </summary>
        public void selectList( out SQLSelectItems selectList )
        {
            selectList = new SQLSelectItems( SQLContext );

            if ( GetWayNode().Data == 1 )
            {
                SQLSelectItem lis;
                selectItem( out lis );
                selectList.Add( lis );
                while ( GetWayNode().Data == 1 )
                {
                    Get();

                    selectItem( out lis );
                    selectList.Add( lis );
                }
            }
        }


        /// <summary>
        /// The optional charset identifier comes before the string token, and the optional
        /// collation follows one extra token after it. Both are stored on the
        /// MySQLastTokenStringExtender, while Token keeps the raw text of the string token.
        /// </summary>
        public void stringLiteral( out AstTokenString sl )
        {
            sl = new AstTokenString( SQLContext );
            MySQLastTokenStringExtender ex = ( MySQLastTokenStringExtender )sl.Extender;

            if ( GetWayNode().Data == 1 )   //having charset definition
            {
                identifier( out ex.Charset );
            }
            Get();
            sl.Token = t.val;
            if ( GetWayNode().Data == 1 )   //collate
            {
                Get();
                identifier( out ex.Collation );
            }
        }


        /// <summary>
        /// Branch 0 is a single token for all columns. Branch 1 parses an object name and then
        /// consumes one more token for all of that object's columns. Branch 2 is an expression with
        /// an optional alias.
        /// </summary>
        public void selectItem( out SQLSelectItem si )
        {
            si = null;
            SQLAliasExpression alExpr;

            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    si = new SQLSelectItemAllColumns( SQLContext );
                    break;
                case 1:
                    si = new SQLSelectItemAllTableColumns( SQLContext );
                    dbObject( out ( ( SQLSelectItemAllTableColumns )si ).DatabaseObject );
                    Get();
                    break;
                case 2:
                    si = new SQLSelectItemExpression( SQLContext );
                    expression( out ( ( SQLSelectItemExpression )si ).Expression );
                    if ( GetWayNode().Data == 1 )
                    {
                        alExpr = null;

                        // Branch 0 consumes a keyword token and builds SQLAliasExpressionAsAlias;
                        // branch 1 has no keyword and builds SQLAliasExpressionAlias.
                        switch ( GetWayNode().Data )
                        {
                            case 0:
                                Get();
                                alExpr = new SQLAliasExpressionAsAlias( SQLContext );
                                break;
                            case 1:
                                alExpr = new SQLAliasExpressionAlias( SQLContext );
                                break;

                            default:
                                throw new Exception( "Inadmissible value." );
                        }
                        aliasExpression( alExpr );
                        ( ( SQLSelectItemExpression )si ).Alias = alExpr;
                    }
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// Each identifier is inserted at position 0, so the final name ends up first and the
        /// qualifier second. Example: qualifier q and name n give the list n, q.
        /// </summary>
        public void dbObject( out SQLDatabaseObject o )
        {
            o = new SQLDatabaseObject( SQLContext );

            AstTokenIdentifier id;
            if ( GetWayNode().Data == 1 )
            {
                switch ( GetWayNode().Data )
                {
                    case 0:
                        identifier( out id );
                        o.Insert( 0, id );
                        break;
                    // This branch consumes no token for the qualifier and inserts an empty-named
                    // identifier of type All; the Get below still consumes the separator.
                    case 1:
                        o.InsertIdentifier( 0, "", false, TokenIdentifier.TokenIdentifierType.All );
                        break;

                    default:
                        throw new Exception( "Inadmissible value." );
                }
                Get();
            }
            identifier( out id );
            o.Insert( 0, id );
        }


        public void aliasExpression( SQLAliasExpression a )
        {
            switch ( GetWayNode().Data )
            {
                case 0:
                    AstTokenIdentifier id;
                    identifier( out id );
                    a.Alias = id;
                    break;
                case 1:
                    AstTokenString sl;
                    stringLiteral( out sl );
                    a.Alias = sl;
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// The first source is followed by any number of joined tables, all added flat to the same
        /// group, and null results are skipped.
        /// </summary>
        public void tableSource( SQLFromGroup fi )
        {
            SQLFromSource ts;
            subTableSource( out ts );
            if ( ts != null )
                fi.Add( ts );

            while ( GetWayNode().Data == 1 )
            {
                joinedTable( out ts );
                if ( ts != null )
                    fi.Add( ts );
            }
        }


        /// <summary>
        /// Branch 0 starts with an opening token. A nested group ends with its closing token and
        /// takes no alias, while a sub select consumes its closing token and then requires an
        /// alias. Branch 1 is a function call used as a source and branch 2 a plain object, and
        /// both take an optional alias.
        /// </summary>
        public void subTableSource( out SQLFromSource fs )
        {
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    switch ( GetWayNode().Data )
                    {
                        case 0:
                            fs = new SQLFromGroup( SQLContext );
                            tableSource( ( SQLFromGroup )fs );
                            Get();
                            break;

                        case 1:
                            fs = new SQLFromQuery( SQLContext );
                            subSelectStatement( out ( ( SQLFromQuery )fs ).SubQuery );
                            Get();
                            aliasObject( out fs.Alias );
                            break;
                        default:
                            throw new Exception( "Inadmissible value." );
                    }
                    break;
                case 1:
                    fs = new SQLFromFunction( SQLContext );
                    dbObject( out ( ( SQLFromFunction )fs ).FromFunction );
                    Get();
                    functionParametersList( out ( ( SQLFromFunction )fs ).FunctionParameters );
                    Get();
                    if ( GetWayNode().Data == 1 )
                        aliasObject( out fs.Alias );
                    break;
                case 2:
                    fs = new SQLFromObject( SQLContext );
                    dbObject( out ( ( SQLFromObject )fs ).FromObj );
                    if ( GetWayNode().Data == 1 )
                        aliasObject( out fs.Alias );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// Branch 0 consumes a separator and gives a source with no join kind. Branch 1 consumes
        /// two tokens and marks a cross join. Branch 2 is an explicit join with a condition.
        /// </summary>
        public void joinedTable( out SQLFromSource js )
        {
            SQLJoinKind kind;

            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    subTableSource( out js );
                    js.JoinKind = null;
                    break;
                case 1:
                    Get();
                    Get();
                    subTableSource( out js );
                    js.JoinKind = new SQLJoinKindCross( SQLContext );
                    break;
                case 2:
                    kind = null;

                    // The kind is chosen before the join token. It is either an inner keyword, or
                    // left, right or full with an optional extra token that sets Outer. When no
                    // keyword is written, SQLJoinKindInner is still used.
                    switch ( GetWayNode().Data )
                    {
                        case 0:
                            switch ( GetWayNode().Data )
                            {
                                case 0:
                                    Get();
                                    kind = new SQLJoinKindInner( SQLContext );
                                    break;
                                case 1:
                                    switch ( GetWayNode().Data )
                                    {
                                        case 0:
                                            Get();
                                            kind = new SQLJoinKindLeft( SQLContext );
                                            break;
                                        case 1:
                                            Get();
                                            kind = new SQLJoinKindRight( SQLContext );
                                            break;
                                        case 2:
                                            Get();
                                            kind = new SQLJoinKindFull( SQLContext );
                                            break;
                                        default:
                                            throw new Exception( "Inadmissible value." );
                                    }
                                    if ( GetWayNode().Data == 1 )
                                    {
                                        Get();
                                        ( ( SQLJoinKindOuter )kind ).Outer = true;
                                    }
                                    break;
                                default:
                                    throw new Exception( "Inadmissible value." );
                            }
                            break;
                        case 1:
                            kind = new SQLJoinKindInner( SQLContext );
                            break;
                        default:
                            throw new Exception( "Inadmissible value." );
                    }
                    // This Get consumes the join token. The right side is then either one source
                    // or a group built by tableSourceInner, which holds a source followed by one
                    // or more joins.
                    Get();
                    switch ( GetWayNode().Data )
                    {
                        case 0:
                            subTableSource( out js );
                            break;
                        case 1:
                            js = new SQLFromGroup( SQLContext );
                            tableSourceInner( ( SQLFromGroup )js );
                            break;

                        default:
                            throw new Exception( "Inadmissible value." );
                    }
                    // The kind can be set only here because js is created inside the switch above;
                    // the next Get consumes the keyword before the join condition.
                    js.JoinKind = kind;
                    Get();
                    expressionLogical( out js.JoinOn );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// Branch 0 consumes a keyword before the name and builds SQLAliasObjectAsAlias; branch 1
        /// takes the name directly.
        /// </summary>
        public void aliasObject( out SQLAliasObjectAlias a )
        {
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    a = new SQLAliasObjectAsAlias( SQLContext );
                    break;
                case 1:
                    a = new SQLAliasObjectAlias( SQLContext );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
            identifier( out a.Alias );
        }


        /// <summary>
        /// An empty parameter list still yields an AstNodeWithList, so callers get an empty list
        /// rather than null.
        /// </summary>
        public void functionParametersList( out AstNodeWithList parameters )
        {
            parameters = new AstNodeWithList( SQLContext );

            if ( GetWayNode().Data == 1 )
            {
                SQLExpressionItem fpli;
                expression( out fpli );
                parameters.Add( fpli );
                while ( GetWayNode().Data == 1 )
                {
                    Get();

                    expression( out fpli );
                    parameters.Add( fpli );
                }
            }
        }


        /// <summary>
        /// Requires a first source and at least one joined table before the loop adds more.
        /// </summary>
        public void tableSourceInner( SQLFromGroup fi )
        {
            SQLFromSource ts;
            subTableSource( out ts );
            fi.Add( ts );
            joinedTable( out ts );
            fi.Add( ts );
            while ( GetWayNode().Data == 1 )
            {
                joinedTable( out ts );
                fi.Add( ts );
            }
        }


        /// <summary>
        /// Branch 0 is a plain identifier. Branch 1 is a quoted one whose first and last characters
        /// are removed, so a 5-character token yields its middle 3 characters and the quoted flag
        /// is true. Branch 2 lets a keyword act as an identifier and takes its text from t after
        /// keywordAsIdentifier has run.
        /// </summary>
        public void identifier( out AstTokenIdentifier id )
        {
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    id = new AstTokenIdentifier( SQLContext, t.val, false );
                    break;
                case 1:
                    Get();
                    // Substring throws ArgumentOutOfRangeException if the token has fewer than two
                    // characters.
                    id = new AstTokenIdentifier( SQLContext, t.val.Substring( 1, t.val.Length - 2 ), true );
                    break;
                case 2:
                    keywordAsIdentifier();
                    id = new AstTokenIdentifier( SQLContext, t.val, false );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }


        /// <summary>
        /// At least one expression; each loop pass consumes a separator token before the next one.
        /// </summary>
        public void expressionsList( out SQLExpressionList el )
        {
            el = new SQLExpressionList( SQLContext );

            SQLExpressionItem el1;
            expression( out el1 );
            el.Add( el1 );
            while ( GetWayNode().Data == 1 )
            {
                Get();
                expression( out el1 );
                el.Add( el1 );
            }
        }


        /// <summary>
        /// Uses the same lazy flattening as expressionLogical one level down. A lone expressionNot
        /// result is returned as it is, and several go into one SQLExpressionAnd.
        /// </summary>
        public void expressionAnd( out SQLExpressionItem ei )
        {
            SQLExpressionAnd expr = null;

            expressionNot( out ei );

            while ( GetWayNode().Data == 1 )
            {
                Get();

                if ( expr == null )
                {
                    expr = new SQLExpressionAnd( SQLContext );
                    expr.Add( ei );
                }

                expressionNot( out ei );
                expr.Add( ei );
            }

            if ( expr != null )
            {
                ei = expr;
            }
        }


        /// <summary>
        /// Branch 0 consumes a negation token and recurses, so repeated tokens nest one
        /// SQLExpressionNot per token. Branch 1 falls through to expressionLogicalTerm.
        /// </summary>
        public void expressionNot( out SQLExpressionItem ei )
        {
            switch ( GetWayNode().Data )
            {
                case 0:
                    Get();
                    expressionNot( out ei );
                    ei = new SQLExpressionNot( SQLContext, ei );
                    break;
                case 1:
                    expressionLogicalTerm( out ei );
                    break;

                default:
                    throw new Exception( "Inadmissible value." );
            }
        }

    }
}
