/*
 * Recursive-descent rules that turn SQL constants, column references, aggregate, substring, CASE,
 * CAST and EXTRACT calls, and data type declarations into syntax tree nodes for the SQL2003Parser.
 * Every alternative, optional part and repetition is picked by the value of GetWayNode().Data. Any
 * value outside a switch's listed cases throws an Exception with "Inadmissible value.". Get()
 * moves past one token, and numbers and names are copied from t.val right after the Get() that
 * consumed them. Expression rules return typed nodes through out parameters, while type rules
 * append tokens to one AstNodeWithList passed down from dataType, writing each keyword in a fixed
 * spelling with explicit spaces and symbols rather than the source text. Multi-part names are
 * built by inserting each identifier at index 0, so the last identifier read ends up first.
 */
using System; 

namespace lanleRa.PelroTec.Engine.QueryBuilder { 
    internal partial class SQL2003Parser : BaseParser {
        
        //////////////////////////////////////////////////////////////////////////////////////
        //the parser contains a set of methods which correspond to grammar rules. 
        //for Example, grammar: constant -> digit{digit}  leads to   the method:
        //  void constant() is the rule that parses a <constant> type parameter.
        //////////////////////////////////////////////////////////////////////////////////////
        
        public void constant(out  SQLExpressionItem  ei)
        {    ei = new SQLExpressionConstant(SQLContext);
            // Builds one SQLExpressionConstant and fills it from the branch GetWayNode().Data
            // picks. Numeric branches copy t.val, while keyword and builtin branches write a fixed
            // spelling, so the source casing of those words is not kept.
            AstTokenString buf;
            switch (GetWayNode().Data) { 
                case  0:
                    // Cases 0 and 1 take the same steps: each consumes one token and stores its
                    // t.val as a number.
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
                    break; 
                case  1:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
                    break; 
                case  2:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Null", false , Indent.Row);
                    break; 
                case  3:
                    stringLiteral(out buf);
                    ((SQLExpressionConstant)ei).Add(buf);
                    break; 
                case  4:
                    // Get() consumes the keyword and the literal is parsed next, yet the keyword
                    // is listed first, giving keyword, space, literal in the node.
                    Get();
                    stringLiteral(out buf);
                    ((SQLExpressionConstant)ei).AddKeyword("Date", false , Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).Add(buf);
                    break; 
                case  5:
                    Get();
                    stringLiteral(out buf);
                    ((SQLExpressionConstant)ei).AddKeyword("Time", false , Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).Add(buf);
                    break; 
                case  6:
                    Get();
                    stringLiteral(out buf);
                    ((SQLExpressionConstant)ei).AddKeyword("Timestamp", false , Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).Add(buf);
                    break; 
                case  7:
                    // intervalLiteral fills this same constant node itself, so no Get() is made
                    // here.
                    intervalLiteral((SQLExpressionConstant)ei);
                    break; 
                case  8:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("True", false , Indent.Row);
                    break; 
                case  9:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("False", false , Indent.Row);
                    break; 
                case  10:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Unknown", false , Indent.Row);
                    break; 
                case  11:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Current_Default_Transform_Group", false , Indent.Row);
                    break; 
                case  12:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Current_Path", false , Indent.Row);
                    break; 
                case  13:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Current_Role", false , Indent.Row);
                    break; 
                case  14:
                    // This builtin is followed by a type name. The builtin, a space and the whole
                    // qualified name node are listed in that order.
                    Get();
                    SQLQualifiedName qn;
                    qualifiedName(out qn);
                    ((SQLExpressionConstant)ei).AddBuiltin("Current_Transform_Group_For_Type", false , Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).Add(qn);
                    break; 
                case  15:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Current_User", false , Indent.Row);
                    break; 
                case  16:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Session_User", false , Indent.Row);
                    break; 
                case  17:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("System_User", false , Indent.Row);
                    break; 
                case  18:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("User", false , Indent.Row);
                    break; 
                case  19:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Value", false , Indent.Row);
                    break; 
                case  20:
                    Get();
                    ((SQLExpressionConstant)ei).AddBuiltin("Current_Timestamp", false , Indent.Row);
                    break; 
                default:
                    // Any branch number above 20 lands here. The exception carries only the fixed
                    // message.
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Reads up to five identifiers, each nested test allowing one more leading part, with a
        /// token consumed and dropped after every identifier but the last. Each identifier is
        /// inserted at index 0, so for three parts read as a, b, c the column holds c, b, a. The
        /// final identifier is read on every path, so a column always has at least one part.
        /// </summary>
        public void dbColumn(out  SQLObjectColumn c)
        {    c = new SQLObjectColumn(SQLContext);
            AstTokenIdentifier i;
            if (GetWayNode().Data == 1) { 
                if (GetWayNode().Data == 1) { 
                    if (GetWayNode().Data == 1) { 
                        if (GetWayNode().Data == 1) { 
                            identifier(out i);
                            c.Insert(0, i );
                            Get();
                        };
                        identifier(out i);
                        c.Insert(0, i );
                        Get();
                    };
                    identifier(out i);
                    c.Insert(0, i );
                    Get();
                };
                identifier(out i);
                c.Insert(0, i );
                Get();
            };
            // The last identifier has no Get() after it, so the token that follows the column is
            // left for the caller.
            identifier(out i);
            c.Insert(0, i );
        }
        
        /// <summary>
        /// Two shapes of aggregate call share one SQLExpressionAggregate node. In branch 0, one of
        /// four name tokens is consumed, its t.val becomes FuncName, and an argument expression is
        /// required. Branch 1 takes a name token and then either a lone token with no Param, or an
        /// optional prefix plus an argument. Only prefix branch 2 sets Distinct. Prefix branch 1
        /// consumes its token and leaves Prefix as it was.
        /// </summary>
        public void SQLAggregateFunction(out  SQLExpressionItem  ei)
        {    SQLExpressionAggregate i;
            SQLQualifiedName buf;
            switch (GetWayNode().Data) { 
                case  0:
                    switch (GetWayNode().Data) { 
                        case  0:
                            // All four name alternatives only consume a token. Which one was taken
                            // matters only through t.val, read just below.
                            Get();
                            break; 
                        case  1:
                            Get();
                            break; 
                        case  2:
                            Get();
                            break; 
                        case  3:
                            Get();
                            break; 
                        default:
                            throw new System.Exception("Inadmissible value.");
                    };
                    buf = new SQLQualifiedName(SQLContext);
                    // FuncName is a one-part qualified name built from the consumed token's text.
                    buf.Add(new AstTokenIdentifier(SQLContext, t.val, false));
                    i = new SQLExpressionAggregate(SQLContext);
                    ei = i;
                    i.FuncName = buf;
                    // Consumes the token between the name and the argument.
                    Get();
                    switch (GetWayNode().Data) { 
                        case 0:
                            break;
                        case  1:
                            Get();
                            break; 
                        case  2:
                            Get();
                            i.Prefix = SQLAggregateParamPrefix.Distinct;
                            break; 
                        default:
                            throw new System.Exception("Inadmissible value.");
                    };
                    // The argument is parsed straight into i.Param. The following Get() consumes
                    // the token that closes the call.
                    expression(out i.Param);
                    Get();
                    break; 
                case  1:
                    Get();
                    buf = new SQLQualifiedName(SQLContext);
                    buf.Add(new AstTokenIdentifier(SQLContext, t.val, false));
                    Get();
                    // ei is assigned inside each inner branch. The default throws, so every path
                    // that returns has set it.
                    switch (GetWayNode().Data) { 
                        // This branch consumes one token and leaves Param unset.
                        case  0:
                            Get();
                            i = new SQLExpressionAggregate(SQLContext);
                            ei = i;
                            i.FuncName = buf;
                            break; 
                        case  1:
                            i = new SQLExpressionAggregate(SQLContext);
                            ei = i;
                            i.FuncName = buf;
                            switch (GetWayNode().Data) { 
                                case 0:
                                    break;
                                case  1:
                                    Get();
                                    break; 
                                case  2:
                                    Get();
                                    i.Prefix = SQLAggregateParamPrefix.Distinct;
                                    break; 
                                default:
                                    throw new System.Exception("Inadmissible value.");
                            };
                            expression(out i.Param);
                            break; 
                        default:
                            throw new System.Exception("Inadmissible value.");
                    };
                    // A shared closing Get() for both inner branches of branch 1.
                    Get();
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Branch 0 builds a plain SQLFunction whose name comes from dbObject or
        /// builtInFunctionName and whose arguments come from functionParametersList, with one token
        /// consumed before the list and one after it. Branch 1 builds an SQLFunctionSubString from
        /// two or three expressions, stored in FunctionParameters in source order. The tokens
        /// around and between those expressions are consumed but not kept.
        /// </summary>
        public void SQLfunction(out  SQLFunction func)
        {    SQLExpressionItem expr;
            switch (GetWayNode().Data) { 
                case  0:
                    func = new SQLFunction(SQLContext);
                    switch (GetWayNode().Data) { 
                        case  0:
                            dbObject(out func.FunctionName);
                            break; 
                        case  1:
                            builtInFunctionName(out func.FunctionName);
                            break; 
                        default:
                            throw new System.Exception("Inadmissible value.");
                    };
                    Get();
                    functionParametersList(out func.FunctionParameters);
                    Get();
                    break; 
                case  1:
                    Get();
                    // Two tokens come before the first expression. The node is created only after
                    // that expression has been parsed.
                    Get();
                    expression(out expr);
                    func = new SQLFunctionSubString(SQLContext);
                    func.FunctionParameters = new AstNodeWithList(SQLContext);
                    func.FunctionParameters.Add(expr);
                    Get();
                    expression(out expr);
                    func.FunctionParameters.Add(expr);
                    // An optional third expression follows one more consumed token. Without it,
                    // the list holds exactly two entries.
                    if (GetWayNode().Data == 1) { 
                        Get();
                        expression(out expr);
                        func.FunctionParameters.Add(expr);
                    };
                    // Consumes the closing token for both the two- and three-argument forms.
                    Get();
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Consumes a leading token and parses a CASE-style expression into
        /// SQLExpressionCaseFunction. Branch 0 reads eif.Value once, and each item's Test is an
        /// ordinary expression. Branch 1 has no Value and parses each Test with expressionLogical.
        /// Both forms require at least one item and loop while GetWayNode().Data is 1. An optional
        /// else expression follows, and a final Get() consumes the closing token.
        /// </summary>
        public void caseFunction(out  SQLExpressionItem  ei)
        {    
            SQLExpressionCaseFunction eif = new SQLExpressionCaseFunction(SQLContext);
            ei = eif;
            Get();
            SQLCaseFunctionItem item;
            switch (GetWayNode().Data) { 
                case  0:
                    expression(out eif.Value);
                    // Each item is added to eif before its Test and Result are filled. The out
                    // arguments write into that same object, so the list ends up with the finished
                    // item.
                    item = new SQLCaseFunctionItem(SQLContext);
                    eif.Add(item);
                    // Consumes the token before the test. The next Get() consumes the one between
                    // test and result.
                    Get();
                    expression(out item.Test);
                    Get();
                    expression(out item.Result);
                    while (GetWayNode().Data == 1) { 
                        item = new SQLCaseFunctionItem(SQLContext);
                        eif.Add(item);
                        Get();
                        expression(out item.Test);
                        Get();
                        expression(out item.Result);
                    };
                    break; 
                case  1:
                    item = new SQLCaseFunctionItem(SQLContext);
                    eif.Add(item);
                    Get();
                    expressionLogical(out item.Test);
                    Get();
                    expression(out item.Result);
                    while (GetWayNode().Data == 1) { 
                        item = new SQLCaseFunctionItem(SQLContext);
                        eif.Add(item);
                        Get();
                        expressionLogical(out item.Test);
                        Get();
                        expression(out item.Result);
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
            // ElseExpression stays unset when this branch is not taken.
            if (GetWayNode().Data == 1) { 
                Get();
                expression(out eif.ElseExpression);
            };
            Get();
        }
        
        /// <summary>
        /// Parses a cast as two tokens, the operand into LExpression, one token, the target type
        /// into CastToType through dataType, and a closing token. None of the consumed tokens are
        /// stored, so the node keeps only the operand and the type.
        /// </summary>
        public void castFunction(out  SQLExpressionItem  ei)
        {    
            SQLExpressionCast eif = new SQLExpressionCast(SQLContext);
            ei = eif;
            Get();
            Get();
            expression(out eif.LExpression);
            Get();
            dataType(out eif.CastToType);
            Get();
        }
        
        /// <summary>
        /// Forwards to extractExpression, which is the only numeric value function parsed here.
        /// </summary>
        public void numericValueFunction(out  SQLExpressionItem  ei)
        { 
            extractExpression(out ei);
        }
        
        /// <summary>
        /// Builds a flat SQLExpressionNodeList whose Items spell out the call again, replacing each
        /// consumed token with a fixed symbol or keyword. For a year extraction the list becomes
        /// Extract, (, Year, space, From, space, the expression node, ), which reads as
        /// Extract(Year From expr).
        /// </summary>
        public void extractExpression(out  SQLExpressionItem  ei)
        {    
            // l is attached to the node before anything is added, so every Add below fills ei's
            // Items.
            AstNodeWithList l = new AstNodeWithList(SQLContext);
            ei = new SQLExpressionNodeList(SQLContext);
            ((SQLExpressionNodeList)ei).Items = l;
            Get();
            // The consumed token's own text is not used. Extract is written in this fixed
            // spelling.
            l.AddBuiltin("Extract" , false , Indent.Row);
            Get();
            l.AddSymbol("(", false , Indent.Row);
            AstTokenKeyword kw;
            extractField(out kw);
            // extractField returns a new keyword token, added directly after the opening symbol
            // with no space.
            l.Add(kw);
            l.AddSpace(Indent.Row);
            Get();
            l.AddKeyword("From", false , Indent.Row);
            l.AddSpace(Indent.Row); 
            SQLExpressionItem eit;
            expression(out eit); 
            l.Add(eit);
            Get();
            l.AddSymbol(")", false , Indent.Row);
        }
        
        /// <summary>
        /// Chooses between the date and time field names and the two time zone fields. Each leaf
        /// rule returns a new AstTokenKeyword with a fixed spelling.
        /// </summary>
        public void extractField(out  AstTokenKeyword  kw)
        {    
            switch (GetWayNode().Data) { 
                case  0:
                    datetimeField(out kw);
                    break; 
                case  1:
                    timeZoneField(out kw);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Second is handled here, apart from the other fields, because nonSecondDatetimeField
        /// covers only Year through Minute.
        /// </summary>
        public void datetimeField(out  AstTokenKeyword  kw)
        {    
            switch (GetWayNode().Data) { 
                case  0:
                    nonSecondDatetimeField(out kw);
                    break; 
                case  1:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Second");
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Consumes one token and returns TimeZone_Hour or TimeZone_Minute.
        /// </summary>
        public void timeZoneField(out  AstTokenKeyword  kw)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "TimeZone_Hour");
                    break; 
                case  1:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "TimeZone_Minute");
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Consumes one token and returns one of Year, Month, Day, Hour or Minute.
        /// </summary>
        public void nonSecondDatetimeField(out  AstTokenKeyword  kw)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Year");
                    break; 
                case  1:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Month");
                    break; 
                case  2:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Day");
                    break; 
                case  3:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Hour");
                    break; 
                case  4:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Minute");
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// A user type is only a qualified name, stored in TypeName. No other tokens are consumed.
        /// </summary>
        public void dataTypeUser(out  SQLType  t)
        {    t = new SQLTypeUser(SQLContext);
            // The out argument writes directly into the new node's TypeName field.
            qualifiedName(out ((SQLTypeUser)t).TypeName);
        }
        
        /// <summary>
        /// Reads identifiers while GetWayNode().Data is 1, consuming a separator token after each
        /// one, then reads one last identifier with no separator. Each identifier is inserted at
        /// index 0, so a.b.c read in that order is stored as c, b, a. With no loop passes, the name
        /// has a single part.
        /// </summary>
        public void qualifiedName(out  SQLQualifiedName  qn)
        { 
            qn = new SQLQualifiedName(SQLContext);
            AstTokenIdentifier i;
            while (GetWayNode().Data == 1) { 
                identifier(out i);
                Get();
                qn.Insert(0, i );
            };
            // The final identifier is read on every path, so a name never has zero parts.
            identifier(out i);
            qn.Insert(0, i );
        }
        
        /// <summary>
        /// Branch 0 returns an SQLTypeUser. Branch 1 returns an SQLTypeStandard whose Tokens list
        /// is created here and filled by the predefined, row or reference rule. sts.Tokens and st
        /// are set before that sub-rule runs, so the tokens it adds land in the returned node.
        /// </summary>
        public void dataType(out  SQLType  st)
        { 
            SQLTypeStandard sts;
            AstNodeWithList l;
            switch (GetWayNode().Data) { 
                case  0:
                    dataTypeUser(out st);
                    break; 
                case  1:
                    sts = new SQLTypeStandard(SQLContext);
                    l = new AstNodeWithList(SQLContext);
                    sts.Tokens = l;
                    st = sts;
                    switch (GetWayNode().Data) { 
                        case  0:
                            predefinedType(l);
                            break; 
                        case  1:
                            rowType(l);
                            break; 
                        case  2:
                            referenceType(l);
                            break; 
                        default:
                            throw new System.Exception("Inadmissible value.");
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Dispatches to the seven families of standard types, all writing into l. Plain character
        /// string types take an optional character set and then an optional collate clause, in that
        /// order. National character types take only the collate clause.
        /// </summary>
        public void predefinedType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    characterStringType(l);
                    if (GetWayNode().Data == 1) { 
                        // Two tokens are consumed and written back as Character and Set, with a
                        // space before, between and after them.
                        Get();
                        Get();
                        l.AddSpace(Indent.Row);
                        l.AddKeyword("Character", false , Indent.Row);
                        l.AddSpace(Indent.Row);
                        l.AddKeyword("Set", false , Indent.Row);
                        l.AddSpace(Indent.Row);
                        charactedSetSpecification(l);
                    };
                    if (GetWayNode().Data == 1) { 
                        // The space is written only when a collate clause follows, so a type
                        // without one gets no trailing space.
                        l.AddSpace(Indent.Row);
                        collateClause(l);
                    };
                    break; 
                case  1:
                    nationalCharacterStringType(l);
                    if (GetWayNode().Data == 1) { 
                        l.AddSpace(Indent.Row);
                        collateClause(l);
                    };
                    break; 
                case  2:
                    binaryLargeObjectStringType(l);
                    break; 
                case  3:
                    numericType(l);
                    break; 
                case  4:
                    booleanType(l);
                    break; 
                case  5:
                    datetimeType(l);
                    break; 
                case  6:
                    intervalType(l);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Writes Row and then the parenthesised field list from rowTypeBody, with no space between
        /// them.
        /// </summary>
        public void rowType(AstNodeWithList l)
        {    Get();
            l.AddKeyword("Row", false , Indent.Row);
            rowTypeBody(l);
        }
        
        /// <summary>
        /// Consumes two tokens, writes Ref, an opening parenthesis, the referenced type name and a
        /// closing parenthesis, then an optional scope clause after a space.
        /// </summary>
        public void referenceType(AstNodeWithList l)
        {    Get();
            Get();
            // Both consumed tokens are written back together as Ref and an opening parenthesis.
            l.AddKeyword("Ref", false , Indent.Row);
            l.AddSymbol("(", false , Indent.Row);
            referencedType(l);
            Get();
            l.AddSymbol(")", false , Indent.Row);
            // The space is written only when a scope clause follows.
            if (GetWayNode().Data == 1) { 
                l.AddSpace(Indent.Row);
                scopeClause(l);
            };
        }
        
        /// <summary>
        /// The fixed-length forms (branches 0 and 1) have an optional length in parentheses, while
        /// the varying forms (branches 2 to 4) always require one. Branches 2 and 3 consume two
        /// tokens for their two words, and branch 4 consumes one for VarChar. For example, branch 2
        /// with length 20 writes Character, space, Varying, (, 20, ).
        /// </summary>
        public void characterStringType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    l.AddKeyword("Character", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        length(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Char", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        length(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  2:
                    Get();
                    Get();
                    l.AddKeyword("Character", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Varying", false , Indent.Row);
                    Get();
                    l.AddSymbol("(", false , Indent.Row);
                    length(l);
                    Get();
                    l.AddSymbol(")", false , Indent.Row);
                    break; 
                case  3:
                    Get();
                    Get();
                    l.AddKeyword("Char", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Varying", false , Indent.Row);
                    Get();
                    l.AddSymbol("(", false , Indent.Row);
                    length(l);
                    Get();
                    l.AddSymbol(")", false , Indent.Row);
                    break; 
                case  4:
                    Get();
                    l.AddKeyword("VarChar", false , Indent.Row);
                    Get();
                    l.AddSymbol("(", false , Indent.Row);
                    length(l);
                    Get();
                    l.AddSymbol(")", false , Indent.Row);
                    break; 
                case  5:
                    characterLargeObjectType(l);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// The character set name is appended as one whole SQLQualifiedName node, not as separate
        /// tokens.
        /// </summary>
        public void charactedSetSpecification(AstNodeWithList l)
        {    SQLQualifiedName qn;
            qualifiedName(out qn);
            l.Add(qn);
        }
        
        /// <summary>
        /// Consumes one token, writes Collate and a space, then appends the collation's qualified
        /// name as one node.
        /// </summary>
        public void collateClause(AstNodeWithList l)
        {    Get();
            l.AddKeyword("Collate", false , Indent.Row);
            l.AddSpace(Indent.Row);
            SQLQualifiedName qn;
            qualifiedName(out qn);
            l.Add(qn);
        }
        
        /// <summary>
        /// Follows the same shape as characterStringType. Branches 0 to 2 have an optional length,
        /// branches 3 to 5 always have one, and branch 6 defers to the large object form. The
        /// number of Get() calls matches the words written; for example, National Character Varying
        /// consumes three tokens before the opening one.
        /// </summary>
        public void nationalCharacterStringType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    Get();
                    l.AddKeyword("National", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Character", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        length(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    Get();
                    l.AddKeyword("National", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Char", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        length(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  2:
                    Get();
                    l.AddKeyword("NChar", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        length(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  3:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("National", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Character", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Varying", false , Indent.Row);
                    Get();
                    l.AddSymbol("(", false , Indent.Row);
                    length(l);
                    Get();
                    l.AddSymbol(")", false , Indent.Row);
                    break; 
                case  4:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("National", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Char", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Varying", false , Indent.Row);
                    Get();
                    l.AddSymbol("(", false , Indent.Row);
                    length(l);
                    Get();
                    l.AddSymbol(")", false , Indent.Row);
                    break; 
                case  5:
                    Get();
                    Get();
                    l.AddKeyword("NChar", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Varying", false , Indent.Row);
                    Get();
                    l.AddSymbol("(", false , Indent.Row);
                    length(l);
                    Get();
                    l.AddSymbol(")", false , Indent.Row);
                    break; 
                case  6:
                    nationalCharacterLargeObjectType(l);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Binary Large Object consumes three tokens and BLOB consumes one. Both take an optional
        /// parenthesised length from largeObjectLength.
        /// </summary>
        public void binaryLargeObjectStringType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("Binary", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Large", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Object", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("BLOB", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Splits exact numeric types from approximate ones. Both write into the same list.
        /// </summary>
        public void numericType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    exactNumericType(l);
                    break; 
                case  1:
                    approximateNumericType(l);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Consumes one token and writes it as Boolean.
        /// </summary>
        public void booleanType(AstNodeWithList l)
        {    
            Get();
            l.AddKeyword("Boolean", false , Indent.Row);
        }
        
        /// <summary>
        /// Date takes nothing more. Time and Timestamp accept an optional precision, then an
        /// optional with or without time zone clause after a space. In the precision part, t.val is
        /// read after the second Get(), so the second token is added as the number. Timestamp with
        /// precision 6 and a time zone gives Timestamp, (, 6, ), space, With, space, Time, space,
        /// Zone.
        /// </summary>
        public void datetimeType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    l.AddKeyword("Date", false , Indent.Row);
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Time", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        l.AddNumber(t.val , false , Indent.Row); 
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    if (GetWayNode().Data == 1) { 
                        l.AddSpace(Indent.Row);
                        withOrWithoutTimeZone(l);
                    };
                    break; 
                case  2:
                    Get();
                    l.AddKeyword("Timestamp", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        l.AddNumber(t.val , false , Indent.Row); 
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    if (GetWayNode().Data == 1) { 
                        l.AddSpace(Indent.Row);
                        withOrWithoutTimeZone(l);
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Writes Interval and a space, then the qualifier from intervalQualifier.
        /// </summary>
        public void intervalType(AstNodeWithList l)
        {    Get();
            l.AddKeyword("Interval", false , Indent.Row);
            l.AddSpace(Indent.Row);
            intervalQualifier(l);
        }
        
        /// <summary>
        /// Consumes the number token and copies its t.val, then adds a space and units only when
        /// GetWayNode().Data is 1. A length of 10 in Octets gives 10, space, Octets inside the
        /// caller's parentheses.
        /// </summary>
        public void length(AstNodeWithList l)
        {    Get();
            l.AddNumber(t.val , false , Indent.Row); 
            if (GetWayNode().Data == 1) { 
                l.AddSpace(Indent.Row);
                charLengthUnits(l);
            };
        }
        
        /// <summary>
        /// Character Large Object and Char Large Object each consume three tokens, and CLOB
        /// consumes one. Each may take a parenthesised largeObjectLength.
        /// </summary>
        public void characterLargeObjectType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("Character", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Large", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Object", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("Char", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Large", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Object", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  2:
                    Get();
                    l.AddKeyword("CLOB", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// After the number, a multiplier and then units are each optional, tested in that order
        /// and each preceded by a space. A length of 2 with multiplier G and units Octets yields 2,
        /// space, G, space, Octets.
        /// </summary>
        public void largeObjectLength(AstNodeWithList l)
        {    Get();
            l.AddNumber(t.val , false , Indent.Row); 
            if (GetWayNode().Data == 1) { 
                l.AddSpace(Indent.Row);
                multiplier(l);
            };
            if (GetWayNode().Data == 1) { 
                l.AddSpace(Indent.Row);
                charLengthUnits(l);
            };
        }
        
        /// <summary>
        /// National Character Large Object consumes four tokens, NChar Large Object three and NCLOB
        /// one. The optional length works as in characterLargeObjectType.
        /// </summary>
        public void nationalCharacterLargeObjectType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("National", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Character", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Large", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Object", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("NChar", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Large", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Object", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  2:
                    Get();
                    l.AddKeyword("NCLOB", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        largeObjectLength(l);
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Numeric, Decimal and Dec accept an optional precision and, inside it, an optional scale.
        /// The integer forms take nothing more. Within the precision part, the second of each pair
        /// of Get() calls leaves the number in t.val. Precision 10 with scale 2 writes Numeric, (,
        /// 10, comma, space, 2, ).
        /// </summary>
        public void exactNumericType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    l.AddKeyword("Numeric", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        l.AddNumber(t.val , false , Indent.Row); 
                        if (GetWayNode().Data == 1) { 
                            Get();
                            Get();
                            l.AddSymbol(",", false , Indent.Row);
                            l.AddSpace(Indent.Row);
                            l.AddNumber(t.val , false , Indent.Row); 
                        };
                        // The closing token is consumed whether or not a scale was given.
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Decimal", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        l.AddNumber(t.val , false , Indent.Row); 
                        if (GetWayNode().Data == 1) { 
                            Get();
                            Get();
                            l.AddSymbol(",", false , Indent.Row);
                            l.AddSpace(Indent.Row);
                            l.AddNumber(t.val , false , Indent.Row); 
                        };
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  2:
                    Get();
                    l.AddKeyword("Dec", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        l.AddNumber(t.val , false , Indent.Row); 
                        if (GetWayNode().Data == 1) { 
                            Get();
                            Get();
                            l.AddSymbol(",", false , Indent.Row);
                            l.AddSpace(Indent.Row);
                            l.AddNumber(t.val , false , Indent.Row); 
                        };
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  3:
                    Get();
                    l.AddKeyword("SmallInt", false , Indent.Row);
                    break; 
                case  4:
                    Get();
                    l.AddKeyword("Integer", false , Indent.Row);
                    break; 
                case  5:
                    Get();
                    l.AddKeyword("Int", false , Indent.Row);
                    break; 
                case  6:
                    Get();
                    l.AddKeyword("BigInt", false , Indent.Row);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Float may carry one parenthesised precision, read from t.val after two Get() calls.
        /// Double Precision consumes two tokens and writes two keywords with a space between them.
        /// </summary>
        public void approximateNumericType(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    l.AddKeyword("Float", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        l.AddNumber(t.val , false , Indent.Row); 
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Real", false , Indent.Row);
                    break; 
                case  2:
                    Get();
                    Get();
                    l.AddKeyword("Double", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Precision", false , Indent.Row);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Writes the units keyword Characters or Octets after consuming one token.
        /// </summary>
        public void charLengthUnits(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    l.AddKeyword("Characters", false , Indent.Row);
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Octets", false , Indent.Row);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// K, M and G are added as symbols, not keywords.
        /// </summary>
        public void multiplier(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    l.AddSymbol("K", false , Indent.Row);
                    break; 
                case  1:
                    Get();
                    l.AddSymbol("M", false , Indent.Row);
                    break; 
                case  2:
                    Get();
                    l.AddSymbol("G", false , Indent.Row);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Each branch consumes three tokens and writes the three words with single spaces between
        /// them.
        /// </summary>
        public void withOrWithoutTimeZone(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("With", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Time", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Zone", false , Indent.Row);
                    break; 
                case  1:
                    Get();
                    Get();
                    Get();
                    l.AddKeyword("Without", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Time", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    l.AddKeyword("Zone", false , Indent.Row);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Branch 0 writes a start field, a space, To, a space and an end field, with the field
        /// rules adding their own tokens. Branch 1 is a single field with its own optional
        /// precision.
        /// </summary>
        public void intervalQualifier(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    startField(l);
                    l.AddSpace(Indent.Row);
                    Get();
                    l.AddKeyword("To", false , Indent.Row);
                    l.AddSpace(Indent.Row);
                    endField(l);
                    break; 
                case  1:
                    singleDatetimeField(l);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Requires at least one field. Further fields follow while GetWayNode().Data is 1, each
        /// after a consumed separator that is written back as a comma and a space.
        /// </summary>
        public void rowTypeBody(AstNodeWithList l)
        {    Get();
            l.AddSymbol("(", false , Indent.Row);
            fieldDefinition(l);
            while (GetWayNode().Data == 1) { 
                Get();
                l.AddSymbol(",", false , Indent.Row);
                l.AddSpace(Indent.Row);
                fieldDefinition(l);
            };
            Get();
            l.AddSymbol(")", false , Indent.Row);
        }
        
        /// <summary>
        /// Appends the field name, a space and a whole SQLType node from dataType. Because dataType
        /// can reach rowType again, row types can nest.
        /// </summary>
        public void fieldDefinition(AstNodeWithList l)
        {    AstTokenIdentifier i;
            identifier(out i);
            l.Add(i);
            l.AddSpace(Indent.Row);
            SQLType t;
            dataType(out t);
            l.Add(t);
        }
        
        /// <summary>
        /// Appends the referenced type's qualified name as one node.
        /// </summary>
        public void referencedType(AstNodeWithList l)
        {    SQLQualifiedName qn;
            qualifiedName(out qn);
            l.Add(qn);
        }
        
        /// <summary>
        /// Consumes one token, writes Scope and a space, then the qualifier.
        /// </summary>
        public void scopeClause(AstNodeWithList l)
        {    Get();
            l.AddKeyword("Scope", false , Indent.Row);
            l.AddSpace(Indent.Row);
            localOrSchemaQualifier(l);
        }
        
        /// <summary>
        /// Appends either a qualified name as one node or the Module keyword.
        /// </summary>
        public void localOrSchemaQualifier(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    SQLQualifiedName qn;
                    qualifiedName(out qn);
                    l.Add(qn);
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Module", false , Indent.Row);
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
        
        /// <summary>
        /// Year to Minute fields take at most one parenthesised number, while Second may take two.
        /// Here the opening symbol and each number are consumed by separate Get() calls, so t.val
        /// is read right after its number is consumed. Second(6, 3) writes Second, (, 6, comma,
        /// space, 3, ).
        /// </summary>
        public void singleDatetimeField(AstNodeWithList l)
        {    switch (GetWayNode().Data) { 
                case  0:
                    nonSecondPrimaryDatetimeField(l);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        Get();
                        l.AddNumber(t.val , false , Indent.Row); 
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                case  1:
                    Get();
                    l.AddKeyword("Second", false , Indent.Row);
                    if (GetWayNode().Data == 1) { 
                        Get();
                        l.AddSymbol("(", false , Indent.Row);
                        Get();
                        l.AddNumber(t.val , false , Indent.Row); 
                        // Second may carry a second number after the first, written with ", "
                        // between them.
                        if (GetWayNode().Data == 1) { 
                            Get();
                            l.AddSymbol(",", false , Indent.Row);
                            l.AddSpace(Indent.Row);
                            Get();
                            l.AddNumber(t.val , false , Indent.Row); 
                        };
                        // The closing token is consumed after either one or two numbers.
                        Get();
                        l.AddSymbol(")", false , Indent.Row);
                    };
                    break; 
                default:
                    throw new System.Exception("Inadmissible value.");
            };
        }
    }
}
