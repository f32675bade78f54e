/*
 * Recursive-descent rules that turn a PostgreSQL token stream into expression, type, identifier
 * and column nodes, plus the entry points that start a parse at a chosen rule. Every rule calls
 * GetWayNode, switches on its Data value to pick a branch, and consumes tokens with Get. Token
 * text comes from t.val right after the Get that precedes it, and any Data value outside the
 * listed cases throws "Inadmissible value.". expressionTerm dispatches to constant, dbColumn,
 * SQLFunction, caseFunction, castFunction and numericValueFunction, which call expression again
 * for nested operands. The type, EXTRACT, length and interval rules append keywords, symbols and
 * spaces to AstNodeWithList lists in the order they are read, and every node shares SQLContext.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class PostgreSQLParser : BaseParser
    {
        /// <summary>
        /// Parses one operand and returns it through ei; the outer Data value picks one of thirteen
        /// forms. Several forms call expression again for their inner part, so nesting depth
        /// follows the input. Every path either assigns ei or throws, which is what lets the out
        /// parameter be definitely assigned when the method returns.
        /// </summary>
        public void expressionTerm(out SQLExpressionItem ei)
        {
            SQLOperator sqlOperator;
            AstTokenIdentifier id;

            // By what each branch builds: 0 a prefix operator node, 1 a brackets node, 2 a
            // constant, 3 a positional parameter, 4 a column, 5 a function or aggregate, 6 a
            // subquery, 7 case, 8 cast, 9 extract or length, 10 exists, 11 and 12 parameter nodes
            // with different symbols.
            switch (GetWayNode().Data)
            {
                case 0:
                    // The operator comes either from the SQLOperator rule or from one of nine
                    // single-token alternatives; in the second case the operator node is built
                    // from t.val once that token has been read.
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            SQLOperator(out sqlOperator);
                            break;
                        case 1:
                            // All nine alternatives consume exactly one token, so they differ only
                            // in which token the grammar accepted; the constructor after this
                            // switch turns whatever was read into the operator.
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
                                default:
                                    throw new Exception("Inadmissible value.");
                            }

                            sqlOperator = new SQLOperator(SQLContext, t.val);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    // The operand is parsed only after the operator, using the full expression
                    // rule, and the prefix node then wraps that operand together with the
                    // operator.
                    expression(out ei);
                    ei = new SQLExpressionOperatorPrefix(SQLContext, ei, sqlOperator);
                    break;
                case 1:
                    // The Get calls before and after expression consume the tokens that enclose
                    // it, and the result is wrapped in a brackets node before any field selection
                    // is applied.
                    Get();
                    expression(out ei);
                    Get();
                    ei = new SQLExpressionBrackets(SQLContext, ei);

                    // Each pass wraps the current node again, so two selections a then b give
                    // FieldSelection(FieldSelection(Brackets(x), a), b), with the last name read
                    // outermost. The wrapper is created before identifier runs, and the cast then
                    // sets FieldName on that new wrapper.
                    while (GetWayNode().Data == 1)
                    {
                        Get();
                        ei = new SQLExpressionFieldSelection(SQLContext, ei);
                        identifier(out id);
                        ((SQLExpressionFieldSelection) ei).FieldName = id;
                    }

                    break;
                case 2:
                    // constant creates its own SQLExpressionConstant, so this branch builds
                    // nothing itself.
                    constant(out ei);
                    break;
                case 3:
                    // After both Get calls the number comes from t.val; int.Parse throws if that
                    // text is not a valid Int32, for example when it exceeds 2147483647. If t.val
                    // is "3", ParamNum becomes 3.
                    Get();
                    Get();
                    ei = new PostgreSQLPositionalParam(SQLContext);
                    ((PostgreSQLPositionalParam) ei).ParamNum = int.Parse(t.val);

                    // Same field-selection loop as in the bracketed branch, so selections can
                    // follow a positional parameter and nest the same way.
                    while (GetWayNode().Data == 1)
                    {
                        Get();
                        ei = new SQLExpressionFieldSelection(SQLContext, ei);
                        identifier(out id);
                        ((SQLExpressionFieldSelection) ei).FieldName = id;
                    }

                    break;
                case 4:
                    // The column node is created first so that dbColumn can fill its Column field
                    // directly through the out argument.
                    ei = new SQLExpressionColumn(SQLContext);
                    dbColumn(out ((SQLExpressionColumn) ei).Column);
                    break;
                case 5:
                    SQLFunction(out ei);
                    break;
                case 6:
                    // The subquery node exists before any token is read; subSelectStatement writes
                    // its SubQuery field, and the Get calls on either side consume the framing
                    // tokens.
                    ei = new SQLExpressionSelect(SQLContext);
                    Get();
                    subSelectStatement(out ((SQLExpressionSelect) ei).SubQuery);
                    Get();
                    break;
                case 7:
                    caseFunction(out ei);
                    break;
                case 8:
                    castFunction(out ei);
                    break;
                case 9:
                    numericValueFunction(out ei);
                    break;
                case 10:
                    // Two tokens are consumed before the subquery here and one after it, one more
                    // leading token than in the plain subquery branch.
                    Get();
                    Get();
                    ei = new SQLExpressionExists(SQLContext);
                    subSelectStatement(out ((SQLExpressionExists) ei).SubQuery);
                    Get();
                    break;
                case 11:
                    // The symbol is always recorded as "?"; a number after it is optional and,
                    // when present, becomes the Name as a number token built from t.val.
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter) ei).Symbol = new AstTokenSymbol(SQLContext, "?");

                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        ((SQLExpressionParameter) ei).Name = new AstTokenNumber(SQLContext, t.val);
                    }

                    break;
                case 12:
                    // Here the symbol is always ":" and a name is required, either an identifier
                    // or a number, unlike the "?" form where the name may be absent.
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter) ei).Symbol = new AstTokenSymbol(SQLContext, ":");

                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out id);
                            ((SQLExpressionParameter) ei).Name = id;
                            break;
                        case 1:
                            Get();
                            ((SQLExpressionParameter) ei).Name = new AstTokenNumber(SQLContext, t.val);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Parses a data type into st. Branch 0 returns a user type named by a qualified name;
        /// branch 1 builds SQLTypeStandard, whose Tokens list receives each keyword, symbol and
        /// number in the order read.
        /// </summary>
        public void SQLType(out SQLType st)
        {
            SQLTypeStandard sqlTypeStandard;
            AstNodeWithList sqlTypeTokens;

            switch (GetWayNode().Data)
            {
                case 0:
                    SQLTypeUser(out st);
                    break;
                case 1:
                    // Tokens is attached and st assigned before any token is read, so the inner
                    // branches only append to sqlTypeTokens and st already refers to the finished
                    // node when they return.
                    sqlTypeStandard = new SQLTypeStandard(SQLContext);
                    sqlTypeTokens = new AstNodeWithList(SQLContext);
                    sqlTypeStandard.Tokens = sqlTypeTokens;
                    st = sqlTypeStandard;

                    // Group 0 holds types with no arguments, group 1 types that may take one
                    // bracketed number, group 2 Decimal and Numeric with a precision and optional
                    // scale, and group 3 Time and TimeStamp with optional precision and zone
                    // clause.
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            // Each alternative consumes one token and appends a fixed spelling, so
                            // the stored text is that spelling rather than t.val; aliases such as
                            // Int4 and Integer each keep their own keyword.
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    sqlTypeTokens.AddKeyword("BigInt");
                                    break;
                                case 1:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Int8");
                                    break;
                                case 2:
                                    Get();
                                    sqlTypeTokens.AddKeyword("BigSerial");
                                    break;
                                case 3:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Serial8");
                                    break;
                                case 4:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Int");
                                    break;
                                case 5:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Int4");
                                    break;
                                case 6:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Integer");
                                    break;
                                case 7:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Bool");
                                    break;
                                case 8:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Boolean");
                                    break;
                                case 9:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Box");
                                    break;
                                case 10:
                                    Get();
                                    sqlTypeTokens.AddKeyword("ByteA");
                                    break;
                                case 11:
                                    Get();
                                    sqlTypeTokens.AddKeyword("cidr");
                                    break;
                                case 12:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Circle");
                                    break;
                                case 13:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Date");
                                    break;
                                case 14:
                                    Get();
                                    // Double Precision is the one two-token type in this group:
                                    // both tokens are consumed and two keywords appended, the
                                    // second passed true.
                                    Get();
                                    sqlTypeTokens.AddKeyword("Double");
                                    sqlTypeTokens.AddKeyword("Precision", true);
                                    break;
                                case 15:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Float8");
                                    break;
                                case 16:
                                    Get();
                                    sqlTypeTokens.AddKeyword("INet");
                                    break;
                                case 17:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Line");
                                    break;
                                case 18:
                                    Get();
                                    sqlTypeTokens.AddKeyword("LSeg");
                                    break;
                                case 19:
                                    Get();
                                    sqlTypeTokens.AddKeyword("MACAddr");
                                    break;
                                case 20:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Money");
                                    break;
                                case 21:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Path");
                                    break;
                                case 22:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Point");
                                    break;
                                case 23:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Polygon");
                                    break;
                                case 24:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Real");
                                    break;
                                case 25:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Float4");
                                    break;
                                case 26:
                                    Get();
                                    sqlTypeTokens.AddKeyword("SmallInt");
                                    break;
                                case 27:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Int2");
                                    break;
                                case 28:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Serial");
                                    break;
                                case 29:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Serial4");
                                    break;
                                case 30:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Text");
                                    break;
                                case 31:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Time");
                                    break;
                                case 32:
                                    Get();
                                    sqlTypeTokens.AddKeyword("TimeTZ");
                                    break;
                                case 33:
                                    Get();
                                    sqlTypeTokens.AddKeyword("TimeStamp");
                                    break;
                                case 34:
                                    Get();
                                    sqlTypeTokens.AddKeyword("TimeStampTZ");
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }

                            break;
                        case 1:
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Bit");

                                    // Bit may be followed by one optional token that appends
                                    // Varying; the same optional step follows Char and Character
                                    // below.
                                    if (GetWayNode().Data == 1)
                                    {
                                        Get();
                                        sqlTypeTokens.AddKeyword("Varying", true);
                                    }

                                    break;
                                case 1:
                                    Get();
                                    sqlTypeTokens.AddKeyword("VarBit");
                                    break;
                                case 2:
                                    switch (GetWayNode().Data)
                                    {
                                        case 0:
                                            Get();
                                            sqlTypeTokens.AddKeyword("Char");
                                            break;
                                        case 1:
                                            Get();
                                            sqlTypeTokens.AddKeyword("Character");
                                            break;
                                        default:
                                            throw new Exception("Inadmissible value.");
                                    }

                                    if (GetWayNode().Data == 1)
                                    {
                                        Get();
                                        sqlTypeTokens.AddKeyword("Varying", true);
                                    }

                                    break;
                                case 3:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Interval");
                                    break;
                                case 4:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Float");
                                    break;
                                case 5:
                                    Get();
                                    sqlTypeTokens.AddKeyword("NChar");
                                    break;
                                case 6:
                                    Get();
                                    sqlTypeTokens.AddKeyword("NVarChar");
                                    break;
                                case 7:
                                    Get();
                                    sqlTypeTokens.AddKeyword("VarChar");
                                    break;
                                case 8:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Binary");
                                    break;
                                case 9:
                                    Get();
                                    sqlTypeTokens.AddKeyword("VarBinary");
                                    break;
                                case 10:
                                    Get();
                                    // This alternative reads two tokens and appends Binary and
                                    // Varying, the second with true, matching how Varying is added
                                    // after Bit and Char.
                                    Get();
                                    sqlTypeTokens.AddKeyword("Binary");
                                    sqlTypeTokens.AddKeyword("Varying", true);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }

                            // The optional length is shared by every group 1 alternative: three
                            // tokens are read, the number is taken from t.val after the second,
                            // and the brackets are appended around it. For a VarChar with length
                            // 20 the list becomes VarChar, (, 20, ).
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                Get();
                                sqlTypeTokens.AddSymbol("(");
                                sqlTypeTokens.AddNumber(t.val);
                                sqlTypeTokens.AddSymbol(")");
                                Get();
                            }

                            break;
                        case 2:
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Decimal");
                                    break;
                                case 1:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Numeric");
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }

                            // Inside the brackets the precision is required and the scale
                            // optional; the comma and scale are appended only when the nested
                            // check is 1. Precision 10 with scale 2 yields Numeric, (, 10, ,, 2,
                            // ), while precision 10 alone yields Numeric, (, 10, ).
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                Get();
                                sqlTypeTokens.AddSymbol("(");
                                sqlTypeTokens.AddNumber(t.val);

                                if (GetWayNode().Data == 1)
                                {
                                    Get();
                                    Get();
                                    sqlTypeTokens.AddSymbol(",");
                                    sqlTypeTokens.AddNumber(t.val);
                                }

                                sqlTypeTokens.AddSymbol(")");
                                Get();
                            }

                            break;
                        case 3:
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    sqlTypeTokens.AddKeyword("Time");
                                    break;
                                case 1:
                                    Get();
                                    sqlTypeTokens.AddKeyword("TimeStamp");
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }

                            // Precision and zone clause are two separate optional steps checked in
                            // this order, so a precision can only come before the zone clause.
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                Get();
                                sqlTypeTokens.AddSymbol("(");
                                sqlTypeTokens.AddNumber(t.val);
                                sqlTypeTokens.AddSymbol(")");
                                Get();
                            }

                            if (GetWayNode().Data == 1)
                            {
                                // A fresh Data value chooses With or Without, then two more tokens
                                // append Time and Zone; TimeStamp with precision 3 and this clause
                                // yields TimeStamp, (, 3, ), With, Time, Zone.
                                switch (GetWayNode().Data)
                                {
                                    case 0:
                                        Get();
                                        sqlTypeTokens.AddKeyword("With", true);
                                        break;
                                    case 1:
                                        Get();
                                        sqlTypeTokens.AddKeyword("Without", true);
                                        break;
                                    default:
                                        throw new Exception("Inadmissible value.");
                                }

                                Get();
                                Get();
                                sqlTypeTokens.AddKeyword("Time", true);
                                sqlTypeTokens.AddKeyword("Zone", true);
                            }

                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Returns an identifier in one of three forms. Branch 0 keeps t.val as is and branch 2
        /// reads a keyword through keywordAsIdentifier and keeps its t.val, both with the flag
        /// false; branch 1 drops the first and last characters and sets the flag true.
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
                    // For a six-character value, Substring(1, 4) keeps the middle four characters;
                    // a value shorter than two characters makes Substring throw.
                    id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
                    break;
                case 2:
                    keywordAsIdentifier();
                    id = new AstTokenIdentifier(SQLContext, t.val, false);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// ei is created before the switch so every branch, intervalLiteral included, appends into
        /// the same constant node instead of building its own.
        /// </summary>
        public void constant(out SQLExpressionItem ei)
        {
            ei = new SQLExpressionConstant(SQLContext);

            switch (GetWayNode().Data)
            {
                case 0:
                    // Branches 0 and 1 store t.val unchanged as number text, so its spelling is
                    // kept and no numeric conversion happens, unlike the int.Parse in the
                    // positional parameter branch.
                    Get();
                    ((SQLExpressionConstant) ei).AddNumber(t.val, false, Indent.Row);
                    break;
                case 1:
                    Get();
                    ((SQLExpressionConstant) ei).AddNumber(t.val, false, Indent.Row);
                    break;
                case 2:
                    // Null, True and False are stored with fixed spellings rather than t.val.
                    Get();
                    ((SQLExpressionConstant) ei).AddKeyword("Null", false, Indent.Row);
                    break;
                case 3:
                    Get();
                    ((SQLExpressionConstant) ei).AddKeyword("True", false, Indent.Row);
                    break;
                case 4:
                    Get();
                    ((SQLExpressionConstant) ei).AddKeyword("False", false, Indent.Row);
                    break;
                case 5:
                    // Branches 5 and 6 pass t.val to AddString, while branch 7 goes through
                    // stringLiteral and adds the resulting string token as is.
                    Get();
                    ((SQLExpressionConstant) ei).AddString(t.val, false, Indent.Row);
                    break;
                case 6:
                    Get();
                    ((SQLExpressionConstant) ei).AddString(t.val, false, Indent.Row);
                    break;
                case 7:
                    AstTokenString sl;
                    stringLiteral(out sl);
                    ((SQLExpressionConstant) ei).Add(sl);
                    break;
                case 8:
                    // intervalLiteral receives the node created above and casts it back to
                    // SQLExpressionConstant, so this call depends on that construction at the top.
                    intervalLiteral(ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Parses a column reference of one to five name parts. Each nested check of 1 adds one
        /// more leading part, every part goes to Insert at index 0, and a Get follows each part
        /// except the last. For t.c the outer check is 1 and the next 0: t is inserted, one token
        /// read, then c is inserted at index 0 as well.
        /// </summary>
        public void dbColumn(out SQLObjectColumn c)
        {
            c = new SQLObjectColumn(SQLContext);

            AstTokenIdentifier id;

            if (GetWayNode().Data == 1)
            {
                if (GetWayNode().Data == 1)
                {
                    if (GetWayNode().Data == 1)
                    {
                        if (GetWayNode().Data == 1)
                        {
                            // At the three deepest levels a part may be absent: branch 1 calls
                            // InsertIdentifier without parsing an identifier, yet the Get after
                            // the switch still runs, so the following token is consumed either
                            // way.
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    identifier(out id);
                                    c.Insert(0, id);
                                    break;
                                case 1:
                                    c.InsertIdentifier(0, "", false, Indent.Row);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");
                            }

                            Get();
                        }

                        switch (GetWayNode().Data)
                        {
                            case 0:
                                identifier(out id);
                                c.Insert(0, id);
                                break;
                            case 1:
                                c.InsertIdentifier(0, "", false, Indent.Row);
                                break;
                            default:
                                throw new Exception("Inadmissible value.");
                        }

                        Get();
                    }

                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out id);
                            c.Insert(0, id);
                            break;
                        case 1:
                            c.InsertIdentifier(0, "", false, Indent.Row);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");
                    }

                    Get();
                }

                // This part must be a parsed identifier; only the levels above it allow the branch
                // without one.
                identifier(out id);
                c.Insert(0, id);
                Get();
            }

            // The final part is always required and is read whether or not any qualifier came
            // before it.
            identifier(out id);
            c.Insert(0, id);
        }

        /// <summary>
        /// Parses a name followed by an argument form and decides afterwards whether it is an
        /// aggregate or a plain function. The qualified name and one token come first, and the last
        /// Get reads the closing token for both branches.
        /// </summary>
        public void SQLFunction(out SQLExpressionItem ei)
        {
            SQLQualifiedName qn;
            SQLExpressionList el;

            // The prefix defaults to All and changes only when the optional modifier is the
            // Distinct alternative; the other alternative consumes its token and leaves the
            // default.
            SQLAggregateParamPrefix aggregateParamPrefix = SQLAggregateParamPrefix.All;

            qualifiedName(out qn);

            Get();

            switch (GetWayNode().Data)
            {
                case 0:
                    // Branch 0 reads one token as the whole argument form and builds an aggregate
                    // with only Name set; Prefix and Params are not assigned and no name check
                    // runs, so any name takes the aggregate form here.
                    Get();
                    ei = new SQLExpressionAggregate(SQLContext);
                    ((SQLExpressionAggregate) ei).Name = qn;
                    break;
                case 1:
                    if (GetWayNode().Data == 1)
                    {
                        switch (GetWayNode().Data)
                        {
                            case 0:
                                Get();
                                break;
                            case 1:
                                Get();
                                aggregateParamPrefix = SQLAggregateParamPrefix.Distinct;
                                break;
                            default:
                                throw new Exception("Inadmissible value.");
                        }
                    }

                    // The argument list is parsed before the name is classified, so the modifier
                    // is accepted for any name; the function branch below stores only Name and
                    // Params.
                    functionParametersList(out el);

                    // The name counts as an aggregate if IsNameOfPrefixedAggregate,
                    // IsNameOfAggregate or IsNameOfCustomAggregate accepts it, tested in that
                    // order with || stopping at the first true. AggregateNormalize is applied to
                    // the Name already stored on the node.
                    if (SQLContext.IsNameOfPrefixedAggregate(qn) ||
                        SQLContext.IsNameOfAggregate(qn) ||
                        SQLContext.IsNameOfCustomAggregate(qn))
                    {
                        ei = new SQLExpressionAggregate(SQLContext);
                        ((SQLExpressionAggregate) ei).Name = qn;
                        SQLContext.AggregateNormalize(((SQLExpressionAggregate) ei).Name);
                        ((SQLExpressionAggregate) ei).Prefix = aggregateParamPrefix;
                        ((SQLExpressionAggregate) ei).Params = el;
                    }
                    else
                    {
                        ei = new SQLExpressionFunction(SQLContext);
                        ((SQLExpressionFunction) ei).Name = qn;
                        ((SQLExpressionFunction) ei).Params = el;
                    }

                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            Get();
        }

        /// <summary>
        /// Parses a case expression into SQLExpressionCaseFunction. An optional Value follows the
        /// leading token, at least one test and result pair is required, more pairs repeat while
        /// the check is 1, an optional else part follows, and the final Get reads the closing
        /// token.
        /// </summary>
        public void caseFunction(out SQLExpressionItem ei)
        {
            SQLExpressionCaseFunction ecf;
            SQLCaseFunctionItem cfi;

            Get();
            // ei and ecf refer to the same node, so filling ecf fills the returned result.
            ei = ecf = new SQLExpressionCaseFunction(SQLContext);

            if (GetWayNode().Data == 1)
            {
                expression(out ecf.Value);
            }

            // Each pair is added to ecf before its Test and Result are parsed, so pairs keep
            // source order; the Get before each expression consumes the token that opens that
            // half.
            cfi = new SQLCaseFunctionItem(SQLContext);
            ecf.Add(cfi);
            Get();
            expression(out cfi.Test);
            Get();
            expression(out cfi.Result);

            // With two pairs this loop body runs once, adding the second item after the first.
            while (GetWayNode().Data == 1)
            {
                cfi = new SQLCaseFunctionItem(SQLContext);
                ecf.Add(cfi);
                Get();
                expression(out cfi.Test);
                Get();
                expression(out cfi.Result);
            }

            // ElseExpression is only assigned when present; with no else part it keeps whatever
            // the constructor set.
            if (GetWayNode().Data == 1)
            {
                Get();
                expression(out ecf.ElseExpression);
            }

            Get();
        }

        /// <summary>
        /// Parses a cast into SQLExpressionCast: two tokens before the operand, one between it and
        /// the target type, and one after the type. The operand can be any expression and the
        /// target comes from the full SQLType rule, so user types are accepted as targets.
        /// </summary>
        public void castFunction(out SQLExpressionItem ei)
        {
            SQLExpressionCast ec;

            ei = ec = new SQLExpressionCast(SQLContext);

            Get();
            Get();

            expression(out ec.LExpression);

            Get();

            SQLType(out ec.CastToType);

            Get();
        }

        /// <summary>
        /// Picks between extractExpression and lengthExpression, which both return a
        /// SQLExpressionNodeList.
        /// </summary>
        public void numericValueFunction(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    extractExpression(out ei);
                    break;
                case 1:
                    lengthExpression(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Builds the extract form as a flat list instead of a dedicated node: Extract, (, the
        /// field keyword, a space, From, a space, the source expression and ). Each Add follows the
        /// Get for the token it stands for, so list order equals source order.
        /// </summary>
        public void extractExpression(out SQLExpressionItem ei)
        {
            AstNodeWithList list = new AstNodeWithList(SQLContext);

            ei = new SQLExpressionNodeList(SQLContext);
            ((SQLExpressionNodeList) ei).Items = list;
            Get();
            list.AddBuiltin("Extract", false, Indent.Row);
            Get();
            list.AddSymbol("(", false, Indent.Row);

            AstTokenKeyword field;
            // The field keyword is a new token with a fixed spelling from extractField, not t.val.
            extractField(out field);

            list.Add(field);

            list.AddSpace(Indent.Row);
            Get();
            list.AddKeyword("From", false, Indent.Row);
            list.AddSpace(Indent.Row);

            SQLExpressionItem extractSource;
            // The source is added as a nested expression node, so the list mixes plain tokens with
            // a full expression tree.
            expression(out extractSource);

            list.Add(extractSource);
            Get();
            list.AddSymbol(")", false, Indent.Row);
        }

        /// <summary>
        /// Same list shape as the extract form but with no field: the builtin name, (, the argument
        /// expression and ). The four branches differ only in the fixed builtin spelling stored.
        /// </summary>
        public void lengthExpression(out SQLExpressionItem ei)
        {
            AstNodeWithList list = new AstNodeWithList(SQLContext);

            ei = new SQLExpressionNodeList(SQLContext);
            ((SQLExpressionNodeList) ei).Items = list;

            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    list.AddBuiltin("Char_Length", false, Indent.Row);
                    break;
                case 1:
                    Get();
                    list.AddBuiltin("Character_Length", false, Indent.Row);
                    break;
                case 2:
                    Get();
                    list.AddBuiltin("Octet_Length", false, Indent.Row);
                    break;
                case 3:
                    Get();
                    list.AddBuiltin("Bit_Length", false, Indent.Row);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }

            Get();
            list.AddSymbol("(", false, Indent.Row);

            SQLExpressionItem extractSource;
            expression(out extractSource);

            list.Add(extractSource);
            Get();
            list.AddSymbol(")", false, Indent.Row);
        }

        /// <summary>
        /// Selects a date-time field or a time-zone field; neither path reads t.val, so the keyword
        /// spellings are always the fixed ones below.
        /// </summary>
        public void extractField(out AstTokenKeyword kw)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    datetimeField(out kw);
                    break;
                case 1:
                    timeZoneField(out kw);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// nonSecondDatetimeField is also used by the interval rules, which parse Second on its own
        /// with a different bracketed-number form, so Second is handled here as a separate branch.
        /// </summary>
        public void datetimeField(out AstTokenKeyword kw)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    nonSecondDatetimeField(out kw);
                    break;
                case 1:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Second");
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Returns one of two fixed time-zone keywords, TimeZone_Hour or TimeZone_Minute.
        /// </summary>
        public void timeZoneField(out AstTokenKeyword kw)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "TimeZone_Hour");
                    break;
                case 1:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "TimeZone_Minute");
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Returns one of five fixed keywords; it is shared by datetimeField, startField, endField
        /// and singleDatetimeField, so changing a spelling here changes all of them.
        /// </summary>
        public void nonSecondDatetimeField(out AstTokenKeyword kw)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Year");
                    break;
                case 1:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Month");
                    break;
                case 2:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Day");
                    break;
                case 3:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Hour");
                    break;
                case 4:
                    Get();
                    kw = new AstTokenKeyword(SQLContext, "Minute");
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// A user type is only a qualified name, written straight into TypeName through the out
        /// argument. Inside this method the parameter t hides the member t used by the other rules.
        /// </summary>
        public void SQLTypeUser(out SQLType t)
        {
            t = new SQLTypeUser(SQLContext);
            qualifiedName(out ((SQLTypeUser) t).TypeName);
        }

        /// <summary>
        /// Consumes one token from any of 55 accepted alternatives and builds nothing; identifier
        /// reads t.val afterwards to make the identifier from it.
        /// </summary>
        public void keywordAsIdentifier()
        {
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
                case 37:
                    Get();
                    break;
                case 38:
                    Get();
                    break;
                case 39:
                    Get();
                    break;
                case 40:
                    Get();
                    break;
                case 41:
                    Get();
                    break;
                case 42:
                    Get();
                    break;
                case 43:
                    Get();
                    break;
                case 44:
                    Get();
                    break;
                case 45:
                    Get();
                    break;
                case 46:
                    Get();
                    break;
                case 47:
                    Get();
                    break;
                case 48:
                    Get();
                    break;
                case 49:
                    Get();
                    break;
                case 50:
                    Get();
                    break;
                case 51:
                    Get();
                    break;
                case 52:
                    Get();
                    break;
                case 53:
                    Get();
                    break;
                case 54:
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// All three forms store t.val unchanged in an AstTokenString, and none of them alters the
        /// text at this level.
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
                case 2:
                    Get();
                    sl = new AstTokenString(SQLContext, t.val);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Appends to the constant node created by constant: Interval, a space, an optional sign,
        /// the string literal, a space, and a nested list for the qualifier. ei is passed by value
        /// rather than out because the node already exists.
        /// </summary>
        public void intervalLiteral(SQLExpressionItem ei)
        {
            SQLExpressionConstant ec = (SQLExpressionConstant) ei;

            Get();
            ec.AddKeyword("Interval");
            ec.AddSpace();

            // One Data value decides whether a sign is present and another picks plus or minus.
            if (GetWayNode().Data == 1)
            {
                switch (GetWayNode().Data)
                {
                    case 0:
                        Get();
                        ec.AddSymbol("+");
                        break;
                    case 1:
                        Get();
                        ec.AddSymbol("-");
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }

            AstTokenString sl;

            stringLiteral(out sl);
            ec.Add(sl);
            ec.AddSpace();

            // The qualifier list is added before it is filled and even when no qualifier follows,
            // so an interval without one still ends with a space and an empty list.
            AstNodeWithList iq = new AstNodeWithList(SQLContext);
            ec.Add(iq);

            if (GetWayNode().Data == 1)
            {
                intervalQualifier(iq);
            }
        }

        /// <summary>
        /// Fills the list passed in with either a range, a start field, To and an end field, or a
        /// single field.
        /// </summary>
        public void intervalQualifier(AstNodeWithList l)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    startField(l);
                    l.AddSpace();
                    Get();
                    l.AddKeyword("To");
                    l.AddSpace();
                    endField(l);
                    break;
                case 1:
                    singleDatetimeField(l);
                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// The start field is one of the five non-second fields with an optional bracketed number;
        /// Year with 2 gives Year, (, 2, ).
        /// </summary>
        public void startField(AstNodeWithList l)
        {
            AstTokenKeyword kw;

            nonSecondDatetimeField(out kw);
            l.Add(kw);

            if (GetWayNode().Data == 1)
            {
                Get();
                Get();
                l.AddSymbol("(");
                l.AddNumber(t.val);
                l.AddSymbol(")");
                Get();
            }
        }

        /// <summary>
        /// The end field allows Second, which the start field does not, and only Second takes a
        /// bracketed number here; a range ending in Second with 3 ends Second, (, 3, ).
        /// </summary>
        public void endField(AstNodeWithList l)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    AstTokenKeyword kw;

                    nonSecondDatetimeField(out kw);
                    l.Add(kw);
                    break;
                case 1:
                    Get();
                    l.AddKeyword("Second");

                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                        l.AddSymbol("(");
                        l.AddNumber(t.val);
                        l.AddSymbol(")");
                        Get();
                    }

                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// In the single-field form Second may take a second number after a comma, so Second with 6
        /// and 2 yields Second, (, 6, ,, 2, ); the other fields take at most one number.
        /// </summary>
        public void singleDatetimeField(AstNodeWithList l)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    AstTokenKeyword kw;

                    nonSecondDatetimeField(out kw);
                    l.Add(kw);

                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                        l.AddSymbol("(");
                        l.AddNumber(t.val);
                        l.AddSymbol(")");
                        Get();
                    }

                    break;
                case 1:
                    Get();
                    l.AddKeyword("Second");

                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        Get();
                        l.AddSymbol("(");
                        l.AddNumber(t.val);

                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            Get();
                            l.AddSymbol(",");
                            l.AddNumber(t.val);
                        }

                        l.AddSymbol(")");
                        Get();
                    }

                    break;
                default:
                    throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Stores the list read by CheckLANotComparisonOperator; if nothing was stored and the
        /// field is null, that check throws on ToArray.
        /// </summary>
        private void SetComparisonOperators(List<string> value)
        {
            _comparisonOperators = value;
        }

        /// <summary>
        /// Passes a fresh array copy of the stored operators to CheckLANotIn on every call, so
        /// changes made to the stored list are seen at the next check.
        /// </summary>
        public bool CheckLANotComparisonOperator(WayPointList ends)
        {
            return CheckLANotIn(ends, _comparisonOperators.ToArray());
        }

        /// <summary>
        /// Each WayCalc override passes the WayPointList to the WayCalc method of one grammar rule,
        /// and each Parse override runs that same rule and returns its out value, so both members
        /// of a pair name the same rule.
        /// </summary>
        public override void ParseSelectWayCalc(WayPointList ways)
        {
            selectStatementWayCalc(ways);
        }

        public override SQLSelectStatement ParseSelect()
        {
            SQLSelectStatement selectStatement;
            // this. is needed because the local variable shares the method's name; without it the
            // name would resolve to the variable and the call would not compile.
            this.selectStatement(out selectStatement);
            return selectStatement;
        }

        public override void ParseSubQueryWayCalc(WayPointList ways)
        {
            subSelectStatementWayCalc(ways);
        }

        /// <summary>
        /// Starts at the subquery rule, the same one expressionTerm uses for subquery and exists
        /// operands.
        /// </summary>
        public override SQLSubSelectStatement ParseSubQuery()
        {
            SQLSubSelectStatement subSelectStatement;
            this.subSelectStatement(out subSelectStatement);
            return subSelectStatement;
        }

        public override void ParseObjectNameWayCalc(WayPointList ways)
        {
            dbObjectWayCalc(ways);
        }

        /// <summary>
        /// Starts at the dbObject rule and returns the database object it builds.
        /// </summary>
        public override SQLDatabaseObject ParseObjectName()
        {
            SQLDatabaseObject dbObject;
            this.dbObject(out dbObject);
            return dbObject;
        }

        public override void ParseExpressionWayCalc(WayPointList ways)
        {
            expressionWayCalc(ways);
        }

        /// <summary>
        /// Runs the full expression rule, which reaches expressionTerm for each operand.
        /// </summary>
        public override SQLExpressionItem ParseExpression()
        {
            SQLExpressionItem expression;
            this.expression(out expression);
            return expression;
        }

        public override void ParseSelectItemWayCalc(WayPointList ways)
        {
            selectItemWayCalc(ways);
        }

        public override SQLSelectItem ParseSelectItem()
        {
            SQLSelectItem selectItem;
            this.selectItem(out selectItem);
            return selectItem;
        }

        /// <summary>
        /// The logical expression entry points reuse the general expression rule, so they accept
        /// the same input as ParseExpression.
        /// </summary>
        public override void ParseLogicalExpressionWayCalc(WayPointList ways)
        {
            expressionWayCalc(ways);
        }

        public override SQLExpressionItem ParseLogicalExpression()
        {
            SQLExpressionItem expression;
            this.expression(out expression);
            return expression;
        }

        /// <summary>
        /// A from source is parsed by the subTableSource rule on both entry points.
        /// </summary>
        public override void ParseFromSourceWayCalc(WayPointList ways)
        {
            subTableSourceWayCalc(ways);
        }

        public override SQLFromSource ParseFromSource()
        {
            SQLFromSource subTableSource;
            this.subTableSource(out subTableSource);
            return subTableSource;
        }

        public override void ParseIdentifierWayCalc(WayPointList ways)
        {
            identifierWayCalc(ways);
        }

        /// <summary>
        /// Runs the same identifier rule used for column parts and field selections, so quoted
        /// names come back without their first and last characters.
        /// </summary>
        public override AstTokenIdentifier ParseIdentifier()
        {
            AstTokenIdentifier identifier;
            this.identifier(out identifier);
            return identifier;
        }

    }
}
