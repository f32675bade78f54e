/*
 * Parses DB2 SQL fragments by recursive descent into syntax-tree nodes. Each method returns its
 * node through an out parameter and hands sub-parts to the others. Get() moves past the next
 * token. GetWayNode().Data picks the path: a switch uses its value as the branch index, while
 * loops and optional parts go ahead only when it is 1. Expression methods form layers, from
 * expressionAnd and expressionNot down through expressionAdd, expressionFactor, expressionUnary
 * and expressionDuration to expressionTerm, so lower layers bind tighter. All nodes share
 * SQLContext, and decisions and tokens are read in a fixed sequence, so reordering any Get or
 * GetWayNode call changes what every later call sees.
 */
using System;
using System.Linq;
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class DB2Parser : BaseParser
    {
        /// <summary>
        /// Builds a flat token list rather than a typed node: the TableSample keyword, the sampling
        /// method, a bracketed expression and an optional Repeatable clause, giving for example
        /// "TableSample Bernoulli (10) Repeatable (5)".
        /// </summary>
        public void tableSampleClause(out AstNodeWithList tl)
        {
            tl = new AstNodeWithList(SQLContext);
            // Consumes the keyword token; the emitted keyword text is fixed, so the source
            // spelling and letter case are not kept.
            Get();
            tl.AddKeyword("TableSample", false, Indent.Row);
            tl.AddSpace(Indent.Row);
            // Branch 0 is Bernoulli and branch 1 is System; any other value means the decision
            // sequence does not fit this rule, and parsing stops with an exception.
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    tl.AddKeyword("Bernoulli", false, Indent.Row);
                    tl.AddSpace(Indent.Row);
                    break;
                case 1:
                    Get();
                    tl.AddKeyword("System", false, Indent.Row);
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }
            // The Get calls on either side of expression step over the bracket tokens; the
            // brackets are then written back explicitly as symbols around the expression node.
            Get();
            SQLExpressionItem e;
            expression(out e);
            Get();
            tl.AddSymbol("(", false, Indent.Row);
            tl.Add(e);
            tl.AddSymbol(")", false, Indent.Row);
            // In the optional Repeatable clause the first Get takes the keyword and the next two
            // surround its expression; e can be reused because the first expression has already
            // been added to the list.
            if (GetWayNode().Data == 1)
            {
                Get();
                tl.AddSpace(Indent.Row);
                tl.AddKeyword("Repeatable", false, Indent.Row);
                Get();
                expression(out e);
                Get();
                tl.AddSymbol("(", false, Indent.Row);
                tl.Add(e);
                tl.AddSymbol(")", false, Indent.Row);
            }

        }

        /// <summary>
        /// Emits "Federated SQLState [Value] 'text' [SQLCode n, n, ...]" as a flat token list; the
        /// two opening keywords are always written, and the rest depends on the decisions read.
        /// </summary>
        public void specificConditionValue(out AstNodeWithList nl)
        {
            nl = new AstNodeWithList(SQLContext);
            Get();
            nl.AddKeyword("Federated", false, Indent.Row);
            nl.AddSpace(Indent.Row);
            Get();
            nl.AddKeyword("SQLState", false, Indent.Row);
            nl.AddSpace(Indent.Row);
            // Value is optional; when it is absent the list goes straight from SQLState to the
            // string literal.
            if (GetWayNode().Data == 1)
            {
                Get();
                nl.AddKeyword("Value", false, Indent.Row);
                nl.AddSpace(Indent.Row);
            }
            AstTokenString ss;
            stringLiteral(out ss);
            nl.Add(ss);
            nl.AddSpace(Indent.Row);
            // The SQLCode part is optional but needs at least one number once present; the two Get
            // calls take the keyword and then the number, so t.val here is the number text, added
            // verbatim.
            if (GetWayNode().Data == 1)
            {
                Get();
                Get();
                nl.AddKeyword("SQLCode", false, Indent.Row);
                nl.AddSpace(Indent.Row);
                nl.AddNumber(t.val, false, Indent.Row);
                // Each further code costs two Get calls, the separator and the number, and is
                // written as ", n"; SQLCode 1, 2, 3 therefore yields three numbers and two commas.
                while (GetWayNode().Data == 1)
                {
                    Get();
                    Get();
                    nl.AddSymbol(",", false, Indent.Row);
                    nl.AddSpace(Indent.Row);
                    nl.AddNumber(t.val, false, Indent.Row);
                }
            }

        }

        /// <summary>
        /// Consumes exactly one token and wraps its text t.val, unchanged, in a string node.
        /// </summary>
        public void stringLiteral(out AstTokenString sl)
        {
            Get();
            sl = new AstTokenString(SQLContext, t.val);
        }

        /// <summary>
        /// Always reads at least one expression, then one more for each decision of 1, with each
        /// Get taking the separator token; an input of three separated values gives a list of three
        /// items.
        /// </summary>
        public void expressionsList(out SQLExpressionList el)
        {
            el = new SQLExpressionList(SQLContext);
            SQLExpressionItem ei_ei;
            expression(out ei_ei);
            el.Add(ei_ei);
            while (GetWayNode().Data == 1)
            {
                Get();
                expression(out ei_ei);
                el.Add(ei_ei);
            }

        }

        /// <summary>
        /// Keeps AND chains flat: "a AND b AND c" yields one SQLExpressionAnd with three children,
        /// not nested pairs, and a single operand with no AND is returned as itself without a
        /// wrapper.
        /// </summary>
        public void expressionAnd(out SQLExpressionItem ei)
        {
            SQLExpressionAnd ad = null;

            expressionNot(out ei);
            while (GetWayNode().Data == 1)
            {
                Get();

                // The And node is created lazily on the first AND, so it can take the operand
                // already parsed as its first child.
                if (ad == null)
                {
                    ad = new SQLExpressionAnd(SQLContext);
                    ad.Add(ei);
                }
                expressionNot(out ei);
                ad.Add(ei);
            }
            // The result is replaced only when at least one AND was seen; otherwise ei still holds
            // the lone operand.
            if (ad != null)
            {
                ei = ad;
            }

        }

        /// <summary>
        /// Each leading NOT recurses before wrapping, so "NOT NOT x" becomes Not(Not(x)), with the
        /// innermost operand parsed first.
        /// </summary>
        public void expressionNot(out SQLExpressionItem ei)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    expressionNot(out ei);
                    // The wrap happens after the recursion returns, so the outermost NOT becomes
                    // the outermost node.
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
        /// Parses one predicate: a bracketed logical expression; an expression followed by a
        /// comparison, IS, LIKE, BETWEEN or IN test; or EXISTS with a subquery.
        /// </summary>
        public void expressionLogicalTerm(out SQLExpressionItem ei)
        {
            SQLExpressionLikeTemplate ad;
            SQLExpressionBetween dd;
            SQLExpressionIn gd;
            SQLOperator od;
            bool haveNot;
            SQLExpressionConstant cd;

            switch (GetWayNode().Data)
            {
                // The Get calls take the brackets, and the inner logical expression is wrapped in
                // SQLExpressionBrackets so the grouping survives in the tree.
                case 0:
                    Get();
                    expressionLogical(out ei);
                    Get();
                    ei = new SQLExpressionBrackets(SQLContext, ei);
                    break;
                case 1:
                    // The left operand is optional; branch 0 leaves ei null, and every predicate
                    // below is then built with a null left side.
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            ei = null;
                            break;
                        case 1:
                            expression(out ei);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");

                    }
                    // The IS and IN branches share haveNot, and it is reset here so a NOT from one
                    // predicate never carries into another; LIKE and BETWEEN set HaveNot on their
                    // own nodes directly.
                    haveNot = false;
                    switch (GetWayNode().Data)
                    {
                        // IS TRUE and IS FALSE are stored as an ordinary equality: "x IS TRUE"
                        // becomes the binary x = True, with the constant built from a fixed
                        // keyword.
                        case 0:
                            Get();
                            od = new SQLOperator(SQLContext, "=");
                            cd = new SQLExpressionConstant(SQLContext);
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    cd.AddKeyword("True", false, Indent.Row);
                                    break;
                                case 1:
                                    Get();
                                    cd.AddKeyword("False", false, Indent.Row);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");

                            }
                            // ei here is the left operand read above, which may be null.
                            ei = new SQLExpressionOperatorBinary(SQLContext, ei, od, cd);
                            break;
                        case 1:
                            comparisonOperator(out od);
                            // Branch 0 compares with a single expression; branch 1 passes the left
                            // operand and the operator to expressionCompWithSet for a quantified
                            // comparison with a subquery.
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    ei = new SQLExpressionOperatorBinary(SQLContext, ei, od);
                                    // The binary node is built first with only its left side and
                                    // operator, then expression writes the right side straight
                                    // into its RExpression field.
                                    expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
                                    break;
                                case 1:
                                    expressionCompWithSet(ei, od, out ei);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");

                            }
                            break;
                        // The first Get takes IS and the last takes NULL; an optional NOT between
                        // them only sets the flag, which is applied once the IsNull node exists.
                        case 2:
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
                            // The LIKE node is made before its parts so that its Like and Escape
                            // fields can be filled directly as out arguments; LikeOperator is
                            // always set to the same text.
                            ad = new SQLExpressionLikeTemplate(SQLContext, ei);
                            ei = ad;
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                ad.HaveNot = true;
                            }
                            Get();
                            ad.LikeOperator = "Like";
                            expression(out ad.Like);
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                expression(out ad.Escape);
                            }
                            break;
                        case 4:
                            // Min and Max are filled in order through out arguments, with the Get
                            // between them taking the token that separates the bounds; "x NOT
                            // BETWEEN 1 AND 5" yields HaveNot true, Min 1 and Max 5.
                            dd = new SQLExpressionBetween(SQLContext, ei);
                            dd.LExpression = ei;
                            ei = dd;
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                dd.HaveNot = true;
                            }
                            Get();
                            expression(out dd.Min);
                            Get();
                            expression(out dd.Max);
                            break;
                        // After an optional NOT, two Get calls take the IN keyword and the opening
                        // bracket; the contents are either a subquery or an expression list, and
                        // the closing Get runs only after gd holds the finished node.
                        case 5:
                            if (GetWayNode().Data == 1)
                            {
                                Get();
                                haveNot = true;
                            }
                            Get();
                            Get();
                            gd = null;
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    gd = new SQLExpressionInSubQuery(SQLContext, ei);
                                    subSelectStatement(out ((SQLExpressionInSubQuery)gd).SubQuery);
                                    break;
                                case 1:
                                    gd = new SQLExpressionInSet(SQLContext, ei);
                                    expressionsList(out ((SQLExpressionInSet)gd).SetItems);
                                    break;
                                default:
                                    throw new Exception("Inadmissible value.");

                            }
                            // One of the two branches always assigns gd, because any other
                            // decision throws before this line is reached.
                            gd.HaveNot = haveNot;
                            ei = gd;
                            Get();
                            break;
                        default:
                            throw new Exception("Inadmissible value.");

                    }
                    break;
                // EXISTS takes two tokens before the subquery and one after it; the subquery is
                // read straight into the new node's SubQuery field.
                case 2:
                    Get();
                    Get();
                    ei = new SQLExpressionExists(SQLContext);
                    subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
                    Get();
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }

        }
        /// <summary>
        /// Completes a comparison against a subquery. It picks the ALL, SOME or ANY quantifier,
        /// then reads the bracketed subquery into a node that carries the left operand e and the
        /// operator o; "x &gt; ANY (SELECT ...)" yields compare type Any.
        /// </summary>
        public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
        {
            // The initial All only satisfies definite assignment; every path that gets past the
            // switch sets the value itself.
            SQLCompareWithSet compareType = SQLCompareWithSet.All;


            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    compareType = SQLCompareWithSet.All;
                    break;
                case 1:
                    Get();
                    compareType = SQLCompareWithSet.Some;
                    break;
                case 2:
                    Get();
                    compareType = SQLCompareWithSet.Any;
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }
            Get();
            // The node is created before the subquery is parsed so the subquery can be written
            // directly into its SubQuery field; the quantifier is stored only after the closing
            // token has been taken.
            ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
            subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
            Get();
            ((SQLExpressionCompWithSet)ei).CompareType = compareType;
        }

        /// <summary>
        /// All nine alternatives consume exactly one token, and the operator keeps t.val as
        /// written, so whichever comparison symbol matched is kept verbatim rather than normalised.
        /// </summary>
        public void comparisonOperator(out SQLOperator o)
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
                default:
                    throw new Exception("Inadmissible value.");

            }
            o = new SQLOperator(SQLContext, t.val);

        }

        /// <summary>
        /// Builds a left-associative chain over expressionFactor: for "a op b op c" each new binary
        /// node takes the previous result as its left side, giving ((a op b) op c).
        /// </summary>
        public void expressionAdd(out SQLExpressionItem ei)
        {
            SQLOperator od;

            expressionFactor(out ei);
            // The loop test and the switch below each read their own decision, which is why branch
            // 0 can be taken inside a loop entered on 1.
            while (GetWayNode().Data == 1)
            {

                switch (GetWayNode().Data)
                {
                    case 0:
                        // The three additive operators share one path, and the operator text comes
                        // from t.val of the token just taken.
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
                        od = new SQLOperator(SQLContext, t.val);
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, od);
                        expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    // Concatenation is stored under the fixed name "Concat", whatever spelling the
                    // source used.
                    case 1:
                        Get();
                        od = new SQLOperator(SQLContext, "Concat");
                        ei = new SQLExpressionOperatorBinary(SQLContext, ei, od);
                        expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
                        break;
                    default:
                        throw new Exception("Inadmissible value.");

                }

            }

        }

        /// <summary>
        /// Follows the same left-associative pattern as expressionAdd one level tighter: each
        /// operand expressionAdd reads is a whole chain from here, so in "a addop b mulop c" the "b
        /// mulop c" part is grouped first.
        /// </summary>
        public void expressionFactor(out SQLExpressionItem ei)
        {
            SQLOperator od;

            expressionUnary(out ei);
            while (GetWayNode().Data == 1)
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
                    default:
                        throw new Exception("Inadmissible value.");

                }
                od = new SQLOperator(SQLContext, t.val);
                ei = new SQLExpressionOperatorBinary(SQLContext, ei, od);
                expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
            }

        }

        /// <summary>
        /// Prefix operators recurse, so two prefixes nest with the inner one applied first; the
        /// operand is stored in LExpression through the SQLExpressionExpressionItem base type.
        /// </summary>
        public void expressionUnary(out SQLExpressionItem ei)
        {


            switch (GetWayNode().Data)
            {
                case 0:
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
                    // The operator text is t.val of the prefix token just taken.
                    ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
                    expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
                    break;
                case 1:
                    expressionDuration(out ei);
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }

        }

        /// <summary>
        /// A term may be followed by one duration unit. Without a unit the term is returned
        /// unchanged; with one it is wrapped as a node list of term, space and unit keyword, for
        /// example "3 Days".
        /// </summary>
        public void expressionDuration(out SQLExpressionItem ei)
        {
            expressionTerm(out ei);
            if (GetWayNode().Data == 1)
            {
                // The term is kept aside because ei is reused for the wrapping list.
                SQLExpressionItem ei_first = ei;
                ei = new SQLExpressionNodeList(SQLContext);

                AstNodeWithList el;

                el = new AstNodeWithList(SQLContext);
                ((SQLExpressionNodeList)ei).Items = el;

                el.Add(ei_first);
                el.AddSpace();


                // Fourteen alternatives cover the singular and plural keyword of each unit; there
                // is no loop, so only one unit can follow a term.
                switch (GetWayNode().Data)
                {
                    case 0:
                        Get();
                        el.AddKeyword("Year");
                        break;
                    case 1:
                        Get();
                        el.AK("Years");
                        break;
                    case 2:
                        Get();
                        el.AK("Month");
                        break;
                    case 3:
                        Get();
                        el.AK("Months");
                        break;
                    case 4:
                        Get();
                        el.AK("Day");
                        break;
                    case 5:
                        Get();
                        el.AK("Days");
                        break;
                    case 6:
                        Get();
                        el.AK("Hour");
                        break;
                    case 7:
                        Get();
                        el.AK("Hours");
                        break;
                    case 8:
                        Get();
                        el.AK("Minute");
                        break;
                    case 9:
                        Get();
                        el.AK("Minutes");
                        break;
                    case 10:
                        Get();
                        el.AK("Second");
                        break;
                    case 11:
                        Get();
                        el.AK("Seconds");
                        break;
                    case 12:
                        Get();
                        el.AK("Microsecond");
                        break;
                    case 13:
                        Get();
                        el.AK("Microseconds");
                        break;
                    default:
                        throw new Exception("Inadmissible value.");

                }

            }

        }

        /// <summary>
        /// Parses a primary operand. A bracketed expression keeps its grouping in an
        /// SQLExpressionBrackets node, and the other branches hand off to constant, column,
        /// function, subquery, window, CASE, CAST, SUBSTRING or parameter parsing.
        /// </summary>
        public void expressionTerm(out SQLExpressionItem ei)
        {
            AstTokenIdentifier ti;

            switch (GetWayNode().Data)
            {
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
                    // The column node is created empty, and dbColumn fills its Column field
                    // directly through the out argument.
                    dbColumn(out ((SQLExpressionColumn)ei).Column);
                    break;
                case 3:
                    SQLFunction(out ei);
                    break;
                case 4:
                    // Scalar subquery: the Get calls on either side take its bracket tokens.
                    ei = new SQLExpressionSelect(SQLContext);
                    Get();
                    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
                    Get();
                    break;
                case 5:
                    analyticExpression(out ei);
                    break;
                case 6:
                    caseFunction(out ei);
                    break;
                case 7:
                    castFunction(out ei);
                    break;
                case 8:
                    substringFunction(out ei);
                    break;
                // Positional parameter: the "?" symbol is always stored, and when a number
                // follows, that number text becomes the parameter's name.
                case 9:
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
                    }
                    break;
                // Named parameter: ":" must be followed by either an identifier or a number, so a
                // bare ":" throws.
                case 10:
                    Get();
                    ei = new SQLExpressionParameter(SQLContext);
                    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            identifier(out ti);
                            ((SQLExpressionParameter)ei).Name = ti;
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

        }

        /// <summary>
        /// Builds one constant node holding a short sequence of keyword, number or string tokens;
        /// all numeric alternatives store t.val verbatim through AddNumber.
        /// </summary>
        public void constant(out SQLExpressionItem ei)
        {
            ei = new SQLExpressionConstant(SQLContext);


            AstTokenString ss;

            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
                    break;
                case 1:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
                    break;
                case 2:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
                    break;
                case 3:
                    stringLiteral(out ss);
                    ((SQLExpressionConstant)ei).Add(ss);
                    break;
                case 4:
                    Get();
                    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
                    break;
                // Branch 5 keeps the token text as a string through AddString, whereas branch 3
                // goes through stringLiteral and adds an AstTokenString node.
                case 5:
                    Get();
                    ((SQLExpressionConstant)ei).AddString(t.val, false, Indent.Row);
                    break;
                // "Current" is written before the register is chosen, and each register takes one
                // Get per source word; the Default Transform Group branch, for example, takes
                // three tokens and writes three keywords separated by spaces.
                case 6:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current", false, Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Client_Acctng", false, Indent.Row);
                            break;
                        case 1:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Client_ApplName", false, Indent.Row);
                            break;
                        case 2:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Client_UserId", false, Indent.Row);
                            break;
                        case 3:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Client_WrkStnName", false, Indent.Row);
                            break;
                        case 4:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Date", false, Indent.Row);
                            break;
                        case 5:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("DBPartitionNum", false, Indent.Row);
                            break;
                        case 6:
                            Get();
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Default", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Transform", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Group", false, Indent.Row);
                            break;
                        case 7:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Degree", false, Indent.Row);
                            break;
                        case 8:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Explain", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Mode", false, Indent.Row);
                            break;
                        case 9:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Explain", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Snapshot", false, Indent.Row);
                            break;
                        case 10:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Federated", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Asynchrony", false, Indent.Row);
                            break;
                        case 11:
                            Get();
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Implicit", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("XMLParse", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Option", false, Indent.Row);
                            break;
                        case 12:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Isolation", false, Indent.Row);
                            break;
                        case 13:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Lock", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Timeout", false, Indent.Row);
                            break;
                        // The longest register spans five tokens, and each becomes its own keyword
                        // with spaces between them.
                        case 14:
                            Get();
                            Get();
                            Get();
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Maintained", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Table", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Types", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("For", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Optimization", false, Indent.Row);
                            break;
                        case 15:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Package", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Path", false, Indent.Row);
                            break;
                        case 16:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Path", false, Indent.Row);
                            break;
                        case 17:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Query", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Optimization", false, Indent.Row);
                            break;
                        case 18:
                            Get();
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Refresh", false, Indent.Row);
                            ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                            ((SQLExpressionConstant)ei).AddKeyword("Age", false, Indent.Row);
                            break;
                        case 19:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Schema", false, Indent.Row);
                            break;
                        case 20:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Server", false, Indent.Row);
                            break;
                        case 21:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("Time", false, Indent.Row);
                            break;
                        case 22:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("TimeStamp", false, Indent.Row);
                            break;
                        case 23:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("TimeZone", false, Indent.Row);
                            break;
                        case 24:
                            Get();
                            ((SQLExpressionConstant)ei).AddKeyword("User", false, Indent.Row);
                            break;
                        default:
                            throw new Exception("Inadmissible value.");

                    }
                    break;
                // Client registers without Current take two tokens, and the second word is written
                // as its own keyword after "Client".
                case 7:
                    Get();
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Client", false, Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).AddKeyword("Acctng", false, Indent.Row);
                    break;
                case 8:
                    Get();
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Client", false, Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).AddKeyword("ApplName", false, Indent.Row);
                    break;
                case 9:
                    Get();
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Client", false, Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).AddKeyword("UserId", false, Indent.Row);
                    break;
                case 10:
                    Get();
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Client", false, Indent.Row);
                    ((SQLExpressionConstant)ei).AddSpace(Indent.Row);
                    ((SQLExpressionConstant)ei).AddKeyword("WrkStnName", false, Indent.Row);
                    break;
                // From here on each register is a single token, emitted as one keyword with its
                // own underscore spelling.
                case 11:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_Date", false, Indent.Row);
                    break;
                case 12:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_Path", false, Indent.Row);
                    break;
                case 13:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_Schema", false, Indent.Row);
                    break;
                case 14:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_Server", false, Indent.Row);
                    break;
                case 15:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_Time", false, Indent.Row);
                    break;
                case 16:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_TimeStamp", false, Indent.Row);
                    break;
                case 17:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_TimeZone", false, Indent.Row);
                    break;
                case 18:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Current_User", false, Indent.Row);
                    break;
                case 19:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("Session_User", false, Indent.Row);
                    break;
                case 20:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("User", false, Indent.Row);
                    break;
                case 21:
                    Get();
                    ((SQLExpressionConstant)ei).AddKeyword("System_User", false, Indent.Row);
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }

        }

        /// <summary>
        /// Parses a call: a built-in or qualified name, then either a one-token argument that
        /// yields an aggregate with only its name, or an optional ALL or DISTINCT prefix followed
        /// by a parameter list.
        /// </summary>
        public void SQLFunction(out SQLExpressionItem ei)
        {

            SQLQualifiedName qn;
            SQLExpressionList pl;
            SQLAggregateParamPrefix prefix = SQLAggregateParamPrefix.All;

            switch (GetWayNode().Data)
            {
                case 0:
                    builtInFunctionName(out qn);
                    break;
                case 1:
                    qualifiedName(out qn);
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }
            // The Get calls here and at the end take the bracket tokens around the arguments.
            Get();
            switch (GetWayNode().Data)
            {
                // This branch sets neither Params nor Prefix, so the aggregate holds only its
                // name.
                case 0:
                    Get();
                    ei = new SQLExpressionAggregate(SQLContext);
                    ((SQLExpressionAggregate)ei).Name = qn;
                    break;
                case 1:

                    // Prefix stays All when no keyword is given and when ALL is written, so "f(x)"
                    // and "f(ALL x)" give the same node; only DISTINCT changes it.
                    if (GetWayNode().Data == 1)
                    {
                        switch (GetWayNode().Data)
                        {
                            case 0:
                                Get();
                                break;
                            case 1:
                                Get();
                                prefix = SQLAggregateParamPrefix.Distinct;
                                break;
                            default:
                                throw new Exception("Inadmissible value.");

                        }
                    }
                    functionParametersList(out pl);

                    // Whether a call becomes an aggregate or a plain function depends only on how
                    // SQLContext classifies the name, not on the arguments; only aggregates store
                    // the prefix, so a DISTINCT written inside a plain function call is not kept.
                    if (SQLContext.IsNameOfPrefixedAggregate(qn) ||
                        SQLContext.IsNameOfAggregate(qn) ||
                        SQLContext.IsNameOfCustomAggregate(qn)
                    )
                    {
                        ei = new SQLExpressionAggregate(SQLContext);
                        ((SQLExpressionAggregate)ei).Name = qn;
                        // The name is passed to AggregateNormalize only after it has been attached
                        // to the node.
                        SQLContext.AggregateNormalize(((SQLExpressionAggregate)ei).Name);
                        ((SQLExpressionAggregate)ei).Prefix = prefix;
                        ((SQLExpressionAggregate)ei).Params = pl;
                    }
                    else
                    {
                        ei = new SQLExpressionFunction(SQLContext);
                        ((SQLExpressionFunction)ei).Name = qn;
                        ((SQLExpressionFunction)ei).Params = pl;
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }
            Get();
        }

        /// <summary>
        /// Builds "call Over (Partition By ... Order By ...)" as a flat list; both inner clauses
        /// are optional, so an empty "Over ()" also parses.
        /// </summary>
        public void analyticExpression(out SQLExpressionItem ei)
        {
            ei = new SQLExpressionNodeList(SQLContext);
            AstNodeWithList al;
            al = new AstNodeWithList(SQLContext);

            ((SQLExpressionNodeList)ei).Items = al;

            SQLExpressionItem e;

            // The function call is added as a single child, so its own name, brackets and
            // arguments come from that node rather than from this list.
            SQLFunction(out e);
            al.Add(e);
            al.AddSpace();
            // The two Get calls take the OVER keyword and the opening bracket; both are written
            // back with fixed text.
            Get();
            al.AddKeyword("Over");
            al.AddSpace();
            Get();
            al.AddSymbol("(");

            SQLOrderByClause ol;
            // hasPartition records that a Partition By list has been written, so that a space separates it
            // from a following Order By; without a partition, "(" is followed directly by Order.
            bool hasPartition = false;
            if (GetWayNode().Data == 1)
            {
                Get();
                hasPartition = true;
                al.AddKeyword("Partition");
                al.AddSpace();
                Get();
                al.AddKeyword("By");
                al.AddSpace();
                expression(out e);
                al.Add(e);

                // Each further partition expression adds ", e" after the Get that takes its
                // separator.
                while (GetWayNode().Data == 1)
                {
                    Get();
                    expression(out e);
                    al.AddSymbol(",");
                    al.AddSpace();
                    al.Add(e);
                }
            }
            if (GetWayNode().Data == 1)
            {
                if (hasPartition)
                    al.AddSpace();
                al.AddKeyword("Order");
                al.AddSpace();
                al.AddKeyword("By");
                al.AddSpace();
                orderByClause(out ol);
                al.Add(ol);
            }
            // The final Get takes the closing bracket, which is written as ")".
            Get();
            al.AddSymbol(")");

        }

        /// <summary>
        /// Parses both CASE forms into one node: branch 0 is the simple form, with a value compared
        /// against each WHEN test, and branch 1 is the searched form, where each WHEN is a
        /// condition. Both need at least one WHEN, and ELSE is optional.
        /// </summary>
        public void caseFunction(out SQLExpressionItem ei)
        {
            SQLExpressionCaseFunction cf = new SQLExpressionCaseFunction(SQLContext);
            ei = cf;
            Get();
            SQLCaseFunctionItem cfi;

            switch (GetWayNode().Data)
            {
                case 0:

                    expression(out cf.Value);
                    // Each item is added before its Test and Result are filled; the out arguments
                    // write into the same object, so the list sees the finished values.
                    cfi = new SQLCaseFunctionItem(SQLContext);
                    cf.Add(cfi);
                    Get();
                    expression(out cfi.Test);
                    Get();
                    expression(out cfi.Result);
                    while (GetWayNode().Data == 1)
                    {
                        cfi = new SQLCaseFunctionItem(SQLContext);
                        cf.Add(cfi);
                        Get();
                        expression(out cfi.Test);
                        Get();
                        expression(out cfi.Result);
                    }
                    break;
                case 1:
                    cfi = new SQLCaseFunctionItem(SQLContext);
                    cf.Add(cfi);
                    Get();
                    // Tests in the searched form go through expressionLogical so they can be full
                    // conditions, while tests in the simple form are plain expressions.
                    expressionLogical(out cfi.Test);
                    Get();
                    expression(out cfi.Result);
                    while (GetWayNode().Data == 1)
                    {
                        cfi = new SQLCaseFunctionItem(SQLContext);
                        cf.Add(cfi);
                        Get();
                        expressionLogical(out cfi.Test);
                        Get();
                        expression(out cfi.Result);
                    }
                    break;
                default:
                    throw new Exception("Inadmissible value.");

            }
            // When there is no ELSE, this method leaves ElseExpression unassigned.
            if (GetWayNode().Data == 1)
            {
                Get();
                expression(out cf.ElseExpression);
            }
            // The last Get takes the token that closes the CASE.
            Get();
        }

        /// <summary>
        /// Parses CAST(expression AS type): the Get calls take the leading keyword, the opening
        /// bracket, the separator before the type and the closing bracket, and the operand and
        /// target type are read straight into the node.
        /// </summary>
        public void castFunction(out SQLExpressionItem ei)
        {
            SQLExpressionCast sqlCast = new SQLExpressionCast(SQLContext);
            ei = sqlCast;
            Get();
            Get();
            expression(out sqlCast.LExpression);
            Get();
            SQLType(out sqlCast.CastToType);
            Get();
        }

        public void substringFunction(out SQLExpressionItem ei)
        {
            Get();
            Get();
            SQLExpressionItem e;
            expression(out e);
            // The parameter list is created fresh here, and the first argument is added before the
            // second is parsed.
            ei = new SQLExpressionFunctionSubString(SQLContext);
            ((SQLExpressionFunctionSubString)ei).Params = new SQLExpressionList(SQLContext);
            ((SQLExpressionFunctionSubString)ei).Params.Add(e);
            // The Get before each later argument takes its separator token.
            Get();
            expression(out e);
            ((SQLExpressionFunctionSubString)ei).Params.Add(e);

            // The third argument is optional, so Params ends with two or three items in source
            // order.
            if (GetWayNode().Data == 1)
            {
                Get();
                expression(out e);
                ((SQLExpressionFunctionSubString)ei).Params.Add(e);
            }

            Get();
        }

        /// <summary>
        /// A user-defined type is represented only by its qualified name, which is filled directly
        /// into TypeName.
        /// </summary>
        public void SQLTypeUser(out SQLType t)
        {
            t = new SQLTypeUser(SQLContext);
            qualifiedName(out ((SQLTypeUser)t).TypeName);
        }
        /// <summary>
        /// Reads the name parts left to right but inserts each at position 0, so "a.b.c" ends up
        /// ordered c, b, a, with the last part first.
        /// </summary>
        public void qualifiedName(out SQLQualifiedName qn)
        {
            qn = new SQLQualifiedName(SQLContext);
            AstTokenIdentifier ti;
            // Each pass needs a decision of 1 and consumes one identifier plus the separator after
            // it; a plain name with no separator skips the loop entirely.
            while (GetWayNode().Data == 1)
            {
                identifier(out ti);
                Get();
                qn.Insert(0, ti);
            }
            // The final part has no separator after it, so no Get follows this identifier.
            identifier(out ti);
            qn.Insert(0, ti);
        }

    }
}
