/*
 * Parses the join, expression and type parts of Informix SQL by recursive descent, building AST
 * nodes that all share this.SQLContext. Each method asks GetWayNode for the alternative to take
 * and consumes tokens with Get. It reads t.val right after a Get to take the text of the token
 * just consumed. Any unexpected alternative number throws "Inadmissible value.". Logical parsing
 * runs expressionAnd, then expressionNot, then expressionLogicalTerm, and value parsing runs
 * expressionOperatorBinary, then expressionUnary, expressionPostfixOperator and expressionTerm,
 * each level wrapping the result of the next. Because alternatives and tokens are read strictly in
 * sequence, reordering any Get or GetWayNode call changes what is parsed.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    internal partial class InformixParser : BaseParser {
        ////////////////////////////
        // joinedTable => 
        //		stSubTableSource | 
        //		stSubTableSource 'CROSS' 'JOIN' stSubTableSource | 
        //		stSubTableSource [[joinStr] joinType |] 'JOIN' 
        //      (stSubTableSource | '(' tableSourceInner ')') 'ON' expressionLogical 
        public void joinedTable(out SQLFromSource js) {
            // Builds one FROM item and records how it joins the item before it. JoinKind stays
            // null for a plain source and becomes a cross join for CROSS JOIN. For the third form
            // it carries the chosen join kind plus an ON condition stored in JoinOn. The outer way
            // node picks among these three forms.
            SQLJoinKind sjk; 
            switch (GetWayNode().Data) {
                case 0:
                    // joinedTable => stSubTableSource 
                    Get();
                    // One token is consumed before the table source. The null JoinKind then marks
                    // this item as carrying no join.
                    subTableSource(out js);
                    js.JoinKind = null;
                    break;
                case 1:
                    // joinedTable => stSubTableSource 'CROSS' 'JOIN' stSubTableSource 
                    Get();
                    // Two tokens, CROSS and JOIN, have been consumed by here. Only the following
                    // table source is parsed, and it gets a cross join kind; JoinOn is not filled
                    // in this branch.
                    Get();
                    subTableSource(out js);
                    // The cross join kind is attached after subTableSource has assigned js, since
                    // js does not exist before that call.
                    js.JoinKind = new SQLJoinKindCross(this.SQLContext);
                    break;
                case 2: {
                    // joinedTable => stSubTableSource [[joinStr] joinType |] 'JOIN' 
                    //      (stSubTableSource | '(' tableSourceInner ')') 'ON' expressionLogical 
                    sjk = null;
                    // Way node 0 means an explicit join type word precedes JOIN. Way node 1 means
                    // a bare JOIN, which is recorded as an inner join, exactly like INNER JOIN.
                    switch (GetWayNode().Data) {
                        case 0: {
                            // joinType 'JOIN' 
                            switch (GetWayNode().Data) {
                                case 0:
                                    // 'INNER' 
                                    Get();
                                    sjk = new SQLJoinKindInner( this.SQLContext );
                                    break;

                                case 1: {
                                    // ('LEFT' | 'RIGHT' | 'FULL') ['OUTER'] 
                                    switch (GetWayNode().Data) {
                                        // LEFT, RIGHT and FULL each consume their keyword and
                                        // create the matching kind. The optional OUTER is handled
                                        // after this switch, so it applies to whichever of the
                                        // three was built.
                                        case 0:
                                            Get();
                                            sjk = new SQLJoinKindLeft(this.SQLContext);
                                            break;
                                        case 1:
                                            Get();
                                            sjk = new SQLJoinKindRight(this.SQLContext);
                                            break;
                                        case 2:
                                            Get();
                                            sjk = new SQLJoinKindFull(this.SQLContext);
                                            break;
                                        default:
                                            throw new Exception("Inadmissible value.");
                                    }
                                    // An optional OUTER sets the Outer flag through a cast to
                                    // SQLJoinKindOuter. Every kind created in the switch above
                                    // must therefore derive from that type, or the cast throws
                                    // InvalidCastException.
                                    if ( GetWayNode().Data == 1 ) {
                                        Get();
                                        ((SQLJoinKindOuter)sjk).Outer = true;
                                    }
                                }
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                        }
                            break;

                        // A bare JOIN consumes no keyword in this branch, because the JOIN token
                        // itself is taken by the Get right after this switch.
                        case 1:
                            // 'JOIN'
                            sjk = new SQLJoinKindInner( this.SQLContext );
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    //'JOIN' 
                    Get();

                    // The joined side is either a single table source or a parenthesized group.
                    // For a group, a fresh SQLFromGroup is filled by tableSourceInner with the
                    // nested source and its joins.
                    switch (GetWayNode().Data) {
                        case 0:
                            subTableSource(out js);
                            break;

                        case 1:
                            // tableSourceInner receives the group after it has been assigned to
                            // js, so members are added into the same object that is returned.
                            js = new SQLFromGroup( this.SQLContext );
                            tableSourceInner((SQLFromGroup)js);
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    // The join kind is attached only once js exists, because js is assigned inside
                    // the switch above and the kind cannot be set earlier.
                    js.JoinKind = sjk;
                    //'ON' 
                    Get();
                    // The ON keyword has just been consumed. The condition is parsed straight into
                    // the JoinOn field through the out parameter.
                    expressionLogical(out js.JoinOn);

                }
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

        }
        //////////////////////////////////////////////////////////////////////// 
        //	functionParametersList => 
        //		'(' [expression {dl expression}] ')' 
        public void functionParametersList(out AstNodeWithList parameters) {
            // The list is created before any check, so when the first way node is not 1 the result
            // is an AstNodeWithList with zero items, never null.
            parameters = new AstNodeWithList( this.SQLContext );
            if ( GetWayNode().Data == 1 ) {
                SQLExpressionItem pe;
                AstNode statNode;
                // Each argument is either an ordinary expression or a local-variable statement
                // node. Both go into the same list, so the list can hold mixed AstNode kinds in
                // source order.
                int rule = GetWayNode().Data;
                switch (rule) {
                    case 0:
                        // expression
                        expression(out pe);
                        parameters.Add(pe);
                        break;

                    case 1:
                        // statementLocalVariable 
                        statementLocalVariable(out statNode);
                        parameters.Add(statNode);
                        break;

                    default:
                        throw new Exception("Inadmissible value.");
                }

                // Each further argument is preceded by a separator token, which Get consumes. For
                // arguments a, b, c, a is added first and the loop runs twice to add b and c,
                // giving three items.
                while ( GetWayNode().Data == 1 ) {
                    // dl 
                    Get();
                    rule = GetWayNode().Data;
                    switch (rule) {
                        case 0:
                            // expression
                            expression(out pe);
                            parameters.Add(pe);
                            break;

                        case 1:
                            // statementLocalVariable 
                            statementLocalVariable(out statNode);
                            parameters.Add(statNode);
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }
                }
            }
        }
        //////////////////////////////////////////////////////////////////////// 
        //	aliasObject => 
        //		['AS' .asKeyword] identifier .aliasIdentifier
        public void aliasObject( out SQLAliasObjectAlias a ) {
            // Way node 0 consumes AS and builds the as-alias subtype, so the result records that
            // AS was written. Way node 1 builds the base alias with no keyword. Both then read the
            // alias name into the Alias field.
            switch (GetWayNode().Data) {
                case 0:
                    // 'AS' .asKeyword
                    Get();
                    // The subtype is stored in the base-typed out parameter a, so the shared
                    // identifier call below fills Alias the same way for both forms.
                    a = new SQLAliasObjectAsAlias(this.SQLContext);
                    break;

                case 1:
                    a = new SQLAliasObjectAlias(this.SQLContext);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
            
            // identifier .aliasIdentifier
            identifier(out a.Alias);


        }



        //////////////////////////////////////////////////////////////////////// 
        //	tableSourceInner => // reserved to the special treatment of brackets
        //		subTableSource
        //		{joinedTable}
        public void tableSourceInner( SQLFromGroup fi ) {

            // A group needs one leading source followed by at least one joined table, because the
            // first joinedTable call is unconditional and the loop only adds further ones. For a
            // source joined twice, the group holds three items in source order.
            SQLFromSource fitem;
            subTableSource(out fitem);
            fi.Add(fitem);

            joinedTable(out fitem);
            fi.Add(fitem);

            while ( GetWayNode().Data == 1 ) {
                joinedTable(out fitem);
                fi.Add(fitem);
            }

        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionList => 
        //		expression {dl expression}
        public void expressionList(out SQLExpressionList el) {
            // Collects comma-separated expressions, at least one, consuming each separator before
            // the next expression. Three expressions give an SQLExpressionList with three items in
            // source order.
            el = new SQLExpressionList( this.SQLContext );
            SQLExpressionItem ei;
            expression(out ei);
            el.Add(ei);

            while ( GetWayNode().Data == 1 ) {
                Get();
                expression(out ei);
                el.Add(ei);
            }
        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionAnd => 
        //		expressionNot [{'AND' expressionNot}]
        public void expressionAnd(out SQLExpressionItem ei) {
            // The AND node is created lazily on the first AND and seeded with the operand already
            // parsed, so a lone operand is returned unwrapped. For a AND b AND c the result is one
            // flat SQLExpressionAnd with three items, not nested pairs.
            SQLExpressionAnd and = null;

            expressionNot(out ei);
            
            // Each pass consumes AND and then parses the next NOT-level operand. The loop stops as
            // soon as the way node is not 1.
            while ( GetWayNode().Data == 1 ) {
                Get();
                if ( and == null ) {
                    and = new SQLExpressionAnd( this.SQLContext );
                    and.Add(ei);
                }
                expressionNot(out ei);
                and.Add(ei);
            }

            if ( and != null )
                ei = and;

        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionNot => 
        //		'NOT' expressionNot |
        //		expressionLogicalTerm
        public void expressionNot(out SQLExpressionItem ei) {
            // NOT recurses before wrapping, so NOT NOT x becomes a Not node around another Not
            // node around x. Way node 1 drops to the term level without adding any wrapper.
            switch (GetWayNode().Data) {
                case 0:
                    // 'NOT' expressionNot 
                    Get();
                    expressionNot(out ei);
                    ei = new SQLExpressionNot( this.SQLContext, ei );
                    break;

                case 1:
                    // expressionLogicalTerm
                    expressionLogicalTerm(out ei);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionLogicalTerm => 
        //		'(' expressionLogical ')' | 	
        //		[expression] {
        //			comparisonOperator expression |
        //			'IS' ['NOT' .invert] 'NULL' |
        //			[.not] ('LIKE' | 'ILIKE') expression ['ESCAPE' expression] | //6.9.9
        //			[.not] 'BETWEEN' expression ['AND' expression] |               //6.9.11
        //			[.not] 'IN' '(' expressionList ')' } |                          //6.9.13
        //		['NOT' .not] 'EXISTS' '(' selectStatement ')'
        public void expressionLogicalTerm(out SQLExpressionItem ei) {
            // Parses one predicate. Way node 0 is a bracketed logical expression, 1 is an optional
            // left operand followed by one predicate form, and 2 is an EXISTS subquery. Each
            // predicate node takes the left operand ei in its constructor and then replaces ei as
            // the result.
            SQLExpressionLikeTemplate likeExpression;
            SQLExpressionBetween betweenPredicate;
            SQLExpressionIn inPredicate;
            SQLOperator co;
            bool not;
            SQLExpressionConstant constantExpression;

            switch (GetWayNode().Data) {
                case 0: {
                    // LPAREN expressionLogical RPAREN
                    Get();
                    expressionLogical(out ei);
                    // This Get consumes the closing bracket. The inner logical expression is then
                    // wrapped in SQLExpressionBrackets, so the grouping survives in the tree.
                    Get();
                    ei = new SQLExpressionBrackets( this.SQLContext, ei );
                }
                    break;

                case 1: {
                    // [expression]
                    switch (GetWayNode().Data) {
                        // The left operand is optional. When way node 0 is chosen, ei is null, and
                        // every predicate built below receives that null as its left side.
                        case 0:
                            ei = null;
                            break;

                        case 1:
                            expression(out ei);
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }
                    // not holds the optional negation for IS and IN, and it starts false for each
                    // term. LIKE and BETWEEN set HaveNot on their own node directly.
                    not = false;
                    switch (GetWayNode().Data) {
                        case 0:
                            // '=' boolean constant
                            Get();
                            // An '=' followed by a boolean keyword becomes a binary operator node.
                            // Its right side is a constant holding the keyword True or False,
                            // picked by the next way node.
                            co = new SQLOperator( this.SQLContext, "=" );
                            constantExpression = new SQLExpressionConstant( this.SQLContext );

                            switch (GetWayNode().Data) {
                                case 0:
                                    Get();
                                    constantExpression.AddKeyword("True", false, Indent.Row);
                                    break;
                                case 1:
                                    Get();
                                    constantExpression.AddKeyword("False", false, Indent.Row);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, co, constantExpression);
                            break;

                        case 1:
                            // comparisonOperator expression
                            // comparisonOperator expressionCompWithSet | 
                            comparisonOperator(out co);
                            // After the operator, way node 0 parses a plain right-hand expression
                            // into RExpression of a new binary node. Way node 1 hands the left
                            // operand and operator to expressionCompWithSet, which builds a
                            // subquery comparison and returns it through ei.
                            switch (GetWayNode().Data) {
                                case 0:
                                    ei = new SQLExpressionOperatorBinary( this.SQLContext, ei, co );
                                    expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
                                    break;

                                case 1:
                                    // expressionCompWithSet
                                    expressionCompWithSet( ei, co, out ei);
                                    break;

                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            break;

                        case 2:
                            // 'IS' ['NOT' .invert] 'NULL' 
                            Get();
                            // IS has been consumed, an optional NOT sets not, and the next Get
                            // consumes NULL. For example, x IS NOT NULL consumes three tokens and
                            // yields an IsNull node with HaveNot true.
                            if ( GetWayNode().Data == 1 ) {
                                Get();
                                not = true;
                            }
                            Get();
                            // HaveNot is set after construction through a cast to SQLExpressionIs,
                            // so SQLExpressionIsNull must derive from that type.
                            ei = new SQLExpressionIsNull( this.SQLContext, ei );
                            ((SQLExpressionIs)ei).HaveNot = not;
                            break;
                        case 3:
                            // [.not] ('LIKE' | 'ILIKE') expression ['ESCAPE' expression]
                            likeExpression = new SQLExpressionLikeTemplate(this.SQLContext, ei);
                            // ei now points at the LIKE node, while likeExpression keeps the typed
                            // reference used to fill its fields below.
                            ei = likeExpression;

                            if (GetWayNode().Data == 1) {
                                Get();
                                likeExpression.HaveNot = true;
                            }

                            // This Get consumes the LIKE or ILIKE keyword. The pattern expression
                            // goes into Like, and an optional ESCAPE keyword is followed by the
                            // escape expression in Escape.
                            Get();
                            likeExpression.LikeOperator = "Like";
                            expression(out likeExpression.Like);

                            if ( GetWayNode().Data == 1 ) {
                                Get();
                                expression(out likeExpression.Escape);
                            }
                            break;

                        case 4:
                            // [.not] 'BETWEEN' expression ['AND' expression]
                            betweenPredicate = new SQLExpressionBetween( this.SQLContext, ei );
                            betweenPredicate.LExpression = ei;
                            ei = betweenPredicate;
                            // An optional NOT comes first, then Get consumes BETWEEN. The lower
                            // bound goes to Min, the next Get consumes AND, and the upper bound
                            // goes to Max. For example, x BETWEEN 1 AND 5 sets Min to 1 and Max to
                            // 5.
                            if ( GetWayNode().Data == 1 ) {
                                Get();
                                betweenPredicate.HaveNot = true;
                            }
                            Get();
                            expression(out betweenPredicate.Min);
                            Get();
                            expression(out betweenPredicate.Max);
                            break;

                        case 5:
                            // [.not] 'IN' '(' expressionList ')'
                            if ( GetWayNode().Data == 1 ) {
                                Get();
                                not = true;
                            }
                            Get();
                            Get();
                            inPredicate = null;

                            // Both IN forms take ei as their left side. Way node 0 fills SubQuery
                            // from a subselect, and way node 1 fills SetItems from expressionList.
                            switch (GetWayNode().Data) {
                                case 0:
                                    // selectStatement
                                    inPredicate = new SQLExpressionInSubQuery(this.SQLContext, ei);
                                    subSelectStatement(out ((SQLExpressionInSubQuery)inPredicate).SubQuery);
                                    break;

                                case 1:
                                    // expressionList 
                                    inPredicate = new SQLExpressionInSet( this.SQLContext, ei );
                                    expressionList(out ((SQLExpressionInSet)inPredicate).SetItems);
                                    break;

                                default:
                                    throw new Exception("Inadmissible value.");
                            }
                            // not is still false here unless the optional NOT branch above ran,
                            // because it was reset before the predicate switch.
                            inPredicate.HaveNot = not;
                            ei = inPredicate;
                            Get(); // RPAREN
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }

                } 
                    break;

                case 2: {
                    // ['NOT' .not] 'EXISTS' '(' selectStatement ')'
                    Get();
                    // Two tokens are consumed before the subquery and the closing bracket after
                    // it. The Exists node is built without any left operand.
                    Get();
                    ei = new SQLExpressionExists(this.SQLContext);
                    subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
                    Get(); // RPAREN
                } break;

                default:
                    throw new Exception("Inadmissible value.");
            }
        }
        //////////////////////////////////////////////////////////////////////// 
        //	comparisonOperator => 
        //		'=' | '!=' | '<>' | '>=' | '<=' | '>' | '<'
        public void comparisonOperator(out SQLOperator o) {
            // Every branch just consumes one token, and the operator text is taken afterward from
            // t.val. The node therefore stores exactly what was written, such as '<>' or '!='.
            // Alternatives 7 and 8 are handled the same way.
            switch (GetWayNode().Data) {
                case 0:
                    // '='
                    Get();
                    break;

                case 1:
                    // '!='
                    Get();
                    break;

                case 2:
                    // '<>'
                    Get();
                    break;

                case 3:
                    // '>='
                    Get();
                    break;

                case 4:
                    // '<='
                    Get();
                    break;

                case 5:
                    // '>'
                    Get();
                    break;

                case 6:
                    // '<'
                    Get();
                    break;

                case 7:
                    Get();
                    break;

                case 8:
                    Get();
                    break;

                default:
                    throw new Exception("Inadmissible value.");

            }
            o = new SQLOperator( this.SQLContext, t.val );
        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionCompWithSet => 
        //		comparisonOperator [('ALL' .compType) | 
        //      ('SOME' .compType) | ('ANY' .compType)] 
        //      '(' selectStatement ')'
        public void expressionCompWithSet( SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei ) {
            // compType starts as All, but one of the three branches always overwrites it, because
            // any other way node throws.
            SQLCompareWithSet compType = SQLCompareWithSet.All;
            // comparisonOperator 'ALL' 
            //		comparisonOperator 'SOME' 
            //		comparisonOperator 'ANY' 
            switch (GetWayNode().Data) {
                case 0:
                    // 'ALL' 
                    Get();
                    compType = SQLCompareWithSet.All;
                    break;

                case 1:
                    // 'SOME' 
                    Get();
                    compType = SQLCompareWithSet.Some;
                    break;

                case 2:
                    // 'ANY' 
                    Get();
                    compType = SQLCompareWithSet.Any;
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            // '(' selectStatement ')'
            Get();
            // The node is built with the left operand and operator supplied by the caller. The
            // subquery is then parsed into SubQuery between the bracket tokens. For example, x >
            // ANY (subquery) yields CompareType Any.
            ei = new SQLExpressionCompWithSubQuery( this.SQLContext, e, o );
            subSelectStatement( out ((SQLExpressionCompWithSubQuery)ei).SubQuery );
            
            // This Get consumes ')'. CompareType is set afterward through a cast to
            // SQLExpressionCompWithSet, which SQLExpressionCompWithSubQuery must derive from.
            Get();

            ((SQLExpressionCompWithSet)ei).CompareType = compType;

        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionOperatorBinary => 
        //		expressionUnary { binaryOperator expressionUnary }
        public void expressionOperatorBinary(out SQLExpressionItem ei) {
            // Operators are folded strictly left to right at one level, and each loop pass wraps
            // the tree built so far as the left side. So 1 + 2 * 3 becomes a node for (1 + 2) * 3,
            // and a - b - c becomes (a - b) - c.
            expressionUnary(out ei);

            while ( GetWayNode().Data == 1 ) {

                switch (GetWayNode().Data) {
                    case 0:
                        // '+'
                        Get();
                        break;

                    case 1:
                        // '-'
                        Get();
                        break;

                    case 2:
                        // '*'
                        Get();
                        break;

                    case 3:
                        // '/'
                        Get();
                        break;

                    case 4:
                        // '%'
                        Get();
                        break;

                    default:
                        throw new Exception("Inadmissible value.");
                }
                // t.val is the operator token just consumed, so the node stores the symbol exactly
                // as written.
                SQLOperator o = new SQLOperator( this.SQLContext, t.val );
                ei = new SQLExpressionOperatorBinary( this.SQLContext, ei, o );
                // The right operand is parsed at the unary level, so a sign right after an
                // operator, as in a * -b, is accepted.
                expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }

        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionUnary => 
        //		['+' | '-'] expressionUnary |
        //		expressionPostfixOperator
        public void expressionUnary(out SQLExpressionItem ei) {
            
            // A leading sign recurses before it is returned, so - - x becomes a prefix node around
            // another prefix node around x. t.val supplies '+' or '-' from the consumed token.
            switch (GetWayNode().Data) {

                case 0: {
                    switch (GetWayNode().Data) {
                        case 0:
                            // '+'
                            Get();
                            break;

                        case 1:
                            // '-'
                            Get();
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    ei = new SQLExpressionOperatorPrefix( this.SQLContext, t.val );
                    expressionUnary(out ((SQLExpressionOperatorPrefix)ei).LExpression);
                }
                    break;

                case 1:
                    expressionPostfixOperator(out ei);
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionPostfixOperator => 
        //		expressionTerm {
        //			'::' SQLType | 
        //			'.' identifier | 
        //			'[' number ',' number ']' }
        public void expressionPostfixOperator(out SQLExpressionItem ei) {
            // Postfix forms repeat while the way node is 1, each one wrapping or extending the
            // result so far. In x::INT followed by a field selection, the cast is applied first
            // and the selection wraps it.
            expressionTerm(out ei);

            while ( GetWayNode().Data == 1 ) {
                SQLType st;
                AstTokenIdentifier id;
                AstToken field;
                switch (GetWayNode().Data) {
                    case 0:
                        // '::' SQLType
                        Get();
                        this.SQLType( out st );
                        // The cast node wraps the current expression and then receives the target
                        // type already parsed by SQLType.
                        ei = new SQLExpressionCastOperator( this.SQLContext, ei );
                        ((SQLExpressionCastOperator)ei).CastToType = st;
                        break;

                    case 1:
                        // '.' identifier
                        Get();
                        // field stays null for alternative 2, which consumes a token without
                        // producing a name. Alternative 1 turns the consumed token into the RowId
                        // keyword.
                        field = null;
                        switch (GetWayNode().Data) {
                            case 0:
                                identifier(out id);
                                field = id;
                                break;

                            case 1:
                                Get();
                                field = new AstTokenKeyword( SQLContext, "RowId" );
                                break;

                            case 2:
                                Get();
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }


                        // On a column reference, the new name is inserted at index 0 of its Column
                        // list, as expressionTerm also does, so for a.b.c the list ends as c, b,
                        // a. Any other expression, or a null field, is wrapped in a
                        // field-selection node instead.
                        if ( field != null && ei is SQLExpressionColumn ) {
                            ((SQLExpressionColumn)ei).Column.Insert( 0, field );
                        } else {
                            ei = new SQLExpressionFieldSelection( SQLContext, ei );
                            ((SQLExpressionFieldSelection)ei).FieldName = field;
                        }

                        break;

                    case 2: {
                        // '[' number ',' number ']'
                        Get();
                        // The first Get consumed '[' and this one takes the start position, which
                        // is stored as text from t.val. For col[1,3], First is "1" and, after the
                        // comma is skipped, Last is "3". The final Get consumes ']'.
                        Get();
                        ei = new InformixSQLSubstringOperator(this.SQLContext, ei);
                        ((InformixSQLSubstringOperator)ei).First = t.val;
                        Get();
                        Get();
                        ((InformixSQLSubstringOperator)ei).Last = t.val;
                        Get();

                    } break;

                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        }
        //////////////////////////////////////////////////////////////////////// 
        //	expressionTerm => 
        //		castExpression |
        //		identifier [{ '.' identifier }] |
        //		caseFunction |
        //		constructorExpression |
        //		collectionSubquery |
        //		constant |
        //		function |
        //		aggregateFunction |
        //		'(' selectStatement ')' | 
        //		'(' expression ')' |
        //		'?' [ number ] |
        //		':' identifier | ':' number
        public void expressionTerm(out SQLExpressionItem ei) {
            // Picks one primary term by way node. Only column, subquery, bracket and parameter
            // terms are built here; the rest are delegated to their own parse methods.
            SQLObjectColumn oc;
            AstTokenIdentifier at;
            switch (GetWayNode().Data) {

                case 0:
                    castExpression(out ei);
                    break;

                case 1: {
                    // A column term starts a fresh SQLObjectColumn holding one name, either an
                    // identifier or the RowId keyword. expressionPostfixOperator later inserts
                    // further dotted names at the front of this same list.
                    oc = new SQLObjectColumn( this.SQLContext );
                    ei = new SQLExpressionColumn(this.SQLContext);
                    ((SQLExpressionColumn)ei).Column = oc;
                    switch (GetWayNode().Data) {
                        case 0: {
                            // identifier 
                            identifier(out at);
                            // Inserting at 0 into the empty list makes this name the only element.
                            // Dotted suffixes added later go in front of it.
                            oc.Insert(0, at);
                        } break;
                        case 1:
                            Get();
                            oc.InsertKeyword( 0, "RowId", false, Indent.Row );
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }

                }
                    break;

                case 2:
                    caseFunction(out ei);
                    break;

                case 3:
                    constructorExpression(out ei);
                    break;

                case 4:
                    collectionSubquery(out ei);
                    break;

                case 5:
                    constant(out ei);
                    break;

                case 6:
                    // A function call is wrapped in SQLExpressionFunction, whose SQLFunction field
                    // is filled by SQLfunction.
                    ei = new SQLExpressionFunction( this.SQLContext );
                    SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
                    break;

                case 7:
                    SQLAggregateFunction(out ei);
                    break;

                case 8:
                    // '(' selectStatement ')'
                    ei = new SQLExpressionSelect( this.SQLContext );
                    Get();
                    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
                    Get();
                    break;

                case 9:
                    // '(' expression ')' 
                    Get();
                    expression(out ei);
                    Get();
                    ei = new SQLExpressionBrackets( this.SQLContext, ei );
                    break;

                case 10:
                    // For a '?' placeholder, Symbol records '?' and an optional following number
                    // becomes its Name. Without that number, Name is left unset.
                    Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, "?");
                    if ( GetWayNode().Data == 1 ) {
                        Get();
                        ((SQLExpressionParameter)ei).Name = new AstTokenNumber( this.SQLContext, t.val );
                    }
                    break;

                case 11:
                    // For a ':' parameter, Symbol records ':' and Name is either an identifier or
                    // a number token taken from t.val.
                    Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, ":");
                    switch (GetWayNode().Data) {
                        case 0:
                            // identifier
                            identifier(out at);
                            ((SQLExpressionParameter)ei).Name = at;
                            break;

                        case 1:
                            // number
                            Get();
                            ((SQLExpressionParameter)ei).Name = new AstTokenNumber( this.SQLContext, t.val );
                            break;

                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

        }
        //////////////////////////////////////////////////////////////////////// 
        //	SQLType => 
        //		SQLTypeUser | 
        //		standardSQLType 
        //	standardSQLType => 
        //		DEC .val [LBRA float [COMMA float] RBRA] |
        //		INT .val |
        //		REAL .val |
        //		SQLSmallInt .val |
        //		SQLInt .val |
        //		DOUBLE .val PRECISION |
        //		(FLOAT .val)|(FLOAT.val LBRA float RBRA) |
        //		(NUMERIC .val)|(NUMERIC.val LBRA float [COMMA float] RBRA) |
        //		(DECIMAL.val)|(DECIMAL.val LBRA float [COMMA float] RBRA) |
        //		(SMALLFLOAT.val)|(SMALLFLOAT.val LBRA float [COMMA float] RBRA) |
        //		(MONEY.val)|(MONEY.val LBRA float [COMMA float] RBRA) |
        //		(CHAR.val)|(CHAR.val LBRA float RBRA) |
        //		(CHARACTER.val)|(CHARACTER.val LBRA float RBRA) |
        //		(NCHAR.val)|(NCHAR.val LBRA float RBRA) |
        //		(NVARCHAR.val)|(NVARCHAR.val LBRA float RBRA) |
        //		(CHARACTER VARYING.val)|(CHARACTER VARYING.val LBRA float RBRA) |
        //		(VARCHAR.val)|(VARCHAR.val LBRA float RBRA) |
        //		LVARCHAR .val [LBRA float RBRA]
        //      ('INTERVAL'.val qualifSQLDateTime [LBRA float RBRA] KEYWORD_TO qualifSQLDateTime [LBRA float RBRA]) |
        //      ('DATETIME'.val qualifSQLDateTime [LBRA float RBRA] KEYWORD_TO qualifSQLDateTime [LBRA float RBRA]) |
        //		'ROW'.val LPAREN identifier st                      {',' identifier st}                       RPAREN |
        //		DATE .val |
        //		BOOLEAN .val |
        //		BLOB .val |
        //		CLOB .val |
        //		'SET'.val LPAREN st RPAREN|
        //		'MULTISET'.val LPAREN st RPAREN|
        //		'LIST'.val LPAREN st RPAREN
        public void SQLType(out SQLType st) {
            // The top way node picks a user type (0) or a standard type (1); anything else throws.
            // Standard types are built as an SQLTypeStandard whose token list collects keywords,
            // symbols, numbers and nested nodes in output order.
            int kind = GetWayNode().Data;
            if ( kind == 0 ) {
                // SQLTypeUser
                SQLTypeUser(out st);
            } else if ( kind == 1 ) {
                // standardSQLType
                SQLTypeStandard sst = new SQLTypeStandard(this.SQLContext);
                // nl is shared by every branch below. sst.Tokens points at it, so every keyword
                // added later becomes part of the returned type.
                AstNodeWithList nl = new AstNodeWithList(this.SQLContext);
                sst.Tokens = nl;
                st = sst;

                // Six families of standard type follow, each chosen by its own way node: bare
                // names, names with one optional size, names with precision and optional scale,
                // INTERVAL and DATETIME ranges, ROW, and collection types.
                switch (GetWayNode().Data) {

                    case 0: {
                        // DEC .val [LBRA float [COMMA float] RBRA] |
                        // INT .val |
                        // REAL .val |
                        // SQLSmallInt .val |
                        // SQLInt .val |
                        // DOUBLE .val PRECISION |
                        switch (GetWayNode().Data) {
                            // Family 0 types take no parameters, so one token is consumed and one
                            // keyword is recorded. For example, INTEGER yields the single keyword
                            // Integer.
                            case 0:
                                Get();
                                nl.AddKeyword( "Int" );
                                break;
                            case 1:
                                Get();
                                nl.AddKeyword( "Integer" );
                                break;
                            case 2:
                                Get();
                                nl.AddKeyword( "SmallInt" );
                                break;
                            case 3:
                                Get();
                                nl.AddKeyword( "Int8" );
                                break;
                            case 4:
                                Get();
                                nl.AddKeyword( "SmallFloat" );
                                break;
                            case 5:
                                Get();
                                nl.AddKeyword( "Real" );
                                break;
                            case 6:
                                Get();
                                nl.AddKeyword( "Text" );
                                break;
                            case 7:
                                Get();
                                nl.AddKeyword( "Byte" );
                                break;
                            case 8:
                                Get();
                                nl.AddKeyword( "Date" );
                                break;
                            case 9:
                                Get();
                                nl.AddKeyword( "Boolean" );
                                break;
                            case 10:
                                Get();
                                nl.AddKeyword( "BLOb" );
                                break;
                            case 11:
                                Get();
                                nl.AddKeyword( "CLOb" );
                                break;
                            case 12:
                                Get();
                                nl.AddKeyword( "Collection" );
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        break;
                    }

                    case 1: {
                        // Family 1 names take at most one size argument. DOUBLE PRECISION consumes
                        // two tokens and records both words.
                        int rule3 = GetWayNode().Data;
                        switch (rule3) {
                            case 0:
                                Get();
                                nl.AddKeyword( "Char" );
                                break;
                            case 1:
                                Get();
                                nl.AddKeyword( "Character" );
                                break;
                            case 2:
                                Get();
                                nl.AddKeyword( "NChar" );
                                break;
                            case 3:
                                Get();
                                nl.AddKeyword( "LVarChar" );
                                break;
                            case 4:
                                Get();
                                nl.AddKeyword( "Serial" );
                                break;
                            case 5:
                                Get();
                                nl.AddKeyword( "Serial8" );
                                break;
                            case 6:
                                Get();
                                nl.AddKeyword( "Float" );
                                break;
                            case 7:
                                Get();
                                Get();
                                nl.AddKeyword( "Double" );
                                nl.AddKeyword( "Precision", true );
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }


                        // The optional size consumes '(' and the number, then ')'. For example,
                        // CHAR(10) becomes the tokens Char, (, 10 and ).
                        if ( GetWayNode().Data == 1 ) {
                            // [LBRA float RBRA] 
                            Get();
                            Get();
                            nl.AddSymbol( "(" );
                            nl.AddNumber( t.val );
                            Get();
                            nl.AddSymbol( ")" );
                        }

                        break;
                    }

                    case 2: {
                        // (NUMERIC .val)|(NUMERIC.val LBRA float [COMMA float] RBRA) |
                        // (DECIMAL.val)|(DECIMAL.val LBRA float [COMMA float] RBRA) |
                        // (MONEY.val)|(MONEY.val LBRA float [COMMA float] RBRA) |
                        // (NVARCHAR .val [LBRA float RBRA])|
                        // (CHARACTER VARYING.val)|(CHARACTER VARYING.val LBRA float RBRA) |
                        switch (GetWayNode().Data) {
                            // Family 2 names accept a precision and an optional scale. CHARACTER
                            // VARYING consumes two tokens and records two words.
                            case 0:
                                Get();
                                nl.AddKeyword( "NVarChar" );
                                break;
                            case 1:
                                Get();
                                nl.AddKeyword( "NVarChar" );
                                break;
                            case 2:
                                Get();
                                Get();
                                nl.AddKeyword( "Character" );
                                nl.AddKeyword( "Varying", true );
                                break;
                            case 3:
                                Get();
                                nl.AddKeyword( "Decimal" );
                                break;
                            case 4:
                                Get();
                                nl.AddKeyword( "Dec" );
                                break;
                            case 5:
                                Get();
                                nl.AddKeyword( "Numeric" );
                                break;
                            case 6:
                                Get();
                                nl.AddKeyword( "Money" );
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        // DECIMAL(10,2) yields Decimal, (, 10, comma, 2 and ), while DECIMAL(10)
                        // omits the comma and scale. The closing symbol is appended before the
                        // last Get consumes ')'.
                        if ( GetWayNode().Data == 1 ) {
                            // [LBRA float [COMMA float] RBRA] 
                            Get();
                            Get();
                            nl.AddSymbol( "(" );
                            nl.AddNumber( t.val );

                            if ( GetWayNode().Data == 1 ) {
                                //[COMMA float]
                                Get();
                                Get();
                                nl.AddSymbol( "," );
                                nl.AddNumber( t.val );
                            }
                            nl.AddSymbol( ")" );

                            Get();
                        }

                        break;
                    }

                    case 3: {
                        // ('INTERVAL'.val qualifSQLDateTime [LBRA float RBRA] KEYWORD_TO qualifSQLDateTime [LBRA float RBRA]) |
                        // ('DATETIME'.val qualifSQLDateTime [LBRA float RBRA] KEYWORD_TO qualifSQLDateTime [LBRA float RBRA]) |
                        AstNode param;

                        // INTERVAL and DATETIME take a start qualifier with an optional bracketed
                        // number, the TO keyword, and an end qualifier with its own optional
                        // number. DATETIME YEAR TO DAY yields DateTime, the start qualifier node,
                        // To, and the end qualifier node.
                        switch (GetWayNode().Data) {
                            case 0:
                                Get();
                                nl.AddKeyword( "Interval" );
                                break;
                            case 1:
                                Get();
                                nl.AddKeyword( "DateTime" );
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        SQLDateTimeQualifier(out param);
                        // The qualifier node is appended whole, and its own tokens come from
                        // SQLDateTimeQualifier.
                        nl.AddNode(param, true);

                        if ( GetWayNode().Data == 1 ) {
                            Get();
                            Get();
                            nl.AddSymbol( "(" );
                            nl.AddNumber( t.val, true );
                            nl.AddSymbol( ")" );
                            Get();
                        }

                        // KEYWORD_TO
                        Get();
                        // The To keyword is recorded between the two qualifiers, right after the
                        // TO token has been consumed.
                        nl.AddKeyword( "To", true );

                        SQLDateTimeQualifier(out param);
                        nl.AddNode(param, true);
                        if ( GetWayNode().Data == 1 ) {
                            Get();
                            Get();
                            nl.AddSymbol( "(" );
                            nl.AddNumber( t.val, true );
                            nl.AddSymbol( ")" );
                            Get();
                        }
                        break;
                    }

                    case 4: {
                        // 'ROW'.val LPAREN identifier st {',' identifier st} RPAREN |
                        AstTokenIdentifier id;
                        SQLType rowt;

                        // Two Get calls consume ROW and '('. At least one field name and type pair
                        // follows, with each type parsed by a recursive SQLType call. ROW(a INT, b
                        // CHAR(5)) records Row, (, a, the INT type, comma, b, the CHAR(5) type,
                        // then ).
                        Get();
                        Get();
                        nl.AddKeyword( "Row" );
                        nl.AddSymbol( "(" );

                        identifier(out id);
                        nl.AddNode(id);
                        SQLType(out rowt);
                        nl.AddNode(rowt, true);

                        // Each further field is introduced by a comma consumed by Get. The comma
                        // symbol is added after the identifier is read but before the identifier
                        // node, so the token list keeps source order.
                        while ( GetWayNode().Data == 1 ) {
                            Get();
                            identifier(out id);
                            nl.AddSymbol( "," );
                            nl.AddNode( id, true );
                            SQLType(out rowt);
                            nl.AddNode( rowt, true );
                        }

                        Get();
                        nl.AddSymbol( ")" );

                        break;
                    }

                    case 5: {
                        // 'SET'.val LPAREN st RPAREN|
                        // 'MULTISET'.val LPAREN st RPAREN|
                        // 'LIST'.val LPAREN st RPAREN
                        SQLType coltype;

                        // SET, MULTISET and LIST each wrap one element type. The keyword, '(', the
                        // recursive element type and ')' are consumed in that order, and the
                        // symbols are added around the element node afterward. LIST(INT) records
                        // List, (, the INT type and ).
                        switch (GetWayNode().Data) {
                            case 0:
                                Get();
                                nl.AddKeyword( "Set" );
                                break;
                            case 1:
                                Get();
                                nl.AddKeyword( "MultiSet" );
                                break;
                            case 2:
                                Get();
                                nl.AddKeyword( "List" );
                                break;

                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        Get();
                        SQLType(out coltype);
                        Get();
                        nl.AddSymbol( "(" );
                        nl.AddNode( coltype );
                        nl.AddSymbol( ")" );

                        break;
                    }

                    default:
                        throw new Exception("Inadmissible value.");
                }
            } else {
                throw new Exception("Inadmissible value.");
            }
            
        }
        //////////////////////////////////////////////////////////////////////// 
        //	castExpression => 
        //		'CAST' '(' expression 'AS' SQLType ')'
        public void castExpression(out SQLExpressionItem ei) {
            // Consumes CAST and '(', the operand expression, AS, the target type and ')' in that
            // order. It then wraps the operand in SQLExpressionCast with CastToType set, so CAST(x
            // AS INT) yields a cast node around x with the INT type.
            Get();
            Get();
            expression(out ei);
            Get();
            SQLType st;
            SQLType(out st);
            Get();
            ei = new SQLExpressionCast( this.SQLContext, ei );
            ((SQLExpressionTypeCast)ei).CastToType = st;
        }
        //////////////////////////////////////////////////////////////////////// 
        //	caseFunction => 
        //		'CASE'
        //      (expression | expressionLogical)
        //      {'WHEN' (expression | expressionLogical) 'THEN' expression}
        //		['ELSE' expression] |
        //		'END'
        public void caseFunction(out SQLExpressionItem ei) {
            // Way node 0 is a simple CASE, where a value is compared against each WHEN expression.
            // Way node 1 is a searched CASE whose WHEN parts are logical conditions. Both forms
            // need at least one WHEN and THEN pair, then an optional ELSE and the closing END.
            SQLExpressionCaseFunction caseFunc = new SQLExpressionCaseFunction(this.SQLContext);
            ei = caseFunc;
            SQLCaseFunctionItem cfi;

            Get();

            switch (GetWayNode().Data) {
                case 0:
                    // expression        
                    expression(out caseFunc.Value);
                    // The first WHEN is parsed outside the loop, so a simple CASE must have at
                    // least one WHEN to get through this branch.
                    cfi = new SQLCaseFunctionItem(this.SQLContext); 
                    caseFunc.Add(cfi);
                    // 'WHEN'
                    Get();
                    expression(out cfi.Test);
                    // 'THEN' 
                    Get();
                    expression(out cfi.Result);


                    // Each extra WHEN adds a new SQLCaseFunctionItem before it is parsed, so items
                    // stay in source order. For example, CASE x WHEN 1 THEN a WHEN 2 THEN b END
                    // yields two items.
                    while ( GetWayNode().Data == 1 ) {
                        cfi = new SQLCaseFunctionItem(this.SQLContext); 
                        caseFunc.Add(cfi);
                        Get();
                        expression(out cfi.Test);
                        Get(); // THEN
                        expression(out cfi.Result);
                    }
                    break;

                case 1:
                    // The searched form parses each WHEN test with expressionLogical rather than
                    // expression, so each test can be a whole condition.
                    cfi = new SQLCaseFunctionItem(this.SQLContext);
                    caseFunc.Add(cfi);
                    Get();// WHEN
                    expressionLogical(out cfi.Test);
                    Get();
                    expression(out cfi.Result);
                    while ( GetWayNode().Data == 1 ) {
                        cfi = new SQLCaseFunctionItem(this.SQLContext);
                        caseFunc.Add(cfi);
                        Get();
                        expressionLogical(out cfi.Test);
                        Get();
                        expression(out cfi.Result);
                    }
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

            // ELSE is optional and leaves ElseExpression unset when absent. The final Get consumes
            // END.
            if ( GetWayNode().Data == 1 ) {
                Get();
                expression(out caseFunc.ElseExpression);
            }

            Get();
        }
        //////////////////////////////////////////////////////////////////////// 
        //	constructorExpression => 'ROW'|'SET'|'MULTISET'|'LIST' '(' expression { ',' expression }+ ')'
        public void constructorExpression(out SQLExpressionItem ei) {
            // The four alternatives differ only in the Name given to the node: Row, Set, MultiSet
            // or List. Each consumes the keyword and '(', reads one or more comma-separated
            // expressions into the node, and consumes ')'. So LIST(1, 2, 3) gives a List node with
            // three items.
            SQLExpressionItem ei2;
            switch (GetWayNode().Data) {
                case 0:
                    ei = new InformixSQLConctructorExpression( this.SQLContext );
                    InformixSQLConctructorExpression ce = (InformixSQLConctructorExpression)ei;
                    Get();
                    ce.Name = "Row";
                    Get();
                    expression( out ei2 );
                    ce.Add( ei2 );
                    while( GetWayNode().Data == 1 ) {
                        Get();
                        expression( out ei2 );
                        ce.Add( ei2 );
                    }
                    Get();
                    break;
                
                case 1:
                    ei = new InformixSQLConctructorExpression( this.SQLContext );
                    ce = (InformixSQLConctructorExpression)ei;
                    Get();
                    ce.Name = "Set";
                    Get();
                    expression( out ei2 );
                    ce.Add( ei2 );
                    while( GetWayNode().Data == 1 ) {
                        Get();
                        expression( out ei2 );
                        ce.Add( ei2 );
                    }
                    Get();
                    break;
                
                case 2:
                    ei = new InformixSQLConctructorExpression( this.SQLContext );
                    ce = (InformixSQLConctructorExpression)ei;
                    Get();
                    ce.Name = "MultiSet";
                    Get();
                    expression( out ei2 );
                    ce.Add( ei2 );
                    while( GetWayNode().Data == 1 ) {
                        Get();
                        expression( out ei2 );
                        ce.Add( ei2 );
                    }
                    Get();
                    break;

                case 3:
                    ei = new InformixSQLConctructorExpression( this.SQLContext );
                    ce = (InformixSQLConctructorExpression)ei;
                    Get();
                    ce.Name = "List";
                    Get();
                    expression( out ei2 );
                    ce.Add( ei2 );
                    while( GetWayNode().Data == 1 ) {
                        Get();
                        expression( out ei2 );
                        ce.Add( ei2 );
                    }
                    Get();
                    break;

                default:
                    throw new Exception("Inadmissible value.");
            }

        }

        //////////////////////////////////////////////////////////////////////// 
        //	collectionSubquery => 'MULTISET' '(' selectStatement ')'
        public void collectionSubquery( out SQLExpressionItem ei ) {
            // Consumes MULTISET and '(', parses the subquery into SubQuery, then consumes ')'. The
            // Name is fixed as MultiSet.
            ei = new InformixSQLCollectionSubquery(this.SQLContext);
            InformixSQLCollectionSubquery cs = (InformixSQLCollectionSubquery)ei;
            Get();
            cs.Name = "MultiSet"; 
            Get();
            subSelectStatement(out cs.SubQuery);
            Get();
        }

    }
}
