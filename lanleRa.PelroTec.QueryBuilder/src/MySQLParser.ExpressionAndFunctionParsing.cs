/*
 * Recursive-descent routines that turn the token stream into expression, function and type nodes
 * for a query tree, all sharing the same parser state. At each branch point the code reads
 * GetWayNode().Data to pick an alternative, Get() consumes one token, and t.val then holds the
 * text of the token just consumed, which many methods copy into operators, names and numbers.
 * Arithmetic runs expressionAdd, expressionFactor, expressionUnary, expressionTerm, each level
 * parsing its operands through the one below, while expressionLogicalTerm builds predicates on top
 * of expression. Results come back through out parameters, often straight into fields of a node
 * created just before its children are parsed. Any branch value a switch does not list makes it
 * throw System.Exception with "Inadmissible value."
 */
namespace lanleRa.PelroTec.QueryBuilder {
    internal partial class MySQLParser : BaseParser {
        /// <summary>
        /// Parses one term of a logical expression into ei, in one of three shapes chosen by the
        /// first branch value: a bracketed logical expression, an optional left operand followed by
        /// a predicate, or an EXISTS-style subquery test. Each predicate builds its node around the
        /// left operand already held in ei, so that operand must be parsed first; on the predicate
        /// path ei may still be null if the left operand was skipped.
        /// </summary>
        public void expressionLogicalTerm(out SQLExpressionItem ei)
        {
            SQLExpressionLikeTemplate ei_Template4 = null;
            SQLExpressionBetween ei_SQLExpressionBetween1 = null;
            SQLExpressionIn ei_SQLExpressionIn1 = null;
            SQLOperator ei_SQLOperator1 = null;
            // boolean1 carries a NOT read in the IS or IN branch until the node it belongs to
            // exists.
            bool boolean1;
            SQLExpressionConstant ei_SQLExpressionConstant1 = null;
            switch (GetWayNode().Data) {
                #region {
                // Bracketed form: the two Get calls consume the tokens around the nested logical
                // expression, and wrapping the result in SQLExpressionBrackets keeps the grouping
                // in the tree as a single node.
                case 0:
                    Get();
                    expressionLogical(out ei);
                    Get();
                    ei = new SQLExpressionBrackets(this.SQLContext, ei);
                    break;
                #endregion

                #region ( NOT )?
                case 1:
                    #region expression (for Left Part)
                    // The left operand is optional: with branch 0, ei is set to null and every
                    // predicate built below receives that null as its left side.
                    switch (GetWayNode().Data) {
                        case 0: ei = null; break;
                        case 1: expression(out ei); break;
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    // Reset before the predicate is chosen, so only a NOT read in the IS or IN
                    // branch turns it on.
                    boolean1 = false;
                    #region comparison / Is / Like / Between / In
                    // Picks the predicate that follows the left operand; each branch replaces ei
                    // with a node that holds the earlier ei as its left side.
                    switch (GetWayNode().Data) {
                        #region comparison
                        // Boolean-literal comparison: one token is consumed and the operator is
                        // fixed to "=" instead of being taken from t.val, so the result is always
                        // an equality between the left operand and a True or False constant.
                        case 0:
                            Get();

                            ei_SQLOperator1 = new SQLOperator(this.SQLContext, "=");
                            ei_SQLExpressionConstant1 = new SQLExpressionConstant(this.SQLContext);

                            #region literalBoolean
                            // Branch 0 stores the keyword True and branch 1 False; the consumed
                            // token's own spelling is not copied.
                            switch (GetWayNode().Data) {
                                case 0:
                                    Get();
                                    ei_SQLExpressionConstant1.AddKeyword("True", false, 2);
                                    break;
                                case 1:
                                    Get();
                                    ei_SQLExpressionConstant1.AddKeyword("False", false, 2);
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion

                            // Built after the constant is filled, so the binary node gets its
                            // right operand at construction.
                            ei =  new SQLExpressionOperatorBinary(this.SQLContext, ei, ei_SQLOperator1, ei_SQLExpressionConstant1);
                            break;
                        // General comparison: comparisonOperator builds the operator from the
                        // token text, then the right side is either a single expression or a
                        // quantified subquery.
                        case 1:                            
                            comparisonOperator(out ei_SQLOperator1);
                            #region ( expression | expressionCompWithSet )
                            switch (GetWayNode().Data) {
                                // The binary node is created first with only its left side and
                                // operator, then expression writes the right operand straight into
                                // its RExpression field through out.
                                case 0:
                                    ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, ei_SQLOperator1);
                                    expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
                                    break;
                                case 1:
                                    // The current ei is passed in by value as the left operand
                                    // before the out parameter replaces ei with the finished node.
                                    expressionCompWithSet(ei, ei_SQLOperator1, out ei);
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion
                            break;
                        #endregion

                        #region Is ... Null
                        // Per the region name, IS then an optional NOT then NULL: the first Get
                        // consumes the leading token, branch 1 consumes NOT and sets boolean1, and
                        // the last Get consumes the closing keyword.
                        case 2:
                            Get();
                            if (GetWayNode().Data == 1) {
                                Get(); boolean1 = true;
                            }
                            Get();

                            // HaveNot is copied from boolean1 after construction, so for x IS NOT
                            // NULL it becomes true and for x IS NULL it stays false.
                            ei = new SQLExpressionIsNull(this.SQLContext, ei);
                            ((SQLExpressionIsNull)ei).HaveNot = boolean1;
                            break;
                        #endregion

                        #region Like
                        // The template node wraps the current left operand and becomes ei at once,
                        // so the fields filled below are set on the same object that is returned.
                        case 3:
                            ei_Template4 = new SQLExpressionLikeTemplate(this.SQLContext, ei);
                            ei = ei_Template4;
                            // An optional NOT sets HaveNot directly on the node, unlike IS and IN,
                            // which go through boolean1.
                            if (GetWayNode().Data == 1) {
                                Get(); ei_Template4.HaveNot = true;
                            }
                            Get();

                            // The operator text is fixed to Like whatever the token's spelling,
                            // and the pattern is parsed as any expression, not only a string
                            // literal.
                            ei_Template4.LikeOperator = "Like";
                            #region literalString2 | expression | null
                            expression(out ei_Template4.Like);
                            #endregion
                            // Optional escape part: one token is consumed before the escape
                            // expression is parsed into Escape; without it Escape is not assigned
                            // here.
                            if (GetWayNode().Data == 1) {
                                Get();
                                expression(out ei_Template4.Escape);
                            }
                            break;
                        #endregion

                        #region Between
                        // The left operand is passed to the constructor and also assigned to
                        // LExpression, then the node replaces ei before its bounds are parsed.
                        case 4:

                            ei_SQLExpressionBetween1 = new SQLExpressionBetween(this.SQLContext, ei);
                            ei_SQLExpressionBetween1.LExpression = ei;
                            ei = ei_SQLExpressionBetween1;

                            // Optional NOT goes straight to HaveNot; the following Get consumes
                            // the predicate keyword itself.
                            if (GetWayNode().Data == 1) {
                                Get(); ei_SQLExpressionBetween1.HaveNot = true;
                            }
                            Get();

                            // Lower bound, one separating token, then upper bound, in that order:
                            // for x BETWEEN 1 AND 10, Min holds 1 and Max holds 10.
                            expression(out ei_SQLExpressionBetween1.Min);
                            Get();
                            expression(out ei_SQLExpressionBetween1.Max);
                            break;
                        #endregion

                        #region In
                        // The NOT is kept in boolean1 because the node's concrete type is not
                        // known until the next branch picks subquery or list; two tokens are
                        // consumed before the contents and one after them.
                        case 5:
                            if (GetWayNode().Data == 1) {
                                Get(); boolean1 = true;
                            }
                            Get();
                            Get();

                            // Reset to null; each branch below either assigns it or throws, so
                            // HaveNot can always be set on it afterwards.
                            ei_SQLExpressionIn1 = null;
                            switch (GetWayNode().Data) {
                                #region subSelectStatement
                                // Subquery form: the SQLExpressionInSubQuery node exists before
                                // subSelectStatement writes into its SubQuery field.
                                case 0:
                                    ei_SQLExpressionIn1 = new SQLExpressionInSubQuery(this.SQLContext, ei);
                                    subSelectStatement(out ((SQLExpressionInSubQuery)ei_SQLExpressionIn1).SubQuery);
                                    break;
                                #endregion

                                #region expressionsList
                                // List form: expressionsList fills SetItems of an
                                // SQLExpressionInSet node built around the left operand.
                                case 1:
                                    ei_SQLExpressionIn1 = new SQLExpressionInSet(this.SQLContext, ei);
                                    expressionsList(out ((SQLExpressionInSet)ei_SQLExpressionIn1).SetItems);
                                    break;
                                #endregion
                                default: throw new System.Exception("Inadmissible value.");
                            }

                            // Applies the remembered NOT to whichever node was built, then makes
                            // it the result.
                            ei_SQLExpressionIn1.HaveNot = boolean1;
                            ei = ei_SQLExpressionIn1;

                            // Consumes the token that closes the IN contents.
                            Get();
                            break;
                        #endregion
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    break;
                #endregion

                #region Exists ( subSelectStatement )
                // Two tokens are consumed before the subquery and one after it; this shape takes
                // no left operand.
                case 2:
                    Get();
                    Get();
                    ei = new SQLExpressionExists(this.SQLContext);
                    subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
                    Get();
                    break;
                #endregion
                default: throw new System.Exception("Inadmissible value.");
            }
        }
        /// <summary>
        /// Consumes one comparison token from ten alternatives and builds the operator from its
        /// text; every branch only calls Get, so the branch matters for walking the grammar while
        /// the spelling comes from t.val.
        /// </summary>
        public void comparisonOperator( out SQLOperator o )
        {
            switch (GetWayNode().Data) {
                #region =
                case 0:
                    Get();
                    break;
                #endregion

                #region ==
                case 1:
                    Get();
                    break;
                #endregion

                case 2:
                    Get();
                    break;

                #region !=
                case 3:
                    Get();
                    break;
                #endregion

                #region <>
                case 4:
                    Get();
                    break;
                #endregion

                #region <
                case 5:
                    Get();
                    break;
                #endregion

                #region >
                case 6:
                    Get();
                    break;
                #endregion

                #region <=
                case 7:
                    Get();
                    break;
                #endregion

                #region >=
                case 8:
                    Get();
                    break;
                #endregion

                #region <=>
                case 9:
                    Get();
                    break;
                #endregion
                default: throw new System.Exception("Inadmissible value.");
            }
            // t.val is the token consumed by the branch above, so the operator keeps its source
            // spelling: <> stays <> and is not rewritten as !=.
            o = new SQLOperator(this.SQLContext, t.val);
        }
        /// <summary>
        /// Parses a quantifier followed by a subquery after a comparison, building the node from
        /// the left operand e and operator o.
        /// </summary>
        public void expressionCompWithSet( SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
        {
            // Initialised to All only so it is definitely assigned; each valid branch overwrites
            // it and any other value throws.
            SQLCompareWithSet ct = SQLCompareWithSet.All;

            // Branches 0, 1 and 2 map to All, Some and Any.
            switch (GetWayNode().Data) {
                case 0:
                    Get();
                    ct = SQLCompareWithSet.All;
                    break;
                case 1:
                    Get();
                    ct = SQLCompareWithSet.Some;
                    break;
                case 2:
                    Get();
                    ct = SQLCompareWithSet.Any;
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }

            // Consumes the token between the quantifier and the subquery; a matching Get follows
            // the subquery.
            Get();

            // The node exists before the subquery is parsed so subSelectStatement can write into
            // its SubQuery field; CompareType is set last, on the same object viewed as
            // SQLExpressionCompWithSet.
            ei = new SQLExpressionCompWithSubQuery(this.SQLContext, e, o);
            subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);

            Get();
            ((SQLExpressionCompWithSet)ei).CompareType = ct;
        }
        /// <summary>
        /// Parses additive chains left-associatively with each operand from expressionFactor, so
        /// multiplicative operators bind tighter. For a - b - c the first pass builds (a - b) and
        /// the second wraps that as the left side of - c, giving ((a - b) - c); for a + b * c,
        /// expressionFactor builds b * c whole as the right operand.
        /// </summary>
        public void expressionAdd(out SQLExpressionItem ei)
        {
            #region expressionFactor:
            expressionFactor(out ei);
            #endregion

            #region whileLoop:
            // The loop test and the switch each make their own GetWayNode() call; the loop
            // continues while the test reads 1 and the switch then picks the operator branch.
            while (GetWayNode().Data == 1) {
                switch (GetWayNode().Data) {
                    #region LessNoSpace:
                    case 0:
                        Get();
                        break;
                    #endregion

                    #region PlusNoSpace:
                    case 1:
                        Get();
                        break;
                    #endregion
                    default: throw new System.Exception("Inadmissible value.");
                }

                // t.val holds the operator just consumed; the current ei becomes the left side of
                // a new binary node, which becomes ei before its right operand is parsed into
                // RExpression.
                SQLOperator sQLOperator1 = new SQLOperator(this.SQLContext, t.val);
                ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, sQLOperator1);
                expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
            #endregion
        }
        /// <summary>
        /// Same left-associative loop as expressionAdd, one precedence level down: operands come
        /// from expressionUnary and operators from five alternatives named Star, Solidus, Div, Mod
        /// and Xor. For a * b / c the result is ((a * b) / c).
        /// </summary>
        public void expressionFactor(out SQLExpressionItem ei)
        {
            #region expressionUnary:
            expressionUnary(out ei);
            #endregion

            #region whileLoop:
            // As in expressionAdd, the loop test and the operator switch are separate GetWayNode()
            // reads.
            while (GetWayNode().Data == 1) {
                #region multiplyOperator:
                switch (GetWayNode().Data) {
                    #region Star:
                    case 0:
                        Get();
                        break;
                    #endregion

                    #region Solidus:
                    case 1:
                        Get();
                        break;
                    #endregion

                    #region Div:
                    case 2:
                        Get();
                        break;
                    #endregion

                    #region Mod:
                    case 3:
                        Get();
                        break;
                    #endregion

                    #region Xor:
                    case 4:
                        Get();
                        break;
                    #endregion
                    default: throw new System.Exception("Inadmissible value.");
                }
                #endregion

                // The operator keeps the text of the consumed token, so keyword operators are
                // stored as scanned.
                SQLOperator sQLOperator1 = new SQLOperator(this.SQLContext, t.val);
                ei = new SQLExpressionOperatorBinary(this.SQLContext, ei, sQLOperator1);
                expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }
            #endregion
        }
        /// <summary>
        /// Parses any number of prefix operators before a term. Because the operand is parsed by
        /// expressionUnary itself, a prefix applies to one term only: in -a * b, expressionFactor
        /// receives the prefix node for -a as its left operand and then reads * b, giving ((-a) *
        /// b), while - - a nests two prefix nodes.
        /// </summary>
        public void expressionUnary(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data) {
                #region ( PlusNoSpace | LessNoSpace | Not ) expressionUnary
                case 0:
                    #region unaryOperator:
                    switch (GetWayNode().Data) {
                        #region PlusNoSpace:
                        case 0:
                            Get();
                            break;
                        #endregion

                        #region LessNoSpace:
                        case 1:
                            Get();
                            break;
                        #endregion

                        #region Not:
                        case 2:
                            Get();
                            break;
                        #endregion
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    // The prefix node takes its operator text from t.val and is created before its
                    // operand, which the recursive call writes into LExpression.
                    ei = new SQLExpressionOperatorPrefix(this.SQLContext, t.val);
                    expressionUnary(out ((SQLExpressionOperatorPrefix)ei).LExpression);
                    break;
                #endregion

                #region expressionTerm
                case 1:
                    expressionTerm(out ei);
                    break;
                #endregion
                default: throw new System.Exception("Inadmissible value.");
            }
        }
        /// <summary>
        /// Parses a single operand from fifteen alternatives: bracketed expression, constant,
        /// column, aggregate, function call, scalar subquery, special forms handled by dedicated
        /// methods, and three parameter markers. Several branches create the result node first and
        /// let the called method fill one of its fields through out.
        /// </summary>
        public void expressionTerm(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data) {
                #region LeftParenthesisNoSpace expression RightParenthesisNoSpace
                // The two Get calls consume the brackets around the nested expression, and
                // SQLExpressionBrackets keeps them in the tree, so in (a + b) * c the sum is one
                // bracketed left operand.
                case 0:
                    Get();
                    expression(out ei);
                    Get();
                    ei = new SQLExpressionBrackets(this.SQLContext, ei);
                    break;
                #endregion

                #region constant
                case 1:
                    constant(out ei);
                    break;
                #endregion

                #region dbColumn
                // The column node is created first and dbColumn writes its Column field, so
                // qualifiers and name end up in one SQLObjectColumn.
                case 2:
                    ei = new SQLExpressionColumn(this.SQLContext);
                    dbColumn(out ((SQLExpressionColumn)ei).Column);
                    break;
                #endregion

                #region SQLAggregateFunction
                // Aggregates return a finished node, unlike branch 4, where SQLfunction fills the
                // SQLFunction field of a node made here.
                case 3:
                    SQLAggregateFunction(out ei);
                    break;
                #endregion

                #region SQLfunction
                case 4:
                    ei = new SQLExpressionFunction(this.SQLContext);
                    SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
                    break;
                #endregion

                #region LeftParenthesisNoSpace subSelectStatement RightParenthesisNoSpace
                // Scalar subquery: unlike branch 0, the bracketed contents are parsed by
                // subSelectStatement and held in SQLExpressionSelect.
                case 5:
                    ei = new SQLExpressionSelect(this.SQLContext);
                    Get();
                    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
                    Get();
                    break;
                #endregion

                #region extractExpression
                // Branches 6 to 11 hand the whole construct to a dedicated method that sets ei
                // itself.
                case 6:
                    extractExpression(out ei);
                    break;
                #endregion

                #region caseFunction
                case 7:
                    caseFunction(out ei);
                    break;
                #endregion

                #region castFunction
                case 8:
                    castFunction(out ei);
                    break;
                #endregion

                #region groupConcatFunction
                case 9:
                    groupConcatFunction(out ei);
                    break;
                #endregion

                #region convertFunction
                case 10:
                    convertFunction(out ei);
                    break;
                #endregion

                #region intervalExpression
                case 11:
                    intervalExpression(out ei);
                    break;
                #endregion

                #region QuestionMark
                // Parameter marker: Symbol is fixed to ?, and any text after the first character
                // of the token becomes Name. For the token ?id, t.val.Length is 3, so Substring(1,
                // 2) gives id; a bare ? has length 1 and leaves Name unassigned.
                case 12:
                    Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, "?");
                    if (t.val.Length > 1) {
                        ((SQLExpressionParameter)ei).Name = new AstToken(this.SQLContext, t.val.Substring(1, t.val.Length - 1));
                    }
                    break;
                #endregion

                #region Colon
                // Same rule with the : marker: a token :p gets Name p and a lone : gets no Name;
                // Symbol comes from the literal, not from the token.
                case 13:
                    Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, ":");
                    if (t.val.Length > 1) {
                        ((SQLExpressionParameter)ei).Name = new AstToken(this.SQLContext, t.val.Substring(1, t.val.Length - 1));
                    }
                    break;
                #endregion

                #region AtSymbol
                // Same rule with the @ marker, so @total yields Symbol @ and Name total.
                case 14:
                    Get();
                    ei = new SQLExpressionParameter(this.SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(this.SQLContext, "@");
                    if (t.val.Length > 1) {
                        ((SQLExpressionParameter)ei).Name = new AstToken(this.SQLContext, t.val.Substring(1, t.val.Length - 1));
                    }
                    break;
                #endregion
                default: throw new System.Exception("Inadmissible value.");
            }
        }
        /// <summary>
        /// Builds one SQLExpressionConstant and fills it from one of nine literal forms; the node
        /// is created before the switch, so each branch only adds its token.
        /// </summary>
        public void constant( out SQLExpressionItem ei )
        {
            ei = new SQLExpressionConstant(this.SQLContext);
            #region Alternative:
            switch (GetWayNode().Data) {
                // Branches 0, 1 and 4 all store the consumed token text as a number, keeping
                // numeric spellings exactly as scanned.
                case 0:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber( t.val, false, 2 );
                    break;
                case 1:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber( t.val, false, 2 );
                    break;
                // NULL is stored under the fixed spelling Null, not the token text.
                case 2:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword( "Null", false, 2 );
                    break;
                // String literals go through stringLiteral, whose token node is added whole.
                case 3:
                    stringLiteral( out AstTokenString tempAstTokenString );
                    ((SQLExpressionConstant)ei).Add( tempAstTokenString );
                    break;
                case 4:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber( t.val, false, 2 );
                    break;
                // The raw token text is added as a string here, without the stringLiteral step
                // used by branch 3.
                case 5:
                    Get();
                    ((SQLExpressionConstant)ei).AddString( t.val, false, 2 );
                    break;
                // systemVariable consumes exactly one token in every branch, so t.val afterwards
                // is that variable's text and it is stored as scanned.
                case 6:
                    systemVariable();
                    ((SQLExpressionConstant)ei).AddKeyword( t.val, false, 2 );
                    break;
                // Branches 7 and 8 store the fixed spellings Current_TimeStamp and Current_User
                // whatever the source case.
                case 7:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword( "Current_TimeStamp", false, 2 );
                    break;
                case 8:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword( "Current_User", false, 2 );
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Reads a column reference with up to two optional qualifiers before the column name.
        /// Parts are read left to right, each is passed to Insert with index 0 as soon as it is
        /// read, and a Get after each qualifier consumes the token that follows it.
        /// </summary>
        public void dbColumn( out SQLObjectColumn c )
        {
            c = new SQLObjectColumn(this.SQLContext);
            #region Option:
            // Outer option: a qualifier is present. The inner option adds one more leading part,
            // either a parsed identifier (branch 0) or one inserted through InsertIdentifier
            // without reading an identifier token (branch 1).
            if (GetWayNode().Data == 1) {
                #region Option:
                if (GetWayNode().Data == 1) {
                    #region Alternative:
                    switch (GetWayNode().Data) {
                        case 0:
                            identifier( out AstTokenIdentifier tempAstTokenIdentifier );
                            c.Insert( 0, tempAstTokenIdentifier );
                            break;
                        case 1:
                            c.InsertIdentifier( 0, "", false, 2 );
                            break;
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    // Consumes the token after the leading part, before the next identifier.
                    Get();
                }
                #endregion
                identifier( out AstTokenIdentifier tempAstTokenIdentifier2 );
                c.Insert( 0, tempAstTokenIdentifier2 );
                Get();
            }
            #endregion
            // The column name itself is always read last, also when no qualifier is present.
            identifier( out AstTokenIdentifier tempAstTokenIdentifier3 );
            c.Insert( 0, tempAstTokenIdentifier3 );
        }
        /// <summary>
        /// Builds an SQLExpressionAggregate in three shapes: five names that accept an optional
        /// prefix or DISTINCT, ten names that take one plain argument, and a third shape that may
        /// have no argument expression. In every shape the function name is a one-part
        /// SQLQualifiedName made from t.val of the name token.
        /// </summary>
        public void SQLAggregateFunction( out SQLExpressionItem ei )
        {
            SQLExpressionAggregate ei_SQLExpressionAggregate1 = null;
            SQLQualifiedName sQLQualifiedName1 = null;
            #region Alternative:
            switch (GetWayNode().Data) {
                // First shape: the name token is consumed by one of five branches and only its
                // text is kept.
                case 0:
                    #region Alternative:
                    switch (GetWayNode().Data) {
                        case 0:
                            Get();
                            break;
                        case 1:
                            Get();
                            break;
                        case 2:
                            Get();
                            break;
                        case 3:
                            Get();
                            break;
                        case 4:
                            Get();
                            break;
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    ei_SQLExpressionAggregate1 = new SQLExpressionAggregate(this.SQLContext);
                    ei = ei_SQLExpressionAggregate1;
                    ei_SQLExpressionAggregate1.FuncName = new SQLQualifiedName(this.SQLContext);
                    ei_SQLExpressionAggregate1.FuncName.Add(new AstTokenIdentifier(this.SQLContext, t.val, false));
                    // Consumes the token after the name, before the argument.
                    Get();
                    #region Alternative:
                    switch (GetWayNode().Data) {
                        // Argument forms: a bare expression; one extra token consumed and then the
                        // expression, with Prefix not assigned here; or DISTINCT, which sets
                        // Prefix to Distinct. Each form then consumes the closing token.
                        case 0:
                            #region expression:
                            expression(out ei_SQLExpressionAggregate1.Param);
                            #endregion
                            Get();
                            break;
                        case 1:
                            Get();
                            #region expression:
                            expression(out ei_SQLExpressionAggregate1.Param);
                            #endregion
                            Get();
                            break;
                        case 2:
                            Get();
                            ei_SQLExpressionAggregate1.Prefix = SQLAggregateParamPrefix.Distinct;
                            #region expression:
                            expression(out ei_SQLExpressionAggregate1.Param);
                            #endregion
                            Get();
                            break;
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    break;
                // Second shape: ten name alternatives, then exactly one expression between two
                // consumed tokens, with no prefix handling.
                case 1:
                    #region Alternative:
                    switch (GetWayNode().Data) {
                        case 0:
                            Get();
                            break;
                        case 1:
                            Get();
                            break;
                        case 2:
                            Get();
                            break;
                        case 3:
                            Get();
                            break;
                        case 4:
                            Get();
                            break;
                        case 5:
                            Get();
                            break;
                        case 6:
                            Get();
                            break;
                        case 7:
                            Get();
                            break;
                        case 8:
                            Get();
                            break;
                        case 9:
                            Get();
                            break;
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    ei_SQLExpressionAggregate1 = new SQLExpressionAggregate(this.SQLContext);
                    ei = ei_SQLExpressionAggregate1;
                    ei_SQLExpressionAggregate1.FuncName = new SQLQualifiedName(this.SQLContext);
                    ei_SQLExpressionAggregate1.FuncName.Add(new AstTokenIdentifier(this.SQLContext, t.val, false));
                    Get();
                    #region expression:
                    expression(out ei_SQLExpressionAggregate1.Param);
                    #endregion
                    Get();
                    break;
                // Third shape: the name is consumed and recorded before the branch, so both
                // sub-branches reuse the same SQLQualifiedName.
                case 2:
                    Get();
                    sQLQualifiedName1 = new SQLQualifiedName(this.SQLContext);
                    sQLQualifiedName1.Add(new AstTokenIdentifier(this.SQLContext, t.val, false));
                    Get();
                    #region Alternative:
                    switch (GetWayNode().Data) {
                        // Branch 0 consumes one token and builds the aggregate with no Param
                        // parsed, so the node carries only its name.
                        case 0:
                            Get();
                            ei_SQLExpressionAggregate1 = new SQLExpressionAggregate(this.SQLContext);
                            ei = ei_SQLExpressionAggregate1;
                            ei_SQLExpressionAggregate1.FuncName = sQLQualifiedName1;
                            break;
                        // Branch 1 offers the same three argument forms as the first shape, but
                        // here the single closing Get after the switch serves both sub-branches.
                        case 1:
                            ei_SQLExpressionAggregate1 = new SQLExpressionAggregate(this.SQLContext);
                            ei = ei_SQLExpressionAggregate1;
                            ei_SQLExpressionAggregate1.FuncName = sQLQualifiedName1;
                            #region Alternative:
                            switch (GetWayNode().Data) {
                                case 0:
                                    #region expression:
                                    expression(out ei_SQLExpressionAggregate1.Param);
                                    #endregion
                                    break;
                                case 1:
                                    Get();
                                    #region expression:
                                    expression(out ei_SQLExpressionAggregate1.Param);
                                    #endregion
                                    break;
                                case 2:
                                    Get();
                                    ei_SQLExpressionAggregate1.Prefix = SQLAggregateParamPrefix.Distinct;
                                    #region expression:
                                    expression(out ei_SQLExpressionAggregate1.Param);
                                    #endregion
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion
                            break;
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    // Consumes the closing token for either sub-branch of the third shape.
                    Get();
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Parses an extract call into a flat node list that spells it back out: each Get consumes
        /// a source token and the matching Add appends a fixed spelling, so the list holds Extract,
        /// (, the field keyword, a space, From, a space, the operand expression and ).
        /// </summary>
        public void extractExpression( out SQLExpressionItem ei )
        {
            // The list is attached to the result node first and filled afterwards.
            AstNodeWithList an = new AstNodeWithList(this.SQLContext);
            ei = new SQLExpressionNodeList(this.SQLContext);
            ((SQLExpressionNodeList) ei).Items = an;
            Get();
            an.AddBuiltin("Extract");
            Get();
            an.AddSymbol("(");
            // The field keyword comes from extractField, which picks a datetime or time-zone
            // field.
            extractField(out AstTokenKeyword tempAstTokenKeyword);
            an.Add(tempAstTokenKeyword);
            an.AddSpace();
            Get();
            an.AddKeyword("From");
            an.AddSpace();
            expression(out SQLExpressionItem tempSQLExpressionItem);
            an.Add(tempSQLExpressionItem);
            Get();
            an.AddSymbol(")");
        }
        /// <summary>
        /// Parses a CASE expression in one of two forms: branch 0 reads a value expression and
        /// compares it with plain expression tests, branch 1 has no value and parses each test with
        /// expressionLogical. Both need at least one test/result item and loop for more; the else
        /// part is optional, and the last Get consumes the closing token.
        /// </summary>
        public void caseFunction( out SQLExpressionItem ei )
        {
            SQLExpressionCaseFunction scf = new SQLExpressionCaseFunction(this.SQLContext);
            ei = scf;
            Get();
            SQLCaseFunctionItem cfi;
            #region Alternative:
            switch (GetWayNode().Data) {
                case 0:
                    #region expression:
                    expression(out scf.Value);
                    #endregion
                    // Each item is added to scf before its Test and Result are parsed, and the out
                    // arguments then write into that item's fields; the Get calls consume the
                    // tokens before the test and between test and result.
                    cfi = new SQLCaseFunctionItem(this.SQLContext);
                    scf.Add(cfi);
                    Get();
                    #region expression:
                    expression(out cfi.Test);
                    #endregion
                    Get();
                    #region expression:
                    expression(out cfi.Result);
                    #endregion
                    #region whileLoop:
                    // Further items repeat the same steps while the loop test reads 1; each pass
                    // makes a fresh SQLCaseFunctionItem, and cfi only points to the newest one.
                    while (GetWayNode().Data == 1) {
                        cfi = new SQLCaseFunctionItem(this.SQLContext);
                        scf.Add(cfi);
                        Get();
                        #region expression:
                        expression(out cfi.Test);
                        #endregion
                        Get();
                        #region expression:
                        expression(out cfi.Result);
                        #endregion
                    }
                    #endregion
                    break;
                // Searched form: scf.Value is not assigned in this branch, and tests are full
                // logical expressions rather than values.
                case 1:
                    cfi = new SQLCaseFunctionItem(this.SQLContext);
                    scf.Add(cfi);
                    Get();
                    #region expressionLogical:
                    expressionLogical(out cfi.Test);
                    #endregion
                    Get();
                    #region expression:
                    expression(out cfi.Result);
                    #endregion
                    #region whileLoop:
                    while (GetWayNode().Data == 1) {
                        cfi = new SQLCaseFunctionItem(this.SQLContext);
                        scf.Add(cfi);
                        Get();
                        #region expressionLogical:
                        expressionLogical(out cfi.Test);
                        #endregion
                        Get();
                        #region expression:
                        expression(out cfi.Result);
                        #endregion
                    }
                    #endregion
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
            #region Option:
            // Optional else part: one token is consumed before the expression is parsed into
            // ElseExpression.
            if (GetWayNode().Data == 1) {
                Get();
                #region expression:
                expression(out scf.ElseExpression);
                #endregion
            }
            #endregion
            Get();
        }
        /// <summary>
        /// Parses a cast into SQLExpressionCast: two tokens before the operand, the operand into
        /// LExpression, one token before the target type, the type from SQLType into CastToType,
        /// then a closing token.
        /// </summary>
        public void castFunction( out SQLExpressionItem ei )
        {
            SQLExpressionCast sec = new SQLExpressionCast(this.SQLContext);
            ei = sec;
            Get();
            Get();
            #region expression:
            expression(out sec.LExpression);
            #endregion
            Get();
            SQLType(out sec.CastToType);
            Get();
        }
        /// <summary>
        /// Rebuilds a GROUP_CONCAT call as a flat node list in source order: Group_Concat and an
        /// opening bracket, optional Distinct with a space, the first expression, more expressions
        /// each preceded by a comma and a space, an optional order-by clause, an optional Separator
        /// with its string literal, then the closing bracket. For a, b, c the list holds a, then a
        /// comma, space and b, then a comma, space and c.
        /// </summary>
        public void groupConcatFunction( out SQLExpressionItem ei )
        {
            ei = new SQLExpressionNodeList(this.SQLContext);
            AstNodeWithList an = new AstNodeWithList(this.SQLContext);
            ((SQLExpressionNodeList)ei).Items = an;
            Get();
            Get();
            // The two Get calls above consumed the name and opening tokens; from here the fixed
            // spellings are appended.
            an.AddKeyword("Group_Concat", false, 2);
            an.AddSymbol("(", false, 2);
            #region Option:
            if (GetWayNode().Data == 1) {
                Get();
                an.AddKeyword( "Distinct", false, 2 );
                an.AddSpace( 2 );
            }
            #endregion
            #region expression:
            expression(out SQLExpressionItem tempSQLExpressionItem);
            an.Add(tempSQLExpressionItem);
            #endregion
            #region whileLoop:
            // Each extra item: the source separator is consumed, the expression parsed, then a
            // comma symbol and a space are appended before it, so the comma is regenerated rather
            // than copied.
            while (GetWayNode().Data == 1) {
                Get();
                #region expression:
                expression(out tempSQLExpressionItem);
                an.AddSymbol(",", false, 2);
                an.AddSpace(2);
                an.Add(tempSQLExpressionItem);
                #endregion
            }
            #endregion
            #region Option:
            // orderByClause consumes its own tokens; only a leading space is added before the
            // clause node.
            if (GetWayNode().Data == 1) {
                #region orderByClause:
                orderByClause(out SQLOrderByClause tempSQLOrderByClause);
                an.AddSpace(2);
                an.Add(tempSQLOrderByClause);
                #endregion
            }
            #endregion
            #region Option:
            // Separator option: its keyword token is consumed first, then the literal is read; the
            // list gets a space, Separator, a space and the string node.
            if (GetWayNode().Data == 1) {
                Get();

                stringLiteral( out AstTokenString tempAstTokenString1 );
                an.AddSpace( 2 );
                an.AddKeyword( "Separator", false, 2 );
                an.AddSpace( 2 );
                an.Add( tempAstTokenString1 );
            }
            #endregion
            Get();
            an.AddSymbol(")", false, 2);
        }
        /// <summary>
        /// Parses a convert call made of an expression, a separating token and one identifier, and
        /// builds the node list only after all tokens are read. The stored form is always
        /// Convert(expr Using name) with fixed keyword spellings.
        /// </summary>
        public void convertFunction( out SQLExpressionItem ei )
        {
            Get();
            Get();
            AstNodeWithList an;
            #region expression:
            expression(out SQLExpressionItem tempSQLExpressionItem);
            #endregion
            // Consumes the token between the expression and the identifier.
            Get();
            #region identifier:
            identifier(out AstTokenIdentifier tempAstTokenIdentifier1);
            #endregion
            Get();
            ei = new SQLExpressionNodeList(this.SQLContext);
            an = new AstNodeWithList(this.SQLContext);
            ((SQLExpressionNodeList) ei).Items = an;
            an.AddKeyword("Convert", false, 2);
            an.AddSymbol("(", false, 2);
            an.Add(tempSQLExpressionItem);
            an.AddSpace(2);
            an.AddKeyword("Using", false, 2);
            an.AddSpace(2);
            an.Add(tempAstTokenIdentifier1);
            an.AddSymbol(")", false, 2);
        }
        /// <summary>
        /// Builds an interval as one SQLExpressionConstant: Interval, a space, the amount
        /// expression, a space, then a unit keyword from twenty alternatives. For an amount of 3
        /// and unit branch 4 the parts are Interval, 3 and Day; the unit is stored with a fixed
        /// spelling, not copied from the token.
        /// </summary>
        public void intervalExpression(out SQLExpressionItem ei)
        {
            SQLExpressionConstant sec = new SQLExpressionConstant(this.SQLContext);
            ei = sec;
            Get();
            sec.AddKeyword("Interval", false, 2);
            sec.AddSpace(2);
            #region expression:
            expression(out SQLExpressionItem tempSQLExpressionItem);
            sec.Add(tempSQLExpressionItem);
            #endregion
            sec.AddSpace(2);
            #region intervalUnit:
            // Branches 0 to 8 are single units, 9 to 19 compound ones joined by an underscore,
            // such as Day_Hour.
            switch (GetWayNode().Data) {
                case 0:
                    Get();
                    sec.AddKeyword("Microsecond", false, 2);
                    break;
                case 1:
                    Get();
                    sec.AddKeyword("Second", false, 2);
                    break;
                case 2:
                    Get();
                    sec.AddKeyword("Minute", false, 2);
                    break;
                case 3:
                    Get();
                    sec.AddKeyword("Hour", false, 2);
                    break;
                case 4:
                    Get();
                    sec.AddKeyword("Day", false, 2);
                    break;
                case 5:
                    Get();
                    sec.AddKeyword("Week", false, 2);
                    break;
                case 6:
                    Get();
                    sec.AddKeyword("Month", false, 2);
                    break;
                case 7:
                    Get();
                    sec.AddKeyword("Quarter", false, 2);
                    break;
                case 8:
                    Get();
                    sec.AddKeyword("Year", false, 2);
                    break;
                case 9:
                    Get();
                    sec.AddKeyword("Second_Microsecond", false, 2);
                    break;
                case 10:
                    Get();
                    sec.AddKeyword("Minute_Microsecond", false, 2);
                    break;
                case 11:
                    Get();
                    sec.AddKeyword("Minute_Second", false, 2);
                    break;
                case 12:
                    Get();
                    sec.AddKeyword("Hour_Microsecond", false, 2);
                    break;
                case 13:
                    Get();
                    sec.AddKeyword("Hour_Second", false, 2);
                    break;
                case 14:
                    Get();
                    sec.AddKeyword("Hour_Minute", false, 2);
                    break;
                case 15:
                    Get();
                    sec.AddKeyword("Day_Microsecond", false, 2);
                    break;
                case 16:
                    Get();
                    sec.AddKeyword("Day_Second", false, 2);
                    break;
                case 17:
                    Get();
                    sec.AddKeyword("Day_Minute", false, 2);
                    break;
                case 18:
                    Get();
                    sec.AddKeyword("Day_Hour", false, 2);
                    break;
                case 19:
                    Get();
                    sec.AddKeyword("Year_Month", false, 2);
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Wraps a qualified name as a user type; the name is written straight into TypeName
        /// through out.
        /// </summary>
        public void SQLTypeUser( out SQLType t )
        {
            t = new SQLTypeUser(this.SQLContext);
            #region qualifiedName:
            qualifiedName(out ((SQLTypeUser)t).TypeName);
            #endregion
        }
        /// <summary>
        /// Reads a multi-part name: each loop pass reads an identifier and consumes the token after
        /// it, and the final identifier has no trailing token. Every part is passed to Insert with
        /// index 0 in the order read; for three parts the loop runs twice before the final
        /// identifier.
        /// </summary>
        public void qualifiedName( out SQLQualifiedName qn )
        {
            qn = new SQLQualifiedName(this.SQLContext);
            #region whileLoop:
            AstTokenIdentifier ti;
            // With no leading parts the loop does not run and qn ends with a single identifier.
            while (GetWayNode().Data == 1) {
                identifier(out ti);
                Get();
                qn.Insert(0, ti);
            }
            #endregion
            // The final identifier is always read, so a qualified name has at least one part.
            identifier(out ti);
            qn.Insert(0, ti);
        }
        /// <summary>
        /// Parses a type either as a user type or as a standard type whose tokens go into a node
        /// list in four families: plain keywords, types with an optional length, numeric types with
        /// optional precision and scale, and Enum or Set with string values. Every keyword is
        /// appended with a fixed spelling.
        /// </summary>
        public void SQLType( out SQLType st )
        {
            SQLTypeStandard sts;
            AstTokenString ats;
            AstNodeWithList an;
            // Branch 0 gives a user type by qualified name; branch 1 a standard type.
            switch (GetWayNode().Data) {
                #region SQLTypeUser
                case 0:
                    this.SQLTypeUser(out st);
                    break;
                #endregion

                #region SQLTypeStandard:
                case 1:
                    #region Env:
                    // The standard type and its token list are created up front, so every branch
                    // below appends to the same an.
                    sts = new SQLTypeStandard(this.SQLContext);
                    an = new AstNodeWithList(this.SQLContext);
                    sts.Tokens = an;
                    st = sts;
                    #endregion
                    #region Alternative:
                    switch (GetWayNode().Data) {
                        #region MiscTypes:
                        // Nineteen fixed type keywords with no arguments.
                        case 0:
                            #region Alternative:
                            switch (GetWayNode().Data) {
                                case 0:
                                    Get();
                                    an.AddKeyword("Bool");
                                    break;
                                case 1:
                                    Get();
                                    an.AddKeyword("Boolean");
                                    break;
                                case 2:
                                    Get();
                                    an.AddKeyword("Date");
                                    break;
                                case 3:
                                    Get();
                                    an.AddKeyword("DateTime");
                                    break;
                                case 4:
                                    Get();
                                    an.AddKeyword("Time");
                                    break;
                                case 5:
                                    Get();
                                    an.AddKeyword("TinyBLOb");
                                    break;
                                case 6:
                                    Get();
                                    an.AddKeyword("TinyText");
                                    break;
                                case 7:
                                    Get();
                                    an.AddKeyword("MediumBLOb");
                                    break;
                                case 8:
                                    Get();
                                    an.AddKeyword("MediumText");
                                    break;
                                case 9:
                                    Get();
                                    an.AddKeyword("LongBLOb");
                                    break;
                                case 10:
                                    Get();
                                    an.AddKeyword("LongText");
                                    break;
                                case 11:
                                    Get();
                                    an.AddKeyword("Geometry");
                                    break;
                                case 12:
                                    Get();
                                    an.AddKeyword("Point");
                                    break;
                                case 13:
                                    Get();
                                    an.AddKeyword("LineString");
                                    break;
                                case 14:
                                    Get();
                                    an.AddKeyword("Polygon");
                                    break;
                                case 15:
                                    Get();
                                    an.AddKeyword("MultiGeometry");
                                    break;
                                case 16:
                                    Get();
                                    an.AddKeyword("MultiPoint");
                                    break;
                                case 17:
                                    Get();
                                    an.AddKeyword("MultiLineString");
                                    break;
                                case 18:
                                    Get();
                                    an.AddKeyword("MultiPolygon");
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion
                            break;
                        #endregion

                        #region EngTypes:
                        // Seventeen keywords that may be followed by a single bracketed length.
                        case 1:
                            #region Alternative:
                            switch (GetWayNode().Data) {
                                case 0:
                                    Get();
                                    an.AddKeyword("Bit");
                                    break;
                                case 1:
                                    Get();
                                    an.AddKeyword("TinyInt");
                                    break;
                                case 2:
                                    Get();
                                    an.AddKeyword("SmallInt");
                                    break;
                                case 3:
                                    Get();
                                    an.AddKeyword("MediumInt");
                                    break;
                                case 4:
                                    Get();
                                    an.AddKeyword("Int");
                                    break;
                                case 5:
                                    Get();
                                    an.AddKeyword("Integer");
                                    break;
                                case 6:
                                    Get();
                                    an.AddKeyword("BigInt");
                                    break;
                                case 7:
                                    Get();
                                    an.AddKeyword("TimeStamp");
                                    break;
                                case 8:
                                    Get();
                                    an.AddKeyword("Year");
                                    break;
                                case 9:
                                    Get();
                                    an.AddKeyword("NChar");
                                    break;
                                case 10:
                                    Get();
                                    an.AddKeyword("NVarChar");
                                    break;
                                case 11:
                                    Get();
                                    an.AddKeyword("VarChar");
                                    break;
                                // Character type: optional National with a trailing space, then
                                // Char or Character, then optional Varying; true is passed to
                                // AddKeyword only for Varying.
                                case 12:
                                    #region Option:
                                    if (GetWayNode().Data == 1) {
                                        Get();
                                        an.AddKeyword("National");
                                        an.AddSpace();
                                    }
                                    #endregion
                                    #region Alternative:
                                    switch (GetWayNode().Data) {
                                        case 0:
                                            Get();
                                            an.AddKeyword("Char");
                                            break;
                                        case 1:
                                            Get();
                                            an.AddKeyword("Character");
                                            break;
                                        default: throw new System.Exception("Inadmissible value.");
                                    }
                                    #endregion
                                    #region Option:
                                    if (GetWayNode().Data == 1) {
                                        Get();
                                        an.AddKeyword("Varying", true);
                                    }
                                    #endregion
                                    break;
                                case 13:
                                    Get();
                                    an.AddKeyword("Binary");
                                    break;
                                case 14:
                                    Get();
                                    an.AddKeyword("VarBinary");
                                    break;
                                case 15:
                                    Get();
                                    an.AddKeyword("BLOb");
                                    break;
                                case 16:
                                    Get();
                                    an.AddKeyword("Text");
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion
                            #region Option:
                            // Optional length: two tokens are consumed and the second one's text
                            // in t.val is stored as the number, so VarChar(255) becomes VarChar,
                            // (, 255 and ); a third Get consumes the closing token.
                            if (GetWayNode().Data == 1) {
                                Get();
                                Get();
                                an.AddSymbol("(");
                                an.AddNumber(t.val);
                                an.AddSymbol(")");
                                Get();
                            }
                            #endregion
                            break;
                        #endregion

                        #region NumTypes:
                        // Six numeric keywords; Double may be followed by Precision.
                        case 2:
                            #region Alternative:
                            switch (GetWayNode().Data) {
                                case 0:
                                    Get();
                                    an.AddKeyword("Float");
                                    break;
                                case 1:
                                    Get();
                                    an.AddKeyword("Double");
                                    #region Option:
                                    // Precision is appended only after Double, with the same true
                                    // flag used for Varying.
                                    if (GetWayNode().Data == 1) {
                                        Get();
                                        an.AddKeyword("Precision", true);
                                    }
                                    #endregion
                                    break;
                                case 2:
                                    Get();
                                    an.AddKeyword("Decimal");
                                    break;
                                case 3:
                                    Get();
                                    an.AddKeyword("Dec");
                                    break;
                                case 4:
                                    Get();
                                    an.AddKeyword("Numeric");
                                    break;
                                case 5:
                                    Get();
                                    an.AddKeyword("Fixed");
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion
                            #region Option:
                            // Optional precision and scale: after the opening pair the number in
                            // t.val is stored, and an optional second pair adds a comma and the
                            // scale, so Decimal(10,2) stores Decimal, (, 10, a comma, 2 and ).
                            if (GetWayNode().Data == 1) {
                                Get();
                                Get();
                                an.AddSymbol("(");
                                an.AddNumber(t.val);
                                #region Option:
                                if (GetWayNode().Data == 1) {
                                    Get();
                                    Get();
                                    an.AddSymbol(",");
                                    an.AddNumber(t.val);
                                }
                                #endregion
                                Get();
                                an.AddSymbol(")");
                            }
                            #endregion
                            break;
                        #endregion

                        #region OthTypes:
                        // Enum or Set followed by a bracketed list of one or more string literals,
                        // joined with commas in the stored list.
                        case 3:
                            #region Alternative:
                            switch (GetWayNode().Data) {
                                case 0:
                                    Get();
                                    an.AddKeyword("Enum");
                                    break;
                                case 1:
                                    Get();
                                    an.AddKeyword("Set");
                                    break;
                                default: throw new System.Exception("Inadmissible value.");
                            }
                            #endregion
                            Get();
                            an.AddSymbol("(");
                            #region stringLiteral
                            stringLiteral(out ats);
                            an.AddNode(ats);
                            #endregion
                            #region whileLoop:
                            // Each extra literal is preceded by one consumed token and gets a
                            // comma symbol appended before it.
                            while (GetWayNode().Data == 1) {
                                Get();
                                #region stringLiteral
                                stringLiteral(out ats);
                                an.AddSymbol(",");
                                an.AddNode(ats);
                                #endregion
                            }
                            #endregion
                            an.AddSymbol(")");
                            Get();
                            break;
                        #endregion
                        default: throw new System.Exception("Inadmissible value.");
                    }
                    #endregion
                    break;
                #endregion
                default: throw new System.Exception("Inadmissible value.");
            }
        }
        /// <summary>
        /// Consumes the name token and returns a database object holding the builtin Left or Right
        /// with a fixed spelling.
        /// </summary>
        public void builtInFunctionName( out SQLDatabaseObject qn )
        {
            qn = new SQLDatabaseObject(this.SQLContext);
            #region Alternative:
            switch (GetWayNode().Data) {
                case 0:
                    Get();
                    qn.AddBuiltin("Left");
                    break;
                case 1:
                    Get();
                    qn.AddBuiltin("Right");
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Consumes one token from thirty-three alternatives and records nothing; constant reads
        /// t.val afterwards to keep the variable's text.
        /// </summary>
        public void systemVariable()
        {
            #region Alternative:
            switch (GetWayNode().Data) {
                case 0:
                    Get();
                    break;
                case 1:
                    Get();
                    break;
                case 2:
                    Get();
                    break;
                case 3:
                    Get();
                    break;
                case 4:
                    Get();
                    break;
                case 5:
                    Get();
                    break;
                case 6:
                    Get();
                    break;
                case 7:
                    Get();
                    break;
                case 8:
                    Get();
                    break;
                case 9:
                    Get();
                    break;
                case 10:
                    Get();
                    break;
                case 11:
                    Get();
                    break;
                case 12:
                    Get();
                    break;
                case 13:
                    Get();
                    break;
                case 14:
                    Get();
                    break;
                case 15:
                    Get();
                    break;
                case 16:
                    Get();
                    break;
                case 17:
                    Get();
                    break;
                case 18:
                    Get();
                    break;
                case 19:
                    Get();
                    break;
                case 20:
                    Get();
                    break;
                case 21:
                    Get();
                    break;
                case 22:
                    Get();
                    break;
                case 23:
                    Get();
                    break;
                case 24:
                    Get();
                    break;
                case 25:
                    Get();
                    break;
                case 26:
                    Get();
                    break;
                case 27:
                    Get();
                    break;
                case 28:
                    Get();
                    break;
                case 29:
                    Get();
                    break;
                case 30:
                    Get();
                    break;
                case 31:
                    Get();
                    break;
                case 32:
                    Get();
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Consumes one keyword token from thirty-seven alternatives without building anything, so
        /// its only effect is advancing the parser and leaving that keyword's text in t.val.
        /// </summary>
        public void keywordAsIdentifier()
        {
            #region Alternative:
            switch (GetWayNode().Data) {
                case 0:
                    Get();
                    break;
                case 1:
                    Get();
                    break;
                case 2:
                    Get();
                    break;
                case 3:
                    Get();
                    break;
                case 4:
                    Get();
                    break;
                case 5:
                    Get();
                    break;
                case 6:
                    Get();
                    break;
                case 7:
                    Get();
                    break;
                case 8:
                    Get();
                    break;
                case 9:
                    Get();
                    break;
                case 10:
                    Get();
                    break;
                case 11:
                    Get();
                    break;
                case 12:
                    Get();
                    break;
                case 13:
                    Get();
                    break;
                case 14:
                    Get();
                    break;
                case 15:
                    Get();
                    break;
                case 16:
                    Get();
                    break;
                case 17:
                    Get();
                    break;
                case 18:
                    Get();
                    break;
                case 19:
                    Get();
                    break;
                case 20:
                    Get();
                    break;
                case 21:
                    Get();
                    break;
                case 22:
                    Get();
                    break;
                case 23:
                    Get();
                    break;
                case 24:
                    Get();
                    break;
                case 25:
                    Get();
                    break;
                case 26:
                    Get();
                    break;
                case 27:
                    Get();
                    break;
                case 28:
                    Get();
                    break;
                case 29:
                    Get();
                    break;
                case 30:
                    Get();
                    break;
                case 31:
                    Get();
                    break;
                case 32:
                    Get();
                    break;
                case 33:
                    Get();
                    break;
                case 34:
                    Get();
                    break;
                case 35:
                    Get();
                    break;
                case 36:
                    Get();
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Delegates to datetimeField or timeZoneField and returns whichever keyword they produce.
        /// </summary>
        public void extractField( out AstTokenKeyword kw )
        {
            #region Alternative:
            switch (GetWayNode().Data) {
                case 0:
                    datetimeField(out kw);
                    break;
                case 1:
                    timeZoneField(out kw);
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
        /// <summary>
        /// Branch 0 defers to nonSecondDatetimeField; branch 1 consumes the token and builds a
        /// Second keyword with a fixed spelling.
        /// </summary>
        public void datetimeField( out AstTokenKeyword kw )
        {
            #region Alternative:
            switch (GetWayNode().Data) {
                case 0:
                    nonSecondDatetimeField(out kw);
                    break;
                case 1:
                    Get();
                    kw = new AstTokenKeyword(this.SQLContext, "Second");
                    break;
                default: throw new System.Exception("Inadmissible value.");
            }
            #endregion
        }
    }
}
